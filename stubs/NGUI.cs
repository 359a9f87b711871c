// A small replacement for NGUI, the Unity UI package, which is not here: only the members the game's scripts call,
// as plain components and data on the engine stand-in. Sending OnPress and setting the hovered object is the host's part.
using System.Collections.Generic;
using UnityEngine;

public class UICamera : MonoBehaviour
{
	public static GameObject hoveredObject;
}

public class UIButton : MonoBehaviour
{
	public string normalSprite;
}

public class UISprite : MonoBehaviour
{
	public string spriteName;
	public UIAtlas atlas;

	// Sizing the widget to its sprite is for drawing, the renderer's part: nothing is drawn here.
	public void MakePixelPerfect() { }
}

public class UIAtlas
{
	public List<UISpriteData> spriteList = new List<UISpriteData>();
}

public class UISpriteData
{
	public string name;
}

public static class RealTime
{
	/// <summary>
	/// Frame delta here; NGUI measures unscaled real time.
	/// </summary>
	public static float deltaTime { get { return Time.deltaTime; } }
}
