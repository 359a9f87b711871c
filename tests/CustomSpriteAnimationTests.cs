/*
 * Checks that the sprite animation steps through the atlas frames that share its prefix, in name
 * order, one frame per delay. It also checks looping, playing once, reverse play, stopping and
 * Reset, and that the onComplete message reaches a component on mGameObject.
 */
using UnityEngine;
using Xunit;

public class CustomSpriteAnimationTests : SceneTest
{
	UISprite sprite;
	UIButton button;
	CustomSpriteAnimation animation;
	int completed;

	public CustomSpriteAnimationTests()
	{
		GameObject walker = new GameObject();
		sprite = walker.AddComponent<UISprite>();
		button = walker.AddComponent<UIButton>();
		sprite.atlas = new UIAtlas();
		// The frames are out of name order and mixed with other names, so the prefix filter and
		// the sorting are both exercised.
		foreach (string frame in new[] { "walk_2", "idle", "walk_0", "run_0", "walk_1", "run_1" })
			sprite.atlas.spriteList.Add(new UISpriteData { name = frame });
		walker.AddComponent<Listener>().heard = () => completed++;
		animation = walker.AddComponent<CustomSpriteAnimation>();
		animation.namePrefix = "walk_";
		animation.mGameObject = walker;
		animation.onComplete = "OnEnd";
	}

	class Listener : MonoBehaviour
	{
		public System.Action heard;
		void OnEnd() { heard(); }
	}

	/// <summary>
	/// Runs one-second frames and records the sprite shown after each one.
	/// </summary>
	string Play(int frames)
	{
		string shown = "";
		for (int i = 0; i < frames; i++)
		{
			Engine.Frame(1);
			shown += sprite.spriteName + " ";
		}
		return shown;
	}

	[Fact]
	public void ItCyclesThePrefixedSpritesInNameOrderEachDelay()
	{
		animation.playForward();
		// The walk frames sort as walk_0, walk_1, walk_2. Starting from walk_0, the first frame
		// shows walk_1, and the third wraps back to walk_0, which sends onComplete once.
		Assert.Equal("walk_1 walk_2 walk_0 walk_1 ", Play(4));
		Assert.Equal(1, completed);
		Assert.Equal("walk_1", button.normalSprite);

		animation.stop();
		Assert.Equal("walk_1 ", Play(1));
		// Reset returns to the first frame, and a new prefix then picks the run frames.
		animation.Reset();
		Assert.Equal("walk_0", sprite.spriteName);
		animation.namePrefix = "run_";
		animation.playForward();
		Assert.Equal("run_1 run_0 ", Play(2));
	}

	[Fact]
	public void PlayedOnceItStopsAtTheEndAndReversedItLoopsThroughTheFirstFrame()
	{
		animation.loop = false;
		animation.playForward();
		// When played once, the animation holds on the last frame and stops playing.
		Assert.Equal("walk_1 walk_2 walk_2 walk_2 ", Play(4));
		Assert.Equal(1, completed);
		Assert.False(animation.isPlaying);

		animation.loop = true;
		animation.playReverse();
		Assert.Equal("walk_1 walk_0 walk_2 ", Play(3));
		Assert.Equal(2, completed);
	}
}
