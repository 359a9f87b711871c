using System;
using System.IO;
using ChartboostSDK;
using UnityEngine;
using Xunit;

public class ChartboostCustomManagerTests : SceneTest
{
	ChartboostCustomManager ads = new GameObject().AddComponent<ChartboostCustomManager>();

	[Fact]
	public void StartCachesEveryAdAndDisablingDetachesTheHandlers()
	{
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		// The console is captured because the manager reports each didCache event as a logged
		// line.
		Console.SetOut(log);
		Engine.Frame(1);
		Assert.True(ads.hasVideo() && ads.hasInterstitial() && ads.hasMoreGames());
		Assert.True(Chartboost.shouldRequestInterstitialsInFirstSession && Chartboost.shouldDisplayLoadingViewForMoreApps);
		Assert.Contains("Chartboost: didCacheInterstitial: Default", log.ToString());

		// Disabling goes through the Behaviour setter, which sends OnDisable; after that, caching
		// again is expected to log nothing.
		ads.enabled = false;
		log.GetStringBuilder().Clear();
		ads.cacheAll();
		Console.SetOut(console);
		Assert.Equal("", log.ToString());
	}

	[Fact]
	public void AWatchedVideoRunsOnFinishedAndAClosedOneOnSkipped()
	{
		Engine.Frame(1);
		string ran = "";
		ads.showVideo(() => ran += "finished ", () => ran += "skipped ", () => ran += "failed ");
		// Completing the visible video should run onFinished, and the close that follows should
		// not also run onSkipped.
		Chartboost.watchVideoToEnd(10);
		Chartboost.closeImpression();
		Assert.Equal("finished ", ran);

		// Showing used up the cached video, so it is cached again before the second show.
		ads.cacheAll();
		ads.showVideo(() => ran += "finished ", () => ran += "skipped ", () => ran += "failed ");
		Chartboost.closeImpression();
		Assert.Equal("finished skipped ", ran);
	}

	[Fact]
	public void AVideoWithNothingLoadedRunsOnFailed()
	{
		Engine.Frame(1);
		// Without a frame in between, nothing caches the video again, so the next show finds none
		// loaded.
		ads.showVideo();
		Chartboost.closeImpression();
		bool failed = false;
		ads.showVideo(onFailed: () => failed = true);
		Assert.True(failed);
	}

	[Fact]
	public void ClosingAnInterstitialRunsOnFinished()
	{
		Engine.Frame(1);
		string ran = "";
		ads.showInterstitial(() => ran += "first ");
		Assert.Equal("", ran);
		Chartboost.closeImpression();
		Assert.Equal("first ", ran);

		// Nothing is loaded now, so this one fails and never closes.
		ads.showInterstitial(() => ran += "failed ");
		ads.cacheAll();
		ads.showInterstitial(() => ran += "third ");
		Chartboost.closeImpression();
		Assert.Equal("first third ", ran);
	}

	[Fact]
	public void ClosingMoreGamesRunsOnFinished()
	{
		Engine.Frame(1);
		string ran = "";
		ads.showMoreGames(() => ran += "first ");
		Assert.Equal("", ran);
		Chartboost.closeImpression();
		Assert.Equal("first ", ran);

		// Nothing is loaded now, so this one fails and never closes.
		ads.showMoreGames(() => ran += "failed ");
		ads.cacheAll();
		ads.showMoreGames(() => ran += "third ");
		Chartboost.closeImpression();
		Assert.Equal("first third ", ran);
	}

	[Fact]
	public void AVisibleAdHoldsTouchInputAndMusicUntilItCloses()
	{
		UserInterface ui = new GameObject().AddComponent<UserInterface>();
		ui.uiCamera = new GameObject().AddComponent<UICamera>();
		AudioSource music = new GameObject().AddComponent<AudioSource>(), stopped = new GameObject().AddComponent<AudioSource>();
		music.Play();
		new GameObject().AddComponent<SoundManager>().music = new[] { music, stopped };
		Engine.Frame(1);

		// A null callback is accepted here.
		ads.showInterstitial(null);
		// The frame after the show is when input and music are expected to be held.
		Engine.Frame(1);
		Assert.False(ui.uiCamera.enabled);
		Assert.False(music.isPlaying);

		Chartboost.closeImpression();
		// Closing does not cache again by itself; the next frame does.
		Assert.False(ads.hasInterstitial());
		Engine.Frame(1);
		Assert.True(ads.hasVideo() && ads.hasInterstitial() && ads.hasMoreGames());
		Assert.True(ui.uiCamera.enabled);
		Assert.True(music.isPlaying);
		// This source was never playing, so Pause did not mark it paused, and UnPause leaves it
		// stopped.
		Assert.False(stopped.isPlaying);
	}
}
