/*
 * Builds a quest-complete screen and a results screen out of bare scene parts, then drives them by
 * publishing router events and running the host clock. It checks what ends up in Globals, in
 * PlayerPrefs and on screen. The first test carries one save state through a cleared quest, the
 * results that follow, a boss win and a second boot that reads everything back. The second test
 * reopens the results with rising endless scores. It captures console output so it can check what
 * was reported while never signed in.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// Quest complete and results: shards, unlock progress, the endless best, gallery unlocks and achievements.
public class ResultsTests {
	static QuestComplete LayQuestComplete() {
		QuestComplete q = Scene.Add<QuestComplete>("questComplete");
		q.ground = Scene.Part<GroundRotate>("ground").gameObject;
		// The GUI manager gets one of each HUD item it touches; its guiCam needs a Camera added by
		// hand.
		q.guiJunk = Scene.Part<GUIManager>("guiJunk", true, g => {
			g.hearts = new GameObject[] { Scene.Parented("heart") };
			g.mtHearts = new GameObject[] { Scene.Blank("mtHeart") };
			g.pause = Scene.Parented("pause");
			g.distanceMeter = Scene.Parented("distanceMeter");
			g.tiltControlsRoot = Scene.Parented("tiltControls");
			g.collectableTypes = new GameObject[] { Scene.Parented("collectable") };
			// Scene.Parented gives the collectable a parent; this line puts that parent under a
			// root, so the collectable sits two levels below collectablesRoot.
			g.collectableTypes[0].transform.parent.parent = Scene.Blank("collectablesRoot").transform;
			g.friendFrames = new GameObject[] { Scene.Parented("friendFrame") };
			g.guiCam.AddComponent<Camera>();
		}).gameObject;
		q.fadeManager = Scene.Part<FadeManager>("fadeManager", true).gameObject;
		q.mapScreen = Scene.Blank("mapScreen");
		// Starts hidden so that the map screen turning active can mark the end of the quest
		// sequence.
		q.mapScreen.SetActive(false);
		return Scene.Fill(q);
	}

	static Results LayResults() {
		Results r = Scene.Add<Results>("results");
		// Four buttons; the tests read the first for the end of the showing and the last after a
		// win.
		r.buttons = new GameObject[4];
		for (int i = 0; i < 4; i++) r.buttons[i] = Scene.Blank("button" + i);
		r.cam = Scene.Blank("resultsCam");
		r.cam.AddComponent<Camera>();
		// The music manager is never given to the results; it reaches them only through the
		// ground's colour changer.
		MusicManager music = Scene.Part<MusicManager>("musicManager", false, m => m.channels = new GameObject[] { Scene.Blank("channel0"), Scene.Blank("channel1") });
		r.ground = Scene.Part<DifficultyColorChanger>("ground", true, c => {
			c.finnCam.AddComponent<SimplePixelizer>();
			c.musicManager = music.gameObject;
		}).gameObject;
		r.cheevos = Scene.Part<CheevosManager>("cheevos", true).gameObject;
		Talk talk = Scene.Part<Talk>("jake");
		talk.faceOffsets = new Vector2[] { Vector2.zero };
		r.jake = talk.gameObject;
		r.upsight = Scene.Part<UpsightTimeTangle>("upsight", true).gameObject;
		r.gameRoot = Scene.Part<ScoreSaver>("gameRoot", true).gameObject;
		r.fadeManager = Scene.Part<FadeManager>("fadeManager", true).gameObject;
		r.player = Scene.Part<PlayerMove>("player").gameObject;
		return Scene.Fill(r);
	}

	/// <summary>Ends the showing through the map button, then opens the results again, as the next run's end does.</summary>
	static void BackToMapAndShowAgain(Results results) {
		// The results count as closed once their object goes inactive; turning them back on
		// replays the showing with the current Globals.
		EventRouter.Publish(Globals.eventTypes.BUTTONPRESSED, results, "buttonEnd");
		Assert.True(Scene.RunUntil(() => !results.gameObject.activeSelf, 3f));
		results.gameObject.SetActive(true);
	}

	[Fact]
	public void AWonPortalRunSavesShardsProgressAndUnlocksThatTheNextBootLoads() {
		Scene.Reset();
		GameObject cam = Scene.MainCamera();
		cam.AddComponent<AudioChorusFilter>();
		cam.AddComponent<AudioLowPassFilter>();
		Scene.Part<GalleryUnlockManager>("galleryUnlockManager", true);
		Globals.playingPortal = 3;
		Globals.levelType = 1;
		Globals.gameMode = Globals.gameModes.COLLECT;
		Globals.questsCleared = 1;
		Globals.timeShardsNormal[2] = 28;
		// Progress starts at 6 so that the second boot can show the cleared quest moved it to 7.
		Globals.unlockProgressNormal = 6;
		Globals.sawMilestone = 1;

		// The quest is cleared: two shards fall (28 + 2 reaches the quota of 30) and the player picks them up.
		QuestComplete quest = Scene.Start(LayQuestComplete());
		// By 5.1 seconds the two falling shards are already counted: 28 + 2 = 30, before either is
		// picked up.
		Host.Run(5.1f);
		Assert.Equal(30, Globals.timeShardsNormal[2]);
		EventRouter.Publish(Globals.eventTypes.GETTIMESHARD, quest);
		EventRouter.Publish(Globals.eventTypes.GETTIMESHARD, quest);
		Assert.True(Scene.RunUntil(() => quest.mapScreen.activeSelf, 15f));
		Assert.Equal(1, PlayerPrefs.GetInt("galleryUnlocked53"));
		Assert.True(Globals.newGalleryItemThisSession);

		// The run ends: the results tally the quests and count the shards up to the quota.
		Globals.questsCleared = 2;
		Results results = Scene.Start(LayResults());
		// The results clear this flag while they present the new gallery item, so its clearing
		// marks that stage.
		Assert.True(Scene.RunUntil(() => !Globals.newGalleryItemThisSession, 10f));
		Assert.Equal("30/30", results.timeShardsCountTxt.GetComponent<TextMesh>().text);
		Assert.Equal(0, Globals.shardsCollectedThisSession);
		// The new item's name rises over the gallery button, its colour cycling, and the flame flickers.
		Color nameColor = results.galleryUnlockName.GetComponent<EasyFontTextMesh>().FontColorTop;
		Host.Run(0.6f);
		Assert.True(results.galleryFlame.activeSelf);
		Assert.Equal(2f, results.galleryUnlockName.transform.localPosition.y, 3);
		Assert.NotEqual(nameColor, results.galleryUnlockName.GetComponent<EasyFontTextMesh>().FontColorTop);
		// The flicker mirrors the flame, which shows as a negative x scale.
		Assert.True(Scene.RunUntil(() => results.galleryFlame.transform.localScale.x < 0f, 1f));

		// The portal's boss is beaten: the results open and are told of the win (PlayerMove.ShowWinScreen).
		Globals.levelType = 2;
		BackToMapAndShowAgain(results);
		// Winning hides the flame and restores its scale to one, even if it was caught
		// mid-flicker.
		results.PlayerWon();
		Assert.False(results.galleryFlame.activeSelf);
		Assert.Equal(Vector3.one, results.galleryFlame.transform.localScale);
		Assert.True(Scene.RunUntil(() => results.winTxt.activeSelf, 5f));
		Assert.True(results.buttons[3].activeSelf);
		Assert.False(results.buttons[0].activeSelf);
		Assert.Equal(2, Globals.showMilestoneCinematic);
		Assert.Empty(Host.errors);

		// The same item unlocked again is not committed again.
		EventRouter.Publish(Globals.eventTypes.GALLERYUNLOCK, quest, 53);
		Assert.False(Globals.newGalleryItemThisSession);

		// A second boot reads it all back.
		Globals.timeShardsNormal[2] = 0;
		Globals.unlockProgressNormal = 0;
		Globals.sawMilestone = 0;
		Globals.totalQuestsComplete = 0;
		Globals.galleryUnlocked[53] = 0;
		Scene.Boot();
		Assert.Equal(30, Globals.timeShardsNormal[2]);
		Assert.Equal(7, Globals.unlockProgressNormal);
		Assert.Equal(2, Globals.sawMilestone);
		Assert.Equal(1, Globals.totalQuestsComplete);
		Assert.Equal(1, Globals.galleryUnlocked[53]);
	}

	[Fact]
	public void AnEndlessRunThatBeatsTheBestSavesItAndATieDoesNot() {
		Scene.Reset();
		Globals.levelType = 3;
		Globals.playingEndless = true;
		// The best and the run are both 12, a tie: nothing should be saved and the new-best text
		// stays hidden.
		Globals.mashupScore = 12;
		Globals.questsCleared = 12;
		TextWriter console = Console.Out;
		StringWriter said = new StringWriter();
		// Output is redirected to read the score-report messages; the finally restores the console
		// even when an assert throws.
		Console.SetOut(said);
		try {
			Results results = Scene.Start(LayResults());
			Vector3 newBestStart = results.newBestTxt.transform.localPosition;
			// The first button reaching y 0 is taken as the end of the showing.
			Assert.True(Scene.RunUntil(() => results.buttons[0].transform.localPosition.y == 0f, 12f));
			Assert.False(results.newBestTxt.activeSelf);
			Assert.False(PlayerPrefs.HasKey("mashupScore"));

			// Runs of 13 and then 14 each beat the stored best by one, so each must be saved and
			// announced.
			for (int best = 13; best <= 14; best++) {
				Globals.questsCleared = best;
				BackToMapAndShowAgain(results);
				Assert.Equal(newBestStart, results.newBestTxt.transform.localPosition);
				Assert.True(Scene.RunUntil(() => results.buttons[0].transform.localPosition.y == 0f, 12f));
				Assert.True(results.newBestTxt.activeSelf);
				Assert.Equal(best, PlayerPrefs.GetInt("mashupScore"));
			}
			Assert.Equal(14, Globals.mashupScore);
		}
		finally {
			Console.SetOut(console);
		}
		// Never signed in: the achievements and the score are not reported.
		Assert.DoesNotContain("successfully", said.ToString().ToLowerInvariant());
		Assert.Contains("Failed to report score", said.ToString());
		Assert.False(Globals.connectedToGameCenter);
		Assert.Empty(Host.errors);
	}
}
