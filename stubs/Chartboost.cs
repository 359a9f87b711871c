// A plain stand-in for the Chartboost ad service (ChartboostSDK), which is not here: no network, it serves a blank ad.
// Caching loads one of a kind, showing uses it up; watchVideoToEnd and closeImpression play the player's side.
using System;

namespace ChartboostSDK
{
	public class CBLocation
	{
		readonly string name;
		CBLocation(string name) { this.name = name; }
		public static readonly CBLocation Default = new CBLocation("Default");
		public override string ToString() { return name; }
	}

	public enum CBImpressionError { NoAdLoaded }

	public static class Chartboost
	{
		// The click, record-click, in-play and pause-click events are only attached to: a blank ad raises none of them.
#pragma warning disable 67
		public static event Action<CBLocation, CBImpressionError> didFailToLoadInterstitial, didFailToLoadMoreApps, didFailToLoadRewardedVideo, didFailToRecordClick, didFailToLoadInPlay;
		public static event Action<CBLocation> didDismissInterstitial, didCloseInterstitial, didClickInterstitial, didCacheInterstitial, didDisplayInterstitial;
		public static event Action<CBLocation> didDismissMoreApps, didCloseMoreApps, didClickMoreApps, didCacheMoreApps, didDisplayMoreApps;
		public static event Action<CBLocation> didDismissRewardedVideo, didCloseRewardedVideo, didClickRewardedVideo, didCacheRewardedVideo, didDisplayRewardedVideo;
		public static event Action<CBLocation> didCacheInPlay, willDisplayVideo;
		public static event Func<CBLocation, bool> shouldDisplayInterstitial, shouldDisplayMoreApps, shouldDisplayRewardedVideo;
		public static event Action<CBLocation, int> didCompleteRewardedVideo;
		public static event Action didPauseClickForConfirmation;
#pragma warning restore 67

		public static bool shouldRequestInterstitialsInFirstSession { get; private set; }
		public static bool shouldDisplayLoadingViewForMoreApps { get; private set; }

		static bool interstitialLoaded, moreAppsLoaded, rewardedVideoLoaded;
		// What the player's side does to the ad shown now; close is null when none is.
		static Action close;
		static Action<int> complete;

		public static void setShouldRequestInterstitialsInFirstSession(bool value) { shouldRequestInterstitialsInFirstSession = value; }
		public static void setShouldDisplayLoadingViewForMoreApps(bool value) { shouldDisplayLoadingViewForMoreApps = value; }

		/// <summary>
		/// Caching completes at once here and raises didCache before returning; the Chartboost SDK
		/// loads over the network and reports later.
		/// </summary>
		public static void cacheInterstitial(CBLocation location) { interstitialLoaded = true; Raise(didCacheInterstitial, location); }
		public static void cacheMoreApps(CBLocation location) { moreAppsLoaded = true; Raise(didCacheMoreApps, location); }
		public static void cacheRewardedVideo(CBLocation location) { rewardedVideoLoaded = true; Raise(didCacheRewardedVideo, location); }

		/// <summary>
		/// The location is ignored: one ad of each kind is held, where the SDK caches per location.
		/// </summary>
		public static bool hasInterstitial(CBLocation location) { return interstitialLoaded; }
		public static bool hasMoreApps(CBLocation location) { return moreAppsLoaded; }
		public static bool hasRewardedVideo(CBLocation location) { return rewardedVideoLoaded; }

		public static bool isImpressionVisible() { return close != null; }

		public static void showInterstitial(CBLocation location)
		{
			Show(ref interstitialLoaded, location, didFailToLoadInterstitial, shouldDisplayInterstitial, didDisplayInterstitial,
				() => { Raise(didDismissInterstitial, location); Raise(didCloseInterstitial, location); });
		}

		public static void showMoreApps(CBLocation location)
		{
			Show(ref moreAppsLoaded, location, didFailToLoadMoreApps, shouldDisplayMoreApps, didDisplayMoreApps,
				() => { Raise(didDismissMoreApps, location); Raise(didCloseMoreApps, location); });
		}

		public static void showRewardedVideo(CBLocation location)
		{
			Action<CBLocation> display = willDisplayVideo + didDisplayRewardedVideo;
			if (Show(ref rewardedVideoLoaded, location, didFailToLoadRewardedVideo, shouldDisplayRewardedVideo, display,
				() => { Raise(didDismissRewardedVideo, location); Raise(didCloseRewardedVideo, location); }))
				complete = reward => { if (didCompleteRewardedVideo != null) didCompleteRewardedVideo(location, reward); };
		}

		// The player's side: the visible video watched to its end earns its reward.
		public static void watchVideoToEnd(int reward)
		{
			if (complete != null)
				complete(reward);
		}

		// The player's side: the visible ad is closed and the impression ends.
		public static void closeImpression()
		{
			Action closing = close;
			close = null;
			complete = null;
			if (closing != null)
				closing();
		}

		static bool Show(ref bool loaded, CBLocation location, Action<CBLocation, CBImpressionError> fail, Func<CBLocation, bool> shouldDisplay, Action<CBLocation> display, Action closing)
		{
			if (!loaded)
			{
				if (fail != null)
					fail(location, CBImpressionError.NoAdLoaded);
				return false;
			}
			if (shouldDisplay != null && !shouldDisplay(location))
				return false;
			loaded = false;
			close = closing;
			Raise(display, location);
			return true;
		}

		static void Raise(Action<CBLocation> handlers, CBLocation location)
		{
			if (handlers != null)
				handlers(location);
		}
	}
}
