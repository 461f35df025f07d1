/*
 * Plays scene 4, the fire truck mission, through Host commands: the typed briefing and OK, touch
 * and editor driving, the 100-second limit, crashing, parking with water on the fires, and the
 * pause and end-dialog buttons. Some tests preset Score in PlayerPrefs to check the score shown at
 * the end. Speeds are read as velocity along the truck's forward axis.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MissionTests {

	/// <summary>
	/// Load, wait 7, past the point where OK appears, then press OK, so the truck is ready to
	/// drive.
	/// </summary>
	const string Briefed = "load 4\nwait 7\nsend Main Camera.okclick\n";

	/// <summary>
	/// Forward speed: velocity along the truck's facing, negative when it backs up.
	/// </summary>
	static float Speed (Transform car) { return Vector3.Dot(car.rigidbody.velocity, car.forward); }

	[Fact]
	public void BriefingTypesTheCallThenOkStartsTheTruck () {
		string log = Host.Run("load 4\nwait 1\nshow objtext\nwait 5.6\nshow okButton\nwait 0.1\nshow okButton\nsend Main Camera.okclick\nshow help\nshow controls\nshow FIRE_TRUCK\nhold 1 Gas");
		log.Has("scene 4\nads: Leadbolt initAdWithSectionId YOUR_LEADBOLT_AUDIO_ID audio\nads: Leadbolt loadAudioAd",
			"text=\"The City \"",
			"okButton active=False",
			"okButton active=True",
			"help active=False",
			"controls active=True",
			"FIRE_TRUCK active=True pos=(0.0, 0.0, 0.0)\n");
		Assert.Equal(Host.Get("FIRE_TRUCK").position.z - 10, Host.Get("Main Camera").position.z, 3);
		Assert.Contains("text=\"Aah! Save us from burnnig, 46, N block Modern Town.\"", Host.Run("load 13\nwait 7\nshow objtext"));
	}

	[Fact]
	public void TruckDrivesSteersBrakesAndReversesByTouch () {
		Host.Run(Briefed + "hold 1 Gas");
		var truck = Host.Get("FIRE_TRUCK");
		var car = truck.GetComponent<CarController>();
		// One second of Gas gives speed 1.44 and an idle pitch of 1.41, and spins the tyre.
		Assert.Equal(1.44f, Speed(truck), 3);
		Assert.Equal(1.41f, car.carIdle_audio.pitch, 2);
		Assert.NotEqual(Quaternion.identity, Host.Get("tyre2").localRotation);
		Host.More("hold 1 Gas handle@60,0");
		Assert.True(truck.forward.x > 0.05f && truck.position.x > 0);
		Assert.Equal(0, car.steer);
		Host.More("hold 2 Break\ntap gear\nwait 1");
		// Expected 2.00: two seconds of Gas at 1.44 each make 2.88, less 0.88 lost over the brake
		// hold and the coasting second.
		Assert.Equal(2.88f - 0.88f, Speed(truck), 2);
		Assert.Equal("reverse", Runner.Find("gear").GetComponent<SpriteRenderer>().sprite.name);
		Assert.True(car.carIdle_audio.pitch < 1.01f);
		Host.More("hold 4 Gas");
		Assert.True(Speed(truck) < 0);
		// Sets a raw touch beginning at screen (700, 80) and runs one frame, so the Gas sprite can
		// be read while the touch lasts.
		Input.touches = new List<Touch> { new Touch { position = new Vector2(700, 80), phase = TouchPhase.Began } };
		Engine.Frame();
		Assert.Equal("Race-2", Runner.Find("Gas").GetComponent<SpriteRenderer>().sprite.name);
	}

	[Fact]
	public void TruckDrivesByMouseInTheEditor () {
		Host.Run("platform WindowsEditor\n" + Briefed + "hold 1 Gas");
		Assert.Equal(1.44f, Speed(Host.Get("FIRE_TRUCK")), 3);
		// Once the hold has ended, the Gas sprite is back at Race-1.
		Assert.Equal("Race-1", Runner.Find("Gas").GetComponent<SpriteRenderer>().sprite.name);
	}

	[Fact]
	public void TimeIsUpAfterAHundredSeconds () {
		string log = Host.Run("load 4\nwait 99.9\nshow GameOverDialoge\nwait 0.2\nshow GameOverImage\nshow TimeGameOver\nshow ScoreGameOver\nshow Nextbutton", () => PlayerPrefs.SetInt("Score", 700));
		log.Has("GameOverDialoge active=False",
			"ads: Chartboost showInterstitial Default\nsound fail\nGameOverImage active=True pos=(400.0, 200.0, -500.0) sprite=TIMES-UP",
			"text=\"100 Sec\"",
			"text=\"700\"",
			"Nextbutton active=False");
	}

	[Fact]
	public void BackingIntoTheWallCrashesOnce () {
		string log = Host.Run(Briefed + "tap gear\nhold 3 Gas\nwait 3\nshow GameOverImage");
		// Reversing into the wall for 3 s keeps the truck in contact, yet HardCrash and fail must
		// each sound exactly once.
		Assert.Equal(1, log.Split("sound HardCrash").Length - 1);
		Assert.Equal(1, log.Split("sound fail").Length - 1);
		Assert.Contains("sprite=car-crashed", log);
	}

	[Fact]
	public void ParkingAndWaterCompleteTheMission () {
		string log = Host.Run(Briefed + "tap camButton\nhold 5 Gas\nwait 1\nshow FIRE_TRUCK\nshow controls\nshow innerCam\nshow waterButton\nsend Parking.startWater\nshow waterButton\nwait 10.1\nshow fire1\nshow fire2\nwait 5\nshow fire2\nwait 5\nshow fire3\nwait 2\nshow TimeGameOver\nshow ScoreGameOver\nshow Nextbutton\nprefs", () => PlayerPrefs.SetInt("Score", 500));
		log.Has("FIRE_TRUCK active=True pos=(0.0, 0.0, 30.0)",
			"controls active=False",
			"innerCam active=False");
		Assert.Contains("waterButton active=True", log.After("innerCam"));
		Assert.Contains("waterButton active=False", log.After("waterButton active=True"));
		log.Has("fire1 active=False",
			"fire2 active=True",
			"fire2 active=False");
		Assert.Contains("ads: Chartboost showInterstitial Default\nsound mission_complete\n", log.After("fire3 active=False"));
		// Score was preset to 500, so 1500 shows the mission added 1000; the time text must match
		// the Seconds saved in PlayerPrefs.
		log.Has("text=\"" + PlayerPrefs.GetInt("Seconds") + " Sec\"",
			"text=\"1500\"",
			"Nextbutton active=True",
			"levels=2");
		// After its water run, scene 13 shows no Next button.
		Assert.Contains("Nextbutton active=False", Host.Run("load 13\nwait 7\nsend Parking.startWater\nwait 23\nshow Nextbutton"));
	}

	[Fact]
	public void PauseResumeAndTheEndDialogButtons () {
		string log = Host.Run("load 4\nwait 1\nsend Main Camera.PauseGame\nshow PauseDialoge\nwait 5\nshow objtext\nsend Main Camera.PauseGame");
		Assert.Equal(0, Time.timeScale);
		Assert.False(Runner.Find("PauseButton").GetComponent<Button>().interactable);
		Assert.Contains("PauseDialoge active=True", log);
		// The wait 5 while paused logs the interstitial load only once.
		Assert.Equal(1, log.Split("ads: AdMob LoadInterstitialAd False").Length - 1);
		log = Host.More("send Main Camera.ResumeGame\nshow PauseDialoge\nsend Main Camera.RestartGame\nsend Main Camera.GameOverMessage 3\nsend Main Camera.PauseGame\nshow PauseDialoge\nsend Main Camera.NextButton\nwait 0.1\nsend Main Camera.PauseGame\nsend Main Camera.MainMenuButton");
		log.Has("PauseDialoge active=False pos=(400.0, 240.0, -500.0)\nscene 4",
			"sound fail\nPauseDialoge active=False",
			"scene 5",
			"ads: Leadbolt initAdWithSectionId YOUR_LEADBOLT_INTERSTITIAL_ID display\nads: Leadbolt loadAd\nlog: LeatBolt Called\nscene 1");
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void CamButtonTogglesTheInnerCamera () {
		string log = Host.Run("load 4\nwait 0.1\ntap camButton\nshow innerCam\ntap camButton@0,100\nshow innerCam\ntap camButton\nshow innerCam");
		Assert.Contains("innerCam active=True", log);
		// After returns the log from the first match; dropping 5 characters skips it, so a second
		// innerCam active=True must follow, showing the offset tap at 0,100 left the camera on.
		Assert.Contains("innerCam active=True", log.After("innerCam active=True").Substring(5));
		Assert.EndsWith("innerCam active=False pos=(0.0, 2.0, 1.0)\n", log);
	}
}
