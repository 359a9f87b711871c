/*
 * Checks which cursor is set on the frame after the hovered object changes. The hover cursor
 * belongs only over an object that has both a UIButton and a UISprite, and on mobile no cursor is
 * set at all.
 */
using UnityEngine;
using Xunit;

public class CursorScriptTests : SceneTest
{
	CursorScript cursor = new GameObject().AddComponent<CursorScript>();
	GameObject button = new GameObject(), label = new GameObject();

	public CursorScriptTests()
	{
		cursor.PointerCursor = new Texture2D();
		cursor.HoverCursor = new Texture2D();
		button.AddComponent<UIButton>();
		button.AddComponent<UISprite>();
		// The label has a sprite but no button, so it should keep the pointer cursor.
		label.AddComponent<UISprite>();
	}

	[Fact]
	public void OnADesktopTheCursorHoversOnlyOverASpriteButton()
	{
		Engine.Frame(1);
		Assert.Equal(cursor.PointerCursor, Cursor.current);
		UICamera.hoveredObject = button;
		Engine.Frame(1);
		Assert.Equal(cursor.HoverCursor, Cursor.current);
		UICamera.hoveredObject = label;
		Engine.Frame(1);
		Assert.Equal(cursor.PointerCursor, Cursor.current);
	}

	[Fact]
	public void OnAMobilePlatformNoCursorIsSet()
	{
		// SceneTest's Dispose sets this back to false for the next test.
		Application.isMobilePlatform = true;
		UICamera.hoveredObject = button;
		Engine.Frame(1);
		Assert.Null(Cursor.current);
	}
}
