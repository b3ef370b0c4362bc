/*
 * Three xUnit tests drive a first run, a milestone cinematic and a notification icon's bounce
 * through a scripted frame loop. Layout builds one game hierarchy under an inactive gameRoot, with
 * mapRoot kept separate, and sets each component's references inside the callback passed to
 * Scene.Comp, then returns the pieces in a Run. The tests switch roots on, advance time with
 * Host.Run, Host.Frame or Scene.RunUntil, and give input with Scene.Tap and Scene.Press. They then
 * read progress from Globals, the on-screen text and the ticked check marks counted by Checks.
 * Each test first calls Scene.Reset and last asserts that Host.errors is empty.
 */
using UnityEngine;
using Xunit;

// The first run: the intro, the tutorial taught by the player's own moves, the time totem and the
// portal into the map; the story cinematics.
public class TutorialTests {
	/// <summary>A foe riding the ground; with a collider tagged "Obstacle" when it can be struck.</summary>
	static Obstacle Foe(GameObject go, Transform motherEarth, int colliders) {
		// Collider children are named after the foe plus "Collider", for example timeTotemCollider
		// for the totem. With colliders set to 0, as for the stump in the forest pool, no collider
		// is tagged.
		return Scene.Comp<Obstacle>(go, o => {
			o.motherEarth = motherEarth;
			o.breakAnimator = go.GetComponent<Animator>();
			o.colliders = Scene.Children(go, go.name + "Collider", colliders);
			foreach (GameObject c in o.colliders) {
				c.tag = "Obstacle";
				c.AddComponent<BoxCollider>();
			}
		});
	}

	/// <summary>The objects of a first run, as the game scene holds them.</summary>
	class Run {
		public GameObject gameRoot, mapRoot, introRoot;
		public PlayerMove player;
		public Tutorial tutorial;
		public TimeTotem totem;
		public CameraManager cams;
		public Intro intro;
	}

	/// <summary>
	/// Unity runs no component on an inactive object, so gameRoot, mapRoot and tutorialRoot start
	/// inactive and nothing runs before its references are set. The tests switch on introRoot or
	/// gameRoot themselves.
	/// </summary>
	static Run Layout() {
		Run run = new Run();
		GameObject root = run.gameRoot = new GameObject("gameRoot");
		root.SetActive(false);
		run.mapRoot = new GameObject("mapRoot");
		run.mapRoot.SetActive(false);

		GameObject mainCam = Scene.Child(root, "Main Camera");
		mainCam.tag = "MainCamera";
		mainCam.AddComponent<Camera>();
		mainCam.AddComponent<AudioListener>();
		mainCam.AddComponent<AudioChorusFilter>();
		mainCam.AddComponent<AudioLowPassFilter>();
		// The fade manager, the arabic fixer and the achievements object are given no parent, so
		// they stay active when gameRoot is switched off at the hand-off to the map.
		GameObject fade = Scene.Child(null, "fadeManager");
		Scene.Comp<FadeManager>(fade);
		GameObject arabic = Scene.Child(null, "arabicFix");
		Scene.Comp<ArabicFix>(arabic);
		GameObject cheevos = Scene.Child(null, "cheevos");
		Scene.Comp<CheevosManager>(cheevos);
		GameObject guiJunk = Scene.Child(root, "guiJunk");
		GameObject ground = Scene.Child(root, "ground");
		ground.transform.position = new Vector3(0f, -13.8f, 0f);
		GameObject playerGo = Scene.Child(root, "player");
		// With the player resting at the origin, this box spans y from -0.25 to 0.25, and Pass
		// relies on that.
		playerGo.AddComponent<BoxCollider>().size = Vector3.one * 0.5f;
		GameObject tutorialRoot = Scene.Child(root, "tutorialRoot");
		// The first test waits for the tutorial flow to switch this root on.
		tutorialRoot.SetActive(false);

		// The time totem: an Obstacle on a rotator that TimeTotemInit puts in place.
		GameObject totemInit = Scene.Child(root, "timeTotemInit");
		totemInit.SetActive(false);
		GameObject totemGo = Scene.Child(Scene.Child(totemInit, "timeTotemRoot"), "timeTotem");
		// The totem's motherEarth is its own rotator, timeTotemRoot. The first test later waits
		// for that rotator to be parented under the ground.
		Obstacle totemBody = Foe(totemGo, totemGo.transform.parent, 1);
		totemBody.boss = true;
		totemBody.punchJuggle = true;
		// The totem hovers a unit ahead of the player: its body is smaller than that.
		totemBody.colliders[0].GetComponent<BoxCollider>().size = Vector3.one * 0.5f;
		run.totem = Scene.Comp<TimeTotem>(totemGo, tt => {
			tt.ground = ground;
			tt.tutorial = tutorialRoot;
			tt.player = playerGo;
			tt.animator = totemGo.GetComponent<Animator>();
		});
		Scene.Comp<TimeTotemInit>(totemInit, i => i.timeTotem = totemGo);

		run.cams = Scene.Comp<CameraManager>(mainCam, c => {
			c.cage = Scene.Child(Scene.Child(root, "cageRoot"), "cage");
			c.player = playerGo;
			c.ground = ground;
			c.guiManager = guiJunk;
			c.gameRoot = root;
			c.mapRoot = run.mapRoot;
			c.fadeManager = fade;
			c.TTcam = Scene.Child(Scene.Child(root, "TTcamRoot"), "TTcam");
		});

		run.player = Scene.Comp<PlayerMove>(playerGo, p => {
			p.ground = ground;
			p.guiJunk = guiJunk;
			p.tutorialJunk = tutorialRoot;
			p.cheevos = cheevos;
			p.totemRoot = totemInit;
			p.bgCam.AddComponent<Camera>();
			p.grafix.transform.parent = Scene.Child(playerGo, "finnModel").transform;
			p.battleDamage = new Texture[] { new Texture2D(), new Texture2D(), new Texture2D() };
			p.faceTextures = new Texture[] { new Texture2D(), new Texture2D(), new Texture2D(), new Texture2D() };
			Scene.Comp<JuggleFeedback>(p.juggleFeedback);
			Scene.Comp<FinnVoice>(p.voice, f => {
				f.sfxManager.SetActive(false);
				Scene.Comp<SFXManager>(f.sfxManager);
			});
		});

		GUIManager gui = Scene.Comp<GUIManager>(guiJunk, g => {
			g.player = playerGo;
			g.ground = ground;
			g.hearts = Scene.Children(Scene.Child(guiJunk, "hearts"), "heart", 3);
			g.mtHearts = Scene.Children(guiJunk, "mtHeart", 3);
			g.pause = Scene.Child(Scene.Child(guiJunk, "pauseRoot"), "pause");
			g.distanceMeter = Scene.Child(Scene.Child(guiJunk, "questSpecificRoot"), "distanceMeter");
			GameObject controls = Scene.Child(guiJunk, "controls");
			g.tiltControlsRoot = Scene.Child(controls, "tiltControls");
			g.touchControlsRoot = Scene.Child(controls, "touchControls");
			g.collectableTypes = Scene.Children(Scene.Child(Scene.Child(guiJunk, "collectables"), "rootMarker"), "collectableType", 5);
			g.friendFrames = Scene.Children(Scene.Child(guiJunk, "friendsRoot"), "friendFrame", 3);
			g.guiCam.AddComponent<Camera>();
			g.tutorialRoot = tutorialRoot;
			g.arabicFix = arabic;
			g.cheevos = cheevos;
		});

		Scene.Comp<GroundRotate>(ground);
		Scene.Comp<DifficultyColorChanger>(ground, d => {
			d.finnCam.AddComponent<SimplePixelizer>();
			Scene.Comp<MusicManager>(d.musicManager, m => m.channels = Scene.Children(root, "channel", 2));
		});
		Scene.Comp<SpawnBaddies>(ground, b => {
			b.ground = ground;
			Scene.Comp<ObstaclePool>(b.forestPool, pool => {
				pool.ground = ground;
				pool.obstaclesStandard = new GameObject[] { Foe(Scene.Inactive("stump"), ground.transform, 0).gameObject };
			});
		});
		Scene.Comp<EnvironmentTransition>(ground, e => {
			e.player = playerGo;
			e.tutorialRoot = tutorialRoot;
			e.bosses = Scene.Children(root, "boss", 3);
			e.tombParts = Scene.Children(Scene.Child(root, "tombParts"), "tombPart", 5);
			e.forestParts = Scene.Children(Scene.Child(root, "forestParts"), "forestPart", 5);
			e.candyParts = Scene.Children(Scene.Child(root, "candyParts"), "candyPart", 5);
			e.gutsParts = Scene.Children(Scene.Child(root, "gutsParts"), "gutsPart", 5);
			e.dungeonParts = Scene.Children(Scene.Child(root, "dungeonParts"), "dungeonPart", 5);
			e.swampParts = Scene.Children(Scene.Child(root, "swampParts"), "swampPart", 5);
			e.indoorTransitionObjects = Scene.Children(root, "indoorTransition", 3);
			// All nine sky textures are left null.
			e.skyTextures = new Texture[9];
		});

		run.tutorial = Scene.Comp<Tutorial>(tutorialRoot, t => {
			t.ground = ground;
			t.guiJunk = guiJunk;
			t.player = playerGo;
			t.arabicFix = arabic;
			t.guiCam.AddComponent<Camera>();
			t.tutorialInstructions.SetActive(false);
			Scene.Comp<TutorialInstructions>(t.tutorialInstructions, i => {
				i.checks = Scene.Children(Scene.Child(Scene.Child(t.tutorialInstructions, "checksPanel"), "checks"), "check", 3);
				i.checks2 = Scene.Children(Scene.Child(Scene.Child(t.tutorialInstructions, "checksPanel2"), "checks2"), "checkB", 2);
				i.checks3 = Scene.Children(Scene.Child(Scene.Child(t.tutorialInstructions, "checksPanel3"), "checks3"), "checkC", 3);
			});
			Scene.Comp<ObstaclePool>(t.tutorialObstaclePool);
			Scene.Comp<FinnVoice>(t.finnVoice);
			// The totem is built before the tutorial so the tutorial can hold it here.
			t.timeTotem = run.totem.gameObject;
		});
		run.cams.timeTotem = run.totem.gameObject;
		// The instructions object belongs to the Tutorial component, so the GUI can only be given
		// it once that component exists.
		gui.tutorialInstructions = run.tutorial.tutorialInstructions;

		// The intro: Finn wakes in the woods, says his line, and the run starts.
		run.introRoot = new GameObject("introRoot");
		run.introRoot.SetActive(false);
		GameObject introCam = Scene.Child(run.introRoot, "introCam");
		introCam.AddComponent<Camera>();
		run.intro = Scene.Comp<Intro>(introCam, i => {
			i.gameRoot = root;
			i.fadeManager = fade;
			i.arabicFix = arabic;
		});
		return run;
	}

	/// <summary>A tutorial trigger on a foe passes through the player's lane at the given height.</summary>
	static void Pass(GameObject trigger, float y) {
		// The trigger box is 0.4 tall. At y 0 it spans -0.2 to 0.2 and overlaps the resting
		// player. At y 1 it spans 0.8 to 1.2 and touches the player only during a jump. A frame in
		// the lane and then a frame back at z 40 gives one entry and one exit.
		trigger.transform.position = new Vector3(0f, y, 0f);
		Host.Frame();
		trigger.transform.position = new Vector3(0f, y, 40f);
		Host.Frame();
	}

	/// <summary>
	/// All three panels are summed. At most 3 + 2 + 3 = 8 checks show, and a count of 0 right after
	/// a phase ends means the earlier panel was hidden.
	/// </summary>
	static int Checks(Run run) {
		TutorialInstructions instructions = run.tutorial.tutorialInstructions.GetComponent<TutorialInstructions>();
		int n = 0;
		foreach (GameObject[] set in new GameObject[][] { instructions.checks, instructions.checks2, instructions.checks3 }) {
			foreach (GameObject check in set) if (check.activeInHierarchy) n++;
		}
		return n;
	}

	[Fact]
	public void AFirstRunTeachesTheMovesAndEndsOnTheMap() {
		Scene.Reset();
		// In INTRO mode the intro runs first, and the French language makes every text assertion
		// compare against StringsFR.
		Globals.gameMode = Globals.gameModes.INTRO;
		Globals.language = Globals.languages.FRENCH;
		Run run = Layout();
		GameObject trigger = Scene.Blank("avoidTrigger");
		trigger.AddComponent<BoxCollider>().size = new Vector3(1f, 0.4f, 1f);
		// The trigger waits at z 40, away from the player, until Pass moves it into the lane.
		trigger.transform.position = new Vector3(0f, 0f, 40f);

		// The intro plays; a tap after Finn's line starts the run.
		run.introRoot.SetActive(true);
		Assert.True(Scene.RunUntil(() => run.intro.dialogTxt.GetComponent<TextMesh>().text == StringsFR.cinematicText[0], 10f));
		// The test waits 0.6 s after Finn's line appears, then taps.
		Host.Run(0.6f);
		Scene.Tap();
		Assert.True(Scene.RunUntil(() => run.gameRoot.activeSelf, 1f));
		Assert.False(run.introRoot.activeSelf);
		Assert.True(Scene.RunUntil(() => run.tutorial.gameObject.activeSelf, 3f));
		Host.Run(0.5f);
		Assert.Equal(StringsFR.tutorialText[0], run.tutorial.speechText.GetComponent<EasyFontTextMesh>().Text);

		// Moving aside: three foes avoided.
		Assert.True(Scene.RunUntil(() => Globals.tutorialTriggers == 1, 15f));
		// Each pass at y 0 hits the resting player and ticks one of the three avoid checks.
		for (int i = 0; i < 3; i++) Pass(trigger, 0f);
		Assert.Equal(3, Checks(run));

		// Jumping: a foe passed on the ground does not count, one jumped over does.
		Assert.True(Scene.RunUntil(() => Globals.tutorialTriggers == 2, 15f));
		Assert.Equal(StringsFR.tutorialText[3], run.tutorial.speechText.GetComponent<EasyFontTextMesh>().Text);
		// A pass at y 1 while the player stays on the ground misses the player's box, so nothing
		// is ticked.
		Pass(trigger, 1f);
		Assert.Equal(0, Checks(run));
		for (int i = 1; i <= 2; i++) {
			// Each round waits 1 s, jumps with Space, and passes the trigger 0.3 s into the jump.
			// Round i leaves i checks ticked, ending at 2.
			Host.Run(1f);
			Scene.Press(KeyCode.Space);
			Host.Run(0.3f);
			Pass(trigger, 1f);
			Assert.Equal(i, Checks(run));
		}

		// Punching: three foes punched as they reach the player.
		Assert.True(Scene.RunUntil(() => Globals.tutorialTriggers == 3, 15f));
		Assert.Equal(StringsFR.tutorialText[5], run.tutorial.speechText.GetComponent<EasyFontTextMesh>().Text);
		for (int i = 1; i <= 3; i++) {
			// Each punch target is made on the spot and hangs from the ground the player runs on.
			Obstacle foe = Foe(Scene.Inactive("jugglebot" + i), run.player.ground.transform, 1);
			foe.punchJuggle = true;
			foe.juggleBreak = 1;
			Host.Run(1f);
			// The punch starts before the foe appears; the foe is then put 0.3 ahead of the player
			// while the punch is under way.
			Scene.Press(KeyCode.LeftControl);
			foe.gameObject.SetActive(true);
			foe.transform.position = new Vector3(0f, 0f, 0.3f);
			Host.Frame();
			Assert.Equal(i, Checks(run));
		}

		// The time totem: the camera zooms on it, and two punches break it.
		Assert.True(Scene.RunUntil(() => run.totem.gameObject.activeInHierarchy, 5f));
		// The trigger counter has gone back to 0 once the totem shows.
		Assert.Equal(0, Globals.tutorialTriggers);
		for (int i = 0; i < 2; i++) {
			// Before each of the two punches, the test waits for the player to be running and the
			// totem's rotator to sit under the ground again.
			Assert.True(Scene.RunUntil(() => run.player.state == PlayerMove.states.RUNNING && run.totem.transform.parent.parent == run.player.ground.transform, 15f));
			Host.Run(1f);
			Scene.Press(KeyCode.LeftControl);
			// The totem is moved to 0.3 ahead of the player, the same distance used for the
			// punched foes, so the punch lands.
			run.totem.transform.position = run.player.transform.position + Vector3.forward * 0.3f;
			Host.Frame();
		}
		// Breaking the totem sets the normal unlock progress to 1, and then the map replaces the
		// game.
		Assert.Equal(1, Globals.unlockProgressNormal);
		Assert.True(Scene.RunUntil(() => run.mapRoot.activeSelf, 10f));
		Assert.False(run.gameRoot.activeSelf);
		Assert.Equal(1, Globals.showMapscreenDialog);
		// The map dialog is flagged both in Globals and in saved PlayerPrefs.
		Assert.Equal(1, PlayerPrefs.GetInt("sawMapDialog"));
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void AMilestoneCinematicAdvancesOnTapsAndReturnsToTheMap() {
		Scene.Reset();
		// Spanish makes the dialog assertions compare against StringsSP.
		Globals.language = Globals.languages.SPANISH;
		Run run = Layout();
		GameObject cutscenes = Scene.Child(run.gameRoot, "cutsceneManager");
		// The cutscene object stays inactive until the cinematic's references are set.
		cutscenes.SetActive(false);
		MilestoneCinematics cinematics = Scene.Comp<MilestoneCinematics>(cutscenes, m => {
			m.player = run.player.gameObject;
			m.ground = run.player.ground;
			m.guiManager = run.player.guiJunk;
			m.mapRoot = run.mapRoot;
			m.gameRoot = run.gameRoot;
			m.fadeManager = run.cams.fadeManager;
			m.arabicFixer = run.tutorial.arabicFix;
			// Finn's Talk component gets two zeroed face offsets.
			Scene.Comp<Talk>(m.finn, t => t.faceOffsets = new Vector2[2]);
			m.totemPieces = Scene.Children(cutscenes, "totemPiece", 3);
			m.localTotemPieces = Scene.Children(cutscenes, "localTotemPiece", 3);
			m.finnFaces = new Texture[] { new Texture2D(), new Texture2D(), new Texture2D(), new Texture2D() };
		});

		// The map asks for the cinematic the results left for it (Mapscreen.OnEnable).
		Globals.showMilestoneCinematic = 2;
		run.gameRoot.SetActive(true);
		cutscenes.SetActive(true);
		cinematics.PlayCinematic();
		// Playing the cinematic uses up the request and hides the player.
		Assert.Equal(0, Globals.showMilestoneCinematic);
		Assert.False(run.player.gameObject.activeSelf);

		// These are the five dialog lines the test expects for milestone 2, in this order.
		int[] lines = { 18, 19, 20, 21, 22 };
		foreach (int line in lines) {
			Assert.True(Scene.RunUntil(() => cinematics.textRoot.activeSelf && cinematics.dialogText.GetComponent<TextMesh>().text == StringsSP.cinematicText[line], 10f));
			// A tap before the line may be skipped is ignored; the next one moves on.
			Scene.Tap();
			// After 0.6 s the same line is still shown, which proves the first tap did nothing.
			Host.Run(0.6f);
			Assert.True(cinematics.textRoot.activeSelf);
			Assert.Equal(StringsSP.cinematicText[line], cinematics.dialogText.GetComponent<TextMesh>().text);
			// This second tap moves the cinematic to the next line; after the last line the map
			// opens.
			Scene.Tap();
		}
		Assert.True(Scene.RunUntil(() => run.mapRoot.activeSelf, 3f));
		Assert.False(run.gameRoot.activeSelf);
		Assert.Empty(Host.errors);
	}

	// A notification icon bounces twice, rests, and bounces again; hidden while it rests and shown
	// again, it starts over with one bounce at a time (the rest's pending bounce is called off).
	[Fact]
	public void AReshownNotificationIconBouncesOnceAtATime() {
		Scene.Reset();
		GameObject icon = Scene.Child(Scene.Blank("mapButton"), "notification");
		icon.transform.localPosition = new Vector3(1f, 1f, 0f);
		Scene.Comp<NotificationIconBounce>(icon);
		// The wait lasts past the first 0.1 s and ends when no iTween runs on the icon, so the
		// icon is at rest at its start height of 1.
		Assert.True(Scene.RunUntil(() => Time.time > 0.1f && iTween.Count(icon) == 0, 2f));
		Assert.Equal(1f, icon.transform.localPosition.y);
		icon.SetActive(false);
		// The icon stays hidden for five frames, then is shown again.
		Host.Frames(5);
		icon.SetActive(true);
		float top = 0f;
		// The test samples the highest y over 90 frames.
		for (int i = 0; i < 90; i++) {
			Host.Frame();
			top = Mathf.Max(top, icon.transform.localPosition.y);
		}
		// A peak of 1.1, that is 0.1 above rest to three decimals, means one bounce at a time. Two
		// overlapping bounces would add up and peak higher.
		Assert.Equal(1.1f, top, 3);
		Assert.Empty(Host.errors);
	}
}
