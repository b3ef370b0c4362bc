/*
 * Builds the title scene by hand (menu buttons, the music slider, the language list, the quit
 * dialog, the control toggle and the Titlescreen camera with its ButtonManager), then drives it
 * only through simulated mouse and key input and host frames. Lay wires every field Titlescreen is
 * given, and Opened waits out the intro pan. The press, release, tap and drag helpers turn world
 * positions into screen points through Camera.main, which the title camera becomes through its
 * tag. Each test starts with Scene.Reset, then checks camera positions, Globals, PlayerPrefs, the
 * button events the BUTTONPRESSED listener collected, and Host.errors.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The title screen: taps on the title camera's buttons open the menus, change the settings and the
// language, and Play asks for the game level. CNLogo and Selmetec lead into it.
public class TitleTests {
	/// <summary>
	/// Handles to the objects Lay builds, so tests can assert on them. buttons maps each button's
	/// name to its root; pressed holds the names carried by BUTTONPRESSED events, in the order they
	/// arrive.
	/// </summary>
	class Title {
		public Titlescreen screen;
		public GameObject cam, menuCam, optionsCam, music, back, languages, description, arabicLabel, logo, armLeft, armRight, slider;
		public GameObject quit, mainMenuUI, optionsUI, webCloser, voiceToggle, controlToggle;
		public EasyFontTextMesh voiceTxt;
		public readonly Dictionary<string, GameObject> buttons = new Dictionary<string, GameObject>();
		public readonly List<string> pressed = new List<string>();
	}

	/// <summary>
	/// With a null parent the object sits at the root, so local is then a world position; this is
	/// how the cameras are placed.
	/// </summary>
	static GameObject Child(string name, GameObject parent, Vector3 local) {
		GameObject go = Scene.Child(parent, name);
		go.transform.localPosition = local;
		go.transform.localRotation = Quaternion.identity;
		return go;
	}

	// A button as the scene holds one: a parent named for the action, a "Button"-tagged collider
	// (layer 0) under it.
	static GameObject Button(Title t, string name, GameObject parent, Vector3 position) {
		GameObject root = new GameObject(name);
		root.transform.parent = parent.transform;
		root.transform.position = position;
		GameObject hit = new GameObject("collider");
		// The tag and the Button script go on the collider child, while the root carries the name
		// the tests look up.
		hit.tag = "Button";
		hit.transform.parent = root.transform;
		hit.transform.localPosition = Vector3.zero;
		// The box is 0.6 high, and the main menu buttons are one unit apart, which leaves a 0.4
		// gap between neighbouring boxes.
		hit.AddComponent<BoxCollider>().size = new Vector3(2f, 0.6f, 0.2f);
		hit.AddComponent<Button>();
		// A second button with the same name replaces the earlier entry.
		t.buttons[name] = root;
		return root;
	}

	// A collider the title camera's raycast finds by its name (layer 0), such as the voices toggle.
	static GameObject Named(string name, GameObject parent, Vector3 position) {
		GameObject go = Child(name, parent, Vector3.zero);
		// Placed by world position after parenting, so the parent's transform does not shift it.
		go.transform.position = position;
		go.AddComponent<BoxCollider>().size = new Vector3(1f, 0.6f, 0.2f);
		return go;
	}

	// The music slider: a track on layer 10 turned so that its local z runs along the screen's x,
	// the knob root moved along it, and the "slider" collider (layer 0) on the knob.
	static GameObject MusicSlider(Title t, GameObject parent, Vector3 position) {
		GameObject rail = new GameObject("musicVolume");
		rail.transform.parent = parent.transform;
		rail.transform.position = position;
		// Turning 90° about y points the rail's local z along world x, so knob moves made in local
		// z appear as horizontal moves on screen.
		rail.transform.rotation = Quaternion.Euler(0f, 90f, 0f);
		GameObject track = Child("track", rail, Vector3.zero);
		track.layer = 10;
		// The box is 3 long in local z, which is 1.5 on each side of the rail's centre along world
		// x.
		track.AddComponent<BoxCollider>().size = new Vector3(0.2f, 0.4f, 3f);
		GameObject knob = Child("knob", rail, Vector3.zero);
		GameObject image = Child("image", knob, Vector3.zero);
		// Scene.Add leaves the slider inactive, so its fields can be set before Scene.Start runs
		// Awake and OnEnable.
		Slider slider = Scene.Add<Slider>("slider");
		slider.transform.parent = knob.transform;
		// After the turn, the knob's local x points to world −z, so this collider sits 0.5 nearer
		// the camera than the track, and a ray from the camera meets it first.
		slider.transform.localPosition = new Vector3(0.5f, 0f, 0f);
		slider.gameObject.AddComponent<BoxCollider>().size = new Vector3(0.3f, 0.4f, 0.3f);
		slider.buttonImage = image;
		slider.audioChannel = t.music;
		slider.setting = Slider.settings.MUSIC;
		Scene.Start(slider);
		return slider.gameObject;
	}

	// The title scene as the host lays it out: the main menu in front of menuCam, the options (and
	// the language list) in front of optionsCam, the title camera starting above the menu.
	static Title Lay() {
		Title t = new Title();
		Globals.loadAsync = false; // as Init leaves it
		GameObject ui = new GameObject("UI");
		// The cameras sit at z −10. The options content is placed near x 50 so that it is in front
		// of optionsCam.
		t.menuCam = Child("menuCam", null, new Vector3(0f, 0f, -10f));
		t.optionsCam = Child("optionsCam", null, new Vector3(50f, 0f, -10f));
		t.music = Scene.Blank("music");
		Button(t, "buttonPlay", ui, new Vector3(0f, 1.5f, 0f));
		Button(t, "buttonGallery", ui, new Vector3(0f, 0.5f, 0f));
		Button(t, "buttonOptions", ui, new Vector3(0f, -0.5f, 0f));
		Button(t, "buttonCredits", ui, new Vector3(0f, -1.5f, 0f));
		Button(t, "buttonPrivacy", ui, new Vector3(0f, -3f, 0f));
		// The back button belongs to the options area and starts hidden; tapping Options is
		// expected to show it.
		t.back = Button(t, "buttonBack", ui, new Vector3(46f, 3f, 0f));
		t.back.SetActive(false);
		Button(t, "buttonLanguage", ui, new Vector3(50f, 2f, 0f));
		t.voiceToggle = Named("voiceCollider", ui, new Vector3(54f, 2f, 0f));
		t.slider = MusicSlider(t, ui, new Vector3(50f, 0f, 0f));
		t.languages = new GameObject("languagesMenu");
		t.languages.transform.parent = ui.transform;
		Button(t, "buttonLanguageEN", t.languages, new Vector3(47f, -3f, 0f));
		Button(t, "buttonLanguageAR", t.languages, new Vector3(53f, -3f, 0f));
		// The Arabic label is a child of the AR button; the first test checks its fixed text.
		t.arabicLabel = Child("arabicLabel", t.buttons["buttonLanguageAR"], Vector3.zero);
		t.languages.SetActive(false);

		t.quit = new GameObject("quitConfirm");
		t.quit.transform.parent = ui.transform;
		Button(t, "buttonPauseYes", t.quit, new Vector3(-5f, 3f, 0f));
		Button(t, "buttonPauseNo", t.quit, new Vector3(5f, 3f, 0f));
		t.quit.SetActive(false);

		ControlTouchToggle toggle = Scene.Add<ControlTouchToggle>("controlToggle");
		toggle.transform.parent = ui.transform;
		// The collider and the description are children of the toggle, so they exist before
		// Scene.Start fills its other fields.
		t.controlToggle = Named("controlcollider", toggle.gameObject, new Vector3(54f, -1.5f, 0f));
		t.description = Child("controlDescription", toggle.gameObject, new Vector3(50f, -1.5f, 0f));
		toggle.descriptionTxt = t.description;
		Scene.Start(toggle);

		t.logo = Scene.Blank("titleLogo");
		t.logo.AddComponent<TitleLoader>();

		// The Titlescreen's own object is the main camera: the MainCamera tag and the Camera make
		// Camera.main, and so OnScreen, look through it.
		Titlescreen title = Scene.Add<Titlescreen>("Main Camera");
		t.screen = title;
		t.cam = title.gameObject;
		t.cam.tag = "MainCamera";
		t.cam.AddComponent<Camera>();
		// Starts 5 above menuCam; Opened waits for the pan that brings it down.
		t.cam.transform.position = new Vector3(0f, 5f, -10f);
		ArabicFix fix = t.cam.AddComponent<ArabicFix>();
		// root is set before Fill, and Fill only fills unassigned fields, so the fix keeps ui as
		// its root.
		fix.root = ui;
		Scene.Fill(fix);
		title.menuCam = t.menuCam;
		title.optionsCam = t.optionsCam;
		title.optionsCamMid = Child("optionsCamMid", null, new Vector3(25f, 0f, -10f));
		title.overheadCam = Child("overheadCam", null, new Vector3(0f, 20f, -10f));
		t.armLeft = title.menuArmLeft = Child("menuArmLeft", null, new Vector3(6.5f, -3f, 0f));
		t.armRight = title.menuArmRight = Child("menuArmRight", null, new Vector3(-6.5f, -3f, 0f));
		title.backButton = t.back;
		title.languagesMenu = t.languages;
		title.arabicButton = t.arabicLabel;
		title.music = t.music;
		title.titleLogo = t.logo;
		title.voiceTxt = new GameObject("voiceTxt");
		title.voiceTxt.AddComponent<Renderer>();
		t.voiceTxt = title.voiceTxt.AddComponent<EasyFontTextMesh>();
		GameObject creditsCam = new GameObject("creditsCamera");
		creditsCam.AddComponent<Camera>();
		title.creditsHolder = Child("creditsHolder", creditsCam, Vector3.zero);
		title.creditsFineprintTxt = Scene.Blank("creditsFineprint");
		title.creditsFineprintTxt.AddComponent<MultilineText>().lineLength = 40;
		title.upsight = Scene.Blank("upsight");
		title.upsight.AddComponent<UpsightTimeTangle>();
		title.cheevos = Scene.Blank("cheevos");
		title.cheevos.AddComponent<CheevosManager>();
		t.webCloser = title.webCloser = Scene.Blank("webCloser");
		t.webCloser.SetActive(false);
		t.optionsUI = title.optionsUI = Scene.Blank("optionsUI");
		t.mainMenuUI = title.mainMenuUI = Scene.Blank("mainMenuUI");
		title.quitConfirm = t.quit;
		// Comes after every field is wired, because activation runs Awake and OnEnable at once;
		// any field still unset gets a blank.
		Scene.Start(title);

		ButtonManager manager = Scene.Add<ButtonManager>("ButtonManager");
		manager.buttonCam = t.cam;
		Scene.Start(manager);
		// Subscribed after everything has started. Data[0] is taken as the button's name.
		EventRouter.Subscribe(Globals.eventTypes.BUTTONPRESSED, e => t.pressed.Add((string)e.Data[0]));
		return t;
	}

	// The scene starts and the intro pan brings the title camera to the main menu.
	static Title Opened() {
		Title t = Lay();
		// The first frame starts the scene. buttonDisable stays true through the intro pan, which
		// the next line allows up to 6 s, and 0.5 s more lets the camera settle exactly on
		// menuCam.
		Host.Frame();
		Assert.True(t.screen.buttonDisable);
		Assert.True(Scene.RunUntil(() => !t.screen.buttonDisable, 6f));
		Host.Run(0.5f);
		Assert.Equal(t.menuCam.transform.position, t.cam.transform.position);
		return t;
	}

	static Vector3 OnScreen(Vector3 world) {
		// Always reads the current main camera, so screen points follow that camera wherever it
		// has panned.
		return Camera.main.WorldToScreenPoint(world);
	}

	static void Press(Vector3 screen) {
		// The pointer is placed in the same frame as the button goes down, so the press lands on
		// the target.
		Input.SetMousePosition(screen);
		Input.SetMouseButton(0, true);
		Host.Frame();
	}

	static void Release() {
		Input.SetMouseButton(0, false);
		Host.Frame();
	}

	static void Tap(Vector3 screen) {
		Press(screen);
		Release();
	}

	static void Tap(GameObject target) {
		Tap(OnScreen(target.transform.position));
	}

	// Taps a menu button and waits for the camera move it starts.
	static void TapAndPan(Title t, string button, GameObject to) {
		Tap(t.buttons[button]);
		// Exact equality: within 3 s the pan must end precisely on the target camera's position.
		Assert.True(Scene.RunUntil(() => t.cam.transform.position == to.transform.position, 3f));
	}

	// Presses the knob and drags it to the given offset along the track's front face.
	static void Drag(GameObject slider, float offset) {
		Press(OnScreen(slider.transform.position));

		// The slider's parent is the knob and the knob's parent is the rail, so this is the
		// track's centre; z −0.1 is the track's front face.
		Vector3 track = slider.transform.parent.parent.position;
		Input.SetMousePosition(OnScreen(track + new Vector3(offset, 0f, -0.1f)));
		// Three frames with the button still held let the knob follow the pointer before release.
		Host.Frames(3);
		Release();
	}

	[Fact]
	public void OptionsSliderArabicAndPlayThroughTaps() {
		Scene.Reset();
		Title t = Opened();
		string asked = null;
		// When InstantLoad is asked for, its script is put in place here so it can go on to the
		// level Play chose.
		Host.LevelLoaded += (index, name) => {
			asked = name;
			if (name == "InstantLoad") Scene.Start(Scene.Add<InstantLoad>("InstantLoad"));
		};

		// Screen point (20, 20) is on no button: the camera stays, back stays hidden and no event
		// is sent.
		Tap(new Vector3(20f, 20f, 0f));
		Host.Run(2f);
		Assert.Equal(t.menuCam.transform.position, t.cam.transform.position);
		Assert.False(t.back.activeSelf);
		Assert.Empty(t.pressed);

		TapAndPan(t, "buttonOptions", t.optionsCam);
		Assert.True(t.back.activeSelf);

		Drag(t.slider, 0.8f);
		// Dragging 0.8 along the track gives a music volume of 0.8, and the source plays at half
		// of that, 0.4; nothing is saved yet.
		Assert.Equal(0.8f, Globals.musicVolume, 3);
		Assert.Equal(0.4f, t.music.audio.volume, 3);
		Assert.False(PlayerPrefs.HasKey("musicVolume"));

		Tap(t.buttons["buttonLanguage"]);
		Assert.True(t.languages.activeSelf);
		Tap(t.buttons["buttonLanguageAR"]);
		// 0.2 s lets the language list close.
		Host.Run(0.2f);
		Assert.False(t.languages.activeSelf);
		Assert.Equal(Globals.languages.ARABIC, Globals.language);
		Assert.Equal(1, PlayerPrefs.GetInt("manualLanguage"));
		string raw = Strings.GetMiscMenu(9);
		string shown = t.description.GetComponent<EasyFontTextMesh>().Text;
		Assert.NotEqual(raw, shown);
		// The description shows entry 9 passed through ArabicFixer, not the raw entry.
		Assert.Equal(ArabicSupport.ArabicFixer.Fix(raw, false, false), shown);
		Assert.Equal(ArabicSupport.ArabicFixer.Fix("العربية", false, false), t.arabicLabel.GetComponent<EasyFontTextMesh>().Text);
		Assert.Equal("titlelogos/ATTime_Title_Arabic", t.logo.renderer.material.mainTexture.name);

		TapAndPan(t, "buttonBack", t.menuCam);
		// Going back saves the volume and the language.
		Assert.Equal(0.8f, PlayerPrefs.GetFloat("musicVolume", 0f), 3);
		Assert.Equal((int)Globals.languages.ARABIC, PlayerPrefs.GetInt("language"));

		Tap(t.buttons["buttonPlay"]);
		Assert.True(Scene.RunUntil(() => asked == "AdventureTime", 3f));
		Assert.Equal("AdventureTime", Application.loadedLevelName);
		Assert.Equal("AdventureTime", Globals.instantLoadLevelName);
		// Only Button-tagged colliders send events, so the empty-screen tap is absent and the
		// order follows the taps.
		Assert.Equal(new[] { "buttonOptions", "buttonLanguage", "buttonLanguageAR", "buttonBack", "buttonPlay" }, t.pressed);
		Assert.Empty(Host.errors);
	}

	// The hands come in to the row of the button held (MoveMenuHands), follow the press to another
	// button, and leave on release while the options move swings the right arm away.
	[Fact]
	public void TheHandsComeInOnThePressedMainMenuButtonAndLeaveOnRelease() {
		Scene.Reset();
		Title t = Opened();

		// The button is held without release, and 0.3 s lets the hands settle on that row at x
		// ±3.5.
		Press(OnScreen(t.buttons["buttonCredits"].transform.position));
		Host.Run(0.3f);
		Assert.True(t.armLeft.activeSelf);
		Assert.Equal(new Vector3(3.5f, -6.247565f, 0f), t.armLeft.transform.position);
		Assert.Equal(new Vector3(-3.5f, -6.247565f, 0f), t.armRight.transform.position);

		// Moving the held pointer to Options brings the hands to that row.
		Input.SetMousePosition(OnScreen(t.buttons["buttonOptions"].transform.position));
		Host.Run(0.3f);
		Assert.Equal(new Vector3(3.5f, -4.715683f, 0f), t.armLeft.transform.position);
		Assert.Equal(new Vector3(-3.5f, -4.715683f, 0f), t.armRight.transform.position);

		Release();
		Host.Run(0.5f);
		// On release the left arm goes back out to 6.5, and the right arm leaves with the options
		// move.
		Assert.Equal(new Vector3(6.5f, -4.715683f, 0f), t.armLeft.transform.position);
		Assert.Equal(new Vector3(-17.5f, 9.284317f, 0f), t.armRight.transform.position);
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void APressMovedOffItsButtonIsCancelled() {
		Scene.Reset();
		Title t = Opened();

		Press(OnScreen(t.buttons["buttonOptions"].transform.position));
		// The pointer leaves the button while it is held, so the release is on empty space and
		// nothing is sent.
		Input.SetMousePosition(new Vector3(20f, 20f, 0f));
		Host.Frame();
		Release();
		Host.Run(2f);
		Assert.Equal(t.menuCam.transform.position, t.cam.transform.position);
		Assert.False(t.back.activeSelf);
		Assert.Empty(t.pressed);
	}

	[Fact]
	public void TheSliderStopsAtTheEndsOfItsTrack() {
		Scene.Reset();
		Title t = Opened();
		TapAndPan(t, "buttonOptions", t.optionsCam);

		// A drag past the track's end at 1.4 stops the knob at local z 1, full volume 1, and the
		// source at 0.5.
		Drag(t.slider, 1.4f);
		Assert.Equal(1f, Globals.musicVolume);
		Assert.Equal(0.5f, t.music.audio.volume);
		Assert.Equal(1f, t.slider.transform.parent.localPosition.z);

		// The opposite end gives 0 for both.
		Drag(t.slider, -1.4f);
		Assert.Equal(0f, Globals.musicVolume);
		Assert.Equal(0f, t.music.audio.volume);
	}

	[Fact]
	public void TheLanguageListOpensWithoutAChoiceAndBackReturnsToOptions() {
		Scene.Reset();
		Title t = Opened();
		TapAndPan(t, "buttonOptions", t.optionsCam);

		// Opening the list changes neither the language nor manualLanguage.
		Tap(t.buttons["buttonLanguage"]);
		Assert.True(t.languages.activeSelf);
		Assert.Equal(Globals.languages.ENGLISH, Globals.language);
		Assert.False(PlayerPrefs.HasKey("manualLanguage"));

		// Back closes only the list; the camera stays on the options and back stays shown.
		Tap(t.buttons["buttonBack"]);
		Host.Run(2f);
		Assert.False(t.languages.activeSelf);
		Assert.Equal(t.optionsCam.transform.position, t.cam.transform.position);
		Assert.True(t.back.activeSelf);
		Assert.False(PlayerPrefs.HasKey("language"));

		Tap(t.buttons["buttonLanguage"]);
		// Escape also closes an open list.
		Input.SetKey(KeyCode.Escape, true);
		Host.Frame();
		Input.SetKey(KeyCode.Escape, false);
		Host.Run(2f);
		Assert.False(t.languages.activeSelf);
		Assert.Equal(t.optionsCam.transform.position, t.cam.transform.position);

		// A second Escape returns to the menu and saves the unchanged language and the starting
		// volume of 0.5.
		Input.SetKey(KeyCode.Escape, true);
		Host.Frame();
		Input.SetKey(KeyCode.Escape, false);
		Host.Run(2f);
		Assert.Equal(t.menuCam.transform.position, t.cam.transform.position);
		Assert.Equal((int)Globals.languages.ENGLISH, PlayerPrefs.GetInt("language", -1));
		Assert.Equal(0.5f, PlayerPrefs.GetFloat("musicVolume", 0f));
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void TheVoicesAndControlTogglesAreKept() {
		Scene.Reset();
		Title t = Opened();
		// Before any tap, the voices text shows entry 11.
		Assert.Equal(Strings.GetMiscMenu(11), t.voiceTxt.Text);
		TapAndPan(t, "buttonOptions", t.optionsCam);

		// The voices toggle saves at once, and its text switches to entry 12.
		Tap(t.voiceToggle);
		Assert.False(Globals.playVoices);
		Assert.Equal(0, PlayerPrefs.GetInt("playVoices", 1));
		Assert.Equal(Strings.GetMiscMenu(12), t.voiceTxt.Text);

		// The control toggle changes Globals and the description at once, but saves only when
		// leaving the options.
		Tap(t.controlToggle);
		Assert.Equal(1, Globals.controlType);
		Assert.Equal(Strings.GetMiscMenu(10), t.description.GetComponent<EasyFontTextMesh>().Text);
		Assert.False(PlayerPrefs.HasKey("controlType"));

		TapAndPan(t, "buttonBack", t.menuCam);
		Assert.Equal(1, PlayerPrefs.GetInt("controlType"));
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void EscapeOnTheMainMenuAsksBeforeQuitting() {
		Scene.Reset();
		Title t = Opened();

		// Escape on the main menu opens the confirmation; No closes it and no quit follows.
		Input.SetKey(KeyCode.Escape, true);
		Host.Frame();
		Input.SetKey(KeyCode.Escape, false);
		Assert.True(t.quit.activeSelf);
		Tap(t.buttons["buttonPauseNo"]);
		Assert.False(t.quit.activeSelf);
		Host.Frames(3);
		Assert.False(Application.quitRequested);

		Input.SetKey(KeyCode.Escape, true);
		Host.Frame();
		Input.SetKey(KeyCode.Escape, false);
		// Yes requests the quit within two frames.
		Tap(t.buttons["buttonPauseYes"]);
		Host.Frames(2);
		Assert.True(Application.quitRequested);
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void ThePrivacyPageOpensOverTheMenuOrInTheBrowserOnAndroid() {
		Scene.Reset();
		Title t = Opened();

		Tap(t.buttons["buttonPrivacy"]);
		// The web view is added to the camera; the main UI is hidden and the closer shown until
		// CloseWeb restores both.
		UniWebView web = t.cam.GetComponent<UniWebView>();
		Assert.Equal("http://www.studio.example/mobileapp/privacy.html", web.url);
		Assert.False(t.mainMenuUI.activeSelf);
		Assert.True(t.webCloser.activeSelf);
		t.screen.CloseWeb();
		Assert.True(t.mainMenuUI.activeSelf);
		Assert.False(t.webCloser.activeSelf);

		TapAndPan(t, "buttonOptions", t.optionsCam);
		// On Android, opened from the options, nothing opens in the app: the options UI stays and
		// the closer stays hidden.
		Application.platform = RuntimePlatform.Android;
		Tap(t.buttons["buttonPrivacy"]);
		Assert.True(t.optionsUI.activeSelf);
		Assert.False(t.webCloser.activeSelf);
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void WithThePreloadedLevelPlayLetsItThrough() {
		Scene.Reset();
		Title t = Lay();
		// Set after Lay, which clears it, and before the first frame, so the scene starts with it
		// true.
		Globals.loadAsync = true;
		Host.Frame();
		Assert.True(Scene.RunUntil(() => !t.screen.buttonDisable, 6f));
		Host.Run(0.5f);
		// No level has been asked for yet.
		Assert.Equal("", Application.loadedLevelName);

		Tap(t.buttons["buttonPlay"]);
		// Play reaches AdventureTime directly; no InstantLoad script is needed.
		Assert.True(Scene.RunUntil(() => Application.loadedLevelName == "AdventureTime", 3f));
		Assert.Equal(0.5f, PlayerPrefs.GetFloat("musicVolume", 0f));
		Assert.Empty(Host.errors);
	}

	// A text object as the scene holds one: a renderer and one kind of text, its scripts added by set.
	static GameObject Text<T>(string name, GameObject parent, System.Action<GameObject> set) where T : Component {
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		// Kept inactive while T and set's scripts are added, so their Awake and OnEnable run on
		// activation with the text and scale already in place.
		go.SetActive(false);
		go.AddComponent<Renderer>();
		go.AddComponent<T>();
		set(go);
		go.SetActive(true);
		return go;
	}

	// The control radio buttons: each a "radio" collider under its own root, with its checkbox.
	static RadioButton[] Radios(GameObject parent) {
		GameObject[] hits = new GameObject[2];
		for (int i = 0; i < 2; i++) {
			GameObject root = Child("radioRoot" + i, parent, Vector3.zero);
			root.transform.position = new Vector3(47f + 6f * i, 1f, 0f);
			// The root's first child is the "radio" collider and its second is the checkbox, which
			// GetChild(1) picks below.
			hits[i] = Named("radio", root, root.transform.position);
			Child("checkbox", root, Vector3.zero);
		}
		RadioButton[] radios = new RadioButton[2];
		for (int i = 0; i < 2; i++) {
			// A fresh copy for each lambda, so each button keeps its own value.
			int value = i;
			radios[i] = Scene.Comp<RadioButton>(hits[i], r => {
				r.radioValue = value;
				r.otherButton = hits[1 - value];
				r.checkbox = hits[value].transform.parent.GetChild(1).gameObject;
			});
		}
		return radios;
	}

	// A radio button ticks itself, unticks its partner and keeps the controls at once. The texts
	// follow the language: a label fitted to its button shrinks by how much longer its string is
	// (Russian counting 30% longer), a squeezed row narrows for Russian, and a text ArabicFix gave
	// its font gets its own font and material back for any other language.
	[Fact]
	public void RadioButtonsKeepTheControlsAndTextsFollowTheLanguage() {
		Scene.Reset();
		Title t = Lay();
		GameObject ui = t.buttons["buttonPlay"].transform.parent.gameObject;
		// A Russian button between EN and AR in the list.
		Button(t, "buttonLanguageRU", t.languages, new Vector3(50f, -3f, 0f));
		GameObject label = Text<EasyFontTextMesh>("optionsLabel", t.buttons["buttonOptions"], go => {
			go.GetComponent<EasyFontTextMesh>().Text = "OPTIONS";
			go.transform.localScale = Vector3.one * 2f;
			go.AddComponent<FitToButton>();
			go.AddComponent<OneOffString>().index = 2;
		});
		GameObject row = Text<EasyFontTextMesh>("menuRow", ui, go => {
			go.transform.localScale = new Vector3(2f, 3f, 1f);
			go.AddComponent<SqueezeAltLanguage>();
		});
		Font latin = new Font();
		GameObject fineprint = Text<TextMesh>("fineprint", ui, go => {
			go.GetComponent<TextMesh>().font = latin;
			go.AddComponent<FontRestore>();
		});
		Material material = fineprint.renderer.material;
		RadioButton[] radios = Radios(ui);
		Host.Frame();
		Assert.True(Scene.RunUntil(() => !t.screen.buttonDisable, 6f));
		TapAndPan(t, "buttonOptions", t.optionsCam);
		Assert.True(radios[0].checkbox.activeSelf);

		Tap(radios[1].gameObject);
		Assert.Equal(1, Globals.controlType);
		Assert.Equal(1, PlayerPrefs.GetInt("controlType"));
		Assert.True(radios[1].checkbox.activeSelf);
		Assert.False(radios[0].checkbox.activeSelf);

		Tap(t.buttons["buttonLanguage"]);
		Tap(t.buttons["buttonLanguageRU"]);
		Host.Run(0.2f);
		Assert.Equal(StringsRU.miscMenu[2], label.GetComponent<EasyFontTextMesh>().Text);
		// 7 matches the length of "OPTIONS", the label's starting text, scaled from its starting
		// 2.
		Assert.Equal(2f * 7f / 12f, label.transform.localScale.x, 4);
		// Only x narrows, from 2 to 1.6; y and z keep their values.
		Assert.Equal(new Vector3(1.6f, 3f, 1f), row.transform.localScale);

		Tap(t.buttons["buttonLanguage"]);
		Tap(t.buttons["buttonLanguageAR"]);
		Host.Run(0.2f);
		// Arabic brings back the starting scales, and ArabicFix swaps the fineprint's font.
		Assert.Equal(Vector3.one * 2f, label.transform.localScale);
		Assert.Equal(new Vector3(2f, 3f, 1f), row.transform.localScale);
		Assert.NotSame(latin, fineprint.GetComponent<TextMesh>().font);

		Tap(t.buttons["buttonLanguage"]);
		Tap(t.buttons["buttonLanguageEN"]);
		Host.Run(0.2f);
		Assert.Equal("OPTIONS", label.GetComponent<EasyFontTextMesh>().Text);
		// English gives back the very font and material objects the text started with.
		Assert.Same(latin, fineprint.GetComponent<TextMesh>().font);
		Assert.Same(material, fineprint.renderer.material);
		Assert.Empty(Host.errors);
	}

	// One entry per English entry: from index 16 on each line is the one meant for its index.
	[Fact]
	public void SpanishMapDialogueFollowsTheEnglishIndices() {
		Scene.Reset();
		Globals.language = Globals.languages.SPANISH;
		// Spanish must have as many map lines as English; the checks below look at index 16 and
		// the last index.
		Assert.Equal(StringsEN.mapDialog.Length, StringsSP.mapDialog.Length);
		Assert.StartsWith("Has desenredado", Strings.GetMapDialog(16));
		Assert.StartsWith("No soy más que un loco", Strings.GetMapDialog(StringsEN.mapDialog.Length - 1));
	}

	[Fact]
	public void TheSplashScenesLeadIntoTheTitle() {
		Scene.Reset();
		List<string> loaded = new List<string>();
		List<float> at = new List<float>();
		Host.LevelLoaded += (index, name) => {
			loaded.Add(name);
			at.Add(Time.time);
			if (name == "CNLogo") Scene.Start(Scene.Add<CNLogo>("CNLogo"));
			if (name == "Selmetec") Scene.Start(Scene.Add<Selmetec>("Selmetec"));
		};
		// Boots as Scene.Boot does, but with a handler that starts CNLogo and Selmetec when each
		// is asked for.
		GameObject boot = new GameObject("Init");
		boot.SetActive(false);
		Scene.Fill(boot.AddComponent<Init>());
		boot.SetActive(true);

		Assert.True(Scene.RunUntil(() => loaded.Contains("Title"), 5f));
		Assert.Equal(new[] { "CNLogo", "Selmetec", "Title" }, loaded);
		// Index 3 is Title's place in Scene.BuildOrder: Init 0, CNLogo 1, Selmetec 2.
		Assert.Equal(3, Application.loadedLevel);
		// Selmetec stays 2 to 2.2 s before the title is asked for.
		Assert.InRange(at[2] - at[1], 2f, 2.2f);
		Assert.Empty(Host.errors);
	}
}
