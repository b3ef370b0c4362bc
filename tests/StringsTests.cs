/*
 * Checks, for every language in Globals.languages, that each public static getter on Strings
 * returns exactly the entry from that language's own table at every index the English table has.
 * The tables map pairs each getter with the field it reads, the classes map pairs each language
 * with its class, and Table fetches that static string array by reflection. Faults are collected
 * in a list rather than asserted one at a time, so a single run reports every wrong, null or
 * throwing entry at once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Xunit;

// The language getters: each reads one table of the chosen language's class, by the index the
// English table makes valid.
public class StringsTests {
	// Each getter of Strings and the table it reads (the same field name in every language's class).
	static readonly Dictionary<string, string> tables = new Dictionary<string, string> {
		{ "GetPowerupDescription", "powerupDescriptions" },
		{ "GetPowerupName", "powerupName" },
		{ "GetTutorialText", "tutorialText" },
		{ "GetShortTutorialText", "shortTutorialText" },
		{ "GetRandomHint", "randomHints" },
		{ "GetRandomHintShort", "randomHintShort" },
		{ "GetContexualHint", "contexualHints" },
		{ "GetContextualHintShort", "contextualHintShort" },
		{ "GetMapMenu", "mapMenu" },
		{ "GetMapDescriptions", "mapDescriptions" },
		{ "GetMapDialog", "mapDialog" },
		{ "GetGeneralMenu", "generalMenu" },
		{ "GetGalleryShortName", "galleryShortNames" },
		{ "GetGalleryLongName", "galleryLongNames" },
		{ "GetGalleryDescription", "galleryDescriptions" },
		{ "GetGalleryFacts", "galleryFacts" },
		{ "getGalleryTip", "galleryTips" },
		{ "GetCinematicText", "cinematicText" },
		{ "GetQuestType", "questTypes" },
		{ "GetCredits", "credits" },
		{ "GetMiscMenu", "miscMenu" },
	};

	// The class each language reads.
	static readonly Dictionary<Globals.languages, Type> classes = new Dictionary<Globals.languages, Type> {
		{ Globals.languages.ENGLISH, typeof(StringsEN) },
		{ Globals.languages.ARABIC, typeof(StringsAR) },
		{ Globals.languages.CHINESE, typeof(StringsCH) },
		{ Globals.languages.FRENCH, typeof(StringsFR) },
		{ Globals.languages.ITALIAN, typeof(StringsIT) },
		{ Globals.languages.KOREAN, typeof(StringsKO) },
		{ Globals.languages.TURKISH, typeof(StringsTU) },
		{ Globals.languages.RUSSIAN, typeof(StringsRU) },
		{ Globals.languages.SPANISH, typeof(StringsSP) },
		{ Globals.languages.PORTUGUESE, typeof(StringsPO) },
		{ Globals.languages.JAPANESE, typeof(StringsJA) },
	};

	/// <summary>
	/// If no public static field has this name, GetField returns null and the call throws
	/// NullReferenceException, which fails the test outright.
	/// </summary>
	static string[] Table(Type strings, string field) {
		return (string[])strings.GetField(field, BindingFlags.Public | BindingFlags.Static).GetValue(null);
	}

	[Fact]
	public void EveryGetterAnswersInEveryLanguageWithThatLanguagesEntry() {
		Scene.Reset();
		// DeclaredOnly leaves out the static methods inherited from object, such as Equals, so the
		// names compared next are only the getters Strings declares itself.
		MethodInfo[] getters = typeof(Strings).GetMethods(BindingFlags.Public | BindingFlags.Static | BindingFlags.DeclaredOnly);
		// Both name lists are sorted before they are compared, so a getter without an entry in
		// tables, or an entry without a getter, fails here before any lookup.
		Assert.Equal(tables.Keys.OrderBy(n => n), getters.Select(g => g.Name).OrderBy(n => n));
		List<string> faults = new List<string>();
		foreach (Globals.languages language in Enum.GetValues(typeof(Globals.languages))) {
			// The getters pick their class from Globals.language; the next test's Scene.Reset
			// restores the value set here.
			Globals.language = language;
			foreach (MethodInfo getter in getters) {
				// Every getter must take a single int index.
				Assert.Equal(new[] { typeof(int) }, getter.GetParameters().Select(p => p.ParameterType));
				string[] english = Table(typeof(StringsEN), tables[getter.Name]);
				string[] own = Table(classes[language], tables[getter.Name]);
				// Indices run over the English length, not the language's own. If the getter
				// answers but own is shorter, own[i] throws IndexOutOfRangeException, which the
				// catch below does not take, so the test ends there.
				for (int i = 0; i < english.Length; i++) {
					// Reads, for example, "FRENCH GetMapMenu(4)", using the enum member's name.
					string where = language + " " + getter.Name + "(" + i + ")";
					try {
						// Invoke wraps anything the getter throws in TargetInvocationException.
						string text = (string)getter.Invoke(null, new object[] { i });
						if (text == null) faults.Add(where + ": null");
						else if (text != own[i]) faults.Add(where + ": not " + classes[language].Name + "'s entry");
					}
					catch (TargetInvocationException e) {
						// Records only the inner exception's type, for example "ARABIC
						// GetCredits(3): IndexOutOfRangeException".
						faults.Add(where + ": " + e.InnerException.GetType().Name);
					}
				}
			}
		}
		// On failure, the assertion prints the whole list.
		Assert.Empty(faults);
	}
}
