/*
 * Fills one text object with a localized string looked up by category and index, on every enable
 * and on each language change. PullString picks the Strings getter for the category and reshapes
 * the result with ArabicFixer when the language is Arabic. It then writes the string to whichever
 * text component Awake found and asks any attached FitToButton to rescale for the new length.
 */
using UnityEngine;

public class OneOffString : MonoBehaviour
{
    public enum categories
    {
        MISC,
        MAPMENU,
        QUESTTYPES,
        SHORTTUT
    }

    public categories category;
    public int index;

    /// <summary>
    /// Set once in Awake; when false, PullString assumes a TextMesh is present.
    /// </summary>
    bool easyfont;

    void Awake()
    {
        if(GetComponent<EasyFontTextMesh>())
            easyfont = true;
        
        EventRouter.Subscribe(Globals.eventTypes.CHANGELANGUAGE, Refresh);
    }

    void OnEnable()
    {
        PullString();
    }
    
    void Refresh(EventRouter.Event evt)
    {
        PullString();
    }

    void PullString()
    {
        string tempString = string.Empty;
        if(category == categories.MISC)
            tempString = Strings.GetMiscMenu(index);
        else if(category == categories.MAPMENU)
            tempString = Strings.GetMapMenu(index);
        else if(category == categories.QUESTTYPES)
            tempString = Strings.GetQuestType(index);
        else if(category == categories.SHORTTUT)
            tempString = Strings.GetShortTutorialText(index);

        if(Globals.language == Globals.languages.ARABIC)
        {
            tempString = ArabicSupport.ArabicFixer.Fix(tempString);
        }

        if(easyfont)
        {
            GetComponent<EasyFontTextMesh>().Text = tempString;
        }
        else
        {
            GetComponent<TextMesh>().text = tempString;
        }
        
        if(gameObject.GetComponent<FitToButton>())
        {
            gameObject.GetComponent<FitToButton>().CheckScale();
        }
    }
}
