/*
 * Checks the gameplay scene's scripts: the loading bar, the level camera's setup of themes,
 * levels, buses and camera modes, and the small props around the road. Level builds the camera rig
 * with BuildCamera, lets a caller change its public fields before any Awake, and steps one frame
 * so the setup has run. The other tests add just one script and the objects it points at. They
 * move time with Step, whose frames the numbers show to be 1/30 s, and send trigger messages by
 * hand.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static Program;

public class LevelSceneTests : EngineTest
{
	static SmoothFollow Level(Action<SmoothFollow> set = null)
	{
		SmoothFollow cam = null;
		Load(() =>
		{
			// set runs after BuildCamera inside the build, so its fields are in place before any
			// Awake.
			cam = BuildCamera();
			set?.Invoke(cam);
		});
		Step();
		return cam;
	}

	static GameObject Player()
	{
		// The bus is tagged Player and given a Collider, which is what the trigger scripts react
		// to.
		var bus = Obj("Bus");
		bus.tag = "Player";
		bus.AddComponent<Collider>();
		return bus;
	}

	static void AssertNear(Vector3 expected, Vector3 actual)
	{
		Assert.Equal(expected.x, actual.x, 2);
		Assert.Equal(expected.y, actual.y, 2);
		Assert.Equal(expected.z, actual.z, 2);
	}

	[Fact]
	public void LoadingFillsTheBarWithTheProgressThenLoadsTheLevel()
	{
		Screen.width = 1920;
		Screen.height = 1200;
		// The async load needs a builder for its target scene.
		SceneManager.sceneBuilders["Next"] = () => { };
		Loading.levelName = "Next";
		Loading loading = null;
		Load(() => loading = Fill(Add<Loading>("Loading")));
		Step();
		// At 1920 by 1200 the bar is 609 by 30 pixels, and the fill is the shown fraction of 609.
		// At 10% that is 60.9; after 14 more frames, 14/30 + 0.1 gives 57% and about 345.
		Assert.Equal((609f, 30f), (loading.bar_1.pixelInset.width, loading.bar_1.pixelInset.height));
		Assert.Equal("10%", loading.percentage.text);
		Assert.Equal(60.9f, loading.bar_2.pixelInset.width, 2);
		Step(14);
		Assert.Equal("57%", loading.percentage.text);
		Assert.Equal((14 / 30f + 0.1f) * 609, loading.bar_2.pixelInset.width, 1);
		Step(15);
		Assert.Equal("Next", Application.loadedLevelName);
	}

	[Fact]
	public void ThemesRotateWithTheirSkyWeatherRoadAndBuildings()
	{
		PlayerPrefs.SetInt("SelectLevel", 1);
		// RandomTheme 3 wraps to 0 on the first load, and each later load moves it on by one,
		// which matches the loop's themes 0 to 3.
		PlayerPrefs.SetInt("RandomTheme", 3);
		foreach (var (theme, rain, snow, road, city) in new[] { (0, true, false, "normal", false), (1, false, true, "snow", true), (2, false, false, "county", false), (3, false, false, "normal", true) })
		{
			var cam = Level();
			Assert.Equal(theme, PlayerPrefs.GetInt("RandomTheme"));
			Assert.Equal("skybox" + theme, RenderSettings.skybox.name);
			Assert.Equal((rain, snow, city, !city), (cam.rainParticles.activeSelf, cam.snowParticles.activeSelf, cam.city.activeSelf, cam.county.activeSelf));
			// The seven road materials take the theme's road textures in the order 0, 0, 0, 0, 1,
			// 2, 2.
			Assert.Equal(new[] { 0, 0, 0, 0, 1, 2, 2 }.Select(i => road + i), cam.matForSnowNormal.Select(m => m.mainTexture.name));
		}
	}

	[Fact]
	public void TheSelectedLevelAndBusStartAtTheLevelsStartTheLastLevelToo()
	{
		PlayerPrefs.SetInt("SelectLevel", 30);
		PlayerPrefs.SetInt("SelectBus", 2);
		var cam = Level();
		Assert.Equal(new[] { "Level30" }, cam.Levels.Where(l => l.activeSelf).Select(l => l.name));
		// Level 30 is LevelObjs[29], because the array is zero-based.
		Assert.True(cam.LevelObjs[29].activeSelf);
		Assert.False(cam.freeRide.activeSelf);
		Assert.Equal(new[] { "Bus2" }, cam.buses.Where(b => b.activeSelf).Select(b => b.name));
		Assert.Equal((26f, 9f), (cam.distance, cam.height));
		Assert.Equal(2900f, cam.buses[2].transform.position.x);
		Assert.Equal(30, PlayerPrefs.GetInt("CurrentLevel"));

		// isTest overrides the prefs: testLevel 2 opens Levels[1], and testBus 7 picks buses[7].
		cam = Level(c => (c.isTest, c.testLevel, c.testBus) = (true, 2, 7));
		Assert.True(cam.Levels[1].activeSelf);
		Assert.True(cam.buses[7].activeSelf);
		Assert.Equal(2, PlayerPrefs.GetInt("CurrentLevel"));
	}

	[Fact]
	public void FreeRideKeepsTheChosenThemeAndStartsAtTheSpawn()
	{
		// In free ride, SkyBox 1 gives skybox1 and snow, Road 2 gives county textures and
		// Buildings 1 gives county buildings. No level opens, RandomTheme and CurrentLevel stay 0,
		// and the bus starts at the spawn.
		foreach (var (key, value) in new[] { ("SelectLevel", 1), ("FreeRide", 1), ("SkyBox", 1), ("Road", 2), ("Buildings", 1) })
			PlayerPrefs.SetInt(key, value);
		var cam = Level();
		Assert.True(cam.freeRide.activeSelf);
		Assert.False(cam.Levels[0].activeSelf);
		Assert.Equal(0, PlayerPrefs.GetInt("RandomTheme"));
		Assert.Equal(("skybox1", true, "county0", true), (RenderSettings.skybox.name, cam.snowParticles.activeSelf, cam.matForSnowNormal[0].mainTexture.name, cam.county.activeSelf));
		Assert.Equal(new Vector3(500, 0, 500), cam.buses[0].transform.position);
		Assert.Equal(0, PlayerPrefs.GetInt("CurrentLevel"));
	}

	[Fact]
	public void CameraFollowsCyclesModesAndHoldsAtTheStops()
	{
		// With camSelection 0 the level starts in mode 1, with the camera behind the bus at z -30.
		InGameManager.camSelection = 0;
		PlayerPrefs.SetInt("SelectLevel", 1);
		var cam = Level();
		Assert.Equal(1, cam.CamSwitcher);
		Assert.Equal((0f, -30f), (cam.transform.position.x, cam.transform.position.z));
		Assert.True(cam.transform.position.y > 0);

		// CameraButton cycles 1, 3, 4, 5 and back to 1, skipping 2. The next press gives mode 3,
		// which puts the camera at CamLocation3.
		foreach (var mode in new[] { 3, 4, 5, 1 })
		{
			cam.camSel.CameraButton();
			Step();
			Assert.Equal(mode, cam.CamSwitcher);
		}
		cam.camSel.CameraButton();
		Step();
		AssertNear(GameObject.Find("CamLocation3").transform.position, cam.transform.position);
		cam.camSel.CameraButton();

		var bus = cam.buses[0].GetComponent<Collider>();
		// While the bus is inside Trigger1 and Trigger2 the camera holds mode 0. When the bus
		// leaves, it returns to mode 4, the mode it had before.
		foreach (var trigger in new[] { "Trigger1", "Trigger2" })
			GameObject.Find(trigger).SendMessage("OnTriggerEnter", bus);
		Step();
		Assert.Equal(0, cam.CamSwitcher);
		foreach (var trigger in new[] { "Trigger1", "Trigger2" })
			GameObject.Find(trigger).SendMessage("OnTriggerExit", bus);
		Step();
		Assert.Equal(4, cam.CamSwitcher);

		// Trigger3 and Trigger4 hold mode 0 for between 85 and 93 frames, about three seconds,
		// then switch to mode 2 until the bus leaves.
		foreach (var trigger in new[] { "Trigger3", "Trigger4" })
			GameObject.Find(trigger).SendMessage("OnTriggerEnter", bus);
		Step(85);
		Assert.Equal(0, cam.CamSwitcher);
		Step(8);
		Assert.Equal(2, cam.CamSwitcher);
		foreach (var trigger in new[] { "Trigger3", "Trigger4" })
			GameObject.Find(trigger).SendMessage("OnTriggerExit", bus);
		Step();
		Assert.Equal(4, cam.CamSwitcher);

		// Free ride starts in mode 4.
		PlayerPrefs.SetInt("FreeRide", 1);
		cam = Level();
		Assert.Equal(4, cam.CamSwitcher);
		cam.camSel.CameraButton();
		Step();
		Assert.Equal(5, cam.CamSwitcher);
	}

	[Fact]
	public void SignalTurnsRedForFiveSecondsWhenTheBusEnters()
	{
		SignalOn signal = null;
		GameObject bus = null;
		Load(() =>
		{
			signal = Fill(Add<SignalOn>("Signal"));
			signal.disableAll = new[] { Obj("Train") };
			bus = Player();
		});
		Step();
		Assert.Equal((true, false, false), (signal.greenLight_4.activeSelf, signal.redLight_2.activeSelf, signal.colliders.activeSelf));
		// Entering turns the light red at once, without waiting for a frame. Red holds past 148
		// frames and ends by 151, which is five seconds, and going green hides the disableAll
		// objects.
		signal.gameObject.SendMessage("OnTriggerEnter", bus.GetComponent<Collider>());
		Assert.Equal((false, true, true), (signal.greenLight_4.activeSelf, signal.redLight_2.activeSelf, signal.colliders.activeSelf));
		Step(148);
		Assert.True(signal.redLight_2.activeSelf);
		Step(3);
		Assert.Equal((true, false, false), (signal.greenLight_4.activeSelf, signal.redLight_2.activeSelf, signal.disableAll[0].activeSelf));
	}

	[Fact]
	public void CarsDriveToTheirTargetsAndTheWaitingOneStartsForTheBusOnly()
	{
		carmoveDummy traffic = null;
		carmoving waiting = null;
		GameObject bus = null;
		Load(() =>
		{
			traffic = Fill(Add<carmoveDummy>("Traffic"));
			traffic.targetTransform = Obj("TrafficTarget", x: 40).transform;
			waiting = Fill(Add<carmoving>("Waiting"));
			waiting.targetTransform = Obj("WaitingTarget", z: 40).transform;
			bus = Player();
		});
		// Traffic moves 30 units a second toward x 40 and stops exactly there. The waiting car
		// stays put when another car enters and starts only for the bus, going 25 units in one
		// second.
		Step(30);
		Assert.Equal(30f, traffic.car.transform.position.x, 2);
		Step(30);
		Assert.Equal(40f, traffic.car.transform.position.x);
		Assert.Equal(0f, waiting.car.transform.position.z);

		waiting.gameObject.SendMessage("OnTriggerEnter", Obj("Car").AddComponent<Collider>());
		Step();
		Assert.Equal(0f, waiting.car.transform.position.z);
		waiting.gameObject.SendMessage("OnTriggerEnter", bus.GetComponent<Collider>());
		Step(30);
		Assert.Equal(25f, waiting.car.transform.position.z, 2);
	}

	[Fact]
	public void PedestrianTurnsWithinFourUnitsOfEachTarget()
	{
		charMoving walker = null;
		Load(() =>
		{
			walker = Add<charMoving>("Pedestrian");
			walker.target1 = Obj("Crossing1", x: 10).transform;
			walker.target2 = Obj("Crossing2", x: -10).transform;
		});
		// The walker moves 20 units a second. At frame 8 it is at 5.33, still 4.67 from target1,
		// and keeps going; by frame 10, at 6.67, it has turned to target2. It turns again before
		// reaching -10.
		Step(8);
		Assert.Same(walker.target1, walker.Target);
		Step(2);
		Assert.Same(walker.target2, walker.Target);
		Assert.Equal(6.67f, walker.transform.position.x, 2);
		Step(25);
		Assert.Same(walker.target1, walker.Target);
		Assert.True(walker.transform.position.x > -7);
	}

	[Fact]
	public void WheelsSpinThreeHundredDegreesASecond()
	{
		Wheelrotate wheel = null;
		Load(() => wheel = Add<Wheelrotate>("Wheel"));
		Step(15);
		// 15 frames are half a second, or 150 degrees about x. Comparing forward vectors avoids
		// Euler-angle aliasing.
		AssertNear(Quaternion.Euler(150, 0, 0) * Vector3.forward, wheel.transform.rotation * Vector3.forward);
	}

	[Fact]
	public void DriveIconIsRedUntilDriveIsSet()
	{
		driveScript icon = null;
		Load(() =>
		{
			icon = Add<driveScript>("DriveIcon");
			icon.gameObject.AddComponent<GUITexture>();
			(icon.driveNormal, icon.driveRed) = (new Texture2D(), new Texture2D());
		});
		Step();
		Assert.Same(icon.driveRed, icon.GetComponent<GUITexture>().texture);
		// The texture follows the Drive pref from frame to frame.
		PlayerPrefs.SetInt("Drive", 1);
		Step();
		Assert.Same(icon.driveNormal, icon.GetComponent<GUITexture>().texture);
	}

	[Fact]
	public void SoundsRegistersItselfOnStart()
	{
		Sounds sounds = null;
		Load(() => sounds = Add<Sounds>("Sounds"));
		// soundsNew is set in Start, which has not run after Load and has run after the first
		// Step.
		Assert.NotSame(sounds, Sounds.soundsNew);
		Step();
		Assert.Same(sounds, Sounds.soundsNew);
	}
}
