/*
 * Counts real time while demoRoot is inactive. After 300 seconds, or a Delete press, it freezes
 * the game, fades to white and stops music. A chained sequence follows: the fade returns and the
 * camera comes on after two seconds, then the GUI's InitDemo runs after three more. StartTimer
 * rearms the countdown.
 */
using UnityEngine;

public class DemoTimer : MonoBehaviour
{
    public GameObject demoRoot;
    public GameObject fadeManager;
    public GameObject cam;
    public GameObject guiJunk;

    float timer = 0;
    float lastRealTime;
    float timeLimit;

    bool outOfTime = false;

    void Start()
    {
        lastRealTime = Time.realtimeSinceStartup;
        timeLimit = 300;
    }
    // Update is called once per frame
    void Update()
    {
        if (!demoRoot.activeSelf && !outOfTime)
        {
            // Real time is used so the countdown keeps going regardless of timeScale.
            float realTimeDelta = Time.realtimeSinceStartup - lastRealTime;

            timer += realTimeDelta;

            if (timer >= timeLimit)
            {
                outOfTime = true;
                OutOfTime();
            }

            lastRealTime = Time.realtimeSinceStartup;
        }

        if (Input.GetKeyDown(KeyCode.Delete))
        {
            ForceEnd();
        }
    }

    public void StartTimer()
    {
        
        outOfTime = false;
        timer = 0;
        lastRealTime = Time.realtimeSinceStartup;
        cam.SetActive(false);
    }

    void OutOfTime()
    {
        
        Time.timeScale = 0;
        fadeManager.GetComponent<FadeManager>().FadeToWhite(2.0f, 0.5f);
        EventRouter.Publish(Globals.eventTypes.STOPMUSIC, this, 2.0f);
        // Used as a two-second timer whose oncomplete calls OutOfTime2. ignoretimescale lets it
        // run while timeScale is 0.
        iTween.MoveBy(this.gameObject, iTween.Hash("ignoretimescale", true, "oncomplete", "OutOfTime2", "time", 2));
    }

    void OutOfTime2()
    {
        fadeManager.GetComponent<FadeManager>().FadeBackToNormal(1.0f);
        cam.SetActive(true);
        iTween.MoveBy(this.gameObject, iTween.Hash("ignoretimescale", true,"oncomplete", "OutOfTime3", "time", 3));
    }

    void OutOfTime3()
    {
        guiJunk.GetComponent<GUIManager>().InitDemo();
    }

    public void ForceEnd()
    {
        // Pushes the timer past the limit so the next Update runs OutOfTime, but only if demoRoot
        // is inactive and time hasn't already run out.
        timer = timeLimit + 1f;
    }
}
