/*
 * Runs the map screen shown between play sessions. On enable it adds the session's statistics to
 * the saved totals. It then either hands control at once to the game root, cutscene manager or
 * intro root, or starts the map music and fade-in and checks for pending unlocks and dialog.
 * Button presses arrive through an EventRouter subscription made in Awake and lead to starting the
 * game, the quit prompt or the title menu. Unlock requests read from Globals become saved progress
 * values and queued objects that AnimateUnlockItem reveals one at a time. Dialog is a numbered
 * step counter advanced by ShowDialog and ProgressDialog through Invoke timers and gated by
 * buttonBuffer in Update.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MapscreenTrim : MonoBehaviour {
	
	//Constant vars
	private static float camSizeZoomIn = 0.5f;
	private static float camSizeReallyZoomIn = 0.25f;
	
	//Public objects
	public GameObject[] normalBossIcons;
	public GameObject[] normalPortals;
	public GameObject[] hardBossIcons;
	public GameObject[] hardPortals;
	public GameObject[] crazyBossIcons;
	public GameObject[] crazyPortals;
	public GameObject[] dialogCharacters;
	public GameObject[] environmentsOutside;
	public GameObject[] environmentsInside;
	public GameObject[] levelText;
	public GameObject[] bossIcons;
	public GameObject[] bossPreviews;
	public GameObject[] timeTotemPieces;
	public GameObject mapCam;
	public GameObject music;
	public GameObject gameRoot;
	public GameObject fadeManager;
	public GameObject quitPrompt;
	public GameObject quitButton;
	public GameObject galleryButton;
	public GameObject quitPromptButtons;
	public GameObject dialogRoot;
	public GameObject dialogBubble;
	public GameObject dialogBacker;
	public GameObject dialogText;
	public GameObject hardRoot;
	public GameObject crazyRoot;
	public GameObject normalTxt;
	public GameObject hardTxt;
	public GameObject galleryUnviewIndicator;
	public GameObject dialogTri;
	public GameObject dialogDarkness;
	public GameObject introRoot;
	public GameObject cutsceneManager;
	public GameObject dialogVoice;
	public GameObject cheevos;
	
	//Private vars
	private Vector3 fingerDragAmount;
	private Vector3 fingerPressPos;
	
	/// <summary>
	/// Index of the current map dialog step. ShowDialog branches on it, and ProgressDialog shows
	/// its text and then increments it. DialogSceneInit seeds it with 0, 8 or 16 for the three
	/// dialog scenes.
	/// </summary>
	private int dialogProgress = 0;
	
	/// <summary>
	/// Selection state: type 1 is a portal, 2 a boss, 3 endless and 0 none. levelIndex is 1-based
	/// and indexes levelText and bossIcons after subtracting one.
	/// </summary>
	private int levelType;
	private int levelIndex;
	
	/// <summary>
	/// Which of the three outside, inside and boss preview objects the current selection uses. The
	/// Enable/Disable helpers run later through Invoke and read these values then.
	/// </summary>
	private int bgPreviewIndex;
	private int insidePreviewIndex;
	private int bossPreviewIndex;
	
	private float swipeDistanceMoved;
	/// <summary>
	/// Seconds left before a tap may advance the dialog. Update counts it down and accepts a click
	/// only once it is zero or below.
	/// </summary>
	private float buttonBuffer;
	
	/// <summary>
	/// While true, ProcessButton ignores every button event. QuitToMenu and DisableButtons set it,
	/// and each OnEnable clears it.
	/// </summary>
	private bool disableButtonSelect = false;
	
	/// <summary>
	/// Set while the quit prompt, a dialog scene, the quit fade or an unlock sequence is running,
	/// and cleared when they finish.
	/// </summary>
	private bool zoomed = false;
	/// <summary>
	/// True while a map dialog scene runs. Update advances dialog only then, and AnimateUnlockItem
	/// leaves the buttons hidden while it is set.
	/// </summary>
	private bool dialog = false;
	/// <summary>
	/// When true, an emptied unlock queue starts FadeToGame instead of restoring the buttons.
	/// OnEnable resets it on the non-intro path.
	/// </summary>
	private bool autoPlayAfterUnlock = false;
	
	//Animators
	public Animator ttAnimator;
	
	/// <summary>
	/// Captured in Awake so that ProgressDialog can mirror the bubble by negating x and later
	/// restore the exact original scale.
	/// </summary>
	private Vector3 dialogBackerOriginalScale;
	private Transform selectedObj;
	
	/// <summary>
	/// First-in, first-out queue of objects waiting to be revealed. AnimateUnlockItem removes index
	/// 0 on each call.
	/// </summary>
	private List<GameObject> unlockList;
	
		
	/// <summary>
	/// Screen effects that start only when Globals.showOverlay is set. portalFX runs from
	/// FadeToGame until StartGame stops it.
	/// </summary>
	private EchoPFX portalFX;
	private EchoPFX vignetteFX;
	
	/// <summary>
	/// Subscribes the button handler once for this object's lifetime, before any OnEnable. It sets
	/// the voice source to the SFX volume, or to zero when voices are off.
	/// </summary>
	void Awake() {
		EventRouter.Subscribe(Globals.eventTypes.BUTTONPRESSED, ProcessButton);
		dialogBackerOriginalScale = dialogBacker.transform.localScale;
		unlockList = new List<GameObject>();	
		
		portalFX = new EchoPFX("RenderGroup:0", "PortalWiggly");
		vignetteFX = new EchoPFX("RenderGroup:0", "Vignette");	
		
		dialogVoice.audio.volume = Globals.sfxVolume;
		if (Globals.playVoices == false)
			dialogVoice.audio.volume = 0f;
		
		

    }//AWAKE
	

	
	void OnEnable() {
		
		// Restores normal time and stops every running iTween, so no tween left from the game
		// keeps animating on the map.
		Globals.workingTimeScale = 1f;
		Time.timeScale = 1f;
		iTween.Stop();

		// Neutral lighting: fog stays enabled but has zero density.
		RenderSettings.ambientLight = Color.white;
		RenderSettings.fog = true;
		RenderSettings.fogDensity = 0f;;
		EventRouter.Publish(Globals.eventTypes.RESTOREMUSICPITCH,this);
		
		Globals.shardsCollectedThisSession = 0;
		Globals.fightingBoss = false;
		
		disableButtonSelect = false;
		
		// Adds the whole seconds of this session to the saved total, dropping the fraction; for
		// example, 12.7 s adds 12. Zeroing the session timer keeps a second enable from counting
		// it again.
		if (Globals.playTimeThisSession > 0) {
			Globals.totalSecondsPlayed += Mathf.FloorToInt(Globals.playTimeThisSession);
			Globals.playTimeThisSession = 0;
			PlayerPrefs.SetInt("totalSecondsPlayed",Globals.totalSecondsPlayed);
			//report milestones
			if (Globals.totalSecondsPlayed >= 50000)
				cheevos.GetComponent<CheevosManager>().CheevoProgress(100,"ach_50000Seconds");
		}	
		
		// Adds the session's punch count to the saved counter, then zeroes it so repeated enables
		// do not count the same punches twice.
		if (Globals.enemiesPunched > 0) {
			PlayerPrefs.SetInt("enemiesPunched",PlayerPrefs.GetInt("enemiesPunched")+Globals.enemiesPunched); 
			Globals.enemiesPunched=0;
		}	
			
		// The early-exit branches below each activate another root, deactivate this object and
		// return. Their order sets priority: debug quest, then milestone cinematic, then suspended
		// quest.
		if (Globals.debugQuestType > 0) {
			Debug.Log ("debugquest");
			gameRoot.SetActive(true);
			gameObject.SetActive(false);
			return;
		}
		
		if (Globals.showMilestoneCinematic > 0) {
			gameRoot.SetActive(true);
			cutsceneManager.SetActive(true);
			cutsceneManager.GetComponent<MilestoneCinematics>().PlayCinematic();
			Debug.Log ("showcinematic");
			gameObject.SetActive(false);
			return;	
		}
		
		//resume a suspended quest
		if (PlayerPrefs.GetInt("suspendQuest") == 1 && Globals.playDemoVersion == 0) {
			Globals.resumeSuspended = true;
			Globals.levelType = PlayerPrefs.GetInt("suspendQuestLevelType");
			Globals.levelIndex = PlayerPrefs.GetInt("suspendQuestLevelIndex");
			Globals.playingPortal = PlayerPrefs.GetInt("suspendPlayingPortal",1);
			Globals.portalDifficulty = PlayerPrefs.GetInt("suspendPortalDifficulty");
			
			// Called while this object is still active and before gameRoot is enabled, after the
			// restored Globals values are in place.
			mapCam.GetComponent<TripleHelixMap>().SetLevelVariables(false);
			
			gameRoot.SetActive(true);
			Debug.Log ("restoresuspend");
			gameObject.SetActive(false);
			
			//in case the app needs a cheevo login
			cheevos.GetComponent<CheevosManager>().CheevoConnect();
			
			return;
		}
		
		// The normal map path. The else branch sends intro mode to introRoot but does not return,
		// so CheckSpecialEvent below still runs after this object is deactivated.
		if (Globals.gameMode != Globals.gameModes.INTRO) {
			quitButton.SetActive(true);
			galleryButton.SetActive(true);
			
			zoomed = false;
			autoPlayAfterUnlock = false;
			
			music.audio.volume = Globals.musicVolume;
			music.audio.Play();
			
			fadeManager.GetComponent<FadeManager>().FadeFromBlack(1);
			
			//update gallery indicator if anything new is viewed
			bool unviewedItems = false;
			// Any index where the unlocked and viewed flags differ counts as unviewed. The loop
			// walks galleryViewed's length, so galleryUnlocked must be at least that long.
			for (int i = 0; i < Globals.galleryViewed.Length; i++) {
					if (Globals.galleryUnlocked[i] != Globals.galleryViewed[i]) 
						unviewedItems=true;
			}
			if (unviewedItems==true) galleryUnviewIndicator.SetActive(true);
			else galleryUnviewIndicator.SetActive(false);			
			
			
			// Hides the dialog characters, darkness and bubble, so they appear only when
			// DialogSceneInit turns them on.
			for (int i = 0; i < dialogCharacters.Length; i++) dialogCharacters[i].SetActive(false);
			dialogDarkness.SetActive(false);
			dialogBubble.SetActive(false);
		}	
		else {
			Globals.portalDifficulty = 0;
			//for new player tutorial - NOT OFFICIAL INTRO
			introRoot.SetActive(true);
			Debug.Log ("introstart");
			gameObject.SetActive(false);
		}
		
		CheckSpecialEvent();
		
	}//ONENABLE
	
	
	
	/// <summary>
	/// Chooses what the map shows first. A mashup unlock is due when normal or hard is at 7 with
	/// sawMashupUnlock 0, when both are at 7 with it at 1, or when crazy is at 7 with it at 2. In
	/// that case only the TripleHelixMap coroutine starts. Otherwise a pending dialog starts, then
	/// a pending portal unlock. The boss unlock check runs either way.
	/// </summary>
	public void CheckSpecialEvent() {
		bool b = false;
		
		if (Globals.unlockProgressNormal == 7 && Globals.sawMashupUnlock == 0)  {
			b= true;
		}
		else if (Globals.unlockProgressHard == 7 && Globals.sawMashupUnlock == 0) {
			b= true;
		}	
		else if (Globals.unlockProgressNormal == 7 && Globals.unlockProgressHard == 7 && Globals.sawMashupUnlock == 1) {
			b= true;
		}	
		else if (Globals.unlockProgressCrazy == 7 && Globals.sawMashupUnlock == 2) {
			b= true;
		}					
		
		if (b == true) {
			StartCoroutine(mapCam.GetComponent<TripleHelixMap>().ShowMashupUnlock());
		}
		else {
			if (Globals.showMapscreenDialog > 0)
				DialogSceneInit();
			
			if (Globals.unlockNewPortal > 0)
				NewPortalUnlock();
		}
		
		CheckBossUnlock();
		
	}//CHECKSPECIALEVENT
	
	/// <summary>
	/// Picks the first boss whose shard count meets its quota while that track's progress is still
	/// below the boss's step (2, 4 or 6). Bosses are numbered 1 to 9 across normal, hard and crazy.
	/// Only one boss is unlocked per call. Example: timeShardsHard[1]=10 with quota 10 and
	/// unlockProgressHard=3 gives unlockNewBoss=5, if no earlier test matched.
	/// </summary>
	private void CheckBossUnlock() {
		bool b = false;
		
		//check boss unlock
		if (Globals.timeShardsNormal[0] >= Globals.timeShardQuotaNormal[0] && Globals.unlockProgressNormal < 2) {
			b = true;
			Globals.unlockNewBoss = 1;
		}
		else if (Globals.timeShardsNormal[1] >= Globals.timeShardQuotaNormal[1] && Globals.unlockProgressNormal < 4) {
			b = true;
			Globals.unlockNewBoss = 2;
		}
		else if (Globals.timeShardsNormal[2] >= Globals.timeShardQuotaNormal[2] && Globals.unlockProgressNormal < 6) {
			b = true;
			Globals.unlockNewBoss = 3;
		}
		else if (Globals.timeShardsHard[0] >= Globals.timeShardQuotaHard[0] && Globals.unlockProgressHard < 2) {
			b = true;
			Globals.unlockNewBoss = 4;
		}
		else if (Globals.timeShardsHard[1] >= Globals.timeShardQuotaHard[1] && Globals.unlockProgressHard < 4) {
			b = true;
			Globals.unlockNewBoss = 5;
		}
		else if (Globals.timeShardsHard[2] >= Globals.timeShardQuotaHard[2] && Globals.unlockProgressHard < 6) {
			b = true;
			Globals.unlockNewBoss = 6;
		}
		else if (Globals.timeShardsCrazy[0] >= Globals.timeShardQuotaCrazy[0] && Globals.unlockProgressCrazy < 2) {
			b = true;
			Globals.unlockNewBoss = 7;
		}
		else if (Globals.timeShardsCrazy[1] >= Globals.timeShardQuotaCrazy[1] && Globals.unlockProgressCrazy < 4) {
			b = true;
			Globals.unlockNewBoss = 8;
		}
		else if (Globals.timeShardsCrazy[2] >= Globals.timeShardQuotaCrazy[2] && Globals.unlockProgressCrazy < 6) {
			b = true;
			Globals.unlockNewBoss = 9;
		}
		
		
		if (b) {
			NewBossUnlock();
		}		
	}

	void ShowVignette() {
		if (Globals.showOverlay)
			vignetteFX.Start();
	}
	
	
	void LateUpdate() {
	}	
	
	// Update is called once per frame
	void Update () {
		// A click advances the dialog only after buttonBuffer has run out. Resetting the buffer to
		// 1.5 s keeps a quick double tap from skipping a line; ShowDialog may raise it further.
		if (dialog && Input.GetMouseButtonDown(0) && buttonBuffer <= 0) {
			dialogBubble.SetActive(false);
			buttonBuffer = 1.5f;
			ShowDialog();
		}
		
		
		
		if (buttonBuffer > 0)
			buttonBuffer -= Time.deltaTime;
	}//UPDATE
	
	
	
	
	/// <summary>
	/// Parses a button name. "portal" plus a number gives type 1, "boss" plus a number gives type
	/// 2, and "endless" plus a number gives type 3; for example, "boss4" gives type 2 with index 4.
	/// int.Parse throws if the suffix is not a number.
	/// </summary>
	private void ProcessMapButton(string s) {
		Globals.forceBossBattle = false;
		
		levelType = 0;
		levelIndex = 0;

		if (s.Length > 5 && s.Substring(0,6) == "portal") {
			levelType = 1;
			levelIndex = int.Parse(s.Substring(6));
		}	
		else if (s.Substring(0,4) == "boss") {
			levelType = 2;
			levelIndex = int.Parse(s.Substring(4));
		}	
		else if (s.Length > 6 && s.Substring(0,7) == "endless") {
			levelType = 3;
			levelIndex = int.Parse(s.Substring(7));
		}	
		
		
		//portal selection
		if (levelType == 1) {
			
			//select which outside + index
			if (levelIndex == 1 || levelIndex == 4 || levelIndex == 7) {
				bgPreviewIndex = 0;
			}	
			else if (levelIndex == 2 || levelIndex == 5 || levelIndex == 8) {
				bgPreviewIndex = 1;
			}
			else if (levelIndex == 3 || levelIndex == 6 || levelIndex == 9) { 
				bgPreviewIndex = 2;
			}
			
			//select which inside + index
			if (levelIndex == 1 || levelIndex == 6 || levelIndex == 8) {
				insidePreviewIndex = 0;
			}	
			else if (levelIndex == 2 || levelIndex == 4 || levelIndex == 9) {
				insidePreviewIndex = 1;
			}
			else if (levelIndex == 3 || levelIndex == 5 || levelIndex == 7) { 
				insidePreviewIndex = 2;
			}			
			
			// Both previews are reparented under the selected level text's parent so they sit with
			// it. levelIndex must be at least 1 for this array access.
			Transform levelParent = levelText[levelIndex-1].transform.parent;
			
			environmentsOutside[bgPreviewIndex].transform.parent = levelParent;
			environmentsOutside[bgPreviewIndex].transform.localPosition = new Vector3(3,-1.2f,3.3f);
	
		
			environmentsInside[insidePreviewIndex].transform.parent = levelParent;
			environmentsInside[insidePreviewIndex].transform.localPosition = new Vector3(-6,-10.5f,10);
			
			
			// The level text grows to 4x and slides over one second while the outside preview
			// fades alpha from 0 to 1. The inside preview follows half a second later through
			// EnableEnvironmentInside.
			iTween.ScaleTo(levelText[levelIndex-1],iTween.Hash("scale",Vector3.one*4,"time",1,"easeType",iTween.EaseType.easeInOutSine));
			iTween.MoveTo(levelText[levelIndex-1],iTween.Hash("islocal",true,"x",1.5f,"y",-3.5f, "easeType",iTween.EaseType.easeInOutSine,"time",1));
			
			environmentsOutside[bgPreviewIndex].SetActive(true);
			environmentsOutside[bgPreviewIndex].renderer.material.color = new Color(0.5f,0.5f,0.5f,0);
			iTween.ColorTo(environmentsOutside[bgPreviewIndex],iTween.Hash("color",new Color(0.5f,0.5f,0.5f,1),"time",1,"easetype",iTween.EaseType.easeInOutSine));
			
			Invoke("EnableEnvironmentInside",0.5f);
		}//PORTAL

		//boss selection
		else if (levelType == 2) {
			
			// The boss preview mapping is its own pattern: bosses 1, 5 and 9 share preview 0.
			if (levelIndex == 1 || levelIndex == 5 || levelIndex == 9) {
				bossPreviewIndex = 0;
			}
			else if (levelIndex == 2 || levelIndex == 6 || levelIndex == 7) {
				bossPreviewIndex = 1;
			}
			else if (levelIndex == 3 || levelIndex == 4 || levelIndex == 8) {
				bossPreviewIndex = 2;
			}
			
			Transform levelParent = bossIcons[levelIndex-1].transform.parent;
			
			iTween.MoveTo(bossIcons[levelIndex-1],iTween.Hash("y",0.5f,"time",1,"easetype",iTween.EaseType.easeInOutSine,"islocal",true));
			
			bossPreviews[bossPreviewIndex].transform.parent = levelParent;
			bossPreviews[bossPreviewIndex].transform.localPosition = new Vector3(0.7f,-0.8f,1);
			
			
			Invoke("EnableBossPreview",0.5f);
			
		}	
	}//MAPBUTTONSELECT	
	
	/// <summary>
	/// Runs by Invoke from ProcessMapButton and uses insidePreviewIndex as it stands when the timer
	/// fires.
	/// </summary>
	void EnableEnvironmentInside() {
		environmentsInside[insidePreviewIndex].SetActive(true);
		iTween.MoveTo(environmentsInside[insidePreviewIndex],iTween.Hash("x",-1.5f,"y",-6f,"time",0.5f,"islocal",true,"easetype",iTween.EaseType.easeOutQuad));
	}
	
	void DisableEnvironmentInside() {
		environmentsInside[insidePreviewIndex].SetActive(false);
	}
	
	void EnableBossPreview() {
		bossPreviews[bossPreviewIndex].SetActive(true);
		iTween.MoveTo(bossPreviews[bossPreviewIndex],iTween.Hash("x",0.1f,"y",-0.2f,"islocal",true,"time",0.5f,"easetype",iTween.EaseType.easeOutQuad));
	}
	
	void DisableBossPreview() {
		bossPreviews[bossPreviewIndex].SetActive(false);
	}	
	
	void UpdateCamSize(float f) {
		mapCam.camera.orthographicSize = f;
	}//UPDATECAMSIZE	
	

	
	
	/// <summary>
	/// Handles BUTTONPRESSED events whose first data item is the button name; unlisted names are
	/// ignored. The Yes and Gallery buttons both quit to the title and differ only in
	/// menuSkipToGallery.
	/// </summary>
	void ProcessButton(EventRouter.Event evt) {
		
		if (disableButtonSelect) return;
		
		string bname = (string) evt.Data[0];
        if (bname == "buttonGo") {
			FadeToGame();
			
			return;
		}
        if (bname == "buttonQuit") {
			EnableQuitPrompt();
			return;
		}
        if (bname == "buttonNo") {
			CancelQuitPrompt();
			return;
		}
        if (bname == "buttonYes")
		{
			Globals.menuSkipToGallery = false;
			QuitToMenu();
			return;
		}
		if (bname == "buttonGallery") {
			Globals.menuSkipToGallery = true;
			QuitToMenu();
			return;
		}
	}//PROCESSBUTTON
	
	
	
	private void FadeToWhite() {
		fadeManager.GetComponent<FadeManager>().FadeToWhite(1,0.5f);
	}
	
	/// <summary>
	/// Runs a 1.5 s timeline. Music tweens to zero through MusicFade, the camera zooms into the
	/// portal, the white fade starts at 0.5 s, and StartGame runs at 1.5 s.
	/// </summary>
	public void FadeToGame() {
		float t = 1.5f;
		// iTween calls the onupdate method by name on this gameObject with each interpolated
		// value, so MusicFade must keep its name and float parameter.
		iTween.ValueTo(gameObject,iTween.Hash("from",music.audio.volume,"to",0,"time",t,"onupdate","MusicFade"));	
		mapCam.GetComponent<TripleHelixMap>().ZoomIntoPortal(t);
		Invoke("FadeToWhite",0.5f);
		Invoke("StartGame",t);
		
		if (Globals.showOverlay)
			portalFX.Start();

		EventRouter.Publish(Globals.eventTypes.PLAYSFX,this,new PlaySFXEvent(SFXManager.SFX.intoportal, mapCam.transform.position, mapCam.transform));
	}
	
	private void MusicFade(float f) {
		music.audio.volume = f;
	}//MUSICFADE
	
	
	/// <summary>
	/// Stops this object's tweens, including the music fade, before broadcasting RESET. It then
	/// zeroes the per-run quest globals.
	/// </summary>
	private void StartGame() {
		fadeManager.GetComponent<FadeManager>().FadeBackToNormal(1f);
		iTween.Stop(gameObject);
		EventRouter.Publish(Globals.eventTypes.RESET,this);

		Globals.monsterMoveScalar=1;
		Globals.questPhase=0;
		Globals.questsCleared = 0;
		Globals.bonusTreasureCreate = 0;
				
		// Intro mode leaves gameMode unchanged and activates introRoot. Any other mode is set to
		// NOTHING before gameRoot activates.
		if (Globals.gameMode != Globals.gameModes.INTRO) {
			Globals.gameMode = Globals.gameModes.NOTHING;
			gameRoot.SetActive(true);
			
		}
		else {
			introRoot.SetActive(true);
		}	
		
		gameObject.SetActive(false);	
		
		// The portal effect is stopped after this object is deactivated.
		if (Globals.showOverlay)
			portalFX.Stop();
		
	}//STARTGAME
	
	

	
	void EnableQuitPrompt() {
		quitPrompt.SetActive(true);
		zoomed=true;
		quitButton.SetActive(false);
		galleryButton.SetActive(false);
	}
	
	/// <summary>
	/// The 0.2 s buffer means the tap that closed the prompt is not also taken as a dialog tap.
	/// </summary>
	void CancelQuitPrompt() {
		quitPrompt.SetActive(false);
		quitButton.SetActive(true);
		galleryButton.SetActive(true);
		buttonBuffer = 0.2f;
		zoomed=false;
	}
	
	/// <summary>
	/// Locks input at once so that a second press cannot start another quit. LoadMenu runs when the
	/// 1.5 s music and black fades finish.
	/// </summary>
	void QuitToMenu() {
		disableButtonSelect = true;
		gameObject.GetComponent<ButtonManager>().DisableButtons();
		
		zoomed = true;
		float t = 1.5f;
		iTween.ValueTo(gameObject,iTween.Hash("from",music.audio.volume,"to",0,"time",t,"onupdate","MusicFade"));	
		fadeManager.GetComponent<FadeManager>().FadeToBlack(t,0.5f);
		mapCam.GetComponent<TripleHelixMap>().HidePortalDetails();
	
		Invoke("LoadMenu",t);
	}
	
	
	/// <summary>
	/// Stops every tween and clears EventRouter before loading. The target scene name reaches the
	/// InstantLoad scene through Globals.instantLoadLevelName.
	/// </summary>
	void LoadMenu() {
		iTween.Stop();
		EventRouter.Clear();
		Globals.instantLoadLevelName = "Title";
		Application.LoadLevel("InstantLoad");	
	}
	
	/// <summary>
	/// Freezes the map, lowers the music to a quarter and hides the menu buttons.
	/// showMapscreenDialog values 1, 2 and 3 pick start steps 0, 8 and 16 and show 0, 1 or 2 totem
	/// pieces. Other values leave dialogProgress as it was.
	/// </summary>
	void DialogSceneInit() {
		mapCam.GetComponent<TripleHelixMap>().DoNotMove();
		music.audio.volume = Globals.musicVolume*0.25f;
		dialogDarkness.SetActive(true);
		zoomed = true;
		dialog = true;
		quitButton.SetActive(false);
		galleryButton.SetActive(false);
		iTween.Stop(dialogTri);
		// Resets y to -0.1 so the ping-pong loop runs between -0.1 and -0.12 each time a scene
		// starts.
		dialogTri.transform.localPosition = new Vector3(dialogTri.transform.localPosition.x,-0.1f,dialogTri.transform.localPosition.z);
		iTween.MoveTo(dialogTri,iTween.Hash("islocal",true,"y",-0.12f,"time",0.5f,"easetype",iTween.EaseType.easeInOutSine,"looptype",iTween.LoopType.pingPong));
		
		if (Globals.showMapscreenDialog == 1) {
			dialogProgress = 0;
			timeTotemPieces[0].SetActive(false);
			timeTotemPieces[1].SetActive(false);
			timeTotemPieces[2].SetActive(false);
		}	
		else if (Globals.showMapscreenDialog == 2) {
			dialogProgress = 8;
			timeTotemPieces[0].SetActive(true);
			timeTotemPieces[1].SetActive(false);
			timeTotemPieces[2].SetActive(false);
		}	
		else if (Globals.showMapscreenDialog == 3) {
			dialogProgress = 16;
			timeTotemPieces[0].SetActive(true);
			timeTotemPieces[1].SetActive(true);
			timeTotemPieces[2].SetActive(false);
		}
		// Clearing the request keeps the scene from replaying on the next enable. The first line
		// appears after 1 s, and taps are blocked for 2.5 s.
		Globals.showMapscreenDialog = 0;
		
		Invoke("ShowDialog",1f);
		buttonBuffer = 2.5f;
		
	}//DIALOGSCENEINIT

	/// <summary>
	/// Performs the current step's action, such as a character entrance, flash, totem animation or
	/// portal unlock. It then schedules ProgressDialog after timeToWait to show the text. Steps
	/// without a branch, such as 2 or 4, just wait 0.5 s.
	/// </summary>
	void ShowDialog() {			
		


		//disable all talking lips first
		dialogCharacters[0].GetComponent<Talk>().enabled = false;
		dialogCharacters[1].GetComponent<Talk>().enabled = false;
		float timeToWait = 0.5f;
		bool goToNextDialog = true;
		
		
		//intro
		if (dialogProgress == 0) {
			PopUpDialogCharacter(0);
			timeToWait = 1f;	
		}
		else if (dialogProgress == 1) {
			PopUpDialogCharacter(1);
			timeToWait = 1f;
		}	
		else if (dialogProgress == 3) {
			PopUpDialogCharacter(3);
			timeToWait = 2f;
			buttonBuffer = 3;
		}	
		else if (dialogProgress == 5) {
			fadeManager.GetComponent<FadeManager>().QuickWhiteFlash(0.5f);
			EventRouter.Publish(Globals.eventTypes.PLAYSFX,this,new PlaySFXEvent(SFXManager.SFX.getShard, mapCam.transform.position, mapCam.transform));
			
			PopDownDialogCharacter(3);
			timeToWait = 2f;
			buttonBuffer = 3;
			
			
		}	
		else if (dialogProgress == 7) {
			goToNextDialog = false;
			
			PopDownDialogCharacter(0);
			PopDownDialogCharacter(1);
			Invoke("DisableDialogCharacters",0.75f);
		}
		else if (dialogProgress == 8) {
			//unlock the diamond as the second piece of the time totem
			PopUpDialogCharacter(2);
			timeToWait = 1f;
			StartCoroutine(ChangeTTAnim(7));
			buttonBuffer = 3;
		}	
		else if (dialogProgress == 9) {
			//BossShatter show unlocked portal
			StartCoroutine(ChangeTTAnim(6));
			// NewPortalUnlock reads this value and then clears it, so it must be set just before
			// the call.
			Globals.unlockNewPortal = 4;
			NewPortalUnlock();
		}
		else if (dialogProgress == 10) {
			StartCoroutine(ChangeTTAnim(8));
		}
		else if (dialogProgress == 11) {
			PopUpDialogCharacter(1);
			timeToWait = 1f;
		}
		else if (dialogProgress == 12) {
			goToNextDialog=false;
			PopDownDialogCharacter(2);
			PopDownDialogCharacter(1);
			Invoke("DisableDialogCharacters",0.75f);
	
		}
		else if (dialogProgress == 16) {
			//unlock the triangle as the third piece of the time totem
			PopUpDialogCharacter(2);
			timeToWait = 1f;
			StartCoroutine(ChangeTTAnim(7));
			buttonBuffer = 3;
		}
		else if (dialogProgress == 17) {
			//BossShatter show unlocked portal
			StartCoroutine(ChangeTTAnim(6));
			Globals.unlockNewPortal = 7;
			NewPortalUnlock();
		}
		else if (dialogProgress == 18) {
			StartCoroutine(ChangeTTAnim(8));
		}
		else if (dialogProgress == 19) {
			dialogCharacters[2].SetActive(false);
			PopUpDialogCharacter(0);
			timeToWait = 1f;
		}
		else if (dialogProgress == 20) {
			PopUpDialogCharacter(1);
			timeToWait = 1f;
		}
		else if (dialogProgress == 21) {
			goToNextDialog=false;
			PopDownDialogCharacter(0);
			PopDownDialogCharacter(1);
			Invoke("DisableDialogCharacters",0.75f);
		}
		
		// CancelInvoke first, so a tap during the wait cannot leave two pending ProgressDialog
		// calls.
		if (goToNextDialog) {
			CancelInvoke("ProgressDialog");
			Invoke("ProgressDialog", timeToWait);
		}	
				
	}//SHOWDIALOG
	
	private void PopUpDialogCharacter(int character) {
		GameObject go = dialogCharacters[character];
		go.SetActive(true);
		// MoveFrom starts the character 2 units lower and rises to its current position.
		iTween.MoveFrom(go,iTween.Hash("y",go.transform.localPosition.y-2,"time",0.75f,"easetype",iTween.EaseType.easeOutExpo,"islocal",true));
	}
	
	void PopDownDialogCharacter(int character) {
		GameObject go = dialogCharacters[character];
		// Drops the character 2 units. DisableDialogCharacters moves it back up before hiding it,
		// so the next pop-up starts from the same place.
		iTween.MoveBy(go,iTween.Hash("y",-2,"time",0.75f,"easetype",iTween.EaseType.easeInBack));	
	}
	
	private void DisableDialogCharacters() {
		// Only characters still active are restored and hidden. Inactive ones were never lowered
		// by PopDownDialogCharacter.
		for (int i = 0; i < dialogCharacters.Length; i++) 
			if (dialogCharacters[i].activeSelf) {
				dialogCharacters[i].transform.Translate(0f,2f,0f);
				dialogCharacters[i].SetActive(false);
			}	
			
		quitButton.SetActive(true);
		galleryButton.SetActive(true);
		zoomed = false;
		dialog = false;
		dialogDarkness.SetActive(false);
		music.audio.volume = Globals.musicVolume;
		
		// The step that ended the scene decides the camera handling. After step 12 the map first
		// moves to set position (0,3).
		if (dialogProgress == 7)
			mapCam.GetComponent<TripleHelixMap>().EnableMovement();
		if (dialogProgress == 12) {
			mapCam.GetComponent<TripleHelixMap>().MoveToSetPosition(0,3);
			mapCam.GetComponent<TripleHelixMap>().EnableMovement();
		}
		if (dialogProgress == 21)
			mapCam.GetComponent<TripleHelixMap>().EnableMovement();
		
	}//DISABLEDIALOGCHARACTERS
		
	
	/// <summary>
	/// Steps 1, 3, 5, 11 and 20 belong to the second character: the bubble backer is mirrored and
	/// that character's Talk is enabled. Every other step uses the first character.
	/// </summary>
	void ProgressDialog() {
		dialogBubble.SetActive(true);
		
		if (dialogProgress == 1 || dialogProgress == 3 || dialogProgress == 5 || dialogProgress == 11 || dialogProgress == 20) {
			//flip the dialog
			dialogBacker.transform.localScale = new Vector3(dialogBackerOriginalScale.x * -1,dialogBackerOriginalScale.y,dialogBackerOriginalScale.z);
			dialogCharacters[1].GetComponent<Talk>().enabled = true;	
		}
		else {
			dialogBacker.transform.localScale = dialogBackerOriginalScale;
			dialogCharacters[0].GetComponent<Talk>().enabled = true;
		}

		
		dialogText.GetComponent<TextMesh>().text = Strings.GetMapDialog(dialogProgress);
		// The increment comes before VoiceDialog, so the clip number is one higher than the text
		// step; text step 0 plays Map_1.
		dialogProgress++;
		
		VoiceDialog();
		

		
	}//PROGRESSDIALOG
	
	void VoiceDialog() {
		if (Globals.playVoices == false) return;
		
		string loadString = "voice/mapscreen/Map_"+dialogProgress;
		
				
		dialogVoice.audio.clip = (AudioClip)Resources.Load(loadString, typeof(AudioClip));
		
		dialogVoice.audio.Play();
		
	}//VOICEDIALOG



	/// <summary>
	/// Maps unlockNewPortal values 2 to 9 to a portal object. It queues the portal for
	/// AnimateUnlockItem, hides it until then and saves the track's progress step: 3 or 5 for the
	/// second or third portal, and 1 for the first hard or crazy portal.
	/// </summary>
	void NewPortalUnlock() {
		zoomed = true;
		quitButton.SetActive(false);
		galleryButton.SetActive(false);
		mapCam.GetComponent<TripleHelixMap>().DoNotMove();
		
		if (Globals.unlockNewPortal == 2) {
			unlockList.Add(normalPortals[1]);
			Invoke("AnimateUnlockItem",2.0f);
			Globals.unlockProgressNormal = 3;
			PlayerPrefs.SetInt("unlockProgressNormal",3);
			normalPortals[1].SetActive(false);
			
			StartCoroutine(DelayedMapMove(1f,0,3));
		}
		else if (Globals.unlockNewPortal == 3) {
			unlockList.Add(normalPortals[2]);
			Invoke("AnimateUnlockItem",2.0f);
			Globals.unlockProgressNormal = 5;
			PlayerPrefs.SetInt("unlockProgressNormal",5);
			normalPortals[2].SetActive(false);
			
			StartCoroutine(DelayedMapMove(1f,0,5));
		}
		else if (Globals.unlockNewPortal == 4) {
			// Values 4 and 7 open a new track. They activate its root and move the camera at once
			// rather than after 1 s, and reveal the portal after 1 s instead of 2 s.
			hardRoot.SetActive(true);
			hardPortals[0].SetActive(false);
			unlockList.Add(hardPortals[0]);
			Invoke("AnimateUnlockItem",1.0f);
			Globals.unlockProgressHard = 1;
			PlayerPrefs.SetInt("unlockProgressHard",1);
			mapCam.GetComponent<TripleHelixMap>().MoveToSetPosition(1,1);
			mapCam.GetComponent<TripleHelixMap>().ShowDifficultyText();
		}
		else if (Globals.unlockNewPortal == 5) {
			unlockList.Add(hardPortals[1]);
			Invoke("AnimateUnlockItem",2.0f);
			Globals.unlockProgressHard = 3;
			PlayerPrefs.SetInt("unlockProgressHard",3);
			hardPortals[1].SetActive(false);
			StartCoroutine(DelayedMapMove(1f,1,3));
		}
		else if (Globals.unlockNewPortal == 6) {
			unlockList.Add(hardPortals[2]);
			Invoke("AnimateUnlockItem",2.0f);
			Globals.unlockProgressHard = 5;
			PlayerPrefs.SetInt("unlockProgressHard",5);
			hardPortals[2].SetActive(false);
			StartCoroutine(DelayedMapMove(1f,1,5));
		}
		else if (Globals.unlockNewPortal == 7) {
			crazyRoot.SetActive(true);
			crazyPortals[0].SetActive(false);	
			unlockList.Add(crazyPortals[0]);
			Invoke("AnimateUnlockItem",1.0f);
			Globals.unlockProgressCrazy = 1;
			PlayerPrefs.SetInt("unlockProgressCrazy",1);
			mapCam.GetComponent<TripleHelixMap>().MoveToSetPosition(2,1);
		}
		else if (Globals.unlockNewPortal == 8) {
			unlockList.Add(crazyPortals[1]);
			Invoke("AnimateUnlockItem",2.0f);
			Globals.unlockProgressCrazy = 3;
			PlayerPrefs.SetInt("unlockProgressCrazy",3);
			crazyPortals[1].SetActive(false);
			StartCoroutine(DelayedMapMove(1f,2,3));
		}
		else if (Globals.unlockNewPortal == 9) {
			unlockList.Add(crazyPortals[2]);
			Invoke("AnimateUnlockItem",2.0f);
			Globals.unlockProgressCrazy = 5;
			PlayerPrefs.SetInt("unlockProgressCrazy",5);
			crazyPortals[2].SetActive(false);
			StartCoroutine(DelayedMapMove(1f,2,5));
		}
		
		// The request is cleared on every path, so the same unlock does not repeat on the next
		// enable.
		Globals.unlockNewPortal = 0;
	}//NEWPORTALUNLOCK
	
	void CamMoveToUnlockedItem(Transform obj, float t) {
	}//CAMMOVEOBJ
	
	/// <summary>
	/// Maps unlockNewBoss values 1 to 9 to a boss icon and sets levelType 2 with levelIndex equal
	/// to that value. It saves the track's even step (2, 4 or 6), hides the icon, reveals it after
	/// 2 s and moves the camera after 1 s. Example: 5 saves unlockProgressHard=4 and moves to
	/// (1,4).
	/// </summary>
	public void NewBossUnlock() {
		zoomed = true;
		quitButton.SetActive(false);
		galleryButton.SetActive(false);
		mapCam.GetComponent<TripleHelixMap>().DoNotMove();
		
		
		if (Globals.unlockNewBoss == 1) {
			selectedObj = normalBossIcons[0].transform;
			unlockList.Add(normalBossIcons[0]);
			levelIndex = 1;
			levelType = 2;
			Invoke("AnimateUnlockItem",2.0f);
			Globals.unlockProgressNormal = 2;
			PlayerPrefs.SetInt("unlockProgressNormal",2);
			selectedObj.gameObject.SetActive(false);
			
			StartCoroutine(DelayedMapMove(1f,0,2));
		}
		else if (Globals.unlockNewBoss == 2) {
			selectedObj = normalBossIcons[1].transform;
			unlockList.Add(normalBossIcons[1]);
			levelIndex = 2;
			levelType = 2;
			Invoke("AnimateUnlockItem",2.0f);
			Globals.unlockProgressNormal = 4;
			PlayerPrefs.SetInt("unlockProgressNormal",4);
			selectedObj.gameObject.SetActive(false);
			
			StartCoroutine(DelayedMapMove(1f,0,4));
		}
		else if (Globals.unlockNewBoss == 3) {
			selectedObj = normalBossIcons[2].transform;
			unlockList.Add(normalBossIcons[2]);
			levelIndex = 3;
			levelType = 2;
			Invoke("AnimateUnlockItem",2.0f);
			Globals.unlockProgressNormal = 6;
			PlayerPrefs.SetInt("unlockProgressNormal",6);
			selectedObj.gameObject.SetActive(false);
			StartCoroutine(DelayedMapMove(1f,0,6));
		}
		else if (Globals.unlockNewBoss == 4) {
			selectedObj = hardBossIcons[0].transform;
			unlockList.Add(hardBossIcons[0]);
			levelIndex = 4;
			levelType = 2;
			Invoke("AnimateUnlockItem",2.0f);
			Globals.unlockProgressHard = 2;
			PlayerPrefs.SetInt("unlockProgressHard",2);
			selectedObj.gameObject.SetActive(false);
			StartCoroutine(DelayedMapMove(1f,1,2));
		}
		else if (Globals.unlockNewBoss == 5) {
			selectedObj = hardBossIcons[1].transform;
			unlockList.Add(hardBossIcons[1]);
			levelIndex = 5;
			levelType = 2;
			Invoke("AnimateUnlockItem",2.0f);
			Globals.unlockProgressHard = 4;
			PlayerPrefs.SetInt("unlockProgressHard",4);
			selectedObj.gameObject.SetActive(false);
			StartCoroutine(DelayedMapMove(1f,1,4));
		}
		else if (Globals.unlockNewBoss == 6) {
			selectedObj = hardBossIcons[2].transform;
			unlockList.Add(hardBossIcons[2]);
			levelIndex = 6;
			levelType = 2;
			Invoke("AnimateUnlockItem",2.0f);
			Globals.unlockProgressHard = 6;
			PlayerPrefs.SetInt("unlockProgressHard",6);
			selectedObj.gameObject.SetActive(false);
			StartCoroutine(DelayedMapMove(1f,1,6));
		}	
		else if (Globals.unlockNewBoss == 7) {
			selectedObj = crazyBossIcons[0].transform;
			unlockList.Add(crazyBossIcons[0]);
			levelIndex = 7;
			levelType = 2;
			Invoke("AnimateUnlockItem",2.0f);
			Globals.unlockProgressCrazy = 2;
			PlayerPrefs.SetInt("unlockProgressCrazy",2);
			selectedObj.gameObject.SetActive(false);
			StartCoroutine(DelayedMapMove(1f,2,2));
		}
		else if (Globals.unlockNewBoss == 8) {
			selectedObj = crazyBossIcons[1].transform;
			unlockList.Add(crazyBossIcons[1]);
			levelIndex = 8;
			levelType = 2;
			Invoke("AnimateUnlockItem",2.0f);
			Globals.unlockProgressCrazy = 4;
			PlayerPrefs.SetInt("unlockProgressCrazy",4);
			selectedObj.gameObject.SetActive(false);
			StartCoroutine(DelayedMapMove(1f,2,4));
		}				
		else if (Globals.unlockNewBoss == 9) {
			selectedObj = crazyBossIcons[2].transform;
			unlockList.Add(crazyBossIcons[2]);
			levelIndex = 9;
			levelType = 2;
			Invoke("AnimateUnlockItem",2.0f);
			Globals.unlockProgressCrazy = 6;
			PlayerPrefs.SetInt("unlockProgressCrazy",6);
			selectedObj.gameObject.SetActive(false);
			StartCoroutine(DelayedMapMove(1f,2,6));
		}	
		
		Globals.unlockNewBoss = 0;
	}//NEWBOSSUNLOCK
	
	/// <summary>
	/// Reveals the oldest queued object and calls itself again after 0.5 s while more remain. The
	/// queue must hold at least one object when this runs.
	/// </summary>
	void AnimateUnlockItem() {
		
		GameObject go = unlockList[0];
		unlockList.RemoveAt(0);
		
		go.SetActive(true);
		TweenNewUnlock(ref go,0.5f,iTween.EaseType.easeOutBack);
		
		if (unlockList.Count > 0) 
			Invoke("AnimateUnlockItem",0.5f);
		else {
			if (autoPlayAfterUnlock)
				Invoke("FadeToGame",1f);
			else {
				if (dialog == false) {
					zoomed = false;
					quitButton.SetActive(true);
					galleryButton.SetActive(true);
					Invoke("EnableMovement",1.5f);				
					
				}
			}
		}	
	}//UNLOCKITEM
	
	void EnableMovement() {
		mapCam.GetComponent<TripleHelixMap>().EnableMovement();
	}
	
	void TweenNewUnlock(ref GameObject go,float t,iTween.EaseType easeType) {
		go.SetActive(true);
		// ScaleFrom zero grows the object back to the scale it already has.
		iTween.ScaleFrom(go,iTween.Hash("scale",Vector3.zero,"time",t,"easetype",easeType));
	}//TWEENUNLOCK
	
	/// <summary>
	/// Sets TalkIndex for one frame and then back to 0, so the animator gets a one-frame pulse
	/// rather than a held value.
	/// </summary>
	IEnumerator ChangeTTAnim(int index) {
		ttAnimator.SetInteger("TalkIndex",index);
		yield return null;
		ttAnimator.SetInteger("TalkIndex",0);
	}//CHANGETTANIM
	
	/// <summary>
	/// Blocks button handling and hides the quit and gallery buttons. Unlike QuitToMenu, it leaves
	/// ButtonManager enabled.
	/// </summary>
	public void DisableButtons() {
		disableButtonSelect = true;

		galleryButton.SetActive(false);
		quitButton.SetActive(false);
	}	
	
	/// <summary>
	/// Waits before calling MoveToSetPosition so the camera move follows the start of the unlock
	/// sequence.
	/// </summary>
	IEnumerator DelayedMapMove(float delay, int difficulty, int mappos) {
		yield return new WaitForSeconds(delay);
		mapCam.GetComponent<TripleHelixMap>().MoveToSetPosition(difficulty,mappos);
	}
	
}//CLASS
