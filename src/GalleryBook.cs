/*
 * Drives a menu book on the title screen that opens into an index, a gallery of unlockable items,
 * a page of stats and a page of hints and cutscenes. Button presses arrive as name strings in
 * ProcessButton and move the book through three depth levels held in uiLayer (0 index, 1 left
 * page, 2 right-page close-up). Each move starts a page-flip animation and an iTween camera glide,
 * then uses delayed Invoke calls to swap page contents partway through. Update handles
 * drag-scrolling of the icon and hint lists, dismissal of a spoken hint and the Escape key. Unlock
 * and viewed state is read from Globals and PlayerPrefs, and viewing an item writes back to both.
 */
using UnityEngine;
using System;
using System.Collections;

public class GalleryBook : MonoBehaviour {
	
	public Animator animator;
	public GameObject pageRight, galleryPageLayout;
	
	public GameObject titlescreenJunk, camLeftPage, camCentered, camRightPage, galleryIcons, galleryButtonNewIndicator, whatevsRoot, hintsRoot, cutscenesRoot;
	
	public GameObject[] galleryMeshes, galleryIconNames, galleryUnviewedNotifications, galleryIconGrfxs, cutscenePhotos, cutsceneButtonTxts, hintButtonTxts, hintButtonContextTxts, gamecenterObjects;
	
	public GameObject galleryNameTxt, galleryNameTxt2, galleryDescriptionTxt, galleryFactsHeaderTxt, galleryFactsTxt, galleryTipTxt, galleryPercentageTxt;
	
	public GameObject questsCompleteCountTxt, stepsCountTxt, timePlayedCountTxt;
	
	public GameObject hintsScroller, hintSpeechBubble, hintDarkness, hintSpeechTxt, hintJakeFace, voice;
	
	public GameObject indexRoot, indexRootLeftPage;
	
	public GameObject cheevos, cheevoPercentageTxt;
	
	/// <summary>
	/// Work buffers for icon and mesh sets; sizes are fixed in Awake.
	/// </summary>
	private GameObject[] loadedIconSets, loadedMeshSets;
	private bool[] instantiatedIconSets, instantiatedMeshes;
	private int workingIconSet;
	
	/// <summary>
	/// Scroll limits in local Y for the gallery icon list (slideMin to slideMax) and the hint list
	/// (slideMin to slideMaxHints).
	/// </summary>
	private float slideMax = 30f;
	private float slideMaxHints = 11f;
	private float slideMin = 0f;
	/// <summary>
	/// Drag state measured in screen heights: the finger's Y from the previous frame, this frame's
	/// change, and the last change that was not zero, which is kept for the fling on release.
	/// </summary>
	private float fingerSlideStart = 0f;
	private float slideVelocity = 0f;
	private float lastNonZeroSlide = 0f;
	
	/// <summary>
	/// True once a drag passes the threshold in Update, so title screen buttons are disabled only
	/// once per drag.
	/// </summary>
	private bool swiping = false;
	
	/// <summary>
	/// Depth in the book: 0 is the index, 1 a left page (gallery icons or stats), 2 the right-page
	/// close-up (gallery item, hints or cutscenes). ProcessButton and ProcessBackButton branch on
	/// it.
	/// </summary>
	private int uiLayer;
	
	/// <summary>
	/// Set and cleared by the delayed page enable/disable calls; the back button does nothing while
	/// it is false.
	/// </summary>
	private bool bookOpen = false;
	
	const int MENU_INDEX = 0;
	const int MENU_GALLERY = 1;
	const int MENU_WHATEVS = 2;
	const int MENU_HINTS = 3;
	
	/// <summary>
	/// One of the MENU_ constants; Update scrolls only for the gallery and hints values.
	/// </summary>
	private int currentMenu;
	
	/// <summary>
	/// Index of the gallery mesh shown last, so it can be hidden before another is shown or when
	/// leaving the page.
	/// </summary>
	private int lastGalleryObject;
	
	enum menus { INDEX, GALLERY, WHATEVS, HINTS };
	private Vector3 meshPosition = new Vector3(2.587637f, 2.17157f, -2.905279f);
	
	/// <summary>
	/// Zero when no hint is being spoken; otherwise the seconds since the hint started, beginning
	/// at 0.1, and used to block an early dismiss tap.
	/// </summary>
	private float jakeHintSpeakCounter = 0f;
	/// <summary>
	/// Kept so the speech bubble can be restored after StopHintTalking scales it down to zero.
	/// </summary>
	private Vector3 hintSpeechBubbleOriginalScale;
	
	public Material blankPhotoMat;
	
	void Awake(){	
		
		instantiatedIconSets = new bool[16];
		instantiatedMeshes = new bool[64];
		
		// Read before any hint has run, while the bubble still has its scene scale.
		hintSpeechBubbleOriginalScale = hintSpeechBubble.transform.localScale;
		
		questsCompleteCountTxt.GetComponent<EasyFontTextMesh>().Text = Globals.totalQuestsComplete.ToString();
		
		
		stepsCountTxt.GetComponent<EasyFontTextMesh>().Text = PlayerPrefs.GetInt("enemiesPunched").ToString();
		
		// Splits the play time into hours and leftover minutes, for example 3725 seconds gives 1
		// hour and 2 minutes, shown as "1:02" because single-digit minutes get a leading zero.
		int hours = Globals.totalSecondsPlayed / 3600;
		int minutes = (Globals.totalSecondsPlayed - hours * 3600) / 60;
		string minutesText;
		
		if(minutes < 10){
			minutesText = hours.ToString() + ":0" + minutes.ToString();
		}else{
			minutesText = hours.ToString() + ":" + minutes.ToString();
		}
		timePlayedCountTxt.GetComponent<EasyFontTextMesh>().Text = minutesText;
		// Shows or hides the "new" marker on the gallery button before the book is first opened.
		CheckUnviewedGalleryItems();
		

		int unlockCount = 0;
		for(int i = 0; i < Globals.galleryUnlocked.Length; i ++){
			if(Globals.galleryUnlocked[i] == 1){
				unlockCount ++;
			}
		}
		
		// Integer division rounds down: 7 unlocked out of 20 gives 35%.
		int percent = unlockCount * 100 / Globals.galleryUnlocked.Length;
		galleryPercentageTxt.GetComponent<EasyFontTextMesh>().Text = percent.ToString() + "%";
		
		if(Application.platform == RuntimePlatform.Android ){
			for(int i = 0; i < gamecenterObjects.Length; i++){
				gamecenterObjects[i].SetActive(false);
			}
			cheevoPercentageTxt.SetActive(false);
		}
	}
	
	void Update() {
		
		// By operator precedence, scrolling runs in the gallery only while uiLayer is 1, but in
		// the hints menu at any layer.
		if(uiLayer == 1 && currentMenu == MENU_GALLERY || (currentMenu == MENU_HINTS)){
			if(Input.GetMouseButtonDown(0)){
				slideVelocity = 0f;
				lastNonZeroSlide = 0f;
				// The finger position is divided by screen height, so drag speed is the same on
				// every resolution.
				fingerSlideStart = Input.mousePosition.y / Screen.height;	
			}
			
			if(Input.GetMouseButton(0)){
				float fingerSlide = Input.mousePosition.y / Screen.height;
				// Change since the previous frame, not since the touch began, because
				// fingerSlideStart is moved forward below.
				slideVelocity = fingerSlide - fingerSlideStart;
				
				if(slideVelocity < 0 || slideVelocity > 0){
					lastNonZeroSlide = slideVelocity;
				}else{
					// When the finger is held still, the stored fling fades by 8 times deltaTime
					// per frame, so a pause before lifting gives a weaker fling.
					lastNonZeroSlide -= lastNonZeroSlide * Time.deltaTime * 8f;
				}

				
				fingerSlideStart = fingerSlide;
				
				//THIS BIT PREVENTS BUTTONS FROM BEING ABLE TO BE PRESSED WHILE THERE IS SCROLLING GOING ON
				if(!swiping && Mathf.Abs(slideVelocity) > .005f){
					swiping = true;
					Camera.main.GetComponent<Titlescreen>().DisableButtons();
				}
			}
			
			if(Input.GetMouseButtonUp(0)){
				// On release the last real finger movement becomes the fling speed, which then
				// decays in the scroll code below.
				slideVelocity = lastNonZeroSlide;
				Camera.main.GetComponent<Titlescreen>().EnableButtons();
				swiping = false;
			}
			
			if(galleryIcons.activeSelf){
				// Each unit of speed moves the list 4 units: a drag of 1% of the screen height in
				// one frame moves it 0.04.
				galleryIcons.transform.Translate(0f, slideVelocity * 4f, 0f);
			
				// Decay of the fling: at 60 fps the speed is multiplied by about 0.93 each frame.
				slideVelocity -= slideVelocity * Time.deltaTime * 4f;
			
				// Clamping also zeroes the speed, so a fling stops dead at either end of the list.
				if(galleryIcons.transform.localPosition.y < slideMin){
					slideVelocity = 0f;
					galleryIcons.transform.localPosition = new Vector3(0f, slideMin, 0f);
				}
			
				if(galleryIcons.transform.localPosition.y > slideMax){
					slideVelocity = 0f;
					galleryIcons.transform.localPosition = new Vector3(0f, slideMax, 0f);
				}
			
			}else if(hintsRoot.activeSelf){
				// Same scrolling as the gallery branch but on the hint list, with its own smaller
				// upper limit.
				hintsScroller.transform.Translate(0f, slideVelocity * 4f, 0f);
			
				slideVelocity -= slideVelocity * Time.deltaTime * 4f;
			
				if(hintsScroller.transform.localPosition.y < slideMin){
					slideVelocity = 0f;
					hintsScroller.transform.localPosition = new Vector3(0f, slideMin, 0f);
				}
			
				if(hintsScroller.transform.localPosition.y > slideMaxHints){
					slideVelocity = 0f;
					hintsScroller.transform.localPosition = new Vector3(0f, slideMaxHints, 0f);
				}
			}
		}
		
		if(jakeHintSpeakCounter > 0){
			jakeHintSpeakCounter += Time.deltaTime;
			
			// The counter starts at 0.1, so a tap can dismiss the hint only after about 0.4
			// seconds, which keeps the tap that opened it from closing it.
			if(jakeHintSpeakCounter > .5f){
				//we can dismiss
				
				if(Input.GetMouseButtonDown(0)){
					jakeHintSpeakCounter = 0f;
					StartCoroutine(StopHintTalking());
				}
			}
		}		
		
		// The Escape key, which is the Android back button, takes the same path as the on-screen
		// back button.
		if(Input.GetKeyDown(KeyCode.Escape)){
			ProcessBackButton();
		}
	}
	
	/// <summary>
	/// The animator integer "Open" drives the cover; the right page is switched on after 0.175
	/// seconds so it appears while the cover swings.
	/// </summary>
	public void OpenBook(){
		animator.SetInteger("Open", 1);
		Invoke("EnablePages", .175f);
	}
	
	/// <summary>
	/// The pages stay active for 0.375 seconds so they remain visible while the cover closes.
	/// </summary>
	public void CloseBook(){
		animator.SetInteger("Open", -1);
		Invoke("DisablePages", .375f);
	}

	/// <summary>
	/// Marks the book open for ProcessBackButton and shows the platform leaderboard and achievement
	/// buttons only on iPhone; the achievement percentage text is hidden on every platform.
	/// </summary>
	void EnablePages(){
		bookOpen = true;
		pageRight.SetActive(true);
		
		EventRouter.Publish((Enum)Globals.eventTypes.PLAYSFX, this, new object[] { new PlaySFXEvent(SFXManager.SFX.bookOpen, Camera.main.transform.position, Camera.main.transform)});
		
		if(Application.platform == RuntimePlatform.IPhonePlayer){
			for(int i = 0; i < gamecenterObjects.Length; i++){
				gamecenterObjects[i].SetActive(true);
			}
			cheevoPercentageTxt.SetActive(false);
		} else {
			for(int i = 0; i < gamecenterObjects.Length; i++){
				gamecenterObjects[i].SetActive(false);
			}
			cheevoPercentageTxt.SetActive(false);
		}
	}
	
	void DisablePages(){
		bookOpen = false;
		pageRight.SetActive(false);
		
		EventRouter.Publish((Enum)Globals.eventTypes.PLAYSFX, this, new object[] { new PlaySFXEvent(SFXManager.SFX.bookClose, Camera.main.transform.position, Camera.main.transform)});
	}
	
	/// <summary>
	/// Called through Invoke 0.4 seconds after the forward flip, so the index is swapped for the
	/// icon grid while the page is turning.
	/// </summary>
	void InstantiateIconSet(){
		galleryIcons.SetActive(true);
		indexRoot.SetActive(false);
		indexRootLeftPage.SetActive(false);
		
		PlaceUnviewedGalleryIcons();
	}
	
	/// <summary>
	/// Buttons are told apart by name. Numbered buttons carry their index after a fixed prefix,
	/// read with Substring: "gallery3" gives 3, "icon12" gives 12 and "buttonCutscene2" gives 2.
	/// int.Parse throws if the suffix is not a number. The index-page buttons work only at uiLayer
	/// 0 and the hints and cinematics buttons only at uiLayer 1; the other buttons are not checked
	/// against the layer.
	/// </summary>
	public void ProcessButton(string buttonName){
		if(buttonName.StartsWith("gallery") && uiLayer == 0){
			int argument = int.Parse(buttonName.Substring(7));
			
			FlipToGallery(argument);	
			
			currentMenu = MENU_GALLERY;
			
			EventRouter.Publish((Enum)Globals.eventTypes.PLAYSFX, this, new object[] { new PlaySFXEvent(SFXManager.SFX.pageForward, Camera.main.transform.position, Camera.main.transform)});			
		}
		
		else if(buttonName == "buttonWhatev" && uiLayer == 0){
			FlipToWhatevs();
			
			currentMenu = MENU_WHATEVS;
			
			EventRouter.Publish((Enum)Globals.eventTypes.PLAYSFX, this, new object[] { new PlaySFXEvent(SFXManager.SFX.pageForward, Camera.main.transform.position, Camera.main.transform)});
		}
		
		else if(buttonName == "buttonHints" && uiLayer == 1){
			ShowHints();
			currentMenu = MENU_HINTS;
		}
		
		else if(buttonName == "buttonCinematics" && uiLayer == 1){
			ShowCutscenes();
		}
		
		else if(buttonName == "buttonBack"){
			ProcessBackButton();
		}
		
		else if(buttonName.StartsWith("icon")){
			// Locked items only play a buzzer. Unlocked ones disable title buttons until
			// ShowGalleryItem re-enables them after its 0.75-second camera pan.
			int argument = int.Parse(buttonName.Substring(4));
			
			if(Globals.galleryUnlocked[argument] == 1){
			 	ShowGalleryItem(argument);
				EventRouter.Publish((Enum)Globals.eventTypes.PLAYSFX, this, new object[] { new PlaySFXEvent(SFXManager.SFX.buttonRelease, transform.position, transform)});	
			
				Camera.main.GetComponent<Titlescreen>().DisableButtons();
			}else{
				EventRouter.Publish((Enum)Globals.eventTypes.PLAYSFX, this, new object[] { new PlaySFXEvent(SFXManager.SFX.buzzer, Camera.main.transform.position, Camera.main.transform)});
			}
		}
		
		else if(buttonName.StartsWith("buttonCutscene")){
			int cutsceneIndex = int.Parse(buttonName.Substring(14));
			
			// A cutscene plays only when Globals.sawMilestone is at least its number, so with
			// sawMilestone 2, buttons 0 to 2 play and button 3 buzzes.
			if(Globals.sawMilestone < cutsceneIndex){
				EventRouter.Publish((Enum)Globals.eventTypes.PLAYSFX, this, new object[] { new PlaySFXEvent(SFXManager.SFX.buzzer, Camera.main.transform.position, Camera.main.transform)});	
			}else{
				if(cutsceneIndex == 2) {
					Globals.portalDifficulty = 1;
				}
				else if(cutsceneIndex == 3) {
					Globals.portalDifficulty = 2;
				}
				
				Camera.main.GetComponent<Titlescreen>().DisableButtons();
				EventRouter.Publish((Enum)Globals.eventTypes.PLAYSFX, this, new object[] { new PlaySFXEvent(SFXManager.SFX.buttonRelease, transform.position, transform)});	
				// These globals must be set before LoadGameFromGallery, which starts the game with
				// them.
				Globals.cinematicReturnsToTitle = true;
				Globals.showMilestoneCinematic = cutsceneIndex;
				titlescreenJunk.GetComponent<Titlescreen>().LoadGameFromGallery();
			}
		}
		
		else if(buttonName.StartsWith("buttonHint")){
			ProcessHintButton(buttonName);
		}
		
		else if(buttonName.StartsWith("buttonLeaderboards")){
			cheevos.GetComponent<CheevosManager>().OpenLeaderboardUI();
		}
		
		else if(buttonName.StartsWith("buttonCheevos")){
			cheevos.GetComponent<CheevosManager>().OpenCheevoUI();
		}
	}

	/// <summary>
	/// Each press goes back one level. At the index it either returns to the main menu or, when the
	/// book was entered straight into the gallery, closes the book and loads the game.
	/// </summary>
	void ProcessBackButton(){
		
		if(bookOpen == false){
			return;	
		}
		
		if(uiLayer == 0){
			if(Globals.menuSkipToGallery == false){
				titlescreenJunk.GetComponent<Titlescreen>().MainMenuTransition();
			}else{
				CloseBook();
				titlescreenJunk.GetComponent<Titlescreen>().LoadGameFromGallery();
			}
		}else if(uiLayer == 1){
			uiLayer = 0;
			FlipBackToIndex();
			// The item mesh and stats page are hidden after 0.4 seconds, matching the back flip,
			// so they do not vanish before the page covers them.
			Invoke("DisableGalleryItem", .4f);
			Invoke("DisableWhatevs", .4f);
			
			currentMenu = MENU_INDEX;
			
			hintsRoot.SetActive(false);
			cutscenesRoot.SetActive(false);
			
			EventRouter.Publish((Enum)Globals.eventTypes.PLAYSFX, this, new object[] { new PlaySFXEvent(SFXManager.SFX.pageBackward, Camera.main.transform.position, Camera.main.transform)});	
		}else if(uiLayer == 2){
			PanBackToLeftPage();
			
			// Leaving the hints page sets the menu to WHATEVS, which stops Update from scrolling
			// the hint list.
			if(currentMenu == MENU_HINTS){
				currentMenu = MENU_WHATEVS;
			}
		}
	}
	
	/// <summary>
	/// Colors locked icons and names before the icon set appears. The loop reads
	/// Globals.galleryUnlocked at every index of galleryIconNames, so that array must be at least
	/// as long.
	/// </summary>
	void FlipToGallery(int galleryIndex){
		
		// Index parsed from the gallery button name; it is stored here and read nowhere else in
		// this class.
		workingIconSet = galleryIndex;
		pageRight.animation.Play("Flip forward");
		
		Invoke("InstantiateIconSet", .4f);
			
		uiLayer = 1;
		
		iTween.MoveTo(Camera.main.gameObject, iTween.Hash("position", camLeftPage.transform.position, "time",  1,  "easetype", iTween.EaseType.easeInOutSine));
		iTween.RotateTo(Camera.main.gameObject, iTween.Hash("rotation", camLeftPage.transform.eulerAngles, "time",  1,  "easetype", iTween.EaseType.easeInOutSine));
		
		galleryFactsHeaderTxt.GetComponent<TextMesh>().text = Strings.GetGeneralMenu(0);
		if(Globals.language == Globals.languages.ARABIC){
			// The Arabic fix is run after each new text is set, because it works on the text the
			// object holds at that moment.
			Camera.main.GetComponent<ArabicFix>().FixThisText(galleryFactsHeaderTxt);
		}
		
		bool all_UNLOCKED;
		all_UNLOCKED = true;
		
		for(int i = 0; i < galleryIconNames.Length; i ++){
			if(Globals.galleryUnlocked[i] == 1){
				galleryIconNames[i].GetComponent<TextMesh>().text = Strings.GetGalleryShortName(i);
				
				if(Globals.language == Globals.languages.ARABIC){
					Camera.main.GetComponent<ArabicFix>().FixThisText(galleryIconNames[i]);
				}
			}else{
				galleryIconNames[i].GetComponent<TextMesh>().text = "?????";
				// Locked entries get a black icon and a dark gray frame, the frame being the
				// icon's parent renderer.
				galleryIconGrfxs[i].renderer.material.color = Color.black;
				galleryIconGrfxs[i].transform.parent.renderer.material.color = new Color(.25f, .25f, .25f);

				//else not unlocked, so doesn't count 
				all_UNLOCKED = false;
			}
		}
		
		// achievement to check for all gallery mods unlocked
		if (all_UNLOCKED == true) 	{	cheevos.GetComponent<CheevosManager>().CheevoProgress(100.0f, "ach_unlockFullGallery"); }
	}
	
	/// <summary>
	/// Same flip and camera glide as the gallery, but the stats page replaces the index after 0.4
	/// seconds.
	/// </summary>
	void FlipToWhatevs(){
		pageRight.animation.Play("Flip forward");
		
		Invoke("EnableWhatevs", .4f);
		
		uiLayer = 1;
		
		iTween.MoveTo(Camera.main.gameObject, iTween.Hash("position", camLeftPage.transform.position, "time",  1,  "easetype", iTween.EaseType.easeInOutSine));
		iTween.RotateTo(Camera.main.gameObject, iTween.Hash("rotation", camLeftPage.transform.eulerAngles, "time",  1,  "easetype", iTween.EaseType.easeInOutSine));
	}
	
	void EnableWhatevs(){
		whatevsRoot.SetActive(true);
		
		indexRoot.SetActive(false);
		indexRootLeftPage.SetActive(false);
	}
	
	/// <summary>
	/// Also runs through Invoke from the back button when leaving the gallery, where it brings the
	/// index back.
	/// </summary>
	void DisableWhatevs(){
		whatevsRoot.SetActive(false);
		
		indexRoot.SetActive(true);
		indexRootLeftPage.SetActive(true);
	}
	
	/// <summary>
	/// Button j is labeled from hintViewed[j]; ProcessHintButton reads the same arrays with its
	/// 1-based button number minus one.
	/// </summary>
	private void ShowHints(){
		uiLayer = 2;
		
		hintsRoot.SetActive(true);
		cutscenesRoot.SetActive(false);
		
		iTween.MoveTo(Camera.main.gameObject, iTween.Hash("position", camRightPage.transform.position, "time",  .75f,  "easetype", iTween.EaseType.easeInOutCubic));
		iTween.RotateTo(Camera.main.gameObject, iTween.Hash("rotation", camRightPage.transform.eulerAngles, "time",  .75f,  "easetype", iTween.EaseType.easeInOutCubic));
		
		for(int j = 0; j < hintButtonTxts.Length; j++){
			if(Globals.hintViewed[j] == 0){
				hintButtonTxts[j].GetComponent<TextMesh>().text = "?????";
			}else{
				hintButtonTxts[j].GetComponent<TextMesh>().text = Strings.GetRandomHintShort(j);
			}
			// Line wrapping is applied after each new text, because the text changes on every
			// visit.
			hintButtonTxts[j].GetComponent<MultilineText>().SetMultiline();
			
			if(Globals.language == Globals.languages.ARABIC){
				Camera.main.GetComponent<ArabicFix>().FixThisText(hintButtonTxts[j]);
			}
		}
		
		for(int j = 0; j < hintButtonContextTxts.Length; j++){
			if(Globals.hintContextViewed[j] == 0){
				hintButtonContextTxts[j].GetComponent<TextMesh>().text = "?????";
			}else{
				hintButtonContextTxts[j].GetComponent<TextMesh>().text = Strings.GetContextualHintShort(j);
			}
			hintButtonContextTxts[j].GetComponent<MultilineText>().SetMultiline();
			if(Globals.language == Globals.languages.ARABIC){
				Camera.main.GetComponent<ArabicFix>().FixThisText(hintButtonContextTxts[j]);
			}
		}
	}
	
	private void ShowCutscenes(){
		uiLayer = 2;
		
		cutscenesRoot.SetActive(true);
		hintsRoot.SetActive(false);
		
		iTween.MoveTo(Camera.main.gameObject, iTween.Hash("position", camRightPage.transform.position, "time",  .75f,  "easetype", iTween.EaseType.easeInOutCubic));
		iTween.RotateTo(Camera.main.gameObject, iTween.Hash("rotation", camRightPage.transform.eulerAngles, "time",  .75f,  "easetype", iTween.EaseType.easeInOutCubic));
		
		// Cutscene i is labeled when sawMilestone is at least i + 1. With sawMilestone 2, buttons
		// 0 and 1 show titles and buttons 2 and 3 show "?????" and the blank photo material.
		if(Globals.sawMilestone < 4){
			cutsceneButtonTxts[3].GetComponent<EasyFontTextMesh>().Text = "?????";
			cutscenePhotos[3].renderer.material = blankPhotoMat;
		}else{
			cutsceneButtonTxts[3].GetComponent<EasyFontTextMesh>().Text = Strings.GetMiscMenu(75);
			if(Globals.language == Globals.languages.ARABIC){
				Camera.main.GetComponent<ArabicFix>().FixThisText(cutsceneButtonTxts[3]);
			}
		}
		
		if(Globals.sawMilestone < 3){
			cutsceneButtonTxts[2].GetComponent<EasyFontTextMesh>().Text = "?????";
			cutscenePhotos[2].renderer.material = blankPhotoMat;
		}else{
			cutsceneButtonTxts[2].GetComponent<EasyFontTextMesh>().Text = Strings.GetMiscMenu(74);
			if(Globals.language == Globals.languages.ARABIC){
				Camera.main.GetComponent<ArabicFix>().FixThisText(cutsceneButtonTxts[2]);
			}
		}
		
		if(Globals.sawMilestone < 2){
			cutsceneButtonTxts[1].GetComponent<EasyFontTextMesh>().Text = "?????";
			cutscenePhotos[1].renderer.material = blankPhotoMat;
		}else{
			cutsceneButtonTxts[1].GetComponent<EasyFontTextMesh>().Text = Strings.GetMiscMenu(73);
			if(Globals.language == Globals.languages.ARABIC){
				Camera.main.GetComponent<ArabicFix>().FixThisText(cutsceneButtonTxts[1]);
			}
		}
		
		if(Globals.sawMilestone < 1){
			cutsceneButtonTxts[0].GetComponent<EasyFontTextMesh>().Text = "?????";
			cutscenePhotos[0].renderer.material = blankPhotoMat;
		}else{
			cutsceneButtonTxts[0].GetComponent<EasyFontTextMesh>().Text = Strings.GetMiscMenu(72);
			if(Globals.language == Globals.languages.ARABIC){
				Camera.main.GetComponent<ArabicFix>().FixThisText(cutsceneButtonTxts[0]);
			}
		}
	}
	
	void ShowGalleryItem(int meshIndex){
		
		// Hides the mesh from the previous view first, so only one item is shown at a time.
		DisableGalleryItem();
		galleryPageLayout.SetActive(true);
		lastGalleryObject = meshIndex;
		
		uiLayer = 2;
		galleryMeshes[meshIndex].SetActive(true);
		// Each item has two long-name strings: item 3 uses entries 6 and 7.
		galleryNameTxt.GetComponent<TextMesh>().text = Strings.GetGalleryLongName(meshIndex*2);
		galleryNameTxt2.GetComponent<TextMesh>().text = Strings.GetGalleryLongName(meshIndex*2 + 1);
		galleryDescriptionTxt.GetComponent<TextMesh>().text = Strings.GetGalleryDescription(meshIndex);
		galleryFactsTxt.GetComponent<TextMesh>().text = Strings.GetGalleryFacts(meshIndex);
		galleryTipTxt.GetComponent<TextMesh>().text = Strings.GetGeneralMenu(1) + "\n" + Strings.getGalleryTip(meshIndex);
		
		if(Globals.language == Globals.languages.ARABIC){
			Camera.main.GetComponent<ArabicFix>().FixThisText(galleryNameTxt);
			Camera.main.GetComponent<ArabicFix>().FixThisText(galleryNameTxt2);
			Camera.main.GetComponent<ArabicFix>().FixThisText(galleryDescriptionTxt);
			Camera.main.GetComponent<ArabicFix>().FixThisText(galleryFactsTxt);
			Camera.main.GetComponent<ArabicFix>().FixThisText(galleryTipTxt);
		}
		
		
		iTween.MoveTo(Camera.main.gameObject, iTween.Hash("position", camRightPage.transform.position, "time",  .75f,  "easetype", iTween.EaseType.easeInOutCubic));
		iTween.RotateTo(Camera.main.gameObject, iTween.Hash("rotation", camRightPage.transform.eulerAngles, "time",  .75f,  "easetype", iTween.EaseType.easeInOutCubic));
		
		// Buttons were disabled in ProcessButton; they come back once the 0.75-second camera pan
		// ends.
		Invoke("EnableButtons", .75f);
			
		// Marked viewed both in memory and in PlayerPrefs under "galleryViewed" plus the index, so
		// the "new" markers stay gone after a restart.
		Globals.galleryViewed[meshIndex] = 1;
		PlayerPrefs.SetInt("galleryViewed" + meshIndex.ToString(), 1);
		
	}
	
	void PanBackToLeftPage(){
		uiLayer = 1;
		
		iTween.MoveTo(Camera.main.gameObject, iTween.Hash("position", camLeftPage.transform.position, "time",  .75f,  "easetype", iTween.EaseType.easeInOutCubic));
		iTween.RotateTo(Camera.main.gameObject, iTween.Hash("rotation", camLeftPage.transform.eulerAngles, "time",  .75f,  "easetype", iTween.EaseType.easeInOutCubic));
		
		if(currentMenu == MENU_GALLERY){
			// Rebuilds the badges so the item just viewed loses its unviewed badge.
			PlaceUnviewedGalleryIcons();
		}
	}
	
	void DisableGalleryItem(){
		galleryMeshes[lastGalleryObject].SetActive(false);
	}
	
	/// <summary>
	/// The index returns through DeactivateIconSet after 0.4 seconds, mid-flip, while the item
	/// layout is hidden at once.
	/// </summary>
	void FlipBackToIndex(){
		pageRight.animation.Play("Flip back");
		
		Invoke("DeactivateIconSet",.4f);
		
		galleryPageLayout.SetActive(false);
		
		iTween.MoveTo(Camera.main.gameObject, iTween.Hash("position", camCentered.transform.position, "time",  1,  "easetype", iTween.EaseType.easeOutSine));
		iTween.RotateTo(Camera.main.gameObject, iTween.Hash("rotation", camCentered.transform.eulerAngles, "time",  1,  "easetype", iTween.EaseType.easeOutSine));
	}
	
	void DeactivateIconSet(){
		galleryIcons.SetActive(false);
		indexRoot.SetActive(true);
		indexRootLeftPage.SetActive(true);
		// Rechecks after returning to the index so the gallery button's "new" marker matches items
		// viewed during this visit.
		CheckUnviewedGalleryItems();
	}
	
	void CheckUnviewedGalleryItems(){
		bool checkFlag = false;
		
		for(int i = 0; i < Globals.galleryViewed.Length; i++){
			//if un unlocked thing was not viewed, set new flag
			if(Globals.galleryUnlocked[i] != Globals.galleryViewed[i]){
				checkFlag = true;
			}
		}
		
		if(checkFlag){
			galleryButtonNewIndicator.SetActive(true);
		}else{
			galleryButtonNewIndicator.SetActive(false);
		}
	}
	
	void PlaceUnviewedGalleryIcons(){
		//check icon set
		for(int i = 0; i < Globals.galleryViewed.Length; i++){
			if(Globals.galleryUnlocked[i] != Globals.galleryViewed[i]){
				// The badge is moved under the icon's parent and placed at a fixed local offset,
				// turned 180 degrees on Y.
				galleryUnviewedNotifications[i].transform.parent = galleryIconNames[i].transform.parent;
				galleryUnviewedNotifications[i].transform.localPosition = new Vector3(-.6f, .1f, 0f);
				galleryUnviewedNotifications[i].transform.localEulerAngles = new Vector3(0f, 180f, 0f);
				galleryUnviewedNotifications[i].SetActive(true);
			}else{
				galleryUnviewedNotifications[i].SetActive(false);
			}
		}
	}
	
	/// <summary>
	/// Wrapper so the title screen buttons can be re-enabled through Invoke, which can only call
	/// methods of this class by name.
	/// </summary>
	void EnableButtons(){
		Camera.main.GetComponent<Titlescreen>().EnableButtons();	
	}
	
	/// <summary>
	/// Button numbers are 1-based. "buttonHintc3" picks contextual hint index 2 and voice clip
	/// "Jake_Hint_c_3"; "buttonHint3" picks hint index 2 and "Jake_Hint_3". A hint not yet seen
	/// only buzzes and returns before any audio or overlay changes.
	/// </summary>
	void ProcessHintButton(string buttonName){
		string voiceString = string.Empty;
		
		if(buttonName.StartsWith("buttonHintc")){
			string number = buttonName.Substring(11);
			int num = int.Parse(number);
			
			if(Globals.hintContextViewed[num - 1] == 0){
				EventRouter.Publish((Enum)Globals.eventTypes.PLAYSFX, this, new object[] { new PlaySFXEvent(SFXManager.SFX.buzzer, Camera.main.transform.position, Camera.main.transform)});
				return;
			}else{
				EventRouter.Publish((Enum)Globals.eventTypes.PLAYSFX, this, new object[] { new PlaySFXEvent(SFXManager.SFX.buttonRelease, transform.position, transform)});	
				voiceString = "voice/jake/Jake_Hint_c_" + number;
				hintSpeechTxt.GetComponent<TextMesh>().text = Strings.GetContexualHint(num - 1);
				
				if(Globals.language == Globals.languages.ARABIC){
				Camera.main.GetComponent<ArabicFix>().FixThisText(hintSpeechTxt);
				}
			}	
		}else{
		
			string number = buttonName.Substring(10);
			int num = int.Parse(number);
			
			if(Globals.hintViewed[num - 1] == 0){
				EventRouter.Publish((Enum)Globals.eventTypes.PLAYSFX, this, new object[] { new PlaySFXEvent(SFXManager.SFX.buzzer, Camera.main.transform.position, Camera.main.transform)});
				return;
			}else{
				EventRouter.Publish((Enum)Globals.eventTypes.PLAYSFX, this, new object[] { new PlaySFXEvent(SFXManager.SFX.buttonRelease, transform.position, transform)});	
				voiceString = "voice/jake/Jake_Hint_" + number;
				hintSpeechTxt.GetComponent<TextMesh>().text = Strings.GetRandomHint(num - 1);
				
				if(Globals.language == Globals.languages.ARABIC){
				Camera.main.GetComponent<ArabicFix>().FixThisText(hintSpeechTxt);
				}
			}
		}
		
		// The clip is loaded by path from Resources on each press.
		voice.audio.clip = (AudioClip)Resources.Load(voiceString, typeof(AudioClip));
		voice.audio.Play();
		
		hintDarkness.SetActive(true);
		hintSpeechBubble.SetActive(true);
		// The scale is reset first because StopHintTalking leaves the bubble at zero, and
		// ScaleFrom animates from zero up to the current scale.
		hintSpeechBubble.transform.localScale = hintSpeechBubbleOriginalScale;
		iTween.ScaleFrom(hintSpeechBubble, iTween.Hash("scale", Vector3.zero, "time",  .5f, "easetype", iTween.EaseType.easeOutBack));
		
		//jake behavior here!
		hintJakeFace.GetComponent<Talk>().enabled = true;
		// Starts the dismiss timer that Update advances; a tap counts only after it passes 0.5.
		jakeHintSpeakCounter = .1f;
		
		
		// Voice volume has a floor of 0.7: an SFX volume of 0.4 plays at 0.7 and 0.9 plays at 0.9.
		if(Globals.sfxVolume <= .7f){
			voice.audio.volume = .7f;
		}else{
			voice.audio.volume = Globals.sfxVolume;
		}
		
		// Music is lowered to a quarter of the music setting during the hint; StopHintTalking sets
		// it to half.
		titlescreenJunk.GetComponent<Titlescreen>().ChangeMusicVolume(Globals.musicVolume * .25f);
	}
	
	/// <summary>
	/// The shrink animation, face and voice stop at once, and the darkness stays up until the
	/// 0.5-second shrink has finished.
	/// </summary>
	IEnumerator StopHintTalking(){
		iTween.ScaleTo(hintSpeechBubble, iTween.Hash("scale", Vector3.zero, "time",  .5f, "easetype", iTween.EaseType.easeInBack));
		hintJakeFace.GetComponent<Talk>().enabled = false;
		voice.audio.Stop();
		
		yield return new WaitForSeconds(.5f);
		
		hintDarkness.SetActive(false);
		titlescreenJunk.GetComponent<Titlescreen>().ChangeMusicVolume(Globals.musicVolume * .5f);
	}	
}
