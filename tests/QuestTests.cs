/*
 * Lays out a whole run under one inactive root and drives the quest roll and what follows it.
 * Layout builds the cameras, HUD, pause menu, player, ground, quest generator and speed-up, and
 * returns their handles in a Run; PauseTests uses these handles too. Roll enables the generator
 * and waits until both the generator and the speed-up have hidden themselves. Each test sets
 * Globals before activating the root or the generator, then asserts on the rolled mode, the texts
 * shown, time scale and events counted through EventRouter. Timers are built by Chase and started
 * by enabling their chase object.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The quest roll: QuestGenerator draws the next quest on the monitor, SpeedUp raises the speed every
// few quests, GUIManager brings the HUD back, Timer counts a chase down and ends the run at zero.
public class QuestTests {
	/// <summary>The objects of a run that the quest, HUD and pause scripts reach.</summary>
	internal class Run {
		/// <summary>
		/// Handles filled by Layout. The root starts inactive.
		/// </summary>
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
		/// <summary>
		/// Keyed by the pause button names. Each value is the tagged collider child that gets
		/// tapped, not the named holder.
		/// </summary>
		public Dictionary<string, GameObject> buttons = new Dictionary<string, GameObject>();
	}

	/// <summary>
	/// An orthographic camera at (x, 0, -10). The GUI, pause and background cameras use x 0, 1000
	/// and 2000, so each looks at its own region.
	/// </summary>
	static Camera Cam(string name, GameObject parent, float x) {
		GameObject go = Scene.Child(parent, name);
		go.transform.position = new Vector3(x, 0, -10);
		Camera c = go.AddComponent<Camera>();
		c.orthographic = true;
		return c;
	}

	/// <summary>
	/// A child with a BoxCollider at the given local position, used for tap targets.
	/// </summary>
	static GameObject Collider(string name, GameObject parent, Vector3 localPos) {
		GameObject go = Scene.Child(parent, name);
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
		// The root is made inactive before anything is added, so Awake and OnEnable of the scripts
		// below wait until a test activates it.
		root.SetActive(false);

		GameObject mainCam = Scene.Child(root, "Main Camera");
		mainCam.tag = "MainCamera";
		mainCam.AddComponent<Camera>();
		mainCam.AddComponent<AudioLowPassFilter>();
		mainCam.AddComponent<AudioListener>();
		mainCam.AddComponent<AudioChorusFilter>();
		CameraManager cams = mainCam.AddComponent<CameraManager>();
		cams.cage = Scene.Child(Scene.Child(root, "cageRoot"), "cage");
		run.sceneMissingText = cams.sceneMissingText = Scene.Child(root, "sceneMissingText");

		GameObject playerGo = Scene.Child(root, "player");
		PlayerMove player = run.player = playerGo.AddComponent<PlayerMove>();
		player.enabled = false;
		player.bgCam = Cam("bgCam", root, 2000).gameObject;
		run.resultsScreen = player.resultsScreen = Scene.Child(root, "results");
		run.resultsScreen.SetActive(false);
		player.grafix = Scene.Child(Scene.Child(playerGo, "model"), "grafix");
		player.jakesuitMeter = Scene.Child(root, "jakesuitMeter");
		player.jakesuitMeter.SetActive(false);
		player.juggleFeedback = Scene.Child(root, "juggleFeedback");
		player.juggleFeedback.AddComponent<JuggleFeedback>();
		cams.player = playerGo;

		GameObject ground = Scene.Child(root, "ground");
		EnvironmentTransition env = ground.AddComponent<EnvironmentTransition>();
		env.enabled = false;
		env.bosses = Scene.Children(root, "boss", 3);
		env.indoorTransitionObjects = Scene.Children(root, "indoorTransition", 3);
		SpawnBaddies spawn = ground.AddComponent<SpawnBaddies>();
		spawn.enabled = false;
		DifficultyColorChanger difficulty = ground.AddComponent<DifficultyColorChanger>();
		difficulty.enabled = false;
		difficulty.finnCam = Scene.Child(root, "finnCam");
		difficulty.finnCam.AddComponent<SimplePixelizer>();
		difficulty.musicManager = Scene.Child(root, "musicManager");
		// Two music channels. The pause test reads the pitch of channels[0].
		difficulty.musicManager.AddComponent<MusicManager>().channels = Scene.Children(difficulty.musicManager, "channel", 2);

		// The HUD.
		GameObject hud = Scene.Child(root, "guiJunk");
		GUIManager gui = run.gui = hud.AddComponent<GUIManager>();
		gui.player = playerGo;
		gui.ground = ground;
		gui.gameRoot = root;
		gui.fadeManager = Scene.Child(root, "fadeManager");
		gui.fadeManager.AddComponent<FadeManager>();
		gui.ffButton = Scene.Child(hud, "ffButton");
		gui.ffButton.SetActive(false);
		run.guiCam = Cam("guiCam", root, 0);
		gui.guiCam = run.guiCam.gameObject;
		// The five hearts sit under a "hearts" holder. The first test checks that holder's
		// position through hearts[0].transform.parent.
		gui.hearts = Scene.Children(Scene.Child(hud, "hearts"), "heart", 5);
		gui.mtHearts = Scene.Children(hud, "mtHeart", 5);
		GameObject pauseRoot = Scene.Child(hud, "pauseRoot");
		// The pause root is at local y 3. After the HUD slides back in, the first test expects it
		// at (edge, 3, 0).
		pauseRoot.transform.localPosition = new Vector3(0, 3, 0);
		gui.pause = Scene.Child(pauseRoot, "pause");
		run.pauseCollider = Collider("pauseCollider", gui.pause, Vector3.zero);
		GameObject questRoot = Scene.Child(hud, "questSpecificRoot");
		gui.distanceMeter = Scene.Child(questRoot, "distanceMeter");
		gui.timer = Scene.Child(questRoot, "timer");
		GameObject controls = Scene.Child(hud, "controls");
		gui.tiltControlsRoot = Scene.Child(controls, "tiltControls");
		gui.touchControlsRoot = Scene.Child(controls, "touchControls");
		GameObject collectables = Scene.Child(hud, "collectables");
		gui.collectableTypes = Scene.Children(Scene.Child(collectables, "rootMarker"), "collectableType", 5);
		run.counter = collectables.AddComponent<CollectableCounter>();
		run.counter.collectableIcons = gui.collectableTypes;
		// The counter starts inactive. In the collect test, ENABLEQUESTHUD turns it on.
		collectables.SetActive(false);
		GameObject friendsRoot = Scene.Child(hud, "friendsRoot");
		run.friends = friendsRoot.AddComponent<FriendAttackManager>();
		run.friends.guiJunk = hud;
		run.friends.player = playerGo;
		gui.friendFrames = Scene.Children(friendsRoot, "friendFrame", 3);
		gui.friends = Scene.Children(hud, "friend", 9);
		gui.arabicFix = Scene.Child(root, "arabicFix");
		gui.arabicFix.AddComponent<ArabicFix>().root = root;
		gui.cheevos = Scene.Child(root, "cheevos");
		gui.cheevos.AddComponent<CheevosManager>();
		spawn.friendsManager = friendsRoot;
		player.guiJunk = hud;
		player.friendManager = friendsRoot;
		cams.guiManager = hud;

		// The pause menu: its buttons are "Button"-tagged colliders under objects named after them.
		GameObject pauseMenu = gui.pauseMenu = Scene.Child(root, "pauseMenu");
		run.pauseCam = Cam("pauseCam", pauseMenu, 1000);
		gui.pauseCam = run.pauseCam.gameObject;
		gui.pauseMenuNormal = Scene.Child(pauseMenu, "pauseMenuNormal");
		gui.pauseMenuConfirmation = Scene.Child(pauseMenu, "pauseMenuConfirmation");
		// The first three names go under the normal menu and the last two under the confirmation
		// (i < 3). The holders' x is 996 + 2i (996, 998, 1000, 1002, 1004), which is around the
		// pause camera at 1000.
		string[] names = { "buttonPauseResume", "buttonPauseQuit", "buttonPauseSuspend", "buttonPauseYes", "buttonPauseNo" };
		for (int i = 0; i < names.Length; i++) {
			GameObject holder = Scene.Child(i < 3 ? gui.pauseMenuNormal : gui.pauseMenuConfirmation, names[i]);
			holder.transform.position = new Vector3(1000 - 4 + i * 2, 0, 0);
			GameObject button = Collider("collider", holder, Vector3.zero);
			button.tag = "Button";
			Scene.Fill(button.AddComponent<Button>());
			run.buttons[names[i]] = button;
		}
		// Finn on the pause menu: his health skin, his gear and his weapon.
		FinnPauseAnim finn = run.finnPause = Scene.Child(pauseMenu, "finnPause").AddComponent<FinnPauseAnim>();
		finn.guiJunk = hud;
		finn.player = playerGo;
		// Three textures. The pause test expects texture 1 after a single lost heart.
		finn.finnTextures = new Texture[] { new Texture2D(), new Texture2D(), new Texture2D() };
		finn.weapons = Scene.Children(Scene.Child(finn.gameObject, "weapons"), "weapon", 9);
		ButtonManager buttonManager = Scene.Child(pauseMenu, "buttonManager").AddComponent<ButtonManager>();
		buttonManager.buttonCam = gui.pauseCam;
		// The pause menu stays hidden until the game is paused.
		pauseMenu.SetActive(false);

		// The quest generator and its monitor.
		GameObject questGo = Scene.Child(root, "questGenerator");
		// The generator starts inactive. Enabling it is what starts a roll, which is how Roll uses
		// it.
		questGo.SetActive(false);
		QuestGenerator quest = run.quest = questGo.AddComponent<QuestGenerator>();
		gui.questGenerator = questGo;
		env.questGenerator = questGo;
		quest.ground = ground;
		quest.hudGui = hud;
		quest.friendManager = friendsRoot;
		quest.arabicFix = gui.arabicFix;
		quest.monitorCam = Scene.Child(Scene.Child(questGo, "monitor"), "monitorCam");
		quest.monitorCam.AddComponent<NoiseEffect>();
		quest.spinnyBoards = Scene.Children(Scene.Child(questGo, "spinnyBoards"), "spinnyBoard", 5);
		// The five quest names, each on its board: chase, collect, deliver, rescue, showdown.
		int[] questTypes = { 2, 1, 3, 4, 5 };
		quest.questTexts = new GameObject[5];
		for (int i = 0; i < 5; i++) {
			GameObject text = quest.questTexts[i] = Scene.Child(quest.spinnyBoards[i], "questText" + i);
			OneOffString s = text.AddComponent<OneOffString>();
			s.category = OneOffString.categories.QUESTTYPES;
			s.index = questTypes[i];
		}
		quest.fireBacker = Scene.Children(questGo, "fireBacker", 2);
		quest.collectCount = Scene.Child(questGo, "collectCount");
		quest.weapons = Scene.Children(Scene.Child(questGo, "weapons"), "weapon", 9);
		quest.showdownBosses = Scene.Children(Scene.Child(questGo, "showdownBosses"), "showdownBoss", 3);
		quest.collectables = Scene.Children(Scene.Child(questGo, "collectables"), "collectable", 5);
		quest.chaseMobs = Scene.Children(Scene.Child(questGo, "chaseMobs"), "chaseMob", 6);
		quest.chaseFriends = Scene.Children(Scene.Child(questGo, "chaseFriends"), "chaseFriend", 5);
		quest.deliveryFriends = Scene.Children(Scene.Child(questGo, "deliveryFriends"), "deliveryFriend", 5);
		quest.capturedFriends = Scene.Children(Scene.Child(questGo, "capturedFriends"), "capturedFriend", 5);
		quest.mobileBosses = Scene.Children(Scene.Child(questGo, "mobileBosses"), "mobileBoss", 3);
		quest.dots = Scene.Children(Scene.Child(questGo, "dots"), "dot", 3);
		quest.environmentsLeft = Scene.Children(questGo, "envLeft", 6);
		quest.environmentsRight = Scene.Children(questGo, "envRight", 6);
		quest.questCounterTxt = Scene.Child(questGo, "questCounterTxt");

		GameObject speedGo = Scene.Child(root, "speedUp");
		// The speed-up starts inactive. The generator reaches it through speedUpObj.
		speedGo.SetActive(false);
		SpeedUp speedUp = run.speedUp = speedGo.AddComponent<SpeedUp>();
		speedUp.speedTxt = Scene.Child(speedGo, "speedTxt");
		speedUp.questGenerator = questGo;
		quest.speedUpObj = speedGo;

		// The true argument also takes scripts on inactive objects, so every script under the root
		// is filled, including the pause menu, the generator and the speed-up.
		foreach (MonoBehaviour b in root.GetComponentsInChildren<MonoBehaviour>(true)) Scene.Fill(b);
		return run;
	}

	/// <summary>Enables the generator and runs the roll's frames until it has hidden itself.</summary>
	internal static void Roll(Run run) {
		// The wait ends only when the generator and the speed-up are both inactive, within 12 s.
		// That covers rolls where the speed-up runs first, every fourth quest. A further 1.5 s is
		// then run.
		run.quest.gameObject.SetActive(true);
		Assert.True(Scene.RunUntil(() => !run.quest.gameObject.activeSelf && !run.speedUp.gameObject.activeSelf, 12f));
		Host.Run(1.5f);
	}

	/// <summary>The quest name's index in Strings, in the enum's order (as the pause menu names them).</summary>
	internal static int QuestName(Globals.gameModes mode) {
		// Indexed by the enum's ordinal, so it covers ordinals 0 to 4. For example, ordinal 0
		// gives string index 5.
		return new[] { 5, 4, 1, 2, 3 }[(int)mode];
	}

	static GameObject Shown(Run run) {
		// The first child of the fifth board, created as questText4.
		return run.quest.spinnyBoards[4].transform.GetChild(0).gameObject;
	}

	/// <summary>A chase as the ground starts it: its timer sits in the chase and counts from the enable.</summary>
	static Timer Chase(GameObject parent, float seconds) {
		// The chase starts inactive, so the timer's enable-time start waits until the test turns
		// the chase on. The display's scale is set to 2, so a test can see whether it returns to
		// that scale.
		GameObject chase = Scene.Child(parent, "chaseMob");
		chase.SetActive(false);
		Timer timer = Scene.Child(chase, "timer").AddComponent<Timer>();
		timer.startSeconds = seconds;
		timer.dangerzone = 2;
		Scene.Fill(timer).secondObj.transform.localScale = Vector3.one * 2;
		return timer;
	}

	[Fact]
	public void EnablingTheGeneratorRollsAQuestAndAChaseThatRunsOutEndsTheRun() {
		Scene.Reset();
		// With French selected, the quest name and the counter are checked against StringsFR.
		Globals.language = Globals.languages.FRENCH;
		Run run = Layout();
		run.root.SetActive(true);
		Host.Frame();
		// The quest values are set to -1, so the range checks below prove the roll wrote them.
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
		// With no quests cleared, the counter reads miscMenu[28] followed by " 1".
		Assert.Equal(StringsFR.miscMenu[28] + " 1", run.quest.questCounterTxt.GetComponent<TextMesh>().text);
		Assert.True(run.gui.pause.transform.parent.gameObject.activeSelf);
		// The HUD has slid back in: hearts at the left edge, the pause button at the right.
		float edge = 2.6f * Screen.width / Screen.height;
		Assert.InRange(Vector3.Distance(new Vector3(-edge, 0, 0), run.gui.hearts[0].transform.parent.localPosition), 0f, 0.01f);
		Assert.InRange(Vector3.Distance(new Vector3(edge, 3, 0), run.gui.pause.transform.parent.localPosition), 0f, 0.01f);

		// The chase's timer runs out: the loser screen, then the results end the run.
		int ended = 0;
		// Counts SLOWMUSIC events, which the test takes as the end of the run.
		EventRouter.Subscribe(Globals.eventTypes.SLOWMUSIC, e => ended++);
		Timer timer = Chase(run.root, 3);
		timer.transform.parent.gameObject.SetActive(true);
		// A 3 s timer has run out by 3.2 s and shows the out-of-time text. By a further 2.1 s the
		// run has ended once and the results screen is on.
		Host.Run(3.2f);
		Assert.Equal("[Out of Time]", run.sceneMissingText.GetComponent<TextMesh>().text);
		Host.Run(2.1f);
		Assert.Equal(1, ended);
		Assert.True(run.resultsScreen.activeSelf);

		// A second chase in the same session times out too.
		timer.transform.parent.gameObject.SetActive(false);
		// The text is cleared so the second time-out can be seen. Re-enabling the chase shows "3"
		// again at once.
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
		// Four quests cleared on level type 1 makes this roll a speed-up. Within SetActive the
		// generator hides itself, the speed-up shows, the count becomes 1, time scale becomes 1.1
		// and SPEEDMUSIC is published once.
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
		// Rolls with 0 to 3 quests cleared. The checks after the loop need four different modes, a
		// first roll that is not HERO, and no SHOWDOWN among them.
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
		// By 1.6 s the display's scale has moved off 2.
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
		// Adding the current cleared count means completed reaches 1 only if CLEARALLENEMIES was
		// published before QUESTCOMPLETED.
		EventRouter.Subscribe(Globals.eventTypes.QUESTCOMPLETED, e => completed += cleared);
		Globals.gameMode = Globals.gameModes.COLLECT;
		Globals.collectType = 3;
		Globals.collectAmount = 6;

		// The ground's transition turns on the quest's HUD: the counter of the rolled collectable.
		EventRouter.Publish(Globals.eventTypes.ENABLEQUESTHUD, null);
		Assert.True(run.counter.gameObject.activeSelf);
		Assert.Equal("6", run.counter.denominatorText.GetComponent<EasyFontTextMesh>().Text);
		// Only the icon of collect type 3 is on.
		for (int i = 0; i < 5; i++) Assert.Equal(i == 3, run.counter.collectableIcons[i].activeSelf);
		Host.Frame();

		// Five pickups out of 6 clear nothing. The sixth completes the quest; the seventh leaves
		// the count at 6 and does not publish again.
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
