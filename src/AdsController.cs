/*
 * Shows interstitial, video and rewarded ads through one network, chosen by the AdsNetwork string
 * in Start. Start also fetches that network's ads and sets listeners that request a new ad each
 * time one is hidden. Callers reach this object through the static Instance, which Start sets, so
 * it is null before then. showAd limits how often ads appear with a counter kept in GameData.data,
 * and showAdNow resets that counter. A finished rewarded Heyzap ad pays out through MeniuScript.
 */
using UnityEngine;
using ChartboostSDK;

public class AdsController : MonoBehaviour
{

	public static AdsController Instance; 
	private bool AdVsible;
	private bool loaded1 = false;
	/// <summary>
	/// Start, showAdNow and showReward each run only the case that matches this value, so any other
	/// value turns ads off.
	/// </summary>
	private string AdsNetwork = "heyzap";

	public AdsController()
	{

	}

	void Start()
	{
		Instance = this;
		switch (AdsNetwork) {
		case "heyzap":			
			startHeyzap ();
			break;
		case "chartboost":			
			startChart ();
			break;
		case "adbuddiz":			
			startBuddiz ();
			break;
		default:			
			break;
		}
	}

	public void startBuddiz()
	{
		AdBuddizBinding.SetAndroidPublisherKey ("YOUR_ADBUDDIZ_ANDROID_PUBLISHER_KEY");
		AdBuddizBinding.SetIOSPublisherKey ("YOUR_ADBUDDIZ_IOS_PUBLISHER_KEY");
		AdBuddizBinding.CacheAds ();
		// Asks for a new ad each time the shown one is hidden.
		AdBuddizManager.didHideAd += delegate {
			AdBuddizBinding.CacheAds();
		};	
	}

	public void startChart()
	{
		Chartboost.cacheInterstitial (CBLocation.Default);
		Chartboost.cacheRewardedVideo (CBLocation.Default);

		Chartboost.didDismissInterstitial += delegate(CBLocation location) {				
			Chartboost.cacheInterstitial(CBLocation.Default);
		};

		Chartboost.didDismissRewardedVideo += delegate(CBLocation location) {				
			Chartboost.cacheRewardedVideo(CBLocation.Default);
		};			

		Chartboost.didCacheRewardedVideo += delegate(CBLocation location) {				
			Debug.Log("Chartboost: showing video");
		};	
	}

	public void startHeyzap()
	{
		HeyzapAds.start("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);

		HZIncentivizedAd.fetch ("default");
		HZVideoAd.fetch ("default");

		HZInterstitialAd.AdDisplayListener interstitialListener = delegate (string adState, string adTag) 
		{
			if (adState.Equals ("hide")) {      
				HZInterstitialAd.fetch ("default");
			}
		};

		HZInterstitialAd.setDisplayListener(interstitialListener);

		HZVideoAd.AdDisplayListener videoListener = delegate (string adState, string adTag) 
		{
			if (adState.Equals ("hide")) {      
				HZVideoAd.fetch ("default");
			}
		};

		HZVideoAd.setDisplayListener(videoListener);

		HZIncentivizedAd.AdDisplayListener incentivizedListener = delegate (string adState, string adTag) 
		{
			if (adState.Equals ("hide")) {   
				HZIncentivizedAd.fetch ("default");
			}
			// The reward is paid only for an ad watched to its end.
			if (adState.Equals ("incentivized_result_complete")) {
				MeniuScript.meniuScriptReference.addMoneyForAd();
			}
		};

		HZIncentivizedAd.setDisplayListener(incentivizedListener);

	}

	public void Update() {
	}

	public void showAd()
	{
		// Each call adds one to the counter, and the random part of the threshold is drawn again
		// on every call. For example, at job 10 the bar is between 25 and 35, so an ad comes after
		// about 26 to 36 calls. Jobs 13 to 25 use a bar of 16 to 22, and later jobs use 5 to 10.
		GameData.data.AddCounter += 1;

		if (GameData.data.curent_job <= 12 && GameData.data.AddCounter > 25 + Random.value * 10) {
			showAdNow();
		}			
		else
		if (GameData.data.curent_job > 12 && GameData.data.curent_job <= 25 && GameData.data.AddCounter > 16 + Random.value * 6) {
			showAdNow();
		}
		else
		if (GameData.data.curent_job > 25 && GameData.data.AddCounter > 5 + 5 * Random.value) {
			showAdNow();
		}

		GameData.Save();
	}

	void showAdNow()
	{
		// Players who own no-ads, or who are at job 0 or below, see nothing, and the counter is
		// not reset, so showAd keeps trying on later calls.
		if (GameData.data.NoAdsUnlocked==false && GameData.data.curent_job>=1)
		{
			AdVsible = true;
			GameData.data.AddCounter=0; 
			GameData.Save(); 

			switch (AdsNetwork) {
			case "heyzap":
				float aval = Random.value;
							
				// Shows an interstitial when the draw is above 0.1, about nine times in ten, or
				// when no video is ready, and shows the video otherwise.
				if (aval > 0.1f || (HZVideoAd.isAvailable ("default")==false)) {	
					HZInterstitialAd.show ("default");
				}
				else {
					HZVideoAd.show("default");
				}					

				break;
			case "chartboost":			
				Chartboost.showInterstitial(CBLocation.Default);	
				break;	
			case "adbuddiz":			
				AdBuddizBinding.ShowAd ();			
				break;		
			default:			
				break;
			}
		} 
	}

	public bool isRewardAvailable()
	{		
		// Asks Heyzap, whatever value AdsNetwork holds.
		return HZIncentivizedAd.isAvailable ("default");
	}

	public void showReward()
	{
		switch (AdsNetwork) {
		case "heyzap":					
			HZIncentivizedAd.show ("default");	
			break;
		case "chartboost":			
			Debug.Log("Chartboost: showing reward");
			Chartboost.showRewardedVideo(CBLocation.Default);	
			break;	
	    case "adbuddiz":			
			break;		
		default:			
			break;
		}
	}
}
