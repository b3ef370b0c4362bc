/*
 * Runs the quest roulette shown between quests. Each time the object is enabled it resets its
 * props and draws the next quest type from a pool without replacement, unless a showdown,
 * speed-up, debug or resumed quest overrides it. It writes that quest's parameters to Globals,
 * picks the environments and plays a timed reveal. Awake lowers every prop group by one unit,
 * raises the generator by eight and records each prop's local position; GeneratorCleanup restores
 * those positions on every disable, so each reveal's upward pops start from the same place.
 * OnEnable calls PickNewQuest, which schedules StopSpinningBoards, FadeMonitorImage and
 * DisplayQuestElements with Invoke; DisplayQuestElements schedules five CallPopup calls and
 * HideGenerator, whose tween ends in DeactivateMe. Pools, the indoors flag and the chosen
 * environments persist across enables, and other code reads the results through Globals and
 * GetNextEnvironment.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class QuestGenerator : MonoBehaviour
{
	public GameObject ground;
	public GameObject sign;
	public GameObject collectCount;
	public GameObject monitor;
	public GameObject monitorCam;
	public GameObject hudGui;
	public GameObject cage;
	public GameObject tabText;
	public GameObject friendManager;
	public GameObject questCounterTxt;
	public GameObject bluebg;
	public GameObject whitebg;
	public GameObject speedUpObj;
	public GameObject scanline;
	public GameObject scanlineOverlay;
	public GameObject ffCam;
	public GameObject arabicFix;
	
	/// <summary>
	/// Two backers are used: index 0 pops after the left element and index 1 after the right one.
	/// </summary>
	public GameObject[]	fireBacker;
	public GameObject[]	weapons;
	public GameObject[]	showdownBosses;
	public GameObject[] environmentsLeft;
	public GameObject[] environmentsRight;
	public GameObject[] collectables;
	public GameObject[]	spinnyBoards;
	/// <summary>
	/// Index 4 is the spare text that SwapQuestText trades with the chosen quest's text; indices 0
	/// to 3 match CHASE, COLLECT, DELIVER and HERO.
	/// </summary>
	public GameObject[] questTexts;
	public GameObject[]	chaseMobs;
	public GameObject[]	chaseFriends;
	public GameObject[]	deliveryFriends;
	public GameObject[]	capturedFriends;
	public GameObject[] mobileBosses;
	/// <summary>
	/// AnimateDotsRigidly needs at least three dots; all share one parent, which FadeMonitorImage
	/// hides.
	/// </summary>
	public GameObject[] dots;
	
	private Globals.environments firstEnvironment;
	private Globals.environments secondEnvironment;
	private Globals.gameModes nextQuest;
	/// <summary>
	/// Quest types not yet drawn in the current cycle; PickNewQuest refills it when it is empty,
	/// and OnEnable rebuilds it when no quest has been cleared.
	/// </summary>
	private List<Globals.gameModes> questPool;
	/// <summary>
	/// Boss indices 0 to 2 in shuffled order, consumed from the front and refilled when empty, so
	/// each boss appears once before any repeats.
	/// </summary>
	private List<int> rescueBossPool;
	private List<int> showdownBossPool;
	/// <summary>
	/// Current monitor swing angle in degrees; each half swing multiplies it by 0.8 until it drops
	/// below 5.
	/// </summary>
	private float swingAmount;
	/// <summary>
	/// Which reveal step the next CallPopup performs; OnEnable resets it to 0.
	/// </summary>
	private int popupCount;
	private int activeQuestText;
	/// <summary>
	/// Sideways distance that each delivery friend is moved from its slot centre, toward the middle
	/// of the display.
	/// </summary>
	private float deliveryOffset = 0.65f;
	private Animator spinnyBoardsAnimator;
	/// <summary>
	/// Pose of a quest text relative to its board, taken from text 0, so any text can be reparented
	/// onto any board at the same pose.
	/// </summary>
	private Vector3 questTextRelativePos;
	private Vector3 questTextRelativeRot;
	private Vector3 collectCountOriginalPos;
	private Vector3 capturedFriendRootOriginalPos;
	/// <summary>
	/// The arrays below are index-aligned with their prop arrays; they are filled in Awake after
	/// the one-unit drop and restored in GeneratorCleanup.
	/// </summary>
	private Vector3[]	fireBackerOriginalPos;
	private Vector3[]	weaponsOriginalPos;
	private Vector3[]	showdownBossesOriginalPos;
	private Vector3[]	collectablesOriginalPos;
	private Vector3[]	chaseMobsOriginalPos;
	private Vector3[]	chaseFriendsOriginalPos;
	private Vector3[]	deliveryFriendsOriginalPos;
	private Vector3[]	capturedFriendsOriginalPos;
	private Vector3[] mobileBossesOriginalPos;
	/// <summary>
	/// Selects which group of three environments PickNewEnvironment draws from; each call flips it.
	/// </summary>
	private bool indoors;
	/// <summary>
	/// True for DELIVER and SHOWDOWN, the quests whose third reveal step flips the sign up to show
	/// the arrow.
	/// </summary>
	private bool flipArrow;
	/// <summary>
	/// Set when a debug quest type fixes the mobile boss, so RandomizeQuestElements does not
	/// overwrite Globals.nextMobileBoss.
	/// </summary>
	private bool doNotRandomizeBoss;
	private bool speedupBuffer;
	/// <summary>
	/// Objects revealed on the left and right; GeneratorCleanup hides them again.
	/// </summary>
	private GameObject leftElement;
	private GameObject rightElement;
	
    void Awake()
    {
		EventRouter.Subscribe(Globals.eventTypes.RESET, ResetMe);
		
		questPool = new List<Globals.gameModes>();
		rescueBossPool = new List<int>();
		showdownBossPool = new List<int>();
		PopulateQuestList();
		
		// The animator sits on the boards' common parent, so this assumes every spinny board
		// shares that parent.
		spinnyBoardsAnimator = spinnyBoards[0].transform.parent.GetComponent<Animator>();
		questTextRelativePos = questTexts[0].transform.localPosition;
		questTextRelativeRot = questTexts[0].transform.localEulerAngles;
		
		// Each prop group is lowered one unit so PopupQuestObject's one-unit rise brings it back
		// to display height; the generator is raised eight so QuestGeneratorAppears can drop it
		// into view and HideGenerator can lift it back out.
		fireBacker[0].transform.Translate(0,-1,0);
		fireBacker[1].transform.Translate(0,-1,0);
		collectCount.transform.Translate(0,-1,0);
		weapons[0].transform.parent.Translate(0,-1,0);
		showdownBosses[0].transform.parent.Translate(0,-1,0);
		collectables[0].transform.parent.Translate(0,-1,0);
		chaseMobs[0].transform.parent.Translate(0,-1,0);
		chaseFriends[0].transform.parent.Translate(0,-1,0);
		deliveryFriends[0].transform.parent.Translate(0,-1,0);
		capturedFriends[0].transform.parent.Translate(0,-1,0);
		mobileBosses[0].transform.parent.Translate(0,-1,0);
		transform.Translate(0,8,0);
		
		// Sized from each prop array, so the index loops below and in GeneratorCleanup stay in
		// step.
		fireBackerOriginalPos = new Vector3[fireBacker.Length];
		weaponsOriginalPos = new Vector3[weapons.Length];
		showdownBossesOriginalPos = new Vector3[showdownBosses.Length];
		collectablesOriginalPos = new Vector3[collectables.Length];
		chaseMobsOriginalPos = new Vector3[chaseMobs.Length];
		chaseFriendsOriginalPos = new Vector3[chaseFriends.Length];
		deliveryFriendsOriginalPos = new Vector3[deliveryFriends.Length];
		capturedFriendsOriginalPos = new Vector3[capturedFriends.Length];
		mobileBossesOriginalPos = new Vector3[mobileBosses.Length];
		
		// Captured after the drop above, so a restore puts these objects back at the lowered
		// height.
		collectCountOriginalPos = collectCount.transform.localPosition;
		capturedFriendRootOriginalPos = capturedFriends[0].transform.parent.localPosition;
		
		for (int i = 0; i < fireBacker.Length; i++)
		{
			fireBackerOriginalPos[i] = fireBacker[i].transform.localPosition;
		}
		
		for (int i = 0; i < weapons.Length; i++)
		{
			weaponsOriginalPos[i] = weapons[i].transform.localPosition;
		}
		
		for (int i = 0; i < showdownBosses.Length; i++)
		{
			showdownBossesOriginalPos[i] = showdownBosses[i].transform.localPosition;
		}
		
		for (int i = 0; i < collectables.Length; i++)
		{
			collectablesOriginalPos[i] = collectables[i].transform.localPosition;
		}
		
		for (int i = 0; i < chaseMobs.Length; i++)
		{
			chaseMobsOriginalPos[i] = chaseMobs[i].transform.localPosition;
		}
		
		for (int i = 0; i < chaseFriends.Length; i++)
		{
			chaseFriendsOriginalPos[i] = chaseFriends[i].transform.localPosition;
		}
		
		for (int i = 0; i < deliveryFriends.Length; i++)
		{
			deliveryFriendsOriginalPos[i] = deliveryFriends[i].transform.localPosition;
		}
		
		for (int i = 0; i < capturedFriends.Length; i++)
		{
			capturedFriendsOriginalPos[i] = capturedFriends[i].transform.localPosition;
		}
		
		for (int i = 0; i < mobileBosses.Length; i++)
		{
			mobileBossesOriginalPos[i] = mobileBosses[i].transform.localPosition;
		}
    }
	
	void Start()
	{
		
	}
	
	/// <summary>
	/// Runs on every deactivation, whether through DeactivateMe, ResetMe or a speed-up diversion in
	/// PickNewQuest, so the props are back in place before the next enable.
	/// </summary>
	void OnDisable()
	{
		if (gameObject != null)
        {
			GeneratorCleanup();
		}
	}
	
    void OnEnable()
    {	
		// A new run starts with all four quest types available; later enables keep whatever is
		// left of the cycle.
		if (Globals.questsCleared == 0)
		{
			questPool.Clear();
			PopulateQuestList();
		}
		
		// Stops the previous dot loop before starting a new one, so two loops never move the dots
		// at once.
		StopAllCoroutines ();
		for (int i = 0; i < dots.Length; i++)
		{
			iTween.Stop(dots[i]);
			// Stops any dot tween and puts each dot back at its rest height of 0.1.
			dots[i].transform.localPosition = new Vector3(dots[i].transform.localPosition.x, 0.1f, 0);
		}
		StartCoroutine(AnimateDotsRigidly());
		// Clears the stop flag so the boards spin again; StopSpinningBoards sets it 0.5 s into the
		// reveal.
		spinnyBoardsAnimator.SetBool("StopSpinningAlready", false);	
		sign.animation.Play("IdleHidden");
		monitorCam.transform.parent.gameObject.SetActive(true);
		// Full grain while the roulette spins; FadeMonitorImage turns the effect off.
		monitorCam.GetComponent<NoiseEffect>().grainIntensityMin = 5;
		monitorCam.GetComponent<NoiseEffect>().grainIntensityMax = 5;
		hudGui.GetComponent<GUIManager>().HideHUD(true);
		ffCam.SetActive(true);
		DisableAllObjects();
		Globals.questPhase = 0;
		
		// Undoes the previous SwapQuestText by putting text i back on board i; the loop bound is
		// the board count, so questTexts must have at least as many entries.
		for (int i = 0; i < spinnyBoards.Length; i++)
		{
			questTexts[i].transform.parent = spinnyBoards[i].transform;
			questTexts[i].transform.localPosition = questTextRelativePos;
			questTexts[i].transform.localEulerAngles = questTextRelativeRot;
		}
		
		// Starting amplitude of the monitor swing traced in RotateMonitorForward.
		swingAmount = 25.0f;
		popupCount = 0;
		// Shows the quest number counted from one: with 2 quests cleared, the label ends in 3.
		questCounterTxt.GetComponent<TextMesh>().text = Strings.GetMiscMenu(28) + " " + (Globals.questsCleared + 1);
		arabicFix.GetComponent<ArabicFix>().FixThisText(questCounterTxt);
		
		// Read before PickNewQuest, so environment alternation continues from the ground's current
		// state.
		indoors = ground.GetComponent<EnvironmentTransition>().GetIndoors();	
		PickNewQuest();
		QuestGeneratorAppears();
		
		whitebg.renderer.material.color = Color.white;
		whitebg.SetActive(false);
		bluebg.SetActive(true);
		questCounterTxt.SetActive(true);
		scanline.SetActive(true);
		dots[0].transform.parent.gameObject.SetActive(true);
		// The scanline sweeps local y from -0.25 to 0.25 once per second and jumps back each loop.
		scanline.transform.localPosition = new Vector3(0,-0.25f,-1.1f);
		iTween.MoveTo(scanline, iTween.Hash("y", 0.25f, "time", 1, "looptype", iTween.LoopType.loop, "easetype", iTween.EaseType.linear, "islocal", true));
		
		EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.camWoosh, Camera.main.transform.position, Camera.main.transform));
    }
    
	/// <summary>
	/// Raises each of three dots to 0.15 in turn and lowers it back to 0.1. One pass takes 3 ×
	/// (0.16 + 0.32) = 1.44 s; it then starts a new copy of itself and ends, so StopAllCoroutines
	/// is what breaks the chain.
	/// </summary>
	IEnumerator AnimateDotsRigidly()
	{
		float blipTiming = 0.32f;
		
		// Lowers dot 2, which the previous pass left raised.
		dots[2].transform.localPosition = new Vector3(dots[2].transform.localPosition.x, 0.1f, 0);
		yield return new WaitForSeconds(blipTiming * 0.5f);
		dots[0].transform.localPosition = new Vector3(dots[0].transform.localPosition.x, 0.15f, 0);
		yield return new WaitForSeconds(blipTiming);
		dots[0].transform.localPosition = new Vector3(dots[0].transform.localPosition.x, 0.1f, 0);
		yield return new WaitForSeconds(blipTiming * 0.5f);
		dots[1].transform.localPosition = new Vector3(dots[1].transform.localPosition.x, 0.15f, 0);
		yield return new WaitForSeconds(blipTiming);
		dots[1].transform.localPosition = new Vector3(dots[1].transform.localPosition.x, 0.1f, 0);
		yield return new WaitForSeconds(blipTiming * 0.5f);
		dots[2].transform.localPosition = new Vector3(dots[2].transform.localPosition.x, 0.15f, 0);
		yield return new WaitForSeconds(blipTiming);
		
		StartCoroutine(AnimateDotsRigidly());
	}
	
    void Update()
    {
		// The overlay's alpha is redrawn between 0.5 and 1 every frame, which makes it flicker.
		scanlineOverlay.renderer.material.color = new Color(1f, 1f, 1f, Random.Range(0.5f, 1f));
    }
	
    /// <summary>
    /// Adds one entry per regular quest type; SHOWDOWN never enters the pool and comes only from
    /// the rules in PickNewQuest.
    /// </summary>
    void PopulateQuestList()
    {
		questPool.Add(Globals.gameModes.DELIVER);  
		questPool.Add(Globals.gameModes.CHASE);  
		questPool.Add(Globals.gameModes.COLLECT);  
		questPool.Add(Globals.gameModes.HERO);  
    }

    /// <summary>
    /// Drops the generator to local y 0.5 with an overshoot while the monitor starts swinging.
    /// </summary>
    void QuestGeneratorAppears()
    {	
		iTween.MoveTo(gameObject, iTween.Hash("y", 0.5f, "time", 0.75f, "easetype", iTween.EaseType.easeOutBack, "islocal", true));
		
		RotateMonitorForward();
    }

	/// <summary>
	/// Forward and backward call each other through iTween's oncomplete, each scaling the swing by
	/// 0.8. Starting at 25, the targets are 25, -20, 16, -12.8, 10.24, -8.19, 6.55 and -5.24; the
	/// remaining 4.19 is below 5, so the last tween settles at 0 and the chain stops.
	/// </summary>
	void RotateMonitorForward()
	{
		if (swingAmount < 5.0f)
		{
			swingAmount = 0f;
			// return to 0 rotation from here
			iTween.RotateTo(monitor, iTween.Hash("x", swingAmount, "time", 0.5f, "easetype", iTween.EaseType.easeInOutSine));
		}
		else
		{
			iTween.RotateTo(monitor, iTween.Hash("x", swingAmount, "time", 0.5f, "oncompletetarget", gameObject, "oncomplete", "RotateMonitorBackward", "easetype", iTween.EaseType.easeInOutSine));
			swingAmount *= 0.8f;
		}
	}

	void RotateMonitorBackward()
	{
		iTween.RotateTo(monitor, iTween.Hash("x", swingAmount * -1f, "time", 0.5f, "oncompletetarget", gameObject, "oncomplete", "RotateMonitorForward", "easetype", iTween.EaseType.easeInOutSine));
		swingAmount *= 0.8f;
	}
	
	/// <summary>
	/// Runs in this order: refill the pool, possibly divert to a speed-up, choose the quest type,
	/// apply demo, debug and forced overrides, fill its parameters, choose environments, set up the
	/// boards, then schedule the reveal.
	/// </summary>
	void PickNewQuest()
	{
		if (questPool.Count == 0)
		{
			// Refill the pool
			PopulateQuestList();
		}
		
		// Level type 1 owes one speed-up per four cleared quests, and difficulty 2 counts eight
		// extra. With 9 cleared the limit is 2 (or 17 / 4 = 4 at difficulty 2); if fewer speed-ups
		// have happened, the speed-up object takes over and this object deactivates before any
		// quest is chosen.
		if (Globals.levelType == 1)
		{
			int speedupLimit = Globals.questsCleared / 4;
			if (Globals.portalDifficulty == 2)
			{
				speedupLimit = (Globals.questsCleared + 8) / 4;
			}
			
			if (Globals.speedupCount < speedupLimit)
			{
				speedUpObj.SetActive(true);
				StopAllCoroutines ();
				gameObject.SetActive(false);
				speedupBuffer = true;
				return;
			}
		}
		else if (Globals.levelType == 3)
		{
			// Level type 3 sets difficulty from the position in each block of five: remainder 0
			// gives 0, remainders 1 and 2 give 1, and remainder 3 gives 2. Remainder 4 gives 0 at
			// 4 cleared, 1 at 9 cleared, and 2 after that.
			if (Globals.questsCleared % 5 == 0){ 
				Globals.portalDifficulty = 0;
			}else if (Globals.questsCleared % 5 < 3){
				Globals.portalDifficulty = 1;
			}else if (Globals.questsCleared % 5 == 3){
				Globals.portalDifficulty = 2;
			}else if (Globals.questsCleared == 4){
				Globals.portalDifficulty = 0;
			}else if (Globals.questsCleared == 9){
				Globals.portalDifficulty = 1;
			}else{
				Globals.portalDifficulty = 2;
			}
			
			// One speed-up per five cleared quests: 10 cleared gives a limit of 2.
			int speedupLimit = Globals.questsCleared / 5;
			
			if (Globals.speedupCount < speedupLimit)
			{
				speedUpObj.SetActive(true);
				StopAllCoroutines ();
				gameObject.SetActive(false);
				return;
			}
		}
		
		speedupBuffer = false;
		
		// When showdowns are allowed, quests 5, 10, 15 and so on (4, 9, 14 cleared) are showdowns
		// and leave questPool untouched. With restrictShowdown set, Globals.showdownBoss keeps its
		// earlier value.
		if (Globals.allowShowdown && Globals.questsCleared % 5 == 4)
		{
			nextQuest = Globals.gameModes.SHOWDOWN;
			if (!Globals.restrictShowdown)
			{
				if (showdownBossPool.Count == 0)
				{
					PopulateShowdownBossPool();
				}
				
				Globals.showdownBoss = showdownBossPool[0];
				showdownBossPool.RemoveAt(0);
			}
		}
		else
		{
			// Draws without replacement, so each type in the pool is used once before the pool
			// refills.
			int selectQuest = Random.Range(0, questPool.Count);
			nextQuest = questPool[selectQuest];
			questPool.RemoveAt(selectQuest);
			
			// The first quest of a run cannot be HERO. OnEnable has just rebuilt the pool, so this
			// second draw picks from the other three types, and HERO is put back to stay in the
			// current cycle.
			if (Globals.questsCleared == 0 && nextQuest == Globals.gameModes.HERO)
			{
				selectQuest = Random.Range(0, questPool.Count);
				nextQuest = questPool[selectQuest];
				questPool.RemoveAt(selectQuest);
				questPool.Add(Globals.gameModes.HERO);
			}
		}			
		
		EventRouter.Publish(Globals.eventTypes.PLAYMUSIC, this, new PlayMusicEvent(MusicManager.musics.ROULETTE, 0.2f, true));
		
		if (Globals.playDemoVersion == 1)
		{
			nextQuest = Globals.gameModes.DELIVER;
		}

		// Debug values 1 to 3 force a showdown against boss 0 to 2; values from 4 force HERO with
		// mobile boss value minus 4, which RandomizeQuestElements then leaves alone.
		if (Globals.debugQuestType > 0)
		{
			if (Globals.debugQuestType < 4)
			{
				nextQuest = Globals.gameModes.SHOWDOWN;
				Globals.showdownBoss = Globals.debugQuestType - 1;
			}
			else
			{
				nextQuest = Globals.gameModes.HERO;
				Globals.nextMobileBoss = Globals.debugQuestType - 4;
				doNotRandomizeBoss = true;
			}
		}
		
		// Applied last, so it overrides the demo and debug choices; RandomizeQuestElements then
		// keeps the current weapon.
		if (Globals.forceBossBattle)
		{
			nextQuest = Globals.gameModes.SHOWDOWN;
		}

        // A resumed save restores the saved quest and its parameters and can replace nextQuest, so
        // Globals.gameMode is set only after this point.
        if (Globals.resumeSuspended)
        {
            Globals.resumeSuspended = false;
            SetSuspendedQuestElements();
        }
        else
        {
			RandomizeQuestElements();
        }
		
		Globals.gameMode = nextQuest;
		
		// DELIVER and SHOWDOWN get two environments. PickNewEnvironment flips indoors on each
		// call, so the second comes from the other group of three; other quests use the same
		// environment on both sides.
		PickNewEnvironment(ref firstEnvironment);
		if (nextQuest == Globals.gameModes.DELIVER || nextQuest == Globals.gameModes.SHOWDOWN)
		{
			PickNewEnvironment(ref secondEnvironment);
		}
		else
		{
			secondEnvironment = firstEnvironment;
		}
		
		// Moves the chosen quest's text onto board 4. SHOWDOWN matches no branch, so every text
		// stays on its own board.
		if (nextQuest == Globals.gameModes.CHASE)
		{
			SwapQuestText(0);
			activeQuestText = 0;
		}
		else if (nextQuest == Globals.gameModes.COLLECT)
		{
			SwapQuestText(1);
			activeQuestText = 1;
		}
		else if (nextQuest == Globals.gameModes.DELIVER)
		{
			SwapQuestText(2);
			activeQuestText = 2;
		}
		else if (nextQuest == Globals.gameModes.HERO)
		{
			SwapQuestText(3);
			activeQuestText = 3;
		}
		
		// Uses the left array's length for both arrays, so environmentsRight must be at least as
		// long.
		for (int i = 0; i < environmentsLeft.Length; i++)
		{
			environmentsLeft[i].SetActive(false);
			environmentsRight[i].SetActive(false);
		}
		
		// Preview indices 0 to 5 stand for FOREST, TOMB, CANDY, GUTS, DUNGEON and SWAMP, the same
		// order on both sides.
		if (firstEnvironment == Globals.environments.FOREST)
		{
			environmentsLeft[0].SetActive(true);
		}
		else if (firstEnvironment == Globals.environments.TOMB)
		{
			environmentsLeft[1].SetActive(true);
		}
		else if (firstEnvironment == Globals.environments.CANDY)
		{
			environmentsLeft[2].SetActive(true);
		}
		else if (firstEnvironment == Globals.environments.GUTS)
		{
			environmentsLeft[3].SetActive(true);
		}
		else if (firstEnvironment == Globals.environments.DUNGEON)
		{
			environmentsLeft[4].SetActive(true);
		}
		else if (firstEnvironment == Globals.environments.SWAMP)
		{
			environmentsLeft[5].SetActive(true);
		}

		if (secondEnvironment == Globals.environments.FOREST)
		{
			environmentsRight[0].SetActive(true);
		}
		else if (secondEnvironment == Globals.environments.TOMB)
		{
			environmentsRight[1].SetActive(true);
		}
		else if (secondEnvironment == Globals.environments.CANDY)
		{
			environmentsRight[2].SetActive(true);
		}
		else if (secondEnvironment == Globals.environments.GUTS)
		{
			environmentsRight[3].SetActive(true);
		}
		else if (secondEnvironment == Globals.environments.DUNGEON)
		{
			environmentsRight[4].SetActive(true);
		}
		else if (secondEnvironment == Globals.environments.SWAMP)
		{
			environmentsRight[5].SetActive(true);
		}
	
		// The boards stop 0.5 s after enable; at 3 s the monitor fades and the props start to
		// appear.
		Invoke("StopSpinningBoards", 0.5f);
		Invoke("FadeMonitorImage", 3.0f);
		Invoke("DisplayQuestElements", 3.0f);
		
		if (Globals.questsCleared > 0)
		{
			hudGui.GetComponent<GUIManager>().SetSuspendVariables();
		}
	}
		
	void StopSpinningBoards()
	{
		spinnyBoardsAnimator.SetBool("StopSpinningAlready", true);
	}
	
	/// <summary>
	/// Replaces the blue screen with a white one that fades to transparent, and hides the counter,
	/// scanline, dots and grain, so the monitor ends up showing the camera image clearly.
	/// </summary>
	void FadeMonitorImage()
	{
		bluebg.SetActive(false);
		whitebg.SetActive(true);
		iTween.ColorTo(whitebg, iTween.Hash("a", 0));
		questCounterTxt.SetActive(false);
		scanline.SetActive(false);
		dots[0].transform.parent.gameObject.SetActive(false);
		monitorCam.GetComponent<NoiseEffect>().enabled = false;
		
		EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.qgscreen, Camera.main.transform.position, Camera.main.transform));
	}

	void TweenMonitorImageMin(float f)
	{
		monitorCam.GetComponent<NoiseEffect>().grainIntensityMin = f;
	}
	
	void TweenMonitorImageMax(float f)
	{
		monitorCam.GetComponent<NoiseEffect>().grainIntensityMax = f;
	}
	
	/// <summary>
	/// Swaps the chosen text with the spare text 4 across their boards. With questIndex 1, text 1
	/// moves to board 4 and text 4 to board 1, both at the stored relative pose; OnEnable swaps
	/// them back.
	/// </summary>
	void SwapQuestText(int questIndex)
	{
		questTexts[questIndex].transform.parent = spinnyBoards[4].transform;
		questTexts[questIndex].transform.localPosition = questTextRelativePos;
		questTexts[questIndex].transform.localEulerAngles = questTextRelativeRot;
		
		questTexts[4].transform.parent = spinnyBoards[questIndex].transform;
		questTexts[4].transform.localPosition = questTextRelativePos;
		questTexts[4].transform.localEulerAngles = questTextRelativeRot;
	}
	
    /// <summary>
    /// Draws 0 to 2 and maps it to GUTS, DUNGEON or TOMB when indoors is false, and to CANDY,
    /// FOREST or SWAMP when it is true. Restricted environments use env1 when indoors and env2
    /// otherwise; a value outside 0 to 2 leaves the environment unchanged. Example: indoors false
    /// and a draw of 1 gives DUNGEON, and the next call draws from the other group.
    /// </summary>
    void PickNewEnvironment(ref Globals.environments environment)
    {
		int ranPick = 0;
		ranPick = Random.Range(0, 3);

		if (Globals.restrictEnvironments)
		{
			if (indoors) ranPick = Globals.env1;
			else ranPick = Globals.env2;
		}
		
        if (!indoors)
        {
            if (ranPick == 0)
            {
                environment = Globals.environments.GUTS;
            }
            else if (ranPick == 1)
            {
                environment = Globals.environments.DUNGEON;
            }
            else if (ranPick == 2)
            {
                environment = Globals.environments.TOMB;
            }
        }
        else
        {
            if (ranPick == 0)
            {
                environment = Globals.environments.CANDY;
            }
            else if (ranPick == 1)
            {
                environment = Globals.environments.FOREST;
            }
            else if (ranPick == 2)
            {
                environment = Globals.environments.SWAMP;
            }
        }

		indoors = !indoors;
    }

    /// <summary>
    /// Returns the current first environment and moves the second into its place: the first call
    /// returns the first environment, and later calls return the second.
    /// </summary>
    public Globals.environments GetNextEnvironment()
    {
        Globals.environments nowEnv = firstEnvironment;

        firstEnvironment = secondEnvironment;
        return nowEnv;
    }
	
	/// <summary>
	/// Friend choices are stored one-based (zero-based index plus one), and DisplayQuestElements
	/// subtracts one when indexing the prop arrays.
	/// </summary>
	void RandomizeQuestElements()
	{
		if (nextQuest == Globals.gameModes.CHASE)
		{
			// Picks a mob from 0 to 5, or from the restricted list; createChickensOnly forces 0
			// over both.
			int ranMob = Random.Range(0, 6);

			if (Globals.restrictChaseEnemies)
			{
				ranMob = Globals.chaseEnemies[Random.Range(0, Globals.chaseEnemies.Length)];
			}
			
			if (Globals.createChickensOnly) ranMob = 0;
			
			Globals.nextChaseMob = ranMob;
			int ranFriend = PickFriend();
			Globals.nextFriend = ranFriend + 1;
		}
		else if (nextQuest == Globals.gameModes.COLLECT)
		{
			// Collect type is 0 to 4 and amount is 6 to 8, since the integer Range excludes its
			// upper bound; a short quest at difficulty 2 asks for just 1.
			Globals.collectType = Random.Range(0, 5);
			Globals.collectAmount = Random.Range(6, 9);
			
			if (Globals.portalDifficulty == 2 && ground.GetComponent<DifficultyColorChanger>().NextQuestIsShort())
			{
				Globals.collectAmount = 1;
			}
		}
		else if (nextQuest == Globals.gameModes.DELIVER)
		{	
			int ranFriend = PickFriend();
			Globals.nextFriend = ranFriend + 1;
			// Redraws until the receiver differs from the sender, so at least two friends must be
			// available to PickFriend.
			int ranFriend2 = ranFriend;
			
			while (ranFriend2 == ranFriend)
			{
				ranFriend2 = PickFriend();
			}
			
			Globals.deliverToFriend = ranFriend2 + 1;
		}
		else if (nextQuest == Globals.gameModes.HERO)
		{
			int ranFriend = PickFriend();
			Globals.nextFriend = ranFriend + 1;
			
			if (rescueBossPool.Count == 0)
			{
				PopulateRescueBossPool();
			}
			
			// The pool advances even when the debug boss is kept, so the shuffle order continues
			// as normal afterwards.
			int ranBoss = rescueBossPool[0];
			rescueBossPool.RemoveAt(0);
			
			if (!doNotRandomizeBoss)
			{
				Globals.nextMobileBoss = ranBoss;
			}
			
			// Restricted mobile bosses override the pool with a coin flip between mboss1 and
			// mboss2.
			if (Globals.restrictMobileBosses)
			{
				if (Random.Range(0, 2) == 0)
				{
					Globals.nextMobileBoss = Globals.mboss1;
				}
				else
				{
					Globals.nextMobileBoss = Globals.mboss2;
				}
			}
		}
		else if (nextQuest == Globals.gameModes.SHOWDOWN && !Globals.forceBossBattle)
		{
			// The weapon is drawn from all weapon props with equal odds.
			int ranWeapon = Random.Range(0, weapons.Length);
			Globals.nextWeapon = ranWeapon;
		}
	}

    /// <summary>
    /// Saved type 0 to 4 selects SHOWDOWN, HERO, COLLECT, CHASE or DELIVER, and the saved left and
    /// right ints become that quest's two parameters. Any other type keeps the already chosen
    /// nextQuest and randomizes its parameters. The saved slot is then marked -1.
    /// </summary>
    void SetSuspendedQuestElements()
    {
        int suspendedQuestType = PlayerPrefs.GetInt("suspendQuestType");

        if (suspendedQuestType == 0)
        {
            nextQuest = Globals.gameModes.SHOWDOWN;
            Globals.nextWeapon = PlayerPrefs.GetInt("suspendQuestLeft");
            Globals.showdownBoss = PlayerPrefs.GetInt("suspendQuestRight");
        }
        else if (suspendedQuestType == 1)
        {
            nextQuest = Globals.gameModes.HERO;
            Globals.nextFriend = PlayerPrefs.GetInt("suspendQuestLeft");
            Globals.nextMobileBoss = PlayerPrefs.GetInt("suspendQuestRight");
        }
        else if (suspendedQuestType == 2)
        {
            nextQuest = Globals.gameModes.COLLECT;
            Globals.collectType = PlayerPrefs.GetInt("suspendQuestLeft");
            Globals.collectAmount = PlayerPrefs.GetInt("suspendQuestRight");
        }
        else if (suspendedQuestType == 3)
        {
            nextQuest = Globals.gameModes.CHASE;
            Globals.nextChaseMob = PlayerPrefs.GetInt("suspendQuestLeft");
            Globals.nextFriend = PlayerPrefs.GetInt("suspendQuestRight");
        }
        else if (suspendedQuestType == 4)
        {
            nextQuest = Globals.gameModes.DELIVER;
            Globals.nextFriend = PlayerPrefs.GetInt("suspendQuestLeft");
            Globals.deliverToFriend = PlayerPrefs.GetInt("suspendQuestRight");
        }
        else
        {
            RandomizeQuestElements();
        }

        PlayerPrefs.SetInt("suspendQuest", -1);
        Globals.resumeSuspended = false;
    }
	
	/// <summary>
	/// Chooses the left and right props for the quest and schedules the reveal relative to this
	/// call (3 s after enable): popups at 4.0, 4.25, 4.75, 5.25 and 5.5 s, and hiding at 6.5 s.
	/// </summary>
	void DisplayQuestElements()
	{
		flipArrow = false;
		
		if (nextQuest == Globals.gameModes.CHASE)
		{
			leftElement = chaseMobs[Globals.nextChaseMob];
			rightElement = chaseFriends[Globals.nextFriend - 1];
		}
		else if (nextQuest == Globals.gameModes.COLLECT)
		{
			leftElement = collectables[Globals.collectType];
			rightElement = collectCount;
			collectCount.GetComponent<EasyFontTextMesh>().Text = "x" + Globals.collectAmount;
		}
		else if (nextQuest == Globals.gameModes.DELIVER)
		{
			leftElement = deliveryFriends[Globals.nextFriend - 1];
			// Each delivery friend is reset to its slot origin, moved 0.65 toward the other friend
			// and turned 75 degrees to face inward: the left one -75 and the right one +75.
			leftElement.transform.localPosition = Vector3.zero;
			leftElement.transform.localEulerAngles = Vector3.zero;
			leftElement.transform.Translate(Vector3.right * deliveryOffset);
			leftElement.transform.localEulerAngles = new Vector3(0, -75, 0);
			
			rightElement = deliveryFriends[Globals.deliverToFriend - 1];
			rightElement.transform.localPosition = Vector3.zero;
			rightElement.transform.localEulerAngles = Vector3.zero;
			rightElement.transform.Translate(Vector3.right * deliveryOffset * -1);
			rightElement.transform.localEulerAngles = new Vector3(0, 75, 0);
			flipArrow = true;
			SetSignArrow();
		}
		else if (nextQuest == Globals.gameModes.HERO)
		{
			cage.SetActive(true);
			// For HERO the left element is the root shared by all captured friends, and only the
			// chosen friend inside it is activated; GeneratorCleanup restores that root's position
			// separately.
			leftElement = capturedFriends[Globals.nextFriend - 1].transform.parent.gameObject;
			capturedFriends[Globals.nextFriend - 1].SetActive(true);
			rightElement = mobileBosses[Globals.nextMobileBoss];
		}
		else if (nextQuest == Globals.gameModes.SHOWDOWN)
		{
			leftElement = weapons[Globals.nextWeapon];
			rightElement = showdownBosses[Globals.showdownBoss];
			flipArrow = true;
			SetSignArrow();
		}
		
		Invoke("CallPopup", 1.0f);
		Invoke("CallPopup", 1.25f);
		Invoke("CallPopup", 1.75f);
		Invoke("CallPopup", 2.25f);
		Invoke("CallPopup", 2.5f);
		Invoke("HideGenerator", 3.5f);
		ground.GetComponent<EnvironmentTransition>().SwitchEnvironment();
	}
	
	/// <summary>
	/// A texture offset of 0.5 shows the arrow half of the sign's texture; SetSignX shows the half
	/// at offset 0.
	/// </summary>
	void SetSignArrow()
	{
		sign.renderer.material.mainTextureOffset = new Vector2(0.5f, 0);
	}
	
	void SetSignX()
	{
		sign.renderer.material.mainTextureOffset = new Vector2(0, 0);
	}
	
	/// <summary>
	/// Each call does the next step: 0 shows the left element, 1 the first backer, 2 flips the sign
	/// (only when flipArrow is set), 3 shows the right element and 4 the second backer. The count
	/// rises even when step 2 does nothing, so the right element appears on the fourth call in
	/// every quest.
	/// </summary>
	void CallPopup()
	{
		if (popupCount == 0)
		{
			leftElement.SetActive(true);
			PopupQuestObject(ref leftElement);
			PopupSound(-0.5f);
		}
		else if (popupCount == 1)
		{
			PopupQuestObject(ref fireBacker[0]);
		}
		else if (popupCount == 2 && flipArrow)
		{
			sign.animation.Play("Flipup");
		}
		else if (popupCount == 3)
		{
			rightElement.SetActive(true);
			PopupQuestObject(ref rightElement);
			PopupSound(0.5f);
		}
		else if (popupCount == 4)
		{
			PopupQuestObject(ref fireBacker[1]);
		}
		
		popupCount += 1;
	}

	/// <summary>
	/// Places the sound 0.5 units left or right of the camera to match the side of the popping
	/// prop. popupCount has not been incremented yet, so 0 means the left element and 3 the right
	/// one.
	/// </summary>
	void PopupSound(float xOffset)
	{
		Vector3 newPos = Camera.main.transform.position + Vector3.right * xOffset;
		
		// Collect types 0 to 4 each have their own sound on the left pop; the delivery and hero
		// branches add voices for some friend ids only.
		if (popupCount == 0 && Globals.gameMode == Globals.gameModes.COLLECT)
		{
			if (Globals.collectType == 0)
			{
				EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.collectSandwich, newPos));
			}
			else if (Globals.collectType == 1)
			{
				EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.collectBacon, newPos));
			}
			else if (Globals.collectType == 2)
			{
				EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.collectGunter, newPos));
			}
			else if (Globals.collectType == 3)
			{
				EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.collectTart, newPos));
			}
			else if (Globals.collectType == 4)
			{
				EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.collectPotion, newPos));
			}
		}
		
		if (popupCount == 0 && Globals.gameMode == Globals.gameModes.DELIVER)
		{
			if (Globals.nextFriend == 2)
			{
				EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.jamesBaxter2, newPos));
			}
			else if (Globals.nextFriend == 3)
			{
				EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.lspmmmm, newPos));
			}
			else if (Globals.nextFriend == 5)
			{
				EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.chooseGoose2, newPos));
			}
		}
		else if (popupCount == 3 && Globals.gameMode == Globals.gameModes.DELIVER)
		{
			if (Globals.deliverToFriend == 2)
			{
				EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.jamesBaxter2, newPos));
			}
			else if (Globals.deliverToFriend == 3)
			{
				EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.lspmmmm, newPos));
			}
			else if (Globals.deliverToFriend == 5)
			{
				EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.chooseGoose2, newPos));
			}
		}
		
		else if (popupCount == 0 && Globals.gameMode == Globals.gameModes.HERO)
		{
			if (Globals.nextFriend == 1)
			{
				EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.fprescue, newPos));
			}
			else if (Globals.nextFriend == 2)
			{
				EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.jamesBaxter3, newPos));
			}
			else if (Globals.nextFriend == 3)
			{
				EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.lsppain, newPos));
			}
			else if (Globals.nextFriend == 5)
			{
				EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.chooseGoose2, newPos));
			}
		}

		// The swing sound plays on every popup, whether or not a voice played above.
		EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.attackSwing, newPos));
	}
	
	/// <summary>
	/// Raises the object one unit over 0.5 s with a bounce, cancelling the one-unit drop its group
	/// received in Awake.
	/// </summary>
	void PopupQuestObject(ref GameObject questObj)
	{
		iTween.MoveBy(questObj, iTween.Hash("y", 1, "easetype", iTween.EaseType.easeOutBounce, "time", 0.5f));
	}
	
	/// <summary>
	/// Lifts the generator back up by eight; its oncomplete calls DeactivateMe, which triggers
	/// OnDisable and the cleanup. The woosh and the HUD come at 0.25 s and 0.9 s, before the 1 s
	/// lift ends.
	/// </summary>
	void HideGenerator()
	{
		ground.GetComponent<SpawnBaddies>().PotentiallyCreateJake();
		iTween.MoveBy(gameObject, iTween.Hash("y", 8, "time", 1, "easetype", iTween.EaseType.easeInBack, "oncomplete", "DeactivateMe"));
		EventRouter.Publish(Globals.eventTypes.SWAPMUSICCHANNEL, this, 2f);
		Invoke("WooshSound", 0.25f);
		Invoke("ShowHUD", 0.9f);
	}
	
	void WooshSound()
	{
		EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.camWoosh, Camera.main.transform.position, Camera.main.transform));
	}
	
	void DeactivateMe()
	{
		gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Also turns off the camera that OnEnable turned on.
	/// </summary>
	void ShowHUD()
	{
		hudGui.GetComponent<GUIManager>().ShowHUD();
		ffCam.SetActive(false);
	}
	
	/// <summary>
	/// Stops the generator's tween and every tween under the monitor rig, hides the revealed props
	/// and restores all recorded positions, so the next reveal starts from the lowered height. It
	/// then hides the monitor rig, which OnEnable turns back on.
	/// </summary>
	void GeneratorCleanup()
	{
		if (gameObject != null)
        {
			iTween.Stop(gameObject);
			iTween.Stop(monitorCam.transform.parent.gameObject, true);
			
			if (leftElement != null)
			{
				leftElement.SetActive(false);
			}
			
			if (rightElement != null)
			{
				rightElement.SetActive(false);
			}
			
			collectCount.transform.localPosition = collectCountOriginalPos;
			capturedFriends[0].transform.parent.localPosition = capturedFriendRootOriginalPos;
			
			for (int i = 0; i < fireBacker.Length; i++)
			{
				fireBacker[i].transform.localPosition = fireBackerOriginalPos[i];
			}
			
			for (int i = 0; i < weapons.Length; i++)
			{
				weapons[i].transform.localPosition = weaponsOriginalPos[i];
			}
			
			for (int i = 0; i < showdownBosses.Length; i++)
			{
				showdownBosses[i].transform.localPosition = showdownBossesOriginalPos[i];
			}
			
			for (int i = 0; i < collectables.Length; i++)
			{
				collectables[i].transform.localPosition = collectablesOriginalPos[i];
			}
			
			for (int i = 0; i < chaseMobs.Length; i++)
			{
				chaseMobs[i].transform.localPosition = chaseMobsOriginalPos[i];
			}
			
			for (int i = 0; i < chaseFriends.Length; i++)
			{
				chaseFriends[i].transform.localPosition = chaseFriendsOriginalPos[i];
			}
			
			for (int i = 0; i < deliveryFriends.Length; i++)
			{
				deliveryFriends[i].transform.localPosition = deliveryFriendsOriginalPos[i];
			}
			
			for (int i = 0; i < capturedFriends.Length; i++)
			{
				capturedFriends[i].transform.localPosition = capturedFriendsOriginalPos[i];
			}
			
			for (int i = 0; i < mobileBosses.Length; i++)
			{
				mobileBosses[i].transform.localPosition = mobileBossesOriginalPos[i];
			}
			
			Globals.importantTransition = true;
			monitorCam.transform.parent.gameObject.SetActive(false);
		}
	}
	
	/// <summary>
	/// Hides every candidate prop so only the ones chosen in DisplayQuestElements appear; the
	/// backers, count text and cage are not covered.
	/// </summary>
	void DisableAllObjects()
	{
		foreach (GameObject obj in deliveryFriends) obj.SetActive(false);
		foreach (GameObject obj in chaseFriends) obj.SetActive(false);
		foreach (GameObject obj in capturedFriends) obj.SetActive(false);
		foreach (GameObject obj in mobileBosses) obj.SetActive(false);
		foreach (GameObject obj in chaseMobs) obj.SetActive(false);
		foreach (GameObject obj in collectables) obj.SetActive(false);
		foreach (GameObject obj in weapons) obj.SetActive(false);
		foreach (GameObject obj in showdownBosses) obj.SetActive(false);
	}
	
	/// <summary>
	/// Redraws while CheckFriendExists reports true for the one-based id, and returns a zero-based
	/// index whose id it reported false for. At least one such id must exist for the loop to end.
	/// </summary>
	int PickFriend()
	{
		int ranFriend = -1;
		bool tryPickFriend = true;
		
		while (tryPickFriend)
		{
			ranFriend = Random.Range(0, deliveryFriends.Length);
			tryPickFriend = friendManager.GetComponent<FriendAttackManager>().CheckFriendExists(ranFriend + 1);
		}
		
		return ranFriend;
	}
	
	/// <summary>
	/// Cancels pending Invokes first, so no reveal step fires after the object has been deactivated
	/// and cleaned up.
	/// </summary>
	void ResetMe(EventRouter.Event evt)
	{
		CancelInvoke();
		gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Builds a random order of 0, 1 and 2 by inserting each value at a random slot. Inserting 1 at
	/// slot 0 gives [1, 0], and then 2 at slot 1 gives [1, 2, 0]; each of the six orders is equally
	/// likely.
	/// </summary>
	void PopulateRescueBossPool()
	{
		rescueBossPool.Add(0);
		rescueBossPool.Insert(Random.Range(0, rescueBossPool.Count + 1), 1);
		rescueBossPool.Insert(Random.Range(0, rescueBossPool.Count + 1), 2);
	}
	
	void PopulateShowdownBossPool()
	{
		showdownBossPool.Add(0);
		showdownBossPool.Insert(Random.Range(0, showdownBossPool.Count + 1), 1);
		showdownBossPool.Insert(Random.Range(0, showdownBossPool.Count + 1), 2);
	}
}
