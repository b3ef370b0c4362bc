using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The quest roll: QuestGenerator draws the next quest on the monitor, SpeedUp raises the speed every
// few quests, GUIManager brings the HUD back, Timer counts a chase down and ends the run at zero.
public class QuestTests {
	/// <summary>The objects of a run that the quest, HUD and pause scripts reach.</summary>
	internal class Run {
		public GameObject root;
		public QuestGenerator quest;
		public GUIManager gui;
		public PlayerMove player;
		public SpeedUp speedUp;
		public FriendAttackManager friends;
		public CollectableCounter counter;
		public FinnPauseAnim finnPause;
		public Camera guiCam;
		public Camera pauseCam;
		public GameObject pauseCollider;
		public GameObject sceneMissingText;
		public GameObject resultsScreen;
		public Dictionary<string, GameObject> buttons = new Dictionary<string, GameObject>();
	}

	static GameObject Obj(string name, GameObject parent) {
		GameObject go = Scene.Blank(name);
		if (parent != null) go.transform.parent = parent.transform;
		return go;
	}

	static GameObject[] Objs(string name, int n, GameObject parent) {
		GameObject[] all = new GameObject[n];
		for (int i = 0; i < n; i++) all[i] = Obj(name + i, parent);
		return all;
	}

	static Camera Cam(string name, GameObject parent, float x) {
		GameObject go = Obj(name, parent);
		go.transform.position = new Vector3(x, 0, -10);
		Camera c = go.AddComponent<Camera>();
		c.orthographic = true;
		return c;
	}

	static GameObject Collider(string name, GameObject parent, Vector3 localPos) {
		GameObject go = Obj(name, parent);
		go.transform.localPosition = localPos;
		go.AddComponent<BoxCollider>();
		return go;
	}

	/// <summary>
	/// Lays out a run under one root, inactive: the main camera (CameraManager), the HUD
	/// (GUIManager, its roots, the pause button and the pause menu with its buttons), the player,
	/// the ground and the quest generator with its monitor; ground and player scripts are there for
	/// their calls only (disabled). Activate the root to start it.
	/// </summary>
	internal static Run Layout() {
		Run run = new Run();
		GameObject root = run.root = new GameObject("gameRoot");
		root.SetActive(false);

		GameObject mainCam = Obj("Main Camera", root);
		mainCam.tag = "MainCamera";
		mainCam.AddComponent<Camera>();
		mainCam.AddComponent<AudioLowPassFilter>();
		mainCam.AddComponent<AudioListener>();
		mainCam.AddComponent<AudioChorusFilter>();
		CameraManager cams = mainCam.AddComponent<CameraManager>();
		cams.cage = Obj("cage", Obj("cageRoot", root));
		run.sceneMissingText = cams.sceneMissingText = Obj("sceneMissingText", root);

		GameObject playerGo = Obj("player", root);
		PlayerMove player = run.player = playerGo.AddComponent<PlayerMove>();
		player.enabled = false;
		player.bgCam = Cam("bgCam", root, 2000).gameObject;
		run.resultsScreen = player.resultsScreen = Obj("results", root);
		run.resultsScreen.SetActive(false);
		player.grafix = Obj("grafix", Obj("model", playerGo));
		player.jakesuitMeter = Obj("jakesuitMeter", root);
		player.jakesuitMeter.SetActive(false);
		player.juggleFeedback = Obj("juggleFeedback", root);
		player.juggleFeedback.AddComponent<JuggleFeedback>();
		cams.player = playerGo;

		GameObject ground = Obj("ground", root);
		EnvironmentTransition env = ground.AddComponent<EnvironmentTransition>();
		env.enabled = false;
		env.bosses = Objs("boss", 3, root);
		env.indoorTransitionObjects = Objs("indoorTransition", 3, root);
		SpawnBaddies spawn = ground.AddComponent<SpawnBaddies>();
		spawn.enabled = false;
		DifficultyColorChanger difficulty = ground.AddComponent<DifficultyColorChanger>();
		difficulty.enabled = false;
		difficulty.finnCam = Obj("finnCam", root);
		difficulty.finnCam.AddComponent<SimplePixelizer>();
		difficulty.musicManager = Obj("musicManager", root);
		difficulty.musicManager.AddComponent<MusicManager>().channels = Objs("channel", 2, difficulty.musicManager);

		// The HUD.
		GameObject hud = Obj("guiJunk", root);
		GUIManager gui = run.gui = hud.AddComponent<GUIManager>();
		gui.player = playerGo;
		gui.ground = ground;
		gui.gameRoot = root;
		gui.fadeManager = Obj("fadeManager", root);
		gui.fadeManager.AddComponent<FadeManager>();
		gui.ffButton = Obj("ffButton", hud);
		gui.ffButton.SetActive(false);
		run.guiCam = Cam("guiCam", root, 0);
		gui.guiCam = run.guiCam.gameObject;
		gui.hearts = Objs("heart", 5, Obj("hearts", hud));
		gui.mtHearts = Objs("mtHeart", 5, hud);
		GameObject pauseRoot = Obj("pauseRoot", hud);
		pauseRoot.transform.localPosition = new Vector3(0, 3, 0);
		gui.pause = Obj("pause", pauseRoot);
		run.pauseCollider = Collider("pauseCollider", gui.pause, Vector3.zero);
		GameObject questRoot = Obj("questSpecificRoot", hud);
		gui.distanceMeter = Obj("distanceMeter", questRoot);
		gui.timer = Obj("timer", questRoot);
		GameObject controls = Obj("controls", hud);
		gui.tiltControlsRoot = Obj("tiltControls", controls);
		gui.touchControlsRoot = Obj("touchControls", controls);
		GameObject collectables = Obj("collectables", hud);
		gui.collectableTypes = Objs("collectableType", 5, Obj("rootMarker", collectables));
		run.counter = collectables.AddComponent<CollectableCounter>();
		run.counter.collectableIcons = gui.collectableTypes;
		collectables.SetActive(false);
		GameObject friendsRoot = Obj("friendsRoot", hud);
		run.friends = friendsRoot.AddComponent<FriendAttackManager>();
		run.friends.guiJunk = hud;
		run.friends.player = playerGo;
		gui.friendFrames = Objs("friendFrame", 3, friendsRoot);
		gui.friends = Objs("friend", 9, hud);
		gui.arabicFix = Obj("arabicFix", root);
		gui.arabicFix.AddComponent<ArabicFix>().root = root;
		gui.cheevos = Obj("cheevos", root);
		gui.cheevos.AddComponent<CheevosManager>();
		spawn.friendsManager = friendsRoot;
		player.guiJunk = hud;
		player.friendManager = friendsRoot;
		cams.guiManager = hud;

		// The pause menu: its buttons are "Button"-tagged colliders under objects named after them.
		GameObject pauseMenu = gui.pauseMenu = Obj("pauseMenu", root);
		run.pauseCam = Cam("pauseCam", pauseMenu, 1000);
		gui.pauseCam = run.pauseCam.gameObject;
		gui.pauseMenuNormal = Obj("pauseMenuNormal", pauseMenu);
		gui.pauseMenuConfirmation = Obj("pauseMenuConfirmation", pauseMenu);
		string[] names = { "buttonPauseResume", "buttonPauseQuit", "buttonPauseSuspend", "buttonPauseYes", "buttonPauseNo" };
		for (int i = 0; i < names.Length; i++) {
			GameObject holder = Obj(names[i], i < 3 ? gui.pauseMenuNormal : gui.pauseMenuConfirmation);
			holder.transform.position = new Vector3(1000 - 4 + i * 2, 0, 0);
			GameObject button = Collider("collider", holder, Vector3.zero);
			button.tag = "Button";
			Scene.Fill(button.AddComponent<Button>());
			run.buttons[names[i]] = button;
		}
		// Finn on the pause menu: his health skin, his gear and his weapon.
		FinnPauseAnim finn = run.finnPause = Obj("finnPause", pauseMenu).AddComponent<FinnPauseAnim>();
		finn.guiJunk = hud;
		finn.player = playerGo;
		finn.finnTextures = new Texture[] { new Texture2D(), new Texture2D(), new Texture2D() };
		finn.weapons = Objs("weapon", 9, Obj("weapons", finn.gameObject));
		ButtonManager buttonManager = Obj("buttonManager", pauseMenu).AddComponent<ButtonManager>();
		buttonManager.buttonCam = gui.pauseCam;
		pauseMenu.SetActive(false);

		// The quest generator and its monitor.
		GameObject questGo = Obj("questGenerator", root);
		questGo.SetActive(false);
		QuestGenerator quest = run.quest = questGo.AddComponent<QuestGenerator>();
		gui.questGenerator = questGo;
		env.questGenerator = questGo;
		quest.ground = ground;
		quest.hudGui = hud;
		quest.friendManager = friendsRoot;
		quest.arabicFix = gui.arabicFix;
		quest.monitorCam = Obj("monitorCam", Obj("monitor", questGo));
		quest.monitorCam.AddComponent<NoiseEffect>();
		quest.spinnyBoards = Objs("spinnyBoard", 5, Obj("spinnyBoards", questGo));
		// The five quest names, each on its board: chase, collect, deliver, rescue, showdown.
		int[] questTypes = { 2, 1, 3, 4, 5 };
		quest.questTexts = new GameObject[5];
		for (int i = 0; i < 5; i++) {
			GameObject text = quest.questTexts[i] = Obj("questText" + i, quest.spinnyBoards[i]);
			OneOffString s = text.AddComponent<OneOffString>();
			s.category = OneOffString.categories.QUESTTYPES;
			s.index = questTypes[i];
		}
		quest.fireBacker = Objs("fireBacker", 2, questGo);
		quest.collectCount = Obj("collectCount", questGo);
		quest.weapons = Objs("weapon", 9, Obj("weapons", questGo));
		quest.showdownBosses = Objs("showdownBoss", 3, Obj("showdownBosses", questGo));
		quest.collectables = Objs("collectable", 5, Obj("collectables", questGo));
		quest.chaseMobs = Objs("chaseMob", 6, Obj("chaseMobs", questGo));
		quest.chaseFriends = Objs("chaseFriend", 5, Obj("chaseFriends", questGo));
		quest.deliveryFriends = Objs("deliveryFriend", 5, Obj("deliveryFriends", questGo));
		quest.capturedFriends = Objs("capturedFriend", 5, Obj("capturedFriends", questGo));
		quest.mobileBosses = Objs("mobileBoss", 3, Obj("mobileBosses", questGo));
		quest.dots = Objs("dot", 3, Obj("dots", questGo));
		quest.environmentsLeft = Objs("envLeft", 6, questGo);
		quest.environmentsRight = Objs("envRight", 6, questGo);
		quest.questCounterTxt = Obj("questCounterTxt", questGo);

		GameObject speedGo = Obj("speedUp", root);
		speedGo.SetActive(false);
		SpeedUp speedUp = run.speedUp = speedGo.AddComponent<SpeedUp>();
		speedUp.speedTxt = Obj("speedTxt", speedGo);
		speedUp.questGenerator = questGo;
		quest.speedUpObj = speedGo;

		foreach (MonoBehaviour b in root.GetComponentsInChildren<MonoBehaviour>(true)) Scene.Fill(b);
		return run;
	}

	/// <summary>Enables the generator and runs the roll's frames until it has hidden itself.</summary>
	internal static void Roll(Run run) {
		run.quest.gameObject.SetActive(true);
		Assert.True(Scene.RunUntil(() => !run.quest.gameObject.activeSelf && !run.speedUp.gameObject.activeSelf, 12f));
		Host.Run(1.5f);
	}

	/// <summary>The quest name's index in Strings, in the enum's order (as the pause menu names them).</summary>
	internal static int QuestName(Globals.gameModes mode) {
		return new[] { 5, 4, 1, 2, 3 }[(int)mode];
	}

	static GameObject Shown(Run run) {
		return run.quest.spinnyBoards[4].transform.GetChild(0).gameObject;
	}

	/// <summary>A chase as the ground starts it: its timer sits in the chase and counts from the enable.</summary>
	static Timer Chase(GameObject parent, float seconds) {
		GameObject chase = Obj("chaseMob", parent);
		chase.SetActive(false);
		Timer timer = Obj("timer", chase).AddComponent<Timer>();
		timer.startSeconds = seconds;
		timer.dangerzone = 2;
		Scene.Fill(timer).secondObj.transform.localScale = Vector3.one * 2;
		return timer;
	}

	[Fact]
	public void EnablingTheGeneratorRollsAQuestAndAChaseThatRunsOutEndsTheRun() {
		Scene.Reset();
		Globals.language = Globals.languages.FRENCH;
		Run run = Layout();
		run.root.SetActive(true);
		Host.Frame();
		Globals.nextChaseMob = Globals.nextFriend = Globals.deliverToFriend = Globals.collectType = Globals.collectAmount = -1;

		Roll(run);

		Assert.Empty(Host.errors);
		Globals.gameModes mode = Globals.gameMode;
		Assert.NotEqual(Globals.gameModes.HERO, mode);
		Assert.Contains(mode, new[] { Globals.gameModes.CHASE, Globals.gameModes.COLLECT, Globals.gameModes.DELIVER });
		if (mode == Globals.gameModes.CHASE) {
			Assert.InRange(Globals.nextChaseMob, 0, 5);
			Assert.InRange(Globals.nextFriend, 1, 5);
		}
		else if (mode == Globals.gameModes.COLLECT) {
			Assert.InRange(Globals.collectType, 0, 4);
			Assert.InRange(Globals.collectAmount, 6, 8);
		}
		else {
			Assert.InRange(Globals.nextFriend, 1, 5);
			Assert.InRange(Globals.deliverToFriend, 1, 5);
			Assert.NotEqual(Globals.nextFriend, Globals.deliverToFriend);
		}
		Assert.Equal(StringsFR.questTypes[QuestName(mode)], Shown(run).GetComponent<EasyFontTextMesh>().Text);
		Assert.Equal(StringsFR.miscMenu[28] + " 1", run.quest.questCounterTxt.GetComponent<TextMesh>().text);
		Assert.True(run.gui.pause.transform.parent.gameObject.activeSelf);
		// The HUD has slid back in: hearts at the left edge, the pause button at the right.
		float edge = 2.6f * Screen.width / Screen.height;
		Assert.InRange(Vector3.Distance(new Vector3(-edge, 0, 0), run.gui.hearts[0].transform.parent.localPosition), 0f, 0.01f);
		Assert.InRange(Vector3.Distance(new Vector3(edge, 3, 0), run.gui.pause.transform.parent.localPosition), 0f, 0.01f);

		// The chase's timer runs out: the loser screen, then the results end the run.
		int ended = 0;
		EventRouter.Subscribe(Globals.eventTypes.SLOWMUSIC, e => ended++);
		Timer timer = Chase(run.root, 3);
		timer.transform.parent.gameObject.SetActive(true);
		Host.Run(3.2f);
		Assert.Equal("[Out of Time]", run.sceneMissingText.GetComponent<TextMesh>().text);
		Host.Run(2.1f);
		Assert.Equal(1, ended);
		Assert.True(run.resultsScreen.activeSelf);

		// A second chase in the same session times out too.
		timer.transform.parent.gameObject.SetActive(false);
		run.sceneMissingText.GetComponent<TextMesh>().text = "";
		timer.transform.parent.gameObject.SetActive(true);
		Assert.Equal("3", timer.secondObj.GetComponent<EasyFontTextMesh>().Text);
		Host.Run(5.5f);
		Assert.Equal("[Out of Time]", run.sceneMissingText.GetComponent<TextMesh>().text);
		Assert.Equal(2, ended);
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void EveryFourthQuestTheSpeedUpRunsItsLabelAndRaisesTheSpeedFirst() {
		Scene.Reset();
		Globals.levelType = 1;
		Globals.questsCleared = 4;
		int music = 0;
		EventRouter.Subscribe(Globals.eventTypes.SPEEDMUSIC, e => music++);
		Run run = Layout();
		run.root.SetActive(true);
		Host.Frame();
		float labelY = run.speedUp.speedTxt.transform.localPosition.y;

		run.quest.gameObject.SetActive(true);
		Assert.False(run.quest.gameObject.activeSelf);
		Assert.True(run.speedUp.gameObject.activeSelf);
		Assert.Equal(1, Globals.speedupCount);
		Assert.Equal(1.1f, Globals.workingTimeScale, 4);
		Assert.Equal(1.1f, Time.timeScale, 4);
		Assert.Equal(1, music);

		// The label flies off, and only then is the generator handed back, which rolls the quest.
		Assert.True(Scene.RunUntil(() => run.quest.gameObject.activeSelf, 3f));
		Assert.Equal(labelY + 5, run.speedUp.speedTxt.transform.localPosition.y, 2);
		Assert.False(run.speedUp.gameObject.activeSelf);
		Assert.Contains(Globals.gameMode, new[] { Globals.gameModes.CHASE, Globals.gameModes.COLLECT, Globals.gameModes.DELIVER, Globals.gameModes.HERO });
		Assert.Equal(1.1f, Time.timeScale, 4);
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void TheFourQuestsComeOnceEachTheFirstNeverARescueAndEveryFifthIsAShowdown() {
		Scene.Reset();
		Globals.levelType = 1;
		Run run = Layout();
		run.root.SetActive(true);
		Host.Frame();

		List<Globals.gameModes> drawn = new List<Globals.gameModes>();
		for (int i = 0; i < 4; i++) {
			Globals.questsCleared = i;
			Roll(run);
			drawn.Add(Globals.gameMode);
			Assert.Equal(StringsEN.questTypes[QuestName(Globals.gameMode)], Shown(run).GetComponent<EasyFontTextMesh>().Text);
		}
		Assert.NotEqual(Globals.gameModes.HERO, drawn[0]);
		Assert.Equal(4, new HashSet<Globals.gameModes>(drawn).Count);
		Assert.DoesNotContain(Globals.gameModes.SHOWDOWN, drawn);

		// In the mashup the fifth quest is a showdown against a boss of the three, with a weapon.
		Globals.levelType = 3;
		Globals.allowShowdown = true;
		Globals.questsCleared = 4;
		Roll(run);
		Assert.Equal(Globals.gameModes.SHOWDOWN, Globals.gameMode);
		Assert.InRange(Globals.showdownBoss, 0, 2);
		Assert.InRange(Globals.nextWeapon, 0, 8);
		Assert.Equal(StringsEN.questTypes[5], Shown(run).GetComponent<EasyFontTextMesh>().Text);
		Assert.Equal(StringsEN.miscMenu[28] + " 5", run.quest.questCounterTxt.GetComponent<TextMesh>().text);
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void ANewChaseTimerStartsCalmAtItsOwnScale() {
		Scene.Reset();
		Run run = Layout();
		run.root.SetActive(true);
		Timer timer = Chase(run.root, 3);
		GameObject chase = timer.transform.parent.gameObject;
		chase.SetActive(true);
		Host.Run(1.6f);
		Assert.NotEqual(Vector3.one * 2, timer.secondObj.transform.localScale);

		// The chase is cleared during the pulse; the next one starts from the display's own scale.
		chase.SetActive(false);
		chase.SetActive(true);
		Assert.Equal(Vector3.one * 2, timer.secondObj.transform.localScale);
		Assert.Equal("3", timer.secondObj.GetComponent<EasyFontTextMesh>().Text);
		Host.Frame();
		Assert.Equal(Vector3.one * 2, timer.secondObj.transform.localScale);
	}

	[Fact]
	public void ACollectQuestCompletesOnceAtItsTarget() {
		Scene.Reset();
		Run run = Layout();
		run.root.SetActive(true);
		Host.Frame();
		int cleared = 0, completed = 0;
		EventRouter.Subscribe(Globals.eventTypes.CLEARALLENEMIES, e => cleared++);
		EventRouter.Subscribe(Globals.eventTypes.QUESTCOMPLETED, e => completed += cleared);
		Globals.gameMode = Globals.gameModes.COLLECT;
		Globals.collectType = 3;
		Globals.collectAmount = 6;

		// The ground's transition turns on the quest's HUD: the counter of the rolled collectable.
		EventRouter.Publish(Globals.eventTypes.ENABLEQUESTHUD, null);
		Assert.True(run.counter.gameObject.activeSelf);
		Assert.Equal("6", run.counter.denominatorText.GetComponent<EasyFontTextMesh>().Text);
		for (int i = 0; i < 5; i++) Assert.Equal(i == 3, run.counter.collectableIcons[i].activeSelf);
		Host.Frame();

		for (int i = 0; i < 5; i++) run.counter.CollectableGET();
		Assert.Equal(0, cleared);
		Assert.Equal("5", run.counter.numberatorText.GetComponent<EasyFontTextMesh>().Text);
		run.counter.CollectableGET();
		run.counter.CollectableGET();
		Assert.Equal(1, cleared);
		Assert.Equal(1, completed);
		Assert.Equal("6", run.counter.numberatorText.GetComponent<EasyFontTextMesh>().Text);
		Assert.True(run.gui.questCompletedRoot.activeSelf);
		Host.Frames(30);
		Assert.Empty(Host.errors);
	}
}
