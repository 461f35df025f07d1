/*
 * Static helpers that set up, load and show ads through several ad SDKs, using the IDs in the
 * static fields. Set-up calls (Chartboost caching, AdColony configuration, Unity Ads
 * initialization) need to run before the matching show calls. Toggle_ads alternates interstitial
 * providers by scene index and keeps which one last ran in PlayerPrefs, so the choice survives
 * scene loads.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;

public class AdsTest {

	public static string UnityAdsId="YOUR_UNITY_ADS_ID";
	public static string LeadboltIntertestialID="YOUR_LEADBOLT_INTERSTITIAL_ID";
	public static string LeatboltAudioAd="YOUR_LEADBOLT_AUDIO_ID";
	public static string LeatboltAlertID="YOUR_LEADBOLT_ALERT_ID";
	public static string AppID="YOUR_ADCOLONY_APP_ID";
	public static string Appversion="1.1";
	public static string ZoneID="YOUR_ADCOLONY_ZONE_ID";
	void Start () {

	}
	public static void ShowAlertAd()
	{
		AdController.initAdWithSectionId (LeatboltAlertID,AdController.TYPE_DISPLAY);
		AdController.loadAd ();
	}

	public static void InitializeChartboost()
	{
		ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.Default);
	}
	public static void ShowChatboost()
	{
		ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.Default);
	}

	public static void InitializeAdsColony()
	{
		AdColony.Configure (Appversion,AppID,new string[]{ZoneID});
	}

	public static void InitializeUnityAds(bool testmode)
	{
		Advertisement.Initialize(UnityAdsId,testmode);
	}

	/// <summary>
	/// Clears both flags, so the next Toggle_ads call can show either provider.
	/// </summary>
	public static void ResetToggles()
	{
		PlayerPrefs.SetInt ("togle_Leatbolt",0);
		PlayerPrefs.SetInt ("togle_Admob",0);
	}

	public static void Toggle_ads()
	{
		if (Application.platform == RuntimePlatform.Android) {
			// An even scene index picks AdmobAd and an odd one picks Leadbolt. Each provider's
			// flag blocks it until the other provider runs and clears it. Example: scene 2 loads
			// AdMob and sets togle_Admob to 1, scene 4 then shows nothing, and scene 3 shows
			// Leadbolt and resets togle_Admob to 0.
			if(Application.loadedLevel %2 == 0)
			{
				if(PlayerPrefs.GetInt("togle_Admob")==0)
				{
					AdmobAd.Instance().LoadInterstitialAd(false);
					PlayerPrefs.SetInt("togle_Admob",1);
					PlayerPrefs.SetInt ("togle_Leatbolt",0);
					Debug.Log("Admob Called");
				}
			}
			else
			{
				if(PlayerPrefs.GetInt("togle_Leatbolt")==0)
				{
					ShowLeadboltIntertestial();
					PlayerPrefs.SetInt ("togle_Leatbolt",1);
					PlayerPrefs.SetInt ("togle_Admob",0);
					Debug.Log("LeatBolt Called");
				}
			}
		}
	}

	public static void ShowLeadboltIntertestial() {
		AdController.initAdWithSectionId (LeadboltIntertestialID,AdController.TYPE_DISPLAY);
		AdController.loadAd ();
	}

	public static void ShowLeadboltAudioAD() {
		AdController.initAdWithSectionId (LeatboltAudioAd,AdController.TYPE_AUDIO);
		AdController.loadAudioAd ();
	}

	/// <summary>
	/// Checks once per frame, with no time limit, until an ad is ready, then shows it. It runs only
	/// when a MonoBehaviour starts it as a coroutine.
	/// </summary>
	public static IEnumerator displayunityads()
	{
		while (!Advertisement.IsReady()) {
			yield return null;
		}
		Advertisement.Show();
	}
	public static IEnumerator DisplayColonyAds()
	{
		// Polls the same ZoneID that InitializeAdsColony passed to AdColony.Configure.
		while (!AdColony.IsVideoAvailable(ZoneID)) {
			
			yield return null;
		}
		AdColony.ShowVideoAd (ZoneID);
	}
}
