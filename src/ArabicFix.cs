/*
 * Switches every text object under a root to an Arabic font and material and runs its strings
 * through ArabicFixer whenever the current language is Arabic. Awake and the language-change
 * handler only schedule FixAllText with a short Invoke delay, so the swap happens after the event
 * rather than inside it. Objects carrying OneOffString still get the font swap but are left to
 * reshape their own text, and FixThisText lets other code reshape a single object or string on
 * demand.
 */
using System;

using UnityEngine;
using ArabicSupport;

public class ArabicFix: MonoBehaviour {

    public GameObject root;
    public Font arabicFont;
    public Material arabicFontMat;

    void Awake() {
        EventRouter.Subscribe(Globals.eventTypes.CHANGELANGUAGE, ChangedLanguage);
        if(Globals.language == Globals.languages.ARABIC)
            Invoke("FixAllText", 0.25f);
    }

    void ChangedLanguage(EventRouter.Event evt)
    {
        if(Globals.language == Globals.languages.ARABIC)
            Invoke("FixAllText", 0.1f);
    }

    void FixAllText()
    {
        // The true argument includes inactive children, so hidden menus are converted as well.
        TextMesh[] textObjs = root.GetComponentsInChildren<TextMesh>(true);
        EasyFontTextMesh[] easyTextObjs = root.GetComponentsInChildren<EasyFontTextMesh>(true);

        foreach(TextMesh item in textObjs)
        {
            item.font = arabicFont;
            item.renderer.material = arabicFontMat;

            //ignore the ones with oneOffString script, as that script will take care of it's own on enable 
            if(!item.gameObject.GetComponent<OneOffString>())
            {
                string temp = item.text;
                item.text = ArabicFixer.Fix(temp, false, false);
            }
        }

        foreach(EasyFontTextMesh item in easyTextObjs)
        {
            item.renderer.material = arabicFontMat;
            item.CustomFillMaterial = arabicFontMat;
            item.FontType = arabicFont;

            //ignore the ones with oneOffString script, as that script will take care of it's own on enable 
            if(!item.gameObject.GetComponent<OneOffString>())
            {
                string temp = item.Text;
                item.Text = ArabicFixer.Fix(temp, false, false);
            }

            // The custom fill material is set only while the font and text change, then cleared
            // before the mesh is rebuilt.
            item.CustomFillMaterial = null;
            item.RefreshMeshEditor();
        }
    }

    /// <summary>
    /// Reshapes only the text and leaves the font alone; TextMesh is checked before
    /// EasyFontTextMesh, and an object with neither is left unchanged.
    /// </summary>
    public void FixThisText(GameObject textObj)
    {
        if(Globals.language != Globals.languages.ARABIC)
            return;

        if(textObj.GetComponent<TextMesh>())
        {
            string temp =  textObj.GetComponent<TextMesh>().text;
            textObj.GetComponent<TextMesh>().text = ArabicFixer.Fix(temp, false, false);
        }
        else if(textObj.GetComponent<EasyFontTextMesh>())
        {
            string temp = textObj.GetComponent<EasyFontTextMesh>().Text;
            textObj.GetComponent<EasyFontTextMesh>().Text = ArabicFixer.Fix(temp, false, false);
        }
    }

    public string FixThisText(string s)
    {
        if(Globals.language != Globals.languages.ARABIC)
            return s;

        // Unlike the GameObject overload, this calls ArabicFixer.Fix with its default options.
        return ArabicFixer.Fix(s);
    }
}
