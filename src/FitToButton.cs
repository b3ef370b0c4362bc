/*
 * Shrinks a text object uniformly when a translation is longer than the text it held at Awake.
 * Awake records the starting character count and scale. OnEnable and each language change re-run
 * CheckScale for every language except English, and the change handler first restores the original
 * scale and delays the check until the new string is in place.
 */
using UnityEngine;

//scales text to fit withing a given size, still experimental
public class FitToButton : MonoBehaviour
{
    /// <summary>
    /// Stays 0 if the object has neither text component.
    /// </summary>
    int originalLength;
    Vector3 originalScale;

    void Awake()
    {
        EventRouter.Subscribe(Globals.eventTypes.CHANGELANGUAGE, ChangeLanguages);
        if(GetComponent<TextMesh>())
            originalLength = GetComponent<TextMesh>().text.Length;
        else if(GetComponent<EasyFontTextMesh>())
            originalLength = GetComponent<EasyFontTextMesh>().Text.Length;

        originalScale = transform.localScale;
    }

    void OnEnable()
    {
        if(Globals.language != Globals.languages.ENGLISH)
        {
            CheckScale();
        }
    }

    void Update()
    {
        
    }

    /// <summary>
    /// Per-language padding lengthens the count, and minScale sets how much of the lost size is
    /// given back. For example, 10 original characters against 20 in Korean counts as 23: ratio
    /// 10/23 ≈ 0.435, plus (1 − 0.435) × 0.1 ≈ 0.491 of the original scale.
    /// </summary>
    public void CheckScale() 
    {
        int curLength = 0;
        if(GetComponent<TextMesh>())
            curLength = GetComponent<TextMesh>().text.Length;
        else if(GetComponent<EasyFontTextMesh>())
            curLength = GetComponent<EasyFontTextMesh>().Text.Length;

        float minScale = 0.25f;

        if(Globals.language == Globals.languages.RUSSIAN)
        {
            // Russian counts as 30% longer, and with minScale 0 it scales by the raw ratio.
            curLength = Mathf.CeilToInt(curLength * 1.3f);
            minScale = 0f;
        }

        if(Globals.language == Globals.languages.JAPANESE)
        {
            minScale = 0.1f;
            curLength += 5;
        }

        if(Globals.language == Globals.languages.CHINESE)
        {
            minScale = 0.1f;
            curLength += 5;
        }

        if(Globals.language == Globals.languages.KOREAN)
        {
            minScale = 0.1f;
            curLength += 3;
        }

        // This method never enlarges or restores the scale; ChangeLanguages resets it first.
        if(curLength > originalLength)
        {
            float ratio = (float)originalLength / (float)curLength;
            float diff = 1f - ratio;
            ratio += diff * minScale;
            transform.localScale = originalScale * ratio; 
        }
    }

    void ChangeLanguages(EventRouter.Event evt)
    {
        transform.localScale = originalScale;
        
        if(Globals.language != Globals.languages.ENGLISH)
        {
            transform.localScale = originalScale;
            Invoke("CheckScale", .05f);
        }
    }
}
