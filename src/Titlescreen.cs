/*
 * Runs the title screen by moving this object, which serves as the camera rig, between stations:
 * an opening pan to the main menu, then two-point path tweens to the options, gallery and credits
 * views. The `menu` field records the current view. Each frame, Update raycasts the pointer,
 * highlights the Button or Slider under it, and on release acts on the parent name of the button
 * last selected. iTween completion callbacks and Invoke timers bring back the back button, open
 * the gallery book or hide the credits afterwards. Starting the game saves options to PlayerPrefs,
 * clears EventRouter subscriptions, then activates the preloaded scene or loads an intermediate
 * one.
 */
using UnityEngine;
using System.Collections;
using System;

public class Titlescreen : MonoBehaviour {
	/// <summary>
	/// The camera objects are only read for their positions and rotations as tween targets; each
	/// "Mid" object is the waypoint between the main menu and its station.
	/// </summary>
	public GameObject menuCam, creditsCam, creditsCamMid;
	public GameObject optionsCam, optionsCamMid;
	public GameObject tiltControlGrafx, touchControlGrafx;
	public GameObject menuArmLeft, menuArmRight;
	public GameObject backButton;
	public GameObject titleLogo;
	public GameObject overheadCam;
	public GameObject music;
	public GameObject creditsHolder;
	public GameObject galleryCam, galleryCamMid, galleryBook;
	public GameObject loadingIndicator;
	public GameObject voiceIcon, voiceTxt;
	public GameObject languagesMenu;
	public GameObject creditsTitlesTxt, creditsFineprintTxt;
	public GameObject upsight;
	public GameObject cheevos;
	public GameObject arabicButton;
	public GameObject buttMesh;
	public GameObject quitConfirm;
	public GameObject mainMenuUI, optionsUI, webCloser, loadingText, loadingSpinner;
	
	float swipeLastY;
	float swipeVel;
	
	/// <summary>
	/// The left arm uses these x values as given and the right arm uses them negated, so an active
	/// pair sits at 3.5 and -3.5.
	/// </summary>
	float menuArmXPosInactive = 6.5f;
	float menuArmXPosActive = 3.5f;
	Vector3 armLeftStart, armRightStart;
	/// <summary>
	/// Indexed by menuNum in MoveMenuHands: 0 is play, 1 gallery, 2 options, 3 credits.
	/// </summary>
	float[] menuArmYPositions = {-0.8130412f, -2.842345f, -4.715683f, -6.247565f};
	/// <summary>
	/// Local y bounds of creditsHolder. Update wraps scrolling past the maximum back to the
	/// minimum, and past the minimum to the maximum.
	/// </summary>
	float creditsScrollMin = -4.1f;
	float creditsScrollMax = 22.5f;
	
	Vector3 voiceIconOriginalScale;
	
	/// <summary>
	/// selectedButton is the Button collider being pressed. selectedButtonName keeps its parent's
	/// name after selectedButton is cleared on release, so the release dispatch can still read it.
	/// </summary>
	GameObject selectedButton;
	GameObject selectedSlider;
	string selectedButtonName;
	
	/// <summary>
	/// True from Start until the opening pan's InitialButtonEnable. While true, both pointer
	/// handling and the release dispatch are skipped.
	/// </summary>
	public bool buttonDisable { get; set; }
	
	/// <summary>
	/// WEBVIEWMAIN and WEBVIEWOPTIONS record which UI LoadWebpage hid, so CloseWeb restores the
	/// right one.
	/// </summary>
	enum menus { MAIN, OPTIONS, CREDITS, GALLERY, LANGUAGE, REALLYQUIT, WEBVIEWMAIN, WEBVIEWOPTIONS }
	menus menu;
	
	/// <summary>
	/// Set only when Globals.loadAsync is on; LoadMainGameB depends on it in that case.
	/// </summary>
	AsyncOperation async;
	/// <summary>
	/// Set as soon as MenuPan starts, so neither a click nor the LateUpdate timer can start the pan
	/// twice.
	/// </summary>
	bool menuPan;	
	
	public RenderTexture highResRenderTex;
	
	Globals.languages lastLanguage;
	
	void Awake() {
		// Changing language rebuilds the credits and voice label. LoadMainGameB and QuitGame call
		// EventRouter.Clear to drop this subscription.
		EventRouter.Subscribe(Globals.eventTypes.CHANGELANGUAGE, SetLocalizations);
		armLeftStart = menuArmLeft.transform.localPosition;
		armRightStart = menuArmRight.transform.localPosition;
		voiceIconOriginalScale = voiceIcon.transform.localScale;
		// The music source plays at half the global music volume.
		music.audio.volume = Globals.musicVolume * 0.5f;
		
		// On screens wider than 700 pixels, the credits camera renders into the high-resolution
		// texture, and buttMesh shows that texture.
		if(Screen.width > 700) {
			creditsHolder.transform.parent.camera.targetTexture = highResRenderTex;
			buttMesh.renderer.material.mainTexture = highResRenderTex;
		}
		
		lastLanguage = Globals.language;   
    }
	
	void Start() {
		// Adds a full-screen fade and fades in from fully opaque over one second.
		iTween.CameraFadeAdd();
		iTween.CameraFadeFrom(1.0f, 1.0f);
		
		// Starts preloading the game scene; LoadMainGameB later allows it to activate.
		if(Globals.loadAsync)
			StartCoroutine(LoadMainGameAsync());
		
		// Resets gameplay globals so a new run starts clean.
		Globals.accelMovement = false;
		Globals.monsterMoveScalar = 1.0f;
		Globals.questPhase = 0;
		Globals.questsCleared = 0;
		Globals.disableFootsteps = true;
		
		// Time scale 1 keeps deltaTime-based credits scrolling and Invoke delays running at normal
		// speed.
		Time.timeScale = 1f;
		
		buttonDisable = true;
		
		// With no normal-mode progress saved, the next game starts in intro mode.
		if(Globals.unlockProgressNormal == 0) {
			Globals.gameMode = Globals.gameModes.INTRO;
		}
		
		// Going straight to the gallery: snaps the rig to the gallery station and marks the pan
		// done so MenuPan never runs. Input is enabled at once, and the book opens after one
		// second.
		if(Globals.menuSkipToGallery) {
			menu = menus.GALLERY;
			Invoke("OpenBook", 1.0f);
			transform.position = galleryCam.transform.position;
			transform.rotation = galleryCam.transform.rotation;
			menuPan = true;
			backButton.SetActive(true);
			buttonDisable = false;
			loadingIndicator.SetActive(false);
		}
		
		LocalizeCreditsTxt();
		ShowVoiceTxt();
	}
	
	IEnumerator LoadMainGameAsync() {
		async = Application.LoadLevelAsync("AdventureTime");
		// With activation held off, the load stops short of finishing, so this yield does not
		// return until LoadMainGameB allows activation.
		async.allowSceneActivation = false;
		yield return async;
	}
	
	void Update() {
		if(Input.GetKeyDown(KeyCode.Escape)) {
			// Any view except main, gallery, language and quit-confirm goes back to the main menu.
			// Language closes to options, quit-confirm cancels, and the gallery ignores Escape
			// here.
			if(menu != menus.MAIN && menu != menus.GALLERY && menu != menus.LANGUAGE && menu != menus.REALLYQUIT) {
				MainMenuTransition();
			}
			else if(menu == menus.LANGUAGE) {
				languagesMenu.SetActive(false);
				menu = menus.OPTIONS;
			}
			else if(menu == menus.REALLYQUIT) {
				CancelQuit();
			}
			//android exit game button
			else if(menu == menus.MAIN) {
				menu = menus.REALLYQUIT;
				quitConfirm.SetActive(true);
				// Enables buttons so the confirm dialog answers even if the opening pan has not
				// finished.
				buttonDisable = false;
			}
		}
		
		
		// BUTTON LOGIC
		if(Input.GetMouseButton(0) && !buttonDisable) {
			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			RaycastHit hit;
			// A mask of 1 limits the 50-unit raycast to layer 0.
			int ignoreLayer = 1;
			
			if(Physics.Raycast (ray, out hit, 50, ignoreLayer)) {
				// Handles a new button only when no slider is being dragged. Re-hitting the same
				// button is ignored, so the highlight and press sound play once per button
				// entered.
				if(hit.collider.gameObject.CompareTag("Button") && hit.collider.gameObject != selectedButton && selectedSlider == null)  {
					if(selectedButton) {
						selectedButton.GetComponent<Button>().RestoreButton();
						
						if(menu == menus.MAIN) {
							RemoveMenuHands();
						}
					}
					
					if(selectedSlider) {
						selectedSlider.GetComponent<Slider>().RestoreButton();
						selectedSlider = null;
					}
					
					
					selectedButton = hit.collider.gameObject;
					// The release dispatch compares this parent name, not the collider's own name.
					selectedButtonName = selectedButton.transform.parent.gameObject.name;
					
					selectedButton.GetComponent<Button>().SelectButton();
					
					if(menu == menus.MAIN) {
						MoveMenuHands();
					}
					
					EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.buttonPress, transform.position, transform));
				}
				
				else if(hit.collider.name == "slider" && hit.collider.gameObject != selectedSlider) {
					if(selectedSlider) {
						selectedSlider.GetComponent<Slider>().RestoreButton();
					}
					
					selectedSlider = hit.collider.gameObject;
					selectedSlider.GetComponent<Slider>().SelectButton();
				}
				
				else if(hit.collider.name == "radio" && Input.GetMouseButtonDown(0)) {
					hit.collider.GetComponent<RadioButton>().SetRadioButton();
					EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.buttonRelease, transform.position, transform));
				}
				
				else if(hit.collider.name == "voiceCollider" && Input.GetMouseButtonDown(0)) {
					ToggleVoices();
				}
				
				// backstop
				else if(hit.collider.name == "Quad" && selectedButton != null) {
					selectedButton.GetComponent<Button>().RestoreButton();
					selectedButton = null;
				}
			}
			else if(selectedButton != null) {
				selectedButton.GetComponent<Button>().RestoreButton();
				selectedButton = null;
			}	
		}
		
		// Fires only if a button is still selected at release, so sliding off a button before
		// letting go cancels its action.
		if(Input.GetMouseButtonUp(0) && selectedButton && !buttonDisable) {
			selectedButton.GetComponent<Button>().RestoreButton();
			selectedButton = null;
			
			if(menu == menus.REALLYQUIT) {
				if(selectedButtonName == "buttonPauseNo") {
					CancelQuit();
				}
				else if(selectedButtonName == "buttonPauseYes") {
					StartCoroutine(QuitGame());
				}
			}
			
			if(menu == menus.MAIN) {
				if(menu == menus.MAIN) {
					RemoveMenuHands();
				}
				
				if(selectedButtonName == "buttonPlay") {
					TweenOverhead();	
				}
				else if(selectedButtonName == "buttonGallery") {
					BookTransition();
				}
				else if(selectedButtonName == "buttonOptions") {
					ArmTransition();
				}
				
				else if(selectedButtonName == "buttonCredits") {
					ButtTransition();
				}
				
				EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.buttonRelease, transform.position, transform));
				EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.camWoosh, transform.position, transform));
			}
			
			// Back returns to main from options or credits. In the gallery the name goes to the
			// book instead, and in language view it is handled further down.
			if(selectedButtonName == "buttonBack" && menu != menus.GALLERY && menu != menus.LANGUAGE && menu != menus.WEBVIEWMAIN && menu != menus.WEBVIEWOPTIONS) {
				MainMenuTransition();
				EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.buttonRelease, transform.position, transform));
				EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.camWoosh, transform.position, transform));
			}
			
			if(menu == menus.GALLERY) {
				galleryBook.GetComponent<GalleryBook>().ProcessButton(selectedButtonName);
                
                // Icon, cutscene and hint buttons don't get the release sound here.
                if( !selectedButtonName.StartsWith("icon") &&
                    !selectedButtonName.StartsWith("buttonCutscene") &&
                    !selectedButtonName.StartsWith("buttonHint")) {
                    EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.buttonRelease, transform.position, transform));
                }
			}
			
			// ChangeLanguage sets menu to OPTIONS, so the back-in-language check below no longer
			// matches in the same frame.
			if(menu == menus.LANGUAGE && selectedButtonName.StartsWith("buttonLanguage")) {
				ChangeLanguage(selectedButtonName);
			}
			
			if(selectedButtonName == "buttonLanguage") {
				languagesMenu.SetActive(true);
				menu = menus.LANGUAGE;
			}
			else if(selectedButtonName == "buttonBack" && menu == menus.LANGUAGE) {
				languagesMenu.SetActive(false);
				menu = menus.OPTIONS;
			}
			
			// Android opens the page in the external browser; other platforms show it in the
			// embedded web view.
			if(selectedButtonName == "buttonPrivacy") {
				if(Application.platform == RuntimePlatform.Android) {
					Application.OpenURL("http://www.studio.example/mobileapp/privacy.html");
				}
				else {
					LoadWebpage("http://www.studio.example/mobileapp/privacy.html");
				}
			}
			else if(selectedButtonName == "buttonTerms") {
				if(Application.platform == RuntimePlatform.Android) {
					Application.OpenURL("http://www.studio.example/mobileapp/tos.html");
				}
				else {
					LoadWebpage("http://www.studio.example/mobileapp/tos.html");
				}
			}
			else if(selectedButtonName == "buttonMore") {
				// One Android store variant opens its store link; all others go through the
				// upsight component.
				if(Application.platform == RuntimePlatform.Android && Globals.androidType == Globals.androidTypes.AMAZON) {
					Application.OpenURL("amzn://apps/android?s=Example%20Studio&node=2350149011");
				}
				else {
					upsight.GetComponent<UpsightTimeTangle>().GameMore();
				}
			}
		}
		
		if(Input.GetMouseButtonUp(0) && selectedSlider) {
			selectedSlider.GetComponent<Slider>().RestoreButton();
			selectedSlider = null;
		}
		
		// The first press skips the wait and starts the pan early; the quit dialog state is
		// excluded.
		if(!menuPan && menu != menus.REALLYQUIT && Input.GetMouseButtonDown(0)) {
			MenuPan();
		}
		
		if(Time.timeSinceLevelLoad > 1.0f) {
			loadingSpinner.SetActive(false);
		}
		
		// Credits scrolling
		if(menu == menus.CREDITS) {
			swipeVel -= swipeVel * Time.deltaTime * 4.0f;
			
			if(swipeVel < 0.5f && swipeVel > -0.1f && !Input.GetMouseButton(0)) {
				swipeVel = 0.5f;
			}
			
			creditsHolder.transform.Translate(0, Time.deltaTime * swipeVel, 0);
			
			if(Input.GetMouseButtonDown(0)) {
				// Swipe positions are fractions of screen height. Dragging up 2% in one frame
				// gives swipeAmt -0.02, which adds 0.5 to swipeVel.
				swipeLastY = Input.mousePosition.y / Screen.height;
				swipeVel = 0;
			}
			else if(Input.GetMouseButton(0)) {
				float swipePos = Input.mousePosition.y / Screen.height;
				float swipeAmt = swipeLastY - swipePos;
				swipeVel -= swipeAmt * 25f;
				swipeLastY = swipePos;
			}
			

			// Wraps the scroll: past the top, restart from the bottom; below the bottom, jump to
			// the top.
			if(creditsHolder.transform.localPosition.y > creditsScrollMax) {
				ResetCreditsPos();
			}
			else if(creditsHolder.transform.localPosition.y < creditsScrollMin) {
				creditsHolder.transform.localPosition = new Vector3(creditsHolder.transform.localPosition.x, creditsScrollMax, creditsHolder.transform.localPosition.z);
			}
		}
	}
	
	void ChangeLanguage(string buttonName) {

		// Maps the selected button's name suffix to a language. An unknown suffix leaves the
		// language as is but still republishes, closes the menu and sets the manual flag.
		if(selectedButtonName == "buttonLanguageEN") {
			Globals.language = Globals.languages.ENGLISH;
		}
		else if(selectedButtonName == "buttonLanguageSP") {
			Globals.language = Globals.languages.SPANISH;
		}
		else if(selectedButtonName == "buttonLanguageFR") {
			Globals.language = Globals.languages.FRENCH;
		}
		else if(selectedButtonName == "buttonLanguageAR") {
			Globals.language = Globals.languages.ARABIC;
			// Only the Arabic choice also rewrites the Arabic button's own label.
			arabicButton.GetComponent<EasyFontTextMesh>().Text = "العربية";
		}
		else if(selectedButtonName == "buttonLanguageCH") {
			Globals.language = Globals.languages.CHINESE;
		}
		else if(selectedButtonName == "buttonLanguageIT") {
			Globals.language = Globals.languages.ITALIAN;
		}
		else if(selectedButtonName == "buttonLanguageJA") {
			Globals.language = Globals.languages.JAPANESE;
		}
		else if(selectedButtonName == "buttonLanguageKO") {
			Globals.language = Globals.languages.KOREAN;
		}
		else if(selectedButtonName == "buttonLanguagePO") {
			Globals.language = Globals.languages.PORTUGUESE;
		}
		else if(selectedButtonName == "buttonLanguageRU") {
			Globals.language = Globals.languages.RUSSIAN;
		}
		else if(selectedButtonName == "buttonLanguageTU") {
			Globals.language = Globals.languages.TURKISH;
		}
		
		// Listeners, including SetLocalizations here, refresh their text. The "manualLanguage"
		// preference records that the user picked the language.
		EventRouter.Publish(Globals.eventTypes.CHANGELANGUAGE, this);
		languagesMenu.SetActive(false);
		menu = menus.OPTIONS;
		PlayerPrefs.SetInt("manualLanguage", 1);
	}
	
	void TweenOverhead() {		
		// All three tweens last one second. Once the rig reaches the overhead station, iTween
		// calls LoadMainGame on this object.
		iTween.MoveBy(titleLogo, iTween.Hash("y", 6, "time", 1, "easetype", iTween.EaseType.easeInSine));
		iTween.MoveTo(gameObject, iTween.Hash("position", overheadCam.transform.position, "time", 1, "easetype", iTween.EaseType.easeInSine, 
		                                      "oncomplete", "LoadMainGame"));
		iTween.RotateTo(gameObject, iTween.Hash("rotation", overheadCam.transform.eulerAngles, "time", 1, "easetype", iTween.EaseType.easeInSine));
		
		// The screen fades to half over the second half of the move while the music fades to
		// silence.
		iTween.CameraFadeTo(iTween.Hash("amount", 0.5f, "time", 0.5f, "delay", 0.5f));
		iTween.AudioTo(music, iTween.Hash("volume", 0, "time", 1, "easetype", iTween.EaseType.linear));
	}
	
	void LoadMainGame() {
		StartCoroutine(LoadMainGameB());
	}
	/// <summary>
	/// Saves options, shows the loading text, stops all tweens and collects garbage. The 0.1-second
	/// wait lets frames draw the loading text before EventRouter is cleared for the scene change.
	/// </summary>
	IEnumerator LoadMainGameB() {	
		SaveOptions();
		
		loadingIndicator.SetActive(true);
		loadingSpinner.SetActive(false);
		loadingText.SetActive(true);

		iTween.Stop();
		System.GC.Collect();
		yield return new WaitForSeconds(0.1f);
		
		EventRouter.Clear();
		
		// The async path needs Start to have begun preloading. Otherwise the target name is passed
		// through Globals to the intermediate "InstantLoad" scene.
		if(Globals.loadAsync) {
			async.allowSceneActivation = true;
		}
		else {
			Globals.instantLoadLevelName = "AdventureTime";
			Application.LoadLevel("InstantLoad");
		}
	}
	
	/// <summary>
	/// Persists the settings; called when leaving options and before loading the game.
	/// </summary>
	void SaveOptions() {
		PlayerPrefs.SetInt("controlType", Globals.controlType);
		PlayerPrefs.SetInt("language", (int)Globals.language);
		PlayerPrefs.SetFloat("musicVolume", Globals.musicVolume);
		PlayerPrefs.SetFloat("sfxVolume", Globals.sfxVolume);
	}
	
	void LateUpdate() {
		// Starts the pan automatically four seconds after load if no click has started it.
		if(Time.timeSinceLevelLoad > 4.0f && !menuPan && menu != menus.REALLYQUIT) {
			MenuPan();
		}
	}
	
	void MenuPan() {
		// The pan takes two seconds; buttons unlock at 1.75 seconds, just before it ends.
		iTween.MoveTo(gameObject, iTween.Hash("position", menuCam.transform.position, "time", 2, "easetype", iTween.EaseType.easeInOutQuart));
		menuPan = true;
		iTween.MoveTo(titleLogo, iTween.Hash("y", 5, "time", 2, "easetype", iTween.EaseType.easeInOutQuart));
		iTween.ScaleTo(titleLogo, iTween.Hash("scale", Vector3.one, "time", 2, "easetype", iTween.EaseType.easeInOutQuart));
		Invoke("InitialButtonEnable", 1.75f);
	}
	
	void InitialButtonEnable() {
		// The achievements connect runs only while Globals.firstTimeOnTitlescreen is false;
		// setting it makes later visits skip it.
		if(!Globals.firstTimeOnTitlescreen) {
			Globals.firstTimeOnTitlescreen = true;
			cheevos.GetComponent<CheevosManager>().CheevoConnect();
		}
		buttonDisable = false;
	}
	
	void LoadedMainMenu() {
		// Counts up to two calls in PlayerPrefs (0 to 1, then 1 to 2). From the third call on, the
		// count stays at 2 and GameLaunch runs.
		int timesLoaded = PlayerPrefs.GetInt("timesLoaded", 0);
		
		if(timesLoaded >= 2) {
			upsight.GetComponent<UpsightTimeTangle>().GameLaunch();
		}
		else {
			timesLoaded++;
			PlayerPrefs.SetInt("timesLoaded", timesLoaded);
		}
	}
	
	void ButtTransition() {
		// Flies through the midpoint to the credits station and shows the back button when it
		// arrives. The credits camera's parent is enabled and the scroll starts at the bottom.
		Vector3[] path = {creditsCamMid.transform.position, creditsCam.transform.position};
		iTween.MoveTo(gameObject, iTween.Hash("path", path, "time", 1.5f, "easetype", iTween.EaseType.easeInOutSine, "oncomplete", "ActivateBackButton"));
		iTween.RotateTo(gameObject, iTween.Hash("rotation", creditsCam.transform.eulerAngles, "time", 1.5f, "easetype", iTween.EaseType.easeInOutSine));
		menu = menus.CREDITS;
		
		creditsHolder.transform.parent.gameObject.SetActive(true);
		
			ResetCreditsPos();
	}
	
	void ResetCreditsPos() {
		creditsHolder.transform.localPosition = new Vector3(creditsHolder.transform.localPosition.x, creditsScrollMin, creditsHolder.transform.localPosition.z);
	}
	
	void ArmTransition() {
		Vector3[] path = {optionsCamMid.transform.position, optionsCam.transform.position};
		iTween.MoveTo(gameObject, iTween.Hash("path", path, "time", 1.5f, "easetype", iTween.EaseType.easeInOutSine, "oncomplete", "ActivateBackButton"));
		iTween.RotateTo(gameObject, iTween.Hash("rotation", optionsCam.transform.eulerAngles, "time", 1.5f, "easetype", iTween.EaseType.easeInOutSine));
		menu = menus.OPTIONS;
		
        // The release handler has already started RemoveMenuHands' named retract tween. Stopping
        // it lets the right arm be flung off along (-14, 14) instead.
        iTween.StopByName("moverightarm");
		iTween.MoveBy(menuArmRight, iTween.Hash("x", -14, "y", 14, "time", 0.35f, "easetype", iTween.EaseType.easeInSine));
	}
	
	void BookTransition() {		
		Vector3[] path = {galleryCamMid.transform.position, galleryCam.transform.position};
		iTween.MoveTo(gameObject, iTween.Hash("path", path, "time", 1.5f, "easetype", iTween.EaseType.easeInOutSine, "oncomplete", "ActivateBackButton"));
		// Rotation runs in two legs: half a second toward the midpoint's angle, then one second
		// toward the station's. The book opens at 1.5 seconds, when the move ends.
		iTween.RotateTo(gameObject, iTween.Hash("rotation", galleryCamMid.transform.eulerAngles, "time", 0.5f, "easetype", iTween.EaseType.easeInSine));
		iTween.RotateTo(gameObject, iTween.Hash("rotation", galleryCam.transform.eulerAngles, "time", 1.0f, "delay", 0.5f, "easetype", iTween.EaseType.easeOutSine));
		menu = menus.GALLERY;
		
		Invoke("OpenBook", 1.5f);
		
        // Same as in ArmTransition, for the left arm.
        iTween.StopByName("moveleftarm");
        iTween.MoveBy(menuArmLeft, iTween.Hash("x", 14, "y", 14, "time", 0.35f, "easetype", iTween.EaseType.easeInSine));
	}
	
	void OpenBook() {
		galleryBook.GetComponent<GalleryBook>().OpenBook();
	}
	
	public void MainMenuTransition() {
		// Hides the back button at once. Each branch then picks the return path from the view
		// being left, and menu becomes MAIN only after the branches have read it.
		DeactivateBackButton();
		
		if(menu == menus.CREDITS) {
			Vector3[] path = {creditsCamMid.transform.position, menuCam.transform.position};
			
			iTween.MoveTo(gameObject, iTween.Hash("path", path, "time", 1.5f, "easetype", iTween.EaseType.easeInOutSine));
			iTween.RotateTo(gameObject, iTween.Hash("rotation", menuCam.transform.eulerAngles, "time", 1.5f, "easetype", iTween.EaseType.easeInOutSine));
			
			// Hides the credits camera's parent half a second into the return.
			Invoke("DisableCreditsRenderer", 0.5f);
		}
		
		else if(menu == menus.OPTIONS) {
			Vector3[] path = {optionsCamMid.transform.position, menuCam.transform.position};
			
			SaveOptions();
			
			iTween.MoveTo(gameObject, iTween.Hash("path", path, "time", 1.5f, "easetype", iTween.EaseType.easeInOutSine));
			iTween.RotateTo(gameObject, iTween.Hash("rotation", menuCam.transform.eulerAngles, "time", 1.5f, "easetype", iTween.EaseType.easeInOutSine));
		}
		
		else if(menu == menus.GALLERY) {
			Vector3[] path = {galleryCamMid.transform.position, menuCam.transform.position};
			
			// The book closes first. Movement and rotation wait half a second, and the second
			// rotation leg ends at two seconds, when the path does. The woosh is delayed to match.
			galleryBook.GetComponent<GalleryBook>().CloseBook();
			iTween.MoveTo(gameObject, iTween.Hash("path", path, "time", 1.5f, "delay", 0.5f, "easetype", iTween.EaseType.easeInOutSine));
			iTween.RotateTo(gameObject, iTween.Hash("rotation", galleryCamMid.transform.eulerAngles, "time", 1.0f, "delay", 0.5f, "easetype", iTween.EaseType.easeInSine));
			iTween.RotateTo(gameObject, iTween.Hash("rotation", menuCam.transform.eulerAngles, "time", 0.5f, "delay", 1.5f, "easetype", iTween.EaseType.easeOutSine));
			
			Invoke("WooshSound", 0.5f);
		}
		
		else {
			iTween.MoveTo(gameObject, iTween.Hash("position", menuCam.transform.position, "time", 1.5f, "easetype", iTween.EaseType.easeInOutSine));
			iTween.RotateTo(gameObject, iTween.Hash("rotation", menuCam.transform.eulerAngles, "time", 1.5f, "easetype", iTween.EaseType.easeInOutSine));
		}
		
		menu = menus.MAIN;
	}
	
	void DisableCreditsRenderer() {
		creditsHolder.transform.parent.gameObject.SetActive(false);
	}
	
	void WooshSound() {
		EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.camWoosh, Camera.main.transform.position, Camera.main.transform));
	}
	
	void ActivateBackButton() {
		backButton.SetActive(true);
	}
	
	void DeactivateBackButton() {
		backButton.SetActive(false);
	}
	
	void ActivateArms() {
		menuArmLeft.SetActive(true);
		menuArmRight.SetActive(true);
	}
	
	void DeactivateArms() {		
		// Parks the arms at the inactive x, mirrored for the right arm, before hiding them.
		menuArmLeft.transform.position = new Vector3(menuArmXPosInactive, menuArmLeft.transform.position.y, menuArmLeft.transform.position.z);
		menuArmRight.transform.position = new Vector3(menuArmXPosInactive * -1, menuArmRight.transform.position.y, menuArmRight.transform.position.z);
		
		menuArmLeft.SetActive(false);
		menuArmRight.SetActive(false);
	}
	
	void MoveMenuHands() {
		ActivateArms();
		
		// Stops running arm tweens so an earlier move or retract doesn't fight the new one.
		iTween.Stop(menuArmLeft);
		iTween.Stop(menuArmRight);
		
		// Names not listed leave menuNum at 0. For example, buttonOptions gives y -4.715683, and
		// the arms meet it at x 3.5 and -3.5 in 0.25 seconds.
		int menuNum = 0;
		if(selectedButtonName == "buttonPlay") { menuNum = 0; }
		if(selectedButtonName == "buttonGallery") { menuNum = 1; }
		if(selectedButtonName == "buttonOptions") { menuNum = 2; }
		if(selectedButtonName == "buttonCredits") { menuNum = 3; }
		
		
		iTween.MoveTo(menuArmLeft, iTween.Hash("x", menuArmXPosActive, "y", menuArmYPositions[menuNum], "time", 0.25f));
		iTween.MoveTo(menuArmRight, iTween.Hash("x", menuArmXPosActive * -1f, "y", menuArmYPositions[menuNum], "time", 0.25f));
	}
	
	void RemoveMenuHands() {
		iTween.Stop(menuArmLeft);
		iTween.Stop(menuArmRight);
		
		// The tweens are named so ArmTransition and BookTransition can stop each arm's retract by
		// name.
		iTween.MoveTo(menuArmLeft, iTween.Hash("x", menuArmXPosInactive, "time", 0.25f, "name", "moveleftarm"));
		iTween.MoveTo(menuArmRight, iTween.Hash("x", menuArmXPosInactive * -1f, "time", 0.25f, "name", "moverightarm"));
	}
	
	public void DisableButtons() {
		buttonDisable = true;
		// Clears any highlight so no button is left looking pressed while input is off.
		if(selectedButton) {
			selectedButton.GetComponent<Button>().RestoreButton();
			selectedButton = null;
		}
	}
	
	public void EnableButtons() {
		buttonDisable = false;
	}
	
	public void LoadGameFromGallery() {
		// Uses the same fade and music fade as TweenOverhead, without the camera move, then loads
		// after one second.
		iTween.CameraFadeTo(iTween.Hash("amount", 0.5f, "time", 0.5f, "delay", 0.5f));
		iTween.AudioTo(music, iTween.Hash("volume", 0, "time", 1, "easetype", iTween.EaseType.linear));
		DeactivateBackButton();
		Invoke("LoadMainGame", 1.0f);
	}
	
	public void ChangeMusicVolume(float newVolume) {
		music.audio.volume = newVolume;
	}
	
	void ToggleVoices() {
		Globals.playVoices = !Globals.playVoices;
		
		iTween.Stop(voiceIcon);
        // Pops the icon to 1.3 times its scale, then tweens it back 0.01 seconds later, starting
        // from the enlarged scale.
        voiceIcon.transform.localScale = voiceIconOriginalScale * 1.3f;
		Invoke("ScaleVoiceIcon", 0.01f);
		
		// Saves the new setting and plays a voice sample as audible feedback: a cheer when turned
		// on, a hurt sound when off.
		if(Globals.playVoices) {
			EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.finnCheer, transform.position, transform));
			PlayerPrefs.SetInt("playVoices", 1);
        }
		if(!Globals.playVoices) {
			EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.finnHurt2, transform.position, transform));
			PlayerPrefs.SetInt("playVoices", 0);
        }
		
		ShowVoiceTxt();
	}
	
	void ShowVoiceTxt() {
		// Menu string 11 is the "on" label and 12 the "off" label; ArabicFix runs on whichever is
		// set.
		if(Globals.playVoices) {
			voiceTxt.GetComponent<EasyFontTextMesh>().Text = Strings.GetMiscMenu(11);
			GetComponent<ArabicFix>().FixThisText(voiceTxt);
        }
		else {
			voiceTxt.GetComponent<EasyFontTextMesh>().Text = Strings.GetMiscMenu(12);
			GetComponent<ArabicFix>().FixThisText(voiceTxt);
        }
	}
	
	void ScaleVoiceIcon() {
		iTween.ScaleTo(voiceIcon, iTween.Hash("scale", voiceIconOriginalScale, "time", 0.3f));
	}
	
	void SetLocalizations(EventRouter.Event evt) {
		LocalizeCreditsTxt();
		ShowVoiceTxt();
	}
	
	void LocalizeCreditsTxt() {
		// Starts from empty so repeated language changes don't append. The English table's length
		// sets the entry count. All entries but the last become title lines, each ending in a
		// newline, and the last is the fine print. With 5 entries, 0 to 3 are titles and 4 is the
		// fine print.
		string creditsTitlesLoc = string.Empty;
		
		for(int i=0; i<StringsEN.credits.Length-1; i++) {
			creditsTitlesLoc += Strings.GetCredits(i);
			creditsTitlesLoc += "\n";
		}
		
		creditsTitlesTxt.GetComponent<EasyFontTextMesh>().Text = creditsTitlesLoc;
		
		creditsFineprintTxt.GetComponent<EasyFontTextMesh>().Text = Strings.GetCredits(StringsEN.credits.Length-1);
		creditsFineprintTxt.GetComponent<MultilineText>().SetMultiline();
	}
	
	void CancelQuit() {
		quitConfirm.SetActive(false);
		menu = menus.MAIN;
	}
	
	IEnumerator QuitGame() {
		// Clears subscriptions and all tweens, waits one frame, then quits.
		EventRouter.Clear();
		iTween.Stop();
		yield return null;
		
		Application.Quit();
	}
	
	UniWebView _webView;
	void LoadWebpage(string website) {
		// Reuses a UniWebView already on this object, or adds one.
		_webView = GetComponent<UniWebView>();
		if (_webView == null) _webView = gameObject.AddComponent<UniWebView>();
		int scale = UniWebViewHelper.RunningOnRetinaIOS() ? 2 : 1;
		// The top inset is screen height divided by 8, or by 16 on retina iOS; a 1536-pixel retina
		// screen gives 96. The other edges get 5.
		int edgeInset = Screen.height / (8 * scale);
		_webView.insets = new UniWebViewEdgeInsets(edgeInset, 5, 5, 5);
		_webView.url = website;
		_webView.Load();
		_webView.Show();
		
		// Any state other than MAIN is treated as options, which also hides the back button.
		// webCloser is the control that closes the page.
		if(menu == menus.MAIN) {
			mainMenuUI.SetActive(false);
			menu = menus.WEBVIEWMAIN;
		}
		else {
			optionsUI.SetActive(false);
			menu = menus.WEBVIEWOPTIONS;
			backButton.SetActive(false);
		}
		
		webCloser.SetActive(true);
	}
	
	/// <summary>
	/// On success the view is shown; on failure the error is only logged.
	/// </summary>
	void OnLoadComplete(UniWebView webView, bool success, string errorMessage) {
		Debug.Log("success is " + success);
		if (success) {
			webView.Show();
		} else {
			Debug.Log("Something wrong in webview loading: " + errorMessage);
		}
	}
	
	void CloseWebpage() {
		// Only the reference is dropped; the component stays on the object, and LoadWebpage finds
		// it again with GetComponent.
		_webView.Hide();
		_webView = null;
		
		webCloser.SetActive(false);
	}
	
	public void CloseWeb() {
		CloseWebpage();
		// Restores whichever UI LoadWebpage hid, based on the recorded web state.
		if(menu == menus.WEBVIEWMAIN) {
			mainMenuUI.SetActive(true);
			menu = menus.MAIN;
		}
		else if(menu == menus.WEBVIEWOPTIONS) {
			optionsUI.SetActive(true);
			menu = menus.OPTIONS;
			backButton.SetActive(true);
		}
	}
}
