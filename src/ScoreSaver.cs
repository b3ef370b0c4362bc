/*
 * Keeps the endless-mode best score: LogHighscore raises the stored mashup score and its
 * PlayerPrefs copy only when quests cleared beats it, and never during forced boss battles.
 */
using UnityEngine;

public class ScoreSaver : MonoBehaviour {
    void Start() {

    }

    void Update() {

    }

    void OnDisable() {
    }

    public void LogHighscore()
    {
        if(!Globals.forceBossBattle)
        {
            if(Globals.playingEndless)
            {
                if(Globals.questsCleared > Globals.mashupScore)
                {
                    Globals.mashupScore = Globals.questsCleared;
                    PlayerPrefs.SetInt("mashupScore", Globals.questsCleared);
                }
            }
        }
    }
}
