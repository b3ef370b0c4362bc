/*
 * Drives the map screens through their scripts. Each test resets the shared Scene and Globals,
 * sets the progress and PlayerPrefs that decide where the map opens and which scenes play, lays
 * out a map with LayOutMap (MapscreenTrim with TripleHelixMap) or LayOutOldMap (Mapscreen), starts
 * it, and advances time with Host.Run before asserting on camera position, texts, active flags and
 * Globals. Arrows and buttons are tapped through a separate GUI camera, while the older map's
 * portals are tapped through the map camera itself. Progress must be set before Scene.Start, since
 * several assertions hold straight after it without any frames run. Every test ends by checking
 * Host.errors, and in one case only that no error comes from Mapscreen.
 */
using UnityEngine;
using Xunit;

// The map between runs: moving between portals, choosing a difficulty, Go and Quit (MapscreenTrim
// with TripleHelixMap), and the older Mapscreen.
public class MapTests {
	/// <summary>
	/// X positions of the seven portals, 4 units apart. Tests read the map camera's local x against
	/// these to tell which portal it rests on; for example, PortalPos[3] is 12.
	/// </summary>
	static readonly float[] PortalPos = { 0f, 4f, 8f, 12f, 16f, 20f, 24f };
	/// <summary>
	/// One rotation per portal. LayOutMap hands this same array to all three tiers.
	/// </summary>
	static readonly float[] Rot = { 0f, 30f, 60f, 90f, 120f, 150f, 180f };

	/// <summary>
	/// Builds the named row of seven portals and adds a LookAt to each one; the row becomes one of
	/// TripleHelixMap's portal arrays.
	/// </summary>
	static GameObject[] Portals(string name) {
		GameObject[] row = Scene.Children(null, name, 7);
		foreach (GameObject go in row) go.AddComponent<LookAt>();
		return row;
	}

	// The camera the arrows and buttons are seen and tapped through, apart from the map's.
	const float GuiY = 100f;

	/// <summary>
	/// The camera sits at height GuiY and looks along +z. Every arrow and button is placed at GuiY
	/// plus its own offset, at z 5, so it lies in front of this camera and can be tapped through
	/// it.
	/// </summary>
	static Camera GuiCam() {
		Camera cam = new GameObject("GUICam").AddComponent<Camera>();
		cam.orthographic = true;
		cam.transform.position = new Vector3(0f, GuiY, 0f);
		return cam;
	}

	// A button as the scene holds one: the named object, and under it a collider tagged "Button".
	static GameObject MakeButton(string name, Transform parent, float x, float y) {
		// The position is set in world space after parenting, so the button ends up at (x, GuiY +
		// y, 5) wherever its parent is.
		GameObject button = new GameObject(name);
		button.transform.parent = parent;
		button.transform.position = new Vector3(x, GuiY + y, 5f);
		// The tap target is this child, not the named object. Tests reach it with Child(button,
		// "hit"), and it carries the "Button" tag, the collider and the Button script.
		GameObject hit = new GameObject("hit");
		hit.tag = "Button";
		hit.transform.parent = button.transform;
		hit.transform.localPosition = Vector3.zero;
		hit.AddComponent<BoxCollider>();
		hit.AddComponent<Button>();
		return button;
	}

	/// <summary>
	/// Unlike MakeButton, the collider sits on the arrow itself, so taps in the tests go to the
	/// arrow object directly.
	/// </summary>
	static GameObject Arrow(string name, float x, float y) {
		GameObject arrow = new GameObject(name);
		arrow.transform.position = new Vector3(x, GuiY + y, 5f);
		arrow.AddComponent<BoxCollider>();
		ArrowBob bob = arrow.AddComponent<ArrowBob>();
		bob.bobAmount = 0.1f;
		bob.time = 0.5f;
		return arrow;
	}

	static GameObject Fader() {
		GameObject go = Scene.Blank("FadeManager");
		go.AddComponent<FadeManager>();
		return go;
	}

	/// <summary>
	/// Searches only direct children, by exact name, and returns the first match or null. That is
	/// why the quit prompt's buttons are reached with Child nested twice.
	/// </summary>
	static GameObject Child(GameObject parent, string name) {
		for (int i = 0; i < parent.transform.childCount; i++) {
			if (parent.transform.GetChild(i).gameObject.name == name) return parent.transform.GetChild(i).gameObject;
		}
		return null;
	}

	/// <summary>
	/// Expects a TextMesh on the object.
	/// </summary>
	static string Text(GameObject go) {
		return go.GetComponent<TextMesh>().text;
	}

	// The map scene: MapscreenTrim and its ButtonManager on the root, the map camera with
	// TripleHelixMap under it, arrows and buttons seen through the GUI camera.
	static MapscreenTrim LayOutMap(Camera gui) {
		MapscreenTrim map = Scene.Add<MapscreenTrim>("MapRoot");
		// The ButtonManager is given the GUI camera, so the map's buttons are hit through GuiCam
		// and not through the map camera.
		map.gameObject.AddComponent<ButtonManager>().buttonCam = gui.gameObject;

		// The map camera is a child of the map root, so the tests read its localPosition to find
		// which portal and which tier it shows.
		GameObject cam = Scene.Blank("MapCam");
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		cam.transform.parent = map.transform;
		TripleHelixMap helix = cam.AddComponent<TripleHelixMap>();
		helix.mapRoot = map.gameObject;
		helix.guiCam = gui.gameObject;
		helix.portalPos = PortalPos;
		// The chained assignment gives all three tiers the one Rot array.
		helix.normalRot = helix.hardRot = helix.crazyRot = Rot;
		helix.tubes = Scene.Children(null, "tube", 3);
		helix.normalShards = Scene.Children(null, "normalShards", 3);
		helix.hardShards = Scene.Children(null, "hardShards", 3);
		helix.crazyShards = Scene.Children(null, "crazyShards", 3);
		helix.normalPortals = Portals("normalPortal");
		helix.hardPortals = Portals("hardPortal");
		helix.crazyPortals = Portals("crazyPortal");
		helix.levelText = Scene.Children(null, "levelText", 9);
		helix.bossIcons = Scene.Children(null, "bossIcon", 9);
		helix.environmentsOutside = Scene.Children(null, "outside", 3);
		helix.environmentsInside = Scene.Children(null, "inside", 3);
		helix.bossPreviews = Scene.Children(null, "bossPreview", 3);
		helix.mashupLockShards = Scene.Children(null, "mashupLockShard", 3);
		helix.mashupPadlocks = Scene.Children(null, "mashupPadlock", 3);
		// Left and right arrows sit 6 units either side of the GUI centre, the top arrow 4 above
		// it and the bottom arrow 1.5 below. Go is 3.5 below, and Quit sits at (7, 4).
		helix.arrowLeft = Arrow("left", -6f, 0f);
		helix.arrowRight = Arrow("right", 6f, 0f);
		helix.arrowTop = Arrow("top", 0f, 4f);
		helix.arrowBottom = Arrow("bottom", 0f, -1.5f);
		helix.goButton = MakeButton("buttonGo", null, 0f, -3.5f);
		helix.levelDescriptionShardIcon = Scene.Blank("shardIcon");
		helix.levelDescriptionShardIcon.AddComponent<TimeShardOnMap>();
		// The map and the helix share one FadeManager, and the next line makes them share one
		// Cheevos object as well.
		helix.fadeManager = map.fadeManager = Fader();
		helix.cheevos = map.cheevos = Scene.Blank("Cheevos");
		helix.cheevos.AddComponent<CheevosManager>();
		Scene.Fill(helix);

		map.mapCam = cam;
		map.music = Scene.Blank("Music");
		// The map music is loaded from Resources and set to loop. The first test checks that it
		// plays at Globals.musicVolume.
		map.music.audio.clip = (AudioClip)Resources.Load("music/map", typeof(AudioClip));
		map.music.audio.loop = true;
		map.normalBossIcons = Scene.Children(null, "normalBossIcon", 3);
		map.quitButton = MakeButton("buttonQuit", null, 7f, 4f);
		// The prompt starts inactive. Its Yes and No buttons are built under quitPromptButtons,
		// inside the prompt, so they stay hidden until Quit shows it.
		map.quitPrompt = new GameObject("QuitPrompt");
		map.quitPrompt.SetActive(false);
		map.quitPromptButtons = new GameObject("QuitPromptButtons");
		map.quitPromptButtons.transform.parent = map.quitPrompt.transform;
		MakeButton("buttonYes", map.quitPromptButtons.transform, -1.5f, 0f);
		MakeButton("buttonNo", map.quitPromptButtons.transform, 1.5f, 0f);
		// Both roots start inactive; the tests tell a started run from a replayed intro by which
		// of the two Go turns on.
		map.gameRoot = Scene.Inactive("GameRoot");
		map.introRoot = Scene.Inactive("IntroRoot");
		return map;
	}

	/// <summary>
	/// With normal progress at 3 and hard at 1, the map opens on normal portal 3. The test then
	/// tries right, goes left twice, goes down to the hard tier, declines Quit and presses Go.
	/// Expected shard texts are "7/15" on portal 3, "5/5" on portal 1 and "4/25" on hard portal 1.
	/// </summary>
	[Fact]
	public void ThePlayerMovesToAPortalChoosesADifficultyAndGoStartsTheRun() {
		Scene.Reset();
		Globals.musicVolume = 0.8f;
		Globals.unlockProgressNormal = 3;
		Globals.unlockProgressHard = 1;
		Globals.timeShardsNormal = new int[] { 5, 7, 0 };
		Globals.timeShardsHard = new int[] { 4, 0, 0 };
		bool reset = false;
		// The flag records whether the RESET event was published when Go started the run.
		EventRouter.Subscribe(Globals.eventTypes.RESET, e => reset = true);
		Camera gui = GuiCam();
		MapscreenTrim map = LayOutMap(gui);
		TripleHelixMap helix = map.mapCam.GetComponent<TripleHelixMap>();
		Scene.Start(map);
		Host.Run(1f);

		// The map opens on the furthest unlocked portal, with the music at the player's volume.
		Assert.Equal(0.8f, map.music.audio.volume);
		Assert.True(map.music.audio.isPlaying);
		Assert.Equal(PortalPos[3], map.mapCam.transform.localPosition.x, 3);
		Assert.Equal(Strings.GetMapDescriptions(3), Text(helix.levelDescriptionTxt));
		Assert.Equal("7/15", Text(helix.levelShardCountTxt));
		// No portal past 3 is unlocked, so the right arrow stays hidden and the key press that
		// follows changes nothing.
		Assert.False(helix.arrowRight.activeSelf);

		// Past the last unlocked portal nothing moves.
		Scene.Press(KeyCode.RightArrow);
		Host.Run(1f);
		Assert.Equal(PortalPos[3], map.mapCam.transform.localPosition.x, 3);
		Assert.Equal(Strings.GetMapDescriptions(3), Text(helix.levelDescriptionTxt));

		// Left past boss 1 to portal 1: its description and shards show.
		Scene.Tap(gui, helix.arrowLeft);
		Host.Run(1f);
		Scene.Press(KeyCode.LeftArrow);
		Host.Run(1f);
		Assert.Equal(PortalPos[1], map.mapCam.transform.localPosition.x, 3);
		Assert.Equal(Strings.GetMapMenu(0) + " 1", Text(helix.levelHeaderTxt));
		Assert.Equal(Strings.GetMapDescriptions(1), Text(helix.levelDescriptionTxt));
		Assert.Equal("5/5", Text(helix.levelShardCountTxt));
		Assert.True(helix.levelShardCountTxt.activeSelf);

		// Down to the hard tier: its first portal.
		Scene.Press(KeyCode.DownArrow);
		Host.Run(1f);
		Assert.Equal(Strings.GetMapMenu(2), helix.difficultyTxt.GetComponent<EasyFontTextMesh>().Text);
		Assert.Equal(Strings.GetMapDescriptions(7), Text(helix.levelDescriptionTxt));
		Assert.Equal("4/25", Text(helix.levelShardCountTxt));

		// Quit asks first; No keeps the map.
		Scene.Tap(gui, Child(map.quitButton, "hit"));
		Assert.True(map.quitPrompt.activeSelf);
		Assert.False(map.quitButton.activeSelf);
		Scene.Tap(gui, Child(Child(map.quitPromptButtons, "buttonNo"), "hit"));
		Host.Run(2f);
		Assert.False(map.quitPrompt.activeSelf);
		Assert.True(map.quitButton.activeSelf);
		Assert.True(map.gameObject.activeSelf);
		// Level 0 still loaded shows that No did not leave the scene.
		Assert.Equal(0, Application.loadedLevel);

		// Go from hard portal 1 turns the game root on and the map off, and sets playingPortal 4,
		// portalDifficulty 1 and game mode NOTHING.
		Scene.Tap(gui, Child(helix.goButton, "hit"));
		Host.Run(2f);
		Assert.True(reset);
		Assert.True(map.gameRoot.activeSelf);
		Assert.False(map.gameObject.activeSelf);
		Assert.Equal(4, Globals.playingPortal);
		Assert.Equal(1, Globals.portalDifficulty);
		Assert.Equal(Globals.gameModes.NOTHING, Globals.gameMode);
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void YesOnTheQuitPromptLeavesForTheTitle() {
		Scene.Reset();
		Camera gui = GuiCam();
		MapscreenTrim map = LayOutMap(gui);
		Scene.Start(map);
		Host.Run(1f);

		// The prompt opens within the tap, so Yes can be tapped straight after with no frames in
		// between.
		Scene.Tap(gui, Child(map.quitButton, "hit"));
		Scene.Tap(gui, Child(Child(map.quitPromptButtons, "buttonYes"), "hit"));
		Host.Run(2f);
		// Yes goes through the InstantLoad level with "Title" as its target, and does not skip to
		// the gallery.
		Assert.Equal("InstantLoad", Application.loadedLevelName);
		Assert.Equal("Title", Globals.instantLoadLevelName);
		Assert.False(Globals.menuSkipToGallery);
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void ASuspendedRunResumesStraightFromTheMap() {
		Scene.Reset();
		// A suspended run is stored before layout. Scene.Start alone, with no frames run, hands
		// over to the game root, and level type 2 comes back as portalDifficulty 1 with a forced
		// boss battle on portal 5.
		PlayerPrefs.SetInt("suspendQuest", 1);
		PlayerPrefs.SetInt("suspendQuestLevelType", 2);
		PlayerPrefs.SetInt("suspendQuestLevelIndex", 5);
		MapscreenTrim map = LayOutMap(GuiCam());
		Scene.Start(map);

		Assert.True(Globals.resumeSuspended);
		Assert.True(map.gameRoot.activeSelf);
		Assert.False(map.gameObject.activeSelf);
		Assert.Equal(5, Globals.playingPortal);
		Assert.Equal(1, Globals.portalDifficulty);
		Assert.True(Globals.forceBossBattle);
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void ABossRevealWaitsForTheCameraToArrive() {
		Scene.Reset();
		// With one normal portal cleared and five shards on it, starting the map raises the saved
		// normal progress to 2 and keeps boss 1's icon hidden for the reveal.
		Globals.unlockProgressNormal = 1;
		Globals.timeShardsNormal = new int[] { 5, 0, 0 };
		MapscreenTrim map = LayOutMap(GuiCam());
		TripleHelixMap helix = map.mapCam.GetComponent<TripleHelixMap>();
		GameObject boss = map.normalBossIcons[0];
		Scene.Start(map);
		Assert.False(boss.activeSelf);
		Assert.Equal(2, PlayerPrefs.GetInt("unlockProgressNormal"));

		// The camera pans to boss 1 after 1 s; the icon pops in at 2 s, once it is there.
		Host.Run(1.5f);
		Assert.Equal(PortalPos[2], map.mapCam.transform.localPosition.x, 3);
		Assert.False(boss.activeSelf);
		Host.Run(0.6f);
		Assert.True(boss.activeSelf);

		// Then the map is the player's again, on boss 1.
		Host.Run(2.5f);
		Assert.True(map.quitButton.activeSelf);
		Assert.True(helix.arrowLeft.activeSelf);
		Assert.Equal(Strings.GetMapDescriptions(2), Text(helix.levelDescriptionTxt));
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void OnTheLastBossOfAFinishedTierTheRightArrowIsHidden() {
		Scene.Reset();
		Globals.unlockProgressNormal = 7;
		Globals.unlockProgressHard = 1;
		// sawMashupUnlock 1 is the opposite of the last test, which plays the padlock scene; set
		// here, the map goes straight to hard portal 1.
		Globals.sawMashupUnlock = 1;
		MapscreenTrim map = LayOutMap(GuiCam());
		TripleHelixMap helix = map.mapCam.GetComponent<TripleHelixMap>();
		Scene.Start(map);
		Host.Run(1f);

		// The map opens on hard portal 1; up goes to the finished normal tier's end, boss 3.
		Scene.Press(KeyCode.UpArrow);
		Host.Run(1f);
		Assert.Equal(PortalPos[6], map.mapCam.transform.localPosition.x, 3);
		Assert.True(helix.arrowLeft.activeSelf);
		Assert.False(helix.arrowRight.activeSelf);
		Assert.Empty(Host.errors);
	}

	// The older map scene: Mapscreen and its ButtonManager on the root, an orthographic map camera
	// over the tiers' sections, portals and bosses (off to the side of the GUI).
	static Mapscreen LayOutOldMap(Camera gui) {
		Mapscreen map = Scene.Add<Mapscreen>("MapRoot");
		map.gameObject.AddComponent<ButtonManager>().buttonCam = gui.gameObject;
		map.mapCam = Scene.Blank("MapCam");
		map.mapCam.AddComponent<Camera>().orthographic = true;
		// The orthographic camera at z -10 looks at the map laid out on z 0.
		map.mapCam.transform.position = new Vector3(0f, 0f, -10f);
		map.normalPortals = Scene.Children(null, "normalPortal", 1);
		map.hardPortals = Scene.Children(null, "hardPortal", 1);
		map.crazyPortals = Scene.Children(null, "crazyPortal", 1);
		map.normalSections = Scene.Children(null, "normalSection", 1);
		map.hardSections = Scene.Children(null, "hardSection", 1);
		// The hard portal sits at (1, -0.5). Its collider is on a "Trap"-tagged child, "portal4",
		// while the test taps the portal object itself.
		map.hardPortals[0].transform.position = new Vector3(1f, -0.5f, 0f);
		GameObject trap = new GameObject("portal4");
		trap.tag = "Trap";
		trap.transform.parent = map.hardPortals[0].transform;
		trap.transform.localPosition = Vector3.zero;
		trap.AddComponent<BoxCollider>();
		// Five info texts; the tap test expects "--" in entry 3.
		map.infoTexts = Scene.Children(null, "infoText", 5);
		map.levelText = Scene.Children(null, "levelText", 9);
		map.bossIcons = Scene.Children(null, "bossIcon", 9);
		map.environmentsOutside = Scene.Children(null, "outside", 3);
		map.environmentsInside = Scene.Children(null, "inside", 3);
		map.bossPreviews = Scene.Children(null, "bossPreview", 3);
		map.timeTotemPieces = Scene.Children(null, "totemPiece", 3);
		map.fadeManager = Fader();
		map.buttonGo = MakeButton("buttonGo", null, 0f, -3.5f);
		map.gameRoot = Scene.Inactive("GameRoot");
		map.introRoot = Scene.Inactive("IntroRoot");
		return map;
	}

	// The part of the game root a milestone cinematic reaches: the GUI manager under the root, the
	// ground, and the cutscene manager.
	static GameObject Cinematics(GameObject gameRoot) {
		GameObject gui = Scene.Blank("GUIManager");
		gui.transform.parent = gameRoot.transform;
		GUIManager manager = gui.AddComponent<GUIManager>();
		manager.pause = Scene.Parented("pause");
		manager.distanceMeter = Scene.Parented("distanceMeter");
		manager.tiltControlsRoot = Scene.Parented("tiltControls");
		manager.hearts = new GameObject[] { Scene.Parented("heart") };
		manager.friendFrames = new GameObject[] { Scene.Parented("friendFrame") };
		GameObject collectable = Scene.Parented("collectable");
		// The collectable's own parent is hung under a "collectables" object, so the collectable
		// sits two levels below it.
		collectable.transform.parent.parent = Scene.Blank("collectables").transform;
		manager.collectableTypes = new GameObject[] { collectable };
		Scene.Fill(manager);
		GameObject ground = Scene.Inactive("Ground");
		ground.AddComponent<GroundRotate>();
		ground.AddComponent<EnvironmentTransition>();
		MilestoneCinematics cinematics = Scene.Add<MilestoneCinematics>("Cutscenes");
		cinematics.guiManager = gui;
		cinematics.ground = ground;
		cinematics.gameRoot = gameRoot;
		// Scene.Fill returns the MilestoneCinematics it is given; the method hands back that
		// object's GameObject, which the test stores as the map's cutsceneManager.
		return Scene.Fill(cinematics).gameObject;
	}

	[Fact]
	public void OnTheOlderMapATappedPortalZoomsInAndGoStartsIt() {
		Scene.Reset();
		Globals.unlockProgressHard = 1;
		Camera gui = GuiCam();
		Mapscreen map = LayOutOldMap(gui);
		Scene.Start(map);
		Host.Run(0.5f);
		Assert.True(map.hardPortals[0].activeSelf);

		// The tap goes through the map camera, not the GUI camera. After 1.5 s the camera has
		// zoomed to size 0.5 and moved to x 1.4, with the portal itself at x 1.
		Scene.Tap(map.mapCam.camera, map.hardPortals[0]);
		Host.Run(1.5f);
		Assert.Equal(0.5f, map.mapCam.camera.orthographicSize, 3);
		Assert.Equal(1.4f, map.mapCam.transform.position.x, 3);
		Assert.True(map.infoBubble.activeSelf);
		Assert.Equal("--", Text(map.infoTexts[3]));
		Assert.True(map.buttonGo.activeSelf);

		// Go starts the hard portal: playingPortal 4, portalDifficulty 1, levelType 1.
		Scene.Tap(gui, Child(map.buttonGo, "hit"));
		Host.Run(2f);
		Assert.True(map.gameRoot.activeSelf);
		Assert.False(map.gameObject.activeSelf);
		Assert.Equal(4, Globals.playingPortal);
		Assert.Equal(1, Globals.portalDifficulty);
		Assert.Equal(1, Globals.levelType);
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void OnTheOlderMapAMilestoneCinematicKeepsTheDialogAndUnlockForTheMapsReturn() {
		Scene.Reset();
		Globals.showMilestoneCinematic = 1;
		Globals.showMapscreenDialog = 2;
		Globals.unlockNewPortal = 4;
		Mapscreen map = LayOutOldMap(GuiCam());
		map.cutsceneManager = Cinematics(map.gameRoot);
		// Starting the map with a pending cinematic hands over at once to the game root and the
		// cutscene. The dialog (2) and the portal unlock (4) are kept, and hard progress stays 0.
		Scene.Start(map);

		Assert.True(map.gameRoot.activeSelf);
		Assert.True(map.cutsceneManager.activeSelf);
		Assert.False(map.gameObject.activeSelf);
		Assert.Equal(2, Globals.showMapscreenDialog);
		Assert.Equal(4, Globals.unlockNewPortal);
		Assert.Equal(0, Globals.unlockProgressHard);

		// The cinematic's end brings the map back: now the dialog and the hard tier's unlock play.
		map.gameObject.SetActive(true);
		Assert.True(map.gameObject.activeSelf);
		Assert.Equal(0, Globals.showMapscreenDialog);
		Assert.True(map.hardRoot.activeSelf);
		Assert.Equal(1, Globals.unlockProgressHard);
		Assert.Equal(1, PlayerPrefs.GetInt("unlockProgressHard"));
		// The cutscene's own stage (ground effects, music) is not laid out; the map throws nothing.
		Assert.DoesNotContain(Host.errors, e => e.StackTrace.Contains("Mapscreen"));
	}

	[Fact]
	public void TheTimeTotemsSecondSceneUnlocksTheHardTierAndHandsTheMapBack() {
		Scene.Reset();
		Globals.unlockProgressNormal = 7;
		Globals.sawMashupUnlock = 1;
		Globals.showMapscreenDialog = 2;
		Camera gui = GuiCam();
		MapscreenTrim map = LayOutMap(gui);
		TripleHelixMap helix = map.mapCam.GetComponent<TripleHelixMap>();
		// Four dialog characters, each with a Talk, a face and two face offsets.
		map.dialogCharacters = Scene.Children(null, "dialogCharacter", 4);
		foreach (GameObject c in map.dialogCharacters) {
			Talk talk = c.AddComponent<Talk>();
			talk.face = Scene.Blank("face");
			talk.faceOffsets = new Vector2[] { Vector2.zero, new Vector2(0.5f, 0f) };
		}
		map.timeTotemPieces = Scene.Children(null, "totemPiece", 3);
		map.hardPortals = Scene.Children(null, "hardPortal", 3);
		map.hardRoot = Scene.Inactive("HardRoot");
		Scene.Start(map);
		Host.Run(2.5f);
		Assert.Equal(Strings.GetMapDialog(8), Text(map.dialogText));
		Assert.False(map.quitButton.activeSelf);
		Host.Run(2f);
		for (int line = 9; line <= 11; line++) {
			Scene.Tap();
			Host.Run(2f);
			Assert.Equal(Strings.GetMapDialog(line), Text(map.dialogText));
		}
		Assert.True(map.hardRoot.activeSelf);
		Assert.True(map.hardPortals[0].activeSelf);
		Assert.Equal(1, Globals.unlockProgressHard);
		// One more tap ends the dialog. Quit returns, the music is back at the player's volume,
		// and the camera rests on portal 3.
		Scene.Tap();
		Host.Run(2f);
		Assert.True(map.quitButton.activeSelf);
		Assert.Equal(Globals.musicVolume, map.music.audio.volume);
		Assert.Equal(PortalPos[3], map.mapCam.transform.localPosition.x, 3);
		Assert.Equal(Strings.GetMapDescriptions(3), Text(helix.levelDescriptionTxt));
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void GoOnTheFirstPortalReplaysTheIntro() {
		Scene.Reset();
		Camera gui = GuiCam();
		MapscreenTrim map = LayOutMap(gui);
		TripleHelixMap helix = map.mapCam.GetComponent<TripleHelixMap>();
		Scene.Start(map);
		Host.Run(1f);
		// After a Reset the map opens on the first portal, whose header is GetMapMenu(6). Go there
		// plays the intro instead of the game and turns the treasure meter off.
		Assert.Equal(Strings.GetMapMenu(6), Text(helix.levelHeaderTxt));

		Scene.Tap(gui, Child(helix.goButton, "hit"));
		Host.Run(2f);
		Assert.True(map.introRoot.activeSelf);
		Assert.False(map.gameRoot.activeSelf);
		Assert.Equal(Globals.gameModes.INTRO, Globals.gameMode);
		Assert.True(Globals.noTreasureMeter);
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void ASwipeMovesAlongTheMapWithoutPressingTheButtonItStartsOn() {
		Scene.Reset();
		Globals.unlockProgressNormal = 3;
		Camera gui = GuiCam();
		MapscreenTrim map = LayOutMap(gui);
		TripleHelixMap helix = map.mapCam.GetComponent<TripleHelixMap>();
		Scene.Start(map);
		Host.Run(1f);

		// The finger drags right from the Go button: the map goes left, to boss 1.
		Vector3 from = gui.WorldToScreenPoint(helix.goButton.transform.position);
		Input.SetMousePosition(from);
		Input.SetMouseButton(0, true);
		Host.Frame();
		for (int i = 1; i <= 10; i++) {
			Input.SetMousePosition(from + Vector3.right * Screen.width * 0.03f * i);
			Host.Frame();
		}
		Input.SetMouseButton(0, false);
		Host.Run(2f);
		Assert.Equal(PortalPos[2], map.mapCam.transform.localPosition.x, 3);
		Assert.False(map.gameRoot.activeSelf);
		Assert.True(map.gameObject.activeSelf);
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void AFinishedTierBreaksAMashupPadlockThenTheMapGoesOnToTheNextTier() {
		Scene.Reset();
		Globals.unlockProgressNormal = 7;
		Globals.unlockProgressHard = 1;
		MapscreenTrim map = LayOutMap(GuiCam());
		TripleHelixMap helix = map.mapCam.GetComponent<TripleHelixMap>();
		Scene.Start(map);
		Host.Run(1f);
		// With the normal tier finished and no padlock scene seen yet, the map opens at y -20.
		Assert.Equal(-20f, map.mapCam.transform.localPosition.y, 3);

		// After 6 s more the padlock scene has played and is saved. The first padlock is broken,
		// the second remains, and the camera has moved to hard portal 1 at y 0 with the top arrow
		// shown.
		Host.Run(6f);
		Assert.Equal(1, Globals.sawMashupUnlock);
		Assert.Equal(1, PlayerPrefs.GetInt("sawMashupUnlock"));
		Assert.False(helix.mashupPadlocks[0].activeSelf);
		Assert.True(helix.mashupPadlocks[1].activeSelf);
		Assert.False(helix.mashupIcon.activeSelf);
		Assert.Equal(PortalPos[1], map.mapCam.transform.localPosition.x, 3);
		Assert.Equal(0f, map.mapCam.transform.localPosition.y, 3);
		Assert.Equal(Strings.GetMapDescriptions(7), Text(helix.levelDescriptionTxt));
		Assert.True(helix.arrowTop.activeSelf);
		Assert.Empty(Host.errors);
	}
}
