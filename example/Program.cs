// The start: does the host's part for the first scene (the boot scene), as Unity would load it,
// then runs frames until the game asks for another level and prints what the game did.
// Usage: dotnet run --project example [playerprefs-file]
using System;
using System.Collections.Generic;
using UnityEngine;

static class Program {
	static int Main(string[] args) {
		string prefs = args.Length > 0 ? args[0] : "playerprefs.txt";
		PlayerPrefs.UseFile(prefs);
		Host.buildOrder = new List<string> { "Init", "CNLogo", "Selmetec", "Title", "Debug", "AdventureTime", "InstantLoad", "MapTest2", "AdventureTimeStressTest", "LoadingScreen" };
		string asked = null;
		Host.LevelLoaded += (index, name) => asked = name;

		// The boot scene: a GameObject with Init, and the text object its field names.
		GameObject boot = new GameObject("Init");
		boot.SetActive(false);
		Init init = boot.AddComponent<Init>();
		init.txt = new GameObject("txt");
		init.txt.AddComponent<TextMesh>();
		boot.SetActive(true);

		for (int frame = 0; frame < 600 && asked == null; frame++) Host.Frame();

		Console.WriteLine("PlayerPrefs file: " + prefs);
		Console.WriteLine("System language: " + Application.systemLanguage);
		Console.WriteLine("Language: " + Globals.language + (PlayerPrefs.GetInt("manualLanguage") > 0 ? " (chosen by the player)" : ""));
		Console.WriteLine("Settings: controlType " + Globals.controlType + ", music " + Globals.musicVolume + ", sfx " + Globals.sfxVolume + ", voices " + (Globals.playVoices ? "on" : "off"));
		Console.WriteLine("Progress: unlock normal/hard/crazy " + Globals.unlockProgressNormal + "/" + Globals.unlockProgressHard + "/" + Globals.unlockProgressCrazy
			+ ", time shards normal " + string.Join(",", Globals.timeShardsNormal) + ", best endless score " + Globals.mashupScore
			+ ", quests completed " + Globals.totalQuestsComplete + ", seconds played " + Globals.totalSecondsPlayed);
		if (Globals.resumeSuspended) Console.WriteLine("Resuming a suspended quest in: " + Globals.instantLoadLevelName);
		Console.WriteLine("Level asked for next: " + (asked ?? "(none)") + " (index " + Application.loadedLevel + ")");
		return Host.errors.Count == 0 ? 0 : 1;
	}
}
