/*
 * Sets up a fixed test scene and lets clicks cycle which objects render. Start stops the ground's
 * environment cycling, forces the tomb environment, shows the HUD and prints the device's shader
 * level, fill rate, video memory and CPU count. Update halts ground rotation every frame and
 * advances the toggle on each left click.
 */
using UnityEngine;

//controller for the stress test scene
public class StressTestScene : MonoBehaviour
{
    public GameObject ground;
    public GameObject player;
    public GameObject guiJunk;

    public GameObject shaderLevelTxt;
    public GameObject fillrateTxt;
    public GameObject vramTxt;
    public GameObject cpusTxt;

    public GameObject[] deactivateThese;
    public GameObject[] guicams;

    /// <summary>
    /// Cycles through 0 to 3; the first click moves it to 1.
    /// </summary>
    int toggle = 0;

    void Awake()
    {
        // Set in Awake so the mode is in place before any component's Start runs.
        Globals.gameMode = Globals.gameModes.INTRO; //set the game mode
    }

    void Start()
    {
        Globals.disableFootsteps = true;

        ground.GetComponent<GroundRotate>().PauseRotation();
        // Clears pending timed calls on EnvironmentTransition before the environment is forced to
        // TOMB.
        ground.GetComponent<EnvironmentTransition>().CancelInvoke();
        Globals.environment = Globals.environments.TOMB;
        ground.GetComponent<EnvironmentTransition>().SetEnvironment();

        guiJunk.GetComponent<GUIManager>().ShowHUD();

        shaderLevelTxt.GetComponent<TextMesh>().text = "shaderlvl: "+ SystemInfo.graphicsShaderLevel;
        fillrateTxt.GetComponent<TextMesh>().text = "fillrate: "+ SystemInfo.graphicsPixelFillrate;
        vramTxt.GetComponent<TextMesh>().text = "vram: "+ SystemInfo.graphicsMemorySize;
        cpusTxt.GetComponent<TextMesh>().text = "cpus: "+ SystemInfo.processorCount;

    }

    void Update()
    {
        // Called every frame rather than once in Start.
        ground.GetComponent<GroundRotate>().StopRotating();

        if(Input.GetMouseButtonDown(0))
        {
            ToggleStuff();
        }
    }

    /// <summary>
    /// State 0 shows everything, 1 hides only the GUI cameras, 2 shows the GUI cameras but hides
    /// the listed objects, and 3 hides both.
    /// </summary>
    void ToggleStuff()
    {
        ++toggle;
        if(toggle > 3)
            toggle = 0;

        if(toggle == 0)
        {
            foreach(GameObject item in deactivateThese)
            {
                item.SetActive(true);
            }

            foreach(GameObject item in guicams)
            {
                item.camera.enabled = true;
            }
        }
        else if(toggle == 1)
        {
            foreach(GameObject item in guicams)
            {
                item.camera.enabled = false;
            }
        }
        else if(toggle == 2)
        {
            foreach(GameObject item in guicams)
            {
                item.camera.enabled = true;
            }

            foreach(GameObject item in deactivateThese)
            {
                item.SetActive(false);
            }
        }
        else if(toggle == 3)
        {
            foreach(GameObject item in guicams)
            {
                item.camera.enabled = false;
            }

            foreach(GameObject item in deactivateThese)
            {
                item.SetActive(false);
            }
        }
        
    }
}
