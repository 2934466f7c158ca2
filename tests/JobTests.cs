/*
 * Each test empties the scene with Load, builds what it needs through Host, sets the Constants it
 * depends on, then runs quarter-second frames and asserts on which objects are active, where they
 * are and what the statics hold. Load must come first, as it resets isLevelComplete and FuelPad;
 * statics it leaves alone, such as LevelNumber and Fire, are set by hand.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Constants;
using static Host;

// One class, so that xunit runs these one at a time: the scene and Constants are shared static state.
public class JobTests
{
	[Theory]
	[InlineData(0, true, false)]
	[InlineData(1, false, true)]
	[InlineData(7, true, true)]
	public void LevelStartActivatesTheLevelAndSetsTheListenerBySound(int sound, bool listenerBefore, bool listenerAfter)
	{
		Load();
		// Level 3 selects Level3, whose StartPosition is at x 30, where Motorbike2 is expected.
		LevelNumber = 3;
		PlayerPrefs.SetInt("SoundValue", sound);
		var game = LevelScene();
		// Each case starts the listener in the state it must leave: sound 0 must turn it off, 1
		// turn it on, and 7 keep it on.
		game.listner.SetActive(listenerBefore);
		Run(1);
		Assert.Equal(listenerAfter, game.listner.activeSelf);
		Assert.Equal(new[] { "Level3" }, game.Levels.Where(l => l.activeSelf).Select(l => l.name));
		Assert.Equal(30f, GameObject.Find("Motorbike2").transform.position.x);
	}

	[Fact]
	public void MinibusHitStopsTheTrafficCarAndCostsALife()
	{
		Load();
		var car = TrafficScene();
		var hud = GameObject.Find("Hud Camera").GetComponent<HudCameraScript>();
		var wheel = GameObject.Find("Wheel1").transform;
		// An untagged hit must not stop the car or cost a life: after a second the car has moved
		// along z and the wheel turned.
		Hit(car.gameObject, "Untagged");
		Run(4);
		Assert.True(car.transform.position.z > 0 && wheel.eulerAngles.x > 0 && hud.lives == 3);

		Hit(car.gameObject, "MiniBus");
		// Recorded after the minibus hit, so any movement or wheel turn in the next second fails.
		var at = car.transform.position;
		float turned = wheel.eulerAngles.x;
		Run(4);
		Assert.Equal(at, car.transform.position);
		Assert.Equal(turned, wheel.eulerAngles.x);
		Assert.Equal(2, hud.lives);
	}

	[Fact]
	public void TruckAtTheFireSwitchesFromDrivingToSpraying()
	{
		Load();
		FireLocationHit = false;
		var place = FireLocationScene();
		place.gameObject.SendMessage("OnTriggerEnter", Obj("Car").AddComponent<Collider>());
		Assert.False(FireLocationHit || place.fireButton.activeSelf);

		place.gameObject.SendMessage("OnTriggerEnter", place.FireTruck.GetComponent<Collider>());
		Assert.True(FireLocationHit && place.GameBgSound.isPlaying && place.fireButton.activeSelf && place.playerRelitiveControls.activeSelf);
		Assert.False(place.insideCamera.activeSelf || place.cars.activeSelf || place.FireTruck.activeSelf);
	}

	[Fact]
	public void SprayingTheWaterTargetFor300FramesPutsTheFireOut()
	{
		Load();
		var hose = HoseScene();
		Fire = true;
		// Retagged to Wall, these 300 frames start the water sound but, as the later checks show,
		// do not count towards putting the fire out.
		GameObject.Find("Water").tag = "Wall";
		Run(300);
		Assert.True(hose.WaterSoundObj.activeSelf && hose.WaterSound.isPlaying && hose.WaterSound.time > 0);
		Fire = false;
		Run(1);
		Assert.False(hose.WaterSoundObj.activeSelf);

		Fire = true;
		GameObject.Find("Water").tag = "Water";
		// Back on Water, the fire is still found after 299 frames and gone after the 300th.
		Run(299);
		Assert.NotNull(GameObject.Find("Fire"));
		Run(1);
		Assert.Null(GameObject.Find("Fire"));
		Assert.True(isLevelComplete);
	}

	[Theory]
	[InlineData(5, true)]
	[InlineData(4, false)]
	public void RefuellingCompletesLevel5OnlyOnTheSecondPad(int level, bool complete)
	{
		Load();
		LevelNumber = level;
		cube2Parked = cube3Parked = cube4Parked = true;
		var pad = FuelScene();
		var secondPad = Pad(10);
		var ray = GameObject.Find("Cube1").GetComponent<cube1RayCast>();
		// On the first frame Cube1 is over the first pad: the ray script is disabled and the bar
		// shown.
		Run(1);
		Assert.False(ray.enabled || pad.race.activeSelf);
		Assert.True(pad.progressBar.activeSelf && pad.Z_Animation.activeSelf);

		// 16 frames, 4 s, later the race is on and the pad hidden, but the level is not yet
		// complete.
		Run(16);
		Assert.True(ray.enabled && pad.race.activeSelf && pad.FuelObj.activeSelf);
		Assert.False(pad.fuelPad.activeSelf || isLevelComplete);
		// Over the hidden first pad Cube1 is not parked.
		Run(2);
		Assert.False(cube1Parked || secondPad.progressBar.activeSelf);

		ray.transform.position = new Vector3(10, 1, 0);
		Run(18);
		Assert.Equal(complete, isLevelComplete);
	}

	[Theory]
	[InlineData(2, false)]
	[InlineData(9, true)]
	public void PoliceCatchStopsTheCriminalCar(int level, bool repositions)
	{
		Load();
		LevelNumber = level;
		var chase = ChaseScene();
		var driving = chase.criminalCar.GetComponent<TrafficMovement>();
		Run(1);
		Assert.Equal(level == 9, chase.PoliceMapPoint.activeSelf);
		Assert.True(driving.enabled && !chase.Criminal.activeSelf);

		// 16 frames in all: the police close the 20-unit gap at 5 units a second.
		Run(15);
		Assert.False(driving.enabled || chase.criminalCar.GetComponent<NavMeshAgent>().enabled || chase.PoliceMapPoint.activeSelf || chase.Objective1.activeSelf);
		Assert.True(chase.Criminal.activeSelf && chase.joyStick.activeSelf && chase.PoliceMan.activeSelf);
		Assert.Equal(repositions, chase.Criminal.transform.position.z > 0);
		// Level 9 moves Motorbike2 to Outside's x, -50; level 2 leaves it at 0.
		Assert.Equal(repositions ? -50f : 0f, GameObject.Find("Motorbike2").transform.position.x);

		Run(12);
		Assert.True(chase.Objective1.activeSelf && !chase.Objective2.activeSelf);
		Assert.Equal(level == 2, isLevelComplete);
	}

	[Fact]
	public void MarkerTurnsADegreeASecondAboutY()
	{
		Load();
		var marker = MarkerScene();
		// 8 frames are 2 s, so 2 degrees about y means a degree a second.
		Run(8);
		Assert.Equal(new Vector3(0, 2, 0), marker.circle.transform.eulerAngles);
	}
}
