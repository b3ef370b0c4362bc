using System;
using UnityEngine;
using Xunit;

// The first run: the intro, the tutorial taught by the player's own moves, the time totem and the
// portal into the map; the story cinematics.
public class TutorialTests {
	/// <summary>T added to an object and its fields filled, the object's activity kept.</summary>
	static T Comp<T>(GameObject go, Action<T> set = null) where T : MonoBehaviour {
		bool active = go.activeSelf;
		go.SetActive(false);
		T t = Scene.Fill(go.AddComponent<T>());
		if (set != null) set(t);
		go.SetActive(active);
		return t;
	}

	static GameObject Obj(string name, GameObject parent) {
		GameObject go = Scene.Blank(name);
		if (parent != null) go.transform.parent = parent.transform;
		return go;
	}

	static GameObject Inactive(string name) {
		GameObject go = Scene.Blank(name);
		go.SetActive(false);
		return go;
	}

	static GameObject[] Objs(string name, int n, GameObject parent) {
		GameObject[] all = new GameObject[n];
		for (int i = 0; i < n; i++) all[i] = Obj(name + i, parent);
		return all;
	}

	/// <summary>A foe riding the ground; with a collider tagged "Obstacle" when it can be struck.</summary>
	static Obstacle Foe(GameObject go, Transform motherEarth, int colliders) {
		return Comp<Obstacle>(go, o => {
			o.motherEarth = motherEarth;
			o.breakAnimator = go.GetComponent<Animator>();
			o.colliders = Objs(go.name + "Collider", colliders, go);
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

	static Run Layout() {
		Run run = new Run();
		GameObject root = run.gameRoot = new GameObject("gameRoot");
		root.SetActive(false);
		run.mapRoot = new GameObject("mapRoot");
		run.mapRoot.SetActive(false);

		GameObject mainCam = Obj("Main Camera", root);
		mainCam.tag = "MainCamera";
		mainCam.AddComponent<Camera>();
		mainCam.AddComponent<AudioListener>();
		mainCam.AddComponent<AudioChorusFilter>();
		mainCam.AddComponent<AudioLowPassFilter>();
		GameObject fade = Obj("fadeManager", null);
		Comp<FadeManager>(fade);
		GameObject arabic = Obj("arabicFix", null);
		Comp<ArabicFix>(arabic);
		GameObject cheevos = Obj("cheevos", null);
		Comp<CheevosManager>(cheevos);
		GameObject guiJunk = Obj("guiJunk", root);
		GameObject ground = Obj("ground", root);
		ground.transform.position = new Vector3(0f, -13.8f, 0f);
		GameObject playerGo = Obj("player", root);
		playerGo.AddComponent<BoxCollider>().size = Vector3.one * 0.5f;
		GameObject tutorialRoot = Obj("tutorialRoot", root);
		tutorialRoot.SetActive(false);

		// The time totem: an Obstacle on a rotator that TimeTotemInit puts in place.
		GameObject totemInit = Obj("timeTotemInit", root);
		totemInit.SetActive(false);
		GameObject totemGo = Obj("timeTotem", Obj("timeTotemRoot", totemInit));
		Obstacle totemBody = Foe(totemGo, totemGo.transform.parent, 1);
		totemBody.boss = true;
		totemBody.punchJuggle = true;
		// The totem hovers a unit ahead of the player: its body is smaller than that.
		totemBody.colliders[0].GetComponent<BoxCollider>().size = Vector3.one * 0.5f;
		run.totem = Comp<TimeTotem>(totemGo, tt => {
			tt.ground = ground;
			tt.tutorial = tutorialRoot;
			tt.player = playerGo;
			tt.animator = totemGo.GetComponent<Animator>();
		});
		Comp<TimeTotemInit>(totemInit, i => i.timeTotem = totemGo);

		run.cams = Comp<CameraManager>(mainCam, c => {
			c.cage = Obj("cage", Obj("cageRoot", root));
			c.player = playerGo;
			c.ground = ground;
			c.guiManager = guiJunk;
			c.gameRoot = root;
			c.mapRoot = run.mapRoot;
			c.fadeManager = fade;
			c.TTcam = Obj("TTcam", Obj("TTcamRoot", root));
		});

		run.player = Comp<PlayerMove>(playerGo, p => {
			p.ground = ground;
			p.guiJunk = guiJunk;
			p.tutorialJunk = tutorialRoot;
			p.cheevos = cheevos;
			p.totemRoot = totemInit;
			p.bgCam.AddComponent<Camera>();
			p.grafix.transform.parent = Obj("finnModel", playerGo).transform;
			p.battleDamage = new Texture[] { new Texture2D(), new Texture2D(), new Texture2D() };
			p.faceTextures = new Texture[] { new Texture2D(), new Texture2D(), new Texture2D(), new Texture2D() };
			Comp<JuggleFeedback>(p.juggleFeedback);
			Comp<FinnVoice>(p.voice, f => {
				f.sfxManager.SetActive(false);
				Comp<SFXManager>(f.sfxManager);
			});
		});

		GUIManager gui = Comp<GUIManager>(guiJunk, g => {
			g.player = playerGo;
			g.ground = ground;
			g.hearts = Objs("heart", 3, Obj("hearts", guiJunk));
			g.mtHearts = Objs("mtHeart", 3, guiJunk);
			g.pause = Obj("pause", Obj("pauseRoot", guiJunk));
			g.distanceMeter = Obj("distanceMeter", Obj("questSpecificRoot", guiJunk));
			GameObject controls = Obj("controls", guiJunk);
			g.tiltControlsRoot = Obj("tiltControls", controls);
			g.touchControlsRoot = Obj("touchControls", controls);
			g.collectableTypes = Objs("collectableType", 5, Obj("rootMarker", Obj("collectables", guiJunk)));
			g.friendFrames = Objs("friendFrame", 3, Obj("friendsRoot", guiJunk));
			g.guiCam.AddComponent<Camera>();
			g.tutorialRoot = tutorialRoot;
			g.arabicFix = arabic;
			g.cheevos = cheevos;
		});

		Comp<GroundRotate>(ground);
		Comp<DifficultyColorChanger>(ground, d => {
			d.finnCam.AddComponent<SimplePixelizer>();
			Comp<MusicManager>(d.musicManager, m => m.channels = Objs("channel", 2, root));
		});
		Comp<SpawnBaddies>(ground, b => {
			b.ground = ground;
			Comp<ObstaclePool>(b.forestPool, pool => {
				pool.ground = ground;
				pool.obstaclesStandard = new GameObject[] { Foe(Inactive("stump"), ground.transform, 0).gameObject };
			});
		});
		Comp<EnvironmentTransition>(ground, e => {
			e.player = playerGo;
			e.tutorialRoot = tutorialRoot;
			e.bosses = Objs("boss", 3, root);
			e.tombParts = Objs("tombPart", 5, Obj("tombParts", root));
			e.forestParts = Objs("forestPart", 5, Obj("forestParts", root));
			e.candyParts = Objs("candyPart", 5, Obj("candyParts", root));
			e.gutsParts = Objs("gutsPart", 5, Obj("gutsParts", root));
			e.dungeonParts = Objs("dungeonPart", 5, Obj("dungeonParts", root));
			e.swampParts = Objs("swampPart", 5, Obj("swampParts", root));
			e.indoorTransitionObjects = Objs("indoorTransition", 3, root);
			e.skyTextures = new Texture[9];
		});

		run.tutorial = Comp<Tutorial>(tutorialRoot, t => {
			t.ground = ground;
			t.guiJunk = guiJunk;
			t.player = playerGo;
			t.arabicFix = arabic;
			t.guiCam.AddComponent<Camera>();
			t.tutorialInstructions.SetActive(false);
			Comp<TutorialInstructions>(t.tutorialInstructions, i => {
				i.checks = Objs("check", 3, Obj("checks", Obj("checksPanel", t.tutorialInstructions)));
				i.checks2 = Objs("checkB", 2, Obj("checks2", Obj("checksPanel2", t.tutorialInstructions)));
				i.checks3 = Objs("checkC", 3, Obj("checks3", Obj("checksPanel3", t.tutorialInstructions)));
			});
			Comp<ObstaclePool>(t.tutorialObstaclePool);
			Comp<FinnVoice>(t.finnVoice);
			t.timeTotem = run.totem.gameObject;
		});
		run.cams.timeTotem = run.totem.gameObject;
		gui.tutorialInstructions = run.tutorial.tutorialInstructions;

		// The intro: Finn wakes in the woods, says his line, and the run starts.
		run.introRoot = new GameObject("introRoot");
		run.introRoot.SetActive(false);
		GameObject introCam = Obj("introCam", run.introRoot);
		introCam.AddComponent<Camera>();
		run.intro = Comp<Intro>(introCam, i => {
			i.gameRoot = root;
			i.fadeManager = fade;
			i.arabicFix = arabic;
		});
		return run;
	}

	/// <summary>A tutorial trigger on a foe passes through the player's lane at the given height.</summary>
	static void Pass(GameObject trigger, float y) {
		trigger.transform.position = new Vector3(0f, y, 0f);
		Host.Frame();
		trigger.transform.position = new Vector3(0f, y, 40f);
		Host.Frame();
	}

	static void Tap() {
		Input.SetMouseButton(0, true);
		Host.Frame();
		Input.SetMouseButton(0, false);
		Host.Frame();
	}

	static void Press(KeyCode key) {
		Input.SetKey(key, true);
		Host.Frame();
		Input.SetKey(key, false);
	}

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
		Globals.gameMode = Globals.gameModes.INTRO;
		Globals.language = Globals.languages.FRENCH;
		Run run = Layout();
		GameObject trigger = Scene.Blank("avoidTrigger");
		trigger.AddComponent<BoxCollider>().size = new Vector3(1f, 0.4f, 1f);
		trigger.transform.position = new Vector3(0f, 0f, 40f);

		// The intro plays; a tap after Finn's line starts the run.
		run.introRoot.SetActive(true);
		Assert.True(Scene.RunUntil(() => run.intro.dialogTxt.GetComponent<TextMesh>().text == StringsFR.cinematicText[0], 10f));
		Host.Run(0.6f);
		Tap();
		Assert.True(Scene.RunUntil(() => run.gameRoot.activeSelf, 1f));
		Assert.False(run.introRoot.activeSelf);
		Assert.True(Scene.RunUntil(() => run.tutorial.gameObject.activeSelf, 3f));
		Host.Run(0.5f);
		Assert.Equal(StringsFR.tutorialText[0], run.tutorial.speechText.GetComponent<EasyFontTextMesh>().Text);

		// Moving aside: three foes avoided.
		Assert.True(Scene.RunUntil(() => Globals.tutorialTriggers == 1, 15f));
		for (int i = 0; i < 3; i++) Pass(trigger, 0f);
		Assert.Equal(3, Checks(run));

		// Jumping: a foe passed on the ground does not count, one jumped over does.
		Assert.True(Scene.RunUntil(() => Globals.tutorialTriggers == 2, 15f));
		Assert.Equal(StringsFR.tutorialText[3], run.tutorial.speechText.GetComponent<EasyFontTextMesh>().Text);
		Pass(trigger, 1f);
		Assert.Equal(0, Checks(run));
		for (int i = 1; i <= 2; i++) {
			Host.Run(1f);
			Press(KeyCode.Space);
			Host.Run(0.3f);
			Pass(trigger, 1f);
			Assert.Equal(i, Checks(run));
		}

		// Punching: three foes punched as they reach the player.
		Assert.True(Scene.RunUntil(() => Globals.tutorialTriggers == 3, 15f));
		Assert.Equal(StringsFR.tutorialText[5], run.tutorial.speechText.GetComponent<EasyFontTextMesh>().Text);
		for (int i = 1; i <= 3; i++) {
			Obstacle foe = Foe(Inactive("jugglebot" + i), run.player.ground.transform, 1);
			foe.punchJuggle = true;
			foe.juggleBreak = 1;
			Host.Run(1f);
			Press(KeyCode.LeftControl);
			foe.gameObject.SetActive(true);
			foe.transform.position = new Vector3(0f, 0f, 0.3f);
			Host.Frame();
			Assert.Equal(i, Checks(run));
		}

		// The time totem: the camera zooms on it, and two punches break it.
		Assert.True(Scene.RunUntil(() => run.totem.gameObject.activeInHierarchy, 5f));
		Assert.Equal(0, Globals.tutorialTriggers);
		for (int i = 0; i < 2; i++) {
			Assert.True(Scene.RunUntil(() => run.player.state == PlayerMove.states.RUNNING && run.totem.transform.parent.parent == run.player.ground.transform, 15f));
			Host.Run(1f);
			Press(KeyCode.LeftControl);
			run.totem.transform.position = run.player.transform.position + Vector3.forward * 0.3f;
			Host.Frame();
		}
		Assert.Equal(1, Globals.unlockProgressNormal);
		Assert.True(Scene.RunUntil(() => run.mapRoot.activeSelf, 10f));
		Assert.False(run.gameRoot.activeSelf);
		Assert.Equal(1, Globals.showMapscreenDialog);
		Assert.Equal(1, PlayerPrefs.GetInt("sawMapDialog"));
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void AMilestoneCinematicAdvancesOnTapsAndReturnsToTheMap() {
		Scene.Reset();
		Globals.language = Globals.languages.SPANISH;
		Run run = Layout();
		GameObject cutscenes = Obj("cutsceneManager", run.gameRoot);
		cutscenes.SetActive(false);
		MilestoneCinematics cinematics = Comp<MilestoneCinematics>(cutscenes, m => {
			m.player = run.player.gameObject;
			m.ground = run.player.ground;
			m.guiManager = run.player.guiJunk;
			m.mapRoot = run.mapRoot;
			m.gameRoot = run.gameRoot;
			m.fadeManager = run.cams.fadeManager;
			m.arabicFixer = run.tutorial.arabicFix;
			Comp<Talk>(m.finn, t => t.faceOffsets = new Vector2[2]);
			m.totemPieces = Objs("totemPiece", 3, cutscenes);
			m.localTotemPieces = Objs("localTotemPiece", 3, cutscenes);
			m.finnFaces = new Texture[] { new Texture2D(), new Texture2D(), new Texture2D(), new Texture2D() };
		});

		// The map asks for the cinematic the results left for it (Mapscreen.OnEnable).
		Globals.showMilestoneCinematic = 2;
		run.gameRoot.SetActive(true);
		cutscenes.SetActive(true);
		cinematics.PlayCinematic();
		Assert.Equal(0, Globals.showMilestoneCinematic);
		Assert.False(run.player.gameObject.activeSelf);

		int[] lines = { 18, 19, 20, 21, 22 };
		foreach (int line in lines) {
			Assert.True(Scene.RunUntil(() => cinematics.textRoot.activeSelf && cinematics.dialogText.GetComponent<TextMesh>().text == StringsSP.cinematicText[line], 10f));
			// A tap before the line may be skipped is ignored; the next one moves on.
			Tap();
			Host.Run(0.6f);
			Assert.True(cinematics.textRoot.activeSelf);
			Assert.Equal(StringsSP.cinematicText[line], cinematics.dialogText.GetComponent<TextMesh>().text);
			Tap();
		}
		Assert.True(Scene.RunUntil(() => run.mapRoot.activeSelf, 3f));
		Assert.False(run.gameRoot.activeSelf);
		Assert.Empty(Host.errors);
	}
}
