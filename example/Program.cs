// The start: plays the host's part that Unity and NGUI play in the game. It builds one scene from the game's classes,
// runs its frames on the engine stand-in and plays the player's part: hovering, pressing, watching and closing ads.
using System;
using ChartboostSDK;
using UnityEngine;

// The UI camera is kept so that a visible ad can switch touch input off and back on.
UserInterface ui = new GameObject("UserInterface").AddComponent<UserInterface>();
ui.uiCamera = new GameObject("UICamera").AddComponent<UICamera>();
GameObject menu = new GameObject("MenuPanel"), shop = new GameObject("ShopPanel");
// The menu starts as the current panel and the shop starts hidden, so the press below should swap
// them.
shop.SetActive(false);
ui.currentPanel = menu;

GameObject button = new GameObject("ShopButton");
button.AddComponent<UIButton>();
// The cursor should change to the hover cursor only over an object with both a UIButton and a
// UISprite.
button.AddComponent<UISprite>();
button.AddComponent<ClickToPanel>().panel = shop;

AudioSource music = new GameObject("Music").AddComponent<AudioSource>();
music.Play();
// The ad manager pauses and restores this playing source through the SoundManager.
new GameObject("SoundManager").AddComponent<SoundManager>().music = new[] { music };

ChartboostCustomManager ads = new GameObject("ChartboostCustomManager").AddComponent<ChartboostCustomManager>();

CursorScript cursor = new GameObject("Cursor").AddComponent<CursorScript>();
cursor.PointerCursor = new Texture2D { name = "pointer" };
cursor.HoverCursor = new Texture2D { name = "hover" };

GameObject wheel = new GameObject("Wheel"), follower = new GameObject("FollowingWheel");
wheel.AddComponent<ContRotation>();
// The wheel is created first, so in each frame the engine updates it before the follower copies
// it.
follower.AddComponent<CopyRotation>().otherWheel = wheel.transform;

UIAtlas atlas = new UIAtlas();
foreach (string frame in new[] { "walk_2", "idle", "walk_0", "walk_1" })
	atlas.spriteList.Add(new UISpriteData { name = frame });
GameObject walker = new GameObject("Walker");
UISprite sprite = walker.AddComponent<UISprite>();
sprite.atlas = atlas;
walker.AddComponent<Walker>();
CustomSpriteAnimation animation = walker.AddComponent<CustomSpriteAnimation>();
animation.namePrefix = "walk_";
animation.mGameObject = walker;
// onComplete names a message for mGameObject; Walker receives it, even though it is private,
// because the engine finds methods by name.
animation.onComplete = "OnWalkEnd";

void Say(string line) { Console.WriteLine("== " + line); }
void Ads() { Say("ad visible: " + Chartboost.isImpressionVisible() + ", touch input " + ui.uiCamera.enabled + ", music playing " + music.isPlaying); }

// The first frame runs Start on every component, which caches the ads and sets the pointer cursor.
Engine.Frame(0.5f);
Say("ads cached: video " + ads.hasVideo() + ", interstitial " + ads.hasInterstitial() + ", more games " + ads.hasMoreGames());
Say("cursor " + Cursor.current.name);
// The cursor script reads the hovered object only during a frame.
UICamera.hoveredObject = button;
Engine.Frame(0.5f);
Say("hovering the button, cursor " + Cursor.current.name);
// Sending the press is the host's part.
button.SendMessage("OnPress");
UICamera.hoveredObject = null;
Engine.Frame(0.5f);
Say("off the button, cursor " + Cursor.current.name);
Say("pressed, shop panel shown " + shop.activeSelf + ", menu panel shown " + menu.activeSelf);
// Three half-second frames make 1.5 s; 10 rpm is 60 degrees a second, which gives 90 degrees, or
// about (0, 0.707, 0, 0.707).
Say("wheel after 1.5 s at 10 rpm (90 degrees about Y) " + wheel.transform.rotation);
Say("following wheel " + follower.transform.rotation);

ads.showVideo(() => Say("video: watched to the end, onFinished"), () => Say("video: closed, onSkipped"), () => Say("video: onFailed"));
// Touch input and music are held on the frame after the ad shows.
Engine.Frame(0.5f);
Say("video shown");
Ads();
// Watching to the end before closing should count as finished, not skipped.
Chartboost.watchVideoToEnd(10);
Chartboost.closeImpression();
// This frame caches every ad again and restores input and music.
Engine.Frame(0.5f);
Say("video closed, every ad cached again " + (ads.hasVideo() && ads.hasInterstitial() && ads.hasMoreGames()));
Ads();
ads.showVideo(() => Say("video: onFinished"), () => Say("video: closed early, onSkipped"), () => Say("video: onFailed"));
Chartboost.closeImpression();
// No frame has passed since the last video was used up, so this show fails.
ads.showVideo(() => Say("video: onFinished"), () => Say("video: onSkipped"), () => Say("video: no video loaded, onFailed"));
// The interstitial cached at the last frame is still loaded, so this one shows.
ads.showInterstitial(() => Say("interstitial closed, onFinished"));
Chartboost.closeImpression();
ads.showMoreGames(() => Say("more games closed, onFinished"));
Chartboost.closeImpression();
Engine.Frame(0.5f);

// A delay equal to the frame length advances one sprite per frame.
animation.delay = 0.5f;
animation.playForward();
for (int i = 0; i < 4; i++)
{
	Engine.Frame(0.5f);
	Say("animation: forward, frame " + sprite.spriteName);
}
animation.playReverse();
for (int i = 0; i < 4; i++)
{
	Engine.Frame(0.5f);
	Say("animation: reverse, frame " + sprite.spriteName);
}

// The scene's own components are found rather than made; CustomNotificationManager has no
// component in the scene, so a new object named after the type is made.
Say("singletons: the scene's own " + (CustomUnitySingleton<UserInterface>.Instance == ui) + " " + (CustomUnitySingletonPersistent<SoundManager>.Instance.music[0] == music)
	+ " " + (CustomUnitySingletonPersistent<CursorScript>.Instance == cursor) + " " + (CustomUnitySingletonPersistent<ChartboostCustomManager>.Instance == ads)
	+ ", made: " + CustomUnitySingletonPersistent<CustomNotificationManager>.Instance.gameObject.name
	+ ", shared: " + CustomSimpleSingleton<Settings>.Instance.GetType().Name + " " + CustomSingleton<GameData>.Instance.GetType().Name);

// Disabling sends OnDisable, which detaches the ad event handlers.
ads.enabled = false;
Say("ads disabled, so caching again logs no didCache line");
ads.cacheAll();

// Where the animation's onComplete is sent.
class Walker : MonoBehaviour
{
	void OnWalkEnd() { Console.WriteLine("== animation: onComplete at " + GetComponent<UISprite>().spriteName); }
}

class Settings : CustomSimpleSingleton<Settings> { }

class GameData : CustomSingleton<GameData>
{
	GameData() { }
}
