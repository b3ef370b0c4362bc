/*
 * Builds small scenes from blank objects and checks game classes in the showdown mode, plus
 * footsteps and the jelly cube. Each test starts from Scene.Reset and sets the Globals fields the
 * game reads. It then drives time with Host.Frame, Host.Run or Scene.RunUntil and asserts on
 * object state, on events caught through EventRouter.Subscribe and, in most tests, on an empty
 * Host.errors. The static helpers compose: Ground calls Parts once per environment set, and
 * Complete calls GuiJunk, which builds its parent chains with Under.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The classes added to the game's own files: the showdown quest reaches its weapon and its boss,
// its victory music is the boss's, and a crazy foe turns crazy.
public class AddedClassesTests {
	/// <summary>
	/// The order matters: indices 0 to 5 are passed to the tomb, forest, candy, guts, dungeon and
	/// swamp part fields, in that order, in Ground.
	/// </summary>
	static readonly string[] sets = { "tomb", "forest", "candy", "guts", "dungeon", "swamp" };
	/// <summary>
	/// The ground and every set root sit at this point, so pieces at local zero share the same
	/// pivot as the ground.
	/// </summary>
	static readonly Vector3 center = new Vector3(0, -13.8f, 0);

	/// <summary>A set of four ground pieces (pivots at the ground's centre, named by quarter turn)
	/// and its boss chunk, as indices 0-4 of a parts array.</summary>
	static GameObject[] Parts(string set) {
		GameObject root = Scene.Blank(set);
		root.transform.position = center;
		GameObject[] parts = new GameObject[5];
		for (int i = 0; i < 4; i++) {
			parts[i] = Scene.Blank(i.ToString());
			parts[i].transform.parent = root.transform;
			parts[i].transform.localPosition = Vector3.zero;
			// Piece i is turned i * 90 degrees about x, so pieces 0 to 3 sit at 0, 90, 180 and
			// 270; each piece's first child is the undrawnGround blank added next.
			parts[i].transform.localEulerAngles = new Vector3(i * 90, 0, 0);
			Scene.Blank("undrawnGround").transform.parent = parts[i].transform;
		}
		BossRoom room = Scene.Add<BossRoom>(set + "BossChunk");
		Scene.Fill(room);
		parts[4] = room.gameObject;
		return parts;
	}

	/// <summary>The ground: SpawnBaddies, then EnvironmentTransition (whose OnEnable sets the pool
	/// spawning), every environment's pool holding one foe that can turn crazy.</summary>
	static EnvironmentTransition Ground(out Obstacle foe) {
		GameObject pool = Scene.Blank("pool");
		// The pool, the flame pool and the ground stay inactive while their components are added
		// and filled, and they are switched on only at the end of Ground.
		pool.SetActive(false);
		foe = Scene.Add<Obstacle>("foe");
		foe.transform.parent = pool.transform;
		foe.gameObject.AddComponent<CrazyEffect>();
		Scene.Fill(foe);
		ObstaclePool obstacles = pool.AddComponent<ObstaclePool>();
		obstacles.obstaclesStandard = new[] { foe.gameObject };
		Scene.Fill(obstacles);

		GameObject flames = Scene.Blank("crazyflamePool");
		flames.SetActive(false);
		Scene.Blank("crazyFlame").transform.parent = flames.transform;
		// The flame starts inactive, so a later check that it is active shows that the game itself
		// turned it on.
		flames.transform.GetChild(0).gameObject.SetActive(false);
		flames.AddComponent<PoofParticles>();

		GameObject ground = Scene.Blank("ground");
		ground.SetActive(false);
		ground.transform.position = center;
		SpawnBaddies baddies = ground.AddComponent<SpawnBaddies>();
		// All six environments share this one pool, so the foe can spawn whatever
		// Globals.environment is.
		baddies.forestPool = baddies.tombPool = baddies.candyPool = baddies.gutsPool = baddies.dungeonPool = baddies.swampPool = pool;
		baddies.crazyflamePool = flames;
		baddies.crazyTex = new Texture2D { name = "crazyTex" };
		EnvironmentTransition env = ground.AddComponent<EnvironmentTransition>();
		// Globals.showdownBoss indexes this array; the tests use 1 and 2.
		env.bosses = new[] { Scene.Blank("whale"), Scene.Blank("cloud"), Scene.Blank("prince") };
		env.tombParts = Parts(sets[0]);
		env.forestParts = Parts(sets[1]);
		env.candyParts = Parts(sets[2]);
		env.gutsParts = Parts(sets[3]);
		env.dungeonParts = Parts(sets[4]);
		env.swampParts = Parts(sets[5]);
		env.indoorTransitionObjects = new[] { Scene.Blank("tombTransition"), Scene.Blank("gutsTransition"), Scene.Blank("dungeonTransition") };
		env.skyTextures = new Texture[9];
		for (int i = 0; i < 9; i++) env.skyTextures[i] = new Texture2D { name = "sky" + i };
		Scene.Fill(baddies);
		Scene.Fill(env);
		// The ground is activated last, so its components are enabled only after the pool and
		// flame pool are already active.
		pool.SetActive(true);
		flames.SetActive(true);
		ground.SetActive(true);
		return env;
	}

	/// <summary>
	/// Each listed parent becomes the parent of the one before it. For example,
	/// Under("collectable", "rootMarker", "collectablesRoot") builds collectablesRoot &gt;
	/// rootMarker &gt; collectable and returns the leaf.
	/// </summary>
	static GameObject Under(string name, params string[] parents) {
		GameObject go = Scene.Blank(name);
		Transform child = go.transform;
		foreach (string parent in parents) {
			child.parent = Scene.Blank(parent).transform;
			child = child.parent;
		}
		return go;
	}

	/// <summary>The HUD, with the roots its Awake finds through the parents of its elements.</summary>
	static GameObject GuiJunk() {
		GUIManager gui = Scene.Add<GUIManager>("guiJunk");
		gui.hearts = new[] { Under("heart", "heartRoot") };
		gui.pause = Under("pause", "pauseRoot");
		gui.distanceMeter = Under("distanceMeter", "questSpecificRoot");
		gui.tiltControlsRoot = Under("tiltControls", "controlsRoot");
		gui.collectableTypes = new[] { Under("collectable", "rootMarker", "collectablesRoot") };
		gui.friendFrames = new[] { Under("friendFrame", "friendsRoot") };
		return Scene.Start(gui).gameObject;
	}

	/// <summary>
	/// The result is filled but not started; the caller starts it once its music subscription is in
	/// place.
	/// </summary>
	static QuestComplete Complete(GameObject ground) {
		QuestComplete complete = Scene.Add<QuestComplete>("questComplete");
		complete.ground = ground;
		complete.guiJunk = GuiJunk();
		Scene.Fill(complete);
		return complete;
	}

	[Fact]
	public void AShowdownQuestReachesWeaponBossVictoryMusicAndCrazyFoes() {
		Scene.Reset();
		Globals.gameMode = Globals.gameModes.SHOWDOWN;
		Globals.showdownBoss = 1;
		Globals.questsCleared = 24;
		Globals.deltaMove = 0.3f; // the world turning at 18 degrees a second
		Obstacle foe;
		EnvironmentTransition env = Ground(out foe);
		GameObject flame = env.GetComponent<SpawnBaddies>().crazyflamePool.transform.GetChild(0).gameObject;
		// The test never assigns the gleam; it is read from SpawnBaddies after Scene.Fill.
		GameObject gleam = env.GetComponent<SpawnBaddies>().crazyGleam;

		// Phase 1 of the showdown: the countdown ends in the weapon triggers.
		Globals.questPhase = 1;
		EventRouter.Publish(Globals.eventTypes.PREPARENEWEVENT, env, 10f);
		Assert.True(Scene.RunUntil(() => env.weaponTriggers.activeSelf));
		Assert.False(env.bossTriggers.activeSelf);

		// Phase 2: it ends in the showdown boss, set in the boss chunk under the piece below.
		Globals.questPhase = 2;
		EventRouter.Publish(Globals.eventTypes.PREPARENEWEVENT, env, 10f);
		Assert.True(Scene.RunUntil(() => env.bossTriggers.activeSelf));
		// The boss was moved under its chunk, and the chunk under a ground piece. That piece's
		// child 0 is its undrawnGround blank from Parts, which must now be off.
		GameObject chunk = env.bosses[1].transform.parent.gameObject;
		Assert.Same(env.bosses[1], chunk.GetComponent<BossRoom>().boss);
		Assert.True(chunk.activeInHierarchy);
		Assert.False(chunk.transform.parent.GetChild(0).gameObject.activeSelf);

		// On the way a foe turned crazy: crazy texture, the flame on it, the gleam where it stands.
		Assert.True(Scene.RunUntil(() => foe.onehitkill, 30f));
		Assert.Same(env.GetComponent<SpawnBaddies>().crazyTex, foe.renderer.material.mainTexture);
		Assert.Same(foe.transform, flame.transform.parent);
		Assert.True(flame.activeSelf && flame.particleSystem.isPlaying);
		Assert.True(gleam.activeSelf && gleam.particleSystem.isPlaying);
		// The gleam is placed at the foe's world position rather than being parented to it as the
		// flame is.
		Assert.Equal(foe.transform.position, gleam.transform.position);

		// The quest complete plays the boss's victory music.
		List<MusicManager.musics> played = new List<MusicManager.musics>();
		// The subscription comes before Start because the music is published while the quest
		// complete starts; the assert follows Start directly, with no frame in between.
		EventRouter.Subscribe(Globals.eventTypes.PLAYMUSICINSTANT, e => played.Add(((PlayMusicEvent)e.Data[0]).Track));
		Scene.Start(Complete(env.gameObject));
		// With showdownBoss 1, exactly one instant music event is published, and its track is
		// VBOSS2.
		Assert.Equal(new[] { MusicManager.musics.VBOSS2 }, played);
		Assert.Equal(Globals.gameModes.NOTHING, Globals.gameMode);
		// One more frame lets any error from the next update reach Host.errors.
		Host.Frame();
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void TheShowdownBossBreaksOutToItsOwnTrackLooping() {
		Scene.Reset();
		Globals.gameMode = Globals.gameModes.SHOWDOWN;
		Globals.showdownBoss = 2;
		Globals.deltaMove = 0.3f;
		Obstacle foe;
		EnvironmentTransition env = Ground(out foe);
		Globals.questPhase = 2;
		EventRouter.Publish(Globals.eventTypes.PREPARENEWEVENT, env, 10f);
		Assert.True(Scene.RunUntil(() => env.bossTriggers.activeSelf));
		List<PlayMusicEvent> played = new List<PlayMusicEvent>();
		EventRouter.Subscribe(Globals.eventTypes.PLAYMUSIC, e => played.Add((PlayMusicEvent)e.Data[0]));

		// As the camera's showdown intro does: the room cracks, then breaks.
		env.BossRoomCrack();
		env.BossRoomBreak();
		Assert.True(env.bosses[2].activeSelf);
		// Across the crack and the break exactly one looping PLAYMUSIC event is published;
		// showdownBoss 2 maps to BOSS3.
		PlayMusicEvent music = Assert.Single(played);
		Assert.Equal(MusicManager.musics.BOSS3, music.Track);
		Assert.True(music.Loop);
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void InTheShowdownBossFightJakeComesAsTheBossVariation() {
		Scene.Reset();
		FriendAttackManager friends = Scene.Add<FriendAttackManager>("friendsManager");
		friends.guiJunk = GuiJunk();
		friends.jakeVariations = new[] { Scene.Blank("jake"), Scene.Blank("jakeBoss") };
		friends.jakeVariations[0].SetActive(false);
		friends.jakeVariations[1].SetActive(false);
		// Start and one frame run in the default mode, before the showdown mode is set.
		Scene.Start(friends);
		Host.Frame();
		Globals.gameMode = Globals.gameModes.SHOWDOWN;

		// In phase 2 friend 0 brings the plain variation 0, and in phase 3 it brings variation 1;
		// AddFriend comes before each UseAttack.
		Globals.questPhase = 2;
		friends.AddFriend(0);
		friends.UseAttack();
		Assert.True(friends.jakeVariations[0].activeSelf);
		Assert.False(friends.jakeVariations[1].activeSelf);

		Globals.questPhase = 3;
		friends.AddFriend(0);
		friends.UseAttack();
		Assert.True(friends.jakeVariations[1].activeSelf);
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void FootstepsAreGrassInTheForestDirtInCandyAndGutsSolidElsewhere() {
		Scene.Reset();
		Footsteps feet = Scene.Start(Scene.Add<Footsteps>("finn"));
		List<string> steps = new List<string>();
		EventRouter.Subscribe(Globals.eventTypes.PLAYSFXATVOLUME, e => steps.Add(((PlaySFXEvent)e.Data[0]).Clip.ToString()));
		// TOMB stands for every other environment. Each Footstep message should publish exactly
		// one sound, and only the prefix of the clip name is checked.
		Globals.environments[] where = { Globals.environments.FOREST, Globals.environments.CANDY, Globals.environments.GUTS, Globals.environments.TOMB };
		foreach (Globals.environments environment in where) {
			Globals.environment = environment;
			feet.gameObject.SendMessage("Footstep");
		}
		Assert.Equal(4, steps.Count);
		Assert.StartsWith("walkGrass", steps[0]);
		Assert.StartsWith("walkDirt", steps[1]);
		Assert.StartsWith("walkDirt", steps[2]);
		Assert.StartsWith("walkSolid", steps[3]);
	}

	[Fact]
	public void AWiggledJellyCubeSpringsBackToItsOwnScale() {
		Scene.Reset();
		JellyCube cube = Scene.Add<JellyCube>("jellycube");
		Scene.Comp<Obstacle>(cube.gameObject, o => o.hitPoints = 3);
		// The scale is non-uniform, so the final check proves the cube returns to its own scale
		// and not to one.
		cube.transform.localScale = new Vector3(1, 2, 1);
		Scene.Start(cube);
		cube.Wiggle();
		Host.Frame();
		// After one frame the cube is squashed: x has grown past 1.1 and y has fallen below 1.7.
		Assert.True(cube.transform.localScale.x > 1.1f && cube.transform.localScale.y < 1.7f);
		// A second wiggle during the first still ends, 0.6 seconds later, at exactly (1, 2, 1).
		cube.Wiggle();
		Host.Run(0.6f);
		Assert.Equal(new Vector3(1, 2, 1), cube.transform.localScale);
	}
}
