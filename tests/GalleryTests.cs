/*
 * Builds the title screen and gallery book out of blank scene objects, taps their buttons, and
 * checks the texts, viewed marks, saved prefs and level loads that result. LayTitle links the book
 * and Titlescreen both ways (title.galleryBook, book.titlescreenJunk) and adds the buttons while
 * the camera is off, so the title's own scripts first run once the scene is complete. Each test
 * calls Scene.Reset and sets Globals and PlayerPrefs before LayTitle, because the stats texts are
 * checked right after the book starts.
 */
using UnityEngine;
using Xunit;

// The gallery book: opened from the title screen, its entries, their viewed marks and the stats page;
// the item's turning model and the page-flip test scene.
public class GalleryTests {
	/// <summary>n blank objects, each under a parent of its own (icons sit on their frames).</summary>
	static GameObject[] Blanks(string name, int n) {
		GameObject[] all = new GameObject[n];
		for (int i = 0; i < n; i++) {
			all[i] = Scene.Blank(name + i);
			// Every entry gets its own fresh frame object, so n entries make 2n objects and no two
			// icons share a parent.
			all[i].transform.parent = Scene.Blank(name + "Frame" + i).transform;
		}
		return all;
	}

	/// <summary>A button as the title screen holds it: a collider tagged "Button" under an object named for it, in front of the camera.</summary>
	static void AddButton(Transform cam, string name, float x) {
		GameObject holder = new GameObject(name);
		holder.transform.parent = cam;
		// Holders sit 5 units in front of the camera, one unit apart in x (-3 to 3), so a tap's
		// ray meets only the collider it aims at.
		holder.transform.localPosition = new Vector3(x, 0f, 5f);
		holder.transform.localRotation = Quaternion.identity;
		GameObject button = Scene.Blank(name + "Collider");
		// The collider object is switched off while it is tagged, filled and parented, so Unity
		// runs the Button's Awake and OnEnable only once it hangs under its holder.
		button.SetActive(false);
		button.tag = "Button";
		button.AddComponent<BoxCollider>();
		Scene.Fill(button.AddComponent<Button>());
		button.transform.parent = holder.transform;
		button.transform.localPosition = Vector3.zero;
		button.SetActive(true);
	}

	/// <summary>The title screen as its scene holds it: Titlescreen and ArabicFix on the main camera, the book beside it.</summary>
	static Titlescreen LayTitle(out GalleryBook book) {
		book = Scene.Add<GalleryBook>("galleryBook");
		// Each array has one entry per gallery slot, so index i of every array refers to the same
		// gallery item.
		book.galleryIconNames = Blanks("iconName", Globals.galleryUnlocked.Length);
		book.galleryIconGrfxs = Blanks("iconGrfx", Globals.galleryUnlocked.Length);
		book.galleryUnviewedNotifications = Blanks("unviewed", Globals.galleryUnlocked.Length);
		book.galleryMeshes = Blanks("mesh", Globals.galleryUnlocked.Length);
		foreach (GameObject mesh in book.galleryMeshes) mesh.SetActive(false);
		book.cutsceneButtonTxts = Blanks("cutsceneTxt", 4);
		book.cutscenePhotos = Blanks("cutscenePhoto", 4);
		Scene.Start(book);
		book.cheevos.AddComponent<CheevosManager>();

		GameObject cam = Scene.Blank("Main Camera");
		cam.SetActive(false);
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		Scene.Fill(cam.AddComponent<ArabicFix>());
		Titlescreen title = cam.AddComponent<Titlescreen>();
		title.galleryBook = book.gameObject;
		title.creditsHolder = Scene.Blank("creditsHolder");
		title.creditsHolder.transform.parent = Scene.Blank("creditsCam").transform;
		title.creditsHolder.transform.parent.gameObject.AddComponent<Camera>();
		title.creditsFineprintTxt = Scene.Blank("creditsFineprint");
		title.creditsFineprintTxt.AddComponent<MultilineText>();
		Scene.Fill(title);
		book.titlescreenJunk = cam;
		AddButton(cam.transform, "gallery0", 0f);
		AddButton(cam.transform, "icon3", 1f);
		AddButton(cam.transform, "icon4", -1f);
		AddButton(cam.transform, "buttonWhatev", 2f);
		AddButton(cam.transform, "buttonCinematics", -2f);
		AddButton(cam.transform, "buttonCutscene1", 3f);
		AddButton(cam.transform, "buttonCutscene2", -3f);
		cam.SetActive(true);
		return title;
	}

	/// <summary>A tap on the named button: pressed over it for a frame, then released.</summary>
	static void Tap(Titlescreen title, string name) {
		Transform button = null;
		for (int i = 0; i < title.transform.childCount; i++) {
			// The name must match a holder made by AddButton, or button stays null and the next
			// line throws.
			if (title.transform.GetChild(i).name == name) button = title.transform.GetChild(i);
		}
		Scene.Tap(Camera.main, button.gameObject);
	}

	[Fact]
	public void AnUnlockedEntryShowsItsTextsAndIsMarkedViewed() {
		Scene.Reset();
		Globals.loadAsync = false;
		Globals.language = Globals.languages.FRENCH;
		Globals.galleryUnlocked[3] = 1;
		Globals.galleryUnlocked[10] = 1;
		Globals.totalQuestsComplete = 42;
		Globals.totalSecondsPlayed = 7384;
		PlayerPrefs.SetInt("enemiesPunched", 17);
		// Entered from the results' "new gallery item" button.
		Globals.menuSkipToGallery = true;

		GalleryBook book;
		Titlescreen title = LayTitle(out book);
		Assert.Equal("42", book.questsCompleteCountTxt.GetComponent<EasyFontTextMesh>().Text);
		Assert.Equal("17", book.stepsCountTxt.GetComponent<EasyFontTextMesh>().Text);
		// 7384 seconds is 2 hours and 184 seconds, which is 3 whole minutes, so the time shows as
		// hours:minutes, "2:03".
		Assert.Equal("2:03", book.timePlayedCountTxt.GetComponent<EasyFontTextMesh>().Text);
		// The percentage comes from the two slots set to 1 above, out of galleryUnlocked.Length.
		Assert.Equal("2%", book.galleryPercentageTxt.GetComponent<EasyFontTextMesh>().Text);
		Assert.True(book.galleryButtonNewIndicator.activeSelf);

		Host.Run(1.5f);
		Assert.True(book.pageRight.activeSelf);
		Tap(title, "gallery0");
		Host.Run(1.5f);
		Assert.True(book.galleryIcons.activeSelf);
		Assert.Equal(StringsFR.galleryShortNames[3], book.galleryIconNames[3].GetComponent<TextMesh>().text);
		// Entry 4 is still locked, so its name shows as question marks.
		Assert.Equal("?????", book.galleryIconNames[4].GetComponent<TextMesh>().text);
		Assert.True(book.galleryUnviewedNotifications[3].activeSelf);

		// A locked entry shows nothing of itself.
		Tap(title, "icon4");
		Assert.False(book.galleryMeshes[4].activeSelf);
		Assert.Equal("", book.galleryNameTxt.GetComponent<TextMesh>().text);
		Assert.Equal(0, PlayerPrefs.GetInt("galleryViewed4"));

		Tap(title, "icon3");
		Assert.True(book.galleryMeshes[3].activeSelf);
		// Entry 3 shows long names 6 and 7, which is two per entry at 2*3 and 2*3+1.
		Assert.Equal(StringsFR.galleryLongNames[6], book.galleryNameTxt.GetComponent<TextMesh>().text);
		Assert.Equal(StringsFR.galleryLongNames[7], book.galleryNameTxt2.GetComponent<TextMesh>().text);
		Assert.Equal(StringsFR.galleryDescriptions[3], book.galleryDescriptionTxt.GetComponent<TextMesh>().text);
		Assert.Equal(1, Globals.galleryViewed[3]);
		Assert.Equal(1, PlayerPrefs.GetInt("galleryViewed3"));
		Host.Run(1f);
		// About a second after the entry opens, the title takes button taps again.
		Assert.False(title.buttonDisable);
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void OnlyASeenCinematicReplaysAndItLoadsTheGameToReturnToTheTitle() {
		Scene.Reset();
		Globals.loadAsync = false;
		// With only the first milestone seen, the second cutscene's label stays hidden and its
		// button plays nothing.
		Globals.sawMilestone = 1;
		Globals.menuSkipToGallery = true;
		string asked = null;
		Host.LevelLoaded += (index, name) => asked = name;
		GalleryBook book;
		Titlescreen title = LayTitle(out book);
		Host.Run(1.5f);
		// These two taps open the cinematics page, where cutscenesRoot becomes visible.
		Tap(title, "buttonWhatev");
		Host.Run(1f);
		Tap(title, "buttonCinematics");
		Host.Run(1f);
		Assert.True(book.cutscenesRoot.activeSelf);
		Assert.Equal("?????", book.cutsceneButtonTxts[1].GetComponent<EasyFontTextMesh>().Text);

		Tap(title, "buttonCutscene2");
		Host.Run(2f);
		Assert.Null(asked);
		Assert.Equal(0, Globals.showMilestoneCinematic);

		Tap(title, "buttonCutscene1");
		Assert.True(Scene.RunUntil(() => asked != null, 3f));
		// The replay goes through the InstantLoad scene, and the level to load next is kept in
		// Globals.
		Assert.Equal("InstantLoad", asked);
		Assert.Equal("AdventureTime", Globals.instantLoadLevelName);
		Assert.Equal(1, Globals.showMilestoneCinematic);
		Assert.True(Globals.cinematicReturnsToTitle);
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void TheModelSwingsAboutItsAngleAndThePageFlipTestTurnsBackAndLeaves() {
		Scene.Reset();
		// The item's model as the book shows it: switched on, later off and on again.
		GameObject mesh = Scene.Inactive("mesh");
		// The start angle is 30 degrees, and the model swings 20 degrees either way: least near
		// 10, most near 50.
		mesh.transform.localEulerAngles = new Vector3(0f, 30f, 0f);
		mesh.AddComponent<RotatePreview>();
		mesh.SetActive(true);
		float least = 360f, most = 0f;
		for (int i = 0; i < 150; i++) {
			Host.Frame();
			least = System.Math.Min(least, mesh.transform.localEulerAngles.y);
			most = System.Math.Max(most, mesh.transform.localEulerAngles.y);
		}
		Assert.InRange(least, 10f, 10.5f);
		Assert.InRange(most, 49.5f, 50f);
		mesh.SetActive(false);
		mesh.SetActive(true);
		Host.Frame();
		// Switching the object off and on again restarts the swing at its low end, about 10
		// degrees.
		Assert.InRange(mesh.transform.localEulerAngles.y, 10f, 10.1f);

		// A click turns the page over, the next turns it back; Escape drops the listeners and loads level 1.
		string asked = null;
		Host.LevelLoaded += (index, name) => asked = name;
		bool heard = false;
		EventRouter.Subscribe(Globals.eventTypes.BUTTONPRESSED, e => heard = true);
		GameObject page = Scene.Inactive("page");
		MegaPageFlip flip = page.AddComponent<MegaPageFlip>();
		Scene.Comp<PageFlipTest>(page);
		page.SetActive(true);
		Scene.Tap();
		Host.Run(1f);
		// A full page turn is 100; turning back brings it to 0 over about a second, passing
		// through values in between.
		Assert.Equal(100f, flip.turn);
		Scene.Tap();
		Host.Run(0.5f);
		Assert.InRange(flip.turn, 1f, 99f);
		Host.Run(0.5f);
		Assert.Equal(0f, flip.turn);
		Scene.Press(KeyCode.Escape);
		Assert.Equal("CNLogo", asked);
		// The BUTTONPRESSED listener was subscribed before the page existed, so it staying unheard
		// shows that Escape also dropped listeners it did not add.
		EventRouter.Publish(Globals.eventTypes.BUTTONPRESSED, null, "any");
		Assert.False(heard);
		Assert.Empty(Host.errors);
	}
}
