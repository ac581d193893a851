// The start: it does Unity's part on the stand-in engine and no more. It builds each scene's objects in code, as
// the scene files would hold them (art is blank placeholders), loads the scenes, gives the player's input, steps
// the frames and prints what the game's scripts did, from a new player through a game.
using System;
using System.Linq;
using Facebook.Unity;
using Prime31;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
	const string Level = "Gameplay";
	static readonly Type[] shownKinds = { typeof(GUITexture), typeof(GUIText), typeof(Text), typeof(Image) };

	static MenuNew menu;
	static LevelButton[] levelButtons;
	static freeMode free;
	static Loading loading;
	static SmoothFollow cam;
	static SignalOn signal;
	static carmoveDummy traffic;
	static carmoving waitingCar;
	static charMoving walker;
	static driveScript driveIcon;
	static LevelComplete complete;
	static LevelcompleteNew completeNew;
	static LevelFailed failed;

	static void Main()
	{
		// Loading a scene by name runs its builder here in place of a scene file, so every scene
		// name loaded below needs an entry first.
		SceneManager.sceneBuilders["MenuManager"] = BuildMenu;
		SceneManager.sceneBuilders["Loading"] = () => loading = Fill(Add<Loading>("Loading"));
		SceneManager.sceneBuilders[Level] = BuildLevel;

		Say("== Menu, a new player");
		SceneManager.LoadScene("MenuManager");
		Step();
		Say($"  panels: {Panels()}; Sounds.soundsNew is {Sounds.soundsNew.gameObject.name}");
		// Panels are switched by hand, then a frame is run so the newly active panel's scripts
		// update before anything is printed.
		menu.mainMenu.SetActive(false);
		menu.levelSelection.SetActive(true);
		Step();
		Say("  Play pressed: " + Locks());

		Say("== Free ride set-up");
		menu.levelSelection.SetActive(false);
		menu.mainMenu.SetActive(true);
		Step();
		Say($"  weather highlighted: {Highlighted()}");
		free.selectWeather(1);
		Say($"  selectWeather(1): SkyBox {PlayerPrefs.GetInt("SkyBox")}, highlighted {Highlighted()}");
		free.SelectTheme(2);
		Say($"  SelectTheme(2): FreeRide {PlayerPrefs.GetInt("FreeRide")}, Road {PlayerPrefs.GetInt("Road")}, Buildings {PlayerPrefs.GetInt("Buildings")}; panels: {Panels()}");
		Play(1, 3, 1);
		CameraButton();

		Say("== Level 1");
		// Back to the menu by a direct load, so the next Play starts from a freshly built menu
		// scene.
		Application.LoadLevel("MenuManager");
		Step();
		Play(1, 0, 0);
		var bus = GameObject.FindGameObjectWithTag("Player");
		var wheel = bus.GetComponentInChildren<Wheelrotate>().transform;
		float wheelBefore = wheel.eulerAngles.x;
		Step(7);
		Say($"  camera at {cam.transform.position}, {cam.distance} behind the bus and {cam.height} up, mode {cam.CamSwitcher}; wheel turned from {wheelBefore:0} to {wheel.eulerAngles.x:0} degrees in 7 frames");
		CameraButton();
		var busCollider = bus.GetComponent<Collider>();
		Say($"  signal: {Signal()}");
		// Triggers are fired by sending the message with the bus's collider, as a physics contact
		// would.
		signal.gameObject.SendMessage("OnTriggerEnter", busCollider);
		Say($"  bus enters the signal: {Signal()}");
		// At 30 frames a second (the wheel's 300 degrees a second is 150 in 15 frames), 151 frames
		// is just past the 5 s red phase; the tests find it still red at 148.
		Step(151);
		Say($"  5 s later: {Signal()}, listed object active {signal.disableAll[0].activeSelf}");
		Say($"  traffic car at {traffic.car.transform.position} (target {traffic.targetTransform.position}); waiting car at {waitingCar.car.transform.position}");
		waitingCar.gameObject.SendMessage("OnTriggerEnter", busCollider);
		// 30 frames is one second.
		Step(30);
		Say($"  bus enters its trigger, 1 s later the waiting car is at {waitingCar.car.transform.position}");
		Say($"  pedestrian at {walker.transform.position}, heading for {walker.Target.gameObject.name}");
		// Drive 0 shows driveRed and Drive 1 shows driveNormal; a frame is run after each change
		// so the icon picks it up.
		PlayerPrefs.SetInt("Drive", 0);
		Step();
		Say($"  drive icon with Drive 0: {driveIcon.GetComponent<GUITexture>().texture.name}");
		PlayerPrefs.SetInt("Drive", 1);
		Step();
		Say($"  drive icon with Drive 1: {driveIcon.GetComponent<GUITexture>().texture.name}");
		// A stop is a pair of triggers, a ParkingTrigger and a ParkingTrigger2 from BuildCamera,
		// and both get the message.
		Stop(busCollider, "Trigger1", "Trigger2", "OnTriggerEnter");
		Step(30);
		Say($"  bus at the first stop: mode {cam.CamSwitcher}, camera at {cam.transform.position} easing to CamLocation1 {GameObject.Find("CamLocation1").transform.position}");
		Stop(busCollider, "Trigger1", "Trigger2", "OnTriggerExit");
		Step();
		Say($"  bus leaves it: mode {cam.CamSwitcher}");
		Stop(busCollider, "Trigger3", "Trigger4", "OnTriggerEnter");
		Step();
		Say($"  bus at the destination: mode {cam.CamSwitcher}");
		// The tests find mode 0 still at 85 frames after the destination and mode 2 by 93, so 90
		// frames lands after the switch.
		Step(90);
		Say($"  3 s later: mode {cam.CamSwitcher}, camera at {cam.transform.position} easing to CamLocation2 {GameObject.Find("CamLocation2").transform.position}");

		Say("== Level 1 complete, GUITexture screen (Time 40)");
		PlayerPrefs.SetFloat("Time", 40);
		complete.gameObject.SetActive(true);
		// The counters and the slide-in finish within 60 frames at Time 40.
		Step(60);
		Say("  " + Complete());
		Click(complete.facebook);
		Click(complete.next);
		Step();
		Say($"  Next: {Application.loadedLevelName}, panels: {Panels()}; " + Locks());

		Say("== Level 2 complete, UI screen (Time 8)");
		Play(2, 1, 0);
		CompleteNew(8);
		completeNew.FBShare();
		completeNew.purchaseAllbus();
		Say($"  purchaseAllbus asked for {GoogleIAB.purchasesAsked.Last()}, Total_Coins {PlayerPrefs.GetInt("Total_Coins")}");
		// Called once before and once after ready is set; only a ready video that plays to the end
		// pays.
		completeNew.WatchVideo();
		Advertisement.ready = true;
		completeNew.WatchVideo();
		Say($"  WatchVideo: Total_Coins {PlayerPrefs.GetInt("Total_Coins")}");
		// Retry goes through the loading scene: one frame starts the load, and LoadThrough waits
		// out the bar.
		completeNew.Retry();
		Step();
		LoadThrough();
		Say("  Retry: level 2 again, a replay");
		CompleteNew(30);
		completeNew.Home();
		Step();
		LoadThrough();
		Say($"  Home: {Application.loadedLevelName}, panels: {Panels()}");

		Say("== Level 3 complete, GUITexture screen with the rating popup");
		Play(3, 2, 0);
		// Level 3 with Rate unset shows the rating popup and hides the stars until it is answered.
		PlayerPrefs.SetFloat("Time", 3);
		complete.gameObject.SetActive(true);
		Step();
		Say($"  popup {complete.ratePop.gameObject.activeSelf}, stars shown {complete.star_1.gameObject.activeSelf}");
		Click(complete.yes);
		Step(75);
		Say($"  Yes: Rate {PlayerPrefs.GetInt("Rate")}, opened {Application.openedURL}, popup {complete.ratePop.gameObject.activeSelf}; " + Complete());
		// The first frame handles the key and leaves for the menu; the second runs the menu's
		// first frame before its panels are printed.
		Input.Press(KeyCode.Escape);
		Step();
		Step();
		Say($"  Escape: {Application.loadedLevelName}, panels: {Panels()}");

		Say("== Level 3 failed (Health 3, crashed)");
		Play(3, 2, 0);
		// Health 3 gives one of three crash titles at random, so this title varies from run to
		// run.
		PlayerPrefs.SetInt("Health", 3);
		PlayerPrefs.SetFloat("Time", 30);
		failed.gameObject.SetActive(true);
		Step(10);
		Say($"  \"{failed.text_2.text}\": \"{failed.text.text}\"; ads asked for pages {string.Join(", ", gameConfigs.mee.pagesAsked)}");
		Click(failed.moreGames);
		Click(failed.home);
		LoadThrough();
		Say($"  Home: {Application.loadedLevelName}, panels: {Panels()}");
	}

	static void BuildMenu()
	{
		menu = Fill(Add<MenuNew>("MenuNew"));
		// Level numbers are 1-based; each button gets a Text child because Locks reads its label
		// with GetComponentInChildren.
		levelButtons = Many(30, i =>
		{
			var button = Fill(Add<LevelButton>("Level" + (i + 1), menu.levelSelection));
			button.levelNum = i + 1;
			Add<Text>("Text", button.gameObject);
			return button;
		});
		free = Add<freeMode>("FreeRideOptions", menu.mainMenu);
		// Four highlights, one per weather, in the index order that selectWeather takes.
		free.selectedRect = Many(4, i => Obj("Weather" + i, free.gameObject));
		Fill(Add<Sounds>("Sounds"));
	}

	static void BuildLevel()
	{
		cam = BuildCamera();
		// Each bus gets a Wheel child so GetComponentInChildren on the tagged bus finds one.
		foreach (var bus in cam.buses)
			Add<Wheelrotate>("Wheel", bus);
		signal = Fill(Add<SignalOn>("Signal"));
		signal.disableAll = new[] { Obj("SignalTrain", signal.gameObject) };
		traffic = Fill(Add<carmoveDummy>("Traffic"));
		traffic.targetTransform = Obj("TrafficTarget", x: 90).transform;
		waitingCar = Fill(Add<carmoving>("WaitingCarTrigger"));
		waitingCar.targetTransform = Obj("WaitingCarTarget", z: 200).transform;
		walker = Add<charMoving>("Pedestrian");
		walker.target1 = Obj("Crossing1", x: 10).transform;
		walker.target2 = Obj("Crossing2", x: -10).transform;
		driveIcon = Add<driveScript>("DriveIcon");
		driveIcon.gameObject.AddComponent<GUITexture>();
		driveIcon.driveNormal = new Texture2D { name = "driveNormal" };
		driveIcon.driveRed = new Texture2D { name = "driveRed" };
		Add<gameConfigs>("gameConfigs");
		Add<FBMainMenu>("FBMainMenu");
		complete = BuildLevelComplete();
		completeNew = Fill(Add<LevelcompleteNew>("LevelcompleteNew"));
		failed = Fill(Add<LevelFailed>("LevelFailed"));
		// The end screens start hidden; activating one after setting the Time pref is what plays
		// the level's end.
		foreach (var screen in new Component[] { complete, completeNew, failed })
			screen.gameObject.SetActive(false);
	}

	// What SmoothFollow needs: 30 levels with their objects and bus positions, 10 buses, the road materials and
	// textures, the skyboxes, the weather, the buildings, the free-ride spawn, the parking triggers, the camera
	// anchors and the camera button.
	public static SmoothFollow BuildCamera()
	{
		var camera = Add<SmoothFollow>("Main Camera");
		// All levels start inactive; SmoothFollow activates only the selected one (Level30 alone
		// for SelectLevel 30).
		camera.Levels = Many(30, i => Off(Obj("Level" + (i + 1))));
		camera.LevelObjs = Many(30, i => Off(Obj("LevelObjs" + (i + 1))));
		// Start points are 100 units apart on x, so level 30 puts the bus at x 2900.
		camera.busPos = Many(30, i => Obj("BusPos" + (i + 1), x: 100 * i));
		// Buses are tagged Player and carry a collider: the waiting car's trigger ignores other
		// colliders, and FindGameObjectWithTag finds the bus.
		camera.buses = Many(10, i => Obj("Bus" + i));
		foreach (var bus in camera.buses)
		{
			bus.tag = "Player";
			bus.AddComponent<Collider>();
		}
		// Seven road materials, which each theme maps to its texture set's indexes 0, 0, 0, 0, 1,
		// 2, 2.
		camera.matForSnowNormal = Many(7, i => new Material { name = "road" + i });
		camera.normalTextures = Many(3, i => new Texture2D { name = "normal" + i });
		camera.snowTextures = Many(3, i => new Texture2D { name = "snow" + i });
		camera.countyTextures = Many(3, i => new Texture2D { name = "county" + i });
		camera.skyBox = Many(4, i => new Material { name = "skybox" + i });
		// CamLocation i sits at (40 i, 0, 60), so CamLocation3 is at (120, 0, 60).
		for (int i = 1; i <= 5; i++)
			Obj("CamLocation" + i, x: 40 * i, z: 60);
		// Fill runs after the arrays above are set, so it adds only the fields still null,
		// freeRide among them; the bus starts here in free ride.
		Fill(camera).freeRide.transform.position = new Vector3(500, 0, 500);
		// The triggers are found by name with GameObject.Find, so these names must match.
		Add<ParkingTrigger>("Trigger1");
		Add<ParkingTrigger2>("Trigger2");
		Add<ParkingTrigger>("Trigger3");
		Add<ParkingTrigger2>("Trigger4");
		camera.camSel = Add<InGameManager>("InGameManager");
		return camera;
	}

	// The GUITexture level-complete screen, with the rating popup's Yes and No side by side.
	public static LevelComplete BuildLevelComplete()
	{
		var screen = Fill(Add<LevelComplete>("LevelComplete"));
		// Both buttons get Fill's 160 by 80 inset, so only their positions tell them apart for
		// Click.
		screen.yes.transform.position = new Vector3(0.35f, 0.3f, 0);
		screen.no.transform.position = new Vector3(0.55f, 0.3f, 0);
		return screen;
	}

	// What the level and bus selection do: their scripts are not in this part of the game.
	static void Play(int level, int bus, int freeRide)
	{
		PlayerPrefs.SetInt("SelectLevel", level);
		PlayerPrefs.SetInt("SelectBus", bus);
		PlayerPrefs.SetInt("FreeRide", freeRide);
		// Loading reads this static to know which scene to load once its bar fills.
		Loading.levelName = Level;
		Application.LoadLevel("Loading");
		Step();
		LoadThrough();
		var player = GameObject.FindGameObjectWithTag("Player");
		// Null in free ride, where no level is active.
		var shownLevel = cam.Levels.FirstOrDefault(l => l.activeSelf);
		Say($"  {Level}: RandomTheme {PlayerPrefs.GetInt("RandomTheme")}, {RenderSettings.skybox.name}, rain {cam.rainParticles.activeSelf}, snow {cam.snowParticles.activeSelf}, road texture {cam.matForSnowNormal[0].mainTexture.name}, city {cam.city.activeSelf}, county {cam.county.activeSelf}");
		Say($"  free ride {cam.freeRide.activeSelf}, level {shownLevel?.name ?? "none"}, {player.name} at {player.transform.position}, CurrentLevel {PlayerPrefs.GetInt("CurrentLevel")}");
	}

	// The loading scene's frames, until the scene it loads replaces it, then that scene's first frame.
	static void LoadThrough()
	{
		// Step can leave the loading scene, so the name is checked again before printing; only
		// every ninth frame is printed.
		for (int frame = 0; Application.loadedLevelName == "Loading"; frame++)
		{
			Step();
			if (frame % 9 == 0 && Application.loadedLevelName == "Loading")
				Say($"  loading {Loading.levelName}: fill {loading.bar_2.pixelInset.width:0} of {loading.bar_1.pixelInset.width:0} px, {loading.percentage.text}");
		}
		Step();
	}

	static void CameraButton()
	{
		// Select is lazy: the presses and frames happen while string.Join enumerates, once each
		// and in order.
		var modes = Enumerable.Range(0, 4).Select(i =>
		{
			cam.camSel.CameraButton();
			Step();
			return $"{InGameManager.camSelection}: mode {cam.CamSwitcher}";
		});
		Say($"  camera button: {string.Join(", ", modes)}");
	}

	static void CompleteNew(int time)
	{
		PlayerPrefs.SetFloat("Time", time);
		completeNew.gameObject.SetActive(true);
		Step(20);
		Say($"  {completeNew.scoreBonus.text} | {completeNew.levelScore.text} | {completeNew.totalScore.text} | {completeNew.totalCoins.text}".Replace("\t", " "));
		Say($"  stars {new[] { completeNew.star_1, completeNew.star_2, completeNew.star_3 }.Count(s => s.activeSelf)}, Unlock_Levels {PlayerPrefs.GetInt("Unlock_Levels")}, ad pages {string.Join(", ", gameConfigs.mee.pagesAsked)}, videos [{string.Join(", ", Advertisement.shown)}]");
	}

	static string Complete() =>
		$"Unlock_Levels {PlayerPrefs.GetInt("Unlock_Levels")}, counters bonus {complete.scoreBonus.text}, level {complete.levelScore.text}, total {complete.totalScore.text}, coins {complete.totalCoins.text}; "
		+ $"star alphas {string.Join(" ", new[] { complete.star_1, complete.star_2, complete.star_3 }.Select(s => s.gameObject.activeSelf ? s.color.a.ToString("0.#") : "off"))}; "
		+ $"board x {complete.board.transform.position.x:0.##}, next y {complete.next.transform.position.y:0.###}; ad pages {string.Join(", ", gameConfigs.mee.pagesAsked)}";

	static string Signal() => $"green {signal.greenLight_1.activeSelf}, red {signal.redLight_1.activeSelf}, barriers {signal.colliders.activeSelf}";
	static string Panels() => string.Join(" ", new[] { menu.mainMenu, menu.levelSelection, menu.busSelection }.Where(p => p.activeSelf).Select(p => p.name));
	static string Highlighted() => string.Join(" ", free.selectedRect.Where(r => r.activeSelf).Select(r => r.name));
	static string Locks() => string.Join(", ", levelButtons.Take(4).Select(b => b.GetComponentInChildren<Text>().text + (b.Lock.activeSelf ? " locked" : " open"))) + " ... Level 30 " + (levelButtons[29].Lock.activeSelf ? "locked" : "open");

	static void Stop(Collider bus, string first, string second, string message)
	{
		GameObject.Find(first).SendMessage(message, bus);
		GameObject.Find(second).SendMessage(message, bus);
	}

	static void Say(string line) => Console.WriteLine(line);

	public static void Step(int frames = 1)
	{
		for (int i = 0; i < frames; i++)
			Engine.Frame();
	}

	public static void Click(GUITexture button)
	{
		// Clicks the centre of the texture's screen rect, then runs a frame so the press is
		// handled.
		var rect = button.GetScreenRect();
		Input.Click(new Vector3(rect.x + rect.width / 2, rect.y + rect.height / 2, 0));
		Step();
	}

	public static GameObject Obj(string name, GameObject parent = null, float x = 0, float z = 0)
	{
		var o = new GameObject(name);
		o.transform.parent = parent?.transform;
		o.transform.position = new Vector3(x, 0, z);
		return o;
	}

	public static GameObject Off(GameObject o)
	{
		o.SetActive(false);
		return o;
	}

	public static T Add<T>(string name, GameObject parent = null) where T : Component, new() => Obj(name, parent).AddComponent<T>();
	public static T[] Many<T>(int count, Func<int, T> make) => Enumerable.Range(0, count).Select(make).ToArray();

	// Gives each unset public field that holds an object or a GUI element a child named after it, as the scene
	// file would; a GUITexture gets a 160 by 80 inset.
	public static T Fill<T>(T owner) where T : Component
	{
		// Only null instance fields are filled, so fields set before the call are kept.
		foreach (var field in owner.GetType().GetFields().Where(f => !f.IsStatic && f.GetValue(owner) == null))
		{
			if (field.FieldType == typeof(GameObject))
				field.SetValue(owner, Obj(field.Name, owner.gameObject));
			else if (shownKinds.Contains(field.FieldType))
			{
				var child = Obj(field.Name, owner.gameObject);
				// The field type is known only at run time, so AddComponent<T> is called through
				// reflection.
				var element = typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(field.FieldType).Invoke(child, null);
				if (element is GUITexture texture)
					texture.pixelInset = new Rect(0, 0, 160, 80);
				field.SetValue(owner, element);
			}
		}
		return owner;
	}
}
