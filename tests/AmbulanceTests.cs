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
		Assert.Contains("Main Camera active=True pos=(0.0, 5.0, -10.0)\ncontrols active=False", log);
		Assert.Contains("Main Camera active=True pos=(4.0, 5.0, -10.8)", log);
		Assert.Contains("strecher active=False", log);
		Assert.Contains("Main Camera active=True pos=(0.0, 2.0, -6.0)\ncontrols active=True", log);
		Assert.Contains("Ambulance active=True pos=(0.0, 0.0, 0.0)\nAmbulance active=True pos=(0.", log);
		Assert.DoesNotContain("Ambulance active=True pos=(0.0, 0.0, 0.0)\nAmbulance active=True pos=(0.0,", log);
		Assert.Contains("Ambulance active=True pos=(0.0, 0.0, 30.0) off=AudioSource,CarController,Rotation\ncontrols active=False", log);
		Assert.Contains("GameOverDialoge active=False", log);
		Assert.Contains("sound mission_complete", log.After("GameOverDialoge active=False"));
		Assert.Contains("text=\"1000\"", log);
		Assert.Contains("levels=8", log);
	}
}
