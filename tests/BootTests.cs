/*
 * Seeds PlayerPrefs, runs Scene.Boot and checks what lands in Globals and in the saved
 * preferences. Scene.Boot returns the name of the level the boot leads to.
 */
using System.Globalization;
using UnityEngine;
using Xunit;

// The boot: Init loads the saved settings and progress, picks the language and asks for the next level.
public class BootTests {
	[Fact]
	public void SavedSettingsLoadAndTheNextLevelIsAskedFor() {
		Scene.Reset();
		// sfxVolume is not seeded, so the expected 0.5 is its default; the level asked for is
		// index 1.
		PlayerPrefs.SetInt("controlType", 1);
		PlayerPrefs.SetFloat("musicVolume", 0.25f);
		PlayerPrefs.SetInt("playVoices", 0);
		PlayerPrefs.SetInt("language", (int)Globals.languages.KOREAN);
		PlayerPrefs.SetInt("manualLanguage", 1);
		PlayerPrefs.SetInt("timeShardsHard2", 7);
		PlayerPrefs.SetInt("unlockProgressNormal", 3);
		PlayerPrefs.SetInt("mashupScore", 420);
		PlayerPrefs.SetInt("galleryUnlocked5", 1);
		PlayerPrefs.SetInt("hintContextViewed2", 1);

		Assert.Equal("CNLogo", Scene.Boot());
		Assert.Equal(1, Globals.controlType);
		Assert.Equal(0.25f, Globals.musicVolume);
		Assert.Equal(0.5f, Globals.sfxVolume);
		Assert.False(Globals.playVoices);
		Assert.Equal(Globals.languages.KOREAN, Globals.language);
		Assert.Equal(7, Globals.timeShardsHard[2]);
		Assert.Equal(3, Globals.unlockProgressNormal);
		Assert.Equal(420, Globals.mashupScore);
		Assert.Equal(1, Globals.galleryUnlocked[5]);
		Assert.Equal(1, Globals.hintContextViewed[2]);
		Assert.False(Globals.resumeSuspended);
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void WithNoLanguageChosenTheMachinesIsChosenAndSaved() {
		Scene.Reset();
		// The UI culture is swapped for the boot and put back in finally, so a failing boot still
		// leaves later tests on the original culture.
		CultureInfo before = CultureInfo.CurrentUICulture;
		CultureInfo.CurrentUICulture = new CultureInfo("ja-JP");
		try {
			// A saved language without manualLanguage set is overridden by the machine's culture,
			// and the result is written back.
			PlayerPrefs.SetInt("language", (int)Globals.languages.FRENCH);
			Scene.Boot();
		}
		finally {
			CultureInfo.CurrentUICulture = before;
		}
		Assert.Equal(Globals.languages.JAPANESE, Globals.language);
		Assert.Equal((int)Globals.languages.JAPANESE, PlayerPrefs.GetInt("language"));
	}

	[Fact]
	public void ASuspendedQuestResumesThroughInstantLoad() {
		Scene.Reset();
		PlayerPrefs.SetInt("suspendQuest", 1);
		// The handler adds the InstantLoad component when that level loads, and the component then
		// moves on to AdventureTime within two frames.
		Host.LevelLoaded += (index, name) => {
			if (name == "InstantLoad") Scene.Start(Scene.Add<InstantLoad>("InstantLoad"));
		};

		Assert.Equal("InstantLoad", Scene.Boot());
		Assert.True(Globals.resumeSuspended);
		Assert.Equal("AdventureTime", Globals.instantLoadLevelName);
		Assert.Equal(0, PlayerPrefs.GetInt("language"));
		Host.Frames(2);
		Assert.Equal("AdventureTime", Application.loadedLevelName);
	}
}
