using System.IO;
using UnityEngine;
using Xunit;

// Pause, suspend and resume: the pause button stops time and its menu resumes or suspends; the run is
// saved when the game goes to the background and comes back at the next boot.
public class PauseTests {
	/// <summary>A run on the fourth level of the first tier's portals, four quests cleared, with a power-up, a friend, a lost heart and two shards.</summary>
	static QuestTests.Run StartRun() {
		Globals.levelType = 1;
		Globals.levelIndex = 4;
		Globals.playingPortal = 4;
		Globals.portalDifficulty = 1;
		Globals.questsCleared = 4;
		QuestTests.Run run = QuestTests.Layout();
		run.root.SetActive(true);
		Host.Frame();
		run.player.EnablePowerup(1);
		run.gui.AddFriendAbility(3);
		run.gui.BustaHeart();
		Globals.shardsCollectedThisSession = 2;
		QuestTests.Roll(run);
		return run;
	}

	/// <summary>A new boot with the saved settings: Init, InstantLoad, then the game level as the host lays it out.</summary>
	static QuestTests.Run Boot(string prefs) {
		Scene.Reset();
		PlayerPrefs.UseFile(prefs);
		QuestTests.Run run = null;
		Host.LevelLoaded += (index, name) => {
			if (name == "InstantLoad") Scene.Start(Scene.Add<InstantLoad>("InstantLoad"));
			if (name != "AdventureTime") return;
			run = QuestTests.Layout();
			MapscreenTrim map = Scene.Add<MapscreenTrim>("mapRoot");
			map.gameRoot = run.root;
			map.cheevos = run.gui.cheevos;
			map.mapCam = new GameObject("mapCam");
			map.mapCam.SetActive(false);
			map.mapCam.AddComponent<TripleHelixMap>();
			Scene.Start(map);
		};
		GameObject boot = new GameObject("Init");
		boot.SetActive(false);
		Scene.Fill(boot.AddComponent<Init>());
		boot.SetActive(true);
		Assert.True(Scene.RunUntil(() => run != null && run.root.activeSelf, 2f));
		Host.Frame();
		return run;
	}

	[Fact]
	public void APausedRunResumesAndASuspendedOneComesBackAtTheNextBoot() {
		Scene.Reset();
		string prefs = Path.Combine(Path.GetTempPath(), "PauseTests-" + System.Guid.NewGuid() + ".txt");
		PlayerPrefs.UseFile(prefs);
		try {
			QuestTests.Run run = StartRun();
			Globals.gameModes mode = Globals.gameMode;
			int left = PlayerPrefs.GetInt("suspendQuestLeft"), right = PlayerPrefs.GetInt("suspendQuestRight");
			Assert.Equal(1.1f, Globals.workingTimeScale, 4);

			// The pause button stops scaled time; the menu's resume button brings back the run's speed.
			Scene.Tap(run.guiCam, run.pauseCollider);
			Assert.True(Globals.paused);
			Assert.True(run.gui.pauseMenu.activeSelf);
			Assert.Equal(0f, Time.timeScale);
			Assert.Equal(StringsEN.questTypes[QuestTests.QuestName(mode)], run.gui.pauseQuestTypeTxt.GetComponent<EasyFontTextMesh>().Text);
			FinnPauseAnim finn = run.finnPause;
			Assert.Same(finn.finnTextures[1], finn.grafx.renderer.material.mainTexture);
			Assert.True(finn.powerupPowerBracelet.activeSelf);
			Assert.False(finn.powerupGoldenNose.activeSelf);
			Assert.False(finn.weapons[0].transform.parent.gameObject.activeSelf);
			float time = Time.time;
			Host.Frames(30);
			Assert.Equal(time, Time.time);
			Scene.Tap(run.pauseCam, run.buttons["buttonPauseResume"]);
			Assert.False(Globals.paused);
			Assert.False(run.gui.pauseMenu.activeSelf);
			Assert.Equal(1.1f, Time.timeScale, 4);

			// Going to the background saves the run; coming back shows the pause menu.
			Host.Pause(true);
			Assert.Equal(1, PlayerPrefs.GetInt("suspendQuest"));
			Assert.Equal(2, PlayerPrefs.GetInt("suspendQuestHearts"));
			Assert.Equal(1, PlayerPrefs.GetInt("suspendQuestPowerup1"));
			Assert.Equal(4, PlayerPrefs.GetInt("suspendPlayingPortal"));
			Host.Pause(false);
			Assert.True(Globals.paused);
			Scene.Tap(run.pauseCam, run.buttons["buttonPauseResume"]);

			// Another hit, then the pause menu's suspend button saves that and closes the game.
			run.gui.BustaHeart();
			Scene.Tap(run.guiCam, run.pauseCollider);
			Assert.False(Application.quitRequested);
			Scene.Tap(run.pauseCam, run.buttons["buttonPauseSuspend"]);
			Assert.True(Application.quitRequested);
			Assert.Equal(1, PlayerPrefs.GetInt("suspendQuestHearts"));
			Assert.Empty(Host.errors);

			// The next boot goes straight back to the run: same quest, hearts, power-up, friend, speed and portal.
			run = Boot(prefs);
			Assert.Equal("AdventureTime", Application.loadedLevelName);
			Assert.Equal(1, run.gui.heartsCount);
			Assert.True(run.player.collectedPowerups[1]);
			Assert.Equal(new[] { 3 }, run.friends.availableFriendAttacks);
			Assert.Equal(4, Globals.questsCleared);
			Assert.Equal(1.1f, Globals.workingTimeScale, 4);
			Assert.Equal(1, Globals.speedupCount);
			Host.Run(0.5f);
			MusicManager music = run.gui.ground.GetComponent<DifficultyColorChanger>().musicManager.GetComponent<MusicManager>();
			Assert.Equal(1f + 1f / 12f, music.channels[0].audio.pitch, 4);
			Assert.Equal(2, Globals.shardsCollectedThisSession);
			Assert.Equal(1, Globals.levelType);
			Assert.Equal(4, Globals.levelIndex);
			Assert.Equal(4, Globals.playingPortal);
			Assert.Equal(1, Globals.portalDifficulty);
			QuestTests.Roll(run);
			Assert.Equal(mode, Globals.gameMode);
			Assert.Equal(left, PlayerPrefs.GetInt("suspendQuestLeft"));
			Assert.Equal(right, PlayerPrefs.GetInt("suspendQuestRight"));
			Assert.False(Globals.resumeSuspended);
			Assert.Empty(Host.errors);
		}
		finally {
			Scene.Reset();
			File.Delete(prefs);
		}
	}

	[Fact]
	public void EscapeTogglesThePauseAndQuittingAsksFirstThenGoesBackToTheMap() {
		Scene.Reset();
		QuestTests.Run run = StartRun();
		GameObject map = run.gui.mapRoot;
		map.SetActive(false);

		Input.SetKey(KeyCode.Escape, true);
		Host.Frame();
		Input.SetKey(KeyCode.Escape, false);
		Assert.True(Globals.paused);
		Host.Frame();
		Input.SetKey(KeyCode.Escape, true);
		Host.Frame();
		Input.SetKey(KeyCode.Escape, false);
		Assert.False(Globals.paused);
		Assert.Equal(1.1f, Time.timeScale, 4);

		// Quit asks first; no goes back to the menu, yes drops the save and goes back to the map.
		Scene.Tap(run.guiCam, run.pauseCollider);
		Scene.Tap(run.pauseCam, run.buttons["buttonPauseQuit"]);
		Assert.False(run.gui.pauseMenuNormal.activeSelf);
		Assert.True(run.gui.pauseMenuConfirmation.activeSelf);
		Scene.Tap(run.pauseCam, run.buttons["buttonPauseNo"]);
		Assert.True(run.gui.pauseMenuNormal.activeSelf);
		Assert.False(run.gui.pauseMenuConfirmation.activeSelf);
		Scene.Tap(run.guiCam, run.pauseCollider);
		Scene.Tap(run.pauseCam, run.buttons["buttonPauseQuit"]);
		Scene.Tap(run.pauseCam, run.buttons["buttonPauseYes"]);
		Assert.Equal(0, PlayerPrefs.GetInt("suspendQuest"));
		Assert.Equal(0, Globals.questsCleared);
		Assert.False(run.gui.pauseMenu.activeSelf);
		Assert.True(Scene.RunUntil(() => map.activeSelf, 2f));
		Assert.False(run.root.activeSelf);
		Assert.Equal(Globals.gameModes.NOTHING, Globals.gameMode);
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void NothingIsSavedInTheIntroOrBeforeAClearedQuestAndADeadRunDropsTheSave() {
		Scene.Reset();
		QuestTests.Run run = QuestTests.Layout();
		run.root.SetActive(true);
		Host.Frame();
		Globals.gameMode = Globals.gameModes.CHASE;
		Host.Pause(true);
		Assert.False(PlayerPrefs.HasKey("suspendQuest"));
		Globals.questsCleared = 2;
		Globals.gameMode = Globals.gameModes.INTRO;
		Host.Pause(true);
		Assert.False(PlayerPrefs.HasKey("suspendQuest"));
		Globals.gameMode = Globals.gameModes.CHASE;
		Host.Pause(true);
		Assert.Equal(1, PlayerPrefs.GetInt("suspendQuest"));
		Assert.Equal(3, PlayerPrefs.GetInt("suspendQuestType"));

		// Finn's last heart is gone: the save is dropped and the pause button does nothing.
		for (int i = 0; i < 3; i++) run.gui.BustaHeart();
		Host.Pause(true);
		Assert.Equal(0, PlayerPrefs.GetInt("suspendQuest"));
		Scene.Tap(run.guiCam, run.pauseCollider);
		Assert.False(Globals.paused);
		Assert.Equal(1f, Time.timeScale);
		Assert.Empty(Host.errors);
	}
}
