using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The run: the player steers, jumps and punches on the turning ground; foes break and burst coins,
// unpunched obstacles cost hearts, and the last heart lost ends the run.
public class RunTests {
	// The HUD: hearts and their outlines under one root, the other groups under theirs.
	internal static GUIManager Hud() {
		GUIManager gui = Scene.Add<GUIManager>("guiJunk");
		GameObject root = gui.gameObject;
		gui.hearts = Scene.Children(Scene.Child(root, "hearts"), "heart", 3);
		gui.mtHearts = Scene.Children(root, "mtHeart", 3);
		foreach (GameObject mt in gui.mtHearts) mt.SetActive(false);
		gui.collectableTypes = Scene.Children(Scene.Child(Scene.Child(root, "collectables"), "rootMarker"), "collectable", 1);
		gui.friendFrames = Scene.Children(Scene.Child(root, "friendsRoot"), "friendFrame", 3);
		gui.friends = Scene.Children(root, "friend", 3);
		gui.pause = Scene.Child(Scene.Child(root, "pauseRoot"), "pause");
		gui.distanceMeter = Scene.Child(Scene.Child(root, "questSpecific"), "distanceMeter");
		gui.tiltControlsRoot = Scene.Child(Scene.Child(root, "controls"), "tiltControls");
		gui.guiCam = Scene.Blank("guiCam");
		gui.guiCam.AddComponent<Camera>();
		return Scene.Start(gui);
	}

	// The run as the scene holds it: the camera, the turning ground under the player, the HUD, the
	// voice, and the player with a body collider on layer 8; the portal brings the player in.
	internal static PlayerMove Run() {
		Obstacle[] foes;
		return Run(0, out foes);
	}

	// With foes, the ground also holds the environment, which starts the run (the player, then the
	// portal) and sets its pool spawning: every environment's pool holds the same foes.
	static PlayerMove Run(int foeCount, out Obstacle[] foes) {
		Scene.MainCamera().AddComponent<AudioListener>();
		GameObject ground = Scene.Blank("ground");
		ground.transform.position = new Vector3(0f, -13.8f, 0f);
		ground.SetActive(false);
		Scene.Fill(ground.AddComponent<GroundRotate>());
		SpawnBaddies spawner = Scene.Fill(ground.AddComponent<SpawnBaddies>());
		GUIManager gui = Hud();

		SFXManager sfx = Scene.Add<SFXManager>("sfxManager");
		FinnVoice voice = Scene.Add<FinnVoice>("voice");
		voice.sfxManager = sfx.gameObject;

		PlayerMove player = Scene.Add<PlayerMove>("player");
		GameObject body = player.gameObject;
		body.layer = 8;
		BoxCollider box = body.AddComponent<BoxCollider>();
		box.size = new Vector3(0.3f, 0.6f, 0.3f);
		GameObject finnRoot = Scene.Child(body, "finnRoot");
		player.grafix = Scene.Child(finnRoot, "grafix");
		player.ground = ground;
		player.guiJunk = gui.gameObject;
		player.voice = voice.gameObject;
		player.friendManager = Scene.Part<FriendAttackManager>("friendManager", true).gameObject;
		JuggleFeedback juggle = Scene.Add<JuggleFeedback>("juggleFeedback");
		player.juggleFeedback = Scene.Start(juggle).gameObject;
		player.bgCam = Scene.Blank("bgCam");
		player.bgCam.AddComponent<Camera>();
		player.battleDamage = new Texture[3];
		player.faceTextures = new Texture[8];
		Scene.Fill(player);
		voice.player = player.gameObject;

		PortalIntro portal = Scene.Fill(Scene.Add<PortalIntro>("portal"));
		portal.finnRoot = finnRoot;
		foes = new Obstacle[foeCount];
		for (int i = 0; i < foeCount; i++) foes[i] = Foe(ground, "stumpy" + i, 90f);
		if (foeCount == 0) {
			ground.SetActive(true);
			player.gameObject.SetActive(true);
			Scene.Start(voice);
			portal.gameObject.SetActive(true);
			return player;
		}

		ObstaclePool pool = Scene.Add<ObstaclePool>("pool");
		pool.ground = ground;
		pool.obstaclesStandard = System.Array.ConvertAll(foes, o => o.gameObject);
		Scene.Start(pool);
		spawner.forestPool = spawner.tombPool = spawner.candyPool = spawner.gutsPool = spawner.dungeonPool = spawner.swampPool = pool.gameObject;
		EnvironmentTransition env = ground.AddComponent<EnvironmentTransition>();
		env.player = player.gameObject;
		env.portalRoot = portal.gameObject;
		env.tombParts = Parts(ground, "tomb");
		env.forestParts = Parts(ground, "forest");
		env.candyParts = Parts(ground, "candy");
		env.gutsParts = Parts(ground, "guts");
		env.dungeonParts = Parts(ground, "dungeon");
		env.swampParts = Parts(ground, "swamp");
		env.bosses = new GameObject[] { Scene.Blank("boss0"), Scene.Blank("boss1"), Scene.Blank("boss2") };
		env.indoorTransitionObjects = new GameObject[] { Scene.Blank("tombTransition"), Scene.Blank("gutsTransition"), Scene.Blank("dungeonTransition") };
		env.skyTextures = new Texture[9];
		Scene.Fill(env);
		Scene.Start(voice);
		ground.SetActive(true);
		return player;
	}

	// A ground set: four pieces turned a quarter apart around the ground's centre, and its boss chunk.
	static GameObject[] Parts(GameObject ground, string set) {
		GameObject root = Scene.Blank(set);
		root.transform.position = ground.transform.position;
		GameObject[] parts = Scene.Children(root, set, 5);
		for (int i = 0; i < 4; i++) parts[i].transform.localEulerAngles = new Vector3(i * 90f, 0f, 0f);
		parts[4] = Scene.Fill(Scene.Add<BossRoom>(set + "BossChunk")).gameObject;
		return parts;
	}

	// A pooled foe as the scene holds it, still inactive: the Obstacle under its pool root, riding
	// the ground, with its trigger collider on a child tagged "Obstacle"; standing the given
	// degrees of ground ahead.
	internal static Obstacle Foe(GameObject ground, string name, float degrees) {
		Obstacle foe = Scene.Fill(Scene.Add<Obstacle>(name));
		foe.transform.parent = new GameObject(name + "Pool").transform;
		foe.breakAnimation = null;
		foe.attackAnimation = null;
		foe.poofPool = null;
		foe.breakAnimator = null;
		foe.chaseRoot = null;
		foe.altRotationParent = null;
		foe.motherEarth = ground.transform;
		GameObject col = Scene.Child(foe.gameObject, name + "Collider");
		col.tag = "Obstacle";
		col.AddComponent<BoxCollider>().size = new Vector3(0.6f, 0.6f, 0.3f);
		col.transform.localPosition = Vector3.up * 0.3f;
		foe.colliders = new GameObject[] { col };
		float a = degrees * Mathf.Deg2Rad;
		foe.transform.position = ground.transform.position + new Vector3(0f, Mathf.Cos(a), Mathf.Sin(a)) * 13.8f;
		foe.transform.eulerAngles = new Vector3(degrees, 0f, 0f);
		return foe;
	}

	internal static PlayerMove Running() {
		PlayerMove player = Run();
		Assert.True(Scene.RunUntil(() => player.state == PlayerMove.states.RUNNING, 5f));
		return player;
	}

	// Punches a foe as it comes within reach.
	internal static void PunchWhenNear(Obstacle foe) {
		Assert.True(Scene.RunUntil(() => foe.colliders[0].transform.position.z < 0.5f, 5f));
		Scene.Press(KeyCode.LeftControl);
	}

	static float Height(Obstacle foe) {
		return Vector3.Distance(foe.transform.position, foe.motherEarth.position) - 13.8f;
	}

	// The host plays: it steers into the lane of the next foe coming (and punches it when told to,
	// as it comes within reach).
	static Obstacle Meet(PlayerMove player, Obstacle[] foes, bool punch) {
		Obstacle next = null;
		foreach (Obstacle foe in foes) {
			float z = foe.colliders[0].transform.position.z;
			if (foe.gameObject.activeSelf && foe.colliders[0].activeSelf && z > 0.2f && (next == null || z < next.colliders[0].transform.position.z)) next = foe;
		}
		if (next != null) {
			Input.SetAxis("Horizontal", next.transform.position.x / 3f);
			Input.SetKey(KeyCode.LeftControl, punch && next.colliders[0].transform.position.z < 0.5f);
		}
		return next;
	}

	[Fact]
	public void APlayerRunsJumpsPunchesAndLoses() {
		Scene.Reset();
		List<object[]> coinBursts = new List<object[]>();
		bool lost = false;
		EventRouter.Subscribe(Globals.eventTypes.COINSPLOSION, e => coinBursts.Add(e.Data));
		EventRouter.Subscribe(Globals.eventTypes.PLAYERLOST, e => lost = true);
		Obstacle[] foes;
		PlayerMove player = Run(6, out foes);
		GUIManager gui = player.guiJunk.GetComponent<GUIManager>();
		Assert.True(Scene.RunUntil(() => player.state == PlayerMove.states.RUNNING, 5f));

		// The right arrow steers right; let go, the player comes back to the middle.
		Input.SetKey(KeyCode.RightArrow, true);
		Host.Run(0.5f);
		Input.SetKey(KeyCode.RightArrow, false);
		Assert.True(player.transform.position.x > 1f);
		Assert.True(Scene.RunUntil(() => Mathf.Abs(player.transform.position.x) < 0.1f, 1f));

		// Space jumps: the player rises and lands again.
		float top = 0f;
		Scene.Press(KeyCode.Space);
		Assert.True(Scene.RunUntil(() => {
			top = System.Math.Max(top, player.transform.position.y);
			return top > 0f && player.transform.position.y == 0f;
		}, 2f));
		Assert.True(top > 0.5f);

		// The environment's foes come in down the lanes; one punched as it arrives breaks and
		// bursts its coins where it stood.
		Assert.True(Scene.RunUntil(() => {
			Meet(player, foes, true);
			return coinBursts.Count > 0;
		}, 10f));
		Input.SetKey(KeyCode.LeftControl, false);
		Assert.Equal(6, (int)coinBursts[0][0]);
		Assert.True(Mathf.Abs(((Vector3)coinBursts[0][1]).z) < 1f);
		Assert.Equal(3, gui.heartsCount);

		// Foes met unpunched cost a heart each; the last heart lost ends the run.
		Assert.True(Scene.RunUntil(() => {
			Meet(player, foes, false);
			return lost;
		}, 30f));
		Assert.Equal(0, gui.heartsCount);
		Assert.Equal(PlayerMove.states.HURT, player.state);
		Assert.Single(coinBursts);
		Assert.True(Scene.RunUntil(() => player.resultsScreen.activeSelf, 1.5f));
		Assert.Empty(Host.errors);
	}

	// The jelly cube as the scene holds it: a pooled Obstacle with JellyCube, its collider tagged
	// "Trap", beside the player's lane.
	[Fact]
	public void ATrappedPlayerPunchesTheJellyCubeApart() {
		Scene.Reset();
		Globals.controlType = 1;
		PlayerMove player = Running();
		Assert.True(Globals.accelMovement);
		Obstacle cube = Foe(player.ground, "jellycube", 0f);
		cube.hitPoints = 3;
		cube.colliders[0].tag = "Trap";
		Scene.Comp<JellyCube>(cube.gameObject, j => j.player = player.gameObject);
		cube.transform.position = new Vector3(0.35f, 0f, 0.2f);
		cube.gameObject.SetActive(true);
		Host.Run(1f);
		Assert.True(Mathf.Abs(player.transform.position.x - 0.35f) < 0.05f);
		Assert.Equal(0.3f, Scene.Private<float>(player, "jumpHeight"));
		GroundRotate ground = player.ground.GetComponent<GroundRotate>();
		Assert.Equal(0f, Scene.Private<float>(ground, "speed"));

		// Punches short of the cube's hit points leave the player caught; the last one breaks it.
		for (int punch = 1; punch <= 3; punch++) {
			Assert.True(Scene.Private<bool>(player, "trapped"));
			Assert.True(Scene.RunUntil(() => Scene.Private<bool>(player, "canAttack"), 3f));
			Scene.Press(KeyCode.LeftControl);
			Host.Run(0.5f);
		}
		Assert.False(Scene.Private<bool>(player, "trapped"));
		Assert.True(Scene.Private<bool>(cube, "broked"));
		Assert.Equal(0.75f, Scene.Private<float>(player, "jumpHeight"));
		Assert.Equal(1.5f, Scene.Private<float>(ground, "speed"));
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void ACancelledJuggleLiftsOnlyAFoeShortOfItsBreak() {
		Scene.Reset();
		PlayerMove player = Running();

		// A foe of three juggles punched once: the juggle runs out and the foe is sent up away.
		Obstacle juggler = Foe(player.ground, "juggler", 12f);
		juggler.punchJuggle = true;
		juggler.juggleBreak = 3;
		juggler.gameObject.SetActive(true);
		PunchWhenNear(juggler);
		Assert.True(Scene.RunUntil(() => juggler.juggleCount == 1, 1f));
		Assert.True(Scene.RunUntil(() => juggler.juggleCount == 0, 3f));
		Host.Run(1f);
		Assert.True(Height(juggler) > 2.5f);
		Assert.False(juggler.colliders[0].activeSelf);

		// A sturdy foe already given its breaking punch stays on the ground when a juggle is called off.
		Obstacle sturdy = Foe(player.ground, "sturdy", 12f);
		sturdy.punchJuggle = true;
		sturdy.juggleBreak = 1;
		sturdy.hitPoints = 1;
		sturdy.gameObject.SetActive(true);
		Assert.True(Scene.RunUntil(() => player.state == PlayerMove.states.RUNNING && Scene.Private<bool>(player, "canAttack"), 3f));
		PunchWhenNear(sturdy);
		Assert.True(Scene.RunUntil(() => sturdy.juggleCount == 1 && !sturdy.punchJuggled, 2f));
		EventRouter.Publish(Globals.eventTypes.CANCELPUNCHJUGGLE, player);
		Host.Run(1f);
		Assert.Equal(0, sturdy.juggleCount);
		Assert.True(Height(sturdy) < 1f);
		Assert.Empty(Host.errors);
	}

	// A jab bounces off a foe it cannot break, harmlessly; a charged punch breaks it.
	[Fact]
	public void AJabBouncesOffASturdyFoeAndAChargedPunchBreaksOne() {
		Scene.Reset();
		PlayerMove player = Running();
		GUIManager gui = player.guiJunk.GetComponent<GUIManager>();
		Obstacle wall = Foe(player.ground, "wall", 12f);
		wall.breakStrength = 3;
		wall.gameObject.SetActive(true);
		PunchWhenNear(wall);
		Assert.True(Scene.RunUntil(() => Scene.Private<float>(player, "hopBack") > 0f, 0.5f));
		Assert.True(wall.gameObject.activeSelf);

		// The player steers out of its lane and charges while the next one comes.
		Obstacle rock = Foe(player.ground, "rock", 60f);
		rock.transform.position += Vector3.right * 1.1f;
		rock.breakStrength = 3;
		rock.gameObject.SetActive(true);
		Input.SetAxis("Horizontal", 1.1f / 3f);
		Host.Run(0.5f);
		Input.SetKey(KeyCode.LeftControl, true);
		Assert.True(Scene.RunUntil(() => rock.colliders[0].transform.position.z < 1f, 5f));
		Assert.True(Scene.Private<bool>(player, "fullyCharged"));
		Input.SetKey(KeyCode.LeftControl, false);
		Assert.True(Scene.RunUntil(() => !rock.gameObject.activeSelf, 1.5f));
		Assert.Equal(3, gui.heartsCount);
		Assert.Empty(Host.errors);
	}

	// Jumping over a low foe and diving onto it: the stomp breaks a foe it can break and bounces
	// the player up; it bounces off a sturdy one unharmed, and a spiked one hurts.
	[Fact]
	public void ADiveKickBreaksBouncesOffOrIsHurt() {
		Scene.Reset();
		PlayerMove player = Running();
		GUIManager gui = player.guiJunk.GetComponent<GUIManager>();
		int bursts = 0;
		EventRouter.Subscribe(Globals.eventTypes.COINSPLOSION, e => bursts++);
		Assert.True(Stomped(player, 1, false));
		Assert.Equal(1, bursts);
		Assert.Equal(3, gui.heartsCount);

		Assert.True(Stomped(player, 3, false));
		Assert.Equal(1, bursts);
		Assert.Equal(3, gui.heartsCount);

		Assert.False(Stomped(player, 3, true));
		Assert.Equal(1, bursts);
		Assert.Equal(2, gui.heartsCount);
		Assert.Empty(Host.errors);
	}

	// A low foe comes; the player jumps it and dives onto it. Tells whether the player bounced up
	// again before coming down.
	static bool Stomped(PlayerMove player, int breakStrength, bool spikey) {
		Assert.True(Scene.RunUntil(() => player.state == PlayerMove.states.RUNNING && Scene.Private<float>(player, "damageBuffer") <= 0f && player.transform.position.y == 0f, 6f));
		Obstacle foe = Foe(player.ground, "low" + breakStrength + spikey, 15f);
		foe.colliders[0].GetComponent<BoxCollider>().size = new Vector3(0.6f, 0.3f, 0.3f);
		foe.colliders[0].transform.localPosition = Vector3.up * 0.15f;
		foe.breakStrength = breakStrength;
		foe.spikey = spikey;
		foe.gameObject.SetActive(true);
		Assert.True(Scene.RunUntil(() => foe.colliders[0].transform.position.z < 1.6f, 5f));
		Scene.Press(KeyCode.Space);
		Assert.True(Scene.RunUntil(() => foe.colliders[0].transform.position.z < 0.55f, 1f));
		Assert.True(player.transform.position.y > 0.4f);
		Scene.Press(KeyCode.Space);
		bool bounced = false;
		float last = player.transform.position.y;
		Scene.RunUntil(() => {
			bounced |= player.transform.position.y > last;
			last = player.transform.position.y;
			return last == 0f;
		}, 3f);
		return bounced;
	}

	// A portal pool with no juggle foes sometimes hands a juggle draw to another environment's pool.
	[Fact]
	public void AnEmptyJuggleListFallsBackToAnotherEnvironmentsFoe() {
		Scene.Reset();
		Globals.portalDifficulty = 1;
		Globals.environment = Globals.environments.FOREST;
		PlayerMove player = Running();
		GameObject ground = player.ground;
		SpawnBaddies spawner = ground.GetComponent<SpawnBaddies>();
		Obstacle altJuggler = Foe(ground, "altJuggler", 90f);
		spawner.forestPool = Pool(ground, "forest", new[] { Foe(ground, "stumpy", 90f) }, new[] { Foe(ground, "charger", 90f) }, new Obstacle[0]);
		GameObject alt = Pool(ground, "alt", new Obstacle[0], new[] { Foe(ground, "altCharger", 90f) }, new[] { altJuggler });
		spawner.candyPool = spawner.tombPool = spawner.gutsPool = spawner.dungeonPool = spawner.swampPool = alt;
		Host.Frame();

		// The environment starts its pool; foes then come every 7.5 to 20 units of ground turned.
		spawner.SetActivePool();
		Assert.True(Scene.RunUntil(() => altJuggler.gameObject.activeSelf, 60f));

		// Handed to a pool with neither charge nor juggle foes, the draw brings its standard foe.
		Obstacle plain = Foe(ground, "plain", 90f);
		spawner.forestPool = spawner.candyPool = spawner.tombPool = spawner.gutsPool = spawner.dungeonPool = spawner.swampPool = Pool(ground, "plain", new[] { plain }, new Obstacle[0], new Obstacle[0]);
		Host.Frame();
		spawner.CreateAlternateEnemy(2);
		Assert.True(plain.gameObject.activeSelf);
		Assert.Empty(Host.errors);
	}

	static GameObject Pool(GameObject ground, string name, Obstacle[] standard, Obstacle[] charge, Obstacle[] juggle) {
		ObstaclePool pool = Scene.Add<ObstaclePool>(name + "Pool");
		pool.ground = ground;
		pool.obstaclesStandard = System.Array.ConvertAll(standard, o => o.gameObject);
		pool.obstaclesCharge = System.Array.ConvertAll(charge, o => o.gameObject);
		pool.obstaclesJuggle = System.Array.ConvertAll(juggle, o => o.gameObject);
		pool.obstaclesBig = new GameObject[0];
		return Scene.Start(pool).gameObject;
	}

	// Foes that walk, punch or swoop do so as the ground brings them near; a time freeze holds
	// them, and they go on at their own pace when it runs out.
	[Fact]
	public void FoesWalkPunchAndSwoopTillTimeIsFrozen() {
		Scene.Reset();
		PlayerMove player = Running();
		Camera.main.gameObject.AddComponent<AudioEchoFilter>();
		GameObject ground = player.ground;
		GUIManager gui = player.guiJunk.GetComponent<GUIManager>();

		// Within 10 units a banana guard walks toward the player, gaining on a post beside it.
		Obstacle post = Spawned<Treasurechest>(ground, "post", 1.1f, 40f, (t, a) => t.animator = a);
		Obstacle guard = Spawned<BananaGuard>(ground, "guard", -1.1f, 40f, (g, a) => {
			g.animator = a;
			g.ground = ground;
		});
		Animator guardAnim = guard.breakAnimator;
		float speed = guardAnim.speed;
		Host.Run(0.5f);
		float gap = Ahead(post) - Ahead(guard);
		Assert.True(gap > 2f);

		// Frozen, it stands still; when the freeze runs out it walks on as fast as before.
		player.TimeFreezeInit(1f);
		Host.Run(0.5f);
		Assert.Equal(0f, guardAnim.speed);
		Assert.True(Mathf.Abs(Ahead(post) - Ahead(guard) - gap) < 0.1f);
		Assert.True(Scene.RunUntil(() => !Globals.timeFrozen, 1f));
		Assert.Equal(speed, guardAnim.speed);
		Host.Run(0.2f);
		Assert.True(Ahead(post) - Ahead(guard) > gap + 0.5f);

		// Smudge walks into the player's lane and punches: a heart lost.
		Assert.True(Scene.RunUntil(() => !guard.gameObject.activeSelf && !post.gameObject.activeSelf, 5f));
		Obstacle smudge = Spawned<Smudge>(ground, "smudge", 0.8f, 60f, (s, a) => {
			s.animator = a;
			s.ground = ground;
			s.player = player.gameObject;
		});
		Assert.True(Scene.RunUntil(() => smudge.breakAnimator.GetBool("Attack"), 5f));
		Assert.True(Mathf.Abs(smudge.transform.position.x) < 0.5f);
		Assert.True(Scene.RunUntil(() => gui.heartsCount == 2, 3f));

		// A bat in another lane swoops down into the camera's lane, onto the player.
		Assert.True(Scene.RunUntil(() => player.state == PlayerMove.states.RUNNING && Scene.Private<float>(player, "damageBuffer") <= 0f && !smudge.gameObject.activeSelf, 6f));
		Obstacle bat = Spawned<Bat>(ground, "bat", 1.1f, 40f, (b, a) => b.animator = a);
		Assert.True(Scene.RunUntil(() => Mathf.Abs(bat.transform.position.x - Camera.main.transform.position.x) < 0.2f, 3f));
		Assert.True(Height(bat) < 0.5f);
		Assert.True(Scene.RunUntil(() => gui.heartsCount == 1, 2f));
		Assert.Empty(Host.errors);
	}

	// Degrees of ground between the foe and the player.
	static float Ahead(Obstacle foe) {
		Vector3 d = foe.transform.position - foe.motherEarth.position;
		return Mathf.Atan2(d.z, d.y) * Mathf.Rad2Deg;
	}

	// A foe with its script and an animator for its art, placed as SpawnBaddies places one, then
	// brought round to the given degrees of ground ahead.
	static Obstacle Spawned<T>(GameObject ground, string name, float lane, float degrees, System.Action<T, Animator> set) where T : MonoBehaviour {
		Obstacle foe = Foe(ground, name, 90f);
		Animator anim = Scene.Child(foe.gameObject, name + "Grafx").GetComponent<Animator>();
		foe.breakAnimator = anim;
		Scene.Comp<T>(foe.gameObject, t => set(t, anim));
		return Placed(foe, lane, degrees);
	}

	static Obstacle Placed(Obstacle foe, float lane, float degrees) {
		foe.transform.eulerAngles = new Vector3(270f, 180f, 0f);
		foe.transform.position = new Vector3(lane, -13.8f, 13.8f);
		foe.transform.RotateAround(foe.motherEarth.position, Vector3.right, degrees - 90f);
		foe.gameObject.SetActive(true);
		return foe;
	}

	// A friend's blow and fireballs break the foes they meet, bursting their coins, but not one
	// friends may not break (wreckingBallPriority -1).
	[Fact]
	public void FriendsBlowsAndFireballsBreakAllButTheUnbreakable() {
		Scene.Reset();
		PlayerMove player = Running();
		GameObject ground = player.ground;
		List<Component> bursts = new List<Component>();
		EventRouter.Subscribe(Globals.eventTypes.COINSPLOSION, e => bursts.Add(e.Sender));

		// A blow across the lanes in front of the player.
		GameObject blow = Scene.Inactive("blow");
		blow.AddComponent<BoxCollider>().size = new Vector3(3f, 1f, 0.5f);
		blow.transform.position = new Vector3(0f, 0.3f, 1.5f);
		Scene.Comp<FriendDestroyObstacle>(blow, f => f.player = player.gameObject);
		blow.SetActive(true);
		Obstacle weak = Placed(Foe(ground, "weak", 90f), 0f, 20f);
		Obstacle tough = Foe(ground, "tough", 90f);
		tough.wreckingBallPriority = -1;
		Placed(tough, 1.1f, 20f);
		Assert.True(Scene.RunUntil(() => !tough.gameObject.activeSelf, 3f));
		Assert.Equal(new Component[] { weak }, bursts);
		blow.SetActive(false);

		// The fire friend's fireballs down rows of foes, the middle one of each row unbreakable.
		GameObject[] fires = new GameObject[3];
		for (int i = 0; i < fires.Length; i++) {
			fires[i] = Scene.Part<FriendlyFire>("fire" + i).gameObject;
			fires[i].AddComponent<SphereCollider>().radius = 0.3f;
		}
		Obstacle[] rows = new Obstacle[12];
		for (int i = 0; i < rows.Length; i++) {
			rows[i] = Foe(ground, "row" + i, 90f);
			rows[i].wreckingBallPriority = i % 3 == 1 ? -1 : 0;
			Placed(rows[i], (i % 3 - 1) * 1.1f, 40f + i / 3 * 5f);
		}
		bursts.Clear();
		Scene.Part<FlamePrincess>("flamePrincess", true, f => {
			f.player = player.gameObject;
			f.fireProjectiles = fires;
		});
		Host.Run(4f);
		Assert.True(bursts.Count >= 3);
		Assert.DoesNotContain(bursts, b => ((Obstacle)b).wreckingBallPriority == -1);
		Assert.Empty(Host.errors);
	}
}
