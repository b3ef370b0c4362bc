/*
 * Remembers the object's font and renderer material at Awake and puts both back when the language
 * changes to anything but Arabic, undoing the swap ArabicFix makes.
 */
using UnityEngine;

public class FontRestore : MonoBehaviour
{
    Font originalFont;
    Material originalMat;

    void Awake()
    {
        if(GetComponent<TextMesh>())
            originalFont = GetComponent<TextMesh>().font;
        else if(GetComponent<EasyFontTextMesh>())
            originalFont = GetComponent<EasyFontTextMesh>().FontType;

        // renderer.material gives this renderer its own material instance, and that instance is
        // what gets restored.
        originalMat = renderer.material;
        EventRouter.Subscribe(Globals.eventTypes.CHANGELANGUAGE, ChangeLanguage);
    }

    void Update()
    {
        
    }

    void ChangeLanguage(EventRouter.Event evt)
    {
        if(Globals.language != Globals.languages.ARABIC)
        {
            if(GetComponent<TextMesh>())
                GetComponent<TextMesh>().font = originalFont;
            else if(GetComponent<EasyFontTextMesh>())
                GetComponent<EasyFontTextMesh>().FontType = originalFont;
            
            renderer.material = originalMat;
        }
    }
}
