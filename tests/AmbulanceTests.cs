/*
 * After load 10 and the intro, checks the camera's intro positions and the ambulance driving ahead
 * under Gas with a steering touch. It then checks that the ambulance stops at z 30 with its
 * driving parts off, followed by the completion sound, score text 1000 and levels=8.
 */
using Xunit;

public class AmbulanceTests {

	[Fact]
	public void IntroThenDriveIntoTheSpotCompletesTheMission () {
		string log = Host.Run(@"load 10
wait 1.9
show Main Camera
show controls
wait 0.2
show Main Camera
wait 3
show strecher
show Main Camera
show controls
show Ambulance
hold 4 Gas handle@20,0
show Ambulance
wait 2
show Ambulance
show controls
show GameOverDialoge
wait 1.6
show ScoreGameOver
prefs");
		log.Has("Main Camera active=True pos=(0.0, 5.0, -10.0)\ncontrols active=False",
			"Main Camera active=True pos=(4.0, 5.0, -10.8)",
			"strecher active=False",
			"Main Camera active=True pos=(0.0, 2.0, -6.0)\ncontrols active=True",
			"Ambulance active=True pos=(0.0, 0.0, 0.0)\nAmbulance active=True pos=(0.");
		// Keeps the first drive x from being exactly 0.0, so the steering touch must have moved
		// it.
		Assert.DoesNotContain("Ambulance active=True pos=(0.0, 0.0, 0.0)\nAmbulance active=True pos=(0.0,", log);
		log.Has("Ambulance active=True pos=(0.0, 0.0, 30.0) off=AudioSource,CarController,Rotation\ncontrols active=False",
			"GameOverDialoge active=False");
		Assert.Contains("sound mission_complete", log.After("GameOverDialoge active=False"));
		log.Has("text=\"1000\"",
			"levels=8");
	}
}
