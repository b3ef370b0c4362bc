/*
 * Runs the quest-cleared sequence each time this object is enabled. OnEnable bumps the quest
 * counters, restores the scene, plays the title and sword animation, picks and publishes music,
 * and starts PortalSuck. Three seconds later PortalSuck opens and closes the portal, then either
 * calls Deactivate or bursts out time shards. Each GETTIMESHARD event feeds the shard counter and
 * icon bounce, and TimeshardEnd ends that chain. When the shard count reaches the quota,
 * GotAllShards plays flashes and a white fade, and VictoryEnd returns to the map screen. Otherwise
 * Deactivate hands control to the powerups or the quest generator. The shard fields are loaded by
 * ShouldShowShards in OnEnable and read by the later callbacks.
 */
using UnityEngine;
using System.Collections;

public class QuestComplete : MonoBehaviour {
	
	public GameObject completeText;
	public GameObject sword;
	public GameObject ground;
	public GameObject questGenerator;
	public GameObject guiJunk;
	public GameObject powerups;
	public GameObject clearedTxt;
	public GameObject clearedNumberTxt;
	public GameObject fadeManager;
	public GameObject mapScreen;
	public GameObject gameRoot;
	public GameObject timeShardRoot;
	public GameObject timeShardCountTxt;
	public GameObject timeshardIcon;
	public GameObject starticles;
	public GameObject player;
	public GameObject demoTimer;
	public GameObject portal;
	public GameObject playerCollectCounter;
	public GameObject pulsatesound;
	
	/// <summary>
	/// Rest positions and scales are captured once, before any tween moves them, and are restored
	/// at the start of each run.
	/// </summary>
	private Vector3 originalPos;
	private Vector3 timeShardRootOriginalPos;
	private Vector3 portalOriginalScale;
	private Vector3 timeshardIconOriginalPos;
	private Vector3 playerCollectCounterOriginalPos;
	/// <summary>
	/// Shard count and quota for the active portal's tier. ShouldShowShards sets them, and each
	/// GETTIMESHARD event raises the count.
	/// </summary>
	private int portalShards;
	private int portalShardsNeeded;
	/// <summary>
	/// Shards counted in the current run only, shown as "+N". It is reset to 0 in OnEnable.
	/// </summary>
	private int portalShardsThisQuest;
	/// <summary>
	/// Result of ShouldShowShards, cached in OnEnable and read by PortalSuck after its delays.
	/// </summary>
	private bool showShards;
	
	void Awake() {
		
		// Handlers are registered once here. Nothing in this class removes them, so they stay
		// registered through disable and enable cycles.
		EventRouter.Subscribe(Globals.eventTypes.RESET, ResetRoutine);
		EventRouter.Subscribe(Globals.eventTypes.GETTIMESHARD, GetTimeshard);
		
		originalPos = transform.localPosition;
		// The stored rest point is 4 units right of the panel's scene position. PortalSuck's
		// MoveBy of x -4 slides the panel back to its scene position, and TimeshardEnd's MoveTo
		// sends it back out to this offset.
		timeShardRootOriginalPos = timeShardRoot.transform.localPosition + (Vector3.right * 4.0f);
		timeshardIconOriginalPos = timeshardIcon.transform.localPosition;
		portalOriginalScale = portal.transform.localScale;
		playerCollectCounterOriginalPos = playerCollectCounter.transform.localPosition;
		pulsatesound.audio.volume = Globals.sfxVolume;
	}
	
	
	// Update is called once per frame
	void Update () {
	}
	
	
	void OnDisable() {
		// Stops the particles so the burst from WhiteFlashy does not keep playing into the next
		// run.
		starticles.particleSystem.Stop();
	}
	
	
	void OnEnable () {
		
		if (Globals.reversedMusic) {
			Globals.reversedMusic = false;
			EventRouter.Publish(Globals.eventTypes.REVERSEMUSIC, this);
		}
		
		// The object is reused for every cleared quest, so leftover tweens and pending Invokes
		// from a previous run are cleared before new ones start.
		iTween.Stop(gameObject);
		CancelInvoke();
		if (Globals.gameMode != Globals.gameModes.SHOWDOWN) {
			ground.GetComponent<GroundRotate>().RestoreRotation();
		}
		
		Globals.questsCleared++;
		Globals.totalQuestsComplete++;
		
		transform.localScale = Vector3.one;
		
		transform.localPosition = originalPos;
		
		clearedTxt.SetActive(false);
		clearedNumberTxt.SetActive(false);
		
		// The sword is dropped 10 units here. The MoveBy below raises it the same 10 units after
		// 0.75s, so it ends where it began, and WhiteFlashy fires on arrival.
		sword.transform.Translate(0, -10, 0);

		// Do a little complete text shake thing.
		iTween.ScaleFrom(completeText, iTween.Hash("scale", Vector3.zero, "easetype", iTween.EaseType.easeOutBack, "time", 1.0f));
		iTween.RotateBy(completeText, iTween.Hash("z", -2, "easetype", iTween.EaseType.easeOutSine, "time", 0.5f));
		iTween.MoveBy(sword, iTween.Hash("delay", 0.75f, "y", 10, "easetype", iTween.EaseType.linear, "time", 0.25f, "oncompletetarget", gameObject, "oncomplete", "WhiteFlashy"));

		
		timeShardRoot.SetActive(false);
		timeShardRoot.transform.localPosition = timeShardRootOriginalPos;
		iTween.Stop(playerCollectCounter);
		playerCollectCounter.SetActive(false);
		portalShardsThisQuest = 0;
		
		// Clears the icon tint left by GotAllShards' ping-pong tween.
		timeshardIcon.renderer.material.SetFloat("_CrossFadeAmount", 0);
		
		// This must run before PortalSuck reads showShards. It also loads portalShards and
		// portalShardsNeeded for the later shard callbacks.
		showShards = ShouldShowShards();
		
		// In a forced boss battle the cleared texts stay hidden, and PortalSuck deactivates the
		// object early.
		if (!Globals.forceBossBattle) {
			Invoke("MoveClearedTxt", 1.5f);
			Invoke("ShowClearedNumber", 2.0f);
		}
		
		StartCoroutine(PortalSuck());
		
		
		
		// This choice reads Globals.gameMode, so it must come before gameMode is set to NOTHING
		// further down. For example, in CHASE mode with nextChaseMob = 2, VCHASE2 is chosen.
		MusicManager.musics music = MusicManager.musics.VFOREST;
		
		if (Globals.gameMode == Globals.gameModes.CHASE) {
			if (Globals.nextChaseMob <= 1) {
				music = MusicManager.musics.VCHASE;
			}
			else if (Globals.nextChaseMob <= 3) {
				music = MusicManager.musics.VCHASE2;
			}
			else {
				music = MusicManager.musics.VCHASE3;
			}
		}
		
		else if (Globals.gameMode == Globals.gameModes.HERO) {
			if (Globals.nextMobileBoss == 0) {
				music = MusicManager.musics.VMOBILEBOSS;
			}
			else if (Globals.nextMobileBoss == 1) {
				music = MusicManager.musics.VMOBILEBOSS2;
			}
			else {
				music = MusicManager.musics.VMOBILEBOSS3;
			}
		}
		
		else if (Globals.gameMode == Globals.gameModes.SHOWDOWN) {
			if (Globals.showdownBoss == 0) {
				music = MusicManager.musics.VBOSS;
			}
			if (Globals.showdownBoss == 1) {
				music = MusicManager.musics.VBOSS2;
			}
			if (Globals.showdownBoss == 2) {
				music = MusicManager.musics.VBOSS3;
			}
		}
		else {
			if (Globals.environment == Globals.environments.CANDY) {
				music = MusicManager.musics.VCANDY;
			}
			else if (Globals.environment == Globals.environments.DUNGEON) {
				music = MusicManager.musics.VDUNGEON;
			}
			if (Globals.environment == Globals.environments.FOREST) {
				music = MusicManager.musics.VFOREST;
			}
			if (Globals.environment == Globals.environments.GUTS) {
				music = MusicManager.musics.VGUTS;
			}
			if (Globals.environment == Globals.environments.SWAMP) {
				music = MusicManager.musics.VSWAMP;
			}
			if (Globals.environment == Globals.environments.TOMB) {
				music = MusicManager.musics.VTOMB;
			}
		}
		

		EventRouter.Publish(Globals.eventTypes.PLAYMUSICINSTANT, this, new PlayMusicEvent(music, 0, false));
		

		// This fires on every fifth clear: 5, 10, 15 and so on.
		if (Globals.questsCleared % 5 == 0) {
			ground.GetComponent<SpawnBaddies>().SetNextJakeAppearance();
		}

		
		if (Globals.timeFrozen) {
			player.GetComponent<PlayerMove>().RestoreFromTimeFreeze();
		}
		
		
		// Marks the scene as between quests. The mode stays NOTHING until something else sets a
		// new one.
		Globals.gameMode = Globals.gameModes.NOTHING;
		Globals.inBetweenScene = true;
		
		Globals.createdHeartThisQuest = false;
		
		guiJunk.GetComponent<GUIManager>().DisableFriendAbilities();
		
		if (Globals.randomBoss) {
			EventRouter.Publish(Globals.eventTypes.SURPRISEBOSSGOAWAY, this);
			Globals.randomBoss = false;
		}
		
	}
	
	
	/// <summary>
	/// Called by the sword tween's oncomplete. Toggling the particle object off and on restarts it.
	/// Simulate(3) then advances the system three seconds, so the burst appears already spread out
	/// when Play starts.
	/// </summary>
	void WhiteFlashy() {
		fadeManager.GetComponent<FadeManager>().QuickWhiteFlash(0.1f);
		EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.punchLock, Camera.main.transform.position));
		starticles.particleSystem.gameObject.SetActive(false);
		starticles.particleSystem.gameObject.SetActive(true);
		starticles.particleSystem.Simulate(3);
		starticles.particleSystem.Play();
	}
	
	
	void MoveClearedTxt() {
		clearedTxt.SetActive(true);
		iTween.MoveFrom(clearedTxt, iTween.Hash("y", -4.5f, "time", 0.5f, "islocal", true));
	}
	
	void ShowClearedNumber() {
		clearedNumberTxt.SetActive(true);
		clearedNumberTxt.GetComponent<EasyFontTextMesh>().Text = Globals.questsCleared.ToString();
		iTween.ScaleFrom(clearedNumberTxt, iTween.Hash("scale", clearedNumberTxt.transform.localScale * 4.0f, "time", 1));
	}
	
	
	IEnumerator PortalSuck() {
		// The delay roughly matches the title and cleared-text animations started in OnEnable.
		yield return new WaitForSeconds(3);
		if (Globals.forceBossBattle) {
			starticles.particleSystem.Stop();
			gameObject.SetActive(false);
			yield break;
		}
		
		starticles.particleSystem.Stop();
		
		// The scale is reset before ScaleFrom, because the previous run left the portal scaled to
		// zero.
		portal.transform.localScale = portalOriginalScale;
		portal.SetActive(true);
		EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.portalOpen, Camera.main.transform.position));

		iTween.ScaleFrom(portal, iTween.Hash("scale", Vector3.zero, "time", 1, "easetype", iTween.EaseType.easeOutBack));
		iTween.RotateBy(gameObject, iTween.Hash("z", 2, "time", 1.5f, "easetype", iTween.EaseType.easeInQuad));
		iTween.ScaleTo(gameObject, iTween.Hash("scale", Vector3.zero, "time", 1.5f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(1.5f);

		iTween.ScaleTo(portal, iTween.Hash("scale", Vector3.zero, "time", .5f, "easetype", iTween.EaseType.easeInBack));
		yield return new WaitForSeconds(.5f);

		if (!showShards) {
			Deactivate();
			yield break;
		}
		else {
		
			// The shard reward grows with the clear streak. For example, questsCleared = 1 gives
			// 1, 3 gives 2, and 6 gives 3.
			int timeShardAdd = 1;
			
			if (Globals.questsCleared >= 2 && Globals.questsCleared <= 4) {
				timeShardAdd = 2;
			}
			else if (Globals.questsCleared > 4) {
				timeShardAdd = 3;
			}
			
			// But if that would push the total over the top, just include enough.
			int diff = portalShardsNeeded - portalShards;
			// For example, portalShards = 8, portalShardsNeeded = 10 and timeShardAdd = 3 give
			// diff = 2, so only 2 are added.
			if (timeShardAdd > diff) {
				timeShardAdd = diff;
			}

			// The flag is raised, and one frame passes before the burst is published. Deactivate
			// lowers the flag again.
			Globals.createTimeshards = true;
			yield return null;
						
			object[] o = { timeShardAdd, (Vector3.forward * 3)};
			EventRouter.Publish(Globals.eventTypes.COINSPLOSION, this, o);
			EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.portalCreate, Camera.main.transform.position));
			
			// The saved totals are written right away, apart from the on-screen count, which rises
			// only as GETTIMESHARD events arrive.
			AddToShardCount(timeShardAdd);
			
			timeShardRoot.SetActive(true);
			iTween.MoveBy(timeShardRoot, iTween.Hash("x", -4, "easetype", iTween.EaseType.easeOutSine));
		}
	}
	
	
	void Deactivate() {
		
		// In the demo build the demo timer ends the session instead of starting another quest.
		if (Globals.playDemoVersion == 1) {
			demoTimer.GetComponent<DemoTimer>().ForceEnd();
			gameObject.SetActive(false);
			return;
		}
		
		// A full treasure meter sends the player to the powerups. Otherwise the next quest is
		// generated, unless a boss battle is forced.
		if (guiJunk.GetComponent<GUIManager>().IsTreasureMeterFull()) {
			powerups.SetActive(true);
		}
		else if (!Globals.forceBossBattle) {
			questGenerator.SetActive(true);
		}
		
		
		if (Globals.debugQuestType > 0) {
			Globals.debugQuestType = 0;
		}	
		
		Globals.createTimeshards = false;

		gameObject.SetActive(false);
	}
	
	
	/// <summary>
	/// Returns true only when a portal is being played (playingPortal of 1 or more), levelType is 0
	/// or 1, and the tier's count is below its quota. The count is always refreshed, even when
	/// false is returned.
	/// </summary>
	bool ShouldShowShards() {
		if (Globals.forceBossBattle) {
			return false;
		}
		if (Globals.playingEndless) {
			return false;
		}
		
		if (Globals.levelType > 1) {
			return false;
		}

		bool retVal = false;
		
		if (Globals.playingPortal > 0) {
			// Portals 1–3 are normal, 4–6 are hard, and 7 and above are crazy. The modulo maps
			// each to a slot from 0 to 2. For example, playingPortal 5 gives hard slot 1, and 7
			// gives crazy slot 0.
			int index = (Globals.playingPortal - 1) % 3;
			if (Globals.playingPortal < 4 && Globals.timeShardsNormal[index] < Globals.timeShardQuotaNormal[index]) {
				retVal = true;
				portalShards = Globals.timeShardsNormal[index];
				portalShardsNeeded = Globals.timeShardQuotaNormal[index];
			}
			else if (Globals.playingPortal >= 4 && Globals.playingPortal < 7 && Globals.timeShardsHard[index] < Globals.timeShardQuotaHard[index]) {
				retVal = true;
				portalShards = Globals.timeShardsHard[index];
				portalShardsNeeded = Globals.timeShardQuotaHard[index];
			}
			else if (Globals.playingPortal >= 7 && Globals.timeShardsCrazy[index] < Globals.timeShardQuotaCrazy[index]) {
				retVal = true;
				portalShards = Globals.timeShardsCrazy[index];
				portalShardsNeeded = Globals.timeShardQuotaCrazy[index];
			}
		}

		UpdateShardCountTxt();
		
		return retVal;
	}
	
	
	void UpdateShardCountTxt() {
		// The text reads, for example, "8/10".
		timeShardCountTxt.GetComponent<TextMesh>().text = portalShards + "/" + portalShardsNeeded;
	}
	
	
	/// <summary>
	/// Adds to the tier's saved total, caps it at the quota, and stores it in PlayerPrefs under the
	/// tier name plus slot index, for example "timeShardsHard1". The slot mapping matches
	/// ShouldShowShards.
	/// </summary>
	void AddToShardCount(int timeShardAdd) {
		int index = (Globals.playingPortal - 1) % 3;
		bool overLimit = false;
		
		if (Globals.playingPortal < 4) {
			Globals.timeShardsNormal[index] += timeShardAdd;
			if (Globals.timeShardsNormal[index] >= Globals.timeShardQuotaNormal[index]) {
				Globals.timeShardsNormal[index] = Globals.timeShardQuotaNormal[index];
				overLimit = true;
			}
			PlayerPrefs.SetInt("timeShardsNormal" + index, Globals.timeShardsNormal[index]);
		}
		else if (Globals.playingPortal >= 4 && Globals.playingPortal < 7) {
			Globals.timeShardsHard[index] += timeShardAdd;
			if (Globals.timeShardsHard[index] >= Globals.timeShardQuotaHard[index]) {
				Globals.timeShardsHard[index] = Globals.timeShardQuotaHard[index];
				overLimit = true;
			}
			PlayerPrefs.SetInt("timeShardsHard" + index, Globals.timeShardsHard[index]);
		}
		else if (Globals.playingPortal >= 7) {
			Globals.timeShardsCrazy[index] += timeShardAdd;
			if (Globals.timeShardsCrazy[index] >= Globals.timeShardQuotaCrazy[index]) {
				Globals.timeShardsCrazy[index] = Globals.timeShardQuotaCrazy[index];
				overLimit = true;
			}
			PlayerPrefs.SetInt("timeShardsCrazy" + index, Globals.timeShardsCrazy[index]);
		}
		Globals.shardsCollectedThisSession += timeShardAdd;
	}
	
	
	void ShowBossUnlock() {
		
		VictoryFlash();
		Invoke("VictoryFlash", 1.5f);
		Invoke("VictoryFlash", 1.75f);
		
		Invoke("VictoryFade", 2.5f);
	}
	
	
	void VictoryFlash() {
		fadeManager.GetComponent<FadeManager>().QuickWhiteFlash(0.1f);
		// The sound is played just in front of the main camera and passes the camera's transform.
		EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.transitionshock, Camera.main.transform.position + Vector3.forward, Camera.main.transform));
	}
	
	
	void VictoryFade() {
		fadeManager.GetComponent<FadeManager>().FadeToWhite(4f, 0.5f);
		// VictoryEnd fires after 4s, the same length as the fade.
		Invoke("VictoryEnd", 4f);
		EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.slowfade, Camera.main.transform.position + Vector3.forward, Camera.main.transform));
	}
	
	
	void VictoryEnd() {
		
		// The streak and the suspended-quest flag are cleared, and control returns to the map
		// screen.
		PlayerPrefs.SetInt("suspendQuest", 0);
		Globals.questsCleared = 0;
		
		mapScreen.SetActive(true);
		timeShardRoot.SetActive(false);
		gameRoot.SetActive(false);
		gameObject.SetActive(false);
	}
	
	
	void ResetRoutine(EventRouter.Event evt) {
		// Pending Invokes and coroutines are cancelled first, so none of them can fire once the
		// object is deactivated.
		CancelInvoke();
		StopAllCoroutines();
		gameObject.SetActive(false);
	}
	
	
	void GetTimeshard(EventRouter.Event evt) {
		portalShards++;
		portalShardsThisQuest++;
		
		// The counter is placed and floated up only for the first shard. Later shards just update
		// its "+N" text.
		if (!playerCollectCounter.activeSelf) {
			playerCollectCounter.transform.localPosition = playerCollectCounterOriginalPos;
			playerCollectCounter.SetActive(true);
			iTween.MoveBy(playerCollectCounter, iTween.Hash("y", 0.3f, "time", 2, "easetype", iTween.EaseType.easeOutSine));
		}
		playerCollectCounter.GetComponent<EasyFontTextMesh>().Text = "+" + portalShardsThisQuest;

		UpdateShardCountTxt();

		StartCoroutine(TimeshardBounce());
	}
	
	
	IEnumerator TimeshardBounce() {
		iTween.Stop(timeshardIcon);
		
		// A shard that arrives mid-bounce cancels the pending return and snaps the icon to rest,
		// so the bounce restarts. A frame then passes before the upward move begins.
		CancelInvoke("TimeshardMoveBackDown");
		timeshardIcon.transform.localPosition = timeshardIconOriginalPos;
		yield return null;
				
		iTween.MoveBy(timeshardIcon, iTween.Hash("y", 0.5f, "time", 0.5f));
		Invoke("TimeshardMoveBackDown", 0.5f);
	}
	
	
	void TimeshardMoveBackDown() {
		// Each new shard pushes TimeshardEnd back, so it runs about 2s after the last shard's
		// bounce began: 0.5s up, then 1.5s.
		CancelInvoke("TimeshardEnd");
		iTween.MoveTo(timeshardIcon, iTween.Hash("position", timeshardIconOriginalPos, "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.easeInQuad));
		Invoke("TimeshardEnd", 1.5f);
	}
	
	
	void TimeshardEnd() {
		iTween.Stop(playerCollectCounter);
		playerCollectCounter.SetActive(false);
				
		EventRouter.Publish(Globals.eventTypes.GALLERYUNLOCK, this, 53);

		// Reaching the quota starts the victory sequence. Otherwise the shard panel slides back to
		// its offset rest point, and Deactivate follows after 1s.
		if (portalShards >= portalShardsNeeded) {
			StartCoroutine(GotAllShards());
		}
		else {
			iTween.MoveTo(timeShardRoot, iTween.Hash("position", timeShardRootOriginalPos, "islocal", true, "easetype", iTween.EaseType.easeInBack));		
			EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.camWoosh, Camera.main.transform.position + Vector3.forward + Vector3.right, Camera.main.transform));
			Invoke("Deactivate", 1);
		}
	}
	
	
	IEnumerator GotAllShards() {
		// The icon cross-fade pulses between 0 and 0.75 until OnEnable resets it. The flashes land
		// at 1s, 2.5s and 2.75s, and the fade starts at 3.5s.
		iTween.ValueTo(gameObject, iTween.Hash("from", 0f, "to", 0.75f, "easetype", iTween.EaseType.easeInOutSine, "looptype", iTween.LoopType.pingPong, "onupdate", "ShardIconColorTween"));		
		pulsatesound.audio.Play();
		
		yield return new WaitForSeconds(1.0f);
		
		VictoryFlash();
		
		yield return new WaitForSeconds(1.5f);
		
		VictoryFlash();
		
		yield return new WaitForSeconds(0.25f);
		
		VictoryFlash();
		
		yield return new WaitForSeconds(0.75f);
		
		VictoryFade();
	}
	
	
	void ShardIconColorTween(float f) {
		// The onupdate target for the ping-pong ValueTo in GotAllShards.
		timeshardIcon.renderer.material.SetFloat("_CrossFadeAmount", f);
	}
	
}
