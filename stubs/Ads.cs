// Stand-ins for the ad networks' SDKs (AdMob, Leadbolt, Chartboost, AdColony, Unity Ads): no network and
// no ad; each call logs one "ads:" line naming the network and the call.
using UnityEngine;

public class AdmobAd {
	public enum BannerAdType { SmartBanner }
	public enum AdLayout { Top_Centered }

	static AdmobAd instance = new AdmobAd();

	public static AdmobAd Instance () { return instance; }

	public void LoadBannerAd (BannerAdType type, AdLayout layout) { Engine.Log("ads: AdMob LoadBannerAd " + type + " " + layout); }
	public void ShowBannerAd () { Engine.Log("ads: AdMob ShowBannerAd"); }
	public void LoadInterstitialAd (bool hidden) { Engine.Log("ads: AdMob LoadInterstitialAd " + hidden); }
	public void ShowInterstitialAd () { Engine.Log("ads: AdMob ShowInterstitialAd"); }
}

public static class AdController {
	public const string TYPE_DISPLAY = "display";
	public const string TYPE_AUDIO = "audio";

	public static void initAdWithSectionId (string id, string type) { Engine.Log("ads: Leadbolt initAdWithSectionId " + id + " " + type); }
	public static void loadAd () { Engine.Log("ads: Leadbolt loadAd"); }
	public static void loadAudioAd () { Engine.Log("ads: Leadbolt loadAudioAd"); }
}

public enum ADCVideoZoneType { Interstitial }

public static class AdColony {
	static string[] zones = new string[0];

	public static void Configure (string version, string appId, string[] zoneIds) {
		zones = zoneIds;
		Engine.Log("ads: AdColony Configure " + appId);
	}

	public static bool IsVideoAvailable (string zone) {
		Engine.Log("ads: AdColony IsVideoAvailable " + zone);
		// True for any zone passed to Configure, while the real SDK also needs an ad loaded.
		return System.Array.IndexOf(zones, zone) >= 0;
	}

	public static void ShowVideoAd (string zone) { Engine.Log("ads: AdColony ShowVideoAd " + zone); }
}

namespace ChartboostSDK {
	public enum CBLocation { Default }

	public static class Chartboost {
		public static void cacheInterstitial (CBLocation location) { Engine.Log("ads: Chartboost cacheInterstitial " + location); }
		public static void showInterstitial (CBLocation location) { Engine.Log("ads: Chartboost showInterstitial " + location); }
	}
}

namespace UnityEngine.Advertisements {
	public static class Advertisement {
		static bool initialized;

		public static void Initialize (string appId, bool testMode) {
			initialized = true;
			Engine.Log("ads: UnityAds Initialize " + appId);
		}

		public static bool IsReady () {
			Engine.Log("ads: UnityAds IsReady " + initialized);
			// True as soon as Initialize has run; Unity Ads is ready only once an ad has loaded.
			return initialized;
		}

		public static void Show () { Engine.Log("ads: UnityAds Show"); }
	}
}
