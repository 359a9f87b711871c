using UnityEngine;
using System;
using ChartboostSDK;


/// <summary>
/// Persistent singleton that connects the Chartboost SDK events to this game's UI, sound and
/// one-shot callbacks. Every ad type is cached and shown at CBLocation.Default.
/// </summary>
public class ChartboostCustomManager : CustomUnitySingletonPersistent<ChartboostCustomManager>
{	
	private bool hadImpressionVisible;


	System.Action endVideoCallback;


	System.Action endInterstitialCallback;

	System.Action endMoreGamesCallback;

	/// <summary>
	/// Each handler added here must be removed in OnDisable with the same method, or the SDK keeps
	/// calling into a disabled object.
	/// </summary>
	private void Start()
	{

		Chartboost.didFailToLoadInterstitial += didFailToLoadInterstitial;
		Chartboost.didDismissInterstitial += didDismissInterstitial;
		Chartboost.didCloseInterstitial += didCloseInterstitial;
		Chartboost.didClickInterstitial += didClickInterstitial;
		Chartboost.didCacheInterstitial += didCacheInterstitial;
		Chartboost.shouldDisplayInterstitial += shouldDisplayInterstitial;
		Chartboost.didDisplayInterstitial += didDisplayInterstitial;
		
		Chartboost.didFailToLoadMoreApps += didFailToLoadMoreApps;
		Chartboost.didDismissMoreApps += didDismissMoreApps;
		Chartboost.didCloseMoreApps += didCloseMoreApps;
		Chartboost.didClickMoreApps += didClickMoreApps;
		Chartboost.didCacheMoreApps += didCacheMoreApps;
		Chartboost.shouldDisplayMoreApps += shouldDisplayMoreApps;
		Chartboost.didDisplayMoreApps += didDisplayMoreApps;
		
		Chartboost.didFailToRecordClick += didFailToRecordClick;

		Chartboost.didFailToLoadRewardedVideo += didFailToLoadRewardedVideo;
		Chartboost.didDismissRewardedVideo += didDismissRewardedVideo;
		Chartboost.didCloseRewardedVideo += didCloseRewardedVideo;
		Chartboost.didClickRewardedVideo += didClickRewardedVideo;
		Chartboost.didCacheRewardedVideo += didCacheRewardedVideo;
		Chartboost.shouldDisplayRewardedVideo += shouldDisplayRewardedVideo;
		Chartboost.didCompleteRewardedVideo += didCompleteRewardedVideo;
		Chartboost.didDisplayRewardedVideo += didDisplayRewardedVideo;
		
		Chartboost.didCacheInPlay += didCacheInPlay;
		Chartboost.didFailToLoadInPlay += didFailToLoadInPlay;
		
		Chartboost.didPauseClickForConfirmation += didPauseClickForConfirmation;
		Chartboost.willDisplayVideo += willDisplayVideo;
		
		Chartboost.setShouldRequestInterstitialsInFirstSession( true );
		Chartboost.setShouldDisplayLoadingViewForMoreApps( true );

		// Caching runs after the handlers are attached, so the didCache and didFailToLoad events
		// it raises are logged.
		cacheAll();
	}

	/// <summary>
	/// Also called from Update each time an ad closes, so the next show finds a fresh ad ready.
	/// </summary>
	public void cacheAll()
	{
		Chartboost.cacheRewardedVideo( CBLocation.Default ); 
		Chartboost.cacheInterstitial( CBLocation.Default );
		Chartboost.cacheMoreApps( CBLocation.Default );
	}

	/// <summary>
	/// Exactly one of the three callbacks runs per call. Whichever SDK event comes first removes
	/// its own handler and nulls the other two callbacks. The other two handlers stay subscribed
	/// until their own event fires, and then only remove themselves.
	/// </summary>
	public void showVideo(Action onFinished = null, Action onSkipped = null ,  Action onFailed = null)
	{
		// Declared as null first so the anonymous method can refer to itself when it unsubscribes.
		Action<CBLocation, int > onFinishedLocal = null;
		
		onFinishedLocal = delegate(CBLocation location, int reward) {
			Debug.Log("Chartboost Custom: didCompleteRewardedVideo " + location);
			Chartboost.didCompleteRewardedVideo -= onFinishedLocal;
			// The three handlers capture the same variables, so nulling them here silences the
			// other handlers for this show.
			onSkipped = onFailed = null;
			
			if(onFinished != null)
				onFinished();
			
		};
		
		
		Chartboost.didCompleteRewardedVideo += onFinishedLocal;

		Action<CBLocation> onSkippedLocal = null;
		
		onSkippedLocal = delegate(CBLocation location)
		{	
			Chartboost.didCloseRewardedVideo -= onSkippedLocal;
			onFinished = onFailed = null;
			if(onSkipped != null)
				onSkipped();

		};

		Chartboost.didCloseRewardedVideo += onSkippedLocal;


		Action<CBLocation, CBImpressionError> onFailedLocal = null;

		onFailedLocal = delegate(CBLocation location, CBImpressionError error) {

			Chartboost.didFailToLoadRewardedVideo -= onFailedLocal;
			onFinished = onSkipped = null;
			if(onFailed != null)
				onFailed();
		};

		Chartboost.didFailToLoadRewardedVideo += onFailedLocal;


		Chartboost.showRewardedVideo( CBLocation.Default );
	}

	public bool hasVideo()
	{
		return Chartboost.hasRewardedVideo( CBLocation.Default );
	}

	public bool hasInterstitial()
	{
		return Chartboost.hasInterstitial( CBLocation.Default );
	}

	/// <summary>
	/// A close or a load failure removes both handlers. On failure onFinished is never called, so
	/// the caller must not rely on it to resume.
	/// </summary>
	public void showInterstitial(Action onFinished)
	{
		Action<CBLocation> onFinishedLocal = null;
		// Declared before onFinishedLocal because that handler removes it. The closure reads the
		// variable when it fires, so it sees the assignment made further down.
		Action<CBLocation, CBImpressionError> onFailedLocal = null;
		
		onFinishedLocal = delegate(CBLocation location) {
			Debug.Log("Chartboost Custom: didCloseInterstitial " + location);
			Chartboost.didCloseInterstitial -= onFinishedLocal;
			Chartboost.didFailToLoadInterstitial -= onFailedLocal;

			if(endInterstitialCallback == null)
			{
				endInterstitialCallback = onFinished;
			}

			if(onFinished != null)
				onFinished();
			
		};
		
		
		Chartboost.didCloseInterstitial += onFinishedLocal;

		onFailedLocal = delegate(CBLocation location, CBImpressionError error) {
			Chartboost.didFailToLoadInterstitial -= onFailedLocal;
			Chartboost.didCloseInterstitial -= onFinishedLocal;
		};

		Chartboost.didFailToLoadInterstitial += onFailedLocal;
		
		Chartboost.showInterstitial( CBLocation.Default );
	}


	public bool hasMoreGames()
	{
		return Chartboost.hasMoreApps( CBLocation.Default );
	}
	
	/// <summary>
	/// Same one-shot pattern as showInterstitial: a close or a load failure removes both handlers,
	/// and only a close calls onFinished.
	/// </summary>
	public void showMoreGames(Action onFinished)
	{
		Action<CBLocation> onFinishedLocal = null;
		Action<CBLocation, CBImpressionError> onFailedLocal = null;
		
		onFinishedLocal = delegate(CBLocation location) {
			Debug.Log("Chartboost Custom: didCloseMoreApps " + location);
			Chartboost.didCloseMoreApps -= onFinishedLocal;
			Chartboost.didFailToLoadMoreApps -= onFailedLocal;
			
			if(endMoreGamesCallback == null)
			{
				endMoreGamesCallback = onFinished;
			}
			
			if(onFinished != null)
				onFinished();
			
		};
		
		
		Chartboost.didCloseMoreApps += onFinishedLocal;

		onFailedLocal = delegate(CBLocation location, CBImpressionError error) {
			Chartboost.didFailToLoadMoreApps -= onFailedLocal;
			Chartboost.didCloseMoreApps -= onFinishedLocal;
		};

		Chartboost.didFailToLoadMoreApps += onFailedLocal;
		
		Chartboost.showMoreApps( CBLocation.Default );
	}

	
	/// <summary>
	/// Visibility is polled every frame. hadImpressionVisible turns the state into edges, so music
	/// is paused and restored once per ad.
	/// </summary>
	void Update()
	{
		// Touch is forced off on every visible frame, not just the first, in case something else
		// turns it back on while the ad is up.
		if (Chartboost.isImpressionVisible())
			CustomUnitySingleton<UserInterface>.Instance.setTouchInput(false);

		if(Chartboost.isImpressionVisible() && !hadImpressionVisible)
		{
			print("ads!!!");
			hadImpressionVisible = true;
			CustomUnitySingleton<UserInterface>.Instance.setTouchInput(false);
			CustomUnitySingletonPersistent<SoundManager>.Instance.pauseAllMusic();
		}

		if(!Chartboost.isImpressionVisible() && hadImpressionVisible)
		{
			print("exit ads!!!");

			// Re-caching runs when the ad closes, because showing it used up the cached ad.
			cacheAll();

			hadImpressionVisible = false;
			CustomUnitySingleton<UserInterface>.Instance.setTouchInput(true);
			CustomUnitySingletonPersistent<SoundManager>.Instance.restoreMusic();
		}
	}


	/// <summary>
	/// Mirrors the subscriptions in Start. Keep the two lists identical.
	/// </summary>
	private void OnDisable()
	{
		Chartboost.didFailToLoadInterstitial -= didFailToLoadInterstitial;
		Chartboost.didDismissInterstitial -= didDismissInterstitial;
		Chartboost.didCloseInterstitial -= didCloseInterstitial;
		Chartboost.didClickInterstitial -= didClickInterstitial;
		Chartboost.didCacheInterstitial -= didCacheInterstitial;
		Chartboost.shouldDisplayInterstitial -= shouldDisplayInterstitial;
		Chartboost.didDisplayInterstitial -= didDisplayInterstitial;
		
		Chartboost.didFailToLoadMoreApps -= didFailToLoadMoreApps;
		Chartboost.didDismissMoreApps -= didDismissMoreApps;
		Chartboost.didCloseMoreApps -= didCloseMoreApps;
		Chartboost.didClickMoreApps -= didClickMoreApps;
		Chartboost.didCacheMoreApps -= didCacheMoreApps;
		Chartboost.shouldDisplayMoreApps -= shouldDisplayMoreApps;
		Chartboost.didDisplayMoreApps -= didDisplayMoreApps;
		
		Chartboost.didFailToRecordClick -= didFailToRecordClick;
		
		Chartboost.didFailToLoadRewardedVideo -= didFailToLoadRewardedVideo;
		Chartboost.didDismissRewardedVideo -= didDismissRewardedVideo;
		Chartboost.didCloseRewardedVideo -= didCloseRewardedVideo;
		Chartboost.didClickRewardedVideo -= didClickRewardedVideo;
		Chartboost.didCacheRewardedVideo -= didCacheRewardedVideo;
		Chartboost.shouldDisplayRewardedVideo -= shouldDisplayRewardedVideo;
		Chartboost.didCompleteRewardedVideo -= didCompleteRewardedVideo;
		Chartboost.didDisplayRewardedVideo -= didDisplayRewardedVideo;
		
		Chartboost.didCacheInPlay -= didCacheInPlay;
		Chartboost.didFailToLoadInPlay -= didFailToLoadInPlay;
		
		Chartboost.didPauseClickForConfirmation -= didPauseClickForConfirmation;
		Chartboost.willDisplayVideo -= willDisplayVideo;
	}

	#region Interstitial Delegate Functions
	
	void didFailToLoadInterstitial(CBLocation location, CBImpressionError error)
	{
		UnityEngine.Debug.Log(String.Format("Chartboost: didFailToLoadInterstitial: {0} at location {1}", error, location));
	}
	
	void didDismissInterstitial(CBLocation location)
	{
		UnityEngine.Debug.Log("Chartboost: didDismissInterstitial: " + location);
	}
	
	void didCloseInterstitial(CBLocation location)
	{
		UnityEngine.Debug.Log("Chartboost: didCloseInterstitial: " + location);
	}
	
	void didClickInterstitial(CBLocation location)
	{
		UnityEngine.Debug.Log("Chartboost: didClickInterstitial: " + location);
	}
	
	void didCacheInterstitial(CBLocation location)
	{
		UnityEngine.Debug.Log("Chartboost: didCacheInterstitial: " + location);
	}
	
	/// <summary>
	/// Returning true lets the SDK show the ad. Returning false would block every interstitial.
	/// </summary>
	bool shouldDisplayInterstitial(CBLocation location)
	{
		UnityEngine.Debug.Log("Chartboost: shouldDisplayInterstitial: " + location);
		return true;
	}

	void didDisplayInterstitial(CBLocation location)
	{
		UnityEngine.Debug.Log("Chartboost: didDisplayInterstitial: " + location);
	}
	
	#endregion

	#region More Apps Delegate Functions

	void didFailToLoadMoreApps(CBLocation location, CBImpressionError error)
	{
		UnityEngine.Debug.Log(String.Format("Chartboost: didFailToLoadMoreApps: {0} at location: {1}", error, location));
	}
	
	void didDismissMoreApps(CBLocation location)
	{
		UnityEngine.Debug.Log(String.Format("Chartboost: didDismissMoreApps at location: {0}", location));
	}
	
	void didCloseMoreApps(CBLocation location)
	{
		UnityEngine.Debug.Log(String.Format("Chartboost: didCloseMoreApps at location: {0}", location));
	}
	
	void didClickMoreApps(CBLocation location)
	{
		UnityEngine.Debug.Log(String.Format("Chartboost: didClickMoreApps at location: {0}", location));
	}
	
	void didCacheMoreApps(CBLocation location)
	{
		UnityEngine.Debug.Log(String.Format("Chartboost: didCacheMoreApps at location: {0}", location));
	}
	
	/// <summary>
	/// Returning true always allows the More Apps view.
	/// </summary>
	bool shouldDisplayMoreApps(CBLocation location)
	{
		UnityEngine.Debug.Log(String.Format("Chartboost: shouldDisplayMoreApps at location: {0}", location));
		return true;
	}
	
	void didDisplayMoreApps(CBLocation location)
	{
		UnityEngine.Debug.Log("Chartboost: didDisplayMoreApps: " + location);
	}
	
	#endregion
	
	#region Record Click Delegate Functions
	
	void didFailToRecordClick(CBLocation location, CBImpressionError error)
	{
		UnityEngine.Debug.Log(String.Format("Chartboost: didFailToRecordClick: {0} at location: {1}", error, location));
	}
	#endregion
	
	#region Rewarded Video Delegate Functions
	
	void didFailToLoadRewardedVideo(CBLocation location, CBImpressionError error)
	{
		UnityEngine.Debug.Log(String.Format("Chartboost: didFailToLoadRewardedVideo: {0} at location {1}", error, location));
	}
	
	void didDismissRewardedVideo(CBLocation location)
	{
		UnityEngine.Debug.Log("Chartboost: didDismissRewardedVideo: " + location);
	}
	
	void didCloseRewardedVideo(CBLocation location)
	{
		UnityEngine.Debug.Log("Chartboost: didCloseRewardedVideo: " + location);


	}
	
	void didClickRewardedVideo(CBLocation location)
	{
		UnityEngine.Debug.Log("Chartboost: didClickRewardedVideo: " + location);
	}
	
	void didCacheRewardedVideo(CBLocation location)
	{
		UnityEngine.Debug.Log("Chartboost: didCacheRewardedVideo: " + location);
	}
	
	/// <summary>
	/// Returning true always allows the rewarded video. showVideo depends on this to get any
	/// outcome event.
	/// </summary>
	bool shouldDisplayRewardedVideo(CBLocation location)
	{
		UnityEngine.Debug.Log("Chartboost: shouldDisplayRewardedVideo: " + location);
		
		return true;
	}
	
	void didCompleteRewardedVideo(CBLocation location, int reward)
	{
		UnityEngine.Debug.Log(String.Format("Chartboost: didCompleteRewardedVideo: reward {0} at location {1}", reward, location));
	}
	
	void didDisplayRewardedVideo(CBLocation location)
	{
		UnityEngine.Debug.Log("Chartboost: didDisplayRewardedVideo: " + location);
	}
	#endregion
	
	#region In-Play Delegate Functions
	
	void didCacheInPlay(CBLocation location)
	{
		UnityEngine.Debug.Log("Chartboost: didCacheInPlay called: " + location);
	}
	
	void didFailToLoadInPlay(CBLocation location, CBImpressionError error)
	{
		UnityEngine.Debug.Log(String.Format("Chartboost: didFailToLoadInPlay: {0} at location: {1}", error, location));
	}
	#endregion
	
	#region Pause click notification
	void didPauseClickForConfirmation()
	{
		UnityEngine.Debug.Log("Chartboost: didPauseClickForConfirmation called");
	}
	
	#endregion
	
	#region Video Display Notification
	
	void willDisplayVideo(CBLocation location)
	{
		UnityEngine.Debug.Log("Chartboost: willDisplayVideo: " + location);
	}
	
	#endregion
}
