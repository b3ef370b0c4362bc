/*
 * Runs the intro tutorial as a timed sequence: Jake voices lines in a large speech bubble, then
 * shrinks beside a small hint bubble while the player practises a move. Progress is held in
 * textProgress, smallTextProgress and phaseProgress, advanced through Invoke chains and the
 * speakTimer countdown in Update. Completing a checklist or an outside NextPhase call ends each
 * phase; after the attack phase the camera zooms on the time totem before continuing. Each text
 * list holds entries for both control types, and Globals.controlType decides which are skipped.
 */
using UnityEngine;

public class Tutorial : MonoBehaviour {
	public GameObject speechText;
	public GameObject speechBubble;
	public GameObject jakeRoot;
	public GameObject speechBubbleSmall;
	public GameObject speechTextSmall;
	public GameObject ground;
	public GameObject guiJunk;
	public GameObject player;
	public GameObject timeTotem;
	public GameObject skipButton;
	public GameObject guiCam;
	public GameObject tutorialInstructions;
	public GameObject tutorialObstaclePool;
	public GameObject tiltGraphic;
	public GameObject glowyJumpButton;
	public GameObject glowyAttackButton;
	public GameObject glowyTouchLeft;
	public GameObject glowyTouchRight;
	public GameObject glowyTouchJump;
	public GameObject glowyTouchAttack;
	public GameObject dialogTri;
	public GameObject portal;
	public GameObject jakeVoice;
	public GameObject finnVoice;
	public GameObject arabicFix;

	/// <summary>
	/// Index of the big-bubble line and of its voice clip; NextText moves it past lines meant for
	/// the other control type.
	/// </summary>
	private int textProgress;
	private int smallTextProgress;
	/// <summary>
	/// Current phase: 0 movement, 1 jump, 2 attack, 3 and 4 the time totem sequence;
	/// DisplaySmallText and ZoomOnTT advance it.
	/// </summary>
	private int phaseProgress;
	private float speakTimer;
	/// <summary>
	/// Ignores clicks for a quarter second after each new line appears.
	/// </summary>
	private float buttonBuffer;

	/// <summary>
	/// False only until the first NextText; after that every speakTimer expiry closes the big
	/// bubble instead of showing another line.
	/// </summary>
	private bool lastSpeechBubble;
	private Vector3 smallSpeechBubbleFinalScale;
	private Color glowyButtonColor;

	void Awake () {
		smallSpeechBubbleFinalScale = Vector3.one*2.7f;
	}

	void Update () {
		if(speakTimer > 0){
			speakTimer -= Time.deltaTime;
			if(speakTimer <= 0){
				if(lastSpeechBubble){
					DisappearText();
				}else{
					NextText();
				}
			}
		}

		// A tap on the collider named speechCollider, within 50 units along the GUI camera ray,
		// ends the line on the next frame and cancels any queued NextText or DisappearText so the
		// line is not advanced twice.
		if(Input.GetMouseButtonDown(0) && buttonBuffer <= 0){
			Ray ray;
			RaycastHit hit;
			ray = guiCam.camera.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(ray, out hit, 50f) && hit.collider.name == "speechCollider"){
				speakTimer = 0.01f;
				CancelInvoke("DisappearText");
				CancelInvoke("NextText");
				skipButton.SetActive(false);
				buttonBuffer = 0.25f;
			}
		}

		if(buttonBuffer > 0){
			buttonBuffer -= Time.deltaTime;
		}
	}

	void OnEnable(){
		CancelInvoke();
		iTween.Stop(gameObject, true);
		textProgress = 0;
		smallTextProgress = 0;
		phaseProgress = 0;

		speechText.GetComponent<EasyFontTextMesh>().Text = Strings.GetTutorialText(0);
		arabicFix.GetComponent<ArabicFix>().FixThisText(speechText);
		speechText.SetActive(false);

		speechBubbleSmall.SetActive(false);
		speechTextSmall.SetActive(false);

		jakeRoot.transform.localScale = Vector3.one*1.2f;
		jakeRoot.transform.localPosition = new Vector3(-3.5f,-0.4f,jakeRoot.transform.localPosition.z);
		iTween.ScaleFrom(jakeRoot, iTween.Hash("scale", Vector3.zero, "time", 0.1f));
		iTween.MoveFrom(jakeRoot, iTween.Hash("x", -4, "time", 0.5f));

		SpeechBubblePopup();
		Invoke("DisplayText", 0.5f);
		// 0.5 s until DisplayText plus 5 s of reading; this first expiry calls NextText, keeping
		// the big bubble open for a second line.
		speakTimer = 5.5f;
		
		lastSpeechBubble = false;

		player.GetComponent<PlayerMove>().SetJumpRestrictions(false);
		player.GetComponent<PlayerMove>().SetAttackRestrictions(false);

		portal.SetActive(false);

		// Captured before any alpha pulse runs, so ShowInput can restore this colour on either
		// glowy button before pulsing it.
		glowyButtonColor = glowyAttackButton.renderer.material.color;
		
		glowyAttackButton.SetActive(false);
		glowyJumpButton.SetActive(false);
		glowyTouchLeft.SetActive(false);
		glowyTouchRight.SetActive(false);
		glowyTouchAttack.SetActive(false);
		glowyTouchJump.SetActive(false);

		tiltGraphic.transform.localEulerAngles = new Vector3(0, 180, -20);
		// Rocks the tilt graphic between z -20 and 20 every half second, ping-pong, while it stays
		// hidden until phase 0 needs it.
		iTween.RotateTo(tiltGraphic, iTween.Hash("z", 20, "time", 0.5f, "easetype", iTween.EaseType.easeInOutSine, "looptype", iTween.LoopType.pingPong));
		tiltGraphic.SetActive(false);

		dialogTri.SetActive(false);
		dialogTri.transform.localPosition = new Vector3(dialogTri.transform.localPosition.x, 0.145f, dialogTri.transform.localPosition.z);
		iTween.MoveTo(dialogTri, iTween.Hash("y", 0.125f, "time", 0.5f, "easetype", iTween.EaseType.easeInOutSine, "looptype", iTween.LoopType.pingPong, "islocal", true));
	}

	void OnDisable(){
		if(gameObject){
			tutorialInstructions.SetActive(false);
		}
	}

	private void SpeechBubblePopup(){
		speechBubble.SetActive(true);
		speechBubble.transform.localScale = Vector3.zero;
		iTween.ScaleTo(speechBubble, iTween.Hash("scale", Vector3.one*7f, "time", 0.5f, "easetype", iTween.EaseType.easeOutBack));
	}

	private void DisplayText(){
		speechText.SetActive(true);
		dialogTri.SetActive(true);

		skipButton.SetActive(true);
		buttonBuffer = 0.25f;

		JakeSpeak();
	}

	private void NextText(){
		textProgress += 1;
		// Skips the line meant for the other control type: controlType 0 gets 1, 3, 5 and
		// controlType 1 gets 2, 4, 6, and both skip 7 to reach 8; with controlType 0 the lines run
		// 0, 1, 3, 5, 8, 9.
		if(textProgress == 1 && Globals.controlType == 1){
			textProgress += 1;
		}else if(textProgress == 2 && Globals.controlType == 0){
			textProgress += 1;
		}else if(textProgress == 3 && Globals.controlType == 1){
			textProgress += 1;
		}else if(textProgress == 4 && Globals.controlType == 0){
			textProgress += 1;
		}else if(textProgress == 5 && Globals.controlType == 1){
			textProgress += 1;
		}else if(textProgress == 6 && Globals.controlType == 0){
			textProgress += 1;
		}
		
		if(textProgress == 7){
			textProgress+=1;
		}

		speechText.SetActive(true);
		dialogTri.SetActive(true);

		speechText.GetComponent<EasyFontTextMesh>().Text = Strings.GetTutorialText(textProgress);
		arabicFix.GetComponent<ArabicFix>().FixThisText(speechText);

		JakeSpeak();

		ShowInput();
		
		skipButton.SetActive(true);
		buttonBuffer = 0.25f;

		// From here speakTimer expiry calls DisappearText, which starts the shrink chain:
		// DisappearText, ShrinkJake and PopupSmallBubble each queue the next step 0.5 s later,
		// ending in DisplaySmallText.
		lastSpeechBubble = true;
		speakTimer = 5;
	}

	private void JakeSpeak(){
		// Clip names count from 1, e.g. textProgress 3 loads Jake_IntroTut_4.
		string voiceString = "voice/jake/Jake_IntroTut_"+(textProgress+1).ToString();
		jakeVoice.audio.clip = (AudioClip)Resources.Load(voiceString, typeof(AudioClip));
		jakeVoice.audio.Play();
	}

	private void JakeSpeakSmallHint(){
		string voiceString = "voice/jake/Jake_ShortTut_0"+(smallTextProgress+1).ToString();
		jakeVoice.audio.clip = (AudioClip)Resources.Load(voiceString, typeof(AudioClip));
		jakeVoice.audio.Play();

		// Under controlType 0 index 1 is skipped, so Finn's line, 2 s later, follows only the
		// other control type's first hint.
		if(smallTextProgress == 1){
			Invoke("FinnSpeak", 2);
		}
	}

	private void FinnSpeak(){
		finnVoice.GetComponent<FinnVoice>().WorkoutTime();
	}

	private void DisappearText(){
		skipButton.SetActive(false);
		speechText.SetActive(false);
		dialogTri.SetActive(false);
		iTween.ScaleTo(speechBubble, iTween.Hash("scale", Vector3.zero, "time", 0.5f, "easetype", iTween.EaseType.easeInBack));
		Invoke("ShrinkJake", 0.5f);
	}

	private void ShrinkJake(){
		iTween.ScaleTo(jakeRoot, iTween.Hash("scale", Vector3.one*0.5f, "time", 0.5f, "easetype", iTween.EaseType.easeInOutSine));
		iTween.MoveTo(jakeRoot, iTween.Hash("x", -3.75f, "y", 1.6f, "time", 0.5f, "easetype", iTween.EaseType.easeInOutSine, "islocal", true));

		Invoke("PopupSmallBubble", 0.5f);
	}

	private void PopupSmallBubble(){
		speechBubbleSmall.transform.localScale = Vector3.zero;
		speechBubbleSmall.SetActive(true);
		iTween.ScaleTo(speechBubbleSmall, iTween.Hash("scale", smallSpeechBubbleFinalScale, "time", 0.5f, "easetype", iTween.EaseType.easeOutBack));

		Invoke("DisplaySmallText", 0.5f);

		ground.GetComponent<SpawnBaddies>().SetActivePool();
		ground.GetComponent<SpawnBaddies>().SetObstacleRestrictions(phaseProgress);

		// Phase 3 never reaches here because ZoomOnTT moves it to 4 first; phases 0 to 2 open the
		// matching checklist and set Globals.tutorialTriggers to 1 to 3.
		if(phaseProgress == 4){
			//put the time totem on the ground
			timeTotem.transform.parent.parent = ground.transform;
		}else if(phaseProgress < 3){

			guiJunk.GetComponent<GUIManager>().ShowTutorialInstructions();
			tutorialInstructions.GetComponent<TutorialInstructions>().Init(phaseProgress);

			Globals.tutorialTriggers = phaseProgress+1;
		}
	}

	/// <summary>
	/// Starts the prompt for the phase: 0 movement, 1 jump, 2 attack, unlocking jump or attack on
	/// the player. controlType 0 uses this object's tilt graphic and glowy buttons; any other value
	/// hands the prompt to GUIManager.
	/// </summary>
	private void ShowInput(){
		if(phaseProgress == 0){
			if(Globals.controlType == 0){
				//show the tilt graphic
				tiltGraphic.SetActive(true);
			}else{
				guiJunk.GetComponent<GUIManager>().BringAttentionToMoveArrows();
			}

		}else if(phaseProgress == 1){
			player.GetComponent<PlayerMove>().SetJumpRestrictions(true);

			if(Globals.controlType == 0){
				//flash the jump button
				glowyJumpButton.SetActive(true);
				// Resetting to the captured colour first makes each pulse start from the original
				// colour before fading alpha toward 0.5.
				glowyJumpButton.renderer.material.color = glowyButtonColor;
				iTween.ColorTo(glowyJumpButton, iTween.Hash("a", 0.5f, "time", 0.5f, "easetype", iTween.EaseType.easeInOutSine, "looptype", iTween.LoopType.pingPong));
				
			}else{
				guiJunk.GetComponent<GUIManager>().BringAttentionToJumpButton();
			}

		}else if(phaseProgress == 2){
			player.GetComponent<PlayerMove>().SetAttackRestrictions(true);
			tutorialObstaclePool.GetComponent<ObstaclePool>().SetLargeObstacleBuffer();

			if(Globals.controlType == 0){
				//flash the punch button
				glowyAttackButton.SetActive(true);
				glowyAttackButton.renderer.material.color = glowyButtonColor;
				iTween.ColorTo(glowyAttackButton, iTween.Hash("a", 0.5f, "time", 0.5f, "easetype", iTween.EaseType.easeInOutSine, "looptype", iTween.LoopType.pingPong));
			}else{
				guiJunk.GetComponent<GUIManager>().BringAttentionToPunchButton();
			}
		}
	}

	private void DisplaySmallText(){
		// Skips the hint for the other control type: controlType 0 shows 0, 2, 4, 7 and
		// controlType 1 shows 1, 3, 5, 7; index 6 is always skipped.
		if(smallTextProgress == 0 && Globals.controlType == 1){
			smallTextProgress+=1;
		}else if(smallTextProgress == 1 && Globals.controlType == 0){
			smallTextProgress+=1;
		}else if(smallTextProgress == 2 && Globals.controlType == 1){
			smallTextProgress+=1;
		}else if(smallTextProgress == 3 && Globals.controlType == 0){
			smallTextProgress+=1;
		}else if(smallTextProgress == 4 && Globals.controlType == 1){
			smallTextProgress+=1;
		}else if(smallTextProgress == 5 && Globals.controlType == 0){
			smallTextProgress+=1;
		}

		if(smallTextProgress == 6){
			smallTextProgress+=1;
		}

		speechTextSmall.SetActive(true);
		speechTextSmall.GetComponent<EasyFontTextMesh>().Text = Strings.GetShortTutorialText(smallTextProgress);
		arabicFix.GetComponent<ArabicFix>().FixThisText(speechTextSmall);

		JakeSpeakSmallHint();
		// Both counters move past what was just shown, so NextPhase sees phaseProgress one above
		// the phase being practised.
		smallTextProgress+=1;

		phaseProgress+=1;
	}

	private void DisappearSmallText(){
		speechTextSmall.SetActive(false);
		iTween.ScaleTo(speechBubbleSmall, iTween.Hash("scale", Vector3.zero, "time", 0.5f, "easetype", iTween.EaseType.easeInBack));
	}

	/// <summary>
	/// Ends a phase, whether called by TutorialSegmentCompleted, by ZoomOnTT's delayed invoke or
	/// from outside; since phaseProgress is one past the phase practised, 1 clears movement
	/// prompts, 2 jump prompts and 3 attack prompts.
	/// </summary>
	public void NextPhase(){
		DisappearSmallText();

		if(phaseProgress == 1){
			tiltGraphic.SetActive(false);
			glowyTouchLeft.SetActive(false);
			glowyTouchRight.SetActive(false);
		}else if(phaseProgress == 2){
			glowyJumpButton.SetActive(false);
			glowyTouchJump.SetActive(false);
		}else if(phaseProgress == 3){
			glowyAttackButton.SetActive(false);
			glowyTouchAttack.SetActive(false);
		}

		if(Globals.controlType == 1){
			guiJunk.GetComponent<GUIManager>().RestoreButtonScaling();
		}

		// After attack (3) it waits 1.5 s and zooms on the time totem; after the zoom (4) it
		// releases the player and ground and continues with Jake's next line, as every other phase
		// does.
		if(phaseProgress < 3 || phaseProgress > 4){
			PrepJakeBigText();
		}else if(phaseProgress == 3){
			Invoke("ZoomOnTT", 1.5f);
		}else if(phaseProgress == 4){
			player.GetComponent<PlayerMove>().UnsetCinematicState();
			ground.GetComponent<GroundRotate>().UnpauseRotation();
			PrepJakeBigText();
		}

		if(tutorialInstructions.activeSelf){
			guiJunk.GetComponent<GUIManager>().HideTutorialInstructions();
		}
	}

	private void PrepJakeBigText(){
		iTween.ScaleTo(jakeRoot, iTween.Hash("scale", Vector3.one*1.2f, "time", 0.5f, "easetype", iTween.EaseType.easeInOutSine));
		iTween.MoveTo(jakeRoot, iTween.Hash("x", -3.5f, "y", -0.4f, "time", 0.5f, "easetype", iTween.EaseType.easeInOutSine, "islocal", true));

		Invoke("SpeechBubblePopup", 0.5f);
		Invoke("NextText", 1f);
	}

	public void GoAway(){
		guiJunk.GetComponent<GUIManager>().RestoreButtonPositionsAfterIntro();
		gameObject.SetActive(false);
	}

	public void TutorialProgress(){
		// Adds one check; once the segment's target count is reached, enemies are cleared and the
		// next phase begins.
		bool isCompleted = tutorialInstructions.GetComponent<TutorialInstructions>().AddCheckmark();
		if(isCompleted){
			TutorialSegmentCompleted();
		}
	}

	private void TutorialSegmentCompleted(){
		EventRouter.Publish(Globals.eventTypes.CLEARALLENEMIES, this);
		guiJunk.GetComponent<GUIManager>().HideTutorialInstructions();
		
		NextPhase();
	}

	/// <summary>
	/// Puts the player in cinematic state and pauses the ground while the camera shows the totem,
	/// moves phaseProgress from 3 to 4 and calls NextPhase 3.75 s later.
	/// </summary>
	private void ZoomOnTT(){
		Camera.main.GetComponent<CameraManager>().ZoomOnTimeTotem();
		player.GetComponent<PlayerMove>().SetCinematicState(false);
		ground.GetComponent<GroundRotate>().PauseRotation();

		timeTotem.SetActive(true);

		phaseProgress += 1;

		Invoke("NextPhase", 3.75f);
		Globals.tutorialTriggers = 0;
		timeTotem.GetComponent<TimeTotem>().PlayVoiceClip(0);
	}
}
