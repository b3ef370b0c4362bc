/*
 * Runs the in-game HUD: on Awake it subscribes to EventRouter events and places the meters,
 * hearts, pause root and buttons from the screen aspect ratio, caching each resting position as
 * the base for later slide-in and slide-out tweens. Event handlers and public methods then change
 * a few shared counters (heartsCount, treasureGet, friendCount, distance) that index the inspector
 * arrays and drive iTween animations. Update turns a tap on the pause collider or Escape/Fire3
 * into Pause or Unpause, and LateUpdate moves the distance meter toward its target. Unity calls
 * Awake before OnEnable and Start, and both rely on the positions Awake caches.
 * SetSuspendVariables writes a running quest to PlayerPrefs, and Start reads those keys back when
 * a suspended quest is resumed.
 */
using UnityEngine;
using System.Collections;

public class GUIManager : MonoBehaviour {
	
	
	public GameObject jumpButton;
	public GameObject attackButton;
	public GameObject treasureMeter;
	/// <summary>
	/// Its y scale encodes the treasure fill: 0 when empty, up to maxTreasureJuiceScale as juice
	/// comes in, then treasureJuiceFilledScale once the meter is full.
	/// </summary>
	public GameObject treasureMeterJuiceHolder;
	public GameObject treasureTube;
	public GameObject chestRoot;
	public GameObject openChestIcon;
	public GameObject closedChestIcon;
	public GameObject distanceMeter;
	public GameObject distanceFace;
	/// <summary>
	/// Its y position follows the face icon at hp + 1.6, so it moves over a 0 to 3.2 range as the
	/// face climbs from -1.6 to 1.6.
	/// </summary>
	public GameObject distanceMask;	
	public GameObject timer;
	public GameObject questCompletedRoot;
	public GameObject bossMeter;
	public GameObject powerupGetRoot;
	public GameObject pause;
	public GameObject guiCam;
	public GameObject pauseMenu;
	public GameObject questGeneratorCam;
	public GameObject pauseText;
	public GameObject tutorialInstructions;
	public GameObject tutorialRoot;
	public GameObject questGenerator;	
	public GameObject touchJumpButton;
	public GameObject touchAttackButton;
	public GameObject touchLeft;
	public GameObject touchRight;
	public GameObject tiltControlsRoot;
	public GameObject touchControlsRoot;
	public GameObject player;
	public GameObject gameRoot;
	public GameObject mapRoot;
	public GameObject fadeManager;
	public GameObject pauseQuestCountTxt;
	public GameObject pauseQuestTypeTxt;
	public GameObject pauseQuestGeneratorReminder;
	public GameObject pauseCam;
	public GameObject pauseResumeButton;
	public GameObject pauseMenuNormal;
	public GameObject pauseMenuConfirmation;
	public GameObject demoRoot;
	/// <summary>
	/// Placed one unit in front of the pause root; while it is active in the hierarchy,
	/// Escape/Fire3 will not open the pause menu.
	/// </summary>
	public GameObject ffButton;
	public GameObject ground;
	public GameObject cheevos;
	public GameObject pressFacePrompt;
	/// <summary>
	/// Its ArabicFix component is handed the pause quest text each time that text changes.
	/// </summary>
	public GameObject arabicFix;
	
	/// <summary>
	/// hearts and mtHearts are parallel by slot index: hearts[i] is the filled icon and mtHearts[i]
	/// the empty slot shown in its place. The parent of hearts[0] becomes heartRoot.
	/// </summary>
	public GameObject[] hearts;
	public GameObject[] mtHearts;	
	/// <summary>
	/// The grandparent of the first entry is used as collectablesRoot.
	/// </summary>
	public GameObject[] collectableTypes;	
	/// <summary>
	/// Frames are filled in order by friendCount, so index 0 is the first friend added; friends is
	/// indexed by friend id and its icons are reparented into these frames.
	/// </summary>
	public GameObject[] friendFrames;
	public GameObject[] friends;	
	
	/// <summary>
	/// These roots are found through parents of inspector objects in Awake, not assigned directly.
	/// </summary>
	private GameObject heartRoot;	
	private GameObject questSpecificRoot;
	private GameObject controlsRoot;
	private GameObject collectablesRoot;
	private GameObject friendsRoot;
	private GameObject pauseRoot;
	
	/// <summary>
	/// Screen width divided by height, multiplied into the x offsets so HUD anchors follow the
	/// screen edge. At 2048x1536 it is about 1.333, and the heart x of -2.6 becomes about -3.47.
	/// </summary>
	private float aspectRatio;
	
	private float fadeCounter = 30;
	/// <summary>
	/// Distance covered toward distanceToNextTarget, advanced by Globals.deltaMove in LateUpdate
	/// and set back to 0 whenever a new target is set.
	/// </summary>
	private float distance;
	public float distanceToNextTarget;
	/// <summary>
	/// Juice y scale at 100 percent before the fill swell; 10 of 20 treasure gives 0.5 * 1.6 = 0.8.
	/// </summary>
	private float maxTreasureJuiceScale = 1.6f;
	private float treasureJuiceFilledScale = 1.9f;
	
	/// <summary>
	/// Half the swing, in degrees, of the face wobble; it is raised to 30 once the distance target
	/// is passed.
	/// </summary>
	private float distanceFaceIconRotateAmount = 15;
	
	/// <summary>
	/// Treasure collected so far, clamped to treasureMax when juice is added.
	/// </summary>
	public float treasureGet;
	private float treasureMax = 20;
	/// <summary>
	/// treasureMax is set back to this value in OnEnable.
	/// </summary>
	private float originalTreasureMax = 20;
	
	/// <summary>
	/// Number of occupied friend frames, which is also the index of the next frame to fill.
	/// </summary>
	private int friendCount;

	/// <summary>
	/// True while the HUD is slid off screen; it makes HideHUD, HideHUDInstant and ShowHUD each act
	/// only once per direction.
	/// </summary>
	private bool hudDisabled;
	/// <summary>
	/// Set by ResetDistanceFace and cleared in the next LateUpdate, which restarts the face wobble
	/// after its tweens were stopped.
	/// </summary>
	private bool startDistanceHeadWobble;
	private bool pauseHidden;
	/// <summary>
	/// Set by PrepPlayerBoostStop; LateUpdate clears it and calls WindDownOnBoostJuice 50 units
	/// before the target.
	/// </summary>
	private bool playerIsBoosting;
	/// <summary>
	/// Guards HideTreasureMeter and RestoreTreasureMeter so each slide happens once per direction.
	/// </summary>
	private bool hiddenTreasureMeter;	
	private bool hiddenHealth;
	
	/// <summary>
	/// Flipped on every fade cycle so the pause text alternates between the quest type and the
	/// quest number.
	/// </summary>
	private bool pauseDrawQuestNumber;

	private Color pauseAmbientLight;
	/// <summary>
	/// The quest text colours are captured in Awake so the pause fade can change only alpha and
	/// Pause can put the full colours back.
	/// </summary>
	private Color pauseQuestTxtColor;
	private Color pauseQuestTxtOutline;
	
	private Vector3 friendIconLocalPos;
	private Vector3 originalPauseTxtPos;
	private Vector3 originalChestIconPos;	
	/// <summary>
	/// Hearts scale back to this value when restored; the negative x mirrors each heart icon.
	/// </summary>
	private Vector3 originalHeartScale;
	private Vector3 originalHeartPos;
	private Vector3 originalTreasurePos;
	private Vector3 originalQuestRootPos;
	private Vector3 originalControlsPos;
	private Vector3 originalFriendRootPos;
	private Vector3 originalPausePos;
	/// <summary>
	/// Where the chest icon rises to, 0.2 above its resting spot, when the treasure meter fills.
	/// </summary>
	private Vector3 collectedChestIconPos;	
	private Vector3 pauseQuestCountTxtOriginalRot;
	private Vector3 pauseResumeButtonOriginalScale;
	private Vector3 originalTreasureScale;
	
	/// <summary>
	/// Filled hearts; BustaHeart and RestoraHeart use it as the slot index, so it must stay within
	/// the hearts array.
	/// </summary>
	public int heartsCount { get; set; }
    public int maxHearts { get; set; }	
	
    /// <summary>
    /// Registers the event handlers, then measures and places the HUD. Every original position is
    /// cached only after the aspect-based placement, so later slide tweens come back to the
    /// adjusted spots.
    /// </summary>
    void Awake() {
		EventRouter.Subscribe(Globals.eventTypes.ADDTREASUREJUICE, AddTreasureJuice);
		EventRouter.Subscribe(Globals.eventTypes.PREPARENEWEVENT, SetDistance);		
		EventRouter.Subscribe(Globals.eventTypes.ENABLEQUESTHUD, SetQuestHUD);
		EventRouter.Subscribe(Globals.eventTypes.QUESTCOMPLETED, QuestCompleted);
		EventRouter.Subscribe(Globals.eventTypes.BUTTONPRESSED, ProcessButton);
		EventRouter.Subscribe(Globals.eventTypes.RESET, ResetCounters);
		EventRouter.Subscribe(Globals.eventTypes.FRIENDATTACKFINISHED, EnableFriendAbilities);
		EventRouter.Subscribe(Globals.eventTypes.SHOWDOWNBOSSDEFEATED, ProcessBossVictory);		

        //if using small screen device in tilt mode, shrink the meters down
        if (Globals.controlType==1) {
            // For control type 1 the treasure meter, chest, distance meter and boss meter are
            // shrunk to 0.85 and shifted up.
            treasureMeter.transform.localScale = Vector3.one*0.85f;
            treasureMeter.transform.Translate(0,0.5f,0);
            chestRoot.transform.localScale = Vector3.one*0.85f;
            chestRoot.transform.Translate(0,0.22f,0);
            distanceMeter.transform.localScale = Vector3.one*0.85f;
            distanceMeter.transform.Translate(0,0.5f,0);
            
            bossMeter.transform.localScale = Vector3.one*0.85f;
            bossMeter.transform.Translate(0,0.5f,0);

        }

		// Width and height are cast to float before dividing so the ratio is not cut to a whole
		// number.
		aspectRatio = (float)Screen.width/(float)Screen.height;		
		//we need to position the Hearts root based on aspect ratio
		heartRoot = hearts[0].transform.parent.gameObject;
		pauseRoot = pause.transform.parent.gameObject;

		//the questSpecificRoot is the distanceMeter transform since the root of a timer or distanceMeter is the questSpecificRoot
		questSpecificRoot = distanceMeter.transform.parent.gameObject;
		// controlsRoot is the shared parent of the tilt and touch control roots.
		controlsRoot = tiltControlsRoot.transform.parent.gameObject;
		//we need the RootMarker so that the image of the object fits in the frame
		collectablesRoot = collectableTypes[0].transform.parent.parent.gameObject;
		friendsRoot = friendFrames[0].transform.parent.gameObject;

		friendIconLocalPos = new Vector3(0,-1,-0.5f);		

		originalHeartScale = new Vector3(-1,1,1);
		// Captured after the control type 1 shrink, so the meter swell in AddTreasureJuice starts
		// from the shrunk scale.
		originalTreasureScale = treasureMeter.transform.localScale;
		
		//use this for iPad
		float heartx = -2.6f;
		float setx = -2.6f;
		
		// The treasure meter sits at aspectRatio * -2.6 and the quest root at the mirrored +x. At
		// 4:3 that is about -3.47 and +3.47.
		originalTreasurePos = new Vector3(aspectRatio*setx, treasureMeter.transform.localPosition.y, treasureMeter.transform.localPosition.z);
		heartRoot.transform.localPosition = new Vector3(aspectRatio*heartx, heartRoot.transform.localPosition.y, heartRoot.transform.localPosition.z);			
		questSpecificRoot.transform.localPosition = new Vector3(aspectRatio*setx*-1, questSpecificRoot.transform.localPosition.y, questSpecificRoot.transform.localPosition.z);
		// The pause root mirrors the hearts across the centre, so pause sits on the right when
		// hearts are on the left.
		pauseRoot.transform.localPosition = new Vector3(aspectRatio*heartx*-1, pauseRoot.transform.localPosition.y, pauseRoot.transform.localPosition.z);		
		
		// ffButton takes the pause root's spot, pushed one unit along z.
		ffButton.transform.localPosition = pauseRoot.transform.localPosition+Vector3.forward;
		
		
		float jumpx = 0;
		float attackx = 0;

		// Control type 0 hides both the touch and tilt roots and places the jump and attack
		// buttons at -1.7 and +1.7 times the aspect ratio, about -3.02 and +3.02 on a 16:9 screen.
		if (Globals.controlType==0) {
			Globals.accelMovement = false;
			touchControlsRoot.SetActive(false);
			tiltControlsRoot.SetActive(false);
			
			
 		
			//use this for iPad
			jumpx = -1.7f;
			attackx = jumpx*-1;

			jumpButton.transform.localPosition = new Vector3(aspectRatio*jumpx, jumpButton.transform.localPosition.y, jumpButton.transform.localPosition.z);			
			attackButton.transform.localPosition = new Vector3(aspectRatio*attackx, attackButton.transform.localPosition.y, attackButton.transform.localPosition.z);			
		}
		else if (Globals.controlType==1) {	
			// Control type 1 turns on accelerometer movement and shows the touch control root.
			Globals.accelMovement = true;
			touchControlsRoot.SetActive(true);
			tiltControlsRoot.SetActive(false);
			
			jumpx = 2.1875f;
			attackx = 1.25f;
		}


		// The chest icon shares the treasure meter's x, so both slide together by the same 3
		// units.
		originalChestIconPos = new Vector3(originalTreasurePos.x, chestRoot.transform.localPosition.y, chestRoot.transform.localPosition.z);
		collectedChestIconPos = originalChestIconPos + Vector3.up*0.2f;
		originalPauseTxtPos = pauseText.transform.localPosition;

		// These are read after all repositioning above, so every slide tween measures its offset
		// from the aspect-adjusted position.
		originalHeartPos = heartRoot.transform.localPosition;
		originalQuestRootPos = questSpecificRoot.transform.localPosition;
		originalControlsPos = controlsRoot.transform.localPosition;
		originalFriendRootPos = friendsRoot.transform.localPosition;
		originalPausePos = pauseRoot.transform.localPosition;
		pauseQuestCountTxtOriginalRot = pauseQuestCountTxt.transform.localEulerAngles;
		pauseResumeButtonOriginalScale = pauseResumeButton.transform.localScale;
		
		// Read once here; FadePauseQuestTxtUpdate rebuilds colours from these with only the alpha
		// changed.
		pauseQuestTxtColor = pauseQuestTypeTxt.GetComponent<EasyFontTextMesh>().FontColorTop;
		pauseQuestTxtOutline = pauseQuestTypeTxt.GetComponent<EasyFontTextMesh>().OutlineColor;
    }

	void OnEnable() { //resetting stuff doesn't have enough time to complete before quest has started - so, put init stuff in OnEnable rather than Start
		
		//stop the meter toppers until we get to the next treasure meter...this is a bug fix
		iTween.Stop(this.gameObject, true);
		
		//if this mode dictates that there is no treasure chest and meter, turn it off
		if (Globals.noTreasureMeter) {
			treasureMeter.SetActive(false);
			chestRoot.SetActive(false);
		}
		else {
			treasureMeter.SetActive(true);
			chestRoot.SetActive(true);	
		}

		// hudDisabled is forced false first because HideHUDInstant returns early when it is
		// already true; this makes the HUD always snap off screen on enable.
		hudDisabled = false;
		HideHUDInstant();
		
		//bring back the treasure thing
		if (Globals.gameMode ==Globals.gameModes.INTRO) Globals.disableCoinGeneration = true;
		
		
		pauseText.transform.localPosition = originalPauseTxtPos;
		
		// In intro mode the controls root starts 3 units below its resting spot;
		// RestoreButtonPositionsAfterIntro puts it back.
		if (Globals.gameMode == Globals.gameModes.INTRO) {
			controlsRoot.transform.localPosition = originalControlsPos;
			controlsRoot.transform.Translate(0,-3,0);			
		}
		
		controlsRoot.SetActive(true);	
		
		//set treasure max here
		treasureMax = originalTreasureMax;		
		
	}

	// Use this for initialization
	void Start () {
		
		// RotateFinnFace starts the endless face wobble that RotateFinnFace and RotateFinnFace2
		// keep alive by calling each other on tween completion.
		ClearTreasureJuice();
		RotateFinnFace();
		
		pauseAmbientLight = new Color(0.25f,0.25f,0.25f);
		
		maxHearts = 3;
		heartsCount = maxHearts;


		//load the quest stuff - this is where we know that the Map complete Method has been fired, not in an earlier Awake call which really was too soon
		//check to see if were resuming a suspended quest

		if (Globals.resumeSuspended && Globals.playDemoVersion==0) {
			Globals.questsCleared = PlayerPrefs.GetInt("suspendQuestCount");
			//re-enable powerups that have been collected
			for (int i=0, maxi=player.GetComponent<PlayerMove>().collectedPowerups.Length; i<maxi; i++) {
				if (PlayerPrefs.GetInt("suspendQuestPowerup"+i.ToString())==1) {
					player.GetComponent<PlayerMove>().EnablePowerup(i);
				}
			}
			
			//set the hearts
			int suspendHearts = PlayerPrefs.GetInt("suspendQuestHearts");
			// SetHealth hides hearts above the saved count and shows empty slots for them within
			// maxHearts.
			SetHealth(suspendHearts);
			//add any friendAbilities
			
			int friend0 = PlayerPrefs.GetInt("suspendQuestFriend0");
			// A saved value of -1 marks an empty slot. Slots are re-added in order 0, 1, 2 so the
			// frame stacking matches the saved order.
			if (friend0>=0) 
				AddFriendAbility(friend0);
			
			int friend1 = PlayerPrefs.GetInt("suspendQuestFriend1");
			if (friend1 >=0) 
				AddFriendAbility(friend1);
			
			int friend2 = PlayerPrefs.GetInt("suspendQuestFriend2");
			if (friend2>=0) 
				AddFriendAbility(friend2);
			
			//set time speed
			int suspendSpeedCount = PlayerPrefs.GetInt("suspendQuestSpeed");
			// Speed is rebuilt by repeating the 0.1 step once per saved speedup. A saved count of
			// 3 adds 0.3 to workingTimeScale and sends three SPEEDMUSIC events, which set the
			// music's pitch from the count put back first.
			Globals.speedupCount = suspendSpeedCount;
			for (int j=suspendSpeedCount; j>0; j--) {
				Globals.workingTimeScale+=0.1f; //need to change workingTimeScale so that stopmusic fade routine doesn't just push music to ludicrous speed
				EventRouter.Publish(Globals.eventTypes.SPEEDMUSIC, this, 0.1f);
			}
			
			//shards
			Globals.shardsCollectedThisSession = PlayerPrefs.GetInt("suspendQuestShards");
		}			
	}
	
	// Update is called once per frame
	void Update () {
		
		// A click or tap is cast from the GUI camera up to 50 units, and only a hit on the
		// collider named pauseCollider pauses.
		if (Input.GetMouseButtonDown(0)) {
			Ray ray = guiCam.camera.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			if (Physics.Raycast(ray, out hit, 50)) {
				if (hit.collider.name == "pauseCollider") {
					Pause();
				}
			}
		}
		
		// Pause hides the GUI camera, so a second press fails the first test and falls through to
		// Unpause when the menu is open. While ffButton is showing, the press is ignored unless
		// the menu is open.
		if( Input.GetKeyDown(KeyCode.Escape) || Input.GetButtonDown("Fire3") ) {		
			if (guiCam.camera && guiCam.activeSelf == true && ffButton.activeInHierarchy == false) {
				Pause();
			}
			else if (pauseMenu.activeSelf) {
				Unpause();
			}
        }
	}
	
	void LateUpdate() {
		// Runs only while the distance meter shows and the target has not been reached; once
		// distance passes the target it stops advancing until SetDistance or SetDistanceManually
		// resets it.
		if (distanceMeter.activeSelf && distance < distanceToNextTarget) {
			
			if (Globals.rotateReverse == false) 
				distance+=Globals.deltaMove;
			else 
				distance-=Globals.deltaMove;


			
			// hp maps progress 0..1 onto -1.6..1.6, and nx bows the face out to the side: at the
			// start nx is 0.2 and hp -1.6; halfway, hp is 0 and nx about 0.141; at the end nx is
			// 0.
			float distnow = distance / distanceToNextTarget;
			float hp = (-1.6f + (distnow * 3.2f));
			float nx = Mathf.Cos(distnow *Mathf.PI*0.5f)*0.2f;
			
			distanceFace.transform.localPosition = new Vector3(nx, hp, distanceFace.transform.localPosition.z);
			distanceMask.transform.localPosition = new Vector3(distanceMask.transform.localPosition.x, hp + 1.6f, distanceMask.transform.localPosition.z);
			
			//if player even though they've reached the goal, show the wobble effect
			if (distance > distanceToNextTarget) {
				iTween.MoveBy(distanceFace, iTween.Hash("y",0.2f, "time",0.2f, "easetype", iTween.EaseType.easeInOutSine, "looptype", iTween.LoopType.pingPong, "space", Space.World));
				
				distanceFaceIconRotateAmount = 30;
			}
			
			if (playerIsBoosting) {
				// Boosting is wound down 50 units short of the target; with a target of 650 that
				// happens once distance passes 600.
				if (distance > distanceToNextTarget-50) {	
					playerIsBoosting = false;
					player.GetComponent<PlayerMove>().WindDownOnBoostJuice();
				}
			}
			
			//if there is a random boss, should the player beat the boss while being chased, the game should tell the boss to go away when within 50 meters
			if (Globals.randomBoss) {
				// The event is published once, because randomBoss is cleared right after.
				if (distance > distanceToNextTarget-50) {
					
					EventRouter.Publish(Globals.eventTypes.SURPRISEBOSSGOAWAY, this);
					Globals.randomBoss = false;
				}			
			}
			
		}			
		
		// Done here rather than in ResetDistanceFace so the restart comes a frame after
		// iTween.Stop on the face.
		if (startDistanceHeadWobble) {
			startDistanceHeadWobble = false;
			RotateFinnFace();
		}
	}
	
	/// <summary>
	/// Decrements first and then uses the new count as the slot index. With 3 hearts, hearts[2]
	/// shrinks to zero, mtHearts[2] appears and 2 is returned. Callers must have at least one heart
	/// left. The shrink ignores the time scale.
	/// </summary>
	public int BustaHeart() {
		//flip a heart out of Finn's head!
		
		heartsCount--;
		
		int h = heartsCount;
		var thisHeart = hearts[h];
		iTween.ScaleTo(thisHeart, iTween.Hash("scale", Vector3.zero, "easetype", iTween.EaseType.easeInBack, "time", 0.5f, "ignoretimescale",true));
		
		mtHearts[h].SetActive(true);

		return heartsCount;
	}
	
	//this is used for instant kill game mode
	public void BustAllHearts() {
		// Stops at one heart, so starting from 3 it busts two and leaves the last one.
		while (heartsCount>1) {
			BustaHeart();
		}
	}
	
	/// <summary>
	/// Uses the count before incrementing as the slot. At 2 of 3, hearts[2] is reactivated and
	/// grown back to originalHeartScale, its empty slot hides, and 3 is returned. When already at
	/// max, nothing changes and the count is returned as is.
	/// </summary>
	public int RestoraHeart() {
	//restore a heart to Finn.  Restore the health before calling, since we need an index
		
	
		if (heartsCount < maxHearts) {

			int h = heartsCount;
			var newHeart = hearts[h];
			newHeart.SetActive(true);
			iTween.ScaleTo(newHeart, iTween.Hash("scale", originalHeartScale, "easetype", iTween.EaseType.easeInBack, "time", 0.5f, "ignoretimescale",true));
			
			mtHearts[h].SetActive(false);
			heartsCount++;
		}
		
		return heartsCount;
		
	}
	
	/// <summary>
	/// Shows only the empty slot at the new top index; the heart itself is not filled. mtHearts
	/// needs an entry for the new maximum.
	/// </summary>
	public void IncreaseMaxHealth() {
		
		//increment the max health indicator
		maxHearts++;
		mtHearts[maxHearts-1].SetActive(true);
	}
	
	/// <summary>
	/// Only zeroes hearts at or above the new count and never re-grows lower ones. With count 1,
	/// max 3 and five slots, hearts 1 to 4 go to zero scale and empty slots 1 and 2 show.
	/// </summary>
	void SetHealth(int newHeartsCount) {
		heartsCount = newHeartsCount;	

		for (int i=0; i<hearts.Length; i++) {
			if (i > heartsCount-1) {
				iTween.Stop(hearts[i]);
				hearts[i].transform.localScale = Vector3.zero;
				if (maxHearts-1 >= i) mtHearts[i].SetActive(true);
			}
		}
	}
	
	void DisableButtons() {
		jumpButton.SetActive(false);
		attackButton.SetActive(false);		
	}
	/// <summary>
	/// Data[0] must be a boxed float. A positive amount is dropped when the meter is already full;
	/// zero or negative amounts still go through.
	/// </summary>
	void AddTreasureJuice(EventRouter.Event evt) {
	
		float treasureAmount = (float) evt.Data[0];
		if (treasureGet >= treasureMax && treasureAmount > 0) { //don't permit leveling when the treasure was restored at the end of a quest
			return;
		}
		
		StartCoroutine(AddTreasureJuice(treasureAmount));

	}
	
	/// <summary>
	/// Stops the running juice tween and the swell and colour tweens, then waits one frame before
	/// changing the total and starting new tweens.
	/// </summary>
	IEnumerator AddTreasureJuice(float amount) {
		iTween.Stop(treasureMeterJuiceHolder);
		ResetTreasureMeterAnim();
		
		yield return null;
		// The total is clamped to treasureMax, so the fill fraction below never exceeds 1.
		treasureGet+=amount;
		
		if (treasureGet >= treasureMax) {
			treasureGet = treasureMax;
		}
		
		//move the juice holder (the magnet actually)
		float percentComplete = treasureGet / treasureMax;
		float targetJuiceScale = percentComplete*maxTreasureJuiceScale;
		
		//instead of by percentage, the distance from the treasure topper should be a pixel-based distance
		float juiceTopperPos = -1.65f+(percentComplete*3.04f);
		
		// When the fill tween ends, CheckFilledTreasureMeter decides whether the chest opens.
		iTween.ScaleTo(treasureMeterJuiceHolder, iTween.Hash("y", targetJuiceScale, "time",0.5f, "easetype",iTween.EaseType.easeOutSine, 
			"oncompletetarget", gameObject, "oncomplete", "CheckFilledTreasureMeter", "ignoretimescale", false));		
		
		//We set this to original scale because iTweening from the localScale of the treasureMeter will lead to a non-uniform scaling---We want to achieve a uniform scaling
		//Otherwise, the backing for the treasure overflows in a weird way onto the tube/glass
		treasureMeter.transform.localScale = originalTreasureScale;
		
		//swell the treasure meter a bit
		iTween.ScaleFrom(treasureMeter, iTween.Hash("scale", originalTreasureScale*1.3f, "time", 0.5f, "name", "treasuremetergrow"));
		
		
		// Drives the tube shader cross-fade from 1 to 0 over half a second.
		iTween.ValueTo(this.gameObject, iTween.Hash("from", 1f, "to", 0f, "time", 0.5f, "onupdate", "ChangeTreasureMeterColor", "name", "treasurecolor"));		
	}
	
	void ChangeTreasureMeterColor(float f) {

		treasureTube.renderer.material.SetFloat("_CrossFadeAmount", f);
	}
	
	/// <summary>
	/// Stops the named swell and colour tweens and sets the cross-fade to 0, so a new juice pulse
	/// starts clean.
	/// </summary>
	public void ResetTreasureMeterAnim() {
		iTween.StopByName(treasureMeter, "treasuremetergrow");
		iTween.StopByName("treasurecolor");
		treasureTube.renderer.material.SetFloat("_CrossFadeAmount", 0f);
	}
	
	/// <summary>
	/// On a full meter the juice swells to 1.9, the chest rises 0.2 and swaps to the open icon, and
	/// the key rocks to -30 and then +30. RestoreChestBounce runs one second later, which is when
	/// the two half-second rotations end. HideTreasureMeter then slides the meter out and stops
	/// coin generation.
	/// </summary>
	void CheckFilledTreasureMeter() {
		if (treasureGet >= treasureMax) {
			treasureGet = treasureMax;
			iTween.ScaleTo(treasureMeterJuiceHolder, iTween.Hash("y", treasureJuiceFilledScale, "time",0.5f, "easetype",iTween.EaseType.easeOutSine));
			iTween.MoveTo(chestRoot, iTween.Hash("position",collectedChestIconPos, "time",1.0f, "easetype", iTween.EaseType.easeInOutSine,"islocal", true));
			Invoke("RestoreChestBounce", 1f);
			closedChestIcon.SetActive(false);
			openChestIcon.SetActive(true);
			
			RotateKey();
			HideTreasureMeter();
		}
	}
	
	/// <summary>
	/// Sets only the y scale to zero and keeps x and z.
	/// </summary>
	void ClearTreasureJuice() {		
		treasureGet = 0;
		treasureMeterJuiceHolder.transform.localScale = 
			new Vector3(treasureMeterJuiceHolder.transform.localScale.x, 0, treasureMeterJuiceHolder.transform.localScale.z);		
	}
	
	
	/// <summary>
	/// RotateKey2 has no completion callback, so the rocking ends at +30 until RestoreChestBounce
	/// rotates it back.
	/// </summary>
	void RotateKey() {
		iTween.RotateTo(chestRoot, iTween.Hash("z", -30, "time", 0.5f, "easetype", iTween.EaseType.easeInOutSine, 
			"oncompletetarget", gameObject, "oncomplete", "RotateKey2"));
	}
	void RotateKey2() {
		iTween.RotateTo(chestRoot, iTween.Hash("z", 30, "time", 0.5f, "easetype", iTween.EaseType.easeInOutSine, 
			"oncompletetarget", gameObject));		
	}


	/// <summary>
	/// Returns the chest to 0 degrees and moves it down the same 0.2 that CheckFilledTreasureMeter
	/// lifted it.
	/// </summary>
	void RestoreChestBounce() {
		iTween.RotateTo(chestRoot, iTween.Hash("z", 0, "time", 0.5f, "easetype", iTween.EaseType.easeInOutSine));
		iTween.MoveBy(chestRoot, iTween.Hash("y", -0.2f, "time", 0.5f, "easetype", iTween.EaseType.easeInOutSine, "space", Space.World));			
	}
	

	/// <summary>
	/// Each half reads distanceFaceIconRotateAmount when it starts, so raising it to 30 widens the
	/// swing from the next half on.
	/// </summary>
	void RotateFinnFace() {
		iTween.RotateTo(distanceFace, iTween.Hash("z", distanceFaceIconRotateAmount*-1, "time", 0.5f, "easetype", iTween.EaseType.easeInOutSine, 
			"oncompletetarget", gameObject, "oncomplete", "RotateFinnFace2"));
	}
	void RotateFinnFace2() {
		iTween.RotateTo(distanceFace, iTween.Hash("z", distanceFaceIconRotateAmount, "time", 0.5f, "easetype", iTween.EaseType.easeInOutSine, 
			"oncompletetarget", gameObject, "oncomplete", "RotateFinnFace"));		
	}
	
	/// <summary>
	/// Data[0] must be a boxed float. A tolerance of 150 is added, so a value of 500 gives a target
	/// of 650.
	/// </summary>
	void SetDistance(EventRouter.Event evt) {
		var tolerance = 150;

		var setDist = (float)evt.Data[0]; //this is in kilometers
		distanceToNextTarget = (setDist+tolerance);
		distance = 0;

	}
	
	/// <summary>
	/// Unlike SetDistance it adds no tolerance, and it hides the other quest items before showing
	/// the meter.
	/// </summary>
	public void SetDistanceManually(float distanceMeterTarget) {  //this is used when the portal game mode uses the distance meter - this won't change in later difficulty, so we skip the value	
		distanceToNextTarget = distanceMeterTarget;
		distance = 0;
		
		DisableSeconaryHUDItems();

		distanceMeter.SetActive(true);
	}
	
	public void ShowHUD() {
		
		// Does nothing unless the HUD was hidden, so repeated calls do not start duplicate slides.
		if (!hudDisabled) return;		
		
		hudDisabled = false;		
		

		StartCoroutine(TweenHUD());
		
	}
	
	/// <summary>
	/// Each element is first put 3 units off its cached spot and then moved back by 3, so it always
	/// lands on its original position even if a hide tween left it elsewhere. Hearts stay hidden in
	/// single-health mode, and pause returns only if HideHUD hid it.
	/// </summary>
	IEnumerator TweenHUD() {
		iTween.Stop(treasureMeter);
		yield return null;
		
		treasureMeter.transform.localPosition = originalTreasurePos - Vector3.right*3;			
		iTween.MoveBy(treasureMeter, iTween.Hash("x",3, "easetype", iTween.EaseType.easeOutBack, "time",1));	
		
		chestRoot.transform.localPosition = originalChestIconPos - Vector3.right*3;			
		iTween.MoveBy(chestRoot, iTween.Hash("x",3, "easetype", iTween.EaseType.easeOutBack, "time",1));	
		
		if (!Globals.singleHealth) {			
			heartRoot.transform.localPosition = originalHeartPos+Vector3.up*3;					
			iTween.MoveBy(heartRoot, iTween.Hash("y",-3, "easetype", iTween.EaseType.easeOutBack, "time",1));	
		}
		
		questSpecificRoot.transform.localPosition = originalQuestRootPos+Vector3.right*3;			
		iTween.MoveBy(questSpecificRoot, iTween.Hash("x",-3, "easetype", iTween.EaseType.easeOutBack, "time",1));					
		
		if (pauseHidden) {
			pauseHidden = false;
			pauseRoot.SetActive(true);
			pauseRoot.transform.localPosition = originalPausePos+Vector3.up*3;			
			iTween.MoveBy(pauseRoot, iTween.Hash("y",-3, "easetype", iTween.EaseType.easeOutBack, "time",1));	
		}

	}
	

	
	/// <summary>
	/// Turns off the timer, distance meter, collectables and boss meter, leaving only what the
	/// caller turns back on.
	/// </summary>
	public void DisableSeconaryHUDItems() {
		if (timer.activeSelf) {
			timer.SetActive(false);
		}
		
		if (distanceMeter.activeSelf) {
			distanceMeter.SetActive(false);
		}
		
		if (collectablesRoot.activeSelf) {
			collectablesRoot.SetActive(false);
		}		
				
		if (bossMeter.activeSelf) {
			bossMeter.SetActive(false);
		}
	}
	
	/// <summary>
	/// Picks the quest widget from gameMode and questPhase. Mode value 0 shows the distance meter
	/// in phases 1 and 2 and the boss meter in phase 3; HERO uses phase 1 for distance and phase 2
	/// for the boss.
	/// </summary>
	void SetQuestHUD(EventRouter.Event evt) {
		
		DisableSeconaryHUDItems();		

		if (Globals.gameMode == Globals.gameModes.COLLECT) {
			collectablesRoot.SetActive(true); //gather all the shardsiness
		}
		else if	(Globals.gameMode == Globals.gameModes.DELIVER) {
			//deliver the treasure
			distanceMeter.SetActive(true);
			ResetDistanceFace();
		}
		else if (Globals.gameMode == Globals.gameModes.HERO) {
			if (Globals.questPhase == 1) { //same as EVENT - deliver
				distanceMeter.SetActive(true);
				ResetDistanceFace();
			}
			else if (Globals.questPhase == 2) { //battle boss
				bossMeter.SetActive(true);
			}
		}
		else if ((int)Globals.gameMode == 0) { //case GAMEMODES.EVENT
			if (Globals.questPhase == 1) { //deliver to a friend
				distanceMeter.SetActive(true);
				ResetDistanceFace();
			}
			else if (Globals.questPhase == 2) { //clear dead bodies
				distanceMeter.SetActive(true);
				ResetDistanceFace();
			}
			else if (Globals.questPhase == 3) { //battle the boss
				bossMeter.SetActive(true);
			}
		}
		
		//timer only shows on quests and showdowns only, so we handle it in those units
		//swooping in friends only shows up in game, not tutorial or free roam, so we set it in those units
		
		//position the friendsRoot
		if (player.GetComponent<PlayerMove>().QueryJakeSuit() == false) {
			friendsRoot.transform.localPosition = originalFriendRootPos-Vector3.up*2;			
			iTween.MoveBy(friendsRoot, iTween.Hash("y",2f, "easetype", iTween.EaseType.easeInSine, "time",1));			
		}
			
		Globals.inBetweenScene = false;
	}
	
	/// <summary>
	/// The pause part runs before the hudDisabled guard, so pause can be hidden even when the rest
	/// of the HUD is already off.
	/// </summary>
	public void HideHUD(bool hidePause) {
		
		if (hidePause) {
			pauseHidden = true;
			iTween.MoveBy(pauseRoot, iTween.Hash("y",3, "easetype", iTween.EaseType.easeInSine, "time",1));	
			pauseRoot.SetActive(false);
		}
		else pauseHidden = false;
		
		
		// The moves below are relative, so the guard keeps a second call from pushing everything
		// another 3 units away.
		if (hudDisabled) return;		
		hudDisabled = true;
		iTween.MoveBy(treasureMeter, iTween.Hash("x",-3, "easetype", iTween.EaseType.easeInSine, "time",1));	
		//only tween the chest gui if the chest meter doesn't live in the chest 
		iTween.MoveBy(chestRoot, iTween.Hash("x",-3, "easetype", iTween.EaseType.easeInSine, "time",1));

		// Skipped when the hearts are already at or above y 3, so they are not pushed further up.
		if (heartRoot.transform.localPosition.y < 3) {
			iTween.MoveBy(heartRoot, iTween.Hash("y",3, "easetype", iTween.EaseType.easeInSine, "time",1));	
		}

		iTween.MoveBy(questSpecificRoot, iTween.Hash("x",3, "easetype", iTween.EaseType.easeInSine, "time",1));	
		iTween.MoveBy(friendsRoot, iTween.Hash("y",-2, "easetype", iTween.EaseType.easeInSine, "time",1));	
	}
	
	/// <summary>
	/// The treasure meter and chest are set to absolute positions, while the hearts, quest root and
	/// friends move relative to where they are, so the hudDisabled guard matters here too.
	/// </summary>
	void HideHUDInstant() {
		if (hudDisabled) return;		
		hudDisabled = true;
		treasureMeter.transform.localPosition = originalTreasurePos + (Vector3.right*-3);
		//only tween the chest gui if the chest meter doesn't live in the chest 
		chestRoot.transform.localPosition = originalChestIconPos + (Vector3.right*-3);

		if (heartRoot.transform.localPosition.y < 3) {
			heartRoot.transform.Translate(0,3,0);
		}
		questSpecificRoot.transform.Translate(3,0,0);
		friendsRoot.transform.Translate(0,-2,0);
		pauseHidden = false;
	}
	
	void QuestCompleted(EventRouter.Event evt) {
		questCompletedRoot.SetActive(true);
	}
	
	/// <summary>
	/// Stops the wobble, faces the icon with a 180 degree y turn, and flags LateUpdate to restart
	/// the wobble.
	/// </summary>
	void ResetDistanceFace() {
		iTween.Stop(distanceFace);
		distanceFace.transform.localEulerAngles = new Vector3(0,180,0);
		startDistanceHeadWobble = true;
	}
	
	
	#region POWERUPS

	public void UpgradeTreasureMeter() {
		ClearTreasureJuice();
	}
	public bool IsTreasureMeterFull() {
		if (treasureGet >= treasureMax) {
			return true;
		}
		return false;
	}
	
	#endregion
	#region PAUSE/SUSPEND

	/// <summary>
	/// Stops chest tweens, rotates it back upright in 0.2 seconds, shows the closed icon, and
	/// brings back the treasure meter if it was hidden.
	/// </summary>
	public void RestoreChestIcon() {
		iTween.Stop(chestRoot);
		iTween.RotateTo(chestRoot, iTween.Hash("z", 0, "time", 0.2f));

		closedChestIcon.SetActive(true);
		openChestIcon.SetActive(false);
		
		RestoreTreasureMeter();
	}
	
	/// <summary>
	/// Refuses when already paused, when no hearts are left, or when the GUI camera is not active
	/// in the hierarchy.
	/// </summary>
	void Pause() {
		if (Globals.paused) return;
		if (heartsCount <= 0) return; //if finn is dead, no pause.
		if (!guiCam.activeInHierarchy) return;
		
		pauseMenuNormal.SetActive(true);
		pauseMenuConfirmation.SetActive(false);
		
		
		RenderSettings.ambientLight = pauseAmbientLight;
		
		// Freezes all iTween motion before setting the time scale to 0; the pause menu tweens
		// below set ignoretimescale so they still animate.
		iTween.Pause();
		
		guiCam.SetActive(false);
		questGeneratorCam.SetActive(false);
		
		pauseMenu.SetActive(true);
		Time.timeScale = 0;
		Camera.main.GetComponent<AudioLowPassFilter>().enabled = true;
		
		Globals.paused = true;
		
		//move the pause camera into position
		pauseCam.transform.localPosition = new Vector3(0, 0, -6f);		
		
		SetQuestNameOnPauseMenu();
		
		//position the camera based on who's in the HUD
		bool camZoom = true;
		// In intro mode, with no game mode, or with the quest generator showing, the camera sits 1
		// unit higher and the quest reminder is hidden.
		if (Globals.gameMode == Globals.gameModes.INTRO || Globals.gameMode == Globals.gameModes.NOTHING || questGenerator.activeInHierarchy) {
			camZoom = false;
			pauseCam.transform.localPosition = new Vector3(0, 1, -6f);			
		}
		
		if (camZoom) pauseQuestGeneratorReminder.SetActive(true);
		else pauseQuestGeneratorReminder.SetActive(false);
		
		
		iTween.Stop(pauseQuestCountTxt);
		pauseQuestCountTxt.transform.localEulerAngles = pauseQuestCountTxtOriginalRot;
		
		pauseResumeButton.transform.localScale = pauseResumeButtonOriginalScale;
		iTween.ScaleTo(pauseResumeButton, iTween.Hash("ignoretimescale", true, "scale", pauseResumeButtonOriginalScale*1.1f,
			"easetype", iTween.EaseType.easeInOutSine, "looptype", iTween.LoopType.pingPong, "time", 0.75f));
		
		//reset quest type txt
		pauseQuestTypeTxt.GetComponent<EasyFontTextMesh>().FontColorTop = pauseQuestTxtColor;
		pauseQuestTypeTxt.GetComponent<EasyFontTextMesh>().FontColorBottom = pauseQuestTxtColor;
		pauseQuestTypeTxt.GetComponent<EasyFontTextMesh>().OutlineColor = pauseQuestTxtOutline;
		
		pauseDrawQuestNumber = false;
		// This move has no axis amount, so it only supplies a one-second unscaled delay before the
		// quest text fade loop starts.
		iTween.MoveBy(gameObject, iTween.Hash("ignoretimescale", true, "time", 1, "oncomplete","FadePauseQuestTxt1"));
	}

	/// <summary>
	/// Game modes map to quest type strings 5, 4, 1, 2 and 3; any other mode leaves the text empty.
	/// </summary>
	void SetQuestNameOnPauseMenu() {
		EasyFontTextMesh pauseTypeText = pauseQuestTypeTxt.GetComponent<EasyFontTextMesh>();
		
        string pauseTypeString = string.Empty;
        if ((int)Globals.gameMode == 0) {
            pauseTypeString = Strings.GetQuestType(5);
        }
		else if (Globals.gameMode == Globals.gameModes.HERO) {
			pauseTypeString = Strings.GetQuestType(4);
		}
		else if (Globals.gameMode == Globals.gameModes.COLLECT) {
			pauseTypeString = Strings.GetQuestType(1);
		}
		else if (Globals.gameMode == Globals.gameModes.CHASE) {
			pauseTypeString = Strings.GetQuestType(2);
		}
		else if (Globals.gameMode == Globals.gameModes.DELIVER) {
			pauseTypeString = Strings.GetQuestType(3);
		}
		
		pauseTypeText.Text = pauseTypeString;
		arabicFix.GetComponent<ArabicFix>().FixThisText(pauseQuestTypeTxt);

	}

	/// <summary>
	/// QuestTxtWobble and QuestTxtWobble2 call each other: a one-second wait, then a two-second
	/// shake of up to 15 degrees on the count text.
	/// </summary>
	void QuestTxtWobble() {

		iTween.MoveBy(gameObject, iTween.Hash("ignoretimescale", true, "time", 1, "oncomplete","QuestTxtWobble2"));
	}
	void QuestTxtWobble2() {
		iTween.ShakeRotation(pauseQuestCountTxt, iTween.Hash("z",15, "time", 2,
			"ignoretimescale", true, "oncompletetarget", gameObject, "oncomplete", "QuestTxtWobble"));
	}
	
	/// <summary>
	/// The fade loop goes out in 0.5 s, swaps the text, comes back in over 0.5 s, waits 1 s in
	/// FadePauseQuestTxt3, and repeats, making a two-second cycle.
	/// </summary>
	void FadePauseQuestTxt1() {
		iTween.ValueTo(gameObject, iTween.Hash("from", 1, "to", 0, "onupdate", "FadePauseQuestTxtUpdate", 
			"time", 0.5f, "easetype", iTween.EaseType.easeInSine, "oncomplete", "FadePauseQuestTxt2", 
			"ignoretimescale", true));
	}
	
	void FadePauseQuestTxt2() {
		// Pause sets this flag false, so the first swap shows the quest number; with 2 quests
		// cleared it shows 3.
		pauseDrawQuestNumber = !pauseDrawQuestNumber;
		
		if (pauseDrawQuestNumber) {
			pauseQuestTypeTxt.GetComponent<EasyFontTextMesh>().Text = Strings.GetMiscMenu(28) + " " + (Globals.questsCleared+1);
			arabicFix.GetComponent<ArabicFix>().FixThisText(pauseQuestTypeTxt);
		}
		else SetQuestNameOnPauseMenu();
		
		iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", 1, "onupdate", "FadePauseQuestTxtUpdate", 
			"time", 0.5f, "easetype", iTween.EaseType.easeOutSine, "oncomplete", "FadePauseQuestTxt3", 
			"ignoretimescale", true));		
	}
	
	void FadePauseQuestTxt3() {
		iTween.MoveBy(gameObject, iTween.Hash("ignoretimescale", true, "time", 1, "oncomplete","FadePauseQuestTxt1"));
	}
	
	/// <summary>
	/// Keeps each stored colour's RGB and only replaces alpha with the tween value.
	/// </summary>
	void FadePauseQuestTxtUpdate(float f) {
		
        pauseQuestTypeTxt.GetComponent<EasyFontTextMesh>().FontColorTop = new Color(pauseQuestTxtColor.r,pauseQuestTxtColor.g, pauseQuestTxtColor.b, f);
        pauseQuestTypeTxt.GetComponent<EasyFontTextMesh>().FontColorBottom = new Color(pauseQuestTxtColor.r,pauseQuestTxtColor.g, pauseQuestTxtColor.b, f);
        pauseQuestTypeTxt.GetComponent<EasyFontTextMesh>().OutlineColor = new Color(pauseQuestTxtOutline.r,pauseQuestTxtOutline.g, pauseQuestTxtOutline.b, f);

	}
	
	/// <summary>
	/// Restores Globals.workingTimeScale, not 1, so speedups earned in the run stay in effect.
	/// </summary>
	void Unpause() {
		iTween.Resume();
		RenderSettings.ambientLight = Color.white;
		
		guiCam.SetActive(true);
		questGeneratorCam.SetActive(true);
		
		if (Camera.main) {
			Camera.main.GetComponent<AudioLowPassFilter>().enabled = false;
		}
		
		pauseMenu.SetActive(false);
		Time.timeScale = Globals.workingTimeScale;
		Globals.paused = false;
		
		iTween.Stop(pauseQuestCountTxt);
		iTween.Stop(pauseResumeButton);
		
		// Cancels every pending Invoke on this behaviour, including a queued RestoreChestBounce or
		// CallPlayerPostStaticBoss.
		CancelInvoke();
	}
	
	/// <summary>
	/// Data[0] must be the pressed button's name as a string; each pause menu button name maps to
	/// one handler.
	/// </summary>
	void ProcessButton(EventRouter.Event evt) {
        string whichButton = (string)evt.Data[0];
        if (whichButton == "buttonPauseResume") {
            Unpause();
        }

        if (whichButton == "buttonPauseQuit") {
            QuitConfirmation();
        }

        if (whichButton == "buttonPauseSuspend") {
            SuspendSelected();
        }

        if (whichButton == "buttonPauseYes") {
            QuitFromPauseMenu();
        }

        if (whichButton == "buttonPauseNo") {
            CancelQuit();
        }
	}
	
	void QuitConfirmation() {
		pauseMenuNormal.SetActive(false);
		pauseMenuConfirmation.SetActive(true);
		// The scale is set to one before ScaleFrom, so the pop always grows from half size to
		// full.
		pauseMenuConfirmation.transform.localScale = Vector3.one;
		iTween.ScaleFrom(pauseMenuConfirmation, iTween.Hash("time", 0.2f, "ignoretimescale", true, "scale", Vector3.one*0.5f,
			"easetype", iTween.EaseType.easeOutBack));
		
	}
	
	void CancelQuit() {
		pauseMenuConfirmation.SetActive(false);
		pauseMenuNormal.SetActive(true);
	}
	
	/// <summary>
	/// Clears the saved suspend flag and the quest count before leaving, so the run cannot be
	/// resumed afterwards.
	/// </summary>
	void QuitFromPauseMenu() {
		PlayerPrefs.SetInt("suspendQuest", 0);
		Globals.questsCleared = 0;
		
		//overwrite this - in tutorial just exit out back to title
		if (Globals.sawMapDialog == 0 && Globals.gameMode == Globals.gameModes.INTRO) {
			pauseMenu.SetActive(false);		
			
			iTween.Stop();
			EventRouter.Clear();

			Time.timeScale = 1f;
			Globals.instantLoadLevelName = "Title";
			Application.LoadLevel("InstantLoad");
		} else {
			CancelInvoke();
			
			ground.GetComponent<DifficultyColorChanger>().UnsetAllCrazyStuff();
			EventRouter.Publish(Globals.eventTypes.STOPMUSIC, this, 1f);
			fadeManager.GetComponent<FadeManager>().FadeToBlack(1f, 0.5f);
			pauseMenu.SetActive(false);		
			guiCam.SetActive(true);
			questGeneratorCam.SetActive(true);
			
			Camera.main.GetComponent<AudioLowPassFilter>().enabled = false;
			
			player.GetComponent<PlayerMove>().ResetFinnStuff();
			
			// InitMap is passed with a one-second delay to TimeToShine.InvokeAfterRealTime;
			// Time.timeScale is still 0 from Pause at this point.
			StartCoroutine(TimeToShine.InvokeAfterRealTime(gameObject, "InitMap", 1f));			
			
			Debug.Log("quitfrompausemenu");
		}
	}
	
	/// <summary>
	/// SetSuspendVariables can return without saving, such as in intro or with no quests cleared;
	/// the app quits either way.
	/// </summary>
	void SuspendSelected() {
		SetSuspendVariables();
		Application.Quit();
	}
	
	/// <summary>
	/// Publishing RESET also reaches ResetCounters here before the map root replaces the game root.
	/// </summary>
	void InitMap() {
		Globals.gameMode = Globals.gameModes.NOTHING;
		tutorialRoot.SetActive(false);
		questGenerator.SetActive(false);
		
		EventRouter.Publish(Globals.eventTypes.RESET, this);
		
		mapRoot.SetActive(true);
		gameRoot.SetActive(false);
	}
	
	public void InitDemo() {
		Globals.gameMode = Globals.gameModes.NOTHING;
		tutorialRoot.SetActive(false);
		questGenerator.SetActive(false);
		
		EventRouter.Publish(Globals.eventTypes.RESET, this);

		demoRoot.SetActive(true);
		gameRoot.SetActive(false);
	}

	/// <summary>
	/// Hearts go back to three: slots from index 3 up are deactivated and every empty slot is
	/// hidden. The HUD is snapped off last so the next ShowHUD slides it in from its cached spots.
	/// </summary>
	void ResetCounters(EventRouter.Event evt) {
		
		heartsCount = 3;
		maxHearts = 3;
		for (int i=0; i<hearts.Length; i++) {
			hearts[i].transform.localScale = originalHeartScale;
			hearts[i].SetActive(true);
			mtHearts[i].SetActive(false);
			if (i >= 3) hearts[i].SetActive(false);
		}
		ClearTreasureJuice();
		RestoreChestIcon();
		
		DisableSeconaryHUDItems();
		
		chestRoot.transform.localPosition = originalChestIconPos;
		ResetDistanceFace();
		
		EnablePauseButton();		
		RestoreTreasureMeter();
		if (!Globals.noTreasureMeter) Globals.disableCoinGeneration = false;
		
		HideHUDInstant();
		
		if (pauseMenu.activeSelf) {
			Unpause();
		}
	}
	
	/// <summary>
	/// Stops every tween and Invoke, resets the player and unpauses, then keeps the pause button
	/// hidden.
	/// </summary>
	public void EndDemo() {
		iTween.Stop();
		CancelInvoke();

		EventRouter.Publish(Globals.eventTypes.STOPMUSIC, this, 1f);
		pauseMenu.SetActive(false);		
		guiCam.SetActive(true);
		questGeneratorCam.SetActive(true);
		
		Camera.main.GetComponent<AudioLowPassFilter>().enabled = false;
		
		player.GetComponent<PlayerMove>().ResetFinnStuff();
		
		Unpause();
		
		DisablePauseButton();
	}
	
	/// <summary>
	/// With 0 friends the new one is centred in frame 0. With 1, frame 0 moves behind and the new
	/// one takes frame 1. With 2, frame 1 goes behind, frame 0 further back, and frame 2 is filled.
	/// With 3, the manager's OverfillFriendList is called and the count drops to 2, so frame 2 is
	/// refilled.
	/// </summary>
	public void AddFriendAbility(int friendIndex) {
		
		if (friendCount > 0) {
			if (friendCount > 2) {
				friendsRoot.GetComponent<FriendAttackManager>().OverfillFriendList();
				friendCount--;
			}
			else if (friendCount > 1) {
				SetFrameBehind(friendCount-1);
				SetFrameBehinder(friendCount-2);
				cheevos.GetComponent<CheevosManager>().CheevoProgress(100.0, "ach_reserve3Friends");
			}
			else {
				SetFrameBehind(friendCount-1);
			}
		}
		
		//reposition friend icons
		foreach (GameObject g in friends) {
			iTween.Stop(g);
			g.transform.localPosition = friendIconLocalPos;			
		}
		

		//put in the front slot
		SetFrameCenter(friendCount);		
		friendFrames[friendCount].SetActive(true);
		
		GameObject newFriend = friends[friendIndex];
		newFriend.transform.parent = friendFrames[friendCount].transform;
		
		newFriend.transform.localScale = Vector3.one;
		newFriend.transform.localPosition = friendIconLocalPos;
		newFriend.transform.localRotation = Quaternion.identity;
		newFriend.SetActive(true);
		// The new icon starts 1.5 units low and rises 1.5 into its frame.
		newFriend.transform.Translate(0,-1.5f,0);
		iTween.MoveBy(newFriend, iTween.Hash("y",1.5f, "easetype", iTween.EaseType.easeOutQuart));
		
		//add the attack
		friendsRoot.GetComponent<FriendAttackManager>().AddFriend(friendIndex);
		
		friendCount++;
		
		// Adding friend 0 shows the face-tap prompt, but only while the pressedFace key is still
		// 0.
		if (friendIndex == 0 /*Jake Friend Slot Call*/) {
			if (PlayerPrefs.GetInt("pressedFace") == 0) {
				StartCoroutine(PromptFaceTap());
			}
		}
			
	}
	
	IEnumerator PromptFaceTap() {
		
		// The two-second wait uses scaled time, so it does not advance while the game is paused.
		yield return new WaitForSeconds(2);
		
		pressFacePrompt.SetActive(true);
		iTween.ScaleFrom(pressFacePrompt, iTween.Hash("scale", Vector3.zero, "time", 0.5f, "easetype", iTween.EaseType.easeOutBack));
		
		if (Globals.playVoices) {			
			string clipPath = "voice/jake/Jake_ShortTut_07";	
			pressFacePrompt.audio.clip = (AudioClip)Resources.Load(clipPath, typeof(AudioClip));
			pressFacePrompt.audio.Play();
		}
	}

	/// <summary>
	/// Random.Range with ints excludes the upper bound: before milestone 4 it draws 1 to 5; after
	/// that it draws 1 to 6, with 6 turned into 8. It keeps drawing until CheckFriendExists returns
	/// false for the drawn index.
	/// </summary>
	public void AddRandomFriendAbility() {
		int newFriendInt = -1;
		int numFriends = 7; //there are 6 friends, where the 6th is the gum wad, which will not be immedately available
		bool findingNewFriend = true;
		while(findingNewFriend) {
			if (Globals.sawMilestone < 4) {
				newFriendInt = Random.Range(1, numFriends-1); //all - 1 because gum wad and boy monkey are not available
			}
			else {
				newFriendInt = Random.Range(1, numFriends); //all - 1 because boy monkey is not available
				if (newFriendInt==6) newFriendInt = 8; //replace the gum wand with boy monkey!
			}
			
			findingNewFriend = friendsRoot.GetComponent<FriendAttackManager>().CheckFriendExists(newFriendInt);	
		}
		
		AddFriendAbility(newFriendInt);
		
	}
    
	/// <summary>
	/// The three frame layouts differ by depth 0, 3 and 6, by tilt 0, 30 and -30 degrees, and by
	/// scale 1, 0.8 and 0.7.
	/// </summary>
	void SetFrameCenter(int frameIndex) {
		
		friendFrames[frameIndex].transform.localPosition = Vector3.zero;
		friendFrames[frameIndex].transform.localRotation = Quaternion.identity;
		friendFrames[frameIndex].transform.localScale = Vector3.one;
	}
	
	void SetFrameBehind(int frameIndex) {
		friendFrames[frameIndex].transform.localPosition = new Vector3(-0.45f, 0.2f, 3);
		
		friendFrames[frameIndex].transform.localEulerAngles = new Vector3(0,0,30);
		friendFrames[frameIndex].transform.localScale = Vector3.one*0.8f;
	}
	
	void SetFrameBehinder(int frameIndex) {
		friendFrames[frameIndex].transform.localPosition = new Vector3(0.55f, 0.2f, 6);
		
		friendFrames[frameIndex].transform.localEulerAngles = new Vector3(0,0,-30);
		friendFrames[frameIndex].transform.localScale = Vector3.one*0.7f;
	}
	
	/// <summary>
	/// Using any friend ability sets pressedFace to 1 and hides the prompt for good. With 3
	/// friends, removing one hides frame 2, centres frame 1 and puts frame 0 behind.
	/// </summary>
	public void RemoveFriendAbility(int friendIndex) {
		if (friendCount==0) return;
		
		//hide the pressFacePrompt if the player hasn't seen it
		if (PlayerPrefs.GetInt("pressedFace")==0) {
			PlayerPrefs.SetInt("pressedFace", 1);//player has used a friend ability
			pressFacePrompt.SetActive(false);
		}
		
		
		friendCount--;		
		GameObject rFriend = friends[friendIndex];
		iTween.Stop(rFriend);
		rFriend.SetActive(false);
		friendFrames[friendCount].SetActive(false);
		
		//reposition friend icons
		if (friendCount > 0) {
			SetFrameCenter(friendCount-1);				
			if (friendCount > 1) {
				SetFrameBehind(friendCount-2);
			}
		}		
	}
	
	/// <summary>
	/// Hides friend1's icon and moves friend2 and friend3 into frames 0 and 1 with fresh local
	/// transforms.
	/// </summary>
	public void ShiftFriends(int friend1, int friend2, int friend3) {
		
		friends[friend1].SetActive(false);
		
		GameObject f2 = friends[friend2];
		GameObject f3 = friends[friend3];
		
		f2.transform.parent = friendFrames[0].transform;
		f2.transform.localScale = Vector3.one;
		f2.transform.localPosition = friendIconLocalPos;
		f2.transform.localRotation = Quaternion.identity;
		
		f3.transform.parent = friendFrames[1].transform;
		f3.transform.localScale = Vector3.one;
		f3.transform.localPosition = friendIconLocalPos;
		f3.transform.localRotation = Quaternion.identity;
	}
	
	/// <summary>
	/// Drops the friend frames 5 units out of view; EnableFriendAbilities snaps them back to the
	/// cached position when FRIENDATTACKFINISHED arrives.
	/// </summary>
	public void DisableFriendAbilities() {
		iTween.Stop(friendsRoot, true);
		friendsRoot.transform.Translate(0,-5,0);
	}
	
	void EnableFriendAbilities(EventRouter.Event evt) {
		iTween.Stop(friendsRoot);
		friendsRoot.transform.localPosition = originalFriendRootPos;
	}
	
	/// <summary>
	/// Uses the touch button for control type 1. It raises the button 3 units and pulses its scale
	/// to 1.0 and back; RestoreButtonScaling ends the pulse.
	/// </summary>
	public void BringAttentionToJumpButton() {
		GameObject g = jumpButton;
		if (Globals.controlType ==1) g = touchJumpButton;
		iTween.MoveBy(g, iTween.Hash("y", 3, "easetype", iTween.EaseType.easeOutBack, "time", 1));
		
		iTween.ScaleTo(g, iTween.Hash("scale", Vector3.one*1.0f, "time", 0.25f, "easetype", iTween.EaseType.easeInOutSine, "looptype", iTween.LoopType.pingPong));
	}
	
	public void BringAttentionToPunchButton() {
		GameObject g = attackButton;
		if (Globals.controlType ==1) g = touchAttackButton;
		
		iTween.MoveBy(g, iTween.Hash("y", 3, "easetype", iTween.EaseType.easeOutBack, "time", 1));
		
		iTween.ScaleTo(g, iTween.Hash("scale", Vector3.one*1.0f, "time", 0.25f, "easetype", iTween.EaseType.easeInOutSine, "looptype", iTween.LoopType.pingPong));
	}
	
	public void BringAttentionToMoveArrows() {
		iTween.MoveBy(touchLeft, iTween.Hash("y", 3, "easetype", iTween.EaseType.easeOutBack, "time", 1));
		iTween.MoveBy(touchRight, iTween.Hash("y", 3, "easetype", iTween.EaseType.easeOutBack, "time", 1));
	}
	
	/// <summary>
	/// Stops the pulse tweens and scales the jump and attack buttons, and the left touch arrow for
	/// control type 1, to 0.85.
	/// </summary>
	public void RestoreButtonScaling() {
		float normalScale = 0.85f;
		
		GameObject g = jumpButton;
		if (Globals.controlType ==1) g = touchJumpButton;
		
		iTween.Stop(g);
		iTween.ScaleTo(g, iTween.Hash("scale", Vector3.one*normalScale, "time", 0.5f, "easetype", iTween.EaseType.easeInOutSine));
		
		GameObject g2 = attackButton;
		if (Globals.controlType ==1) g2 = touchAttackButton;
		
		iTween.Stop(g2);
		iTween.ScaleTo(g2, iTween.Hash("scale", Vector3.one*normalScale, "time", 0.5f, "easetype", iTween.EaseType.easeInOutSine));
		
		if (Globals.controlType ==1) {
			iTween.Stop(touchLeft);
			iTween.ScaleTo(touchLeft, iTween.Hash("scale", Vector3.one*normalScale, "time", 0.5f, "easetype", iTween.EaseType.easeInOutSine));
		}

	}
	
	/// <summary>
	/// Undoes the 3-unit lifts from the attention methods and puts controlsRoot back at its cached
	/// spot after the intro offset.
	/// </summary>
	public void RestoreButtonPositionsAfterIntro() {
		GameObject g = jumpButton;
		if (Globals.controlType ==1) g = touchJumpButton;
		GameObject g2 = attackButton;
		if (Globals.controlType ==1) g2 = touchAttackButton;
			
		g.transform.Translate(0,-3,0);
		g2.transform.Translate(0,-3,0);
		touchLeft.transform.Translate(0,-3,0);
		touchRight.transform.Translate(0,-3,0);
		
		controlsRoot.transform.localPosition = originalControlsPos;
	}
	
	public void DisablePauseButton() {
		// The pause button's parent is the pause root; OnApplicationPause checks whether it is
		// active before pausing.
		pause.transform.parent.gameObject.SetActive(false);
	}
	void EnablePauseButton() {
		pause.transform.parent.gameObject.SetActive(true);
	}
	
	#endregion
	#region BOSSES
	
	
	/// <summary>
	/// Announces quest completion, then calls PostStaticBoss on the player after 2 seconds unless
	/// Unpause cancels pending Invokes first.
	/// </summary>
	void ProcessBossVictory(EventRouter.Event evt) {
		EventRouter.Publish(Globals.eventTypes.QUESTCOMPLETED, this);
		Invoke("CallPlayerPostStaticBoss", 2);
	}
	
	void CallPlayerPostStaticBoss() {
		player.GetComponent<PlayerMove>().PostStaticBoss();
	}
	
	public void PrepPlayerBoostStop() {
		playerIsBoosting = true;
	}
	
	#endregion
	#region TUTORIAL
	
	public void ShowTutorialInstructions() {
		tutorialInstructions.SetActive(true);
		
		// Slides to local y 2.5 to show; hiding moves it to y 4 and then deactivates it on
		// completion.
		iTween.MoveTo(tutorialInstructions, iTween.Hash("y", 2.5f, "easetype", iTween.EaseType.easeOutBack, "time", 1, "islocal", true));
	}
	
	public void HideTutorialInstructions() {
		iTween.MoveTo(tutorialInstructions, iTween.Hash("y", 4, "easetype", iTween.EaseType.easeOutBack, "time", 1,
			"oncompletetarget", gameObject, "islocal", true, "oncomplete", "DisableTutorialInstructions"));
	}
	
	void DisableTutorialInstructions() {
		tutorialInstructions.SetActive(false);
	}
	
	
	#endregion
	#region Treasure Get
	
	/// <summary>
	/// Slides the meter 3 units left and stops coin generation; RestoreTreasureMeter reverses the
	/// slide.
	/// </summary>
	void HideTreasureMeter() {
		//treasure meter slides off screen until another wins
		if (hiddenTreasureMeter) return;
		
		hiddenTreasureMeter = true;
		//tween the gui out
		iTween.MoveBy(treasureMeter, iTween.Hash("x",-3, "easetype", iTween.EaseType.easeInSine, "time",1));	
		
		Globals.disableCoinGeneration = true;
	}
	
	void RestoreTreasureMeter() { //context in restoring it is that the player has got the ability or has maxed out the bar
		if (!hiddenTreasureMeter) return;
		
		hiddenTreasureMeter = false;
		//tween the gui back in
		iTween.MoveBy(treasureMeter, iTween.Hash("x",3, "easetype", iTween.EaseType.easeInSine, "time",1));	
		
		//if the tutorial just finished and the treasure meter isn't killed off, it blocks this from happening
		if (!Globals.noTreasureMeter) Globals.disableCoinGeneration = false;
	}

	#endregion
	#region Save/Load Suspended Game
	
	/// <summary>
	/// Saves nothing in intro, when the player object is inactive, or before the first quest is
	/// cleared. With no hearts left it only clears the suspend flag, so a dead run is never
	/// resumable.
	/// </summary>
	public void SetSuspendVariables() {
		if (Globals.gameMode == Globals.gameModes.INTRO) return;
		if (player.activeSelf == false) return; //player is dead
		if (Globals.questsCleared == 0) return;
		
		if (heartsCount <= 0) {
			PlayerPrefs.SetInt("suspendQuest", 0);
			return;
		}
		
		PlayerPrefs.SetInt("suspendQuest", 1);
		
		//save how many milestones were achieved this run
		PlayerPrefs.SetInt("suspendQuestCount", Globals.questsCleared);
        
        int questType = -1;
		//save what the quests should have been.  It is conceivable that more are added.
		if ((int)Globals.gameMode == 0) {
			questType = 0;
			PlayerPrefs.SetInt("suspendQuestLeft", Globals.nextWeapon); //Weapon nextEvent
			PlayerPrefs.SetInt("suspendQuestRight", Globals.showdownBoss);
		}
		else if (Globals.gameMode == Globals.gameModes.HERO) {
			questType = 1;
			PlayerPrefs.SetInt("suspendQuestLeft", Globals.nextFriend);
			PlayerPrefs.SetInt("suspendQuestRight", Globals.nextMobileBoss);
		}
		else if (Globals.gameMode == Globals.gameModes.COLLECT) {
			questType = 2;
			PlayerPrefs.SetInt("suspendQuestLeft", Globals.collectType);
			PlayerPrefs.SetInt("suspendQuestRight", Globals.collectAmount);
		}
		else if (Globals.gameMode == Globals.gameModes.CHASE) {
			questType = 3;
			PlayerPrefs.SetInt("suspendQuestLeft", Globals.nextChaseMob);
			PlayerPrefs.SetInt("suspendQuestRight", Globals.nextFriend);
		}
		else if (Globals.gameMode == Globals.gameModes.DELIVER) {
			questType = 4;
			PlayerPrefs.SetInt("suspendQuestLeft", Globals.nextFriend);
			PlayerPrefs.SetInt("suspendQuestRight", Globals.deliverToFriend);
		}

		PlayerPrefs.SetInt("suspendQuestType", questType);

		//save the player's health - if the player died, you cannot suspend
		PlayerPrefs.SetInt("suspendQuestHearts", heartsCount);
		
		//save which powerups of the 5 Finn may have found
		//powerups is just an array of bools, so we'll call it directly
		var powerups = player.GetComponent<PlayerMove>().collectedPowerups;
		// Every powerup index is written as 1 or 0, so a flag left from an earlier save is always
		// overwritten.
		for (int i=0, maxi=powerups.Length; i<maxi; i++) {
			if (powerups[i] == true) {				
					PlayerPrefs.SetInt("suspendQuestPowerup"+i , 1);
				}
				else {
					PlayerPrefs.SetInt("suspendQuestPowerup"+i , 0);
			}
		}
		
		//save the friends that Jake may have given Finn.  The greys are default, so we don't need to save them
		var friends = friendsRoot.GetComponent<FriendAttackManager>().availableFriendAttacks;
		// Exactly three slots are written, with -1 for empty ones, which is what Start checks with
		// >= 0 when restoring.
		for (int i=0; i<3; i++) { //there are three slots - set this explicitly!
			if (friends.Count >= i+1) {
				PlayerPrefs.SetInt("suspendQuestFriend"+i, friends[i]);
			}
			else {
				PlayerPrefs.SetInt("suspendQuestFriend"+i, -1);
			}
		}

		//save which environment they're in say 'beach' then random visual bit in the environment --> the reopening time will morph the level into a correct one
		PlayerPrefs.SetInt("suspendQuestLevelType", Globals.levelType);
		PlayerPrefs.SetInt("suspendQuestLevelIndex", Globals.levelIndex);

		//time: 		
		PlayerPrefs.SetInt("suspendQuestSpeed", Globals.speedupCount);
		
		//shards credited to that player file during their session
		PlayerPrefs.SetInt("suspendQuestShards", Globals.shardsCollectedThisSession);
		
		//interrupting a portal
		PlayerPrefs.SetInt("suspendPlayingPortal", Globals.playingPortal);
		PlayerPrefs.SetInt("suspendPortalDifficulty", Globals.portalDifficulty);
		
		// Writes the preferences to storage immediately, since the app may be closed right after.
		PlayerPrefs.Save();	
	}
	
	//in Mobile, we can now kill the app without the pause menu appearing, So we redirect that to the pause code
	void OnApplicationPause(bool paused) {
		// Going to the background saves the run; coming back opens the pause menu only when the
		// pause button is showing.
		if (paused) {
			SetSuspendVariables();
		} else if (pause.transform.parent.gameObject.activeSelf) {
			Pause();
		}
	}
	
	#endregion
	
	/// <summary>
	/// For example, with max 4 and 2 filled hearts it returns 2.
	/// </summary>
	public int GetMissingHealthCount() {
		int mhc = maxHearts - heartsCount;
		return mhc;
	}
	
	public void DisableControls() {
		controlsRoot.SetActive(false);
	}
}
