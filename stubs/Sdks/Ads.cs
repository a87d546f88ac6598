// Stand-ins for the Heyzap, Chartboost and AdBuddiz ad SDKs: only the members the game calls. No
// ad is fetched from anywhere: a fetched or cached ad is available, and showing one logs it, then
// reports it shown, watched to its end (for an incentivized ad) and hidden to the listener or
// event that the game set.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class HeyzapAds
{
	public const int FLAG_NO_OPTIONS = 0;

	public static void start(string publisherId, int options) { Debug.Log("Heyzap: started"); }
}

/// <summary>One kind of Heyzap ad; each kind keeps its own fetched tags and listener.</summary>
public class HZAd<TKind>
{
	public delegate void AdDisplayListener(string adState, string adTag);

	static readonly HashSet<string> fetched = new HashSet<string>();
	static AdDisplayListener listener;

	public static void fetch(string tag) { fetched.Add(tag); }

	public static bool isAvailable(string tag) { return fetched.Contains(tag); }

	public static void setDisplayListener(AdDisplayListener displayListener) { listener = displayListener; }

	public static void show(string tag)
	{
		fetched.Remove(tag);
		Debug.Log("Heyzap: showing " + typeof(TKind).Name + " " + tag);
		if (listener != null)
		{
			listener("show", tag);
			if (typeof(TKind) == typeof(HZIncentivizedAd))
				listener("incentivized_result_complete", tag);
			listener("hide", tag);
		}
	}
}

public class HZInterstitialAd : HZAd<HZInterstitialAd> { }

public class HZVideoAd : HZAd<HZVideoAd> { }

public class HZIncentivizedAd : HZAd<HZIncentivizedAd> { }

public static class AdBuddizBinding
{
	public static void SetAndroidPublisherKey(string key) { }

	public static void SetIOSPublisherKey(string key) { }

	public static void CacheAds() { }

	public static void ShowAd()
	{
		Debug.Log("AdBuddiz: showing ad");
		if (AdBuddizManager.didHideAd != null)
			AdBuddizManager.didHideAd(string.Empty);
	}
}

public static class AdBuddizManager
{
	public static Action<string> didHideAd;
}

namespace ChartboostSDK
{
	public class CBLocation
	{
		public static readonly CBLocation Default = new CBLocation();
	}

	public static class Chartboost
	{
		public static event Action<CBLocation> didDismissInterstitial;
		public static event Action<CBLocation> didDismissRewardedVideo;
		public static event Action<CBLocation> didCacheRewardedVideo;

		public static void cacheInterstitial(CBLocation location) { }

		public static void cacheRewardedVideo(CBLocation location)
		{
			if (didCacheRewardedVideo != null)
				didCacheRewardedVideo(location);
		}

		public static void showInterstitial(CBLocation location)
		{
			Debug.Log("Chartboost: showing interstitial");
			if (didDismissInterstitial != null)
				didDismissInterstitial(location);
		}

		public static void showRewardedVideo(CBLocation location)
		{
			Debug.Log("Chartboost: showing rewarded video");
			if (didDismissRewardedVideo != null)
				didDismissRewardedVideo(location);
		}
	}
}
