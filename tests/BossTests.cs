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
}
