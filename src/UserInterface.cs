/*
 * Tracks which panel is shown: goToPanel hides the current panel, if any, then shows the given one
 * and records it; setTouchInput switches the UI camera on or off.
 */
using UnityEngine;

public class UserInterface : CustomUnitySingleton<UserInterface>
{
	//The NGUI camera that delivers touches and clicks
	public UICamera uiCamera;

	public GameObject currentPanel;

	public void goToPanel(GameObject panel)
	{
		if (currentPanel != null)
			currentPanel.SetActive(false);

		panel.SetActive(true);
		currentPanel = panel;
	}

	public void setTouchInput(bool touchInput)
	{
		uiCamera.enabled = touchInput;
	}
}
