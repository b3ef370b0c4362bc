/*
 * Drives a level-select map by moving this camera across a row of portals and rotating a set of
 * tubes, with one row of portals per difficulty tier plus a separate mashup spot. Input from arrow
 * keys, taps on arrow colliders and swipes is turned into a move in Update, and MoveToNewPos
 * clamps the target, starts the camera and tube tweens, and hides the old details. While a move
 * runs, control is turned off; it comes back through a delayed RestoreControl, and
 * DisplayPortalDetails and ShowInsidePortal fill in the new selection. SetLevelVariables turns the
 * current selection into Globals settings for the level to be played. ShowMashupUnlock is a
 * coroutine that breaks one mashup padlock and then hands control back.
 */
using UnityEngine;
using System.Collections;

public class TripleHelixMap : MonoBehaviour {
	public GameObject tubesRoot, arrowLeft, arrowRight, arrowTop, arrowBottom, bgBack, difficultyTxt, topArrowTxt, bottomArrowTxt,
					  levelDetailsRoot, goButton, goButtonGrafx, levelHeaderTxt, levelDescriptionTxt, levelShardCountTxt, levelDescriptionColorBacker, levelDescriptionShardIcon,
					  levelDescriptionClearedTxt, juiceCam, guiCam, mapRoot, voice,
					  mashupIcon, fadeManager, quitButtonsRoot, levelBestTxt, levelBestCountTxt, mashupUnlockParticle, cheevos, earthquakeSFX, arabicFixer;
	public GameObject[] tubes, normalShards, hardShards, crazyShards, normalPortals, hardPortals, crazyPortals,
					    normalBackers, hardBackers, crazyBackers, environmentsOutside, environmentsInside, levelText,
					    bossPreviews, bossIcons, mashupLockShards, mashupPadlocks;
	/// <summary>
	/// portalPos holds the camera's local x for each map position, and each rot array holds the
	/// tube rotation in degrees for each position of that tier; all are indexed by mapPosition.
	/// </summary>
	public float[] portalPos, normalRot, hardRot, crazyRot;
	/// <summary>
	/// Holds the rotation of the tier and position shown last, because the tubes are turned by a
	/// relative amount rather than to an absolute angle.
	/// </summary>
	float lastRotation;
	Vector2 fingerSlideStart;
	float zoomedZPos = -9f;
	/// <summary>
	/// mapPosition runs from 0 to 6: 0 is the intro (normal tier only), odd values are levels and
	/// even values above 0 are bosses. difficultySelection is 0 to 2 for the tiers and 3 for
	/// mashup.
	/// </summary>
	int mapPosition, difficultySelection, bgPreviewIndex = 0, insidePreviewIndex = 0, bossPreviewIndex = 0;
	/// <summary>
	/// Remember the selection before the current move, so HideInsidePortal can close the preview
	/// that is still open.
	/// </summary>
	int lastPosition = 0, lastDifficulty = 0;
	bool enableControl, disabledButtons, swiping, cancelMovement, mashupAvailable;
	Vector3 originalDetailsScale, originalGoButtonScale, originalCamPos;
	Color[] bgColors, fogColors, tubeColors;
	Color descriptionUnclearedColor, descriptionClearedColor;

	void Awake () {
	
		// Control starts on only if DoNotMove has not already set cancelMovement.
		if(!cancelMovement) {
			enableControl = true;
			disabledButtons = false;
		}
	
		voice.audio.volume = Globals.sfxVolume;
		if(!Globals.playVoices)
			voice.audio.volume = 0f;
		
		bgColors = new Color[4];
		fogColors = new Color[4];
		tubeColors = new Color[4];
		
		// The bg, fog and tube color arrays are indexed by difficultySelection, so each needs four
		// entries, one for each tier plus mashup.
		bgColors[0] = new Color(30/255f,176/255f,234/255f);
		bgColors[1] = new Color(237/255f,96/255f,32/255f);
		bgColors[2] = new Color(191/255f,34/255f,239/255f);
		bgColors[3] = new Color(158/255f,27/255f,13/255f);
		
		fogColors[0] = new Color(57/255f,255/255f,255/255f);
		fogColors[1] = new Color(255/255f,190/255f,69/255f);
		fogColors[2] = new Color(255/255f,69/255f,255/255f);
		fogColors[3] = new Color(210/255f,69/255f,69/255f);
		
		tubeColors[0] = new Color(30/255f,176/255f,234/255f);
		tubeColors[1] = new Color(234/255f,228/255f,30/255f);
		tubeColors[2] = new Color(191/255f,34/255f,239/255f);
		tubeColors[3] = new Color(191/255f,12/255f,12/255f);
		
		// Tints for the description backer; both keep alpha at 128/255 so the backer stays half
		// transparent.
		descriptionUnclearedColor = new Color(120/255f,9/255f,100/255f,128/255f);
		descriptionClearedColor = new Color(9/255f,120/255f,10/255f,128/255f);
		
		// sawMashupUnlock counts broken mashup locks from 0 to 3: each broken lock hides its shard
		// and padlock, and mashup is offered only once all three are broken.
		if(Globals.sawMashupUnlock < 3) {
			mashupIcon.SetActive(false);
			mashupAvailable = false;
		}
		
		if(Globals.sawMashupUnlock >= 1) {
			mashupLockShards[0].SetActive(false);
			mashupPadlocks[0].SetActive(false);
		}
		
		if(Globals.sawMashupUnlock >= 2) {
			mashupLockShards[1].SetActive(false);
			mashupPadlocks[1].SetActive(false);
		}
		
		if(Globals.sawMashupUnlock == 3) {
			mashupLockShards[2].SetActive(false);
			mashupPadlocks[2].SetActive(false);
			mashupAvailable = true;
		}
		
		// Seeds lastRotation with normal position 1 so the first relative rotation starts from a
		// known angle.
		lastRotation = normalRot[1];
		mapPosition = 1;
		// PickRecommendedPortal moves the selection to the furthest tier; the first MoveToNewPos,
		// run from OnEnable, then clamps it to what is unlocked.
		if(!cancelMovement)
			PickRecommendedPortal();
		
		// The camera's start position is kept so OnEnable can reset it after an earlier zoom or
		// move.
		originalCamPos = transform.localPosition;
		
		// Full scales are saved before both panels are shrunk to zero, because
		// DisplayPortalDetails grows them back to these values.
		originalDetailsScale = levelDetailsRoot.transform.localScale;
		originalGoButtonScale = goButton.transform.localScale;
		levelDetailsRoot.transform.localScale = Vector3.zero;
		goButton.transform.localScale = Vector3.zero;
		
		// On wider screens the go button is lowered and enlarged and both cameras get a field of
		// view of 45.
		if(Globals.aspectRatio > 1.4f) {
			goButtonGrafx.transform.localPosition = new Vector3(goButtonGrafx.transform.localPosition.x, goButtonGrafx.transform.localPosition.y - 0.7f, goButtonGrafx.transform.localPosition.z);
			camera.fieldOfView = 45;
			juiceCam.camera.fieldOfView = 45;
			
			originalGoButtonScale *= 1.2f;
		}
	}
	
	void OnEnable () {
		// Stops any zoom or move left over from the last time the map was shown before the camera
		// is reset.
		iTween.Stop(gameObject);
		transform.localPosition = originalCamPos;
		SetPortalData();
		ChangeColors();
		
		// Closes the preview of the selection still held in lastPosition and lastDifficulty before
		// the first move opens a new one.
		HideInsidePortal();
		
		// The first move is run by Invoke a moment later rather than inside OnEnable itself.
		Invoke("FirstMovement", 0.01f);
		
		foreach(GameObject go in mashupPadlocks) {
			iTween.Stop(go);
			// Each padlock starts tilted 20 degrees and rocks -2/18 of a turn (-40 degrees) in
			// ping-pong. The random period from 0.8 to 1.2 seconds, stored in delay, keeps the
			// padlocks out of step.
			go.transform.localEulerAngles = new Vector3(0, 0, 20);
			float delay = Random.Range(0.8f, 1.2f);
			iTween.RotateBy(go, iTween.Hash("z", -2/18f, "time", delay, "easetype", iTween.EaseType.easeInOutSine, "looptype", iTween.LoopType.pingPong));
		}
	}
	
	void PickRecommendedPortal() {
		// Position 6 is a ceiling that MoveToNewPos lowers to the tier's unlock progress. For
		// example, with unlockProgressNormal at 3, normal is chosen and the camera ends on
		// position 3.
		mapPosition = 6;
	
		// A tier with progress 7 or more counts as done, because mapPosition 6 is cleared only
		// when progress is above it. When all three tiers are done, the mashup spot is chosen.
		if(Globals.unlockProgressNormal < 7)
			difficultySelection = 0;
		else if(Globals.unlockProgressHard < 7)
			difficultySelection = 1;
		else if(Globals.unlockProgressCrazy < 7)
			difficultySelection = 2;
		else
			difficultySelection = 3;
	}
	
	void FirstMovement () {
		if(!cancelMovement)
			MoveToNewPos();
	}
	
	void Update () {
		if(enableControl) {
			
			// Only one direction is taken from the keys per frame; taps and swipes below may set
			// further flags.
			bool moveRight = false, moveLeft = false, moveDown = false, moveUp = false;
			
			if(Input.GetKeyDown(KeyCode.RightArrow)) {
				moveRight = true;
			} else if(Input.GetKeyDown(KeyCode.LeftArrow)) {
			
				moveLeft = true;
				
			} else if(Input.GetKeyDown(KeyCode.DownArrow)) {
			
				moveDown = true;
				
			} else if(Input.GetKeyDown(KeyCode.UpArrow)) {
			
				moveUp = true;
				
			}
			
			if(Input.GetMouseButtonDown(0)) {
				// Taps are matched by collider name against the four arrow objects seen through
				// guiCam, within 50 units.
				Ray ray = guiCam.camera.ScreenPointToRay(Input.mousePosition);
				RaycastHit hit;
				
				if (Physics.Raycast(ray, out hit, 50)) {
					if(hit.collider.name == "right")
						moveRight = true;
					else if(hit.collider.name == "left")
						moveLeft = true;
					else if(hit.collider.name == "top")
						moveUp = true;
					else if(hit.collider.name == "bottom")
						moveDown = true;
				}
			}
			
			// Any press also starts a possible swipe, stored as a fraction of the screen size so
			// the thresholds do not depend on resolution.
			if(Input.GetMouseButtonDown(0)) {
				swiping = true;
				fingerSlideStart = new Vector2(Input.mousePosition.x / Screen.width, Input.mousePosition.y / Screen.height);
			}
			
			if(Input.GetMouseButton(0) && swiping) {
				Vector2 fingerSlideCurrent = new Vector2(Input.mousePosition.x / Screen.width, Input.mousePosition.y / Screen.height);
				Vector2 fingerSlide = fingerSlideCurrent - fingerSlideStart;
				
				// Once the finger has moved more than 0.05 of the screen in total, the other
				// buttons are told to stop, so a drag does not also count as a press.
				if(!disabledButtons && Mathf.Abs(fingerSlide.x) + Mathf.Abs (fingerSlide.y) > 0.05f) {
					disabledButtons = true;
					EventRouter.Publish(Globals.eventTypes.DISABLEBUTTONS, this);
				}
				// Swiping left moves the map right, like dragging it. The horizontal threshold
				// grows with aspect ratio: at 1.5 it is 0.15 of the screen width. Vertical swipes
				// need 0.25 of the height.
				if(fingerSlide.x < (Globals.aspectRatio * -0.1f)) {
					moveRight = true;
					// Ending the swipe after one move means a single long drag never steps more
					// than once.
					FingerSlideStop();
				} else if(fingerSlide.x > (Globals.aspectRatio * 0.1f)) {
					moveLeft = true;
					FingerSlideStop();
				} else if(fingerSlide.y < -0.25f) {
					moveUp = true;
					FingerSlideStop();
				} else if(fingerSlide.y > 0.25f) {
					moveDown = true;
					FingerSlideStop();
				}
			}
			
			if(Input.GetMouseButtonUp(0))
				FingerSlideStop();
			
			// The early returns below leave Update at once, which does nothing more since the move
			// handling is the last step.
			if(moveRight && mapPosition < (portalPos.Length-1)) {
				if(mapPosition == 6)
					return;
				
				// Moving right stops at the tier's unlock progress, so the camera never goes past
				// the newest unlocked position. In mashup there is no horizontal movement.
				if(difficultySelection == 0 && mapPosition == Globals.unlockProgressNormal)
					return;
				if(difficultySelection == 1 && mapPosition == Globals.unlockProgressHard)
					return;
				if(difficultySelection == 2 && mapPosition == Globals.unlockProgressCrazy)
					return;
				if(difficultySelection == 3)
					return;
				
				mapPosition++;
				MoveToNewPos();
			
			} else if(moveLeft && mapPosition > 0) {
				// The hard and crazy tiers have no intro, so position 1 is their left end.
				if(difficultySelection > 0 && mapPosition == 1)
					return;
				if(difficultySelection == 3)
					return;
				
				mapPosition--;
				MoveToNewPos();
				
			} else if(moveDown) {
				if(difficultySelection == 3)
					return;
			
				// Going down skips any tier whose unlock progress is 0. For example, from normal
				// with hard locked, 0 becomes 1 and then 2, or 3 if crazy is locked too.
				difficultySelection++;
				
				if(Globals.unlockProgressHard == 0 && difficultySelection == 1)
					difficultySelection++;
				
				if(Globals.unlockProgressCrazy == 0 && difficultySelection == 2)
					difficultySelection++;
				
				// 9 is larger than any position, so MoveToNewPos clamps it to 6 and then to the
				// tier's progress, landing on the furthest unlocked spot.
				mapPosition = 9;
				MoveToNewPos();
			} else if(moveUp) {
				if(difficultySelection == 0)
					return;
			
				// Going up skips locked tiers in reverse order. Going up from crazy with hard
				// locked ends at normal (2 becomes 1 and then 0).
				difficultySelection--;
				
				if(Globals.unlockProgressCrazy == 0 && difficultySelection == 2)
					difficultySelection--;
				
				if(Globals.unlockProgressHard == 0 && difficultySelection == 1)
					difficultySelection--;
				
				// A result below 0 can only happen after the skips. It is reset to 0 and no move
				// is started.
				if(difficultySelection < 0)
					difficultySelection = 0;
				else {
					mapPosition = 9;
					MoveToNewPos();
				}
			}
		}
	}
	
	void MoveToNewPos () {
	
		// A tier out of range is clamped and the move is dropped, so no tween starts and control
		// is left as it was.
		if(difficultySelection < 0) {
			difficultySelection = 0;
			return;
		}
		if(difficultySelection > 3) {
			difficultySelection = 3;
			return;
		}
		
		enableControl = false;
		
		// Position 0 exists only on the normal tier, so other tiers are pushed to 1. With 1 as the
		// floor, the (mapPosition-1)/2 shard index used later is never negative.
		if(mapPosition == 0 && difficultySelection > 0)
			mapPosition++;
		if(mapPosition > 6)
			mapPosition = 6;
		
		// Pulls the position back to the tier's unlock progress, one step at a time.
		if(difficultySelection == 0) {
			while(mapPosition > Globals.unlockProgressNormal) 
				mapPosition--;
		}
		if(difficultySelection == 1) {
			while(mapPosition > Globals.unlockProgressHard)
				mapPosition--;
		}
		if(difficultySelection == 2) {
			while(mapPosition > Globals.unlockProgressCrazy)
				mapPosition--;
		}
		
		// Tiers slide the camera to the portal's x at y 0, while mashup drops it to y -20 at x 0.
		if(difficultySelection < 3)
			iTween.MoveTo(gameObject, iTween.Hash("x", portalPos[mapPosition], "y", 0, "time", 0.25f, "easetype", iTween.EaseType.easeOutQuad, "islocal", true));
		else
			iTween.MoveTo(gameObject, iTween.Hash("x", 0, "y", -20, "time", 0.25f, "easetype", iTween.EaseType.easeOutQuad, "islocal", true));
		
		if(mapPosition == 0)
			difficultySelection = 0;
		
		float targetRot = 0f;
		
		// Mashup leaves targetRot at 0, so the tubes turn back to the zero angle.
		if(difficultySelection == 0) {
			targetRot = normalRot[mapPosition];
			difficultyTxt.GetComponent<EasyFontTextMesh>().Text = Strings.GetMapMenu(1);
		} else if(difficultySelection == 1) {
			targetRot = hardRot[mapPosition];
			difficultyTxt.GetComponent<EasyFontTextMesh>().Text = Strings.GetMapMenu(2);
			difficultyTxt.SetActive(true);
		} else if(difficultySelection == 2) {
			targetRot = crazyRot[mapPosition];
			difficultyTxt.GetComponent<EasyFontTextMesh>().Text = Strings.GetMapMenu(3);
			difficultyTxt.SetActive(true);
		} else if(difficultySelection == 3) {
			difficultyTxt.SetActive(false);
		}
		
		// The Arabic fix runs after the text is set, because it works on the text already in
		// place.
		if(Globals.language == Globals.languages.ARABIC)
			arabicFixer.GetComponent<ArabicFix>().FixThisText(difficultyTxt);
		
		// iTween RotateBy takes revolutions, so the difference in degrees is divided by 360. Going
		// from 30 to 120 degrees gives 0.25, a quarter turn.
		float rotationDifference = ((targetRot - lastRotation)/360f);
		iTween.RotateBy(tubesRoot, iTween.Hash("x", rotationDifference, "time", 0.25f, "easetype", iTween.EaseType.easeOutQuad));
		
		ChangeColors();
		DisplayProperPortals();
		// HideInsidePortal still reads lastPosition and lastDifficulty here, so it must run before
		// they are updated at the end of this method.
		HidePortalDetails();
		HideInsidePortal();
		
		lastRotation = targetRot;
		
		// Details appear at 0.25 seconds, when the 0.25-second tweens finish, and input comes back
		// at 0.3 seconds. While cancelMovement is set, the move runs but control and details are
		// left for EnableMovement to restore.
		if(!cancelMovement) {
			Invoke("RestoreControl", 0.3f);
			Invoke("DisplayPortalDetails", 0.25f);
			
			ShowArrows();
		}
		
		lastPosition = mapPosition;
		lastDifficulty = difficultySelection;
	}
	
	void ChangeColors() {
		// The background fades over 0.25 seconds to match the move, while the fog changes at once.
		// The difficulty text uses the background color darkened to 80 percent, with the fog color
		// as its outline.
		iTween.ColorTo(bgBack, iTween.Hash("time", 0.25f, "easetype", iTween.EaseType.easeOutQuad, "color", bgColors[difficultySelection]));
		RenderSettings.fogColor = fogColors[difficultySelection];
		difficultyTxt.GetComponent<EasyFontTextMesh>().FontColorTop = bgColors[difficultySelection] * 0.8f;
		difficultyTxt.GetComponent<EasyFontTextMesh>().FontColorBottom = bgColors[difficultySelection] * 0.8f;
		difficultyTxt.GetComponent<EasyFontTextMesh>().OutlineColor = fogColors[difficultySelection];
	
		// Only the selected tier's tube is tinted and the rest are set to white. In mashup, index
		// 3 is tinted only if a fourth tube exists.
		for(int i = 0; i < tubes.Length; i++) {
			if(i == difficultySelection)
				tubes[i].renderer.material.color = tubeColors[i];
			else
				tubes[i].renderer.material.color = Color.white;
		}
	}
	
	void RestoreControl () {
		enableControl = true;
	}
	
	void SetPortalData () {
		// Fills the shard counts shown as collected/quota on every tier's portals. The hard and
		// crazy arrays are indexed with normalShards.Length, so they must be at least as long.
		for(int i = 0; i < normalShards.Length; i++) {
			normalShards[i].GetComponent<EasyFontTextMesh>().Text = Globals.timeShardsNormal[i].ToString()+"/"+Globals.timeShardQuotaNormal[i].ToString();
			hardShards[i].GetComponent<EasyFontTextMesh>().Text = Globals.timeShardsHard[i].ToString()+"/"+Globals.timeShardQuotaHard[i].ToString();
			crazyShards[i].GetComponent<EasyFontTextMesh>().Text = Globals.timeShardsCrazy[i].ToString()+"/"+Globals.timeShardQuotaCrazy[i].ToString();
		}
		
		// Locked tiers have their tube hidden; while hard is locked the difficulty text is hidden
		// too.
		if(Globals.unlockProgressHard == 0) {
			tubes[1].SetActive(false);
			difficultyTxt.SetActive(false);
		}
		
		if(Globals.unlockProgressCrazy == 0) {
			tubes[2].SetActive(false);
		}
		
		DisplayProperPortals();
	}
	
	void DisplayProperPortals () {
		// For the selected tier, portals up to its unlock progress are shown facing forward and
		// the rest are hidden, while both other tiers turn away. In mashup no branch matches and
		// the portals keep their state.
		for(int i = 0; i < normalPortals.Length; i++) {
			if(difficultySelection == 0) {
				if(Globals.unlockProgressNormal >= i) {
					normalPortals[i].SetActive(true);
					normalPortals[i].GetComponent<LookAt>().LookForward();
				} else
					normalPortals[i].SetActive(false);
				
				hardPortals[i].GetComponent<LookAt>().LookAway();
				crazyPortals[i].GetComponent<LookAt>().LookAway();
				
			} else if(difficultySelection == 1) {
				if(Globals.unlockProgressHard >= i) {
					hardPortals[i].SetActive(true);
					hardPortals[i].GetComponent<LookAt>().LookForward();
				} else
					hardPortals[i].SetActive(false);
				
				normalPortals[i].GetComponent<LookAt>().LookAway();
				crazyPortals[i].GetComponent<LookAt>().LookAway();
				
			} else if(difficultySelection == 2) {
				if(Globals.unlockProgressCrazy >= i) {
					crazyPortals[i].SetActive(true);
					crazyPortals[i].GetComponent<LookAt>().LookForward();
				} else
					crazyPortals[i].SetActive(false);
				
				normalPortals[i].GetComponent<LookAt>().LookAway();
				hardPortals[i].GetComponent<LookAt>().LookAway();
				
			}
		}
	}
	
	public void HidePortalDetails () {
		// Stops any grow tween still running, so the shrink is not overridden by a half-finished
		// appear.
		iTween.Stop(levelDetailsRoot);
		iTween.Stop(goButton);
	
		float delay = 0.2f;
		
		iTween.ScaleTo(levelDetailsRoot, iTween.Hash("scale", Vector3.zero, "time", delay, "easetype", iTween.EaseType.easeInBack));
		iTween.ScaleTo(goButton, iTween.Hash("scale", Vector3.zero, "time", delay, "easetype", iTween.EaseType.easeInBack));
	}
	
	void DisplayPortalDetails () {
		
		// The details panel stays shut on the mashup spot until mashup is unlocked.
		if(difficultySelection == 3 && !mashupAvailable)
			return;
		
		// The display is first set to the level defaults; the header branch below then hides or
		// changes parts for bosses, the intro and mashup.
		levelDescriptionColorBacker.SetActive(true);
		levelDescriptionColorBacker.renderer.material.color = descriptionUnclearedColor;
		
		levelDescriptionShardIcon.SetActive(true);
		levelShardCountTxt.SetActive(true);
		levelDescriptionClearedTxt.SetActive(false);
		levelBestTxt.SetActive(false);
		levelBestCountTxt.SetActive(false);
		
		int descriptionIndex = 0;
		bool levelCleared = false;
		
		// The description index is tier × 6 + position, so hard position 3 gives 9. Mashup uses
		// 21. The swap below then exchanges the entries for 4 and 6, 8 and 10, and 14 and 18.
		if(difficultySelection == 0) {
			descriptionIndex = mapPosition;
			
			if(mapPosition < Globals.unlockProgressNormal)
				levelCleared = true;
			
		} else if(difficultySelection == 1) {
			descriptionIndex = 6 + mapPosition;
			
			if(mapPosition < Globals.unlockProgressHard)
				levelCleared = true;
			
		} else if(difficultySelection == 2) {
			descriptionIndex = 12 + mapPosition;
			
			if(mapPosition < Globals.unlockProgressCrazy)
				levelCleared = true;
			
		} else if(difficultySelection == 3) {
			descriptionIndex = 21;
		}
		
		//messy swap
		if(descriptionIndex == 4)
			descriptionIndex = 6;
		else if(descriptionIndex == 6)
			descriptionIndex = 4;
		else if(descriptionIndex == 8)
			descriptionIndex = 10;
		else if(descriptionIndex == 10)
			descriptionIndex = 8;
		else if(descriptionIndex == 14)
			descriptionIndex = 18;
		else if(descriptionIndex == 18)
			descriptionIndex = 14;
	
		levelDescriptionTxt.GetComponent<TextMesh>().text = Strings.GetMapDescriptions(descriptionIndex);
		if(Globals.language != Globals.languages.ENGLISH)
			levelDescriptionTxt.GetComponent<MultilineText>().SetMultiline();
		
		if(Globals.language == Globals.languages.ARABIC)
			arabicFixer.GetComponent<ArabicFix>().FixThisText(levelDescriptionTxt);
		
		// The same index picks the voice clip, so text and narration always match; the clip's
		// volume was set in Awake.
		string desPath = "voice/mapdescription/portal" + descriptionIndex.ToString();
		voice.audio.clip = (AudioClip)Resources.Load(desPath, typeof(AudioClip));
		voice.audio.Play();
			
		if(difficultySelection < 3) {
			if(mapPosition == 0) {
				levelHeaderTxt.GetComponent<TextMesh>().text = Strings.GetMapMenu(6);
			} else if(mapPosition % 2 == 1) {
				// Levels and bosses share a number, (mapPosition+1)/2, so position 3 (level) and
				// position 4 (boss) both show 2.
				levelHeaderTxt.GetComponent<TextMesh>().text = Strings.GetMapMenu(0) + " " + ((mapPosition+1)/2).ToString();
				if(levelCleared)
					levelDescriptionColorBacker.renderer.material.color = descriptionClearedColor;
			} else {
				// Boss details hide the shard count. A cleared boss gets the green backer and the
				// cleared label, while an uncleared one has no backer.
				levelHeaderTxt.GetComponent<TextMesh>().text = Strings.GetMapMenu(11) + " " + ((mapPosition+1)/2).ToString();
				levelDescriptionShardIcon.SetActive(false);
				levelShardCountTxt.SetActive(false);
				if(levelCleared) {
					levelDescriptionColorBacker.renderer.material.color = descriptionClearedColor;
					levelDescriptionClearedTxt.SetActive(true);
				} else
					levelDescriptionColorBacker.SetActive(false);
			}	
		} else {
			levelHeaderTxt.GetComponent<TextMesh>().text = Strings.GetMapMenu(4);
			levelDescriptionShardIcon.SetActive(false);
			levelShardCountTxt.SetActive(false);
			levelBestTxt.SetActive(true);
			levelBestCountTxt.SetActive(true);
			// The mashup spot shows the best mashup score instead of a shard count.
			levelBestCountTxt.GetComponent<TextMesh>().text = Globals.mashupScore.ToString();
		}
		
		if(Globals.language == Globals.languages.ARABIC)
			arabicFixer.GetComponent<ArabicFix>().FixThisText(levelHeaderTxt);
		
		string countTxt = string.Empty;
		// The shard entry is (mapPosition-1)/2: positions 1 and 2 give 0, and 3 and 4 give 1. The
		// intro has no entry and leaves the text empty.
		if(difficultySelection == 0) {
			if(mapPosition == 0) {
				levelDescriptionColorBacker.SetActive(false);
				levelDescriptionShardIcon.SetActive(false);
			} else
				countTxt = Globals.timeShardsNormal[(mapPosition-1)/2].ToString() + "/" + Globals.timeShardQuotaNormal[(mapPosition-1)/2].ToString();
		} else if(difficultySelection == 1) {
			countTxt = Globals.timeShardsHard[(mapPosition-1)/2].ToString() + "/" + Globals.timeShardQuotaHard[(mapPosition-1)/2].ToString();
		} else if(difficultySelection == 2) {
			countTxt = Globals.timeShardsCrazy[(mapPosition-1)/2].ToString() + "/" + Globals.timeShardQuotaCrazy[(mapPosition-1)/2].ToString();
		} 
		
		levelShardCountTxt.GetComponent<TextMesh>().text = countTxt;
		 
		float scaleTime = 0.5f;
		
		// Grows both panels back to the scales saved in Awake, or the enlarged go button scale on
		// wide screens.
		iTween.ScaleTo(levelDetailsRoot, iTween.Hash("scale", originalDetailsScale, "time", scaleTime, "easetype", iTween.EaseType.easeOutBack));
		iTween.ScaleTo(goButton, iTween.Hash("scale", originalGoButtonScale, "time", scaleTime, "easetype", iTween.EaseType.easeOutBack));
		
		ShowInsidePortal();
	}
	
	public void ZoomIntoPortal (float zoomTime) {
		// Zooms the camera forward along z over the given time and writes the level settings for
		// the current selection. It also shuts map buttons and input so the choice cannot change
		// during the zoom.
		iTween.MoveTo(gameObject, iTween.Hash("z", zoomedZPos, "time", zoomTime, "easetype", iTween.EaseType.easeOutSine));
		SetLevelVariables(true);
		HidePortalDetails();
		mapRoot.GetComponent<MapscreenTrim>().DisableButtons();
		enableControl = false;
	}
	
	public void SetLevelVariables (bool determineLevelType) {
		// Every flag is reset first, so settings from a previously played level never carry over.
		Globals.forceBossBattle = false;
		Globals.restrictEnvironments = false;
		Globals.restrictMobileBosses = false;
		Globals.restrictPowerups = false;
		Globals.noTreasureMeter = false;
		Globals.disableCoinGeneration = false;
		Globals.allowShowdown = false;
		Globals.startWithPowerup = false;
		Globals.singleHealth = false;
		Globals.restrictChaseEnemies = false;
		Globals.playingPortal = 1;
		Globals.playingEndless = false;
		
		Globals.gameMode = Globals.gameModes.NOTHING;
		
		// lt is the level type (0 intro, 1 level, 2 boss, 3 mashup) and li is the level number
		// from 1 to 9; li stays 1 for the intro and mashup.
		int lt = 0, li = 1;
		
		if(determineLevelType) {
			if(difficultySelection == 0 && mapPosition == 0) {
				//intro
			} else if(difficultySelection < 3 && mapPosition % 2 == 1) {
				lt = 1;
				// The level number is (mapPosition+1)/2 plus three per tier: hard position 3 gives
				// 2 + 3 = 5.
				li = (mapPosition+1)/2 + difficultySelection * 3;
			} else if(difficultySelection < 3 && mapPosition % 2 == 0) {
				lt = 2;
				li = (mapPosition+1)/2 + difficultySelection * 3;
			} else if(difficultySelection == 3) {
				lt = 3;
			}
		} else { //endless mode return to levels
			// Without a new choice, the type and index stored by the last call are used again.
			lt = Globals.levelType;
			li = Globals.levelIndex;
		}
		
		if(lt == 0) { //intro
			Globals.noTreasureMeter = true;
			Globals.disableCoinGeneration = true;
			Globals.gameMode = Globals.gameModes.INTRO;
		
		} else if(lt == 1) { //portal
			Globals.playingPortal = li;
			Globals.restrictEnvironments = true;
			if(li == 1) {
				Globals.env1 = 0;
				Globals.env2 = 0;
				Globals.restrictMobileBosses = true;
				Globals.mboss1 = 0;
				Globals.mboss2 = 0;
				Globals.showdownBoss = 0;
				Globals.restrictChaseEnemies = true;
				Globals.chaseEnemies = new int[] {0,0,2,2};
				Globals.portalDifficulty = 0;
			} else if(li == 2) {
				Globals.env1 = 1;
				Globals.env2 = 1;
				Globals.restrictMobileBosses = true;
				Globals.mboss1 = 1;
				Globals.mboss2 = 1;
				Globals.showdownBoss = 1;
				Globals.restrictChaseEnemies = true;
				Globals.chaseEnemies = new int[] {5,5,3,3};
				Globals.portalDifficulty = 0;
			} else if(li == 3) {
				Globals.env1 = 2;
				Globals.env2 = 2;
				Globals.restrictMobileBosses = true;
				Globals.mboss1 = 2;
				Globals.mboss2 = 2;
				Globals.showdownBoss = 2;
				Globals.restrictChaseEnemies = true;
				Globals.chaseEnemies = new int[] {1,1,4,4};
				Globals.portalDifficulty = 0;
			} else if(li == 4) {
				Globals.env1 = 0;
				Globals.env2 = 1;
				Globals.restrictMobileBosses = true;
				Globals.mboss1 = 0;
				Globals.mboss2 = 1;
				Globals.showdownBoss = 2;
				Globals.restrictChaseEnemies = true;
				Globals.chaseEnemies = new int[] {0,1,2,3};
				Globals.portalDifficulty = 1;
			} else if(li == 5) {
				Globals.env1 = 1;
				Globals.env2 = 2;
				Globals.restrictMobileBosses = true;
				Globals.mboss1 = 0;
				Globals.mboss2 = 2;
				Globals.showdownBoss = 0;
				Globals.restrictChaseEnemies = true;
				Globals.chaseEnemies = new int[] {2,3,4,5};
				Globals.portalDifficulty = 1;
			} else if(li == 6) {
				Globals.env1 = 2;
				Globals.env2 = 0;
				Globals.restrictMobileBosses = true;
				Globals.mboss1 = 1;
				Globals.mboss2 = 2;
				Globals.showdownBoss = 1;
				Globals.restrictChaseEnemies = true;
				Globals.chaseEnemies = new int[] {0,1,4,5};
				Globals.portalDifficulty = 1;
			} else if(li == 7) {
				// Levels 7 to 9 set no mobile boss or chase enemy lists, so both restrict flags
				// stay false from the reset above.
				Globals.env1 = 0;
				Globals.env2 = 2;
				Globals.showdownBoss = 1;
				Globals.portalDifficulty = 2;
			} else if(li == 8) {
				Globals.env1 = 1;
				Globals.env2 = 0;
				Globals.showdownBoss = 2;
				Globals.portalDifficulty = 2;
			} else if(li == 9) {
				Globals.env1 = 2;
				Globals.env2 = 1;
				Globals.showdownBoss = 0;
				Globals.portalDifficulty = 2;
			}
		} else if(lt == 2) { //boss
			// Boss fights force the battle and switch off powerups, the treasure meter and coins;
			// nextWeapon is set per boss.
			Globals.playingPortal = li;
			Globals.forceBossBattle = true;
			Globals.restrictEnvironments = true;
			Globals.restrictPowerups = true;
			Globals.noTreasureMeter = true;
			Globals.disableCoinGeneration = true;
			
			if(li == 1) {
				Globals.showdownBoss = 0;
				Globals.env1 = 0;
				Globals.env2 = 0;
				Globals.nextWeapon = 0;
				Globals.portalDifficulty = 0;
			} else if(li == 2) {
				Globals.showdownBoss = 2;
				Globals.env1 = 1;
				Globals.env2 = 1;
				Globals.nextWeapon = 1;
				Globals.portalDifficulty = 0;
			} else if(li == 3) {
				Globals.showdownBoss = 1;
				Globals.env1 = 2;
				Globals.env2 = 2;
				Globals.nextWeapon = 2;
				Globals.portalDifficulty = 0;
			} else if(li == 4) {
				Globals.showdownBoss = 0;
				Globals.env1 = 0;
				Globals.env2 = 1;
				Globals.nextWeapon = 8;
				Globals.portalDifficulty = 1;
			} else if(li == 5) {
				Globals.showdownBoss = 2;
				Globals.env1 = 1;
				Globals.env2 = 2;
				Globals.nextWeapon = 4;
				Globals.portalDifficulty = 1;
			} else if(li == 6) {
				Globals.showdownBoss = 1;
				Globals.env1 = 2;
				Globals.env2 = 0;
				Globals.nextWeapon = 5;
				Globals.portalDifficulty = 1;
			} else if(li == 7) {
				Globals.showdownBoss = 0;
				Globals.env1 = 0;
				Globals.env2 = 2;
				Globals.nextWeapon = 6;
				Globals.portalDifficulty = 2;
			} else if(li == 8) {
				Globals.showdownBoss = 2;
				Globals.env1 = 1;
				Globals.env2 = 0;
				Globals.nextWeapon = 7;
				Globals.portalDifficulty = 2;
			} else if(li == 9) {
				Globals.showdownBoss = 1;
				Globals.env1 = 2;
				Globals.env2 = 1;
				Globals.nextWeapon = 3;
				Globals.portalDifficulty = 2;
			}
		} else if(lt == 3) { //mashup
			// Mashup is run as an endless mode with showdowns allowed, and playingPortal is left
			// at 1.
			Globals.playingPortal = li;
			Globals.allowShowdown = true;
			Globals.portalDifficulty = 0;
			Globals.playingEndless = true;
		}
		
		// The type and index are saved so a later call with determineLevelType false can restore
		// them.
		Globals.levelType = lt;
		Globals.levelIndex = li;
	}
	
	void FingerSlideStop () {
		fingerSlideStart = Vector2.zero;
		// Buttons are re-enabled on every swipe end, including when the swipe never disabled them.
		EventRouter.Publish(Globals.eventTypes.ENABLEBUTTONS, this);
		disabledButtons = false;
		swiping = false;
	}
	
	public void DoNotMove () {
		// Blocks input and any move started from OnEnable or the map's own controls. Only the up
		// and down arrows are hidden here.
		cancelMovement = true;
		enableControl = false;
		arrowTop.SetActive(false);
		arrowBottom.SetActive(false);
		
		// Cancels an EnableMovement that ShowMashupUnlock may have scheduled, so that call cannot
		// undo this block.
		CancelInvoke("EnableMovement");
	}
	
	public void EnableMovement () {
		// Reverses DoNotMove and reopens the details and quit buttons for the current selection.
		cancelMovement = false;
		enableControl = true;
		ShowArrows();
		
		DisplayPortalDetails();
		
		quitButtonsRoot.SetActive(true);
	}
	
	void ShowArrows () {
		// Arrow visibility follows the same limits as the moves in Update, so an arrow is shown
		// only where that move would be accepted.
		if(mapPosition == 0)
			arrowLeft.SetActive(false);
		else if(mapPosition == 1 && difficultySelection > 0)
			arrowLeft.SetActive(false);
		else
			arrowLeft.SetActive(true);
		
		if(mapPosition == 6)
			arrowRight.SetActive(false);
		else if(difficultySelection == 0 && mapPosition == Globals.unlockProgressNormal)
			arrowRight.SetActive(false);
		else if(difficultySelection == 1 && mapPosition == Globals.unlockProgressHard)
			arrowRight.SetActive(false);
		else if(difficultySelection == 2 && mapPosition == Globals.unlockProgressCrazy)
			arrowRight.SetActive(false);
		else
			arrowRight.SetActive(true);
		
		if(difficultySelection == 3) {
			arrowRight.SetActive(false);
			arrowLeft.SetActive(false);
		}
		
		if(difficultySelection == 0)
			arrowTop.SetActive(false);
		else
			arrowTop.SetActive(true);
		
		if(difficultySelection == 3)
			arrowBottom.SetActive(false);
		else
			arrowBottom.SetActive(true);
	}
	
	public void MoveToSetPosition (int difficulty, int portal) {
		// Both values are clamped inside MoveToNewPos, so a position past the tier's progress
		// lands on the furthest unlocked one.
		difficultySelection = difficulty;
		mapPosition = portal;
		
		MoveToNewPos();
	}
	
	public void ShowDifficultyText () {
		difficultyTxt.SetActive(true);
	}
	
	void ShowInsidePortal () {
		// The intro has no inside preview.
		if(mapPosition == 0)
			return;
	
		int ld = 0, li = 0;
		
		if(difficultySelection < 3 && mapPosition % 2 == 1) {
			ld = 1;
			li = (mapPosition+1)/2 + difficultySelection * 3;
			
			// The outside environment goes 0, 1, 2 by level number modulo three, while the inside
			// preview follows a separate table. For example, level 5 gets outside 1 and inside 2.
			if(li == 1 || li == 4 || li == 7)
				bgPreviewIndex = 0;
			else if(li == 2 || li == 5 || li == 8)
				bgPreviewIndex = 1;
			else if(li == 3 || li == 6 || li == 9)
				bgPreviewIndex = 2;
			
			if(li == 1 || li == 6 || li == 8)
				insidePreviewIndex = 0;
			else if(li == 2 || li == 4 || li == 9)
				insidePreviewIndex = 1;
			else if(li == 3 || li == 5 || li == 7)
				insidePreviewIndex = 2;
			
			// Both environment previews are moved under the level text's parent, so they sit
			// inside that portal and the local positions below are relative to it.
			Transform prevParent = levelText[li-1].transform.parent;
			environmentsOutside[bgPreviewIndex].transform.parent = prevParent;
			environmentsOutside[bgPreviewIndex].transform.localPosition = new Vector3(0, 0.04f, 0.1f);
			environmentsOutside[bgPreviewIndex].transform.localEulerAngles = Vector3.zero;
			
			environmentsInside[insidePreviewIndex].transform.parent = prevParent;
			environmentsInside[insidePreviewIndex].transform.localPosition = new Vector3(-1f, -2f, 0.5f);
			environmentsInside[insidePreviewIndex].transform.localEulerAngles = Vector3.zero + Vector3.up * 180f;
			
			
			
			
			
			// The level text shrinks to 25 and moves up and right to make room; HideInsidePortal
			// restores it to scale 56 at the origin.
			iTween.ScaleTo(levelText[li-1], iTween.Hash("scale", Vector3.one * 25f, "time", 0.5f, "easetype", iTween.EaseType.easeInOutSine));
			iTween.MoveTo(levelText[li-1], iTween.Hash("islocal", true, "x", 0.25f, "y", 0.2f, "easetype", iTween.EaseType.easeInOutSine, "time", 0.5f));
			
			environmentsOutside[bgPreviewIndex].SetActive(true);
			// The outside preview starts fully transparent and fades to full alpha over 0.5
			// seconds.
			environmentsOutside[bgPreviewIndex].renderer.material.color = new Color(0.5f, 0.5f, 0.5f, 0);
			iTween.ColorTo(environmentsOutside[bgPreviewIndex], iTween.Hash("color", new Color(0.5f, 0.5f, 0.5f, 1f), "time", 0.5f, "easetype", iTween.EaseType.easeInOutSine));
			
			environmentsInside[insidePreviewIndex].SetActive(true);
			// The inside preview slides from its start at (-1, -2) to (-0.2, -0.3).
			iTween.MoveTo(environmentsInside[insidePreviewIndex], iTween.Hash("x", -0.2f, "y", -0.3f, "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.easeOutQuad));
			
		} else if(difficultySelection < 3 && mapPosition % 2 == 0) {
			ld = 2;
			li = (mapPosition+1)/2 + difficultySelection * 3;
			
			// Boss previews are ordered 0, 2, 1 across level numbers 1, 2, 3, and the pattern
			// repeats for each tier.
			if(li == 1 || li == 4 || li == 7)
				bossPreviewIndex = 0;
			else if(li == 3 || li == 6 || li == 9)
				bossPreviewIndex = 1;
			else if(li == 2 || li == 5 || li == 8)
				bossPreviewIndex = 2;
			
			Transform prevParent = bossIcons[li-1].transform.parent;
			
			iTween.ScaleTo(bossIcons[li-1], iTween.Hash("scale", Vector3.one * 2f, "time", 0.5f, "easetype", iTween.EaseType.easeInOutSine));
			iTween.MoveTo(bossIcons[li-1], iTween.Hash("x", 0.5f, "y", 0.5f, "time", 0.5f, "easetype", iTween.EaseType.easeInOutSine, "islocal", true));
			
			bossPreviews[bossPreviewIndex].transform.parent = prevParent;
			bossPreviews[bossPreviewIndex].transform.localPosition = new Vector3(0.7f, -0.8f, 1f);
			bossPreviews[bossPreviewIndex].transform.localEulerAngles = Vector3.zero + Vector3.up * 150f;
			// Turning the preview off and on again restarts its components even when it was
			// already active.
			bossPreviews[bossPreviewIndex].SetActive(false);
			bossPreviews[bossPreviewIndex].SetActive(true);
			
			iTween.MoveTo(bossPreviews[bossPreviewIndex], iTween.Hash("x", 0.1f, "y", -0.2f, "islocal", true, "time", 0.5f, "easetype", iTween.EaseType.easeOutQuad));
		}
	}
	
	void DisableEnvironmentInside () {
	}
	
	void HideInsidePortal () {
		// Works only from the previous selection, so it must run before lastPosition and
		// lastDifficulty are overwritten; mashup and the intro have nothing to close.
		if(lastPosition == 0)
			return;
	
		int ld = 0, li = 0;
		
		if(lastDifficulty < 3 && lastPosition % 2 == 1) {
			ld = 1;
			li = (lastPosition+1)/2 + lastDifficulty * 3;
		} else if(lastDifficulty < 3 && lastPosition % 2 == 0) {
			ld = 2;
			li = (lastPosition+1)/2 + lastDifficulty * 3;
		}
		
		if(ld == 1) {
			iTween.ScaleTo(levelText[li-1], iTween.Hash("scale", Vector3.one * 56f, "time", 0.5f, "easetype", iTween.EaseType.easeInOutSine));
			iTween.MoveTo(levelText[li-1], iTween.Hash("islocal", true, "x", 0, "y", 0, "easetype", iTween.EaseType.easeInOutSine, "time", 0.5f));
			
			// The preview indices still hold the values from the last ShowInsidePortal, which
			// chose them for this same selection.
			iTween.ColorTo(environmentsOutside[bgPreviewIndex], iTween.Hash("color", new Color(0.5f, 0.5f, 0.5f, 0f), "time", 0.5f, "easetype", iTween.EaseType.easeInOutSine));
			// Sends the inside preview back to its start position at (-1, -2) and then calls
			// DisableEnvironmentInside on this object.
			iTween.MoveTo(environmentsInside[insidePreviewIndex], iTween.Hash("x", -1f, "y", -2f, "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.easeInQuad,
								"oncompletetarget", gameObject, "oncomplete", "DisableEnvironmentInside"));
			
		} else if(ld == 2) {
			iTween.ScaleTo(bossIcons[li-1], iTween.Hash("scale", Vector3.one * 12f, "time", 0.5f, "easetype", iTween.EaseType.easeInOutSine));
			iTween.MoveTo(bossIcons[li-1], iTween.Hash("x", 0f, "y", 0f, "time", 0.5f, "easetype", iTween.EaseType.easeInOutSine, "islocal", true));
			
			iTween.MoveTo(bossPreviews[bossPreviewIndex], iTween.Hash("x", 0.7f, "y", -0.8f, "islocal", true, "time", 0.5f, "easetype", iTween.EaseType.easeOutQuad));
		}
	}
	
	public IEnumerator	ShowMashupUnlock () {
		// Locks the map and hides the quit buttons for the whole sequence; EnableMovement at the
		// end reopens them.
		cancelMovement = true;
		enableControl = false;
		arrowTop.SetActive(false);
		arrowBottom.SetActive(false);
		quitButtonsRoot.SetActive(false);
		
		yield return new WaitForSeconds(0.1f);
		
		difficultySelection = 3;
		MoveToNewPos();
		
		yield return new WaitForSeconds(1.5f);
		
		// Read before the counter is increased, so the first unlock breaks slot 0. It must be a
		// valid index into the padlock and shard arrays.
		int lockIndex = Globals.sawMashupUnlock;
		iTween.ShakePosition(gameObject, Vector3.one * 0.5f, 1.5f);
		earthquakeSFX.audio.Play();
		
		yield return new WaitForSeconds (1f);
		// The wobble tween from OnEnable is stopped so it does not fight the break animation.
		iTween.Stop(mashupPadlocks[lockIndex]);
		mashupPadlocks[lockIndex].animation.Play("Break");
		earthquakeSFX.audio.Stop();
		EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.strongAttackSwing, transform.position, transform));
		
		yield return new WaitForSeconds (0.5f);
		fadeManager.GetComponent<FadeManager>().QuickWhiteFlash(0.25f);
		GameObject bigShard = mashupLockShards[lockIndex];
		bigShard.SetActive(false);
		
		mashupPadlocks[lockIndex].SetActive(false);
		mashupUnlockParticle.transform.position = mashupPadlocks[lockIndex].transform.position + Vector3.up * -0.5f + Vector3.forward * -0.5f;
		mashupUnlockParticle.SetActive(false);
		mashupUnlockParticle.SetActive(true);
		mashupUnlockParticle.particleSystem.Play();
		
		// The new count is saved to PlayerPrefs at once. On the third unlock the mashup icon
		// appears and the spot becomes selectable.
		Globals.sawMashupUnlock++;
		PlayerPrefs.SetInt("sawMashupUnlock", Globals.sawMashupUnlock);
		
		if(Globals.sawMashupUnlock == 3) {
			mashupIcon.SetActive(true);
			mashupAvailable = true;
		}
		
		EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.particlePoof, transform.position, transform));
		
		// Each count is tied to one achievement, reported at 100 percent: 1 for normal, 2 for hard
		// and 3 for crazy.
		if(Globals.sawMashupUnlock == 1) {
			cheevos.GetComponent<CheevosManager>().CheevoProgress(100.0, "ach_completeNormal");
		} else if(Globals.sawMashupUnlock == 2) {
			cheevos.GetComponent<CheevosManager>().CheevoProgress(100.0, "ach_completeHard");
		} else if(Globals.sawMashupUnlock == 3) {
			cheevos.GetComponent<CheevosManager>().CheevoProgress(100.0, "ach_completeCrazy");
		}
		
		yield return new WaitForSeconds (1.5f);
		
		// Sends the camera to the newly recommended tier. cancelMovement is still set, so details
		// and control wait for EnableMovement.
		PickRecommendedPortal();
		MoveToNewPos();
		
		yield return new WaitForSeconds (0.5f);
		// DoNotMove cancels this pending call if it is used before the call runs.
		Invoke("EnableMovement", 0.25f);
		
		mapRoot.GetComponent<MapscreenTrim>().CheckSpecialEvent();
	}
}
