/*
 * Checks that pressing a ClickToPanel button shows its panel and hides the one shown before. The
 * press is sent as the OnPress message, and the test reads the swap through the UserInterface
 * singleton.
 */
using UnityEngine;
using Xunit;

public class ClickToPanelTests : SceneTest
{
	GameObject menu = new GameObject(), shop = new GameObject();
	ClickToPanel button = new GameObject().AddComponent<ClickToPanel>();

	public ClickToPanelTests()
	{
		shop.SetActive(false);
		new GameObject().AddComponent<UserInterface>().currentPanel = menu;
	}

	[Fact]
	public void APressOpensThePanelAndHidesTheOneShownBefore()
	{
		button.panel = shop;
		button.gameObject.SendMessage("OnPress");
		Assert.True(shop.activeSelf);
		Assert.False(menu.activeSelf);
		Assert.Equal(shop, CustomUnitySingleton<UserInterface>.Instance.currentPanel);
	}

	[Fact]
	public void APressDoesNothingWhenDisabledOrWithoutAPanel()
	{
		// This first press comes before any panel is set.
		button.gameObject.SendMessage("OnPress");
		button.panel = shop;
		// Disabling has to stop the second press as well.
		button.enabled = false;
		button.gameObject.SendMessage("OnPress");
		Assert.True(menu.activeSelf);
		Assert.False(shop.activeSelf);
	}
}
