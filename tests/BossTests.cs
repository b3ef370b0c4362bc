using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The bosses: showdown bosses in their boss rooms, punched through their weak points, and the
// mobile bosses that chase the player with a bag of attacks.
public class BossTests {
	/// <summary>The boss room as the level holds it: the room, the boss inside, its weak point and the health meter.</summary>
	static GumballGuardian GumballRoom(out BossRoom room, out Weakpoint weak, out BossHealthMeter meter) {
		room = Scene.Add<BossRoom>("bossChunk");
		GumballGuardian boss = Scene.Add<GumballGuardian>("gumball guardian");
		boss.transform.parent = room.transform;
		room.boss = boss.gameObject;
		boss.animator = boss.GetComponent<Animator>();
		boss.attackColliders = Scene.Children(null, "attackCollider", 4);
		boss.attackEffects = Scene.Children(null, "attackEffect", 4);
		boss.attackCues = Scene.Children(null, "attackCue", 8);
		boss.gumballs = Scene.Children(null, "gumball", 3);
		foreach (GameObject g in boss.gumballs) {
			g.AddComponent<BossProjectile>();
			g.AddComponent<CrazyEffect>();
		}
		boss.runes = Scene.Blank("runes");
		Scene.Blank("runeRing").transform.parent = boss.runes.transform;
		boss.bossMeter = Meter();
		meter = boss.bossMeter.GetComponent<BossHealthMeter>();
		weak = new GameObject("bossWeak").AddComponent<Weakpoint>();
		weak.gameObject.AddComponent<BoxCollider>();
		weak.transform.parent = boss.transform;
		weak.boss = boss.gameObject;
		Scene.Fill(boss);
		Scene.Start(room);
		return boss;
	}

	[Fact]
	public void AShowdownBossIsPunchedWeakenedAndDefeated() {
		Scene.Reset();
		Globals.gameMode = Globals.gameModes.SHOWDOWN;
		Globals.portalDifficulty = 0;
		int defeated = 0;
		EventRouter.Subscribe(Globals.eventTypes.SHOWDOWNBOSSDEFEATED, e => defeated++);
		BossRoom room;
		Weakpoint weak;
		BossHealthMeter meter;
		GumballGuardian boss = GumballRoom(out room, out weak, out meter);
		Assert.False(boss.gameObject.activeSelf);
		room.Crack();
		room.Break();
		Assert.True(boss.gameObject.activeInHierarchy);
		Host.Run(1f);

		// Seven plain punches, a second apart as the player's hit buffer allows.
		for (int i = 0; i < 7; i++) {
			Globals.hitPointDamage = 1;
			Assert.False(weak.Damage());
			Host.Run(1f);
		}
		Assert.Equal(1.65f / 8f, meter.juiceHolder.transform.localScale.y, 3);
		Assert.False(boss.animator.GetBool("Weakened"));

		// A charged punch steps past the health and weakens the boss.
		Globals.hitPointDamage = 2;
		Assert.False(weak.Damage());
		Assert.True(boss.animator.GetBool("Weakened"));
		Assert.True(boss.bigWeakCollider.activeSelf);
		Host.Run(2.5f);
		Assert.True(boss.weakArrow.activeSelf);

		// The punch while weakened is the one that counts: the player makes the boss angry.
		Assert.True(weak.Damage());
		weak.MakeAngry();
		Assert.True(Scene.RunUntil(() => defeated > 0, 6f));
		Assert.Equal(1, defeated);
		Assert.True(boss.brokenVersion.activeSelf);
		Assert.False(boss.unbrokenVersion.activeSelf);
		Assert.Empty(Host.errors);
	}

	static GameObject Meter() {
		return Scene.Start(Scene.Add<BossHealthMeter>("bossMeter")).gameObject;
	}

	/// <summary>The ground drum under a mobile boss, with the three lanes' cues riding on it.</summary>
	static GameObject[] Cues(out GameObject ground) {
		ground = new GameObject("ground");
		ground.transform.position = new Vector3(0, -14f, 0);
		GameObject cueRoot = new GameObject("groundcues");
		cueRoot.transform.parent = ground.transform;
		GameObject[] cues = Scene.Children(null, "groundcue", 3);
		for (int i = 0; i < 3; i++) {
			cues[i].transform.parent = cueRoot.transform;
			cues[i].transform.localPosition = new Vector3(i - 1, 0, 0);
			Scene.Fill(cues[i].AddComponent<GroundObstacleSpawner>());
		}
		return cues;
	}

	/// <summary>A mobile boss is an obstacle the player can juggle, flying in front of the player.</summary>
	static T Mobile<T>(string name) where T : MonoBehaviour {
		T boss = Scene.Add<T>(name);
		boss.transform.position = new Vector3(0, 0.7f, 2.5f);
		Obstacle body = boss.gameObject.AddComponent<Obstacle>();
		body.boss = true;
		Scene.Fill(body);
		return boss;
	}

	/// <summary>The forest wizard as the mobile boss level holds it: over the ground, with its cues, burrs, chicken and meter.</summary>
	static ForestWizard Wizard() {
		ForestWizard boss = Mobile<ForestWizard>("forest wizard");
		boss.animator = boss.GetComponent<Animator>();
		boss.groundcues = Cues(out boss.ground);
		boss.groundObstacles = Scene.Children(null, "groundObstacle", 2);
		boss.burrs = Scene.Children(null, "burr", 3);
		boss.projectiles = Scene.Children(null, "chicken", 1);
		boss.projectiles[0].AddComponent<BossProjectile>();
		boss.bossMeter = Meter();
		return Scene.Start(boss);
	}

	/// <summary>Lemongrab as the mobile boss level holds it: over the ground, with its cues, rain, lemon people and meter.</summary>
	static Lemongrab Lemon() {
		Lemongrab boss = Mobile<Lemongrab>("lemongrab");
		boss.animator = boss.GetComponent<Animator>();
		boss.groundcues = Cues(out boss.ground);
		boss.squirtObstacles = Scene.Children(null, "squirt", 2);
		foreach (GameObject g in boss.squirtObstacles) {
			g.SetActive(false);
			Scene.Fill(g.AddComponent<LemonRain>());
		}
		boss.lemonMob = Scene.Children(null, "lemonPerson", 6);
		foreach (GameObject g in boss.lemonMob) {
			g.SetActive(false);
			LemonPerson p = g.AddComponent<LemonPerson>();
			p.ground = boss.ground;
			Scene.Fill(p);
		}
		boss.usingSwordClips = new AudioClip[] { Resources.Load("sword", typeof(AudioClip)) as AudioClip };
		boss.bossMeter = Meter();
		return Scene.Start(boss);
	}

	/// <summary>Runs the fight and reads which attack each draw took out of the boss's bag.</summary>
	static List<int> Draws(MonoBehaviour boss, int bag, int count) {
		List<int> pool = Scene.Private<List<int>>(boss, "attackPool");
		Host.Run(4f);
		EventRouter.Publish(Globals.eventTypes.STARTMOBILEBOSSFIGHT, null);
		List<int> drawn = new List<int>();
		List<int> before = new List<int>(pool);
		while (drawn.Count < count && Time.time < 300f) {
			// The pulls and throws are keyed to the art's animation curves, which reach 1 when played.
			boss.GetComponent<Animator>().SetFloat("cPull", 1);
			boss.GetComponent<Animator>().SetFloat("cToss", 1);
			Host.Frame();
			if (pool.Count == before.Count) continue;
			List<int> left = before.Count > pool.Count ? before : Enumerable.Range(0, bag).ToList();
			foreach (int a in left) if (!pool.Contains(a)) drawn.Add(a);
			before = new List<int>(pool);
		}
		return drawn;
	}

	/// <summary>Every round of the bag holds each attack once, and the last attack is not always drawn last.</summary>
	static void EachOncePerRound(List<int> drawn, int bag, int rounds) {
		Assert.Equal(bag * rounds, drawn.Count);
		bool lastNotAlwaysLast = false;
		for (int round = 0; round < rounds; round++) {
			List<int> r = drawn.GetRange(round * bag, bag);
			Assert.Equal(Enumerable.Range(0, bag), r.OrderBy(a => a));
			if (r[bag - 1] != bag - 1) lastNotAlwaysLast = true;
		}
		Assert.True(lastNotAlwaysLast);
	}

	[Fact]
	public void AMobileBossDrawsEveryAttackOfItsBagOncePerRound() {
		Scene.Reset();
		Globals.portalDifficulty = 0;
		EachOncePerRound(Draws(Wizard(), 4, 24), 4, 6);
		Assert.Empty(Host.errors);

		Scene.Reset();
		Globals.portalDifficulty = 1;
		EachOncePerRound(Draws(Lemon(), 3, 18), 3, 6);
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void TheBeastWindsDownEachSwingByItsOwnTelegraph() {
		Scene.Reset();
		Globals.portalDifficulty = 0;
		Beast beast = Scene.Add<Beast>("beast");
		beast.animator = beast.GetComponent<Animator>();
		beast.attackColliders = Scene.Children(null, "attackCollider", 4);
		beast.burrs = Scene.Children(null, "burr", 6);
		beast.suckingParticles = Scene.Children(null, "sucking", 2);
		beast.bossMeter = Meter();
		Scene.Start(beast);

		// From the pick to the swing is the telegraph; from the swing to its end is twice that.
		float picked = 0, swung = 0;
		int type = 0, checkedTypes = 0;
		bool attacking = false;
		while (Time.time < 60f) {
			Host.Frame();
			if (beast.animator.GetInteger("AttackType") > 0 && !attacking) {
				picked = Time.time;
				type = beast.animator.GetInteger("AttackType");
			}
			if (beast.animator.GetBool("Attack") != attacking) {
				attacking = !attacking;
				if (attacking) swung = Time.time;
				else {
					Assert.InRange(Time.time - swung, 2 * (swung - picked) - 0.05f, 2 * (swung - picked) + 0.05f);
					if (type >= 3) checkedTypes++;
				}
			}
		}
		Assert.True(checkedTypes >= 2);
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void TheForestWizardLeavesTheCueItJustCast() {
		Scene.Reset();
		Globals.portalDifficulty = 0;
		ForestWizard boss = Wizard();
		// Every cue on the right lane, so each ground attack is cued at world x 1.
		foreach (GameObject cue in boss.groundcues) cue.transform.localPosition = new Vector3(1, 0, 0);
		Host.Run(4f);
		EventRouter.Publish(Globals.eventTypes.STARTMOBILEBOSSFIGHT, null);

		int left = 0;
		string before = "";
		for (float t = 0; t < 60f; t += Host.frameTime) {
			boss.animator.SetFloat("cPull", 1);
			boss.animator.SetFloat("cToss", 1);
			Host.Frame();
			string state = Scene.Private<object>(boss, "state").ToString();
			if (before == "CONJURE" && state == "FLYING") {
				// Half a second to move away, unless a wander or the next queued attack cuts in.
				bool alone = true;
				for (int i = 0; i < 32; i++) {
					Host.Frame();
					t += Host.frameTime;
					if (iTween.Count(boss.gameObject) > 1 || Scene.Private<object>(boss, "state").ToString() != "FLYING") alone = false;
				}
				if (alone) {
					Assert.True(Mathf.Abs(boss.transform.position.x - 1) > 0.5f, "x " + boss.transform.position.x);
					left++;
				}
				state = Scene.Private<object>(boss, "state").ToString();
			}
			before = state;
		}
		Assert.True(left >= 3);
		Assert.Empty(Host.errors);
	}

	static Crabbit Crab() {
		Globals.portalDifficulty = 1;
		Crabbit crab = Scene.Add<Crabbit>("crabbit");
		crab.transform.position = new Vector3(0, 0.8f, 3.5f);
		crab.buffAnimator = Scene.Blank("buff").GetComponent<Animator>();
		crab.buffVersion = crab.buffAnimator.gameObject;
		GameObject cues = new GameObject("groundcues");
		crab.groundcues = Scene.Children(null, "groundcue", 3);
		foreach (GameObject g in crab.groundcues) g.transform.parent = cues.transform;
		crab.shockwaveBits = Scene.Children(null, "shockwaveBit", 2);
		crab.slamGroundParticles = Scene.Blank("slamGroundParticles");
		crab.slamGroundParticles.SetActive(false);
		// The player stands well away from the shockwave.
		crab.player = new GameObject("player");
		crab.player.SetActive(false);
		crab.player.AddComponent<PlayerMove>();
		crab.player.transform.position = new Vector3(0, 0, -20);
		return Scene.Start(crab);
	}

	[Fact]
	public void CrabbitSlamsWithItsGroundParticlesAndSwoopsInScaledTime() {
		// The slam: the ground particles come on where it lands.
		Scene.Reset();
		Crabbit crab = Crab();
		Host.Frame();
		crab.chasing = true;
		crab.TransformToBuff();
		Assert.True(Scene.RunUntil(() => crab.slamGroundParticles.activeSelf, 6f));
		Assert.True(crab.slamGroundParticles.particleSystem.isPlaying);
		Assert.True(crab.shockwave.activeSelf);
		Assert.Equal(0.1f, crab.slamGroundParticles.transform.position.y, 2);
		Assert.Empty(Host.errors);

		// The swoop: faster on a harder portal, rising the same height (time 2/1.25 s to height 1.25).
		Scene.Reset();
		crab = Crab();
		Host.Frame();
		crab.dumb = true;
		crab.TransformToBuff();
		Assert.True(Scene.RunUntil(() => crab.buffVersion.activeSelf, 2f));
		float start = Time.time;
		Assert.True(Scene.RunUntil(() => crab.swoopCollider.activeSelf, 3f));
		Assert.InRange(Time.time - start, 1.6f, 1.7f);
		Assert.Equal(1.25f, crab.transform.position.y, 2);
		Assert.Empty(Host.errors);
	}

	/// <summary>Maja's rig as the mobile boss level holds it: Maja facing the player (her model with its animator
	/// on a child) and Crabbit under one root, over the player's ground, with the lane cues riding it.</summary>
	static Maja MajaRig(PlayerMove player, out Crabbit crab) {
		GameObject rig = new GameObject("majaRig");
		Maja maja = Mobile<Maja>("maja");
		maja.transform.parent = rig.transform;
		maja.transform.eulerAngles = new Vector3(0, 180, 0);
		maja.ground = player.ground;
		maja.player = player.gameObject;
		maja.animator = Scene.Child(maja.gameObject, "majaModel").GetComponent<Animator>();
		maja.GetComponent<Obstacle>().breakAnimator = maja.animator;
		maja.lightningBalls = Scene.Children(null, "lightningBall", 4);
		foreach (GameObject b in maja.lightningBalls) b.SetActive(false);
		maja.attackObjectCues = Scene.Children(null, "beamCue", 1);
		maja.attackObjects = Scene.Children(null, "beam", 1);
		maja.attackObjectColliders = Scene.Children(null, "beamCollider", 1);
		maja.bossMeter = Meter();

		crab = Scene.Add<Crabbit>("crabbit");
		crab.transform.parent = rig.transform;
		crab.transform.position = new Vector3(0, 0.8f, 3.5f);
		crab.maja = maja.gameObject;
		crab.player = player.gameObject;
		crab.fluffyAnimator = Scene.Blank("fluffy").GetComponent<Animator>();
		crab.fluffyVersion = crab.fluffyAnimator.gameObject;
		crab.buffAnimator = Scene.Blank("buff").GetComponent<Animator>();
		crab.buffVersion = crab.buffAnimator.gameObject;
		GameObject cues = Scene.Child(player.ground, "groundcues");
		crab.groundcues = Scene.Children(cues, "groundcue", 3);
		crab.shockwaveBits = Scene.Children(null, "shockwaveBit", 2);
		Scene.Fill(crab);
		maja.crabbit = crab.gameObject;
		Scene.Fill(maja);
		crab.gameObject.SetActive(true);
		maja.gameObject.SetActive(true);
		return maja;
	}

	[Fact]
	public void MajaCallsCrabbitAndIsBeatenByAFriendAndPunches() {
		Scene.Reset();
		Globals.portalDifficulty = 1;
		PlayerMove player = RunTests.Running();
		Scene.Comp<CheevosManager>(player.cheevos);
		Crabbit crab;
		Maja maja = MajaRig(player, out crab);
		BossHealthMeter meter = maja.bossMeter.GetComponent<BossHealthMeter>();
		int punched = 0;
		EventRouter.Subscribe(Globals.eventTypes.PUNCHMOBILEBOSS, e => punched++);
		Host.Run(4f);
		EventRouter.Publish(Globals.eventTypes.STARTMOBILEBOSSFIGHT, null);

		// Called in, Crabbit turns buff, slams and swoops while Maja keeps out of reach, then lies
		// weak for three seconds before she comes back.
		Assert.True(Scene.RunUntil(() => crab.buffVersion.activeSelf, 20f));
		bool slam = false, swoop = false;
		Assert.True(Scene.RunUntil(() => {
			slam |= crab.shockwave.activeSelf;
			swoop |= crab.swoopCollider.activeSelf;
			return crab.fluffyVersion.activeSelf;
		}, 15f));
		Assert.True(slam && swoop);
		Assert.True(maja.transform.position.z > 3.5f);
		Host.Run(2.5f);
		Assert.Equal("CONJURE", Scene.Private<object>(maja, "state").ToString());
		Assert.True(Scene.RunUntil(() => Mathf.Abs(maja.transform.position.z - 2.5f) < 0.1f, 2f));

		// A friend attack takes its damage from her and knocks Crabbit away.
		EventRouter.Publish(Globals.eventTypes.FRIENDATTACK, player, 3);
		Host.Run(1f);
		Assert.Equal(1.65f / 2, meter.juiceHolder.transform.localScale.y, 3);
		Assert.True(Vector3.Distance(new Vector3(3, 5, 3.5f), crab.transform.position) < 0.01f);

		// Juggled while she reels, the punch that takes her last point is the finishing punch.
		for (int i = 0; i < 3; i++) {
			Globals.hitPointDamage = 1;
			maja.GetComponent<Obstacle>().PunchJuggle();
			Host.Run(0.6f);
		}
		Assert.Equal(Globals.workingTimeScale * 0.2f, Time.timeScale, 3);
		Assert.True(Scene.RunUntil(() => punched > 0, 2f));
		Assert.Equal(0.5f, maja.transform.position.z, 1);
		Host.Run(0.5f);
		Assert.True(maja.transform.position.z > 3f);
		Assert.Empty(Host.errors);
	}
}
