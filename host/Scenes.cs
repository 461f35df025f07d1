// The host's scene layouts: each scene's objects laid out in code as its scene file would, named as the
// game's scripts find them, with their public fields wired. HUD objects stand at z = -500.
using System.Linq;
using System.Reflection;
using Assets.Scripts;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builders create objects straight into Engine.objects through the GameObject constructor, so
/// creation order is lookup order. Named calls see only objects made earlier in the same scene,
/// because Switch empties the list before building.
/// </summary>
public static class Scenes {

	public static void Build (int n) {
		// Scenes 4 to 13 other than 10 and 12 all get the fire-truck layout: 11 builds FireTruck,
		// while 10 builds Ambulance. Any other number builds nothing and logs an error.
		if (n == 1) Menu();
		else if (n == 2) Levels();
		else if (n == 3) HowTo();
		else if (n == 10) Ambulance();
		else if (n == 12) City();
		else if (n >= 4 && n <= 13) FireTruck();
		else Engine.Log("error: no layout for scene " + n);
	}

	public static GameObject Named (string name) {
		// Unlike GameObject.Find, this ignores whether an object is active. It can therefore reach
		// hidden dialogs, and for a repeated name the first one made wins.
		return Engine.objects.FirstOrDefault(g => g.name == name);
	}

	static GameObject Make (string name, float x, float y, float z, GameObject parent = null, bool active = true) {
		var g = new GameObject(name);
		// Position is set before parenting, and the parent setter keeps world position, so x, y, z
		// are world coordinates even for children.
		g.transform.position = new Vector3(x, y, z);
		if (parent != null) g.transform.parent = parent.transform;
		g.SetActive(active);
		return g;
	}

	// A HUD button: a box at its screen point, in front of the world.
	static GameObject Hud (string name, float x, float y, GameObject parent, bool active = true, float size = 60) {
		// size is the box's width and height in screen units; its depth is 1.
		var g = Make(name, x, y, -500, parent, active);
		g.AddComponent<BoxCollider>().size = new Vector3(size, size, 1);
		return g;
	}

	static BoxCollider Box (GameObject g, float x, float y, float z) {
		var box = g.AddComponent<BoxCollider>();
		box.size = new Vector3(x, y, z);
		// The centre is raised half the height so the box stands on the origin: Box(car, 2, 2, 6)
		// spans y 0 to 2 around a car at y 0.
		box.center = new Vector3(0, y / 2, 0);
		return box;
	}

	static T With<T> (string name, float x, float y, float z, GameObject parent = null, bool active = true) where T : Component, new() {
		var g = Make(name, x, y, z, parent, active);
		// Every script object gets an AudioSource, added before the script itself.
		g.AddComponent<AudioSource>();
		return g.AddComponent<T>();
	}

	/// <summary>
	/// A named clip with no sound data; only the name is carried.
	/// </summary>
	static AudioClip Clip (string name) { return new AudioClip { name = name }; }

	static void Set (object target, string field, object value) {
		// The field is matched by name, public or not. An unknown name makes GetField return null,
		// and SetValue then throws.
		target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
	}

	static Camera Camera (string name, string tag) {
		// Every camera starts at (0, 5, -10).
		var g = Make(name, 0, 5, -10);
		g.tag = tag;
		return g.AddComponent<Camera>();
	}

	static void Menu () {
		var camera = Camera("Main Camera", "MainCamera");
		var menu = With<MainMenuScene>("MainMenu", 0, 0, -500);
		menu.ControllerCamera = camera;
		menu.click = Clip("click");
		menu.Play = Make("Play", 400, 240, -500);
		menu.Exit = Make("Exit", 400, 160, -500);
		menu.More = Make("More", 400, 80, -500);
		// exitDailog starts inactive, so its children yes and no are not live until it is shown.
		menu.exitDailog = Make("exitDailog", 400, 240, -500, null, false);
		menu.yes = Make("yes", 350, 200, -500, menu.exitDailog);
		menu.no = Make("no", 450, 200, -500, menu.exitDailog);
	}

	/// <summary>
	/// The ten level buttons stand 70 apart at y 300, from level1 at x 80 to level10 at x 710. Each
	/// has its lock as an inactive child at the same point.
	/// </summary>
	static void Levels () {
		Camera("Main Camera", "MainCamera");
		var select = With<LevelSelectionScript>("LevelSelection", 0, 0, -500);
		select.touch = Clip("touch");
		select.Levels = new Transform[10];
		select.locks = new Transform[10];
		for (int i = 0; i < 10; i++) {
			var level = Hud("level" + (i + 1), 80 + 70 * i, 300, null);
			select.Levels[i] = level.transform;
			select.locks[i] = Make("lock" + (i + 1), 80 + 70 * i, 300, -500, level, false).transform;
		}
		select.BackButton = Make("BackButton", 60, 440, -500);
		select.Loading = Make("Loading", 400, 240, -500, null, false);
	}

	static void HowTo () {
		Camera("Main Camera", "MainCamera");
		var howto = With<HowtoPlay>("HowtoPlay", 0, 0, -500);
		howto.click = Clip("click");
		// Both buttons use 100-unit boxes rather than the default 60.
		howto.Play = Hud("Play", 700, 60, null, true, 100);
		howto.back = Hud("back", 100, 60, null, true, 100);
		howto.loading = Make("loading", 400, 240, -500, null, false);
	}

	// The camera, HUD and dialogs every mission has.
	static GameController Mission (bool city) {
		// GameController and SmoothFollow live on the main camera's object, which City later reads
		// back through game.GetComponent.
		var camera = Camera("Main Camera", "MainCamera");
		camera.gameObject.AddComponent<AudioSource>();
		camera.gameObject.AddComponent<SmoothFollow>();
		var game = camera.gameObject.AddComponent<GameController>();
		var hud = game.GameControls = Make("GameControls", 0, 0, -500);
		game.PauseButton = Hud("PauseButton", 760, 440, hud);
		game.PauseButton.AddComponent<Button>();
		// The controls group starts inactive, so none of its buttons is live until it is switched
		// on.
		var controls = game.controls = Make("controls", 0, 0, -500, hud, false);
		foreach (var name in new[] { "Gas", "Break", "gear", "gear_base", "handle" }) {
			// The handle is a 200-unit box at (150, 100). Gas stands at x 700, Break at 600, and
			// gear and gear_base share (450, 80).
			var button = name == "handle" ? Hud(name, 150, 100, controls, true, 200) : Hud(name, name == "Gas" ? 700 : name == "Break" ? 600 : 450, 80, controls);
			button.AddComponent<SpriteRenderer>();
		}
		// Only gear_base's box is switched off, so of the two objects sharing that point, gear
		// alone has an enabled box.
		Named("gear_base").GetComponent<BoxCollider>().enabled = false;
		game.PauseDialoge = Make("PauseDialoge", 400, 240, -500, null, false);
		var over = game.GameOverDialoge = Make("GameOverDialoge", 400, 240, -500, null, false);
		game.TimeGameOver = Make("TimeGameOver", 400, 300, -500, over);
		game.TimeGameOver.AddComponent<Text>();
		game.ScoreGameOver = Make("ScoreGameOver", 400, 260, -500, over);
		game.ScoreGameOver.AddComponent<Text>();
		game.GameOverImage = Make("GameOverImage", 400, 200, -500, over);
		game.GameOverImage.AddComponent<Image>();
		game.Nextbutton = Make("Nextbutton", 500, 140, -500, over, false);
		// Only non-city missions get the untagged inner camera hcamera, camButton, innerCam and an
		// inactive waterButton. Vehicle and Park look these up later by name.
		if (!city) {
			var inside = Camera("hcamera", "Untagged").gameObject.AddComponent<CameraSwitch>();
			inside.hcamera = inside.GetComponent<Camera>();
			inside.camButton = Hud("camButton", 680, 440, hud);
			inside.innerCam = Make("innerCam", 0, 2, 1, null, false);
			Hud("waterButton", 700, 240, hud, false);
		}
		return game;
	}

	static GameObject Briefing (GameController game, bool active) {
		// The active flag sets both the dialog object and its ObjectiveText. okButton starts
		// inactive in either case.
		var help = game.helpDailouge = Make("help", 400, 300, -500, null, active);
		var objective = help.AddComponent<ObjectiveText>();
		objective.enabled = active;
		objective.help = help;
		objective.objtext = Make("objtext", 400, 300, -500, help).AddComponent<Text>();
		objective.okButton = Make("okButton", 400, 200, -500, help, false);
		return help;
	}

	/// <summary>
	/// This must run after Mission, because the controls and camera are wired by name. Without
	/// hcamera, as in the city, the main camera is used.
	/// </summary>
	static GameObject Vehicle (string name, float x, float z, bool driving) {
		var car = Make(name, x, 0, z);
		Box(car, 2, 2, 6);
		car.AddComponent<Rigidbody>().mass = 100;
		car.AddComponent<AudioSource>();
		var drive = car.AddComponent<CarController>();
		drive.enabled = driving;
		car.AddComponent<Rotation>().enabled = false;
		car.AddComponent<CarCollision>();
		drive.wheels = new Transform[4];
		drive.tyre = new Transform[4];
		// +z is ahead. Wheels 0 and 1 are the front pair at left and right; 2 and 3 are rear right
		// and rear left. For x 2, z 1, wheel0 is at (1, 0.5, 3).
		float[] side = { -1, 1, 1, -1 }, ahead = { 2, 2, -2, -2 };
		for (int i = 0; i < 4; i++) {
			var wheel = Make("wheel" + i, x + side[i], 0.5f, z + ahead[i], car);
			wheel.AddComponent<WheelCollider>();
			drive.wheels[i] = wheel.transform;
			drive.tyre[i] = Make("tyre" + i, x + side[i], 0.5f, z + ahead[i], wheel).transform;
		}
		drive.frdisks = new[] { drive.wheels[0], drive.wheels[1] };
		drive.gas = Named("Gas");
		drive.breakpad = Named("Break");
		drive.gear = Named("gear");
		drive.gear_base = Named("gear_base");
		drive.hcamera = (Named("hcamera") ?? Named("Main Camera")).GetComponent<Camera>();
		return car;
	}

	static Parking Park (GameController game) {
		var park = Make("Parking", 0, 0, 30);
		// A 6 by 4 by 8 trigger box at z 30, with position_Firetruck as a child at its centre.
		Box(park, 6, 4, 8).isTrigger = true;
		Make("position_Firetruck", 0, 0, 30, park);
		var parking = park.AddComponent<Parking>();
		parking.controls = game.controls;
		// These come from the non-city part of Mission; without it, Named gives null.
		parking.innerCam = Named("innerCam");
		parking.waterButton = Named("waterButton");
		return parking;
	}

	static void FireTruck () {
		var game = Mission(false);
		Briefing(game, true);
		// The truck's CarController starts disabled, with the briefing dialog shown.
		Vehicle("FIRE_TRUCK", 0, 0, false);
		// The hidden water stands at z 34, just short of the three fires at x -3, 0 and 3 on z 36.
		var water = Make("water", 0, 3, 34, null, false);
		var fire = water.AddComponent<FireManager>();
		fire.isForCompletion = true;
		water.AddComponent<ParticleRenderer>();
		water.AddComponent<AudioSource>();
		fire.fire1 = Make("fire1", -3, 0, 36);
		fire.fire2 = Make("fire2", 0, 0, 36);
		fire.fire3 = Make("fire3", 3, 0, 36);
		// GameController and Parking share this one water object.
		game.water = Park(game).water = water;
		var wall = Make("Wall", 0, 0, -8);
		// The wall tagged "stop" stands behind the start, at z -8.
		wall.tag = "stop";
		Box(wall, 10, 4, 1);
	}

	static void Ambulance () {
		var game = Mission(false);
		// No briefing dialog is made here, and the ambulance's CarController starts enabled.
		Make("AmbulanceDrive", 0, 0, 0).AddComponent<AmbulanceDrive>().controls = game.controls;
		Make("strecher", 2, 0, -4);
		Make("stillObject", 4, 0, -4);
		Vehicle("Ambulance", 0, 0, true);
		Park(game);
	}

	static void City () {
		var game = Mission(true);
		var hud = game.GameControls;
		var max = With<MaxController>("Max", 0, 0, 0);
		max.gameObject.AddComponent<CharacterController>();
		max.gameObject.AddComponent<Animation>();
		Make("middle", 0, 1, 0, max.gameObject);
		var stick = Hud("joystick", 100, 100, hud, true, 100);
		max.joystick = stick.AddComponent<Joystick>();
		var punch = Hud("punch", 700, 100, hud);
		var sit = Hud("sit", 700, 200, hud, false);
		max.cashFall = Make("cashFall", 0, 2, 0, null, false);
		max.cashFall.AddComponent<Animation>();
		for (int i = 1; i <= 3; i++) {
			// Citizens stand at x 0, 40 and 60 (i = 1, 2, 3), each with targets 6 units nearer and
			// 10 units farther along z.
			float x = i == 1 ? 0 : 20 * i;
			var citizen = With<CharactersScript>("citizen" + i, x, 0, 10);
			citizen.gameObject.AddComponent<CharacterController>();
			citizen.gameObject.AddComponent<Animation>();
			citizen.charcterTargets = new[] { Make("target" + i + "a", x, 0, 4), Make("target" + i + "b", x, 0, 20) };
			Set(citizen, "speed", 1f);
			var dead = Make("citizen" + i + "Dead", x, 0, 10, null, false);
			dead.AddComponent<Animation>();
			// This reaches fields named citizen1Dead to citizen3Dead on MaxController, whether or
			// not they are public.
			Set(max, "citizen" + i + "Dead", dead);
		}
		// The city car is parked at x 2, z 1 with driving off; TrafficCarController moves it
		// forward at 0.5 units a second.
		var car = Vehicle("car", 2, 1, false);
		car.tag = "car";
		car.AddComponent<TrafficCarController>().speed = 0.5f;
		var grab = Make("CarGrab", 0, 0, 0).AddComponent<CarGrab>();
		grab.Max = max.gameObject;
		grab.controls = game.controls;
		grab.joustick = stick;
		grab.sitButton = sit;
		grab.leaveButton = Hud("leave", 700, 300, hud, false);
		grab.punchButton = punch;
		var water = Make("water", 0, 0, -6);
		// A 8 by 4 by 4 trigger at z -6, behind Max's start.
		Box(water, 8, 4, 4).isTrigger = true;
		var drowned = water.AddComponent<Drowned>();
		drowned.punch = punch;
		drowned.controls = game.controls;
		drowned.walk = stick;
		drowned.drive = sit;
		var robber = Make("robber", -20, 0, 10);
		robber.AddComponent<Animation>();
		var robbery = robber.AddComponent<CarRobbery>();
		robbery.citizen = Make("victim", -20, 0, 11);
		robbery.citizen.AddComponent<Animation>();
		robbery.controls = game.controls;
		// The briefing is made hidden and handed to CarRobbery rather than shown at start.
		robbery.help = Briefing(game, false);
		Make("walker", -30, 0, 0).AddComponent<Animation>();
		var walker = Named("walker");
		walker.AddComponent<CharacterController>();
		walker.AddComponent<KidnappedWalk>().speed = 1;
		// A yaw of -90 turns the walker's forward to -x.
		walker.transform.rotation = Quaternion.Euler(0, -90, 0);
		Make("bystander", -30, 0, 20).AddComponent<Animation>();
		Named("bystander").AddComponent<RandomAnimation>();
		Make("boxer", -30, 0, 30).AddComponent<Animation>();
		Named("boxer").AddComponent<Punch>();
		var follow = game.GetComponent<SmoothFollow>();
		// Each LateUpdate, SmoothFollow puts the camera 3.25 behind Max and 0.75 above him,
		// looking at him.
		follow.distance = 3.25f;
		follow.height = 0.75f;
		follow.SetTarget(max.transform);
	}
}
