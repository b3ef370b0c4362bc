/*
 * Runs the level-select map: each time the object is enabled it either hands straight off to the
 * game root, a cutscene or the intro, or rebuilds the map from the Globals unlock counters and
 * restores what the last selection changed. Update pans the orthographic map camera by dragging. A
 * short tap raycasts for a "Trap"-tagged object, whose name ProcessMapButton parses into levelType
 * and levelIndex before ZoomIn focuses the camera. The Go button runs FadeToGame, which copies the
 * choice into Globals through SetLevelVariables; StartGame then swaps roots. Dialog and unlock
 * sequences share the zoomed, dialog and buttonBuffer flags and the unlockList queue, and are
 * chained by Invoke and iTween callbacks that name methods as strings.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Mapscreen : MonoBehaviour
{
	/// <summary>
	/// Normal-difficulty map pieces. DisplayUnlockedThings and the unlock methods use fixed
	/// positions: sections 0 to 6, connectors 0 to 1, boss icons 0 to 2, portals 0 to 3 and dots 0
	/// to 5. The inspector arrays must be at least that long.
	/// </summary>
	public GameObject[] normalSections;
	public GameObject[] normalConnectors;
	public GameObject[] normalBossIcons;
	public GameObject[] normalDots;
	public GameObject[] normalPortals;
	/// <summary>
	/// Per-portal shard count and quota text objects. The update loop in DisplayUnlockedThings
	/// walks normalPortalCountTxt.Length and uses that same index for all six text arrays and all
	/// six Globals shard arrays.
	/// </summary>
	public GameObject[] normalPortalCountTxt;
	public GameObject[] normalPortalNeededTxt;
	/// <summary>
	/// Hard pieces: connectors 0 to 2 are used. The loops over the normal portal, boss icon and dot
	/// arrays index these arrays with the same index, so they must be at least as long as the
	/// normal ones.
	/// </summary>
	public GameObject[] hardSections;
	public GameObject[] hardConnectors;
	public GameObject[] hardBossIcons;
	public GameObject[] hardDots;
	public GameObject[] hardPortals;
	public GameObject[] hardPortalCountTxt;
	public GameObject[] hardPortalNeededTxt;
	/// <summary>
	/// Crazy pieces: connectors 0 to 4 are used. As with hard, they are indexed by loops sized from
	/// the normal arrays.
	/// </summary>
	public GameObject[] crazySections;
	public GameObject[] crazyConnectors;
	public GameObject[] crazyBossIcons;
	public GameObject[] crazyDots;
	public GameObject[] crazyPortals;
	public GameObject[] crazyPortalCountTxt;
	public GameObject[] crazyPortalNeededTxt;
	/// <summary>
	/// Info bubble lines by index: 0 title, 1 difficulty name, 2 score label, 3 score value or
	/// "--", 4 description.
	/// </summary>
	public GameObject[] infoTexts;
	/// <summary>
	/// Dialog cast indices 0 to 3 are used by ShowDialog. Only 0 and 1 have their Talk component
	/// switched on and off.
	/// </summary>
	public GameObject[] dialogCharacters;
	/// <summary>
	/// Background previews, picked by bgPreviewIndex and insidePreviewIndex (0 to 2). These are
	/// reparented under the selected portal's label when that portal is chosen.
	/// </summary>
	public GameObject[] environmentsOutside;
	public GameObject[] environmentsInside;
	/// <summary>
	/// Portal labels and boss icons are both indexed by levelIndex - 1, so levelIndex 1 to 9 maps
	/// to entries 0 to 8.
	/// </summary>
	public GameObject[] levelText;
	public GameObject[] bossIcons;
	public GameObject[] bossPreviews;
	/// <summary>
	/// Totem pieces 0 to 2. DialogSceneInit shows 0, 1 or 2 of them depending on which dialog scene
	/// is starting.
	/// </summary>
	public GameObject[] timeTotemPieces;
	/// <summary>
	/// Camera object whose orthographic size is tweened through UpdateCamSize and whose local
	/// position is panned and clamped in Update.
	/// </summary>
	public GameObject mapCam;
	public GameObject stars1;
	public GameObject stars2;
	public GameObject infoBubble;
	public GameObject buttonBack;
	public GameObject buttonGo;
	public GameObject music;
	/// <summary>
	/// Activated to hand control to gameplay; this object deactivates itself right after.
	/// </summary>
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
	/// <summary>
	/// AudioSource for spoken dialog lines, loaded per line in VoiceDialog.
	/// </summary>
	public GameObject dialogVoice;
	
	//private variables
	private static float camSizeZoomOut = 1.5f;
	/// <summary>
	/// Orthographic sizes: the whole map at 1.5, a focused item at 0.5, and 0.25 for the dive into
	/// a level in FadeToGame.
	/// </summary>
	private static float camSizeZoomIn = 0.5f;
	private static float camSizeReallyZoomIn = 0.25f;
	/// <summary>
	/// Holds the previous frame's normalized pointer position, not a delta; Update subtracts it to
	/// get each frame's movement.
	/// </summary>
	private Vector3 fingerDragAmount;
	private Vector3 fingerPressPos;
	/// <summary>
	/// Step counter for the scripted dialog. It is used both as the line index for
	/// Strings.GetMapDialog and, after it is incremented, as the voice clip number.
	/// </summary>
	private int dialogProgress;
	
	//time totem variables
	public Animator ttAnimator;
	
	/// <summary>
	/// 0 home, 1 portal, 2 boss, 3 endless. It stays set after the game starts, which lets OnEnable
	/// undo that selection's visuals on return.
	/// </summary>
	private int levelType;
	/// <summary>
	/// Number parsed from the tapped object's name. Portals and bosses use 1 to 9, where
	/// (levelIndex - 1) / 3 gives normal, hard or crazy; endless uses 1 to 3.
	/// </summary>
	private int levelIndex;
	/// <summary>
	/// Preview choices made in ProcessMapButton. ZoomOut and OnEnable read them again to hide the
	/// same objects that were shown.
	/// </summary>
	private int bgPreviewIndex;
	private int insidePreviewIndex;
	private int bossPreviewIndex;
	/// <summary>
	/// Total normalized distance the pointer has moved since the press; past 0.05 the gesture
	/// counts as a pan, not a tap.
	/// </summary>
	private float swipeDistanceMoved;
	/// <summary>
	/// Seconds left before taps and dialog advances are accepted again; Update counts it down with
	/// scaled time.
	/// </summary>
	private float buttonBuffer;
	private bool disableButtonSelect;
	/// <summary>
	/// When true, Update skips map panning and tapping. Zooming, the quit prompt, dialog and unlock
	/// animations all set it.
	/// </summary>
	private bool zoomed;
	/// <summary>
	/// True while a dialog scene runs. It changes how Update reads taps, where
	/// CamMoveToUnlockedItem aims, and whether AnimateUnlockItem gives control back to the map.
	/// </summary>
	private bool dialog;
	/// <summary>
	/// Set only by NewBossUnlock, so that when the unlock animation finishes FadeToGame starts the
	/// newly unlocked boss.
	/// </summary>
	private bool autoPlayAfterUnlock;
	/// <summary>
	/// Captured once so ProgressDialog can mirror the backer by negating x and later restore the
	/// exact original scale.
	/// </summary>
	private Vector3 dialogBackerOriginalScale;
	
	/// <summary>
	/// Map object to focus and dive into. FadeToGame reads its position, so a tap or NewBossUnlock
	/// must have set it first.
	/// </summary>
	private Transform selectedObj;
	/// <summary>
	/// FIFO queue of objects to reveal; AnimateUnlockItem removes and animates the front entry
	/// until the queue is empty.
	/// </summary>
	private List<GameObject> unlockList;
	/// <summary>
	/// Effects built once in Awake. portalFX runs from FadeToGame until StartGame; vignetteFX is
	/// started only by ShowVignette.
	/// </summary>
	private EchoPFX portalFX;
	private EchoPFX vignetteFX;

	//setup
	private void Awake()
	{
		// Routes every button press to ProcessButton. LoadMenu clears the router before leaving
		// the scene.
		EventRouter.Subscribe(Globals.eventTypes.BUTTONPRESSED, ProcessButton);
		
		// Taken before any dialog step can mirror the backer, so it records the unmirrored scale.
		dialogBackerOriginalScale = dialogBacker.transform.localScale;
		
		Globals.workingTimeScale = 1.0f;
		unlockList  = new List<GameObject>();
		
		portalFX = new EchoPFX("RenderGroup:0","PortalWiggly");
		vignetteFX = new EchoPFX("RenderGroup:0","Vignette");
			
		// Voice volume follows the sound effects setting and is forced to 0 when voices are off;
		// VoiceDialog also returns early in that case.
		dialogVoice.audio.volume = Globals.sfxVolume;
		
		if(!Globals.playVoices){
			dialogVoice.audio.volume = 0;
		}
	}
	
	/// <summary>
	/// Runs on every activation, including return from gameplay. It first resets time scale,
	/// lighting, fog, music pitch and all running tweens, then frees unused assets, then picks a
	/// branch.
	/// </summary>
	private void OnEnable()
	{	
		
		//this happens if we are coming back from a quest game or quest was suspended
		Globals.workingTimeScale = 1.0f;
		// Invoke delays and the buttonBuffer countdown both depend on time scale, so this must be
		// 1 for the map's timed sequences to run normally.
		Time.timeScale = 1.0f;
		RenderSettings.ambientLight = Color.white;
		RenderSettings.fog = true;
		RenderSettings.fogDensity = 0.0f;
		EventRouter.Publish(Globals.eventTypes.RESTOREMUSICPITCH, this);
		// The parameterless form stops every iTween in the scene, so no tween left over from
		// gameplay or the last zoom keeps running.
		iTween.Stop();
		Resources.UnloadUnusedAssets();
		
		// The branch order matters. The debug jump, a suspended quest and the milestone cinematic
		// return early. The intro branch does not return, so the dialog and unlock checks below
		// still run after it.
		if( Globals.debugQuestType > 0 ){
			gameRoot.SetActive(true);
			this.gameObject.SetActive(false);
			return;
		}else if( PlayerPrefs.GetInt("suspendQuest") == 1 && Globals.playDemoVersion == 0 ){
			Globals.resumeSuspended = true;
			Globals.levelType = PlayerPrefs.GetInt("suspendQuestLevelType"); 
			Globals.levelIndex = PlayerPrefs.GetInt("suspendQuestLevelIndex");
			
			//fake menu for game to play
			levelType = Globals.levelType;
			levelIndex = Globals.levelIndex;
			SetLevelVariables();
			
			gameRoot.SetActive(true);
			this.gameObject.SetActive(false);
			return;
		}else if(Globals.showMilestoneCinematic > 0){
			gameRoot.SetActive(true);
			iTween.Stop();
			cutsceneManager.SetActive(true);
			cutsceneManager.GetComponent<MilestoneCinematics>().PlayCinematic();
			this.gameObject.SetActive(false);
			return;
		}else if( Globals.gameMode != Globals.gameModes.INTRO ){
			quitButton.SetActive(true);
			galleryButton.SetActive(true);
		
			//mapscreen always starts zoomed out
			zoomed = false;
			// Set directly, not tweened, so the map opens at full size immediately.
			mapCam.camera.orthographicSize = camSizeZoomOut;
			infoBubble.SetActive(false);
			buttonBack.SetActive(false);
			buttonGo.SetActive(false);
			
			autoPlayAfterUnlock = false;
			
			//music start
			music.audio.volume = Globals.musicVolume;
			music.audio.Play();

			fadeManager.GetComponent<FadeManager>().FadeFromBlack(1.0f);
		
			DisplayUnlockedThings();

			// levelType, levelIndex and the preview indices still hold the selection that launched
			// the last game. This restores that label to the ZoomOut pose (scale 8, local y -5.5)
			// and hides its previews. For example, after portal 5, levelText[4] is reset. On first
			// entry levelType is 0 and nothing is touched.
			if(levelType == 1){//portal section
				levelText[levelIndex - 1].transform.localScale = Vector3.one*8.0f;
				levelText[levelIndex - 1].transform.localPosition = new Vector3(0, -5.5f, levelText[levelIndex - 1].transform.localPosition.z);
				environmentsOutside[bgPreviewIndex].SetActive(false);
				environmentsInside[insidePreviewIndex].SetActive(false);
			}else if(levelType == 2){//boss section
				bossPreviews[bossPreviewIndex].SetActive(false);
				
				// Drops the selected boss icon back to local y 0, the same resting height ZoomOut
				// tweens it to.
				bossIcons[levelIndex - 1].transform.localPosition = new Vector3(bossIcons[levelIndex - 1].transform.localPosition.x, 0, bossIcons[levelIndex - 1].transform.localPosition.z);
			}
			
		
		
			//gallery unview indicator
			
			bool flag = false;
			// The indicator shows when any gallery entry's unlocked value differs from its viewed
			// value. galleryUnlocked must be at least as long as galleryViewed.
			for(int i = 0; i < Globals.galleryViewed.Length; i++){
				if(Globals.galleryUnlocked[i] != Globals.galleryViewed[i]){
					flag = true;	
				}
			}
			
			if(flag){
				galleryUnviewIndicator.SetActive(true);
			}else{
				galleryUnviewIndicator.SetActive(false);
			}
			
			// Clears any dialog staging; DialogSceneInit below turns the darkness back on if a
			// scene is pending.
			for(int i = 0; i < dialogCharacters.Length; i++){
				dialogCharacters[i].SetActive(false);	
			}
			dialogDarkness.SetActive(false);
			dialogBubble.SetActive(false);
		}else{
			introRoot.SetActive(true);
			this.gameObject.SetActive(false);
		}
		
		
		
		
		//timetotem dialogs
		if(Globals.showMapscreenDialog > 0){
			DialogSceneInit();
		}
			
		
		//new portal unlocked
		if(Globals.unlockNewPortal > 0){
			NewPortalUnlock();
		}
		

	}

	private void ShowVignette(){
		vignetteFX.Start();
	}
	
	private void LateUpdate()
	{
		// Parallax: the two star layers follow the camera's local x and y at 1.2 and 1.4 times,
		// keeping their own z. For example, camera x -5 puts stars1 at -6 and stars2 at -7.
		// Running in LateUpdate uses the position after this frame's pan.
		stars1.transform.localPosition = new Vector3(mapCam.transform.localPosition.x*1.2f, mapCam.transform.localPosition.y*1.2f, stars1.transform.localPosition.z);
		stars2.transform.localPosition = new Vector3(mapCam.transform.localPosition.x*1.4f, mapCam.transform.localPosition.y*1.4f, stars2.transform.localPosition.z);
	}
	
	//update == gets called every frame
	private void Update()
	{
	
		
		//control stuff
		if(zoomed == false){//mapscreen
			// Positions are divided by screen size into the 0 to 1 range, so the swipe threshold
			// and pan speed do not depend on resolution.
			if(Input.GetMouseButtonDown (0)){
				Vector3 fingerPos = new Vector3 (Input.mousePosition.x / Screen.width, Input.mousePosition.y / Screen.height, Input.mousePosition.z);
				fingerDragAmount = fingerPos;
				disableButtonSelect = false;
				swipeDistanceMoved = 0;
				// Each new press re-enables buttons; a drag past the threshold disables them again
				// for the rest of the gesture.
				gameObject.GetComponent<ButtonManager>().EnableButtons();
			}
			if(Input.GetMouseButton (0)){
				
				Vector3 fingerPos = new Vector3 (Input.mousePosition.x / Screen.width, Input.mousePosition.y / Screen.height, Input.mousePosition.z );
				
				//current move from last frame
				Vector3 fingerDragAmount2 = fingerPos - fingerDragAmount;		
				
				//keep track of move distance
				swipeDistanceMoved += Mathf.Abs(Vector3.Distance(fingerDragAmount2, Vector3.zero));
				
				//keep track of this frame's position for later
				fingerDragAmount = fingerPos;
				
				//if moved far enough, use swipe control instead of button selection
				if(swipeDistanceMoved > 0.05f){
					disableButtonSelect = true;
					gameObject.GetComponent<ButtonManager>().DisableButtons();
				}
				
				// The camera moves opposite to the finger, 5 units per full screen width or
				// height. A 0.1 rightward drag moves it 0.5 left along its own axes.
				mapCam.transform.Translate(fingerDragAmount2*-5.0f);
				
				//clamp the mapscreen panning area
				Vector3 mapCamPos = mapCam.transform.localPosition;
				if(mapCam.transform.localPosition.x < -5.5f){//left
					mapCamPos.x = -5.5f;
				}else if(mapCam.transform.localPosition.x > 2.25f){//right
					mapCamPos.x = 2.25f;
				}
				
				if(mapCam.transform.localPosition.y < -2.5f){//bottom
					mapCamPos.y = -2.5f;
				}else if(mapCam.transform.localPosition.y > 0.5f){//top
					mapCamPos.y = 0.5f;
				}
				
				mapCam.transform.localPosition = mapCamPos;
			}
			if(Input.GetMouseButtonUp(0)){
			
				//we don't handle the click selection if the camera slide is significant
				if(disableButtonSelect == false && buttonBuffer <= 0){
					
					//raycast to the tap position and select map stuff
					Ray ray = mapCam.camera.ScreenPointToRay (Input.mousePosition);
					RaycastHit hit;
					// Rays reach 50 units. Only colliders tagged "Trap" select anything; their
					// parent becomes the focus, and the collider's own name is parsed into the
					// level.
					if(Physics.Raycast(ray, out hit, 50)) { 
						if(hit.collider.gameObject.CompareTag("Trap")){
							selectedObj = hit.transform.parent;
							ProcessMapButton(hit.collider.gameObject.name);
							ZoomIn(selectedObj);
							EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.camWoosh, mapCam.transform.position, mapCam.transform));
						}
					}
				}
			}	
		}else if(dialog == true && Input.GetMouseButtonDown(0) && buttonBuffer <= 0){//timetotem dialog
			dialogBubble.SetActive(false);
			ShowDialog();
			buttonBuffer = 1.5f;
		}
		
		//button buffer for any button processing
		if(buttonBuffer > 0){
			buttonBuffer -= Time.deltaTime;
		}
	}
	
	//level picked
	private void ProcessMapButton(string s){
		
		
		
		
		// Resets first, so a name matching no prefix is handled as home (type 0, index 0).
		levelType = 0;
		levelIndex = 0;
		// The text after the prefix is parsed as an integer: "portal5" gives type 1, index 5;
		// "boss7" gives type 2, index 7; "endless2" gives type 3, index 2.
		if(s.Length > 5 && s.Substring(0,6) == "portal"){
			levelType = 1;
			levelIndex = int.Parse(s.Substring(6)); 
		}else if(s.Substring(0,4) == "boss"){
			levelType = 2;
			levelIndex = int.Parse(s.Substring(4)); 
		}else if(s.Length > 6 && s.Substring(0,7) == "endless"){
			levelType = 3;
			levelIndex = int.Parse(s.Substring(7));
		}
		
		
		//setup zoom in & infobubble stuff here
		
		//derived levelindex var
		int levelTypeIndex = (levelIndex-1)/3;//normal, hard, etc.
		int progressIndex = (levelIndex-1)%3;//1, 2, or 3 for number of text to display
		
		//type: home
		if(levelType == 0){
			infoTexts[0].GetComponent<TextMesh>().text = Strings.GetMapMenu (0); //HOME
			
			infoTexts[1].SetActive(false);
			infoTexts[2].SetActive (false);
			infoTexts[3].SetActive(false);
			
			infoTexts[4].SetActive(true);
			infoTexts[4].GetComponent<TextMesh>().text = Strings.GetMapDescriptions(0);
		}else if(levelType == 1){//portal
			// The shown number is the position within its difficulty, levelIndex - difficulty*3,
			// so portal 5 shows as 2. Menu strings 4, 5 and 6 are the difficulty names.
			infoTexts[0].GetComponent<TextMesh>().text = Strings.GetMapMenu(1) + " " + (levelIndex - levelTypeIndex*3).ToString();//PORTAL
			
			infoTexts[1].SetActive(true);
			infoTexts[1].GetComponent<TextMesh>().text = Strings.GetMapMenu(levelTypeIndex+4);//NORMAL, HARD, or CRAZY
			
			// The score label is hidden here and switched back on in the difficulty branches below
			// for difficulties 0 to 2.
			infoTexts[2].SetActive (false);
			infoTexts[2].GetComponent<TextMesh>().text = Strings.GetMapMenu(7);//TIME SHARDS
			
			infoTexts[3].SetActive(false);
			
			infoTexts[4].SetActive(true);
			// Description slots: 0 for home, 1 to 9 for portals, 10 to 18 for bosses (levelIndex +
			// 9) and 19 to 21 for endless (levelIndex + 18).
			infoTexts[4].GetComponent<TextMesh>().text = Strings.GetMapDescriptions(levelIndex);
			
			// The outside preview cycles with (levelIndex - 1) % 3, and both mappings match
			// SetLevelVariables: bgPreviewIndex equals Globals.env1 and insidePreviewIndex equals
			// Globals.env2 for the same portal. For example, portal 6 gets outside 2 and inside 0.
			// Indices outside 1 to 9 keep the previous values.
			if(levelIndex == 1 || levelIndex == 4 || levelIndex == 7){
				bgPreviewIndex = 0;
			}else if(levelIndex == 2 || levelIndex == 5 || levelIndex == 8){
				bgPreviewIndex = 1;
			}else if(levelIndex == 3 || levelIndex == 6 || levelIndex == 9){
				bgPreviewIndex = 2;
			}
			
			if(levelIndex == 1 || levelIndex == 6 || levelIndex == 8){
				insidePreviewIndex = 0;
			}else if(levelIndex == 2 || levelIndex == 4 || levelIndex == 9){
				insidePreviewIndex = 1;
			}else if(levelIndex == 3 || levelIndex == 5 || levelIndex == 7){
				insidePreviewIndex = 2;
			}
			
			// Previews are reparented under the label's parent so they sit with the selected
			// portal. Their local positions here are the start points that EnableEnvironmentInside
			// tweens away from and ZoomOut returns to.
			Transform levelTextTransform = levelText[levelIndex-1].transform.parent;
            environmentsOutside[bgPreviewIndex].transform.parent = levelTextTransform;
			environmentsOutside[bgPreviewIndex].transform.localPosition = new Vector3(3, -1.2f, 3.3f);
			
			environmentsInside[insidePreviewIndex].transform.parent = levelTextTransform;
			environmentsInside[insidePreviewIndex].transform.localPosition = new Vector3(-6, -10.5f, 10);
			
			// Over 1 s the label shrinks from 8 to 4 and moves to local (1.5, -3.5); ZoomOut runs
			// the reverse.
			iTween.ScaleTo(levelText[levelIndex - 1], iTween.Hash("scale", Vector3.one*4, "time", 1, "easetype", iTween.EaseType.easeInOutSine));
			iTween.MoveTo(levelText[levelIndex - 1], iTween.Hash("islocal", true, "x", 1.5f, "y", -3.5f, "easetype", iTween.EaseType.easeInOutSine, "time", 1));
			
			
			
			environmentsOutside[bgPreviewIndex].SetActive(true);
			// The outside preview starts fully transparent in a 0.5 grey tint and fades to opaque
			// over 1 s; the inside preview follows 0.5 s later.
			environmentsOutside[bgPreviewIndex].renderer.material.color = new Color(0.5f, 0.5f, 0.5f, 0);
			iTween.ColorTo(environmentsOutside[bgPreviewIndex], iTween.Hash( "color", new Color(0.5f, 0.5f, 0.5f, 1), "time", 1, "easetype", iTween.EaseType.easeInOutSine));
			Invoke("EnableEnvironmentInside", 0.5f);
			
			// Scores use progressIndex (0 to 2) in that difficulty's array. A score of 0 shows
			// "--"; anything else shows the value followed by menu string 10.
			if(levelTypeIndex == 0){//normal
				infoTexts[2].SetActive (true);
				infoTexts[3].SetActive(true);
				if(Globals.normalScores[progressIndex] == 0){
					infoTexts[3].GetComponent<TextMesh>().text = "--";
				}else{
					infoTexts[3].GetComponent<TextMesh>().text = Globals.normalScores[progressIndex].ToString() + " " + Strings.GetMapMenu(10);
				}
			}else if(levelTypeIndex == 1){//hard
				infoTexts[2].SetActive (true);
				infoTexts[3].SetActive(true);
				if(Globals.hardScores[progressIndex] == 0){
					infoTexts[3].GetComponent<TextMesh>().text = "--";
				}else{
					infoTexts[3].GetComponent<TextMesh>().text = Globals.hardScores[progressIndex].ToString() + " " + Strings.GetMapMenu(10);
				}
			}else if(levelTypeIndex == 2){//crazy
				infoTexts[2].SetActive (true);
				infoTexts[3].SetActive(true);
				if(Globals.crazyScores[progressIndex] == 0){
					infoTexts[3].GetComponent<TextMesh>().text = "--";
				}else{
					infoTexts[3].GetComponent<TextMesh>().text = Globals.crazyScores[progressIndex].ToString() + " " + Strings.GetMapMenu(10);
				}
			}
			
		}else if(levelType == 2){//boss
			infoTexts[0].GetComponent<TextMesh>().text = Strings.GetMapMenu(2) + " " + (levelIndex - levelTypeIndex*3).ToString();//BOSS
			
			infoTexts[1].SetActive(true);
			infoTexts[1].GetComponent<TextMesh>().text = Strings.GetMapMenu (levelTypeIndex+4);//NORMAL, HARD, or CRAZY
			
			// Boss levels show no score, so both score lines stay hidden; only the label text
			// changes.
			infoTexts[2].SetActive (false);
			infoTexts[2].GetComponent<TextMesh>().text = Strings.GetMapMenu(8);//NO SCORE
			
			infoTexts[3].SetActive(false);
			
			infoTexts[4].SetActive(true);
			infoTexts[4].GetComponent<TextMesh>().text = Strings.GetMapDescriptions(levelIndex+9);
			
			// bossPreviewIndex matches the Globals.showdownBoss value that SetLevelVariables
			// assigns to the same boss level. For example, boss 4 uses preview 2 and showdown boss
			// 2.
			if(levelIndex == 1 || levelIndex == 5 || levelIndex == 9){
				bossPreviewIndex = 0;
			}else if(levelIndex == 2 || levelIndex == 6 || levelIndex == 7){
				bossPreviewIndex = 1;
			}else if(levelIndex == 3 || levelIndex == 4 || levelIndex == 8){
				bossPreviewIndex = 2;
			}
			
			// Despite its name, this holds the boss icon's parent. The icon rises to local y 0.5
			// and the preview is parked at (0.7, -0.8) until EnableBossPreview slides it in.
			Transform levelTextTransform = bossIcons[levelIndex-1].transform.parent;
			iTween.MoveTo(bossIcons[levelIndex - 1], iTween.Hash("y", 0.5f, "time", 1, "easetype", iTween.EaseType.easeInOutSine, "islocal", true));
			
			bossPreviews[bossPreviewIndex].transform.parent = levelTextTransform;
			bossPreviews[bossPreviewIndex].transform.localPosition = new Vector3(0.7f, -0.8f, 1.0f);
			
			
			Invoke("EnableBossPreview", 0.5f);
			
		}else if(levelType == 3){//endless gauntlet
			// Endless reuses levelTypeIndex directly as levelIndex - 1, so endless 1 to 3 map to
			// normal, hard and crazy. Their scores are kept in slot 3 of each score array.
			levelTypeIndex = levelIndex -1 ;
			infoTexts[0].GetComponent<TextMesh>().text = Strings.GetMapMenu(9);//ENDLESS
			
			infoTexts[1].SetActive(true);
			infoTexts[1].GetComponent<TextMesh>().text = Strings.GetMapMenu(levelTypeIndex+4);//NORMAL, HARD, or CRAZY
			
			infoTexts[2].SetActive(true);
			infoTexts[2].GetComponent<TextMesh>().text = Strings.GetMapMenu(7);//TIME SHARD
			
			infoTexts[3].SetActive(true);
			
			infoTexts[4].SetActive(true);
			infoTexts[4].GetComponent<TextMesh>().text = Strings.GetMapDescriptions(levelIndex+18);
			
			if(levelTypeIndex == 0){//normal
				if(Globals.normalScores[3] == 0){
					infoTexts[3].GetComponent<TextMesh>().text = "--";
				}else{
					infoTexts[3].GetComponent<TextMesh>().text = Globals.normalScores[3].ToString() + " " + Strings.GetMapMenu(10);
				}
			}else if(levelTypeIndex == 1){//hard
				if(Globals.hardScores[3] == 0){
					infoTexts[3].GetComponent<TextMesh>().text = "--";
				}else{
					infoTexts[3].GetComponent<TextMesh>().text = Globals.hardScores[3].ToString() + " " + Strings.GetMapMenu(10);
				}
			}else if(levelTypeIndex == 2){//crazy
				if(Globals.crazyScores[3] == 0){
					infoTexts[3].GetComponent<TextMesh>().text = "--";
				}else{
					infoTexts[3].GetComponent<TextMesh>().text = Globals.crazyScores[3].ToString() + " " + Strings.GetMapMenu(10);
				}
			}
			
		}
		
	}
	
	//tween camera to focus on selected map item
	private void ZoomIn(Transform zoomTarget){
		// Setting zoomed stops map input at once. The size tween (1.5 to 0.5) and the camera move
		// both take 0.5 s; the bubble starts at 0.3 s and the Back and Go buttons appear 0.5 s
		// after that.
		zoomed = true;
		
		iTween.ValueTo(gameObject, iTween.Hash("from", camSizeZoomOut, "to", camSizeZoomIn, "time", 0.5f, "easetype", iTween.EaseType.easeInOutSine, "onupdate", "UpdateCamSize"));
		
		//add .4 to account for camera angle offset
		Vector3 moveTarget = new Vector3(zoomTarget.position.x + 0.4f, zoomTarget.position.y, mapCam.transform.position.z);
		// The move is in world space, with the camera keeping its own z.
		iTween.MoveTo(mapCam, iTween.Hash("position", moveTarget, "time", 0.5f, "easetype", iTween.EaseType.easeInOutSine));
		Invoke("TweenInfoBubble", 0.3f);
		
		
		quitButton.SetActive(false);
		galleryButton.SetActive(false);
	}
	
	//tween camera to show whole map again
	private void ZoomOut(){
		// Reverses ZoomIn. The 0.5 s buffer keeps map taps from registering right after returning.
		zoomed = false;
		
		iTween.ValueTo(gameObject, iTween.Hash("from", camSizeZoomIn, "to", camSizeZoomOut, "time", 0.5f, "easetype", iTween.EaseType.easeInOutSine, "onupdate", "UpdateCamSize"));
		
		RemoveZoomInfo();
		buttonBuffer = 0.5f;
		
		// The inside preview slides back to its start in 0.25 s, then DisableEnvironmentInside
		// deactivates it. The outside preview fades to alpha 0 and stays active until OnEnable or
		// the next selection.
		if(levelType == 1){//portal
			iTween.ScaleTo(levelText[levelIndex - 1], iTween.Hash("scale", Vector3.one*8, "time", 0.5f, "easetype", iTween.EaseType.easeInOutSine));
			iTween.MoveTo(levelText[levelIndex - 1], iTween.Hash("islocal", true, "x", 0, "y", -5.5f, "easetype", iTween.EaseType.easeInOutSine, "time", 0.5f));
			iTween.ColorTo(environmentsOutside[bgPreviewIndex], iTween.Hash( "color", new Color(0.5f, 0.5f, 0.5f, 0), "time", 0.5f, "easetype", iTween.EaseType.easeInOutSine));
			iTween.MoveTo(environmentsInside[insidePreviewIndex], iTween.Hash("x", -6.0f, "y", -10.5f, "time", 0.25f, "islocal", true, "easetype", iTween.EaseType.easeInQuad, "oncompletetarget", gameObject, "oncomplete", "DisableEnvironmentInside"));
		}else if(levelType == 2){
			iTween.MoveTo(bossIcons[levelIndex - 1], iTween.Hash("y", 0, "time", 0.5f, "easetype", iTween.EaseType.easeInOutSine, "islocal", true));
			// The boss preview drops to (0.7, -1.5) before DisableBossPreview deactivates it; the
			// callbacks are found by name on this object.
			iTween.MoveTo(bossPreviews[bossPreviewIndex], iTween.Hash("x", 0.7f, "y", -1.5f, "time", 0.25f, "islocal", true, "easetype", iTween.EaseType.easeInQuad, "oncompletetarget", gameObject, "oncomplete", "DisableBossPreview"));
		}
		
	}
	
	//tween away the boss/portal info bubble
	private void RemoveZoomInfo(){
		// The bubble shrinks to zero scale but stays active; TweenInfoBubble resets its scale
		// before the next pop-in.
		iTween.ScaleTo(infoBubble, iTween.Hash("scale", Vector3.zero, "time", 0.5f, "easetype", iTween.EaseType.easeInSine));
		buttonBack.SetActive(false);
		buttonGo.SetActive(false);
		quitButton.SetActive(true);
		galleryButton.SetActive(true);
	}
	
	//bg preview funcs
	private void EnableEnvironmentInside(){
		// Activated first so the slide from the parked spot (-6, -10.5) to (-1.5, -6) is visible.
		environmentsInside[insidePreviewIndex].SetActive(true);
		iTween.MoveTo(environmentsInside[insidePreviewIndex], iTween.Hash("x", -1.5f, "y", -6.0f, "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.easeOutQuad));
	}
	private void DisableEnvironmentInside(){
		environmentsInside[insidePreviewIndex].SetActive(false);
	}
	
	//boss preview funcs
	private void EnableBossPreview(){
		// Slides from the parked spot (0.7, -0.8) to (0.1, -0.2).
		bossPreviews[bossPreviewIndex].SetActive(true);
		iTween.MoveTo(bossPreviews[bossPreviewIndex], iTween.Hash("x", 0.1f, "y", -0.2f, "islocal", true, "time", 0.5f, "easetype", iTween.EaseType.easeOutQuad));
	}
	private void DisableBossPreview(){
		bossPreviews[bossPreviewIndex].SetActive(false);
	}
	
	//using itween to control zooming in and out
	private void UpdateCamSize(float f){
		// Receives each interpolated value from the ValueTo size tweens, since the orthographic
		// size is not a transform property iTween can move directly.
		mapCam.camera.orthographicSize = f;
	}
	
	//magic to setup and tween the boss/portal info bubbles
	private void TweenInfoBubble(){
		// ScaleFrom animates from zero up to the current scale, and RemoveZoomInfo left the bubble
		// at zero, so the scale must be set to one first.
		infoBubble.transform.localScale = Vector3.one;
		infoBubble.SetActive(true);
		iTween.ScaleFrom(infoBubble, iTween.Hash("scale", Vector3.zero, "time", 0.5f, "easetype", iTween.EaseType.easeOutBack));
		Invoke ("DisplayZoomedButtons", 0.5f);
	}
	
	//the back button and gobuttons are displayed after zoom
	private void DisplayZoomedButtons(){
		buttonBack.SetActive(true);
		buttonGo.SetActive(true);
	}
	
	//button handler
	void ProcessButton(EventRouter.Event evt){//if button selected is for this screen, handle it
		// The first event datum is the pressed button's name. Names not listed here are ignored.
		// Yes and Gallery both leave the map and differ only in menuSkipToGallery.
		string s = (string)evt.Data[0];
		
		if(s == "buttonBack"){
			ZoomOut();
			EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.camWoosh, mapCam.transform.position, mapCam.transform));
		}else if(s == "buttonGo"){
			//start game
			RemoveZoomInfo();
			
			FadeToGame();
		}else if(s == "buttonQuit"){
			EnableQuitPrompt();
		}else if(s == "buttonNo"){
			CancelQuitPrompt();
		}else if(s == "buttonYes"){
			Globals.menuSkipToGallery = false;
			QuitToMenu();
		}else if(s == "buttonGallery"){
			Globals.menuSkipToGallery = true;
			QuitToMenu();
		}
	}
	
	//white flash
	private void FadeToWhite(){
		fadeManager.GetComponent<FadeManager>().FadeToWhite(0.5f, 0.5f);
	}
	
	//sequence of fading to white, loading game, then we get destroyed
	private void FadeToGame(){
		// Music fade, camera dive and size tween all last timeToGame, and StartGame is invoked at
		// that same time, so the switch happens as the dive ends. The camera targets selectedObj
		// plus 0.1 upward, shrinking to 0.25 from whatever size it has.
		float timeToGame = 1.5f;
		
		iTween.ValueTo(gameObject, iTween.Hash("from", music.audio.volume, "to", 0, "time", timeToGame, "onupdate", "MusicFade"));
		
		Vector3 camTraveTarget = selectedObj.transform.position;
		camTraveTarget += Vector3.up*0.1f;
		iTween.MoveTo(mapCam, iTween.Hash("x", camTraveTarget.x, "y", camTraveTarget.y, "time", timeToGame, "easetype", iTween.EaseType.easeOutSine));
		iTween.ValueTo(gameObject, iTween.Hash("from", mapCam.camera.orthographicSize, "to", camSizeReallyZoomIn, "time", timeToGame, "easetype", iTween.EaseType.easeInOutSine, "onupdate", "UpdateCamSize"));
		
		Invoke("StartGame", timeToGame);
		
		//store the correct pref with the levelIndex of the portal
		Globals.levelType  = levelType;
		Globals.levelIndex = levelIndex;
		// Globals are filled immediately, not in StartGame, so they are ready before the 1.5 s
		// hand-off.
		SetLevelVariables();
		portalFX.Start();
	}
	
	/// <summary>
	/// All flags are reset to defaults first so nothing carries over from a previous selection.
	/// env1, env2, mboss1, mboss2, showdownBoss, chaseEnemies, powerups, nextWeapon and
	/// portalDifficulty are not reset, so they keep earlier values unless the chosen branch assigns
	/// them.
	/// </summary>
	private void SetLevelVariables(){
		
		Globals.forceBossBattle = false;
		Globals.restrictEnvironments = false;
		Globals.restrictMobileBosses = false;
		Globals.restrictPowerups = false;
		Globals.noTreasureMeter = false;
		Globals.disableCoinGeneration = false;
		Globals.allowShowdown = false;
		Globals.startWithPowerup = false;
		Globals.singleHealth = false;
		
		//hazard item obstacle difficulty
		Globals.obstacleDifficulty = 0;
		
		//global chase item stuff
		Globals.restrictChaseEnemies = false;
		
		Globals.playingPortal = 0;
		Globals.playingEndless = false;

		// Home turns off the treasure meter and coins and sets INTRO mode. StartGame checks that
		// mode and activates introRoot instead of gameRoot.
		if(levelType == 0){//HOME

			Globals.noTreasureMeter = true;
			Globals.disableCoinGeneration = true;
			Globals.gameMode = Globals.gameModes.INTRO;
			return;
		}
		else if(levelType == 1){//PORTAL
			// playingPortal records the level number; NewBossUnlock reads it later to choose which
			// boss icon to reveal.
			Globals.playingPortal = levelIndex;
			
			// env1 and env2 here match the outside and inside previews chosen in ProcessMapButton
			// for the same portal.
			Globals.restrictEnvironments = true;
			if(levelIndex == 1){//normal - gumball factory
				Globals.env1 = 0;
				Globals.env2 = 0;
				
				Globals.restrictMobileBosses = true;
				Globals.mboss1 = 0;
				Globals.mboss2 = 0;
				Globals.showdownBoss = 0;
				
				Globals.restrictChaseEnemies = true;
				Globals.chaseEnemies = new int[]{0, 0, 2, 2};
				
				Globals.portalDifficulty = 0;
			}else if(levelIndex == 2){//normal - chocolate fountain
				Globals.env1 = 1;
				Globals.env2 = 1;
				
				Globals.restrictMobileBosses = true;
				Globals.mboss1 = 1;
				Globals.mboss2 = 1;
				Globals.showdownBoss = 1;
				
				Globals.restrictChaseEnemies = true;
				Globals.chaseEnemies = new int[]{5, 5, 3, 3};
				
				Globals.portalDifficulty = 0;
			}else if(levelIndex == 3){//normal - mystery machine
				Globals.env1 = 2;
				Globals.env2 = 2;
				
				Globals.restrictMobileBosses = true;
				Globals.mboss1 = 2;
				Globals.mboss2 = 2;
				Globals.showdownBoss = 2;
				
				Globals.restrictChaseEnemies = true;
				Globals.chaseEnemies = new int[]{1, 1, 4, 4};
				
				Globals.portalDifficulty = 0;
			}else if(levelIndex == 4){//hard - gumball factory
				// Hard portals raise obstacle difficulty and combine two environments and two
				// mobile bosses.
				Globals.obstacleDifficulty = 1;
				
				Globals.env1 = 0;
				Globals.env2 = 1;
				
				Globals.restrictMobileBosses = true;
				Globals.mboss1 = 0;
				Globals.mboss2 = 1;
				Globals.showdownBoss = 2;
				
				Globals.restrictChaseEnemies = true;
				Globals.chaseEnemies = new int[]{0, 1, 2, 3};
				
				Globals.portalDifficulty = 1;
			}else if(levelIndex == 5){//hard - chocolate fountain
				Globals.obstacleDifficulty = 1;
				
				Globals.env1 = 1;
				Globals.env2 = 2;
				
				Globals.restrictMobileBosses = true;
				Globals.mboss1 = 0;
				Globals.mboss2 = 2;
				Globals.showdownBoss = 0;
				
				Globals.restrictChaseEnemies = true;
				Globals.chaseEnemies = new int[]{2, 3, 4, 5};
				
				Globals.portalDifficulty = 1;
			}else if(levelIndex == 6){//hard - mystery machine
				Globals.obstacleDifficulty = 1;
				
				Globals.env1 = 2;
				Globals.env2 = 0;
				
				Globals.restrictMobileBosses = true;
				Globals.mboss1 = 1;
				Globals.mboss2 = 2;
				Globals.showdownBoss = 1;
				
				Globals.restrictChaseEnemies = true;
				Globals.chaseEnemies = new int[]{0, 1, 4, 5};
				
				Globals.portalDifficulty = 1;
			}else if(levelIndex == 7){//crazy - gumball factory
				// Crazy portals set single health but leave mobile bosses and chase enemies
				// unrestricted, since those flags stay false from the reset above.
				Globals.singleHealth = true;
				Globals.obstacleDifficulty = 1;
				
				Globals.env1 = 0;
				Globals.env2 = 2;
				Globals.showdownBoss = 1;
				
				Globals.portalDifficulty = 2;
			}else if(levelIndex == 8){//crazy - chocolate fountain
				Globals.singleHealth = true;
				Globals.obstacleDifficulty = 1;
				
				Globals.env1 = 1;
				Globals.env2 = 0;
				Globals.showdownBoss = 2;
				
				Globals.portalDifficulty = 2;
			}else if(levelIndex == 9){
				Globals.singleHealth = true;
				Globals.obstacleDifficulty = 1;
				
				Globals.env1 = 2;
				Globals.env2 = 1;
				Globals.showdownBoss = 0;
				
				Globals.portalDifficulty = 2;
			}
		}
		else if(levelType == 2){//BOSS	
			Globals.playingPortal = levelIndex;
			
			// Boss levels force the boss battle and disable power-up variety, the treasure meter
			// and coins.
			Globals.forceBossBattle = true;
			Globals.restrictEnvironments = true;
			Globals.restrictPowerups = true;
			Globals.noTreasureMeter = true;
			Globals.disableCoinGeneration = true;
			
			if(levelIndex == 1){//easy - gumball factory
				// Only bosses 1 to 3 start with a power-up and overwrite powerups entries 0 to 2;
				// bosses 4 to 9 leave them untouched. nextWeapon is levelIndex - 1 for all nine.
				Globals.startWithPowerup = true;
				Globals.showdownBoss = 0;
				Globals.env1 = 0;
				Globals.env2 = 0;
				Globals.powerups[0] = 12;//starts with convey uppies
				Globals.powerups[1] = 7;
				Globals.powerups[2] = 1;
				Globals.nextWeapon = 0;
				Globals.portalDifficulty = 0;
			}else if(levelIndex == 2){//normal - chocolate fountain
				Globals.startWithPowerup = true;
				Globals.showdownBoss = 1;
				Globals.env1 = 1;
				Globals.env2 = 1;
				Globals.powerups[0] = 3;//starts with choco bombs
				Globals.powerups[1] = 11;
				Globals.powerups[2] = 15;
				Globals.nextWeapon = 1;
				Globals.portalDifficulty = 0;
			}else if(levelIndex == 3){//normal - mystery machine
				Globals.startWithPowerup = true;
				Globals.showdownBoss = 2;
				Globals.env1 = 2;
				Globals.env2 = 2;
				Globals.powerups[0] = 16;//starts with spyder mountains
				Globals.powerups[1] = 6;
				Globals.powerups[2] = 14;
				Globals.nextWeapon = 2;
				Globals.portalDifficulty = 0;
			}else if(levelIndex == 4){//hard - gumball factory
				Globals.obstacleDifficulty = 1;
				Globals.showdownBoss = 2;
				Globals.env1 = 0;
				Globals.env2 = 1;
				Globals.nextWeapon = 3;
				Globals.portalDifficulty = 1;
			}else if(levelIndex == 5){//hard - chocolate fountain
				Globals.obstacleDifficulty = 1;
				Globals.showdownBoss = 0;
				Globals.env1 = 1;
				Globals.env2 = 2;
				Globals.nextWeapon = 4;
				Globals.portalDifficulty = 1;
			}else if(levelIndex == 6){//hard - mystery machine
				Globals.obstacleDifficulty = 1;
				Globals.showdownBoss = 1;
				Globals.env1 = 2;
				Globals.env2 = 0;
				Globals.nextWeapon = 5;
				Globals.portalDifficulty = 1;
			}else if(levelIndex == 7){//crazy - gumball factory
				Globals.singleHealth = true;
				Globals.obstacleDifficulty = 1;
				Globals.showdownBoss = 1;
				Globals.env1 = 0;
				Globals.env2 = 2;
				Globals.nextWeapon = 6;
				Globals.portalDifficulty = 2;
			}else if(levelIndex == 8){//crazy - chocolate fountain
				Globals.singleHealth = true;
				Globals.obstacleDifficulty = 1;
				Globals.showdownBoss = 2;
				Globals.env1 = 1;
				Globals.env2 = 0;
				Globals.nextWeapon = 7;
				Globals.portalDifficulty = 2;
			}else if(levelIndex == 9){//crazy - mystery machine
				Globals.singleHealth = true;
				Globals.obstacleDifficulty = 1;
				Globals.showdownBoss = 0;
				Globals.env1 = 2;
				Globals.env2 = 1;
				Globals.nextWeapon = 8;
				Globals.portalDifficulty = 2;
			}
		}
		else if(levelType == 3){//endless gauntlet
			// Endless sets portalDifficulty to levelIndex - 1 (0, 1 or 2). Level 2 raises obstacle
			// difficulty, and level 3 also sets single health.
			Globals.playingPortal = levelIndex;
			Globals.allowShowdown = true;
			Globals.portalDifficulty = levelIndex - 1;
			Globals.playingEndless = true;
			
			if(levelIndex == 2){
				Globals.obstacleDifficulty = 1;
			}else if(levelIndex == 3){
				Globals.obstacleDifficulty = 1;
				Globals.singleHealth = true;
			}
		}
	}
	
	/// <summary>
	/// onupdate callback for the music ValueTo tweens in FadeToGame and QuitToMenu.
	/// </summary>
	private void MusicFade(float f){
		music.audio.volume = f;
	}
	
	/// <summary>
	/// Runs at the end of the dive. It stops tweens on this object and publishes RESET. Then it
	/// resets quest counters, activates the intro or the game root depending on the mode
	/// SetLevelVariables chose, and deactivates this object. The next activation goes through
	/// OnEnable again.
	/// </summary>
	private void StartGame(){
		fadeManager.GetComponent<FadeManager>().FadeBackToNormal(1.0f);
		iTween.Stop(gameObject);
		
		EventRouter.Publish(Globals.eventTypes.RESET, this);
		
		Globals.monsterMoveScalar = 1;
		
		Globals.questPhase = 0;
		Globals.questsCleared = 0;
		
		//load the game!
		if (Globals.gameMode != Globals.gameModes.INTRO)
		{
			Globals.gameMode = Globals.gameModes.NOTHING;			
			gameRoot.SetActive(true);
		}
		else
		{
			introRoot.SetActive(true);
		}
		this.gameObject.SetActive(false);
		
		portalFX.Stop();
	}
	
	/// <summary>
	/// zoomed is reused here only to block map panning and tapping while the prompt is open.
	/// </summary>
	private void EnableQuitPrompt(){
		quitPrompt.SetActive(true);
		zoomed = true;
		quitButton.SetActive(false);
		galleryButton.SetActive(false);
	}
	
	private void CancelQuitPrompt(){
		quitPrompt.SetActive(false);
		quitButton.SetActive(true);
		galleryButton.SetActive(true);
		// A short buffer keeps the release of No from also selecting something on the map.
		buttonBuffer = 0.2f;
		zoomed = false;
	}
	
	/// <summary>
	/// Input is locked for good: buttons are disabled and zoomed is set. Music and the screen fade
	/// to black over t, and LoadMenu runs when that fade ends.
	/// </summary>
	private void QuitToMenu(){
		disableButtonSelect = true;
		gameObject.GetComponent<ButtonManager>().DisableButtons();
		
		zoomed = true;
		
		float t = 1.5f;
		iTween.ValueTo(gameObject, iTween.Hash("from", music.audio.volume, "to", 0, "time", t, "onupdate", "MusicFade"));
		fadeManager.GetComponent<FadeManager>().FadeToBlack(t, 0.5f);
		quitPromptButtons.SetActive(false);
		Invoke ("LoadMenu", t);
	}
	
	private void LoadMenu()
	{
		// Clearing the router drops this object's subscription before the scene loads. The load
		// goes through "InstantLoad", with "Title" left in Globals as the next level name.
		iTween.Stop();
		EventRouter.Clear();
		
		Globals.instantLoadLevelName = "Title";
		Application.LoadLevel("InstantLoad");
	}
	
	//timetotem dialog
	public void DialogSceneInit(){
		music.audio.volume = Globals.musicVolume*0.25f;
		dialogDarkness.SetActive(true);
		zoomed = true;
		dialog = true;
		quitButton.SetActive(false);
		galleryButton.SetActive(false);
		
		//dialog flashing arrow
		iTween.Stop(dialogTri);
		dialogTri.transform.localPosition = new Vector3(dialogTri.transform.localPosition.x, -0.1f, dialogTri.transform.localPosition.z);
		// The arrow is reset to local y -0.1 and then bobs to -0.12 and back forever.
		iTween.MoveTo(dialogTri, iTween.Hash("islocal", true, "y", -0.12f, "time", 0.5f, "easetype", iTween.EaseType.easeInOutSine, "looptype", iTween.LoopType.pingPong));
		
		if(Globals.showMapscreenDialog == 1){
			dialogProgress = 0;
			timeTotemPieces[0].SetActive(false);
			timeTotemPieces[1].SetActive(false);
			timeTotemPieces[2].SetActive(false);
		}else if(Globals.showMapscreenDialog == 2){
			dialogProgress = 8;
			timeTotemPieces[0].SetActive(true);
			timeTotemPieces[1].SetActive(false);
			timeTotemPieces[2].SetActive(false);
		}else if(Globals.showMapscreenDialog == 3){
			dialogProgress = 16;
			timeTotemPieces[0].SetActive(true);
			timeTotemPieces[1].SetActive(true);
			timeTotemPieces[2].SetActive(false);
		}

		Globals.showMapscreenDialog = 0;
		// The first step runs after 1 s, and the 2.5 s buffer keeps taps from skipping ahead in
		// the meantime.
		Invoke("ShowDialog", 1.0f);
		
		buttonBuffer = 2.5f;
	}
	
	private void ShowDialog(){
		
		dialogCharacters[0].GetComponent<Talk>().enabled = false;
		dialogCharacters[1].GetComponent<Talk>().enabled = false;
		float tempTime = 0.5f;
		bool showBubble = true;
		
		if(dialogProgress == 0){
			PopUpDialogCharacter(0);
			tempTime = 1.0f;
		}else if(dialogProgress == 1){
			PopUpDialogCharacter(1);
			tempTime = 1.0f;
		}else if(dialogProgress == 3){
			PopUpDialogCharacter(3);
			tempTime = 2.0f;
		}else if(dialogProgress == 5){
			// Step 5: white flash and laser sound while character 3, raised at step 3, drops away.
			fadeManager.GetComponent<FadeManager>().QuickWhiteFlash(0.5f);
			EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.gumballLaser, mapCam.transform.position, mapCam.transform));
			PopDownDialogCharacter(3);
			tempTime = 2.0f;
		}else if(dialogProgress == 7){//first timetotem popdown
			showBubble = false;
			PopDownDialogCharacter(0);
			PopDownDialogCharacter(1);
			Invoke ("DisableDialogCharacters", 0.75f);
		}else if(dialogProgress == 8){
			PopUpDialogCharacter(2);
			tempTime = 1.0f;
			// Pulses the totem animator. The 3 s buffer lets the pop-up finish before a tap can
			// advance.
			StartCoroutine(ChangeTTAnim(7));
			buttonBuffer = 3;
		}else if(dialogProgress == 9){
			StartCoroutine(ChangeTTAnim(6));
			// Steps 9 and 17 trigger the first hard and first crazy portal unlocks mid-dialog.
			// Because dialog is true, the camera uses the dialog offset and the map stays blocked
			// after the reveal.
			Globals.unlockNewPortal = 4;
			NewPortalUnlock();
		}else if(dialogProgress == 10){
			StartCoroutine(ChangeTTAnim(8));
		}else if(dialogProgress == 11){
			PopUpDialogCharacter(1);
			tempTime = 1.0f;
		}else if(dialogProgress == 12){//second timetotem popdown
			showBubble = false;
			PopDownDialogCharacter(2);
			PopDownDialogCharacter(1);
			Invoke ("DisableDialogCharacters", 0.75f);
		}else if(dialogProgress == 16){
			PopUpDialogCharacter(2);
			tempTime = 1.0f;
			StartCoroutine(ChangeTTAnim(7));
			buttonBuffer = 3;
		}else if(dialogProgress == 17){
			StartCoroutine(ChangeTTAnim(6));
			Globals.unlockNewPortal = 7;
			NewPortalUnlock();
		}else if(dialogProgress == 18){
			StartCoroutine(ChangeTTAnim(8));
		}else if(dialogProgress == 19){
			// Character 2, raised at step 16, is switched off instantly here, not dropped, so it
			// skips the translate-back in DisableDialogCharacters.
			dialogCharacters[2].SetActive(false);
			PopUpDialogCharacter(0);
			tempTime = 1.0f;
		}else if(dialogProgress == 20){
			PopUpDialogCharacter(1);
			tempTime = 1.0f;
		}else if(dialogProgress == 21){//last popdown
			showBubble = false;
			PopDownDialogCharacter(0);
			PopDownDialogCharacter(1);
			Invoke ("DisableDialogCharacters", 0.75f);
		}

		if(showBubble){
			Invoke ("ProgressDialog", tempTime);
		}
	}
	
	private void PopUpDialogCharacter(int character){
		GameObject go = dialogCharacters[character];
		go.SetActive(true);
		// Starts 2 units below the current local y and eases up to it over 0.75 s, so the resting
		// height must be where the character sits.
		iTween.MoveFrom(go, iTween.Hash("y", go.transform.localPosition.y-2, "time", 0.75f, "easetype", iTween.EaseType.easeOutExpo, "islocal", true));
	}
	
	private void PopDownDialogCharacter(int character){
		GameObject go = dialogCharacters[character];
		// Lowers the character by 2 units. DisableDialogCharacters moves it back up by 2 so the
		// next pop-up starts from the same rest height.
		iTween.MoveBy(go, iTween.Hash("y", -2, "time", 0.75f, "easetype", iTween.EaseType.easeInBack));
	}
	
	private void DisableDialogCharacters(){
		// Each active character is raised 2 units and deactivated, undoing the drop from
		// PopDownDialogCharacter. Then music, map input and the buttons return.
		for(int i = 0; i < dialogCharacters.Length; i++){
			if(dialogCharacters[i].activeSelf == true){
				dialogCharacters[i].transform.Translate(0, 2, 0);
				dialogCharacters[i].SetActive(false);
			}
		}
		quitButton.SetActive(true);
		galleryButton.SetActive(true);
		
		zoomed = false;
		dialog = false;
		dialogDarkness.SetActive(false);
		music.audio.volume = Globals.musicVolume;
	}
	
	private void ProgressDialog(){
		dialogBubble.SetActive(true);
		// Steps 1, 3, 5, 11 and 20 are spoken by character 1: the backer is mirrored on x and that
		// character's Talk is turned on. All other lines belong to character 0.
		if(dialogProgress == 1 || dialogProgress == 3 || dialogProgress == 5 || dialogProgress == 11 || dialogProgress == 20){
			dialogBacker.transform.localScale = new Vector3(dialogBackerOriginalScale.x*-1.0f,dialogBackerOriginalScale.y,dialogBackerOriginalScale.z);
			dialogCharacters[1].GetComponent<Talk>().enabled = true;
		}else{
			dialogBacker.transform.localScale = dialogBackerOriginalScale;
			dialogCharacters[0].GetComponent<Talk>().enabled = true;
		}
		dialogText.GetComponent<TextMesh>().text = Strings.GetMapDialog(dialogProgress);
		
		dialogProgress++; 

		VoiceDialog();
	}
	
	private void VoiceDialog(){
		
		if(!Globals.playVoices){
			return;
		}
		
		// Clips are loaded by path from Resources each time a line is shown.
		string s = "voice/mapscreen/Map_" + dialogProgress.ToString();
		
		AudioClip ac;
		ac = Resources.Load(s, typeof(AudioClip)) as AudioClip;
		
		dialogVoice.audio.clip = ac;
		dialogVoice.audio.Play();
	}
	
	/// <summary>
	/// Hides every piece, then reveals pieces from the three progress counters (0 to 7). Even steps
	/// add a boss icon and odd steps a portal. Normal connectors come only with portals, hard
	/// connectors only with bosses, and crazy connectors with both. Example: unlockProgressNormal 4
	/// shows sections 0 to 3, portals 0 and 1, boss icons 0 and 1 and connector 0.
	/// </summary>
	private void DisplayUnlockedThings(){
		hardRoot.SetActive(false);
		crazyRoot.SetActive(false);
		
		//deactivate
		for(int i = 0; i < normalPortals.Length; i++){
			normalPortals[i].SetActive(false);
			hardPortals[i].SetActive(false);
			crazyPortals[i].SetActive(false);
		}
		for(int i = 0; i < normalBossIcons.Length; i++){
			normalBossIcons[i].SetActive(false);
			hardBossIcons[i].SetActive(false);
			crazyBossIcons[i].SetActive(false);
		}
		for(int i = 0; i < normalConnectors.Length; i++){
			normalConnectors[i].SetActive(false);
		}
		for(int i = 0; i < hardConnectors.Length; i++){
			hardConnectors[i].SetActive(false);
		}
		for(int i = 0; i < crazyConnectors.Length; i++){
			crazyConnectors[i].SetActive(false);
		}
		for(int i = 0; i < normalSections.Length; i++){
			normalSections[i].SetActive(false);
		}
		for(int i = 0; i < hardSections.Length; i++){
			hardSections[i].SetActive(false);
		}
		for(int i = 0; i < crazySections.Length; i++){
			crazySections[i].SetActive(false);
		}
		
		//normal
		normalPortals[0].SetActive(true);
		normalSections[0].SetActive(true);
		if(Globals.unlockProgressNormal >= 2){
			normalSections[1].SetActive(true);
			normalBossIcons[0].SetActive(true);
		}
		if(Globals.unlockProgressNormal >= 3){
			normalSections[2].SetActive(true);
			normalConnectors[0].SetActive(true);
			normalPortals[1].SetActive(true);
		}
		if(Globals.unlockProgressNormal >= 4){
			normalSections[3].SetActive(true);
			normalBossIcons[1].SetActive(true);
		}
		if(Globals.unlockProgressNormal >= 5){
			normalSections[4].SetActive(true);
			normalConnectors[1].SetActive(true);
			normalPortals[2].SetActive(true);
		}
		if(Globals.unlockProgressNormal >= 6){
			normalSections[5].SetActive(true);
			normalBossIcons[2].SetActive(true);
		}
		if(Globals.unlockProgressNormal >= 7){
			normalSections[6].SetActive(true);
			normalPortals[3].SetActive(true);
		}
		
		//hard
		if(Globals.unlockProgressHard >= 1){
			hardRoot.SetActive(true);
			hardSections[0].SetActive(true);
			hardPortals[0].SetActive(true);
		}
		if(Globals.unlockProgressHard >= 2){
			hardSections[1].SetActive(true);
			hardConnectors[0].SetActive(true);
			hardBossIcons[0].SetActive(true);
		}
		if(Globals.unlockProgressHard >= 3){
			hardSections[2].SetActive(true);
			hardPortals[1].SetActive(true);
		}
		if(Globals.unlockProgressHard >= 4){
			hardSections[3].SetActive(true);
			hardConnectors[1].SetActive(true);
			hardBossIcons[1].SetActive(true);
		}
		if(Globals.unlockProgressHard >= 5){
			hardSections[4].SetActive(true);
			hardPortals[2].SetActive(true);
		}
		if(Globals.unlockProgressHard >= 6){
			hardSections[5].SetActive(true);
			hardConnectors[2].SetActive(true);
			hardBossIcons[2].SetActive(true);
		}
		if(Globals.unlockProgressHard >= 7){
			hardSections[6].SetActive(true);
			hardPortals[3].SetActive(true);
		}
		
		//crazy
		if(Globals.unlockProgressCrazy >= 1){
			crazyRoot.SetActive(true);
			crazySections[0].SetActive(true);
			crazyPortals[0].SetActive(true);
		}
		if(Globals.unlockProgressCrazy >= 2){
			crazySections[1].SetActive(true);
			crazyConnectors[0].SetActive(true);
			crazyBossIcons[0].SetActive(true);
		}
		if(Globals.unlockProgressCrazy >= 3){
			crazySections[2].SetActive(true);
			crazyConnectors[1].SetActive(true);
			crazyPortals[1].SetActive(true);
		}
		if(Globals.unlockProgressCrazy >= 4){
			crazySections[3].SetActive(true);
			crazyConnectors[2].SetActive(true);
			crazyBossIcons[1].SetActive(true);
		}
		if(Globals.unlockProgressCrazy >= 5){
			crazySections[4].SetActive(true);
			crazyConnectors[3].SetActive(true);
			crazyPortals[2].SetActive(true);
		}
		if(Globals.unlockProgressCrazy >= 6){
			crazySections[5].SetActive(true);
			crazyConnectors[4].SetActive(true);
			crazyBossIcons[2].SetActive(true);
		}
		if(Globals.unlockProgressCrazy >= 7){
			crazySections[6].SetActive(true);
			crazyPortals[3].SetActive(true);
		}
		
		//display steps
		for(int i = 0; i < normalDots.Length; i++){
			if(Globals.unlockProgressNormal > i+1){
				normalDots[i].SetActive(true);
			}else{
				normalDots[i].SetActive(false);
			}
			
			if(Globals.unlockProgressHard > i+1){
				hardDots[i].SetActive(true);
			}else{
				hardDots[i].SetActive(false);
			}
			
			if(Globals.unlockProgressCrazy > i+1){
				crazyDots[i].SetActive(true);
			}else{
				crazyDots[i].SetActive(false);
			}
		}
		
		//update text
		for(int i = 0; i < normalPortalCountTxt.Length; i++){
			normalPortalCountTxt[i].GetComponent<EasyFontTextMesh>().Text = Globals.timeShardsNormal[i].ToString();
			normalPortalCountTxt[i].GetComponent<EasyFontTextMesh>().RefreshMeshEditor();
			normalPortalNeededTxt[i].GetComponent<EasyFontTextMesh>().Text = Globals.timeShardQuotaNormal[i].ToString();
			normalPortalNeededTxt[i].GetComponent<EasyFontTextMesh>().RefreshMeshEditor();
			
			hardPortalCountTxt[i].GetComponent<EasyFontTextMesh>().Text = Globals.timeShardsHard[i].ToString();
			hardPortalCountTxt[i].GetComponent<EasyFontTextMesh>().RefreshMeshEditor();
			hardPortalNeededTxt[i].GetComponent<EasyFontTextMesh>().Text = Globals.timeShardQuotaHard[i].ToString();
			hardPortalNeededTxt[i].GetComponent<EasyFontTextMesh>().RefreshMeshEditor();
			
			crazyPortalCountTxt[i].GetComponent<EasyFontTextMesh>().Text = Globals.timeShardsCrazy[i].ToString();
			crazyPortalCountTxt[i].GetComponent<EasyFontTextMesh>().RefreshMeshEditor();
			crazyPortalNeededTxt[i].GetComponent<EasyFontTextMesh>().Text = Globals.timeShardQuotaCrazy[i].ToString();
			crazyPortalNeededTxt[i].GetComponent<EasyFontTextMesh>().RefreshMeshEditor();
			
			if(Globals.timeShardsNormal[i] >= Globals.timeShardQuotaNormal[i]){
				normalPortalCountTxt[i].transform.parent.gameObject.SetActive(false);
			}
			
			if(Globals.timeShardsHard[i] >= Globals.timeShardQuotaHard[i]){
				hardPortalCountTxt[i].transform.parent.gameObject.SetActive(false);
			}
			
			if(Globals.timeShardsCrazy[i] >= Globals.timeShardQuotaCrazy[i]){
				crazyPortalCountTxt[i].transform.parent.gameObject.SetActive(false);
			}
			
		}
		
		// The difficulty labels stay hidden until hard is unlocked; unlock code 4 queues both to
		// appear.
		if(Globals.unlockProgressHard < 1){
			normalTxt.SetActive(false);
			hardTxt.SetActive(false);
		}
	}
	
	/// <summary>
	/// Unlock codes: 2, 3 and 101 are normal portals 1 to 3 (progress 3, 5, 7); 4, 5, 6 and 102 are
	/// hard portals 0 to 3 (1, 3, 5, 7); 7, 8, 9 and 103 are crazy portals 0 to 3. Each sets the
	/// camera target, queues pieces, saves progress to Globals and PlayerPrefs, and schedules
	/// AnimateUnlockItem.
	/// </summary>
	private void NewPortalUnlock(){
		zoomed = true;
		quitButton.SetActive(false);
		galleryButton.SetActive(false);
	
		
		//normal
		if(Globals.unlockNewPortal == 2){
			// The camera jumps in 0.1 s and the reveal starts after 2 s.
			CamMoveToUnlockedItem(normalPortals[1].transform, 0.1f);
			unlockList.Add(normalSections[2]);
			unlockList.Add(normalPortals[1]);
			unlockList.Add(normalConnectors[0]);
			unlockList.Add(normalDots[1]);
			Invoke ("AnimateUnlockItem", 2);
			
			Globals.unlockProgressNormal = 3;
			PlayerPrefs.SetInt("unlockProgressNormal", 3);
		}else if(Globals.unlockNewPortal == 3){
			CamMoveToUnlockedItem(normalPortals[2].transform, 0.1f);
			unlockList.Add(normalSections[4]);
			unlockList.Add(normalPortals[2]);
			unlockList.Add(normalConnectors[1]);
			unlockList.Add(normalDots[3]);
			Invoke ("AnimateUnlockItem", 2);
			
			Globals.unlockProgressNormal = 5;
			PlayerPrefs.SetInt("unlockProgressNormal", 5);
		}else if(Globals.unlockNewPortal == 101){
			CamMoveToUnlockedItem(normalPortals[3].transform, 0.1f);
			unlockList.Add(normalSections[6]);
			unlockList.Add(normalPortals[3]);
			unlockList.Add(normalDots[5]);
			Invoke ("AnimateUnlockItem", 2);
			
			Globals.unlockProgressNormal = 7;
			PlayerPrefs.SetInt("unlockProgressNormal", 7);
		}
		//hard
		if(Globals.unlockNewPortal == 4){
			CamMoveToUnlockedItem(hardPortals[0].transform, 1.0f);
			// The hard root must be active before its children can be revealed, since
			// DisplayUnlockedThings left it off.
			hardRoot.SetActive(true);
			unlockList.Add(hardSections[0]);
			unlockList.Add(hardPortals[0]);
			unlockList.Add(hardTxt);
			unlockList.Add(normalTxt);
			// First-portal unlocks for a difficulty use a 1 s camera move and a 1 s reveal delay,
			// not 0.1 s and 2 s.
			Invoke ("AnimateUnlockItem", 1.0f);
			
			Globals.unlockProgressHard = 1;
			PlayerPrefs.SetInt("unlockProgressHard", 1);
		}else if(Globals.unlockNewPortal == 5){
			CamMoveToUnlockedItem(hardPortals[1].transform, 0.1f);
			unlockList.Add(hardSections[2]);
			unlockList.Add(hardPortals[1]);
			unlockList.Add(hardDots[1]);
			Invoke ("AnimateUnlockItem", 2);
			
			Globals.unlockProgressHard = 3;
			PlayerPrefs.SetInt("unlockProgressHard", 3);
		}else if(Globals.unlockNewPortal == 6){
			CamMoveToUnlockedItem(hardPortals[2].transform, 0.1f);
			unlockList.Add(hardSections[4]);
			unlockList.Add(hardPortals[2]);
			unlockList.Add(hardDots[3]);
			Invoke ("AnimateUnlockItem", 2);
			
			Globals.unlockProgressHard = 5;
			PlayerPrefs.SetInt("unlockProgressHard", 5);
		}else if(Globals.unlockNewPortal == 102){
			CamMoveToUnlockedItem(hardPortals[3].transform, 0.1f);
			unlockList.Add(hardSections[6]);
			unlockList.Add(hardPortals[3]);
			unlockList.Add(hardDots[5]);
			Invoke ("AnimateUnlockItem", 2);
			
			Globals.unlockProgressHard = 7;
			PlayerPrefs.SetInt("unlockProgressHard", 7);
		}
		//crazy
		if(Globals.unlockNewPortal == 7){
			CamMoveToUnlockedItem(crazyPortals[0].transform, 1.0f);
			crazyRoot.SetActive(true);
			unlockList.Add(crazySections[0]);
			unlockList.Add(crazyPortals[0]);
			Invoke ("AnimateUnlockItem", 1.0f);
			
			Globals.unlockProgressCrazy = 1;
			PlayerPrefs.SetInt("unlockProgressCrazy", 1);
		}else if(Globals.unlockNewPortal == 8){
			CamMoveToUnlockedItem(crazyPortals[1].transform, 0.1f);
			unlockList.Add(crazySections[2]);
			unlockList.Add(crazyPortals[1]);
			unlockList.Add(crazyConnectors[1]);
			unlockList.Add(crazyDots[1]);
			Invoke ("AnimateUnlockItem", 2);
			
			Globals.unlockProgressCrazy = 3;
			PlayerPrefs.SetInt("unlockProgressCrazy", 3);
		}else if(Globals.unlockNewPortal == 9){
			CamMoveToUnlockedItem(crazyPortals[2].transform, 0.1f);
			unlockList.Add(crazySections[4]);
			unlockList.Add(crazyPortals[2]);
			unlockList.Add(crazyConnectors[3]);
			unlockList.Add(crazyDots[3]);
			Invoke ("AnimateUnlockItem", 2);
			
			Globals.unlockProgressCrazy = 5;
			PlayerPrefs.SetInt("unlockProgressCrazy", 5);
		}else if(Globals.unlockNewPortal == 103){
			CamMoveToUnlockedItem(crazyPortals[3].transform, 0.1f);
			unlockList.Add(crazySections[6]);
			unlockList.Add(crazyPortals[3]);
			unlockList.Add(crazyDots[5]);
			Invoke ("AnimateUnlockItem", 2);
			
			Globals.unlockProgressCrazy = 7;
			PlayerPrefs.SetInt("unlockProgressCrazy", 7);
		}
		
		
		// Cleared so the same unlock does not replay on the next activation.
		Globals.unlockNewPortal = 0;
		
		
	}
	
	private void CamMoveToUnlockedItem(Transform obj, float t){

		
		// Outside dialog the camera centers on the item. During dialog it stops 0.8 left and 0.8
		// below the item, so the item sits up and to the right of center.
		if(!dialog){
			iTween.MoveTo(mapCam, iTween.Hash("x", obj.position.x, "y", obj.position.y, "time", t, "easetype", iTween.EaseType.easeOutSine));
		}else{
			iTween.MoveTo(mapCam, iTween.Hash("x", obj.position.x-0.8f, "y", obj.position.y+0.8f, "time", t, "easetype", iTween.EaseType.easeOutSine));
		}
	}
	
	/// <summary>
	/// Public. Reveals the boss that follows Globals.playingPortal (1 to 9) and then starts it. For
	/// example, playingPortal 5 reveals hardBossIcons[1], saves hard progress 4, and sets levelType
	/// 2 with levelIndex 5. The camera moves over 2 s, and the first item appears when the move
	/// ends.
	/// </summary>
	public void NewBossUnlock(){
		music.audio.Stop();
		
		zoomed = true;
		quitButton.SetActive(false);
		galleryButton.SetActive(false);
		
		// After the last reveal, AnimateUnlockItem calls FadeToGame, which uses the selectedObj,
		// levelType and levelIndex set below.
		autoPlayAfterUnlock = true;
		
		//normal
		if(Globals.playingPortal == 1){
			selectedObj = normalBossIcons[0].transform;
			unlockList.Add(normalSections[1]);
			unlockList.Add(normalBossIcons[0]);
			unlockList.Add(normalDots[0]);
			levelIndex = 1;
			levelType = 2;
			Invoke ("AnimateUnlockItem", 2);
			
			Globals.unlockProgressNormal = 2;
			PlayerPrefs.SetInt("unlockProgressNormal", 2);
		}else if(Globals.playingPortal == 2){
			selectedObj = normalBossIcons[1].transform;
			unlockList.Add(normalSections[3]);
			unlockList.Add(normalBossIcons[1]);
			unlockList.Add(normalDots[2]);
			levelIndex = 2;
			levelType = 2;
			Invoke ("AnimateUnlockItem", 2);
			
			Globals.unlockProgressNormal = 4;
			PlayerPrefs.SetInt("unlockProgressNormal", 4);
		}else if(Globals.playingPortal == 3){
			selectedObj = normalBossIcons[2].transform;
			unlockList.Add(normalSections[5]);
			unlockList.Add(normalBossIcons[2]);
			unlockList.Add(normalDots[4]);
			levelIndex = 3;
			levelType = 2;
			Invoke ("AnimateUnlockItem", 2);
			
			Globals.unlockProgressNormal = 6;
			PlayerPrefs.SetInt("unlockProgressNormal", 6);
		}
		//hard
		if(Globals.playingPortal == 4){
			selectedObj = hardBossIcons[0].transform;
			unlockList.Add(hardSections[1]);
			unlockList.Add(hardBossIcons[0]);
			unlockList.Add(hardConnectors[0]);
			unlockList.Add(hardDots[0]);
			levelIndex = 4;
			levelType = 2;
			Invoke ("AnimateUnlockItem", 2);
			
			Globals.unlockProgressHard = 2;
			PlayerPrefs.SetInt("unlockProgressHard", 2);
		}else if(Globals.playingPortal == 5){
			selectedObj = hardBossIcons[1].transform;
			unlockList.Add(hardSections[3]);
			unlockList.Add(hardBossIcons[1]);
			unlockList.Add(hardConnectors[1]);
			unlockList.Add(hardDots[2]);
			levelIndex = 5;
			levelType = 2;
			Invoke ("AnimateUnlockItem", 2);
			
			Globals.unlockProgressHard = 4;
			PlayerPrefs.SetInt("unlockProgressHard", 4);
		}else if(Globals.playingPortal == 6){
			selectedObj = hardBossIcons[2].transform;
			unlockList.Add(hardSections[5]);
			unlockList.Add(hardBossIcons[2]);
			unlockList.Add(hardConnectors[2]);
			unlockList.Add(hardDots[4]);
			levelIndex = 6;
			levelType = 2;
			Invoke ("AnimateUnlockItem", 2);
			
			Globals.unlockProgressHard = 6;
			PlayerPrefs.SetInt("unlockProgressHard", 6);
		}
		//crazy
		if(Globals.playingPortal == 7){
			selectedObj = crazyBossIcons[0].transform;
			unlockList.Add(crazySections[1]);
			unlockList.Add(crazyBossIcons[0]);
			unlockList.Add(crazyConnectors[0]);
			unlockList.Add(crazyDots[0]);
			levelIndex = 7;
			levelType = 2;
			Invoke ("AnimateUnlockItem", 2);
			
			Globals.unlockProgressCrazy = 2;
			PlayerPrefs.SetInt("unlockProgressCrazy", 2);
		}else if(Globals.playingPortal == 8){
			selectedObj = crazyBossIcons[1].transform;
			unlockList.Add(crazySections[3]);
			unlockList.Add(crazyBossIcons[1]);
			unlockList.Add(crazyConnectors[2]);
			unlockList.Add(crazyDots[2]);
			levelIndex = 8;
			levelType = 2;
			Invoke ("AnimateUnlockItem", 2);
			
			Globals.unlockProgressCrazy = 4;
			PlayerPrefs.SetInt("unlockProgressCrazy", 4);
		}else if(Globals.playingPortal == 9){
			selectedObj = crazyBossIcons[2].transform;
			unlockList.Add(crazySections[5]);
			unlockList.Add(crazyBossIcons[2]);
			unlockList.Add(crazyConnectors[4]);
			unlockList.Add(crazyDots[4]);
			levelIndex = 9;
			levelType = 2;
			Invoke ("AnimateUnlockItem", 2);
			
			Globals.unlockProgressCrazy = 6;
			PlayerPrefs.SetInt("unlockProgressCrazy", 6);
		}
		
		
		
		CamMoveToUnlockedItem(selectedObj, 2.0f);
		
	}
	
	private void AnimateUnlockItem(){
		// Reveals one queued item and reschedules itself every 0.5 s until the queue is empty. It
		// is only invoked after items are added. At the end it either starts the game or gives
		// control back to the map; during dialog it does neither, and DisableDialogCharacters
		// restores control later.
		GameObject go = unlockList[0];
		unlockList.RemoveAt(0);
		TweenNewUnlock(ref go, 0.5f, iTween.EaseType.easeOutBack);
		if(unlockList.Count > 0){
			Invoke ("AnimateUnlockItem", 0.5f);
		}else if(autoPlayAfterUnlock){
			Invoke ("FadeToGame", 1.0f);
		}else if(!dialog){
			zoomed = false;
			quitButton.SetActive(true);
			galleryButton.SetActive(true);
		}
		
	}
	
	private void TweenNewUnlock(ref GameObject go, float t, iTween.EaseType easeType){
		// Activates the object, then grows it from zero to its current scale.
		go.SetActive(true);
		iTween.ScaleFrom(go, iTween.Hash("scale", Vector3.zero, "time", t, "easetype", easeType));
	}
	
	private IEnumerator ChangeTTAnim(int index){
		// The parameter holds the index for a single frame, then goes back to 0, giving the
		// animator a one-frame pulse.
		ttAnimator.SetInteger("TalkIndex", index);
		
		yield return null;
		
		ttAnimator.SetInteger("TalkIndex", 0);   
	}
}
