/*
 * Runs at startup to set the frame rate, screen and platform options and load every saved setting,
 * score and progress value from PlayerPrefs into Globals, then leaves the scene. If a quest was
 * suspended it jumps to the instant-load scene to resume it. Otherwise it picks a default language
 * when the player never chose one and loads the next scene in build order.
 */
using UnityEngine;

public class Init : MonoBehaviour {
	
	public GameObject txt;


	// Use this for initialization
	void Start () {
		
		Application.targetFrameRate = 60;
		Screen.sleepTimeout = (int)SleepTimeout.NeverSleep;
		
		// These are taken before any Android resize, so the aspect ratio and original size reflect
		// the native screen.
		Globals.aspectRatio = (float)Screen.width/(float)Screen.height;
		Globals.originalScreenWidth = Screen.width;
		Globals.originalScreenHeight = Screen.height;
		
		if (Application.platform == RuntimePlatform.Android) {
			//Scale down the resolution to improve load times
			int newWidth = Mathf.RoundToInt(Screen.width*0.75f);
			int newHeight = Mathf.RoundToInt(Screen.height*0.75f);
			
			// For example, a 1920 by 1080 screen becomes 1440 by 810, full screen.
			Screen.SetResolution (newWidth, newHeight, true);
			
			Globals.showVignette = false;
		}
		
		int quality = SystemInfo.systemMemorySize;
		
		// Overrides the Globals default of true, so asynchronous loading is off from startup.
		Globals.loadAsync = false;
		
		//Load Pref. Variables for Settings
		Globals.controlType = PlayerPrefs.GetInt ("controlType");
		// The language is stored as the enum's integer, and a missing key gives 0, which is
		// ENGLISH.
		Globals.language = (Globals.languages) PlayerPrefs.GetInt ("language");
		// Volumes default to 0.5 when they were never saved.
		Globals.musicVolume = PlayerPrefs.GetFloat ("musicVolume", 0.5f);
		Globals.sfxVolume = PlayerPrefs.GetFloat ("sfxVolume", 0.5f);
		// Voices default to on, and only a stored 0 turns them off.
		if (PlayerPrefs.GetInt ("playVoices", 1) == 0) {
			Globals.playVoices = false;
		} else {
			Globals.playVoices = true;
		}
		
		//Load Pref. Variables for Quest Rewards
		Globals.sawMapDialog = PlayerPrefs.GetInt ("sawMapDialog");
		Globals.sawMilestone = PlayerPrefs.GetInt ("sawMilestone");
		Globals.sawMashupUnlock = PlayerPrefs.GetInt ("sawMashupUnlock");
		
		// Missing keys read as 0, so a fresh install starts with no shards, progress or scores.
		Globals.timeShardsNormal[0] = PlayerPrefs.GetInt ("timeShardsNormal0");
		Globals.timeShardsNormal[1] = PlayerPrefs.GetInt ("timeShardsNormal1");
		Globals.timeShardsNormal[2] = PlayerPrefs.GetInt ("timeShardsNormal2");
		Globals.timeShardsHard[0]	= PlayerPrefs.GetInt ("timeShardsHard0");
		Globals.timeShardsHard[1]	= PlayerPrefs.GetInt ("timeShardsHard1");
		Globals.timeShardsHard[2]	= PlayerPrefs.GetInt ("timeShardsHard2");
		Globals.timeShardsCrazy[0]	= PlayerPrefs.GetInt ("timeShardsCrazy0");
		Globals.timeShardsCrazy[1]	= PlayerPrefs.GetInt ("timeShardsCrazy1");
		Globals.timeShardsCrazy[2]	= PlayerPrefs.GetInt ("timeShardsCrazy2");
		
		Globals.unlockProgressNormal = PlayerPrefs.GetInt ("unlockProgressNormal");
		Globals.unlockProgressHard	 = PlayerPrefs.GetInt ("unlockProgressHard");
		Globals.unlockProgressCrazy  = PlayerPrefs.GetInt ("unlockProgressCrazy");
		
		Globals.normalScores[0]		= PlayerPrefs.GetInt ("normalScores0");
		Globals.normalScores[1] 	= PlayerPrefs.GetInt ("normalScores1");
		Globals.normalScores[2] 	= PlayerPrefs.GetInt ("normalScores2");
		Globals.normalScores[3] 	= PlayerPrefs.GetInt ("normalScores3");
		Globals.hardScores[0]		= PlayerPrefs.GetInt ("hardScores0");
		Globals.hardScores[1] 		= PlayerPrefs.GetInt ("hardScores1");
		Globals.hardScores[2] 		= PlayerPrefs.GetInt ("hardScores2");
		Globals.hardScores[3] 		= PlayerPrefs.GetInt ("hardScores3");
		Globals.crazyScores[0]		= PlayerPrefs.GetInt ("crazyScores0");
		Globals.crazyScores[1] 		= PlayerPrefs.GetInt ("crazyScores1");
		Globals.crazyScores[2] 		= PlayerPrefs.GetInt ("crazyScores2");
		Globals.crazyScores[3] 		= PlayerPrefs.GetInt ("crazyScores3");
		
		Globals.mashupScore = PlayerPrefs.GetInt ("mashupScore");
		
		Globals.totalQuestsComplete = PlayerPrefs.GetInt ("totalQuestsComplete");
		Globals.totalStepsTaken = PlayerPrefs.GetInt ("totalStepsTaken");
		Globals.totalSecondsPlayed = PlayerPrefs.GetInt ("totalSecondsPlayed");
		
		//Load Gallery Views and Unlocks
		for (int n = 0; n < Globals.galleryViewed.Length; n++) {
			Globals.galleryViewed[n] = PlayerPrefs.GetInt ("galleryViewed"+n.ToString());
			Globals.galleryUnlocked[n] = PlayerPrefs.GetInt ("galleryUnlocked"+n.ToString());
		}
		
		//Load Hint Views
		for (int d = 0; d < Globals.hintViewed.Length; d++) {
			Globals.hintViewed [d] = PlayerPrefs.GetInt ("hintViewed"+d.ToString());
		}
		for (int m = 0; m < Globals.hintContextViewed.Length; m++) {
			Globals.hintContextViewed[m] = PlayerPrefs.GetInt ("hintContextViewed"+m.ToString());
		}
		
		
		// A stored 1 means a quest was suspended, and resuming routes through the InstantLoad
		// scene with instantLoadLevelName set for it.
		if (PlayerPrefs.GetInt ("suspendQuest") == 1) {
			
			Globals.resumeSuspended = true;
			Globals.instantLoadLevelName = "AdventureTime";
			Application.LoadLevel ("InstantLoad");
		}
		else {
			
			int isManual = PlayerPrefs.GetInt ("manualLanguage");
			// A manual choice is stored as 1 or more; below that, the system language replaces the
			// loaded one.
			if (isManual < 1) {
				SetDefaultLanguage ();
			}
			// This relies on the scene after this one in build order being the next to show.
			Application.LoadLevel(Application.loadedLevel+1);
		}
				
		
	}
	
	void Update () {
	}
	
	void SetDefaultLanguage () {
		// Maps the system language to a supported one, falling back to English, and saves it under
		// the same language key read at startup.
		if (Application.systemLanguage == SystemLanguage.Arabic) {
			Globals.language = Globals.languages.ARABIC;
		}
		else if (Application.systemLanguage == SystemLanguage.Chinese) {
			Globals.language = Globals.languages.CHINESE;
		}
		else if (Application.systemLanguage == SystemLanguage.French) {
			Globals.language = Globals.languages.FRENCH;
		}
		else if (Application.systemLanguage == SystemLanguage.Italian) {
			Globals.language = Globals.languages.ITALIAN;
		}
		else if (Application.systemLanguage == SystemLanguage.Japanese) {
			Globals.language = Globals.languages.JAPANESE;
		}
		else if (Application.systemLanguage == SystemLanguage.Korean) {
			Globals.language = Globals.languages.KOREAN;
		}
		else if (Application.systemLanguage == SystemLanguage.Portuguese) {
			Globals.language = Globals.languages.PORTUGUESE;
		}
		else if (Application.systemLanguage == SystemLanguage.Russian) {
			Globals.language = Globals.languages.RUSSIAN;
		}
		else if (Application.systemLanguage == SystemLanguage.Spanish) {
			Globals.language = Globals.languages.SPANISH;
		}
		else if (Application.systemLanguage == SystemLanguage.Turkish) {
			Globals.language = Globals.languages.TURKISH;
		}
		else {
			Globals.language = Globals.languages.ENGLISH;
		}
		
		PlayerPrefs.SetInt ("language", (int)Globals.language);
	}
}
