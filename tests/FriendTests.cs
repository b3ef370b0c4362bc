using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// Friends: the chase with a friend running ahead of a mob, the rescue's high five that adds the
// friend, and the friend attacks called with the friend button.
public class FriendTests {
	class Game {
		public CameraManager cam;
		public PlayerMove player;
		public GUIManager gui;
		public FriendAttackManager friends;
		public GameObject ground;
	}

	/// <summary>Fills every empty array of the script with n blank entries.</summary>
	static void Arrays(MonoBehaviour script, int n) {
		foreach (FieldInfo f in script.GetType().GetFields()) {
			if (!f.FieldType.IsArray || ((System.Array)f.GetValue(script) ?? new int[0]).Length > 0) continue;
			System.Type t = f.FieldType.GetElementType();
			System.Array a = System.Array.CreateInstance(t, n);
			for (int i = 0; i < n; i++) {
				if (t == typeof(GameObject)) a.SetValue(Scene.Blank(f.Name + i), i);
				else if (typeof(Component).IsAssignableFrom(t) && !typeof(MonoBehaviour).IsAssignableFrom(t)) {
					GameObject go = Scene.Blank(f.Name + i);
					object c = typeof(GameObject).GetMethod("GetComponent", System.Type.EmptyTypes).MakeGenericMethod(t).Invoke(go, null);
					a.SetValue(c ?? typeof(GameObject).GetMethod("AddComponent", System.Type.EmptyTypes).MakeGenericMethod(t).Invoke(go, null), i);
				}
				else if (typeof(Object).IsAssignableFrom(t) && !t.IsAbstract && !typeof(Component).IsAssignableFrom(t)) {
					Object o = (Object)System.Activator.CreateInstance(t, true);
					o.name = f.Name + i;
					a.SetValue(o, i);
				}
			}
			f.SetValue(script, a);
		}
	}

	/// <summary>A script the scene holds on an object that is not switched on during the test.</summary>
	static T Held<T>(string name) where T : MonoBehaviour {
		GameObject go = Scene.Blank(name);
		go.SetActive(false);
		T script = go.AddComponent<T>();
		Arrays(script, 12);
		return Scene.Fill(script);
	}

	/// <summary>The game's running scene: main camera, ground, HUD, friend manager and the player.</summary>
	static Game Run() {
		Game g = new Game();
		g.cam = Scene.Add<CameraManager>("Main Camera");
		g.cam.gameObject.tag = "MainCamera";
		g.cam.gameObject.AddComponent<Camera>();
		g.cam.gameObject.AddComponent<AudioListener>();
		g.cam.cage = Scene.Blank("cage");
		g.cam.cage.transform.parent = new GameObject("cageRoot").transform;
		Arrays(g.cam, 12);
		GameObject friendsRoot = new GameObject("highfiveFriends");
		foreach (GameObject f in g.cam.highfiveFriends) {
			f.transform.parent = friendsRoot.transform;
			f.SetActive(false);
		}

		// The ground, and below the voice and the meters, stay switched off: their own frames would
		// run the whole level; the player and the camera only call into them.
		g.ground = Scene.Blank("ground");
		g.ground.SetActive(false);
		g.ground.transform.position = new Vector3(0, -14f, 0);
		foreach (MonoBehaviour m in new MonoBehaviour[] { g.ground.AddComponent<GroundRotate>(), g.ground.AddComponent<SpawnBaddies>(), g.ground.AddComponent<EnvironmentTransition>(), g.ground.AddComponent<DifficultyColorChanger>() }) {
			Arrays(m, 12);
			Scene.Fill(m);
		}

		g.gui = Scene.Add<GUIManager>("guiJunk");
		Timer timer = Scene.Add<Timer>("timer");
		g.gui.timer = timer.gameObject;
		Scene.Start(timer);
		g.friends = Scene.Add<FriendAttackManager>("friendsRoot");
		g.friends.guiJunk = g.gui.gameObject;
		Arrays(g.gui, 12);
		Scene.Fill(g.gui);
		foreach (GameObject f in g.gui.friendFrames) f.transform.parent = g.friends.transform;
		foreach (GameObject h in g.gui.hearts) h.transform.parent = g.gui.transform;
		GameObject collectables = new GameObject("collectables");
		collectables.transform.parent = g.gui.transform;
		foreach (GameObject c in g.gui.collectableTypes) c.transform.parent = collectables.transform;
		foreach (GameObject o in new GameObject[] { g.gui.pause, g.gui.distanceMeter, g.gui.tiltControlsRoot }) o.transform.parent = g.gui.transform;

		g.player = Scene.Add<PlayerMove>("player");
		g.player.bgCam = Scene.Blank("bgCam");
		g.player.bgCam.AddComponent<Camera>();
		g.player.guiJunk = g.gui.gameObject;
		g.player.ground = g.ground;
		g.player.friendManager = g.friends.gameObject;
		g.player.voice = Held<FinnVoice>("voice").gameObject;
		g.player.juggleFeedback = Held<JuggleFeedback>("juggleFeedback").gameObject;
		g.player.cheevos = Held<CheevosManager>("cheevos").gameObject;
		g.player.jakesuitMeter = Held<JakesuitMeter>("jakesuitMeter").gameObject;
		g.player.tutorialJunk = Held<Tutorial>("tutorialJunk").gameObject;
		g.player.powerupFlamboShield = Held<FlamboShield>("flamboShield").gameObject;
		g.player.grafix = Scene.Blank("grafix");
		GameObject finn = new GameObject("finn");
		finn.transform.parent = g.player.transform;
		g.player.grafix.transform.parent = finn.transform;
		Arrays(g.player, 12);
		g.friends.player = g.player.gameObject;
		g.cam.player = g.player.gameObject;
		g.cam.ground = g.ground;
		g.cam.guiManager = g.gui.gameObject;
		g.cam.bgCam = g.player.bgCam;
		g.gui.cheevos = g.player.cheevos;

		Scene.Start(g.cam);
		Scene.Start(g.gui);
		Scene.Start(g.friends);
		Scene.Start(g.player);
		return g;
	}

	/// <summary>The chase as the quest lays it out: the friends to rescue and the mobs, each a row of monsters.</summary>
	static ChasedFriend Chase(Game g, int mobGuys) {
		ChasedFriend chase = Scene.Add<ChasedFriend>("chaseVictim");
		chase.ground = g.ground.transform;
		chase.player = g.player.gameObject;
		chase.guiJunk = g.gui.gameObject;
		chase.timer = g.gui.timer;
		GameObject victimRoot = new GameObject("victimRoot");
		victimRoot.transform.parent = chase.transform;
		chase.victims = Scene.Children(victimRoot, "victim", 6);
		chase.mobs = Scene.Children(chase.gameObject, "mob", 2);
		foreach (GameObject mob in chase.mobs) {
			for (int i = 0; i < mobGuys; i++) {
				GameObject guy = Scene.Blank(mob.name + "guy" + i);
				guy.SetActive(false);
				guy.transform.parent = mob.transform;
				Obstacle o = guy.AddComponent<Obstacle>();
				o.chaseRoot = chase.gameObject;
				o.motherEarth = mob.transform;
				Scene.Fill(o);
			}
		}
		return Scene.Start(chase);
	}

	static float Ahead(GameObject go) {
		return go.transform.position.z - go.transform.position.y;
	}

	[Fact]
	public void AChaseIsClearedAndAFriendAttacksAShowdownBoss() {
		Scene.Reset();
		Game g = Run();
		Host.Frame();
		int completed = 0, gallery = -1;
		EventRouter.Subscribe(Globals.eventTypes.QUESTCOMPLETED, e => completed++);
		EventRouter.Subscribe(Globals.eventTypes.GALLERYUNLOCK, e => gallery = (int)e.Data[0]);

		// The chase: Flame Princess runs ahead of a mob of three.
		Globals.gameMode = Globals.gameModes.CHASE;
		Globals.nextFriend = 1;
		Globals.nextChaseMob = 0;
		// The high five's backdrop and burst wait switched off till its impact shot.
		g.cam.highFiveBg.SetActive(false);
		g.cam.highFiveParticle.SetActive(false);
		ChasedFriend chase = Chase(g, 3);
		Host.Run(3f);
		GameObject friend = chase.victims[1];
		Assert.True(friend.activeInHierarchy);
		Assert.False(chase.victims[0].activeSelf);
		Obstacle[] mob = new Obstacle[3];
		for (int i = 0; i < 3; i++) {
			mob[i] = chase.mobs[0].transform.GetChild(i).GetComponent<Obstacle>();
			Assert.True(mob[i].gameObject.activeSelf);
			Assert.True(Ahead(friend) > Ahead(mob[i].gameObject) + 0.5f);
		}
		// Pulled back, the friend is pushed forward again, no further than the mob's distance (3*5+5).
		chase.PullBack(5);
		chase.PushForward(10);
		Assert.Equal(20f, Scene.Private<float>(chase, "targetZDist"));

		// Each monster of the mob is punched away; the last one clears the chase.
		foreach (Obstacle guy in mob) {
			guy.Break();
			Host.Run(0.5f);
		}
		Assert.Equal(0, completed);
		// Three seconds on, the chase is cleared with a high five; three more and the quest completes.
		Assert.True(Scene.RunUntil(() => g.cam.highfiveFriends[1].activeSelf, 3.1f));
		// The impact shot shows the burst's particles, played.
		Assert.True(Scene.RunUntil(() => g.cam.highFiveBg.activeSelf, 2f));
		Assert.True(g.cam.highFiveParticle.activeSelf);
		Assert.True(g.cam.highFiveParticle.particleSystem.isPlaying);
		Assert.False(g.gui.timer.activeSelf);
		Assert.Equal(0, completed);
		Assert.True(Scene.RunUntil(() => completed > 0, 3.1f));
		Assert.Equal(1, completed);
		Assert.True(Scene.RunUntil(() => gallery >= 0, 1f));
		Assert.Equal(2, gallery);
		Assert.Contains(1, g.friends.availableFriendAttacks);
		Assert.Empty(Host.errors);

		// The showdown: with Jake on the friend button, the friend button calls in the hammer.
		Globals.gameMode = Globals.gameModes.SHOWDOWN;
		Globals.questPhase = 3;
		Beast boss = Beast(out BossHealthMeter meter);
		g.friends.jakeVariations = new GameObject[] { Scene.Blank("stretchyJake"), Scene.Add<HammerJake>("hammerJake").gameObject };
		g.friends.jakeVariations[0].SetActive(false);
		HammerJake hammer = Scene.Fill(g.friends.jakeVariations[1].GetComponent<HammerJake>());
		hammer.player = g.player.gameObject;
		g.gui.AddFriendAbility(0);
		Host.Run(1f);
		int damage = 0, finished = 0;
		EventRouter.Subscribe(Globals.eventTypes.FRIENDATTACK, e => damage += (int)e.Data[0]);
		EventRouter.Subscribe(Globals.eventTypes.FRIENDATTACKFINISHED, e => finished++);

		Input.SetKey(KeyCode.LeftAlt, true);
		Host.Frame();
		Input.SetKey(KeyCode.LeftAlt, false);
		Assert.True(hammer.gameObject.activeSelf);
		Assert.Equal(new[] { 1 }, g.friends.availableFriendAttacks);
		Assert.True(Scene.RunUntil(() => finished > 0, 3f));
		Assert.Equal(3, damage);
		Assert.Equal(1, finished);
		Assert.False(hammer.gameObject.activeSelf);
		Host.Run(1f);
		Assert.Equal(1.65f * 9 / 12, meter.juiceHolder.transform.localScale.y, 3);
		// The friend buttons are back where the HUD holds them.
		Assert.Equal(Vector3.zero, g.friends.transform.localPosition);
		Assert.Empty(Host.errors);
	}

	static Beast Beast(out BossHealthMeter meter) {
		Beast beast = Scene.Add<Beast>("beast");
		beast.animator = beast.GetComponent<Animator>();
		beast.attackColliders = Scene.Children(null, "attackCollider", 4);
		beast.burrs = Scene.Children(null, "burr", 6);
		beast.suckingParticles = Scene.Children(null, "sucking", 2);
		meter = Scene.Add<BossHealthMeter>("bossMeter");
		beast.bossMeter = meter.gameObject;
		Scene.Start(meter);
		return Scene.Start(beast);
	}

	/// <summary>A monster of the level: an obstacle whose collider sits on a child tagged Obstacle.</summary>
	static Obstacle Monster(string name, Vector3 at, bool noStompy) {
		GameObject go = Scene.Blank(name);
		go.SetActive(false);
		Obstacle o = go.AddComponent<Obstacle>();
		o.noStompy = noStompy;
		GameObject hit = new GameObject("collider");
		hit.tag = "Obstacle";
		hit.AddComponent<BoxCollider>();
		hit.transform.parent = go.transform;
		o.colliders = new[] { hit };
		Scene.Fill(o);
		// A monster of the level, not one of a chase's mob, riding nothing.
		o.chaseRoot = null;
		o.motherEarth = null;
		go.transform.position = at;
		go.SetActive(true);
		return o;
	}

	[Fact]
	public void TheChasedFriendHopsOverMonstersAndBreaksTheStomplessOnes() {
		Scene.Reset();
		GameObject root = new GameObject("victimRoot");
		ChaseVictimCollider victim = Scene.Add<ChaseVictimCollider>("victim");
		victim.gameObject.AddComponent<BoxCollider>();
		victim.transform.parent = root.transform;
		Scene.Start(victim);
		Host.Frame();

		// Each monster in the way: one hop, half a unit up and back down, ready for the next.
		for (int n = 0; n < 2; n++) {
			Obstacle monster = Monster("monster" + n, new Vector3(0, 0, 0.5f), false);
			float top = 0;
			for (int i = 0; i < 90; i++) {
				Host.Frame();
				top = System.Math.Max(top, victim.transform.localPosition.y);
				if (i == 10) monster.transform.position = new Vector3(0, 0, 50);
			}
			Assert.Equal(0.5f, top, 2);
			Assert.Equal(0f, victim.transform.localPosition.y, 2);
			Assert.True(monster.colliders[0].activeSelf);
		}

		// A monster that cannot be stomped is broken instead, without a hop.
		Obstacle stompless = Monster("stompless", new Vector3(0, 0, 0.5f), true);
		Host.Run(1f);
		Assert.Equal(0f, victim.transform.localPosition.y, 2);
		Assert.False(stompless.colliders[0].activeSelf);
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void TheShowdownIntroWalksThePlayerBackToWhereItStarted() {
		Scene.Reset();
		Game g = Run();
		g.player.gameObject.AddComponent<BoxCollider>();
		Host.Frame();
		Globals.gameMode = Globals.gameModes.INTRO;
		GameObject trigger = new GameObject("eventTrigger");
		trigger.AddComponent<BoxCollider>();
		trigger.transform.position = new Vector3(0, 0, 5);
		Host.Frame();

		// The player runs into the event trigger: the opening shot steps it back and walks it forward.
		trigger.transform.position = g.player.transform.position;
		float furthest = float.MinValue, nearest = float.MaxValue;
		for (int i = 0; i < 85; i++) {
			Host.Frame();
			furthest = System.Math.Max(furthest, g.player.transform.position.z);
			nearest = System.Math.Min(nearest, g.player.transform.position.z);
		}
		Assert.True(nearest < -5f);
		Assert.InRange(furthest, -0.5f, 0.01f);
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void LumpySpacePrincessSassesEveryLineOnceARoundInAnyOrder() {
		Scene.Reset();
		GameObject cam = new GameObject("Main Camera");
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		LSP lsp = Scene.Add<LSP>("lsp");
		lsp.animator = lsp.GetComponent<Animator>();
		lsp.voice = Scene.Blank("voice");
		lsp.sassClips = new AudioClip[3];
		for (int i = 0; i < 3; i++) {
			lsp.sassClips[i] = Resources.Load("sass" + i, typeof(AudioClip)) as AudioClip;
			lsp.sassClips[i].length = 0.5f;
		}
		Scene.Start(lsp);

		// Lines are heard in rounds of three; the first line is not always the last of its round.
		List<int> heard = new List<int>();
		AudioClip playing = null;
		for (float t = 0; t < 15f; t += Host.frameTime) {
			Host.Frame();
			if (lsp.voice.audio.isPlaying && lsp.voice.audio.clip != playing) {
				playing = lsp.voice.audio.clip;
				heard.Add(System.Array.IndexOf(lsp.sassClips, playing));
			}
			else if (!lsp.voice.audio.isPlaying) playing = null;
		}
		Assert.True(heard.Count >= 9);
		bool firstNotLast = false;
		for (int r = 0; r + 3 <= heard.Count; r += 3) {
			Assert.Equal(new[] { 0, 1, 2 }, heard.GetRange(r, 3).OrderBy(x => x));
			if (heard[r + 2] != 0) firstNotLast = true;
		}
		Assert.True(firstNotLast);
		Assert.Empty(Host.errors);
	}

	/// <summary>The attack the scene holds in the friend's slot, with blank objects in the others.</summary>
	static void Slot(Game g, int friend, GameObject attack) {
		g.friends.friendAttacks = new GameObject[9];
		for (int i = 0; i < 9; i++) g.friends.friendAttacks[i] = Scene.Inactive("friendAttack" + i);
		g.friends.friendAttacks[friend] = attack;
	}

	/// <summary>The friend is added to the HUD and called in with the friend button.</summary>
	static void Call(Game g, int friend) {
		g.gui.AddFriendAbility(friend);
		Host.Run(1f);
		Scene.Press(KeyCode.LeftAlt);
	}

	static FlamePrincess Flame(Game g) {
		FlamePrincess fp = Scene.Add<FlamePrincess>("flamePrincess");
		fp.player = g.player.gameObject;
		fp.fireProjectiles = Scene.Children(null, "fireball", 4);
		foreach (GameObject f in fp.fireProjectiles) {
			f.SetActive(false);
			Scene.Fill(f.AddComponent<FriendlyFire>());
		}
		return Scene.Fill(fp);
	}

	static LadyRainicorn Lady(Game g) {
		LadyRainicorn lady = Scene.Add<LadyRainicorn>("ladyRainicorn");
		lady.player = g.player.gameObject;
		lady.bodyBits = Scene.Children(lady.gameObject, "body", 6);
		lady.localFinn = Scene.Child(lady.bodyBits[0], "localFinn");
		g.player.rainicorn = lady.gameObject;
		return Scene.Fill(lady);
	}

	/// <summary>Stretchy Jake under its root: the script and its collider ride the head bone, the other bones follow.</summary>
	static StretchyJake Stretchy(Game g) {
		GameObject root = Scene.Inactive("stretchyJake");
		StretchyJake jake = Scene.Add<StretchyJake>("stretchyHead");
		jake.transform.parent = root.transform;
		jake.root = root;
		jake.player = g.player.gameObject;
		jake.bones = new GameObject[5];
		jake.bones[0] = jake.gameObject;
		for (int i = 1; i < 5; i++) jake.bones[i] = Scene.Child(root, "bone" + i);
		jake.gameObject.AddComponent<BoxCollider>();
		Scene.Start(jake);
		g.friends.jakeVariations = new GameObject[] { root, Scene.Inactive("hammerJake") };
		return jake;
	}

	[Fact]
	public void EachFriendAttackDealsItsPartAndHandsTheButtonBack() {
		Scene.Reset();
		Game g = Run();
		Host.Frame();
		int damage = 0, finished = 0;
		EventRouter.Subscribe(Globals.eventTypes.FRIENDATTACK, e => damage += (int)e.Data[0]);
		EventRouter.Subscribe(Globals.eventTypes.FRIENDATTACKFINISHED, e => finished++);

		// In a showdown, Flame Princess blasts the boss and Lady Rainicorn swoops past it.
		Globals.gameMode = Globals.gameModes.SHOWDOWN;
		Globals.questPhase = 3;
		BossHealthMeter meter;
		Beast(out meter);
		FlamePrincess fp = Flame(g);
		Slot(g, 1, fp.gameObject);
		Call(g, 1);
		Assert.True(Scene.RunUntil(() => finished > 0, 5f));
		Assert.Equal(3, damage);
		Assert.False(fp.gameObject.activeSelf);
		Assert.Equal(Vector3.zero, g.friends.transform.localPosition);
		LadyRainicorn lady = Lady(g);
		Slot(g, 4, lady.gameObject);
		Call(g, 4);
		Assert.True(Scene.RunUntil(() => finished > 1, 2f));
		Assert.Equal(6, damage);
		Assert.False(lady.gameObject.activeSelf);
		Host.Run(1f);
		Assert.Equal(1.65f * 6 / 12, meter.juiceHolder.transform.localScale.y, 3);

		// On a run, she carries the player for ten seconds and sets it down again.
		Globals.gameMode = Globals.gameModes.HERO;
		Globals.questPhase = 1;
		Transform finn = g.player.grafix.transform.parent;
		Call(g, 4);
		Assert.True(Scene.RunUntil(() => finn.parent == lady.localFinn.transform.parent, 1f));
		Host.Run(10f);
		Assert.Equal(2, finished);
		Assert.True(Scene.RunUntil(() => finished > 2, 1.5f));
		Assert.Equal(g.player.transform, finn.parent);
		Assert.Equal(PlayerMove.states.RUNNING, g.player.state);

		// Stretchy Jake breaks a monster in his path; the time totem stops time for ten seconds.
		StretchyJake jake = Stretchy(g);
		Obstacle monster = Monster("monster", new Vector3(0, 0.25f, 2.85f), false);
		Call(g, 0);
		Assert.True(Scene.RunUntil(() => finished > 3, 3.5f));
		Assert.False(monster.colliders[0].activeSelf);
		Assert.False(jake.root.activeSelf);
		g.cam.gameObject.AddComponent<AudioEchoFilter>();
		TimeTotemFriendAttack totem = Scene.Fill(Scene.Add<TimeTotemFriendAttack>("timeTotemAttack"));
		totem.player = g.player.gameObject;
		totem.animator = totem.GetComponent<Animator>();
		totem.fadeManager = Scene.Part<FadeManager>("fadeManager", true).gameObject;
		Slot(g, 7, totem.gameObject);
		Call(g, 7);
		Assert.True(Scene.RunUntil(() => Globals.timeFrozen, 2.1f));
		Assert.True(Scene.RunUntil(() => !totem.gameObject.activeSelf, 1.1f));
		Host.Run(8.5f);
		Assert.True(Globals.timeFrozen);
		Assert.True(Scene.RunUntil(() => finished > 4, 1f));
		Assert.False(Globals.timeFrozen);
		Assert.Equal(1f, Globals.monsterMoveScalar);
		Assert.Equal(6, damage);
		Assert.Equal(Vector3.zero, g.friends.transform.localPosition);
		Assert.Empty(Host.errors);
	}

	/// <summary>The chest's power-up screen (as CoinTests lays it out), opened by the goose.</summary>
	static PowerupGet Chest(Game g, GameObject goose) {
		PowerupGet get = CoinTests.Chest(g.player);
		get.chooseGoose = goose;
		return get;
	}

	[Fact]
	public void JamesBaxterAndChooseGoosePlayTheirScenesAndHandBack() {
		Scene.Reset();
		Game g = Run();
		g.gui.guiCam.AddComponent<Camera>();
		g.gui.player = g.player.gameObject;
		Host.Frame();
		int finished = 0;
		float juice = 0f;
		EventRouter.Subscribe(Globals.eventTypes.FRIENDATTACKFINISHED, e => finished++);
		EventRouter.Subscribe(Globals.eventTypes.ADDTREASUREJUICE, e => juice += (float)e.Data[0]);

		// James Baxter: the scene's cameras are off while his own two play, then he leaves the
		// player sparkling.
		JamesBaxter baxter = Scene.Add<JamesBaxter>("jamesBaxter");
		baxter.playerGrafx = g.player.grafix.transform.parent.gameObject;
		baxter.ground = g.ground;
		baxter.cam1 = Scene.Inactive("baxterCam1");
		baxter.cam2 = Scene.Inactive("baxterCam2");
		foreach (GameObject cam in new[] { baxter.cam1, baxter.cam2 }) {
			cam.tag = "MainCamera";
			cam.AddComponent<Camera>();
		}
		baxter.deactivateCams = new[] { g.cam.gameObject, g.player.bgCam };
		baxter.finnVoice = g.player.voice;
		baxter.rainbow = Scene.Inactive("rainbow");
		baxter.skydome = Scene.Inactive("skydome");
		Scene.Fill(baxter);
		Slot(g, 2, baxter.gameObject);
		Call(g, 2);
		Assert.False(g.cam.camera.enabled);
		Assert.Equal(0f, Globals.monsterMoveScalar);
		Assert.True(Scene.RunUntil(() => baxter.cam2.activeSelf, 1.6f));
		Assert.True(Scene.RunUntil(() => baxter.rainbow.activeSelf, 1.3f));
		Assert.Equal(50f, baxter.cam2.camera.fieldOfView, 1);
		Assert.True(Scene.RunUntil(() => finished > 0, 1.6f));
		Assert.False(baxter.gameObject.activeSelf);
		Assert.False(baxter.cam2.activeSelf);
		Assert.True(g.cam.camera.enabled && g.player.bgCam.camera.enabled);
		Assert.True(g.player.invincibilitySparkleParticle.particleSystem.isPlaying);
		Assert.Equal(1f, Globals.monsterMoveScalar);
		Assert.Equal(PlayerMove.states.RUNNING, g.player.state);

		// Choose Goose fills the treasure meter and opens the chest; the power-up taken, the run
		// goes on.
		ChooseGoose goose = Scene.Add<ChooseGoose>("chooseGoose");
		goose.player = g.player.gameObject;
		goose.ground = g.ground;
		PowerupGet chest = Chest(g, goose.gameObject);
		goose.powerups = chest.gameObject;
		Scene.Fill(goose);
		Slot(g, 5, goose.gameObject);
		Call(g, 5);
		Assert.Equal(9999999f, juice);
		Assert.Equal(PlayerMove.states.CINEMATIC, g.player.state);
		Assert.True(Scene.RunUntil(() => chest.gameObject.activeSelf, 2.6f));
		Host.Run(3.5f);
		Scene.Tap(chest.cam.camera, chest.powerups[1]);
		Scene.Tap(chest.cam.camera, chest.powerups[1]);
		Assert.True(Scene.RunUntil(() => finished > 1, 4f));
		Assert.False(goose.gameObject.activeSelf);
		Assert.False(chest.gameObject.activeSelf);
		Assert.Equal(PlayerMove.states.RUNNING, g.player.state);
		Assert.Equal(Vector3.zero, g.friends.transform.localPosition);
		Assert.Empty(Host.errors);
	}
}
