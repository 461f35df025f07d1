/*
 * Checks the menu scenes by matching lines in the Host log: the main menu buttons and exit dialog,
 * the ad calls on each menu visit by platform, level selection against the saved levels count, and
 * the how-to-play taps.
 */
using UnityEngine;
using Xunit;

public class MenuTests {

	/// <summary>
	/// Counts occurrences by splitting on the whole line: a log holding it twice splits into three
	/// pieces, giving 2.
	/// </summary>
	static int Count (string log, string line) { return log.Split(line).Length - 1; }

	[Fact]
	public void MainMenuPlaysExitsAndOpensStorePages () {
		string log = Host.Run(@"send MainMenu.Playbutton
load 1
send MainMenu.confomExit
show exitDailog
send MainMenu.Playbutton
send MainMenu.moreGames
send MainMenu.ExitbuttonNo
show exitDailog
send MainMenu.rateGame
send MainMenu.moreGames
send MainMenu.ExitbuttonYes
send MainMenu.Playbutton");
		Assert.Contains("ads: UnityAds Show\nsound click\nscene 2", log);
		// Everything from the dialog's opening on: Playbutton while it is open must not reach
		// scene 2, and No hides it with a click.
		string dialog = log.After("exitDailog active=True");
		Assert.DoesNotContain("scene 2", dialog);
		Assert.Contains("sound click\nexitDailog active=False", dialog);
		// moreGames is sent twice, but the developer page must open only once.
		Assert.Equal(1, Count(log, "url https://play.google.com/store/apps/developer?id=ExampleStudio"));
		Assert.Contains("url https://play.google.com/store/apps/details?id=com.example.cityStunt", dialog);
		Assert.EndsWith("sound click\nquit\n", log);
	}

	[Fact]
	public void MenuAdsAlternateVideoNetworksOnAndroidOnly () {
		// Split on scene 1, so pieces 1 and 2 hold what followed the first and second scene 1
		// lines.
		string[] visits = Host.Run("wait 0.1\nload 1\nwait 0.1\nprefs").Split("scene 1");
		Assert.Contains("ads: AdMob LoadBannerAd SmartBanner Top_Centered\nads: AdMob ShowBannerAd\nads: AdMob ShowInterstitialAd\nads: UnityAds Initialize", visits[1]);
		Assert.Contains("ads: AdColony Configure", visits[1]);
		Assert.Contains("ads: Chartboost cacheInterstitial Default", visits[1]);
		Assert.Contains("ads: UnityAds Show", visits[1]);
		Assert.DoesNotContain("ads: AdColony ShowVideoAd", visits[1]);
		// The video ad network alternates: the second visit uses the other one, and the saved
		// toggles end at 0.
		Assert.Contains("ads: AdColony ShowVideoAd", visits[2]);
		Assert.DoesNotContain("ads: UnityAds Show", visits[2]);
		Assert.EndsWith("ads_vid=0\ntogle_Admob=0\ntogle_Leatbolt=0\n", visits[2]);
		// On the editor platform no ad line is logged at all.
		Assert.DoesNotContain("ads:", Host.Run("load 1\nwait 0.1", () => Application.platform = RuntimePlatform.WindowsEditor));
	}

	[Fact]
	public void LevelSelectionOpensUnlockedLevelsOnly () {
		string log = Host.Run("load 2\nwait 0.1\nshow lock1\nshow lock2\nshow lock10\nsend LevelSelection.CheckLevelIslocked 1\nprefs");
		log.Has("ads: AdMob ShowInterstitialAd\nads: AdMob LoadInterstitialAd False",
			"lock1 active=False",
			"lock2 active=True",
			"lock10 active=True",
			"sound touch\nads_vid=1\nlevels=1\n");
		Assert.DoesNotContain("scene 4", Host.More("tap level2\nsend LevelSelection.selectLevel"));
		Assert.Contains("sound touch\nscene 4", Host.More("tap level1\nsend LevelSelection.selectLevel"));
		// Opening level 1 loads scene 4 and saves 4 under level.
		Assert.Equal(4, PlayerPrefs.GetInt("level"));

		log = Host.Run("load 2\nwait 0.1\nshow lock3\nshow lock4\nsend LevelSelection.CheckLevelIslocked 2\nprefs", () => PlayerPrefs.SetInt("levels", 3));
		log.Has("lock3 active=False",
			"lock4 active=True",
			"sound touch\nscene 6",
			"level=6");
		Assert.EndsWith("sound touch\nscene 1\n", Host.Run("load 2\nsend LevelSelection.backButton"));
	}

	[Fact]
	public void HowToPlayTapsPlayOrBack () {
		string log = Host.Run("load 3\nwait 0.1\ntap HowtoPlay@400,240\ntap Play");
		Assert.Contains("scene 3\nads: Leadbolt initAdWithSectionId YOUR_LEADBOLT_INTERSTITIAL_ID display\nads: Leadbolt loadAd\nsound click\nscene 4", log);
		Assert.Contains("sound click\nscene 2", Host.Run("load 3\nwait 0.1\ntap back"));
	}
}
