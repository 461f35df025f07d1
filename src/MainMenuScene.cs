/*
 * Main menu. On Android, Start sets up and shows a banner and an interstitial ad, initialises the
 * video ad providers and starts one video ad coroutine. Buttons load the level flow, open store
 * pages or quit. Play, More and the exit prompt do nothing while the exit dialog is open.
 */
using UnityEngine;
using Assets.Scripts;

public class MainMenuScene : MonoBehaviour {

	public GameObject Play;
	public GameObject Exit;
	private GameObject Rate;
	public GameObject More;
	public Camera ControllerCamera;
	RaycastHit hit;

	public AudioClip click;
	public GameObject exitDailog;
	public GameObject yes;
	public GameObject no;


		void Start () {
		if (Application.platform == RuntimePlatform.Android) {


			AdmobAd.Instance().LoadBannerAd(AdmobAd.BannerAdType.SmartBanner, AdmobAd.AdLayout.Top_Centered);
			AdmobAd.Instance().ShowBannerAd();
			

			AdmobAd.Instance().ShowInterstitialAd();
			AdsTest.InitializeUnityAds(false);
			AdsTest.InitializeAdsColony();
			AdsTest.ResetToggles ();
			AdsTest.InitializeChartboost();
			
			// ads_vid flips between 0 and 1 on each Android menu load, so the two video providers
			// take turns. A missing key reads as 0.
			if (PlayerPrefs.GetInt("ads_vid") == 0) {
				StartCoroutine(AdsTest.displayunityads());
				PlayerPrefs.SetInt("ads_vid",1);
			}
			else {
				StartCoroutine(AdsTest.DisplayColonyAds());
				PlayerPrefs.SetInt("ads_vid",0);
			}
			

		}
	}

	void Update () {
				
				}


	public void Playbutton(){
		if (!exitDailog.activeSelf) {
			GetComponent<AudioSource>().PlayOneShot (click);
			Application.LoadLevel (2);
		}
	}
	
	public void ExitbuttonYes(){
		GetComponent<AudioSource>().PlayOneShot (click);
		Application.Quit();
	}

	public void ExitbuttonNo(){
		GetComponent<AudioSource>().PlayOneShot (click);
		// Only hides the dialog. Play and More check activeSelf, so they work again once it is
		// closed.
		exitDailog.SetActive(false);
	}

	public void rateGame(){
		GetComponent<AudioSource>().PlayOneShot (click);
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.cityStunt");
	}
	public void moreGames(){
		if (!exitDailog.activeSelf) {
			GetComponent<AudioSource>().PlayOneShot (click);
			Application.OpenURL ("https://play.google.com/store/apps/developer?id=ExampleStudio");
		}
	}
	public void confomExit(){
		if (!exitDailog.activeSelf) {
			GetComponent<AudioSource>().PlayOneShot (click);
			exitDailog.SetActive (true);
		}
	}
}
