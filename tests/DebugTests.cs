/*
 * Each test clears the shared scene and the static Globals first, then builds only the objects its
 * tool reads, with blank objects, colliders and cameras at set points. DebugLevel adds a handler
 * to the host's level-loaded hook that rebuilds the Debug screen whenever that level loads and
 * records the name of any other level asked for. Back reloads the Debug level between clicks.
 * Click finds a button by its place in the Buttons array and taps it through the main camera. Hud
 * fills a GUIManager by reflection, and Ground builds a working ground for the stress test.
 */
using UnityEngine;
using Xunit;

// The debug and test tools: the Debug level's buttons, the debug overlay's toggles, fast forward,
// the kiosk demo's timer, the stress test scene and ForceError.
public class DebugTests {
	/// <summary>
	/// Order matters: the button at index i sits at x = i * 2 - 4 (buttonShow2 at -4, buttonGoo at
	/// -2, buttonMap3 at 0, buttonFull at 2, buttonFast at 4), and Click uses the same formula.
	/// </summary>
	static readonly string[] Buttons = { "buttonShow2", "buttonGoo", "buttonMap3", "buttonFull", "buttonFast" };

	/// <summary>
	/// An orthographic camera ten units back on z, so colliders placed at z 0 lie in front of it.
	/// </summary>
	static Camera Cam(string name, string tag) {
		GameObject go = Scene.Blank(name);
		go.tag = tag;
		go.transform.position = new Vector3(0f, 0f, -10f);
		Camera cam = go.AddComponent<Camera>();
		cam.orthographic = true;
		return cam;
	}

	/// <summary>
	/// The position is set after parenting, so x is a world position; parent may be null.
	/// </summary>
	static GameObject Collider(string name, Transform parent, float x) {
		GameObject go = Scene.Blank(name);
		go.transform.parent = parent;
		go.transform.position = new Vector3(x, 0f, 0f);
		go.AddComponent<BoxCollider>();
		return go;
	}

	/// <summary>Goes to the Debug level and lays it out as the scene holds it: the camera and the
	/// screen with its named button colliders. Returns the name of the level asked for next.</summary>
	static string[] DebugLevel() {
		// A one-element array lets the load handler write the asked-for name after DebugLevel has
		// returned; callers read asked[0] after each click.
		string[] asked = { null };
		// Runs on every level load, so each Back rebuilds a fresh camera, screen and colliders.
		Host.LevelLoaded += (index, name) => {
			if (name != "Debug") {
				asked[0] = name;
				return;
			}
			Cam("Main Camera", "MainCamera");
			DebugScreen screen = Scene.Add<DebugScreen>("DebugScreen");
			for (int i = 0; i < Buttons.Length; i++) Collider(Buttons[i], screen.transform, i * 2f - 4f);
			Scene.Start(screen);
		};
		// Loads the Debug level once so the screen exists before the first click.
		Back();
		return asked;
	}

	static void Back() {
		Application.LoadLevel("Debug");
		// Two frames let the load and the screen's start run before the next click.
		Host.Frames(2);
	}

	static void Click(string button) {
		// A name not in Buttons gives IndexOf -1, which puts the point at x = -6, where no
		// collider stands.
		Vector3 at = new Vector3(System.Array.IndexOf(Buttons, button) * 2f - 4f, 0f, 0f);
		// Projects the button's world point to the screen so the tap lands on its collider.
		Input.SetMousePosition(Camera.main.WorldToScreenPoint(at));
		Scene.Tap();
	}

	[Fact]
	public void AQuestButtonSetsUpTheQuestAndTheResolutionToggleReturnsToTheRecordedSize() {
		Scene.Reset();
		// The platform is set first, and the Init object is kept inactive while its fields are
		// filled, so Init sees both when it starts on activation.
		Application.platform = RuntimePlatform.Android;
		GameObject boot = new GameObject("Init");
		boot.SetActive(false);
		Scene.Fill(boot.AddComponent<Init>());
		boot.SetActive(true);
		Host.Frames(2);
		Assert.Equal(960, Screen.width);

		// Set to HERO beforehand so the next assertion shows that the Debug level resets the mode
		// to NOTHING.
		Globals.gameMode = Globals.gameModes.HERO;
		string[] asked = DebugLevel();
		Assert.Equal(Globals.gameModes.NOTHING, Globals.gameMode);
		Click("buttonShow2");
		Assert.Equal("AdventureTime", asked[0]);
		Assert.Equal(Globals.gameModes.SHOWDOWN, Globals.gameMode);
		Assert.Equal(1, Globals.showdownBoss);

		DebugManager debug = Scene.Start(Scene.Add<DebugManager>("DebugManager"));
		// Three presses reach 320 wide ("bad"); the fourth wraps around to 1280 by 720 ("high").
		for (int i = 0; i < 3; i++) EventRouter.Publish(Globals.eventTypes.BUTTONPRESSED, null, "buttonResolutionToggle");
		Assert.Equal(320, Screen.width);
		Assert.Equal("bad", debug.resolutionDetail.GetComponent<EasyFontTextMesh>().Text);
		EventRouter.Publish(Globals.eventTypes.BUTTONPRESSED, null, "buttonResolutionToggle");
		Assert.Equal(1280, Screen.width);
		Assert.Equal(720, Screen.height);
		Assert.Equal("high", debug.resolutionDetail.GetComponent<EasyFontTextMesh>().Text);
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void MapAndProgressButtonsCopyTheQuotasAndAFastStartMakesThemOne() {
		Scene.Reset();
		// A clone, so the later comparisons check the values and not the same array.
		int[] quotas = (int[])Globals.timeShardQuotaHard.Clone();
		string[] asked = DebugLevel();

		Click("buttonMap3");
		Assert.Equal("MapTest2", asked[0]);
		Assert.Equal(6, Globals.unlockProgressCrazy);
		Assert.Equal(quotas, Globals.timeShardsHard);
		// Changing the progress array and finding the quota unchanged shows the button copied the
		// quota rather than sharing the array.
		Globals.timeShardsHard[1]++;
		Assert.Equal(quotas, Globals.timeShardQuotaHard);

		Back();
		Click("buttonGoo");
		Assert.Equal("AdventureTime", asked[0]);
		Assert.Equal(1, Globals.debugQuestType);
		Assert.Equal(4, Globals.gameCycle);

		Back();
		Click("buttonFast");
		Assert.Equal("AdventureTime", asked[0]);
		Assert.Equal(new[] { 1, 1, 1 }, Globals.timeShardQuotaCrazy);
		Assert.Equal(new int[3], Globals.timeShardsCrazy);
		Assert.Equal(1, Globals.unlockProgressNormal);
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void TheOverlayTogglesCycleQualityShowTheFpsAndSwitchEffectsAndOverlay() {
		Scene.Reset();
		DebugManager debug = Scene.Add<DebugManager>("DebugManager");
		debug.shadows = new[] { Scene.Blank("shadow") };
		debug.overlayCam = Scene.Blank("overlayCam");
		ScreenOverlay overlay = debug.overlayCam.AddComponent<ScreenOverlay>();
		FPSCounter fps = Scene.Fill(Scene.Add<FPSCounter>("FPSCounter"));
		fps.draw = true;
		debug.fpsRoot = fps.gameObject;
		Scene.Start(debug);
		Globals.createParticles = true;

		// Presses cycle from the starting quality: med, then low, then high.
		string[] qualities = { "med", "low", "high" };
		foreach (string quality in qualities) {
			EventRouter.Publish(Globals.eventTypes.BUTTONPRESSED, null, "buttonQualityToggle");
			Assert.Equal(quality, debug.qualityDetail.GetComponent<EasyFontTextMesh>().Text);
		}
		EventRouter.Publish(Globals.eventTypes.BUTTONPRESSED, null, "buttonFPSToggle");
		Assert.Equal("on", debug.fpsOn.GetComponent<EasyFontTextMesh>().Text);
		// Twelve frames give the counter time to measure and draw a rate.
		Host.Frames(12);
		Assert.Equal("60", fps.GetComponent<TextMesh>().text);
		EventRouter.Publish(Globals.eventTypes.BUTTONPRESSED, null, "buttonEffectToggle");
		Assert.False(debug.shadows[0].activeSelf);
		Assert.False(Globals.createParticles);
		Assert.Equal("off", debug.shadowOn.GetComponent<EasyFontTextMesh>().Text);
		// A second press turns the shadows back on.
		EventRouter.Publish(Globals.eventTypes.BUTTONPRESSED, null, "buttonEffectToggle");
		Assert.True(debug.shadows[0].activeSelf);
		EventRouter.Publish(Globals.eventTypes.BUTTONPRESSED, null, "buttonOverlayToggle");
		Assert.False(overlay.enabled);
		Assert.Equal("off", debug.overlayOn.GetComponent<EasyFontTextMesh>().Text);
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void FastForwardSpeedsTimeWhileHeldAndNotWhilePaused() {
		Scene.Reset();
		Camera guiCam = Cam("guiCam", "Untagged");
		GameObject ff = Collider("fastforwardCollider", null, 0f);
		FastForwardButton button = Scene.Add<FastForwardButton>("FastForward");
		button.guiCam = guiCam.gameObject;
		button.button = ff;
		Scene.Start(ff.AddComponent<Button>());
		Scene.Start(button);
		// 0.5 is the base speed; a held button gives 1.5, three times the base.
		Globals.workingTimeScale = 0.5f;
		Time.timeScale = 0.5f;
		Host.Frame();

		Input.SetMousePosition(guiCam.WorldToScreenPoint(Vector3.zero));
		Input.SetMouseButton(0, true);
		Host.Frames(10);
		Assert.Equal(1.5f, Time.timeScale);
		Input.SetMouseButton(0, false);
		Host.Frame();
		Assert.Equal(0.5f, Time.timeScale);

		// x = 3 is outside the unit-sized default box collider at the origin, so this press misses
		// the button.
		Input.SetMousePosition(guiCam.WorldToScreenPoint(new Vector3(3f, 0f, 0f)));
		Input.SetMouseButton(0, true);
		Host.Frame();
		Assert.Equal(0.5f, Time.timeScale);
		Input.SetMouseButton(0, false);
		Host.Frame();

		// A time scale of zero stays zero while the button is held.
		Time.timeScale = 0f;
		Input.SetMousePosition(guiCam.WorldToScreenPoint(Vector3.zero));
		Input.SetMouseButton(0, true);
		Host.Frame();
		Assert.Equal(0f, Time.timeScale);
		Input.SetMouseButton(0, false);
		Host.Frame();

		// The mouse is still over the button from the earlier press.
		Time.timeScale = 0.5f;
		Input.SetMouseButton(0, true);
		Host.Frame();
		Assert.Equal(1.5f, Time.timeScale);
		// Turning the button off restores the base speed at once, with no frame in between.
		button.gameObject.SetActive(false);
		Assert.Equal(0.5f, Time.timeScale);
		Assert.Empty(Host.errors);
	}

	/// <summary>The HUD as the game scene holds it: every object it names sits two levels down in
	/// the GUI's tree, and every list of objects holds four.</summary>
	static GUIManager Hud() {
		GUIManager gui = Scene.Add<GUIManager>("GUIJunk");
		// Only public fields are visited: every GameObject field gets a new nested object, and
		// every GameObject[] field gets four, named with the field name plus 0 to 3.
		foreach (System.Reflection.FieldInfo f in typeof(GUIManager).GetFields()) {
			if (f.FieldType == typeof(GameObject)) f.SetValue(gui, Nested(f.Name));
			if (f.FieldType == typeof(GameObject[])) {
				GameObject[] list = new GameObject[4];
				for (int i = 0; i < list.Length; i++) list[i] = Nested(f.Name + i);
				f.SetValue(gui, list);
			}
		}
		return Scene.Start(gui);
	}

	static GameObject Nested(string name) {
		GameObject go = Scene.Blank(name);
		// Two parents give the object a chain of grandparent, parent and object.
		go.transform.parent = new GameObject(name + "Root").transform;
		go.transform.parent.parent = new GameObject(name + "RootMarker").transform;
		return go;
	}

	[Fact]
	public void AfterFiveMinutesOfPlayTheDemoFreezesFadesAndReturnsToItsMenu() {
		Scene.Reset();
		FadeManager fade = Scene.Start(Scene.Add<FadeManager>("FadeManager"));
		GUIManager gui = Hud();
		DemoTimer timer = Scene.Add<DemoTimer>("DemoTimer");
		timer.fadeManager = fade.gameObject;
		timer.guiJunk = gui.gameObject;
		timer.demoRoot = gui.demoRoot;
		Scene.Start(timer);
		Host.Frame();
		// The demo root is hidden before StartTimer so the later assertions can show the timer
		// turning it back on.
		gui.demoRoot.SetActive(false);
		timer.StartTimer();
		Assert.False(timer.cam.activeSelf);

		// Most of the five minutes at four frames a second, so the run stays short.
		float frame = Host.frameTime;
		Host.frameTime = 0.25f;
		// The finally block restores the frame time even if the run throws, so later runs keep
		// their normal step.
		try {
			Host.Run(299f);
		}
		finally {
			Host.frameTime = frame;
		}
		// At 299 seconds the game still runs at normal speed; 1.1 seconds more passes the limit
		// and freezes it. After 2.1 more seconds the camera is on, and after 3.1 more the menu is
		// back.
		Assert.Equal(1f, Time.timeScale);
		Host.Run(1.1f);
		Assert.Equal(0f, Time.timeScale);
		Host.Run(2.1f);
		Assert.True(timer.cam.activeSelf);
		Assert.False(gui.demoRoot.activeSelf);
		Host.Run(3.1f);
		Assert.True(gui.demoRoot.activeSelf);
		Assert.Equal(Globals.gameModes.NOTHING, Globals.gameMode);
		Assert.Empty(Host.errors);
	}

	/// <summary>The ground as the stress test scene holds it: turning, spawning from a pool of one
	/// foe and changing environment, each set of parts under a root of its own.</summary>
	static GameObject Ground() {
		// The ground stays inactive while its components are added, so they all start together
		// when it is activated.
		GameObject ground = Scene.Inactive("ground");
		Scene.Comp<GroundRotate>(ground);
		// The pool holds one foe, standing 90 degrees round the ground.
		GameObject pool = Scene.Part<ObstaclePool>("pool", true, p => {
			p.ground = ground;
			p.obstaclesStandard = new[] { RunTests.Foe(ground, "stumpy", 90f).gameObject };
		}).gameObject;
		// Every environment draws from the same single pool.
		Scene.Comp<SpawnBaddies>(ground, s => s.forestPool = s.tombPool = s.candyPool = s.gutsPool = s.dungeonPool = s.swampPool = pool);
		Scene.Comp<EnvironmentTransition>(ground, env => {
			env.tombParts = Scene.Children(Scene.Blank("tomb"), "tomb", 4);
			env.forestParts = Scene.Children(Scene.Blank("forest"), "forest", 4);
			env.candyParts = Scene.Children(Scene.Blank("candy"), "candy", 4);
			env.gutsParts = Scene.Children(Scene.Blank("guts"), "guts", 4);
			env.dungeonParts = Scene.Children(Scene.Blank("dungeon"), "dungeon", 4);
			env.swampParts = Scene.Children(Scene.Blank("swamp"), "swamp", 4);
			env.bosses = Scene.Children(null, "boss", 3);
			env.indoorTransitionObjects = Scene.Children(null, "indoorTransition", 3);
			// Nine empty sky textures.
			env.skyTextures = new Texture[9];
		});
		ground.SetActive(true);
		return ground;
	}

	[Fact]
	public void TheStressTestPinsTheTombShowsTheMachineAndClicksCycleCamerasAndObjects() {
		Scene.Reset();
		StressTestScene stress = Scene.Add<StressTestScene>("StressTest");
		stress.guiJunk = RunTests.Hud().gameObject;
		stress.guicams = new[] { Scene.Blank("guiCam0"), Scene.Blank("guiCam1") };
		foreach (GameObject cam in stress.guicams) cam.AddComponent<Camera>();
		stress.deactivateThese = Scene.Children(null, "heavy", 2);
		Scene.Start(stress);
		GameObject ground = stress.ground = Ground();
		EnvironmentTransition env = ground.GetComponent<EnvironmentTransition>();
		Assert.Equal(Globals.gameModes.INTRO, Globals.gameMode);
		Assert.Equal(Globals.environments.FOREST, Globals.environment);

		Host.Run(3f);
		Assert.Equal(Globals.environments.TOMB, Globals.environment);
		// The tomb parts sit under their "tomb" root, and that root now sits under the ground.
		Assert.Same(ground.transform, env.tombParts[0].transform.parent.parent);
		Assert.True(env.tombParts[0].activeInHierarchy);
		Assert.False(env.forestParts[0].activeInHierarchy);
		Assert.Equal(180f, ground.transform.localEulerAngles.y);
		Assert.Equal(0f, ground.transform.localEulerAngles.x);
		Assert.True(Globals.disableFootsteps);
		Assert.Equal("cpus: " + SystemInfo.processorCount, stress.cpusTxt.GetComponent<TextMesh>().text);
		Assert.Equal("vram: " + SystemInfo.graphicsMemorySize, stress.vramTxt.GetComponent<TextMesh>().text);

		// Each click moves on: GUI cameras off, then the listed objects off instead, then both,
		// then everything back.
		bool[][] states = { new[] { false, true }, new[] { true, false }, new[] { false, false }, new[] { true, true } };
		foreach (bool[] state in states) {
			Scene.Tap();
			Assert.All(stress.guicams, cam => Assert.Equal(state[0], cam.camera.enabled));
			Assert.All(stress.deactivateThese, item => Assert.Equal(state[1], item.activeSelf));
		}
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void ForceErrorStopsEveryTweenOnThePlayerAtOnce() {
		Scene.Reset();
		PlayerMove player = RunTests.Running();
		player.gameObject.AddComponent<ForceError>();
		// The start position is recorded before the tween; half a second into a one-second tween
		// the player has not moved, because every tween on it was stopped.
		Vector3 at = player.transform.position;
		iTween.MoveBy(player.gameObject, iTween.Hash("y", 2f, "time", 1f));
		Host.Run(0.5f);
		Assert.Equal(0, iTween.Count(player.gameObject));
		Assert.Equal(at, player.transform.position);
		Assert.Empty(Host.errors);
	}
}
