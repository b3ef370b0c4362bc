using System.Collections.Generic;
using UnityEngine;
using Xunit;
using static RunTests;

// What the player gathers: a foe's coin burst flies coins to the treasure meter and drops coins ahead
// that fill it when picked up; the chest at the end of a quest offers three power-ups, and the one
// tapped twice is put on the player.
public class CoinTests {
	// A pooled foe as the scene holds it: the Obstacle under its pool root, riding the ground, with
	// its trigger collider on a child tagged "Obstacle"; standing the given degrees of ground ahead.
	static Obstacle Foe(GameObject ground, string name, float degrees) {
		Obstacle foe = RunTests.Foe(ground, name, degrees);
		foe.gameObject.SetActive(true);
		return foe;
	}

	// The coins as the scene holds them: the HUD coins under the coin pool, flown past the coin
	// camera to the meter; the coin spots riding the ground and the pooled 3D coins, each with its
	// coin, heart, collectable and time-shard faces and a "coinTrigger" collider turned on after a
	// second.
	static CoinManager3D Coins(PlayerMove player, out CoinPool pool) {
		GUIManager gui = player.guiJunk.GetComponent<GUIManager>();
		pool = Scene.Add<CoinPool>("coinPool");
		foreach (GameObject c in Scene.Children(pool.gameObject, "hudCoin", 8)) {
			c.SetActive(false);
			c.AddComponent<Coin>();
		}
		pool.guiCam = gui.guiCam;
		pool.coinCam = Scene.Blank("coinCam");
		pool.coinCam.AddComponent<Camera>();
		pool.coinCam.transform.position = new Vector3(0f, 100f, 0f);
		pool.treasureMeter = gui.treasureMeter;
		Scene.Start(pool);

		CoinManager3D manager = Scene.Add<CoinManager3D>("coinManager");
		manager.ground = player.ground;
		manager.coinspots = new GameObject[6];
		manager.coins = new GameObject[6];
		for (int i = 0; i < 6; i++) {
			CoinSpot spot = Scene.Add<CoinSpot>("coinspot" + i);
			spot.coinManager = manager.gameObject;
			spot.transform.parent = player.ground.transform;
			spot.gameObject.AddComponent<BoxCollider>().size = Vector3.one * 0.3f;
			manager.coinspots[i] = spot.gameObject;

			Coin3D coin = Scene.Add<Coin3D>("coin" + i);
			coin.ground = player.ground;
			coin.coinManager = manager.gameObject;
			coin.guiJunk = gui.gameObject;
			coin.player = player.gameObject;
			coin.coin = Scene.Child(coin.gameObject, "coinGrafx");
			coin.grafx = coin.coin;
			coin.heart = Scene.Child(coin.gameObject, "heart");
			coin.collectableRoot = Scene.Child(coin.gameObject, "collectables");
			coin.timeshardRoot = Scene.Child(coin.gameObject, "timeshard");
			GameObject trigger = Scene.Child(coin.gameObject, "coinTrigger");
			trigger.AddComponent<BoxCollider>().size = Vector3.one * 0.4f;
			coin.colliders = new GameObject[] { trigger };
			Scene.Fill(coin);
			Scene.Fill(spot);
			manager.coins[i] = coin.gameObject;
		}
		return Scene.Start(manager);
	}

	// The chest's power-up screen, up with the HUD: three buttons, each with a "Button" collider the chest camera
	// sees, and the graphics of every power-up under one root.
	internal static PowerupGet Chest(PlayerMove player) {
		PowerupGet get = Scene.Add<PowerupGet>("powerupGet");
		get.player = player.gameObject;
		get.guiJunk = player.guiJunk;
		get.ground = player.ground;
		get.cam = Scene.Blank("chestCam");
		Camera cam = get.cam.AddComponent<Camera>();
		cam.orthographic = true;
		cam.orthographicSize = 3f;
		get.transform.position = new Vector3(0f, 1000f, 0f);
		get.cam.transform.position = new Vector3(0f, 1000f, -10f);
		get.descriptionTxt = Scene.Child(Scene.Child(get.gameObject, "descriptionRoot"), "description");
		get.chest = Scene.Child(Scene.Child(get.gameObject, "chestRoot"), "chest");
		get.powerups = Scene.Children(get.gameObject, "powerup", 3);
		foreach (GameObject button in get.powerups) {
			GameObject hit = Scene.Child(button, "buttonCollider");
			hit.tag = "Button";
			hit.AddComponent<BoxCollider>().size = new Vector3(2f, 2f, 1f);
		}
		get.powerupGrafxRoot = Scene.Child(get.gameObject, "grafxRoot");
		get.powerupGrafxs = Scene.Children(get.powerupGrafxRoot, "powerupGrafx", 18);
		get.powerupNames = Scene.Children(get.gameObject, "powerupName", 3);
		Scene.Fill(get);
		return get;
	}

	// The power-ups the chest shows: the graphics placed on its buttons.
	static List<int> Offered(PowerupGet get) {
		List<int> offered = new List<int>();
		for (int i = 0; i < get.powerupGrafxs.Length; i++) {
			if (get.powerupGrafxs[i].activeSelf && get.powerupGrafxs[i].transform.parent != get.powerupGrafxRoot.transform) offered.Add(i);
		}
		return offered;
	}

	static void Click(PowerupGet get, GameObject button) {
		Scene.Tap(get.cam.camera, button);
	}

	[Fact]
	public void ACoinBurstFillsTheMeterAndTheChestGivesAPowerup() {
		Scene.Reset();
		float juice = 0f;
		List<int> unlocked = new List<int>();
		EventRouter.Subscribe(Globals.eventTypes.ADDTREASUREJUICE, e => juice += (float)e.Data[0]);
		EventRouter.Subscribe(Globals.eventTypes.GALLERYUNLOCK, e => unlocked.Add((int)e.Data[0]));
		PlayerMove player = Running();
		GUIManager gui = player.guiJunk.GetComponent<GUIManager>();
		CoinPool pool;
		CoinManager3D manager = Coins(player, out pool);
		Host.Run(5.5f);

		// A foe punched in the lane bursts its coins.
		Obstacle foe = Foe(player.ground, "stumpy", 12f);
		PunchWhenNear(foe);
		Assert.True(Scene.RunUntil(() => !foe.gameObject.activeSelf, 1f));
		Host.Frame();
		Assert.Equal(6, CountActive(pool.transform));
		Assert.True(Scene.RunUntil(() => CountActive(pool.transform) == 0, 2f));

		// The coins dropped ahead come down the lanes; the player steers into them.
		Scene.RunUntil(() => {
			GameObject next = null;
			foreach (GameObject c in manager.coins) {
				if (c.activeSelf && c.transform.position.z > -0.2f && (next == null || c.transform.position.z < next.transform.position.z)) next = c;
			}
			if (next != null) Input.SetAxis("Horizontal", next.transform.position.x / 3f);
			return CountActive(manager.coins) == 0 && juice > 0f;
		}, 8f);
		Assert.True(juice >= 1f);
		Host.Run(0.6f);
		Assert.Equal(juice, gui.treasureGet);
		Assert.Equal(juice / 20f * 1.6f, gui.treasureMeterJuiceHolder.transform.localScale.y, 3);

		// The chest in single-health mode offers three power-ups, none of them for health.
		Globals.singleHealth = true;
		PowerupGet get = Chest(player);
		Scene.Start(get);
		Assert.Equal(3, Offered(get).Count);
		Assert.DoesNotContain(Offered(get), i => i == 5 || i == 6 || i == 7 || i == 13);
		Host.Run(3.5f);

		// A power-up tapped twice goes on the player.
		get.gameObject.SetActive(false);
		Globals.restrictPowerups = true;
		Globals.powerups = new int[] { 2, 4, 9 };
		get.gameObject.SetActive(true);
		Host.Run(3.5f);
		Click(get, get.powerups[1]);
		Click(get, get.powerups[1]);
		Host.Run(2f);
		Assert.True(player.collectedPowerups[4]);
		Assert.True(Globals.suckCollectables);
		Assert.Contains(59, unlocked);
		Assert.False(player.collectedPowerups[2]);
		Assert.Empty(Host.errors);
	}

	// A full meter opens the chest and slides away, and the coins of later bursts stay away (only
	// the HUD coins still fly) until the meter comes back; a full meter takes no more juice.
	[Fact]
	public void AFullMeterOpensTheChestAndStopsTheCoins() {
		Scene.Reset();
		PlayerMove player = Running();
		GUIManager gui = player.guiJunk.GetComponent<GUIManager>();
		CoinPool pool;
		CoinManager3D manager = Coins(player, out pool);
		Host.Run(5f);
		EventRouter.Publish(Globals.eventTypes.ADDTREASUREJUICE, player, 19f);
		Host.Run(1f);
		Assert.False(gui.IsTreasureMeterFull());
		Assert.False(Globals.disableCoinGeneration);
		EventRouter.Publish(Globals.eventTypes.ADDTREASUREJUICE, player, 1f);
		Host.Run(1f);
		Assert.True(gui.IsTreasureMeterFull());
		Assert.True(gui.openChestIcon.activeSelf);
		Assert.False(gui.closedChestIcon.activeSelf);
		Assert.True(Globals.disableCoinGeneration);
		EventRouter.Publish(Globals.eventTypes.ADDTREASUREJUICE, player, 1f);
		Host.Run(1f);
		Assert.Equal(20f, gui.treasureGet);

		EventRouter.Publish(Globals.eventTypes.COINSPLOSION, player, 3, new Vector3(0f, 0.3f, 2f));
		Host.Run(0.2f);
		Assert.Equal(3, CountActive(pool.transform));
		Assert.Equal(0, CountActive(manager.coins));

		// The chest empties the meter; taking its power-up brings the meter back, and the coins.
		PowerupGet get = Chest(player);
		Scene.Start(get);
		Assert.Equal(0f, gui.treasureGet);
		Host.Run(3.5f);
		Click(get, get.powerups[0]);
		Click(get, get.powerups[0]);
		Host.Run(3.5f);
		Assert.True(gui.closedChestIcon.activeSelf);
		Assert.False(Globals.disableCoinGeneration);
		EventRouter.Publish(Globals.eventTypes.COINSPLOSION, player, 3, new Vector3(0f, 0.3f, 2f));
		Host.Run(0.2f);
		Assert.Equal(3, CountActive(manager.coins));
		Assert.Empty(Host.errors);
	}

	// Boost juice is kept for the next quest: at its start the game stops to show the bottle, then
	// runs at three times speed with the player invincible, breaking what it runs into; the bottle
	// is used up.
	[Fact]
	public void BoostJuiceStopsTheGameToShowItselfThenSpeedsThePlayerThrough() {
		Scene.Reset();
		PlayerMove player = Running();
		GUIManager gui = player.guiJunk.GetComponent<GUIManager>();
		player.powerupBoostJuice.transform.parent = player.grafix.transform;
		PowerupUse juice = player.powerupBoostJuice.AddComponent<PowerupUse>();
		juice.player = player.gameObject;
		Scene.Fill(juice);
		player.EnablePowerup(11);
		Assert.True(player.collectedPowerups[11]);

		player.CheckBoostJuice();
		Assert.Equal(0f, Time.timeScale);
		Host.Run(1f);
		Assert.Same(Camera.main.transform, juice.transform.parent);
		Assert.True(Scene.RunUntil(() => !juice.gameObject.activeSelf, 3f));
		Assert.Same(player.grafix.transform, juice.transform.parent);
		Assert.True(Scene.RunUntil(() => Time.timeScale == Globals.workingTimeScale * 3f, 3f));
		Assert.False(player.collectedPowerups[11]);

		Obstacle rock = Foe(player.ground, "rock", 15f);
		Assert.True(Scene.RunUntil(() => !rock.gameObject.activeSelf, 3f));
		Assert.Equal(3, gui.heartsCount);
		Assert.Empty(Host.errors);
	}

	// Single-health mode leaves out the health power-ups (EnablePowerup 5, 6, 7 and 13) and no
	// other: the speed wand (8) and power juice (14) are still offered.
	[Fact]
	public void InSingleHealthTheChestLeavesOutOnlyTheHealthPowerups() {
		Scene.Reset();
		Globals.singleHealth = true;
		PlayerMove player = Running();
		PowerupGet get = Chest(player);
		Scene.Start(get);
		HashSet<int> offered = new HashSet<int>();
		for (int i = 0; i < 15; i++) {
			offered.UnionWith(Offered(get));
			Host.Run(3f);
			get.gameObject.SetActive(false);
			get.gameObject.SetActive(true);
		}
		Assert.DoesNotContain(5, offered);
		Assert.DoesNotContain(6, offered);
		Assert.DoesNotContain(7, offered);
		Assert.DoesNotContain(13, offered);
		Assert.Contains(8, offered);
		Assert.Contains(14, offered);
		Assert.Empty(Host.errors);
	}

	// A pooled coin listens for the clears only while it is out: taken from the pool again and
	// again, it still runs its clear handler once per clear.
	[Fact]
	public void APooledCoinClearsOncePerClear() {
		Scene.Reset();
		PlayerMove player = Running();
		CoinPool pool;
		CoinManager3D manager = Coins(player, out pool);
		GameObject coin = manager.coins[0];
		for (int i = 0; i < 3; i++) {
			coin.SetActive(true);
			coin.SetActive(false);
		}
		coin.SetActive(true);
		Assert.Equal(1, Listeners(Globals.eventTypes.CLEARALLENEMIES, coin));
		Assert.Equal(1, Listeners(Globals.eventTypes.CLEARALLENEMIESINSTANT, coin));
		EventRouter.Publish(Globals.eventTypes.CLEARALLENEMIES, player);
		Assert.False(coin.activeSelf);
		Assert.Equal(0, Listeners(Globals.eventTypes.CLEARALLENEMIES, coin));
		Assert.Equal(0, Listeners(Globals.eventTypes.CLEARALLENEMIESINSTANT, coin));
		Assert.Empty(Host.errors);
	}

	// A quest pickup as the scene holds one: pooled like a foe, riding the ground from the spawn
	// point in the given lane, with a face per kind and a "Collectable"-tagged trigger.
	static Collectable Pickup(PlayerMove player, string name, float x) {
		Obstacle rider = RunTests.Foe(player.ground, name, 0f);
		rider.colliders = new GameObject[0];
		rider.transform.position = new Vector3(x, -13.8f, 13.8f);
		rider.transform.eulerAngles = new Vector3(270f, 180f, 0f);
		GameObject trigger = rider.transform.GetChild(0).gameObject;
		trigger.tag = "Collectable";
		trigger.transform.localPosition = Vector3.zero;
		return Scene.Comp<Collectable>(rider.gameObject, c => {
			c.player = player.gameObject;
			c.collectables = Scene.Children(rider.gameObject, "kind", 5);
		});
	}

	// With the vacuum on, a pickup coming in the player's lane is pulled down to the player and
	// counted (the kind of the quest shows and is unlocked); one in another lane is left to pass.
	[Fact]
	public void TheVacuumPullsInOnlyThePickupsInThePlayersLane() {
		Scene.Reset();
		Globals.gameMode = Globals.gameModes.COLLECT;
		Globals.collectType = 2;
		List<int> unlocked = new List<int>();
		EventRouter.Subscribe(Globals.eventTypes.GALLERYUNLOCK, e => unlocked.Add((int)e.Data[0]));
		PlayerMove player = Running();
		CollectableCounter counter = Scene.Comp<CollectableCounter>(player.collectableCounter, c => c.collectableIcons = new GameObject[0]);
		player.EnablePowerup(4);
		Collectable near = Pickup(player, "gunterBread", 0.5f);
		Collectable far = Pickup(player, "gunterBread2", -1.2f);
		near.gameObject.SetActive(true);
		far.gameObject.SetActive(true);
		Assert.True(near.collectables[2].activeSelf);
		Assert.False(near.collectables[0].activeSelf);
		Assert.True(near.transform.position.z > 14f);

		Assert.True(Scene.RunUntil(() => !near.gameObject.activeSelf, 8f));
		Assert.Equal(new[] { 59, 50 }, unlocked);
		Assert.Equal("1", counter.numberatorText.GetComponent<EasyFontTextMesh>().Text);
		Assert.True(Scene.RunUntil(() => !far.gameObject.activeSelf, 3f));
		Assert.Equal(new[] { 59, 50 }, unlocked);
		Assert.Empty(Host.errors);
	}

	// How many of an event's handlers belong to the object's scripts (the router keeps them private).
	static int Listeners(Globals.eventTypes evt, GameObject owner) {
		System.Delegate d = (System.Delegate)Scene.Handlers()[evt.ToString()];
		int n = 0;
		if (d == null) return 0;
		foreach (System.Delegate h in d.GetInvocationList()) {
			Component c = h.Target as Component;
			if (c != null && c.gameObject == owner) n++;
		}
		return n;
	}

	static int CountActive(Transform root) {
		int n = 0;
		for (int i = 0; i < root.childCount; i++) if (root.GetChild(i).gameObject.activeSelf) n++;
		return n;
	}

	static int CountActive(GameObject[] list) {
		int n = 0;
		foreach (GameObject c in list) if (c.activeSelf) n++;
		return n;
	}
}
