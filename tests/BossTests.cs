using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

// The bosses: showdown bosses in their boss rooms, punched through their weak points, and the
// mobile bosses that chase the player with a bag of attacks.
public class BossTests {
	static GameObject[] Blanks(string name, int n) {
		GameObject[] gos = new GameObject[n];
		for (int i = 0; i < n; i++) gos[i] = Scene.Blank(name + i);
		return gos;
	}

	static T Private<T>(object script, string field) {
		return (T)script.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(script);
	}

	/// <summary>The boss room as the level holds it: the room, the boss inside, its weak point and the health meter.</summary>
	static GumballGuardian GumballRoom(out BossRoom room, out Weakpoint weak, out BossHealthMeter meter) {
		room = Scene.Add<BossRoom>("bossChunk");
		GumballGuardian boss = Scene.Add<GumballGuardian>("gumball guardian");
		boss.transform.parent = room.transform;
		room.boss = boss.gameObject;
		boss.animator = boss.GetComponent<Animator>();
		boss.attackColliders = Blanks("attackCollider", 4);
		boss.attackEffects = Blanks("attackEffect", 4);
		boss.attackCues = Blanks("attackCue", 8);
		boss.gumballs = Blanks("gumball", 3);
		foreach (GameObject g in boss.gumballs) {
			g.AddComponent<BossProjectile>();
			g.AddComponent<CrazyEffect>();
		}
		boss.runes = Scene.Blank("runes");
		Scene.Blank("runeRing").transform.parent = boss.runes.transform;
		meter = Scene.Add<BossHealthMeter>("bossMeter");
		boss.bossMeter = meter.gameObject;
		Scene.Start(meter);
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
	/// <summary>The forest wizard as the mobile boss level holds it: over the ground, with its cues, burrs, chicken and meter.</summary>
	static ForestWizard Wizard() {
		ForestWizard boss = Scene.Add<ForestWizard>("forest wizard");
		boss.transform.position = new Vector3(0, 0.7f, 2.5f);
		boss.animator = boss.GetComponent<Animator>();
		Obstacle body = boss.gameObject.AddComponent<Obstacle>();
		body.boss = true;
		boss.ground = new GameObject("ground");
		boss.ground.transform.position = new Vector3(0, -14f, 0);
		GameObject cueRoot = new GameObject("groundcues");
		cueRoot.transform.parent = boss.ground.transform;
		boss.groundcues = Blanks("groundcue", 3);
		for (int i = 0; i < 3; i++) {
			boss.groundcues[i].transform.parent = cueRoot.transform;
			boss.groundcues[i].transform.localPosition = new Vector3(i - 1, 0, 0);
			Scene.Fill(boss.groundcues[i].AddComponent<GroundObstacleSpawner>());
		}
		boss.groundObstacles = Blanks("groundObstacle", 2);
		boss.burrs = Blanks("burr", 3);
		boss.projectiles = Blanks("chicken", 1);
		boss.projectiles[0].AddComponent<BossProjectile>();
		BossHealthMeter meter = Scene.Add<BossHealthMeter>("bossMeter");
		boss.bossMeter = meter.gameObject;
		Scene.Start(meter);
		Scene.Fill(body);
		return Scene.Start(boss);
	}

	[Fact]
	public void AMobileBossDrawsEveryAttackOfItsBagOncePerRound() {
		Scene.Reset();
		Globals.portalDifficulty = 0;
		ForestWizard boss = Wizard();
		List<int> pool = Private<List<int>>(boss, "attackPool");
		Host.Run(4f);
		EventRouter.Publish(Globals.eventTypes.STARTMOBILEBOSSFIGHT, null);

		// The pulls and throws are keyed to the art's animation curves, which reach 1 when played.
		List<int> drawn = new List<int>();
		List<int> before = new List<int>(pool);
		while (drawn.Count < 24 && Time.time < 200f) {
			boss.animator.SetFloat("cPull", 1);
			boss.animator.SetFloat("cToss", 1);
			Host.Frame();
			if (pool.Count == before.Count) continue;
			List<int> left = before.Count > pool.Count ? before : new List<int> { 0, 1, 2, 3 };
			foreach (int a in left) if (!pool.Contains(a)) drawn.Add(a);
			before = new List<int>(pool);
		}
		Assert.Equal(24, drawn.Count);
		bool lastNotAlwaysLast = false;
		for (int round = 0; round < 6; round++) {
			List<int> r = drawn.GetRange(round * 4, 4);
			r.Sort();
			Assert.Equal(new List<int> { 0, 1, 2, 3 }, r);
			if (drawn[round * 4 + 3] != 3) lastNotAlwaysLast = true;
		}
		Assert.True(lastNotAlwaysLast);
		Assert.Empty(Host.errors);
	}
}
