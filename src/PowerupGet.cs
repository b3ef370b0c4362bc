/*
 * Runs the chest power-up choice screen. OnEnable resets positions and fills three buttons with
 * random uncollected power-ups through PrepValidPowerups. It then staggers header, chest, buttons
 * and description in with Invoke, and the description tween's completion enables clicking. A first
 * click on a button previews it; a second click on the same button spins and poofs it, grants the
 * power-up through PlayerMove and shrinks the rest. ThingsGoAway then slides everything out and
 * either activates the quest generator or, if NotEndOfQuest was called, restores the HUD and
 * player.
 */
using UnityEngine;

public class PowerupGet : MonoBehaviour {
	
	public GameObject chestIcon;
	public GameObject guiJunk;
	public GameObject headerTxt;
	public GameObject descriptionTxt;
	
	public GameObject cam;
	
	public GameObject poof;
	
	public GameObject questGenerator;
	public GameObject chest;
	public GameObject player;
	
	public GameObject powerupGrafxRoot;
	
	public GameObject chooseGoose;
	
	public GameObject ground;
	
	public GameObject arabicFixer;
	
	/// <summary>
	/// powerups are the button slots filled at indices 0 to 2, powerupGrafxs the pool of models
	/// indexed by power-up number, and powerupNames the per-slot labels.
	/// </summary>
	public GameObject[] powerups;
	public GameObject[] powerupGrafxs;
	public GameObject[] powerupNames;
	
	private GameObject descriptionRoot;
	private GameObject selectedPowerup;
	
	/// <summary>
	/// Power-up number shown on each of the three slots; -1 marks a slot not yet filled.
	/// </summary>
	private int[] activePowerups;
	
	/// <summary>
	/// buttonRef is the next slot ShowButton reveals and is reset to 0 before the three staggered
	/// calls.
	/// </summary>
	private int buttonRef;
	private int selectedPowerIndex;
	
	private bool enableClicking;
	/// <summary>
	/// Set by NotEndOfQuest; decides whether ThingsGoAway returns to the game or links to the quest
	/// generator.
	/// </summary>
	private bool chooseGoosed;
	
	private Vector3 chestOriginalPos;
	private Vector3 chest3DOriginalPos;
	private Vector3 headerOriginalPos;
	private Vector3 descriptionRootOriginalPos; 
	void Awake () {
		activePowerups = new int[3];
		descriptionRoot = descriptionTxt.transform.parent.gameObject;
		
		chest3DOriginalPos = chest.transform.parent.localPosition;
		headerOriginalPos = headerTxt.transform.localPosition;
		descriptionRootOriginalPos = descriptionRoot.transform.localPosition;
	}
	
	void Update () {
		// Clicks are ignored until the description has slid in, and while time is paused.
		if(enableClicking && Input.GetMouseButtonDown(0) && Time.timeScale > 0) {
			Ray screenRay = cam.camera.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			
			if(Physics.Raycast(screenRay, out hit, 50)) {
				if(hit.collider.gameObject.CompareTag("Button")) {
					// Two-step selection: clicking a button other than the current preview
					// previews it, while clicking the already previewed button confirms and locks
					// out further clicks.
					if(hit.collider.gameObject != selectedPowerup) {
						selectedPowerup = hit.collider.gameObject;
						// The collider's parent is the slot object that AnimateButton and
						// SelectionCompleted compare against powerups.
						AnimateButton(hit.collider.transform.parent.gameObject);
					}
					else {
						enableClicking = false;
						SelectionCompleted(hit.collider.transform.parent.gameObject);
					}
				}
			}
		}
		questGenerator.SetActive(false);
	}
	
	void OnEnable () {
		selectedPowerup = null;
		chooseGoosed = false;
		
		descriptionTxt.GetComponent<EasyFontTextMesh>().RefreshMeshEditor();
		// Description 0 is shown before any button is previewed, while slot descriptions use
		// power-up number plus one.
		descriptionTxt.GetComponent<EasyFontTextMesh>().Text = Strings.GetPowerupDescription(0);
		
		if(Globals.language == Globals.languages.ARABIC) {
			arabicFixer.GetComponent<ArabicFix>().FixThisText(descriptionTxt);
		}
		
		guiJunk.GetComponent<GUIManager>().UpgradeTreasureMeter();
		// Positions go back to the values captured in Awake because the previous run's MoveBy
		// tweens left them offset.
		chest.transform.parent.localPosition = chest3DOriginalPos;
		headerTxt.transform.localPosition = headerOriginalPos;
		descriptionRoot.transform.localPosition = descriptionRootOriginalPos;
		
		for(int i=0; i<powerups.Length; i++) {
			powerups[i].SetActive(true);
			powerups[i].transform.localEulerAngles = Vector3.zero;
			powerups[i].transform.localScale = Vector3.zero;
			// Each button starts collapsed below the centre; ShowButton later moves it up and
			// scales it to full size.
			powerups[i].transform.localPosition = new Vector3(0, -1.5f, 1);
			TweenButtonRestore(powerups[i]);
		}
		
		guiJunk.GetComponent<GUIManager>().HideHUD(false);
		
		// Captured before the icon flies over, so that ThingsGoAway can slide it relative to where
		// it started.
		chestOriginalPos = chestIcon.transform.localPosition;
		if(!Globals.noTreasureMeter) {
			iTween.Stop(chestIcon);
			iTween.MoveTo(chestIcon, iTween.Hash("islocal", false, "x", -2.75f, "y", 1002.482f, "easetype", iTween.EaseType.easeInQuad, "time", 1));
		}
		PrepValidPowerups();
		buttonRef = 0;
		// Timeline from enable: header at 0.5 s, chest at 1 s, buttons at 2, 2.25 and 2.5 s, and
		// description at 2.75 s, whose 0.25 s tween enables clicking at about 3 s.
		Invoke("ShowHeader", 0.5f);
		Invoke("ShowChest", 1);
		Invoke("ShowButton", 2);
		Invoke("ShowButton", 2.25f);
		Invoke("ShowButton", 2.5f);
		Invoke("ShowDescription", 2.75f);
		
		buttonRef = 0;
	}
	
	void ShowHeader () {
		iTween.MoveBy(headerTxt, iTween.Hash("y", -1, "time", 0.5f, "easetype", iTween.EaseType.easeOutSine));
	}
	
	void ShowChest () {
		iTween.MoveBy(chest.transform.parent.gameObject, iTween.Hash("y", 10, "time", 1, "easetype", iTween.EaseType.easeOutBack, "space", Space.World));
		chest.animation.Play("Open");
		EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.powerupspin, Camera.main.transform.position, null));
		
		Invoke("ChestOpenSFX", 1);
	}
	
	void ChestOpenSFX () {
		EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.chestopen, Camera.main.transform.position, null));
	}
	void ShowButton () {
		// Slots 0, 1 and 2 land at x = -2.5, 0 and 2.5, and buttonRef counts up each call so the
		// three Invokes reveal the slots in order.
		iTween.MoveTo(powerups[buttonRef], iTween.Hash("x", (buttonRef - 1) * 2.5f, "y", 0, "islocal", true, "time", 0.5f, "easetype", iTween.EaseType.easeOutSine));
		iTween.ScaleTo(powerups[buttonRef], iTween.Hash("scale", Vector3.one, "time", 0.5f, "easetype", iTween.EaseType.easeOutSine));
		buttonRef++;
	}
	
	void ShowDescription () {
		// The oncomplete is routed back to this object so that clicking is enabled only once the
		// description is in place.
		iTween.MoveBy(descriptionRoot, iTween.Hash("y", 2, "time", 0.25f, "easetype", iTween.EaseType.easeOutSine, "oncomplete", "EnableClicking", "oncompletetarget", gameObject));
	}
	
	void EnableClicking () {
		enableClicking = true;
	}
	
	void AnimateButton (GameObject button) {
		for(int i=0; i<powerups.Length; i++) {
			if(powerups[i] == button) {
				iTween.Stop(powerups[i]);
				TweenButtonIn(powerups[i]);
				// Offset by one because description 0 is the text shown in OnEnable; for example,
				// power-up 4 in this slot shows description 5.
				descriptionTxt.GetComponent<EasyFontTextMesh>().Text = Strings.GetPowerupDescription(activePowerups[i] + 1);
				if(Globals.language != Globals.languages.ENGLISH) {
					descriptionTxt.GetComponent<MultilineText>().SetMultiline();
				}
				if(Globals.language == Globals.languages.ARABIC) {
					arabicFixer.GetComponent<ArabicFix>().FixThisText(descriptionTxt);
				}
				
				EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.punchCreature2, Camera.main.transform.position, null));
			}
			else {
				TweenButtonRestore(powerups[i]);
			}
		}
	}
	
	/// <summary>
	/// The previewed button bobs forever, because TweenButtonIn and TweenButtonOut each name the
	/// other as oncomplete and pass the button along as the parameter.
	/// </summary>
	void TweenButtonIn (GameObject button) {
		iTween.MoveTo(button, iTween.Hash("z", 0, "islocal", true, "easetype", iTween.EaseType.easeInOutSine, "time", 0.3f, "oncompletetarget", gameObject, "oncompleteparams", button, 
					"oncomplete", "TweenButtonOut"));
	}
	
	void TweenButtonOut (GameObject button) {
		iTween.MoveTo(button, iTween.Hash("z", 0.5f, "islocal", true, "easetype", iTween.EaseType.easeInOutSine, "time", 0.3f, "oncompletetarget", gameObject, "oncompleteparams", button, 
					"oncomplete", "TweenButtonIn"));
	}
	
	void TweenButtonRestore (GameObject button) {
		// Stopping first breaks the In/Out chain, which would otherwise keep running after this
		// move.
		iTween.Stop(button);
		iTween.MoveTo(button, iTween.Hash("z", 1, "islocal", true, "easetype", iTween.EaseType.easeInOutSine, "time", 0.3f));
	}
	
	void SelectionCompleted (GameObject button) {
		for(int i=0; i<powerups.Length; i++) {
			if(powerups[i] == button) {
				iTween.Stop(powerups[i]);
				ButtonSpinny(powerups[i]);
				// The power-up number is saved because ButtonPoof, which grants it, receives only
				// the button.
				selectedPowerIndex = activePowerups[i];
				
				EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.punchCreature4, Camera.main.transform.position, null));
				EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.fwCastSpell, Camera.main.transform.position, null));
			}
			else {
				ButtonDisapper(powerups[i]);
			}
		}
	}
	
	void ChestGoAway () {
		iTween.MoveBy(chest.transform.parent.gameObject, iTween.Hash("y", -10, "time", 1, "easetype", iTween.EaseType.easeInBack, "space", Space.World));
		chest.animation.Play("Close");
	}
	
	void ButtonSpinny (GameObject button) {
		// RotateBy amounts are full turns, so the button spins eight times in 1.5 s before
		// ButtonPoof runs.
		iTween.RotateBy(button, iTween.Hash("y", -8, "time", 1.5f, "easetype", iTween.EaseType.easeInQuad, "oncompletetarget", gameObject, "oncomplete", "ButtonPoof", "oncompleteparams", button));
	}
	
	void ButtonPoof (GameObject button) {
		poof.transform.position = button.transform.position;
		poof.particleSystem.Play();
		button.SetActive(false);
		// ThingsGoAway runs one second after the poof.
		Invoke("ThingsGoAway", 1);
		player.GetComponent<PlayerMove>().EnablePowerup(selectedPowerIndex);
		EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.particlePoof, Camera.main.transform.position, null));
	}
	
	void ButtonDisapper(GameObject button) {
		iTween.ScaleTo(button, iTween.Hash("scale", Vector3.zero, "time", 2, "easetype", iTween.EaseType.easeOutSine));
	}
	
	void ThingsGoAway () {
		iTween.MoveBy(headerTxt, iTween.Hash("y", 1, "time", 0.5f, "easetype", iTween.EaseType.easeInSine));
		iTween.MoveBy(descriptionRoot, iTween.Hash("y", -2, "time", 0.5f, "easetype", iTween.EaseType.easeOutSine));
		if(!Globals.noTreasureMeter) {
			// Slides the icon 3 units left of its position from OnEnable; RestoreChestIcon then
			// runs at 0.52 s, just after this 0.5 s tween ends.
			iTween.MoveTo(chestIcon, iTween.Hash("islocal", true, "position", (chestOriginalPos + (Vector3.right * -3f)), "easetype", iTween.EaseType.easeInSine, "time", 0.5f));
		}
		ChestGoAway();
		Invoke("RestoreChestIcon", 0.52f);
		Globals.monsterMoveScalar = 1f;
		if(!chooseGoosed) {
			Invoke("LinkToQuestGenerator", 1);
		}
		else {
			Invoke("RestoreGame", 1);
		}
	}
	
	void LinkToQuestGenerator () {
		questGenerator.SetActive(true);
		gameObject.SetActive(false);
	}
	
	void RestoreChestIcon () {
		guiJunk.GetComponent<GUIManager>().RestoreChestIcon();
	}
	
	void RestoreGame () {
		guiJunk.GetComponent<GUIManager>().ShowHUD();
		chooseGoose.SetActive(false);
		EventRouter.Publish(Globals.eventTypes.ENABLEQUESTHUD, this);
		EventRouter.Publish(Globals.eventTypes.FRIENDATTACKFINISHED, this);
		player.GetComponent<PlayerMove>().RestoreFromCinematic(true);
		gameObject.SetActive(false);
	}
	
	void PrepValidPowerups () {
		for(int i=0; i<powerupGrafxs.Length; i++) {
			// Every model is reparented under the shared root and hidden, so that models placed on
			// buttons last time do not linger before three are reassigned.
			powerupGrafxs[i].transform.parent = powerupGrafxRoot.transform;
			powerupGrafxs[i].transform.localPosition = Vector3.zero;
			powerupGrafxs[i].SetActive(false);
		}
		
		// Slots are cleared before being refilled in order 0, 1, 2, since each slot's duplicate
		// check reads only the slots before it.
		activePowerups[0] = -1;
		activePowerups[1] = -1;
		activePowerups[2] = -1;
		
		SetPowerupData(0);
		SetPowerupData(1);
		SetPowerupData(2);
	}
	
	/// <summary>
	/// Picks a random power-up the player has not collected, not already in an earlier slot, and,
	/// in single-health mode, not a health power-up (EnablePowerup 5, 6, 7 or 13). Each clash
	/// retries through recursion. If every entry is collected, the while loop never ends.
	/// </summary>
	void SetPowerupData (int index) {
		int randomIndex = -1;
		// With restrictPowerups set, slot index takes Globals.powerups[index] directly, skipping
		// the random, collected, duplicate and health checks.
		if(!Globals.restrictPowerups) {
			bool isValid = true;
			while(isValid) {
				randomIndex = Random.Range(0, powerupGrafxs.Length);
				// Drawing repeats while the pick is already collected, so isValid here is true for
				// a rejected pick.
				isValid = player.GetComponent<PlayerMove>().collectedPowerups[randomIndex];
			}
			
			for(int i=0; i<index; i++) {
				if(randomIndex == activePowerups[i]) {
					SetPowerupData(index);
					return;
				}
			}
			
			if(Globals.singleHealth) {
				if(randomIndex == 5 || randomIndex == 6 || randomIndex == 7 || randomIndex == 13) {
					SetPowerupData(index);
					return;
				}
			}
		}
		else {
			randomIndex = Globals.powerups[index];
		}
		
		activePowerups[index] = randomIndex;
		// Parenting the model to the slot button makes it follow the button's move, scale and spin
		// tweens.
		powerupGrafxs[randomIndex].transform.parent = powerups[index].transform;
		powerupGrafxs[randomIndex].transform.localPosition = Vector3.zero;
		
		powerupGrafxs[randomIndex].transform.localScale = Vector3.one;
		powerupGrafxs[randomIndex].SetActive(true);
		
		// Names also use power-up number plus one; power-up 0 shows name 1.
		powerupNames[index].GetComponent<EasyFontTextMesh>().Text = Strings.GetPowerupName(randomIndex + 1);
		if(Globals.language == Globals.languages.ARABIC) {
			arabicFixer.GetComponent<ArabicFix>().FixThisText(powerupNames[index]);
		}
	}
	
	public void NotEndOfQuest () {
		chooseGoosed = true;
	}
}
