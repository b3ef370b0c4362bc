/*
 * Plays one speed-up step. On enable it derives a step count from quests cleared, raises the time
 * scale by 10% per step and signals the music. It then animates the label away, reactivates the
 * quest generator and turns itself off.
 */
using UnityEngine;

//speeds up the game
public class SpeedUp : MonoBehaviour
{
    public GameObject speedTxt;
    public GameObject questGenerator;

    Vector3 originalPos;
    
    void Awake()
    {
        originalPos = speedTxt.transform.localPosition;
    }

    void OnDisable()
    {
        if(gameObject)
            iTween.Stop(speedTxt);
    }

    void OnEnable()
    {
        // Stopping any running tween and resetting the position lets the label replay from its
        // start on each enable.
        iTween.Stop(speedTxt);

        speedTxt.transform.localPosition = originalPos;

        // Level types below 3 at portal difficulty 2 or more start 8 quests ahead, so 12 cleared
        // gives (12 + 8) / 4 = 5 steps and a time scale of 1.5.
        if(Globals.levelType < 3)
        {
            if(Globals.portalDifficulty < 2)
                Globals.speedupCount = Globals.questsCleared / 4;
            else
                Globals.speedupCount = (Globals.questsCleared + 8)/ 4;
        }
        else
            Globals.speedupCount = Globals.questsCleared / 5;

        EventRouter.Publish( Globals.eventTypes.SPEEDMUSIC, this, 0.1f );

        float speed = 1f + Globals.speedupCount * 0.1f;
        Globals.workingTimeScale = speed;
        Time.timeScale = Globals.workingTimeScale;

        // After a tenth of a second the label moves off; its tween's end hands control back to
        // the quest generator and hides this.
        Invoke("TxtContinue", .1f);
    }

    void TxtContinue()
    {
        iTween.MoveBy(speedTxt, iTween.Hash("y", 5, "time", 1.5f, "easetype", iTween.EaseType.easeInBack, "islocal", true));
        Invoke("YouCompleteMe", 1.5f);
    }

    void YouCompleteMe()
    {
        iTween.Stop(gameObject);
        questGenerator.SetActive(true);
        gameObject.SetActive(false);
    }

    void TweenGameSpeed(float f)
    {
        Globals.workingTimeScale = f;
        Time.timeScale = f;
    }
}
