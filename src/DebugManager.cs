/*
 * Handles debug-menu button events that toggle shadows and particles, screen overlay and FPS
 * display, and cycle screen resolution and quality level. Each handler updates its on-screen label
 * to match. Awake subscribes ProcessButtons to BUTTONPRESSED and sets quality level 2. The command
 * string in the event's first data slot picks the branch.
 */
using UnityEngine;

public class DebugManager : MonoBehaviour
{
    public GameObject[] shadows;
    public GameObject[] collectableParticles;
    
	public GameObject shadowOn;
    public GameObject fpsOn;
    public GameObject overlayOn;

    public GameObject overlayCam;
    public GameObject fpsRoot;

    public GameObject resolutionDetail;
    public GameObject qualityDetail;

    private int resolutionToggle = 0;

    private int qualityToggle = 0;

    private bool shadowsDisabled = false;    

    private bool fpsEnabled = false;    

    private bool overlayDisabled = false;

    void Awake()
    {
        EventRouter.Subscribe(Globals.eventTypes.BUTTONPRESSED, new EventRouter.Handler(ProcessButtons));
        // Starting at 2 lines up with the quality cycle below, so the first press shows "med".
        qualityToggle = 2;
        QualitySettings.SetQualityLevel(qualityToggle);
    }
	
	void Update ()
    {
	
	}

    void ProcessButtons(EventRouter.Event evt)
    {
        string commandID = (string)evt.Data[0];

        if(commandID == "buttonEffectToggle")
        {
            for (int i = 0; i < shadows.Length; i++)
            {
                // SetActive receives the flag before it flips, so objects turn on when effects
                // were disabled and off when they were enabled. The label then reports the new
                // state.
                shadows[i].SetActive(shadowsDisabled);
            }

            for (int i = 0; i < collectableParticles.Length; i++)
            {
                collectableParticles[i].SetActive(shadowsDisabled);
            }

            shadowsDisabled = !shadowsDisabled;

            if(shadowsDisabled)
            {
                shadowOn.GetComponent<EasyFontTextMesh>().Text = "off";
            }
            else
            {
                shadowOn.GetComponent<EasyFontTextMesh>().Text = "on";
            }
            // This global is flipped on its own rather than set from shadowsDisabled, so it tracks
            // the other toggles only if both start in step.
            Globals.createParticles = !Globals.createParticles;
        }

        if (commandID == "buttonOverlayToggle")
        {
            // As with effects, enabled gets the old flag before it is inverted.
            overlayCam.GetComponent<ScreenOverlay>().enabled = overlayDisabled;
            overlayDisabled = !overlayDisabled;

            if (overlayDisabled)
            {
                overlayOn.GetComponent<EasyFontTextMesh>().Text = "off";
            }
            else
            {
                overlayOn.GetComponent<EasyFontTextMesh>().Text = "on";
            }
        }

        if (commandID == "buttonFPSToggle")
        {
            fpsEnabled = !fpsEnabled;
            fpsRoot.SetActive(fpsEnabled);

            if (fpsEnabled)
            {
                fpsOn.GetComponent<EasyFontTextMesh>().Text = "on";
            }
            else
            {
                fpsOn.GetComponent<EasyFontTextMesh>().Text = "off";
            }
        }

        if (commandID == "buttonResolutionToggle")
        {
            // Cycles 1, 2, 3, then wraps to 0. These scale the stored original size by 0.75, 0.5
            // and 0.25, and step 0 keeps the full size. Example: 1920x1080 at step 1 gives
            // 1440x810.
            resolutionToggle++;
            int pWidth = Globals.originalScreenWidth;
            int pHeight = Globals.originalScreenHeight;

            if (resolutionToggle > 3)
            {
                resolutionToggle = 0;
                resolutionDetail.GetComponent<EasyFontTextMesh>().Text = "high";
                
            }
            else if (resolutionToggle == 1)
            {
                pWidth = Mathf.FloorToInt(Globals.originalScreenWidth * 0.75f);
                pHeight = Mathf.FloorToInt(Globals.originalScreenHeight * 0.75f);
                resolutionDetail.GetComponent<EasyFontTextMesh>().Text = "med";
            }
            else if (resolutionToggle == 2)
            {
                pWidth = Mathf.FloorToInt(Globals.originalScreenWidth * 0.5f);
                pHeight = Mathf.FloorToInt(Globals.originalScreenHeight * 0.5f);
                resolutionDetail.GetComponent<EasyFontTextMesh>().Text = "low";
            }
            else if (resolutionToggle == 3)
            {
                pWidth = Mathf.FloorToInt(Globals.originalScreenWidth * 0.25f);
                pHeight = Mathf.FloorToInt(Globals.originalScreenHeight * 0.25f);
                resolutionDetail.GetComponent<EasyFontTextMesh>().Text = "bad";
            }
            
            // Fullscreen is requested on every change.
            Screen.SetResolution(pWidth, pHeight, true);
        }

        if (commandID == "buttonQualityToggle")
        {
            // Counts down 2, 1, 0 and then wraps back to 2, so the labels read med, low, high in
            // turn.
            qualityToggle--;

            if (qualityToggle < 0)
            {
                qualityToggle = 2;
                qualityDetail.GetComponent<EasyFontTextMesh>().Text = "high";
            }
            else if(qualityToggle == 1)
            {
                qualityDetail.GetComponent<EasyFontTextMesh>().Text = "med";
            }
            else if(qualityToggle == 0)
            {
                qualityDetail.GetComponent<EasyFontTextMesh>().Text = "low";
            }
            QualitySettings.SetQualityLevel(qualityToggle);
        }
    }
}
