/*
 * Maps a numeric index to a piece of player-facing text in the language currently held in
 * Globals.language. Every public static method here follows one pattern: it compares
 * Globals.language against eleven language values in a fixed order, and on the first match reads
 * the entry at index from a table of the same name on the matching class (StringsEN, StringsSP and
 * so on). No state is kept here, and Globals.language is read on every call, so a language change
 * takes effect on the next lookup with no reset. A language value that matches no branch yields
 * null, and no method checks the index range.
 */
using UnityEngine;

/// <summary>
/// Holds only static lookups, so callers use Strings.GetX(i) without an instance. Adding a text
/// category means adding one method here and a table of that name to all eleven language classes,
/// because each method names the field on every one of them.
/// </summary>
public class Strings
{

    /// <summary>
    /// The constructor does nothing and there are no instance fields, so a created instance carries
    /// no data; all lookups go through the static methods.
    /// </summary>
    public Strings()
    {	
}

/// <summary>
/// Returns the powerup description at index for the current language. For example, with
/// Globals.language set to SPANISH and index 3, the English test fails, the Spanish test matches,
/// and StringsSP.powerupDescriptions[3] is returned without reading any of the other tables.
/// </summary>
public static string GetPowerupDescription(int index)
    {
       // The chain is checked top to bottom and stops at the first match. English is tested first
       // and costs one comparison, and Turkish, tested last, costs eleven. The order is the same
       // in every method of this class.
       if(Globals.language == Globals.languages.ENGLISH)
           return StringsEN.powerupDescriptions[index];
       else 	if(Globals.language == Globals.languages.SPANISH)
           return StringsSP.powerupDescriptions[index];
       else 	if(Globals.language == Globals.languages.ARABIC)
           return StringsAR.powerupDescriptions[index];
       else 	if(Globals.language == Globals.languages.CHINESE)
           return StringsCH.powerupDescriptions[index];
       else 	if(Globals.language == Globals.languages.FRENCH)
           return StringsFR.powerupDescriptions[index];
       else 	if(Globals.language == Globals.languages.ITALIAN)
           return StringsIT.powerupDescriptions[index];
       else 	if(Globals.language == Globals.languages.JAPANESE)
           return StringsJA.powerupDescriptions[index];
       else 	if(Globals.language == Globals.languages.KOREAN)
           return StringsKO.powerupDescriptions[index];
       else 	if(Globals.language == Globals.languages.PORTUGUESE)
           return StringsPO.powerupDescriptions[index];
       else 	if(Globals.language == Globals.languages.RUSSIAN)
           return StringsRU.powerupDescriptions[index];
       else 	if(Globals.language == Globals.languages.TURKISH)
           return StringsTU.powerupDescriptions[index];
       
       
       // Reached only when Globals.language equals none of the eleven tested values. Callers that
       // pass the result straight into displayed text must be ready for null here.
       return null;
    }

    /// <summary>
    /// Returns the powerup name at index for the current language. It reads powerupName, a table
    /// separate from powerupDescriptions, so a name and a description belong together only because
    /// the caller passes the same index to both methods.
    /// </summary>
    public static string GetPowerupName(int index)
{
// index is passed on unchanged. A negative value, or one at or past the end of the selected
// language's table, fails inside that table's indexer rather than in this method.
if(Globals.language == Globals.languages.ENGLISH)
return StringsEN.powerupName[index];
else 	if(Globals.language == Globals.languages.SPANISH)
return StringsSP.powerupName[index];
else 	if(Globals.language == Globals.languages.ARABIC)
return StringsAR.powerupName[index];
else 	if(Globals.language == Globals.languages.CHINESE)
return StringsCH.powerupName[index];
else 	if(Globals.language == Globals.languages.FRENCH)
return StringsFR.powerupName[index];
else 	if(Globals.language == Globals.languages.ITALIAN)
return StringsIT.powerupName[index];
else 	if(Globals.language == Globals.languages.JAPANESE)
return StringsJA.powerupName[index];
else 	if(Globals.language == Globals.languages.KOREAN)
return StringsKO.powerupName[index];
else 	if(Globals.language == Globals.languages.PORTUGUESE)
return StringsPO.powerupName[index];
else 	if(Globals.language == Globals.languages.RUSSIAN)
return StringsRU.powerupName[index];
else 	if(Globals.language == Globals.languages.TURKISH)
return StringsTU.powerupName[index];


// Same null fallback as in every other lookup here, for a language value that no branch tests.
return null;
}
/// <summary>
/// Returns the tutorial text at index. The valid range comes from the length of tutorialText in the
/// selected language's class, so if one language's table is shorter, the same index can succeed in
/// one language and fail in another.
/// </summary>
public static string GetTutorialText(int index)
{
   // Globals.language is read again in each condition rather than once, so each comparison uses
   // its value at the moment that comparison runs.
   if(Globals.language == Globals.languages.ENGLISH)
       return StringsEN.tutorialText[index];
   else 	if(Globals.language == Globals.languages.SPANISH)
       return StringsSP.tutorialText[index];
   else 	if(Globals.language == Globals.languages.ARABIC)
       return StringsAR.tutorialText[index];
   else 	if(Globals.language == Globals.languages.CHINESE)
       return StringsCH.tutorialText[index];
   else 	if(Globals.language == Globals.languages.FRENCH)
       return StringsFR.tutorialText[index];
   else 	if(Globals.language == Globals.languages.ITALIAN)
       return StringsIT.tutorialText[index];
   else 	if(Globals.language == Globals.languages.JAPANESE)
       return StringsJA.tutorialText[index];
   else 	if(Globals.language == Globals.languages.KOREAN)
       return StringsKO.tutorialText[index];
   else 	if(Globals.language == Globals.languages.PORTUGUESE)
       return StringsPO.tutorialText[index];
   else 	if(Globals.language == Globals.languages.RUSSIAN)
       return StringsRU.tutorialText[index];
   else 	if(Globals.language == Globals.languages.TURKISH)
       return StringsTU.tutorialText[index];
   
   
   // Null is returned for an unmatched language; index is never checked on this path, because no
   // table is read.
   return null;
}

/// <summary>
/// Reads shortTutorialText, a table separate from tutorialText. Nothing in the code keeps a short
/// entry and the long entry at the same index in step; that link exists only through how callers
/// choose index.
/// </summary>
public static string GetShortTutorialText(int index)
{
   // A language added to this chain must be added in the same form to every other method here, or
   // that language will get text in some categories and null in others.
   if(Globals.language == Globals.languages.ENGLISH)
       return StringsEN.shortTutorialText[index];
   else 	if(Globals.language == Globals.languages.SPANISH)
       return StringsSP.shortTutorialText[index];
   else 	if(Globals.language == Globals.languages.ARABIC)
       return StringsAR.shortTutorialText[index];
   else 	if(Globals.language == Globals.languages.CHINESE)
       return StringsCH.shortTutorialText[index];
   else 	if(Globals.language == Globals.languages.FRENCH)
       return StringsFR.shortTutorialText[index];
   else 	if(Globals.language == Globals.languages.ITALIAN)
       return StringsIT.shortTutorialText[index];
   else 	if(Globals.language == Globals.languages.JAPANESE)
       return StringsJA.shortTutorialText[index];
   else 	if(Globals.language == Globals.languages.KOREAN)
       return StringsKO.shortTutorialText[index];
   else 	if(Globals.language == Globals.languages.PORTUGUESE)
       return StringsPO.shortTutorialText[index];
   else 	if(Globals.language == Globals.languages.RUSSIAN)
       return StringsRU.shortTutorialText[index];
   else 	if(Globals.language == Globals.languages.TURKISH)
       return StringsTU.shortTutorialText[index];
   
   
   // Null when the language matches no branch, as in the other methods.
   return null;
}

/// <summary>
/// No randomness happens here: the caller chooses index, and the method returns randomHints[index]
/// for the current language. For example, a caller that has drawn 5 while FRENCH is selected passes
/// four failed comparisons and gets StringsFR.randomHints[5].
/// </summary>
public static string GetRandomHint(int index)
{
   // Any random draw made by a caller must fall within the length of randomHints for the language
   // in effect at call time, since that is the table the chosen branch reads.
   if(Globals.language == Globals.languages.ENGLISH)
       return StringsEN.randomHints[index];
   else 	if(Globals.language == Globals.languages.SPANISH)
       return StringsSP.randomHints[index];
   else 	if(Globals.language == Globals.languages.ARABIC)
       return StringsAR.randomHints[index];
   else 	if(Globals.language == Globals.languages.CHINESE)
       return StringsCH.randomHints[index];
   else 	if(Globals.language == Globals.languages.FRENCH)
       return StringsFR.randomHints[index];
   else 	if(Globals.language == Globals.languages.ITALIAN)
       return StringsIT.randomHints[index];
   else 	if(Globals.language == Globals.languages.JAPANESE)
       return StringsJA.randomHints[index];
   else 	if(Globals.language == Globals.languages.KOREAN)
       return StringsKO.randomHints[index];
   else 	if(Globals.language == Globals.languages.PORTUGUESE)
       return StringsPO.randomHints[index];
   else 	if(Globals.language == Globals.languages.RUSSIAN)
       return StringsRU.randomHints[index];
   else 	if(Globals.language == Globals.languages.TURKISH)
       return StringsTU.randomHints[index];
   
   
   // Null fallback for a language value that no branch tests.
   return null;
}

/// <summary>
/// Short counterpart of GetRandomHint, reading randomHintShort. Its index is looked up on its own
/// table, so the two hint tables can differ in length, and each index must be in range for the
/// table actually read.
/// </summary>
public static string GetRandomHintShort(int index)
{
   if(Globals.language == Globals.languages.ENGLISH)
       return StringsEN.randomHintShort[index];
   else 	if(Globals.language == Globals.languages.SPANISH)
       return StringsSP.randomHintShort[index];
   else 	if(Globals.language == Globals.languages.ARABIC)
       return StringsAR.randomHintShort[index];
   else 	if(Globals.language == Globals.languages.CHINESE)
       return StringsCH.randomHintShort[index];
   else 	if(Globals.language == Globals.languages.FRENCH)
       return StringsFR.randomHintShort[index];
   else 	if(Globals.language == Globals.languages.ITALIAN)
       return StringsIT.randomHintShort[index];
   else 	if(Globals.language == Globals.languages.JAPANESE)
       return StringsJA.randomHintShort[index];
   else 	if(Globals.language == Globals.languages.KOREAN)
       return StringsKO.randomHintShort[index];
   else 	if(Globals.language == Globals.languages.PORTUGUESE)
       return StringsPO.randomHintShort[index];
   else 	if(Globals.language == Globals.languages.RUSSIAN)
       return StringsRU.randomHintShort[index];
   else 	if(Globals.language == Globals.languages.TURKISH)
       return StringsTU.randomHintShort[index];
   
   
   // Null fallback, identical to the other lookups.
   return null;
}

/// <summary>
/// Returns the entry at index from contexualHints for the current language. The field name
/// contexualHints is referenced on all eleven language classes, so renaming that field requires
/// changing every branch of this method together.
/// </summary>
public static string GetContexualHint(int index)
{
   // With KOREAN selected, seven comparisons fail before the eighth matches and
   // StringsKO.contexualHints[index] is returned.
   if(Globals.language == Globals.languages.ENGLISH)
       return StringsEN.contexualHints[index];
   else 	if(Globals.language == Globals.languages.SPANISH)
       return StringsSP.contexualHints[index];
   else 	if(Globals.language == Globals.languages.ARABIC)
       return StringsAR.contexualHints[index];
   else 	if(Globals.language == Globals.languages.CHINESE)
       return StringsCH.contexualHints[index];
   else 	if(Globals.language == Globals.languages.FRENCH)
       return StringsFR.contexualHints[index];
   else 	if(Globals.language == Globals.languages.ITALIAN)
       return StringsIT.contexualHints[index];
   else 	if(Globals.language == Globals.languages.JAPANESE)
       return StringsJA.contexualHints[index];
   else 	if(Globals.language == Globals.languages.KOREAN)
       return StringsKO.contexualHints[index];
   else 	if(Globals.language == Globals.languages.PORTUGUESE)
       return StringsPO.contexualHints[index];
   else 	if(Globals.language == Globals.languages.RUSSIAN)
       return StringsRU.contexualHints[index];
   else 	if(Globals.language == Globals.languages.TURKISH)
       return StringsTU.contexualHints[index];
   
   
   // Null fallback for an unmatched language.
   return null;
}

/// <summary>
/// Short variant that reads contextualHintShort. It names a different field from GetContexualHint,
/// so the long and short contextual hints come from separate tables that share only the index the
/// caller supplies.
/// </summary>
public static string GetContextualHintShort(int index)
{
   if(Globals.language == Globals.languages.ENGLISH)
       return StringsEN.contextualHintShort[index];
   else 	if(Globals.language == Globals.languages.SPANISH)
       return StringsSP.contextualHintShort[index];
   else 	if(Globals.language == Globals.languages.ARABIC)
       return StringsAR.contextualHintShort[index];
   else 	if(Globals.language == Globals.languages.CHINESE)
       return StringsCH.contextualHintShort[index];
   else 	if(Globals.language == Globals.languages.FRENCH)
       return StringsFR.contextualHintShort[index];
   else 	if(Globals.language == Globals.languages.ITALIAN)
       return StringsIT.contextualHintShort[index];
   else 	if(Globals.language == Globals.languages.JAPANESE)
       return StringsJA.contextualHintShort[index];
   else 	if(Globals.language == Globals.languages.KOREAN)
       return StringsKO.contextualHintShort[index];
   else 	if(Globals.language == Globals.languages.PORTUGUESE)
       return StringsPO.contextualHintShort[index];
   else 	if(Globals.language == Globals.languages.RUSSIAN)
       return StringsRU.contextualHintShort[index];
   else 	if(Globals.language == Globals.languages.TURKISH)
       return StringsTU.contextualHintShort[index];
   
   
   // Null when no language branch matches.
   return null;
}

/// <summary>
/// Returns the entry at index from mapMenu for the current language. The lookup is a plain indexed
/// read with no formatting or substitution applied to the stored string.
/// </summary>
public static string GetMapMenu(int index)
{
   // With PORTUGUESE selected, eight comparisons fail before the ninth matches and
   // StringsPO.mapMenu[index] is returned.
   if(Globals.language == Globals.languages.ENGLISH)
       return StringsEN.mapMenu[index];
   else 	if(Globals.language == Globals.languages.SPANISH)
       return StringsSP.mapMenu[index];
   else 	if(Globals.language == Globals.languages.ARABIC)
       return StringsAR.mapMenu[index];
   else 	if(Globals.language == Globals.languages.CHINESE)
       return StringsCH.mapMenu[index];
   else 	if(Globals.language == Globals.languages.FRENCH)
       return StringsFR.mapMenu[index];
   else 	if(Globals.language == Globals.languages.ITALIAN)
       return StringsIT.mapMenu[index];
   else 	if(Globals.language == Globals.languages.JAPANESE)
       return StringsJA.mapMenu[index];
   else 	if(Globals.language == Globals.languages.KOREAN)
       return StringsKO.mapMenu[index];
   else 	if(Globals.language == Globals.languages.PORTUGUESE)
       return StringsPO.mapMenu[index];
   else 	if(Globals.language == Globals.languages.RUSSIAN)
       return StringsRU.mapMenu[index];
   else 	if(Globals.language == Globals.languages.TURKISH)
       return StringsTU.mapMenu[index];
   
   
   // Null fallback for an unmatched language.
   return null;
}
/// <summary>
/// Returns the entry at index from mapDescriptions for the current language. It reads a different
/// table from GetMapMenu, so a menu entry and a description correspond only through the index the
/// caller passes to each.
/// </summary>
public static string GetMapDescriptions(int index)
{
   if(Globals.language == Globals.languages.ENGLISH)
       return StringsEN.mapDescriptions[index];
   else 	if(Globals.language == Globals.languages.SPANISH)
       return StringsSP.mapDescriptions[index];
   else 	if(Globals.language == Globals.languages.ARABIC)
       return StringsAR.mapDescriptions[index];
   else 	if(Globals.language == Globals.languages.CHINESE)
       return StringsCH.mapDescriptions[index];
   else 	if(Globals.language == Globals.languages.FRENCH)
       return StringsFR.mapDescriptions[index];
   else 	if(Globals.language == Globals.languages.ITALIAN)
       return StringsIT.mapDescriptions[index];
   else 	if(Globals.language == Globals.languages.JAPANESE)
       return StringsJA.mapDescriptions[index];
   else 	if(Globals.language == Globals.languages.KOREAN)
       return StringsKO.mapDescriptions[index];
   else 	if(Globals.language == Globals.languages.PORTUGUESE)
       return StringsPO.mapDescriptions[index];
   else 	if(Globals.language == Globals.languages.RUSSIAN)
       return StringsRU.mapDescriptions[index];
   else 	if(Globals.language == Globals.languages.TURKISH)
       return StringsTU.mapDescriptions[index];
   
   
   // Null when the language matches no branch.
   return null;
}
/// <summary>
/// Returns the entry at index from mapDialog for the current language, using the same first-match
/// dispatch as the other lookups.
/// </summary>
public static string GetMapDialog(int index)
{
   if(Globals.language == Globals.languages.ENGLISH)
       return StringsEN.mapDialog[index];
   else 	if(Globals.language == Globals.languages.SPANISH)
       return StringsSP.mapDialog[index];
   else 	if(Globals.language == Globals.languages.ARABIC)
       return StringsAR.mapDialog[index];
   else 	if(Globals.language == Globals.languages.CHINESE)
       return StringsCH.mapDialog[index];
   else 	if(Globals.language == Globals.languages.FRENCH)
       return StringsFR.mapDialog[index];
   else 	if(Globals.language == Globals.languages.ITALIAN)
       return StringsIT.mapDialog[index];
   else 	if(Globals.language == Globals.languages.JAPANESE)
       return StringsJA.mapDialog[index];
   else 	if(Globals.language == Globals.languages.KOREAN)
       return StringsKO.mapDialog[index];
   else 	if(Globals.language == Globals.languages.PORTUGUESE)
       return StringsPO.mapDialog[index];
   else 	if(Globals.language == Globals.languages.RUSSIAN)
       return StringsRU.mapDialog[index];
   else 	if(Globals.language == Globals.languages.TURKISH)
       return StringsTU.mapDialog[index];
   
   
   // Null fallback for an unmatched language.
   return null;
}

/// <summary>
/// Returns the entry at index from generalMenu for the current language. Because the language is
/// read on every call, text fetched before a language switch stays in the old language until the
/// caller fetches it again.
/// </summary>
public static string GetGeneralMenu(int index)
{
   if(Globals.language == Globals.languages.ENGLISH)
       return StringsEN.generalMenu[index];
   else 	if(Globals.language == Globals.languages.SPANISH)
       return StringsSP.generalMenu[index];
   else 	if(Globals.language == Globals.languages.ARABIC)
       return StringsAR.generalMenu[index];
   else 	if(Globals.language == Globals.languages.CHINESE)
       return StringsCH.generalMenu[index];
   else 	if(Globals.language == Globals.languages.FRENCH)
       return StringsFR.generalMenu[index];
   else 	if(Globals.language == Globals.languages.ITALIAN)
       return StringsIT.generalMenu[index];
   else 	if(Globals.language == Globals.languages.JAPANESE)
       return StringsJA.generalMenu[index];
   else 	if(Globals.language == Globals.languages.KOREAN)
       return StringsKO.generalMenu[index];
   else 	if(Globals.language == Globals.languages.PORTUGUESE)
       return StringsPO.generalMenu[index];
   else 	if(Globals.language == Globals.languages.RUSSIAN)
       return StringsRU.generalMenu[index];
   else 	if(Globals.language == Globals.languages.TURKISH)
       return StringsTU.generalMenu[index];
   
   
   // Null when no branch matches.
   return null;
}
/// <summary>
/// Returns the entry at index from galleryShortNames. The gallery lookups below read five separate
/// tables, galleryShortNames, galleryLongNames, galleryDescriptions, galleryFacts and galleryTips,
/// and each one is indexed on its own.
/// </summary>
public static string GetGalleryShortName(int index)
{
   if(Globals.language == Globals.languages.ENGLISH)
       return StringsEN.galleryShortNames[index];
   else 	if(Globals.language == Globals.languages.SPANISH)
       return StringsSP.galleryShortNames[index];
   else 	if(Globals.language == Globals.languages.ARABIC)
       return StringsAR.galleryShortNames[index];
   else 	if(Globals.language == Globals.languages.CHINESE)
       return StringsCH.galleryShortNames[index];
   else 	if(Globals.language == Globals.languages.FRENCH)
       return StringsFR.galleryShortNames[index];
   else 	if(Globals.language == Globals.languages.ITALIAN)
       return StringsIT.galleryShortNames[index];
   else 	if(Globals.language == Globals.languages.JAPANESE)
       return StringsJA.galleryShortNames[index];
   else 	if(Globals.language == Globals.languages.KOREAN)
       return StringsKO.galleryShortNames[index];
   else 	if(Globals.language == Globals.languages.PORTUGUESE)
       return StringsPO.galleryShortNames[index];
   else 	if(Globals.language == Globals.languages.RUSSIAN)
       return StringsRU.galleryShortNames[index];
   else 	if(Globals.language == Globals.languages.TURKISH)
       return StringsTU.galleryShortNames[index];
   
   
   // Null fallback for an unmatched language.
   return null;
}

/// <summary>
/// Returns the entry at index from galleryLongNames for the current language. A caller showing both
/// the short and the long name of one item passes the same index to this method and to
/// GetGalleryShortName.
/// </summary>
public static string GetGalleryLongName(int index)
{
   if(Globals.language == Globals.languages.ENGLISH)
       return StringsEN.galleryLongNames[index];
   else 	if(Globals.language == Globals.languages.SPANISH)
       return StringsSP.galleryLongNames[index];
   else 	if(Globals.language == Globals.languages.ARABIC)
       return StringsAR.galleryLongNames[index];
   else 	if(Globals.language == Globals.languages.CHINESE)
       return StringsCH.galleryLongNames[index];
   else 	if(Globals.language == Globals.languages.FRENCH)
       return StringsFR.galleryLongNames[index];
   else 	if(Globals.language == Globals.languages.ITALIAN)
       return StringsIT.galleryLongNames[index];
   else 	if(Globals.language == Globals.languages.JAPANESE)
       return StringsJA.galleryLongNames[index];
   else 	if(Globals.language == Globals.languages.KOREAN)
       return StringsKO.galleryLongNames[index];
   else 	if(Globals.language == Globals.languages.PORTUGUESE)
       return StringsPO.galleryLongNames[index];
   else 	if(Globals.language == Globals.languages.RUSSIAN)
       return StringsRU.galleryLongNames[index];
   else 	if(Globals.language == Globals.languages.TURKISH)
       return StringsTU.galleryLongNames[index];
   
   
   // Null when the language matches no branch.
   return null;
}
/// <summary>
/// Returns the entry at index from galleryDescriptions for the current language. With RUSSIAN
/// selected, nine comparisons fail before the tenth matches and
/// StringsRU.galleryDescriptions[index] is returned.
/// </summary>
public static string GetGalleryDescription(int index)
{
   if(Globals.language == Globals.languages.ENGLISH)
       return StringsEN.galleryDescriptions[index];
   else 	if(Globals.language == Globals.languages.SPANISH)
       return StringsSP.galleryDescriptions[index];
   else 	if(Globals.language == Globals.languages.ARABIC)
       return StringsAR.galleryDescriptions[index];
   else 	if(Globals.language == Globals.languages.CHINESE)
       return StringsCH.galleryDescriptions[index];
   else 	if(Globals.language == Globals.languages.FRENCH)
       return StringsFR.galleryDescriptions[index];
   else 	if(Globals.language == Globals.languages.ITALIAN)
       return StringsIT.galleryDescriptions[index];
   else 	if(Globals.language == Globals.languages.JAPANESE)
       return StringsJA.galleryDescriptions[index];
   else 	if(Globals.language == Globals.languages.KOREAN)
       return StringsKO.galleryDescriptions[index];
   else 	if(Globals.language == Globals.languages.PORTUGUESE)
       return StringsPO.galleryDescriptions[index];
   else 	if(Globals.language == Globals.languages.RUSSIAN)
       return StringsRU.galleryDescriptions[index];
   else 	if(Globals.language == Globals.languages.TURKISH)
       return StringsTU.galleryDescriptions[index];
   
   
   // Null fallback for an unmatched language.
   return null;
}
/// <summary>
/// Returns the entry at index from galleryFacts for the current language, with no range check on
/// index.
/// </summary>
public static string GetGalleryFacts(int index)
{
   if(Globals.language == Globals.languages.ENGLISH)
       return StringsEN.galleryFacts[index];
   else 	if(Globals.language == Globals.languages.SPANISH)
       return StringsSP.galleryFacts[index];
   else 	if(Globals.language == Globals.languages.ARABIC)
       return StringsAR.galleryFacts[index];
   else 	if(Globals.language == Globals.languages.CHINESE)
       return StringsCH.galleryFacts[index];
   else 	if(Globals.language == Globals.languages.FRENCH)
       return StringsFR.galleryFacts[index];
   else 	if(Globals.language == Globals.languages.ITALIAN)
       return StringsIT.galleryFacts[index];
   else 	if(Globals.language == Globals.languages.JAPANESE)
       return StringsJA.galleryFacts[index];
   else 	if(Globals.language == Globals.languages.KOREAN)
       return StringsKO.galleryFacts[index];
   else 	if(Globals.language == Globals.languages.PORTUGUESE)
       return StringsPO.galleryFacts[index];
   else 	if(Globals.language == Globals.languages.RUSSIAN)
       return StringsRU.galleryFacts[index];
   else 	if(Globals.language == Globals.languages.TURKISH)
       return StringsTU.galleryFacts[index];
   
   
   // Null when no branch matches.
   return null;
}
/// <summary>
/// Returns the entry at index from galleryTips for the current language; it dispatches in the same
/// way as the other gallery lookups.
/// </summary>
public static string getGalleryTip(int index)
{
   // With TURKISH selected, all ten earlier comparisons fail before the last one matches and
   // StringsTU.galleryTips[index] is returned.
   if(Globals.language == Globals.languages.ENGLISH)
       return StringsEN.galleryTips[index];
   else 	if(Globals.language == Globals.languages.SPANISH)
       return StringsSP.galleryTips[index];
   else 	if(Globals.language == Globals.languages.ARABIC)
       return StringsAR.galleryTips[index];
   else 	if(Globals.language == Globals.languages.CHINESE)
       return StringsCH.galleryTips[index];
   else 	if(Globals.language == Globals.languages.FRENCH)
       return StringsFR.galleryTips[index];
   else 	if(Globals.language == Globals.languages.ITALIAN)
       return StringsIT.galleryTips[index];
   else 	if(Globals.language == Globals.languages.JAPANESE)
       return StringsJA.galleryTips[index];
   else 	if(Globals.language == Globals.languages.KOREAN)
       return StringsKO.galleryTips[index];
   else 	if(Globals.language == Globals.languages.PORTUGUESE)
       return StringsPO.galleryTips[index];
   else 	if(Globals.language == Globals.languages.RUSSIAN)
       return StringsRU.galleryTips[index];
   else 	if(Globals.language == Globals.languages.TURKISH)
       return StringsTU.galleryTips[index];
   
   
   // Null fallback for an unmatched language.
   return null;
}
    /// <summary>
    /// Returns the entry at index from cinematicText for the current language. A caller stepping
    /// through a sequence advances index itself; this method keeps no position between calls.
    /// </summary>
    public static string GetCinematicText(int index)
{
   if(Globals.language == Globals.languages.ENGLISH)
       return StringsEN.cinematicText[index];
   else 	if(Globals.language == Globals.languages.SPANISH)
       return StringsSP.cinematicText[index];
   else 	if(Globals.language == Globals.languages.ARABIC)
       return StringsAR.cinematicText[index];
   else 	if(Globals.language == Globals.languages.CHINESE)
       return StringsCH.cinematicText[index];
   else 	if(Globals.language == Globals.languages.FRENCH)
       return StringsFR.cinematicText[index];
   else 	if(Globals.language == Globals.languages.ITALIAN)
       return StringsIT.cinematicText[index];
   else 	if(Globals.language == Globals.languages.JAPANESE)
       return StringsJA.cinematicText[index];
   else 	if(Globals.language == Globals.languages.KOREAN)
       return StringsKO.cinematicText[index];
   else 	if(Globals.language == Globals.languages.PORTUGUESE)
       return StringsPO.cinematicText[index];
   else 	if(Globals.language == Globals.languages.RUSSIAN)
       return StringsRU.cinematicText[index];
   else 	if(Globals.language == Globals.languages.TURKISH)
       return StringsTU.cinematicText[index];
   
   
   // Null when the language matches no branch.
   return null;
}
/// <summary>
/// Returns the entry at index from questTypes for the current language, reading through the same
/// first-match chain as the other lookups.
/// </summary>
public static string GetQuestType(int index)
{
   if(Globals.language == Globals.languages.ENGLISH)
       return StringsEN.questTypes[index];
   else 	if(Globals.language == Globals.languages.SPANISH)
       return StringsSP.questTypes[index];
   else 	if(Globals.language == Globals.languages.ARABIC)
       return StringsAR.questTypes[index];
   else 	if(Globals.language == Globals.languages.CHINESE)
       return StringsCH.questTypes[index];
   else 	if(Globals.language == Globals.languages.FRENCH)
       return StringsFR.questTypes[index];
   else 	if(Globals.language == Globals.languages.ITALIAN)
       return StringsIT.questTypes[index];
   else 	if(Globals.language == Globals.languages.JAPANESE)
       return StringsJA.questTypes[index];
   else 	if(Globals.language == Globals.languages.KOREAN)
       return StringsKO.questTypes[index];
   else 	if(Globals.language == Globals.languages.PORTUGUESE)
       return StringsPO.questTypes[index];
   else 	if(Globals.language == Globals.languages.RUSSIAN)
       return StringsRU.questTypes[index];
   else 	if(Globals.language == Globals.languages.TURKISH)
       return StringsTU.questTypes[index];
   
   
   // Null fallback for an unmatched language.
   return null;
}
/// <summary>
/// Returns the entry at index from credits for the current language. Each language has its own
/// credits table, so the number of valid indices is that table's length in the selected language.
/// </summary>
public static string GetCredits(int index)
{
   if(Globals.language == Globals.languages.ENGLISH)
       return StringsEN.credits[index];
   else 	if(Globals.language == Globals.languages.SPANISH)
       return StringsSP.credits[index];
   else 	if(Globals.language == Globals.languages.ARABIC)
       return StringsAR.credits[index];
   else 	if(Globals.language == Globals.languages.CHINESE)
       return StringsCH.credits[index];
   else 	if(Globals.language == Globals.languages.FRENCH)
       return StringsFR.credits[index];
   else 	if(Globals.language == Globals.languages.ITALIAN)
       return StringsIT.credits[index];
   else 	if(Globals.language == Globals.languages.JAPANESE)
       return StringsJA.credits[index];
   else 	if(Globals.language == Globals.languages.KOREAN)
       return StringsKO.credits[index];
   else 	if(Globals.language == Globals.languages.PORTUGUESE)
       return StringsPO.credits[index];
   else 	if(Globals.language == Globals.languages.RUSSIAN)
       return StringsRU.credits[index];
   else 	if(Globals.language == Globals.languages.TURKISH)
       return StringsTU.credits[index];
   
   
   // Null when no branch matches.
   return null;
}
    
 /// <summary>
 /// Returns the entry at index from miscMenu for the current language. As with every method here,
 /// an unmatched language gives null and an out-of-range index fails inside the selected table's
 /// indexer.
 /// </summary>
 public static string GetMiscMenu(int index)
{
   if(Globals.language == Globals.languages.ENGLISH)
       return StringsEN.miscMenu[index];
   else 	if(Globals.language == Globals.languages.SPANISH)
       return StringsSP.miscMenu[index];
   else 	if(Globals.language == Globals.languages.ARABIC)
       return StringsAR.miscMenu[index];
   else 	if(Globals.language == Globals.languages.CHINESE)
       return StringsCH.miscMenu[index];
   else 	if(Globals.language == Globals.languages.FRENCH)
       return StringsFR.miscMenu[index];
   else 	if(Globals.language == Globals.languages.ITALIAN)
       return StringsIT.miscMenu[index];
   else 	if(Globals.language == Globals.languages.JAPANESE)
       return StringsJA.miscMenu[index];
   else 	if(Globals.language == Globals.languages.KOREAN)
       return StringsKO.miscMenu[index];
   else 	if(Globals.language == Globals.languages.PORTUGUESE)
       return StringsPO.miscMenu[index];
   else 	if(Globals.language == Globals.languages.RUSSIAN)
       return StringsRU.miscMenu[index];
   else 	if(Globals.language == Globals.languages.TURKISH)
       return StringsTU.miscMenu[index];
   
   
   // Null fallback for a language value that none of the eleven branches tests.
   return null;
}

}
