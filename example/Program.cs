// Plays Unity's part: builds each scene as the editor would, runs the frames, delivers the contacts
// and prints what each job did. LEVEL and SOUND are what the game's menus would set.
using static System.Console;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using static Constants;
using static Host;

// Without a first argument level 1 is used; a non-number makes int.Parse throw.
LevelNumber = args.Length > 0 ? int.Parse(args[0]) : 1;
PlayerPrefs.SetInt("SoundValue", args.Length > 1 ? int.Parse(args[1]) : 1);

Load();
var game = LevelScene();
Run(1);
WriteLine($"1. level {game.Levels.First(l => l.activeSelf).name} on, Motorbike2 at {GameObject.Find("Motorbike2").transform.position}, listener on {game.listner.activeSelf}");

Load();
var car = TrafficScene();
Run(8);
var at = car.transform.position;
Hit(car.gameObject, "MiniBus");
Run(8);
WriteLine($"2. car at {at}, hit by the minibus, 2 s later at {car.transform.position}, " +
	$"wheel scripts {car.gameObject.GetComponentsInChildren<WheelsRpm>().Length}, lives {GameObject.Find("Hud Camera").GetComponent<HudCameraScript>().lives}");

Load();
var place = FireLocationScene();
var hose = HoseScene();
place.gameObject.SendMessage("OnTriggerEnter", place.FireTruck.GetComponent<Collider>());
WriteLine($"3. truck at the fire: FireLocationHit {FireLocationHit}, truck on {place.FireTruck.activeSelf}, fire button on {place.fireButton.activeSelf}");
Fire = true;
int frames = 0;
// Runs frames until no active object named Fire is left, capped at 1000 so the loop ends if the
// fire stays.
for (; GameObject.Find("Fire") != null && frames < 1000; frames++) Run(1);
WriteLine($"   fire out after {frames} frames of spraying, water sound {hose.WaterSound.isPlaying}, level complete {isLevelComplete}");

Load();
// The other three cubes count as parked so only Cube1 decides; Load leaves these flags set.
cube2Parked = cube3Parked = cube4Parked = true;
var pad = FuelScene();
Pad(10);
Run(1);
WriteLine($"4. Cube1 on the pad: progress bar on {pad.progressBar.activeSelf}, race on {pad.race.activeSelf}");
Run(16);
WriteLine($"   4 s later: race on {pad.race.activeSelf}, pad on {pad.fuelPad.activeSelf}, fuel on {pad.FuelObj.activeSelf}");
GameObject.Find("Cube1").transform.position = new Vector3(10, 1, 0);
Run(18);
WriteLine($"   second pad: pads counted {FuelPad}, level complete {isLevelComplete}");

Load();
var chase = ChaseScene();
Run(1);
bool mapPoint = chase.PoliceMapPoint.activeSelf;
// Starts at 1 for the frame run above; stops once the criminal car's TrafficMovement is disabled,
// or at 1000.
for (frames = 1; chase.criminalCar.GetComponent<TrafficMovement>().enabled && frames < 1000; frames++) Run(1);
WriteLine($"5. police map point {mapPoint}; caught after {frames} frames: criminal on {chase.Criminal.activeSelf} at {chase.Criminal.transform.position}, Motorbike2 at {GameObject.Find("Motorbike2").transform.position}");
Run(12);
WriteLine($"   3 s later: Objective1 on {chase.Objective1.activeSelf}, Objective2 on {chase.Objective2.activeSelf}, level complete {isLevelComplete}");

Load();
var marker = MarkerScene();
// 40 frames are 10 s; the tests expect a degree a second, which would give 10.0.
Run(40);
WriteLine($"6. marker turned {marker.circle.transform.eulerAngles.y:F1} degrees about y in 10 s");

// The scenes, which the tests build here too.
public static class Host
{
	public static void Run(int frames)
	{
		// Time moves a fixed 0.25 s a frame, so four frames make a second and Run(8) is 2 s.
		for (int i = 0; i < frames; i++) Engine.Frame(0.25f);
	}

	// A new scene; the level's counts start over.
	public static void Load()
	{
		// Emptying the scene does not touch Constants, so these two are reset here; Fire,
		// FireLocationHit, LevelNumber and the parked flags carry over.
		SceneManager.LoadScene("Level");
		isLevelComplete = false;
		FuelPad = 0;
	}

	public static GameObject Obj(string name, float x = 0, float y = 0, float z = 0, string tag = "Untagged", GameObject parent = null)
	{
		var o = new GameObject(name) { tag = tag };
		o.transform.position = new Vector3(x, y, z);
		o.transform.parent = parent?.transform;
		return o;
	}

	// Adds a script with a blank object named after each GameObject and AudioSource field; those in
	// hidden start inactive.
	public static T Add<T>(GameObject o, params string[] hidden) where T : Component, new()
	{
		var c = o.AddComponent<T>();
		// Only public fields of exactly GameObject or AudioSource are filled; arrays such as
		// Levels stay null for the scene builder to set.
		foreach (var f in typeof(T).GetFields().Where(f => f.FieldType == typeof(GameObject) || f.FieldType == typeof(AudioSource)))
		{
			var blank = Obj(f.Name);
			// The blank bears the field's name, so GameObject.Find reaches it while active; hidden
			// names matching no field are ignored.
			blank.SetActive(!hidden.Contains(f.Name));
			f.SetValue(c, f.FieldType == typeof(GameObject) ? blank : blank.AddComponent<AudioSource>());
		}
		return c;
	}

	/// <summary>
	/// Each call makes a fresh object, named and tagged with tag, as the other party of the
	/// collision.
	/// </summary>
	public static void Hit(GameObject target, string tag) =>
		target.SendMessage("OnCollisionEnter", new Collision { gameObject = Obj(tag, tag: tag) });

	public static GameAndLevelController LevelScene()
	{
		Obj("Motorbike2");
		var game = Add<GameAndLevelController>(Obj("GameController"));
		game.Levels = Enumerable.Range(1, 10).Select(n => Obj("Level" + n)).ToArray();
		for (int n = 0; n < 10; n++)
		{
			game.Levels[n].SetActive(false);
			// Level n+1's StartPosition child sits at x 10n+10, so Level3's is at 30; children of
			// inactive levels are inactive in hierarchy, so Find sees only the active level's.
			Obj("StartPosition", 10 * n + 10, parent: game.Levels[n]);
		}
		return game;
	}

	public static CarsCollisionDetection TrafficScene()
	{
		Obj("Hud Camera").AddComponent<HudCameraScript>();
		var car = Obj("TrafficCar");
		car.AddComponent<Collider>();
		car.AddComponent<Way_Points>().waypoints = new[] { Obj("Waypoint1", 0, 0, 20).transform, Obj("Waypoint2", 20, 0, 20).transform };
		for (int i = 1; i <= 4; i++) Obj("Wheel" + i, parent: car).AddComponent<WheelsRpm>();
		return car.AddComponent<CarsCollisionDetection>();
	}

	public static FireLocation FireLocationScene()
	{
		var place = Add<FireLocation>(Obj("FireLocation"), "playerRelitiveControls", "fireButton", "Textmsg");
		place.FireTruck = Obj("Truck", 5, tag: "Truck");
		place.FireTruck.AddComponent<Collider>();
		return place;
	}

	public static FireRayCast HoseScene()
	{
		// Water, tagged and with a collider, is a child of Fire at z 20, so Find loses both once
		// Fire is inactive.
		Obj("Water", 0, 0, 20, "Water", Obj("Fire", 0, 0, 20)).AddComponent<Collider>();
		return Add<FireRayCast>(Obj("Hose"));
	}

	public static FuelPadScript FuelScene()
	{
		// One unit above the pad: the 2-unit ray down enters its 0.5 sphere at 1 − 0.5 = 0.5, so
		// Cube1 counts as parked.
		Obj("Cube1", 0, 1, 0).AddComponent<cube1RayCast>();
		return Pad(0);
	}

	public static FuelPadScript Pad(float x)
	{
		var pad = Obj("FuelPad", x, 0, 0, "FuelPad");
		pad.AddComponent<Collider>();
		var script = Add<FuelPadScript>(pad, "progressBar", "destination", "Z_Animation", "FuelObj");
		// Replaces the blank fuelPad with the pad itself, so hiding fuelPad hides the pad's
		// collider from the ray too.
		script.fuelPad = pad;
		return script;
	}

	// The police car follows the criminal car at twice its speed.
	public static level2Controller ChaseScene()
	{
		Obj("Motorbike2");
		Obj("Outside", -50);
		var chase = Add<level2Controller>(Obj("Level2Controller"), "Criminal", "joyStick", "PoliceMan", "PoliceMapPoint", "Objective1");
		chase.criminalCar = Obj("CriminalCar", 0, 0, 20);
		chase.criminalCar.AddComponent<NavMeshAgent>();
		chase.criminalCar.AddComponent<TrafficMovement>();
		chase.Police = Obj("Police");
		var route = chase.Police.AddComponent<Way_Points>();
		// The route's only waypoint is the criminal car itself, so the police follow it as it
		// moves; the 20-unit gap closes at 10 − 5 = 5 a second, in 16 frames.
		route.waypoints = new[] { chase.criminalCar.transform };
		route.speed = 10f;
		return chase;
	}

	public static rotate MarkerScene() => Add<rotate>(Obj("Marker"));
}
