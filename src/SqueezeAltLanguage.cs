/*
 * Narrows the object horizontally for some languages: Russian uses 0.8, Japanese and Korean 0.75,
 * and all others the original. The x scale saved at Awake is the base on every enable and language
 * change, so repeated squeezes never compound.
 */
using UnityEngine;

//custom scale for the main menu for entire X direction
public class SqueezeAltLanguage : MonoBehaviour
{
    float originalScale;

    void Awake()
    {
        originalScale = transform.localScale.x;
        EventRouter.Subscribe(Globals.eventTypes.CHANGELANGUAGE, Refresh);
    }

    void OnEnable()
    {
        SqueezeMe();
    }

    void Refresh(EventRouter.Event evt)
    {
        SqueezeMe();
    }

    void SqueezeMe()
    {
        float newScale = originalScale;

        if(Globals.language == Globals.languages.RUSSIAN)
        {
            newScale = originalScale * .8f;
        }
        else if(Globals.language == Globals.languages.JAPANESE)
        {
            newScale = originalScale * .75f;
        }
        else if(Globals.language == Globals.languages.KOREAN)
        {
            newScale = originalScale * .75f;
        }

        // Only x changes; y and z keep their current values.
        transform.localScale = new Vector3(newScale, transform.localScale.y, transform.localScale.z);
    }
}
