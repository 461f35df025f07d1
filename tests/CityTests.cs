/*
 * Drives scene 12 through Host commands and checks Max's walking, punching, entering and leaving
 * the car, drowning, the citizens' routes and the robbery briefing. Positions are read through
 * Host.Get and the log through Has and After. Has only checks that each part appears somewhere, so
 * order is enforced only inside one string with line breaks, or by searching after an earlier
 * mark.
 */
using UnityEngine;
using Xunit;

public class CityTests {

	[Fact]
	public void MaxWalksRunsTurnsAndStopsWhilePaused () {
		Host.Run("load 12\nwait 0.1\nhold 1 joystick@0,20");
		var max = Host.Get("Max");
		// A stick offset of 20 held one second walks Max 1.5 forward; offset 40 then adds 3.5,
		// taking z to 5, so the larger offset more than doubles the pace.
		Assert.Equal(1.5f, max.position.z, 1);
		Host.More("hold 1 joystick@0,40");
		Assert.Equal(5f, max.position.z, 1);
		Assert.Equal(0, max.position.y);
		Host.More("hold 1 joystick@0,-20");
		Assert.Equal(3.5f, max.position.z, 1);
		Host.More("hold 1.8 joystick@40,0");
		Assert.Equal(1, max.forward.x, 3);
		Host.More("send Main Camera.PauseGame\nhold 1 joystick@0,40\nsend Main Camera.ResumeGame\nplatform WindowsEditor\naxis Vertical 1\nwait 1");
		Assert.Equal(3.5f + 2.5f, max.position.z, 1);
		// While paused the held stick does nothing; after resume the editor's Vertical axis of 1
		// adds 2.5 to z in one second. x staying 0, after a sideways hold that turned Max to face
		// +x, shows that hold only turned him and the axis moves him along world z.
		Assert.Equal(0, max.position.x, 1);
	}

	[Fact]
	public void PunchingACitizenAheadScoresWhenTheCoinsFall () {
		string log = Host.Run("load 12\nwait 0.1\nhold 2 joystick@0,40\nsend Max.punching\nshow citizen1\nshow citizen1Dead(Clone)\nshow cashFall\nwait 1\nshow cashFall\nprefs");
		log.Has("sound DeathSound\ncitizen1 active=False pos=(0.0, 0.0, 7.9)",
			"citizen1Dead(Clone) active=True pos=(0.0, 0.0, 7.9)\ncashFall active=True",
			"sound coinSound\ncashFall active=False",
			"kills=1\nScore=500\n");
		// Punching at the start, before walking toward the citizen, hits nobody: no sound and no
		// Score saved.
		log = Host.Run("load 12\nwait 0.1\nsend Max.punching\nwait 1.5\nprefs");
		Assert.DoesNotContain("sound", log);
		Assert.DoesNotContain("Score=", log);
	}

	[Fact]
	public void CitizensWalkTheirRoutesAndBystandersAnimate () {
		Host.Run("load 12\nwait 2");
		var citizen = Host.Get("citizen1");
		Assert.Equal(8f, citizen.position.z, 0);
		Host.More("wait 4");
		Assert.Equal(10f, citizen.position.z, 0);
		Host.More("wait 10");
		Assert.Equal(14f, citizen.position.z, 0);
		Assert.Equal(-30 - 16, Host.Get("walker").position.x, 0);
		string log = Host.More("show bystander\nwait 1\nshow bystander\nwait 1\nshow bystander\nsend boxer.punching\nshow boxer");
		Assert.Matches("(bystander active=True pos=\\(-30.0, 0.0, 20.0\\) clip=Animation[123]\n){3}", log);
		Assert.Contains("log: here\nboxer active=True pos=(-30.0, 0.0, 30.0) clip=Animation3", log);
	}

	[Fact]
	public void MaxSitsInACarDrivesItAndLeaves () {
		string log = Host.Run("load 12\nwait 0.5\nshow sit\nsend CarGrab.isNear\nshow car\nshow controls\nshow leave\nshow joystick\nshow punch\nshow sit\nshow Max");
		var car = Host.Get("car");
		Assert.Equal(1.2f, car.position.z, 1);
		log.Has("sit active=True",
			"car active=True pos=(2.0, 0.0, 1.2) off=TrafficCarController\ncontrols active=True",
			"leave active=True",
			"joystick active=False",
			"punch active=False");
		Assert.Contains("sit active=False", log.After("punch active=False"));
		Assert.Contains("Max active=False pos=(3.3, 0.5, 1.2)", log);
		Host.More("hold 2 Gas");
		Assert.True(car.position.z > 4);
		// The follow camera stays 5.5 behind the car on z.
		Assert.Equal(car.position.z - 5.5f, Host.Get("Main Camera").position.z, 3);
		log = Host.More("send CarGrab.leaveCar\nshow Max\nshow car\nshow controls\nshow joystick\nshow punch\nshow leave");
		Assert.Contains("Max active=True", log);
		// Leaving puts Max 1.3 to the car's right at the same z.
		Assert.Equal(car.position.x + 1.3f, Host.Get("Max").position.x, 2);
		Assert.Equal(car.position.z, Host.Get("Max").position.z, 2);
		log.Has("off=CarController,Rotation,TrafficCarController\n",
			"controls active=False",
			"joystick active=True",
			"punch active=True",
			"leave active=False");
	}

	[Fact]
	public void WalkingIntoTheWaterDrownsMax () {
		string log = Host.Run("load 12\nwait 0.1\nhold 2.5 joystick@0,-20\nshow controls\nshow punch\nshow joystick\nshow sit\nshow Main Camera\nwait 1.5\nshow GameOverDialoge\nwait 0.5\nshow GameOverImage");
		// Holding the stick back 2.5 s takes Max into the water; he must end at y -8 or lower.
		Assert.True(Host.Get("Max").position.y <= -8);
		Assert.Matches("controls active=False.*\npunch active=False.*\njoystick active=False.*\nsit active=False", log);
		log.Has("off=SmoothFollow",
			"GameOverDialoge active=False",
			"GameOverImage active=True pos=(400.0, 200.0, -500.0) sprite=car-crashed");
	}

	[Fact]
	public void TheRobberyEndsInTheBriefing () {
		string log = Host.Run("load 12\nwait 1.9\nshow robber\nshow victim\nwait 0.2\nshow robber\nshow victim\nwait 0.5\nshow robber\nshow victim\nshow help\nwait 1.3\nshow objtext");
		log.Has("robber active=True pos=(-20.0, 0.0, 10.0) clip=default\nvictim active=True pos=(-20.0, 0.0, 11.0)\n",
			"clip=walk\nvictim active=True pos=(-20.0, 0.0, 11.0) clip=Death");
		// Between snapshots the walking robber has moved off x -20 toward +x.
		Assert.True(Host.Get("robber").position.x > -20);
		log.Has("robber active=False",
			"victim active=False",
			"help active=True",
			"text=\"Hey please");
	}
}
