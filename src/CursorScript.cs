/*
 * Switches the cursor between pointer and hover textures on non-mobile platforms, showing the
 * hover texture only while the UI hovers an object that has both a UIButton and a UISprite.
 */
using UnityEngine;

public class CursorScript : CustomUnitySingletonPersistent<CursorScript>
{
	public Texture2D PointerCursor;
	public Texture2D HoverCursor;
	public Vector2 hotSpot = Vector2.zero;
	public CursorMode cursorMode = CursorMode.Auto;

	bool isHovering = false;
	// Use this for initialization
	void Start()
	{
		if(Application.isMobilePlatform)
			return;

		setCursor(false, true);
	}
	// Update is called once per frame
	void Update()
	{
		if(Application.isMobilePlatform)
			return;

		if ((UICamera.hoveredObject != null))
		{
			GameObject realHover = UICamera.hoveredObject.transform.gameObject;
			bool realHovering = realHover.GetComponent<UIButton>() && realHover.GetComponent<UISprite>();
			setCursor(realHovering);
		}
		else
		{
			setCursor(false);
		}
	}




	private void setCursor(bool hover, bool overRide = false)
	{
		// Sets the cursor only when the state changes; Start forces the first set, since
		// isHovering begins false.
		if(isHovering == hover && !overRide)
			return;

		isHovering = hover;
		Cursor.SetCursor(hover ? HoverCursor : PointerCursor, hotSpot , cursorMode);
	}
}
