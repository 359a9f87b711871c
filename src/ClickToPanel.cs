/*
 * When pressed while enabled, asks the UserInterface singleton to show the assigned panel.
 */
using UnityEngine;

public class ClickToPanel : MonoBehaviour {

	public GameObject panel;

	private void OnPress()
	{
		if (enabled && panel != null)
		{
			CustomUnitySingleton<UserInterface>.Instance.goToPanel(panel);
		}
	}
}
