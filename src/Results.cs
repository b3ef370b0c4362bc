/*
 * Runs the end-of-level results screen: enabling the object resets every result widget, slides the
 * results camera in from the right, and starts a timed coroutine that branches on
 * Globals.levelType into a normal, boss or endless tally. Each tally sets postResultsDetails when
 * it finishes, which lets DisplayResultsDetails schedule the hint speaker, speech bubble, music
 * and buttons through Invoke. Button presses arrive as EventRouter BUTTONPRESSED events and are
 * ignored until EnableButtons sets canPressButton; they replay, continue into a cinematic, return
 * to the map or load the title scene. OnEnable clears playerWon and restores the default buttons,
 * so PlayerWon only takes effect when called after enabling and before CamSlamEnd and the boss
 * tally read the flag.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Results : MonoBehaviour
{
    /// <summary>
    /// Scene references set in the inspector; Awake and OnEnable dereference many of them directly,
    /// so they must all be assigned.
    /// </summary>
    public GameObject resultsRoot;
    public GameObject resultsTxt;
    public GameObject jakeHole;
    public GameObject jake;
    public GameObject cam;
    public GameObject shine;
    public GameObject ground;
    public GameObject speechBubble;
    public GameObject tileBG;
    public GameObject player;
    public GameObject hintTxt;
    public GameObject fadeManager;
    public GameObject gameRoot;
    public GameObject mapRoot;
    public GameObject galleryButton;
    public GameObject jakeGrafx;
    public GameObject cinamaticManager;
    public GameObject galleryUnlockName;
    public GameObject galleryFlame;
    public GameObject jakeVoice;
    public GameObject padlock;
    //boss
    public GameObject loseTxt;
    public GameObject winTxt;
    public GameObject bossResultsRoot;

    public GameObject chaseRoot;

    //normal
    public GameObject questCompleteRoot;
    public GameObject questCompleteCountTxt;
    public GameObject timeShardsRoot;
    public GameObject timeShardsCountTxt;
    public GameObject timeShardBonusTxt;

    //endless
    public GameObject highScoreRoot;
    public GameObject highScoreCountTxt;
    public GameObject newBestTxt;

    public GameObject upsight;
    public GameObject cheevos;
    public GameObject arabicFixer;

    /// <summary>
    /// OnEnable and ToggleContinueButton index entries 0 to 3, so at least four buttons are needed.
    /// </summary>
    public GameObject[] buttons;
    /// <summary>
    /// Every entry needs a Camera component; entry 0's position is also where the poke sound plays.
    /// </summary>
    public GameObject[] deactivateCams;

    /// <summary>
    /// Scroll offset for the tiled background, advanced in LateUpdate and wrapped by 100.
    /// </summary>
    private float matOffset = 0f;
    /// <summary>
    /// Each button's local y from Awake, one per entry in buttons; EnableButtons tweens back to
    /// these after OnEnable drops the buttons to -2.5.
    /// </summary>
    private float[] buttonsOriginalPos;
    /// <summary>
    /// Captured on every OnEnable before the hole is shifted away, so MoveJakeHole can bring it
    /// back.
    /// </summary>
    private Vector3 jakeHoleTargetPos;
    private Vector3 galleryButtonOriginalPos;
    /// <summary>
    /// Awake captures these once, so each later showing restores the widgets after tweens have
    /// moved them.
    /// </summary>
    private Vector3 resultsOriginalPos;
    private Vector3 portalBonusTxtOriginalPos;
    private Vector3 questCompleteOriginalPos;
    private Vector3 portalOriginalPos;
    private Vector3 bossResultsOriginalPos;
    private Vector3 hiscoreOriginalPos;
    private Vector3 newBestOriginalPos;
    /// <summary>
    /// Gates ProcessButton; set by EnableButtons and cleared again by each handled button.
    /// </summary>
    private bool canPressButton;
    /// <summary>
    /// Set by PlayerWon; when true the continue button returns to the map instead of playing the
    /// milestone cinematic.
    /// </summary>
    private bool continueGoesToMap;
    private bool playerWon;
    private bool unlockedGalleryThing;
    /// <summary>
    /// Handshake flag: each tally coroutine sets it at its end, and DisplayResultsDetails waits on
    /// it.
    /// </summary>
    private bool postResultsDetails;
    /// <summary>
    /// True while the hint voice clip plays; Update polls it to switch the Talk component off when
    /// the clip ends.
    /// </summary>
    private bool jakeTalking;
    /// <summary>
    /// Set when the camera slam finishes; only after that can holding the mouse speed up the tally.
    /// </summary>
    private bool postSlam;
    /// <summary>
    /// Random hint indices not yet shown; entries are removed as used and the list is refilled only
    /// once empty.
    /// </summary>
    private List<int> randomHintPool;

    /// <summary>
    /// Instance material from renderer.material, so scrolling its offset leaves the shared asset
    /// untouched.
    /// </summary>
    private Material tileBGMat;

    private void Awake()
    {
        // Subscribed once here rather than in OnEnable, so the handler stays registered while the
        // object is inactive; canPressButton keeps stray presses out.
        EventRouter.Subscribe(Globals.eventTypes.BUTTONPRESSED, ProcessButton);

        tileBGMat = tileBG.renderer.material;

        randomHintPool = new List<int>();
        // One saved y per button, filled in the same order as buttons.
        buttonsOriginalPos = new float[buttons.Length];
        for (int i = 0; i < buttons.Length; i++)
        {
            buttonsOriginalPos[i] = buttons[i].transform.localPosition.y;
        }
        // World position, unlike the other saved positions, which are local.
        galleryButtonOriginalPos = galleryButton.transform.position;
        resultsOriginalPos = resultsTxt.transform.localPosition;
        portalBonusTxtOriginalPos = timeShardBonusTxt.transform.localPosition;
        questCompleteOriginalPos = questCompleteRoot.transform.localPosition;
        portalOriginalPos = timeShardsRoot.transform.localPosition;
        bossResultsOriginalPos = bossResultsRoot.transform.localPosition;
        hiscoreOriginalPos = highScoreRoot.transform.localPosition;
        newBestOriginalPos = newBestTxt.transform.localPosition;
    }

    private void OnEnable()
    {
        // Drops pending Invoke calls, such as the repeating name colour and flame flicker chains,
        // before the new sequence schedules its own.
        CancelInvoke();
        Resources.UnloadUnusedAssets();
        iTween.Stop(galleryFlame);
        galleryFlame.transform.localScale = Vector3.one;
        ground.GetComponent<DifficultyColorChanger>().UnsetAllCrazyStuff();
        // Session time is added as whole seconds, e.g. 123.7 adds 123 and the 0.7 is lost when the
        // session counter resets to zero.
        Globals.totalSecondsPlayed += Mathf.FloorToInt(Globals.playTimeThisSession);
        Globals.playTimeThisSession = 0f;
        PlayerPrefs.SetInt("totalSecondsPlayed", Globals.totalSecondsPlayed);
        PlayerPrefs.SetInt("totalQuestsComplete", Globals.totalQuestsComplete);
        PlayerPrefs.SetInt("totalStepsTaken", Globals.totalStepsTaken);
        // Reported on every showing once the total reaches 50000 seconds, not only the first time.
        if (Globals.totalSecondsPlayed >= 50000) { cheevos.GetComponent<CheevosManager>().CheevoProgress(100, "ach_50000Seconds"); }
        // Puts time scale and render settings back to plain defaults: white ambient, fog on but at
        // zero density.
        Globals.workingTimeScale = 1f;
        Time.timeScale = Globals.workingTimeScale;
        RenderSettings.ambientLight = Color.white;
        RenderSettings.fog = true;
        RenderSettings.fogDensity = 0f;

        // Default layout shows buttons 0 and 2 and hides 1 and 3; ToggleContinueButton later swaps
        // this to button 3 alone.
        buttons[0].SetActive(true);
        buttons[1].SetActive(false);
        buttons[2].SetActive(true);
        buttons[3].SetActive(false);
        continueGoesToMap = false;
        unlockedGalleryThing = false;
        postResultsDetails = false;
        postSlam = false;
        playerWon = false;

        // The pool persists across showings, so a random hint does not repeat until every index
        // has been used.
        if (randomHintPool.Count == 0)
        {
            PopulateHintPool();
        }

        // Parks every button off screen at local y -2.5 and stops any running tween first so it
        // cannot move them back.
        for (int i = 0; i < buttons.Length; i++)
        {
            iTween.Stop(buttons[i]);
            buttons[i].transform.localPosition = new Vector3(buttons[i].transform.localPosition.x, -2.5f, buttons[i].transform.localPosition.z);
        }
		
		resultsTxt.transform.localPosition = resultsOriginalPos;

        galleryButton.SetActive(true);
        // One unit below its resting place; it rises only if a new gallery item was earned this
        // session.
        galleryButton.transform.position = galleryButtonOriginalPos + Vector3.down;
        // The target must be read before the translate, otherwise MoveJakeHole would return the
        // hole to its shifted spot.
        jakeHoleTargetPos = jakeHole.transform.localPosition;
        jakeHole.transform.Translate(-4f, -4f, 0);
        jake.SetActive(false);
        shine.SetActive(false);
        speechBubble.SetActive(false);
        galleryFlame.SetActive(false);

		//boss
        winTxt.SetActive(false);
        loseTxt.SetActive(false);

        //normal
        iTween.Stop(newBestTxt);
        questCompleteRoot.transform.localPosition = questCompleteOriginalPos;
        questCompleteRoot.SetActive(false);
        questCompleteCountTxt.SetActive(false);
        timeShardsRoot.SetActive(false);
        timeShardBonusTxt.SetActive(false);

        //endless
        highScoreRoot.SetActive(false);
        newBestTxt.transform.localPosition = newBestOriginalPos;
        newBestTxt.SetActive(false);

        // Viewport x of 1 puts the camera off the right edge; the 1.5 s bounce tween feeds
        // CamSlamUpdate values from 1 down to 0, then calls CamSlamEnd.
        cam.camera.rect = new Rect(1f, 0f, 1f, 1f);
        iTween.ValueTo(gameObject, iTween.Hash("from", 1f, "to", 0f, "onupdate", "CamSlamUpdate",
                                               "easetype", iTween.EaseType.easeOutBounce,
                                               "time", 1.5f,
                                               "oncomplete", "CamSlamEnd"));
        PlayerPrefs.SetInt("suspendQuest", 0);

        // Runs alongside the slam; its first wait matches the slam's 1.5 s.
        StartCoroutine(DisplayResultsDetails());
        jake.GetComponent<Talk>().enabled = true;

        upsight.GetComponent<UpsightTimeTangle>().GameResults();

        StartCoroutine(SlamSfx());
    }

    /// <summary>
    /// Four ground-pound sounds at cumulative times 0.6, 1.1, 1.4 and 1.5 s after enabling, all
    /// inside the 1.5 s bounce tween.
    /// </summary>
    private IEnumerator SlamSfx()
    {
        yield return new WaitForSeconds(0.6f);
        EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.groundPound, jakeVoice.transform.position));
        yield return new WaitForSeconds(0.5f);
        EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.groundPound, jakeVoice.transform.position));
        yield return new WaitForSeconds(0.3f);
        EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.groundPound, jakeVoice.transform.position));
        yield return new WaitForSeconds(0.1f);
        EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.groundPound, jakeVoice.transform.position));
        yield return null;
    }

    private void OnDisable()
    {
        // Cancels pending Invoke calls so scheduled steps and repeating chains from this showing
        // do not fire later.
        CancelInvoke();
    }

    private IEnumerator DisplayResultsDetails()
    {
        // Waits out the camera slam before the results heading slides into place.
        yield return new WaitForSeconds(1.5f);
        Vector3 resultsPos = new Vector3(-2.2f, 0.5f, 1.25f);
        iTween.MoveTo(resultsTxt, iTween.Hash("position", resultsPos, "time", 0.5f, "easetype", iTween.EaseType.easeInOutSine, "islocal", true));
        EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.highFiveWind2, jakeVoice.transform.position));
        yield return new WaitForSeconds(0.5f);

        // Type 1 runs the normal tally, type 2 the boss tally, and any other value the endless
        // tally.
        if (Globals.levelType == 1) { StartCoroutine(ResultsNormalPortal()); }
        else if (Globals.levelType == 2) { StartCoroutine(ResultsBossPortal()); }
        else { StartCoroutine(ResultsEndlessPortal()); }

        // Polls once per frame until the chosen tally sets postResultsDetails.
        while (!postResultsDetails) { yield return null; }

        Time.timeScale = 1f;
        // Only runs after the tally, so the endless tally has already read Globals.mashupScore as
        // the previous best.
        gameRoot.GetComponent<ScoreSaver>().LogHighscore();

        // Offsets from this moment: hole 0.25 s, speaker 0.3 s, music 0.5 s, shine and bubble 0.75
        // s, buttons 1.25 s.
        Invoke("MoveJakeHole", 0.25f);
        Invoke("EnableJake", 0.3f);
        Invoke("ShowShine", 0.75f);
        Invoke("ShowSpeechBubble", 0.75f);
        Invoke("EnableButtons", 1.25f);

        Invoke("PlayMusic", 0.5f);
    }

    private IEnumerator ResultsNormalPortal()
    {
        iTween.Stop(padlock);
        // iTween RotateBy takes fractions of a full turn, so -20/180 is -40 degrees; starting at
        // 20 the padlock swings between 20 and -20, with a random period each showing.
        padlock.transform.localEulerAngles = new Vector3(0, 0, 20);
        float timing = Random.Range(0.8f, 1.2f);
        iTween.RotateBy(padlock, iTween.Hash("z", -20f / 180f, "time", timing, "easetype", iTween.EaseType.easeInOutSine, "looptype", iTween.LoopType.pingPong));

        questCompleteRoot.SetActive(true);
        iTween.MoveFrom(questCompleteRoot, iTween.Hash("y", -2, "time", 0.25f));
        EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.highFiveWind, jakeVoice.transform.position));
        yield return new WaitForSeconds(0.5f);
        questCompleteCountTxt.GetComponent<EasyFontTextMesh>().Text = Globals.questsCleared.ToString();
        questCompleteCountTxt.SetActive(true);
        iTween.ScaleFrom(questCompleteCountTxt, iTween.Hash("scale", Vector3.one * 4f, "time", 0.2f, "easetype", iTween.EaseType.easeOutBack));
        EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.punchCreature2, jakeVoice.transform.position));
        yield return new WaitForSeconds(0.5f);
        Vector3 targetPos = new Vector3(-2.55f, 0.57f, 1.04f);
        iTween.MoveTo(questCompleteRoot, iTween.Hash("position", targetPos, "islocal", true, "time", 0.5f, "easetype", iTween.EaseType.easeInOutSine));
        EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.highFiveWind2, jakeVoice.transform.position));
        yield return new WaitForSeconds(0.5f);

        Time.timeScale = 1f;
        timeShardsRoot.transform.localPosition = portalOriginalPos;
        timeShardsRoot.SetActive(true);
        iTween.ScaleFrom(timeShardsRoot, iTween.Hash("scale", Vector3.zero, "time", 0.5f, "easetype", iTween.EaseType.easeOutBack));
        EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.punchCreature3, jakeVoice.transform.position));
        //set shard count text
        int portalIndex = (Globals.playingPortal - 1) % 3;
        int portalCount = 0;
        int portalNeeded = 0;
        if (Globals.playingPortal < 4) { portalCount = Globals.timeShardsNormal[portalIndex]; portalNeeded = Globals.timeShardQuotaNormal[portalIndex]; }
        else if (Globals.playingPortal >= 4 && Globals.playingPortal < 7) { portalCount = Globals.timeShardsHard[portalIndex]; portalNeeded = Globals.timeShardQuotaHard[portalIndex]; }
        else if (Globals.playingPortal >= 7) { portalCount = Globals.timeShardsCrazy[portalIndex]; portalNeeded = Globals.timeShardQuotaCrazy[portalIndex]; }
        // The stored count already holds this session's shards, so they are subtracted to start
        // from the earlier value; e.g. stored 12 with 5 new shows 7 and counts up to 12.
        portalCount -= Globals.shardsCollectedThisSession; //minus what we earned cause we countup-count'ing below
        timeShardsCountTxt.GetComponent<TextMesh>().text = portalCount.ToString() + "/" + portalNeeded.ToString();
        yield return new WaitForSeconds(1f);
        timeShardBonusTxt.transform.localPosition = portalBonusTxtOriginalPos;
        timeShardBonusTxt.SetActive(true);
        timeShardBonusTxt.GetComponent<EasyFontTextMesh>().Text = "+" + Globals.shardsCollectedThisSession.ToString();
        iTween.MoveBy(timeShardBonusTxt, iTween.Hash("y", 0.4f, "time", 0.75f, "easetype", iTween.EaseType.easeOutSine));
        EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.getShard, jakeVoice.transform.position));
        yield return new WaitForSeconds(0.75f);
        int sfxcount = 0;
        // Pops the counter only when there is something to count.
        if (Globals.shardsCollectedThisSession > 0) iTween.ScaleFrom(timeShardsCountTxt, iTween.Hash("scale", timeShardsCountTxt.transform.localScale * 1.5f, "time", 0.5f, "easetype", iTween.EaseType.easeOutSine));
        // Consumes the global session count itself; once the loop ends
        // Globals.shardsCollectedThisSession is 0.
        while (Globals.shardsCollectedThisSession > 0)
        {
            Globals.shardsCollectedThisSession--;
            portalCount++;
            timeShardBonusTxt.GetComponent<EasyFontTextMesh>().Text = "+" + Globals.shardsCollectedThisSession.ToString();
            timeShardsCountTxt.GetComponent<TextMesh>().text = portalCount.ToString() + "/" + portalNeeded.ToString();
            // Pitch rises by about a twelfth per tick, e.g. sfxcount 6 gives about 1.5; from
            // sfxcount 13 on it is clamped to 2.
            float pitch = 1f + (float)sfxcount * 0.08333f;
            if (pitch > 2f) pitch = 2f;
            // PLAYSFXATPITCH takes an object array holding the sound event first and the pitch
            // second.
            object[] o = new object[2] { new PlaySFXEvent(SFXManager.SFX.countup, jakeVoice.transform.position), pitch };
            EventRouter.Publish(Globals.eventTypes.PLAYSFXATPITCH, this, o);
            sfxcount++;
            yield return new WaitForSeconds(0.075f);
        }
        timeShardBonusTxt.SetActive(false);
        yield return new WaitForSeconds(0.5f);
        targetPos = new Vector3(-1.82f, -0.17f, 1.78f);
        iTween.MoveTo(timeShardsRoot, iTween.Hash("position", targetPos, "islocal", true, "time", 0.5f, "easetype", iTween.EaseType.easeInOutSine));
        EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.highFiveWind, jakeVoice.transform.position));
        yield return new WaitForSeconds(0.5f);

        postResultsDetails = true;
    }

    private IEnumerator ResultsBossPortal()
    {
        // Restores the panel's start position, since the previous showing moved it to the corner.
        bossResultsRoot.transform.localPosition = bossResultsOriginalPos;
        // playerWon stays false unless PlayerWon ran after OnEnable and before this check, about
        // two seconds in.
        if (!playerWon)
        {
            loseTxt.transform.localRotation = Quaternion.identity;
            loseTxt.SetActive(true);
            iTween.ScaleFrom(bossResultsRoot, iTween.Hash("scale", Vector3.one * 4f, "time", 0.5f, "easetype", iTween.EaseType.easeOutBack));
            EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.punchCreature2, jakeVoice.transform.position));
            yield return new WaitForSeconds(0.5f);
            iTween.RotateTo(loseTxt, iTween.Hash("z", 15, "time", 0.5f, "easetype", iTween.EaseType.easeOutBack));
            EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.juggleFail, jakeVoice.transform.position));
        }
        else
        {
            // Clears the boss-fight flag only on a win; a loss leaves it as it was.
            Globals.fightingBoss = false;
            winTxt.SetActive(true);
            iTween.ScaleFrom(bossResultsRoot, iTween.Hash("scale", Vector3.one * 4f, "time", 1, "easetype", iTween.EaseType.easeOutBack));
            EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.juggleSucceed, jakeVoice.transform.position));
            yield return new WaitForSeconds(0.5f);
        }
        yield return new WaitForSeconds(0.5f);
        Vector3 targetPos = new Vector3(-2.5f, 1.3f, 3.25f);
        iTween.MoveTo(bossResultsRoot, iTween.Hash("position", targetPos, "islocal", true, "time", 0.5f, "easetype", iTween.EaseType.easeInOutSine));
        EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.highFiveWind, jakeVoice.transform.position));
        yield return new WaitForSeconds(0.5f);

        postResultsDetails = true;
    }

    private IEnumerator ResultsEndlessPortal()
    {
        questCompleteRoot.SetActive(true);
        iTween.MoveFrom(questCompleteRoot, iTween.Hash("y", -2, "time", 0.25f));
        EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.highFiveWind, jakeVoice.transform.position));
        yield return new WaitForSeconds(0.5f);
        questCompleteCountTxt.GetComponent<EasyFontTextMesh>().Text = Globals.questsCleared.ToString();
        questCompleteCountTxt.SetActive(true);
        iTween.ScaleFrom(questCompleteCountTxt, iTween.Hash("scale", Vector3.one * 4f, "time", 0.2f, "easetype", iTween.EaseType.easeOutBack));
        EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.punchCreature2, jakeVoice.transform.position));
        // Both achievements are reported with progress 100 whenever their quest threshold is
        // reached.
        if (Globals.questsCleared >= 10) cheevos.GetComponent<CheevosManager>().CheevoProgress(100, "ach_endless10Quests");
        if (Globals.questsCleared >= 30) cheevos.GetComponent<CheevosManager>().CheevoProgress(100, "ach_endless30Quests");
        yield return new WaitForSeconds(0.8f);
        Vector3 targetPos = new Vector3(-2.55f, 0.57f, 1.04f);
        iTween.MoveTo(questCompleteRoot, iTween.Hash("position", targetPos, "islocal", true, "time", 0.5f, "easetype", iTween.EaseType.easeInOutSine));
        EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.highFiveWind2, jakeVoice.transform.position));
        yield return new WaitForSeconds(0.5f);

        Time.timeScale = 1f;
        // The stored best is read before any update; a new best needs strictly more quests, so
        // equalling it does not count.
        int prevBest = Globals.mashupScore;
        highScoreCountTxt.GetComponent<EasyFontTextMesh>().Text = prevBest.ToString();
        highScoreRoot.transform.localPosition = hiscoreOriginalPos;
        highScoreRoot.SetActive(true);
        iTween.MoveFrom(highScoreRoot, iTween.Hash("y", -2, "time", 0.25f));
        EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.punchCreature3, jakeVoice.transform.position));
        yield return new WaitForSeconds(0.8f);
        targetPos = new Vector3(-1.55f, -0.15f, 1.04f);
        iTween.MoveTo(highScoreRoot, iTween.Hash("position", targetPos, "islocal", true, "time", 0.5f, "easetype", iTween.EaseType.easeInOutSine));
        EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.highFiveWind, jakeVoice.transform.position));
        yield return new WaitForSeconds(0.5f);

        if (Globals.questsCleared > prevBest)
        {
            Time.timeScale = 1f;
            newBestTxt.SetActive(true);
            iTween.ScaleFrom(newBestTxt, iTween.Hash("scale", Vector3.one * 4f, "time", 1f, "easetype", iTween.EaseType.easeOutBack));
            newBestTxt.transform.localEulerAngles = new Vector3(0, 0, -15);
            iTween.RotateTo(newBestTxt, iTween.Hash("z", 15, "time", 1, "easetype", iTween.EaseType.easeInOutSine, "looptype", iTween.LoopType.pingPong));
            EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.juggleSucceed, jakeVoice.transform.position));
            // Posts the new quest count to the leaderboard only when it beats the previous best.
            cheevos.GetComponent<CheevosManager>().LeaderboardProgress(Globals.questsCleared);
            yield return new WaitForSeconds(1f);
            targetPos = new Vector3(-1.76f, -1f, 0.5f);
            iTween.MoveTo(newBestTxt, iTween.Hash("position", targetPos, "islocal", true, "time", 0.5f, "easetype", iTween.EaseType.easeInOutSine));
            EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.highFiveWind2, jakeVoice.transform.position));
            yield return new WaitForSeconds(0.5f);
        }

        postResultsDetails = true;
    }

    private void Update()
    {
        // Layer mask 1 << 0 limits the ray to layer 0, checked up to 50 units from the camera.
        if (Input.GetMouseButtonDown(0))
        {
            Ray ray = cam.camera.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            int layerMask = 1 << 0;
            if (Physics.Raycast(ray, out hit, 50f, layerMask))
            {
                // The target is found by object name, so renaming that collider turns off poking.
                if (hit.collider.gameObject.name == "poke collider")
                {
                    jakeGrafx.GetComponent<Animator>().SetBool("Poke", true);
                    EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.poke, deactivateCams[0].transform.position));
                }
            }
        }
        // While the button is held, a ray landing on anything else ends the poke, so dragging off
        // the collider releases it.
        if (Input.GetMouseButton(0))
        {
            Ray ray = cam.camera.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            int layerMask = 1 << 0;
            if (Physics.Raycast(ray, out hit, 50f, layerMask))
            {
                if (hit.collider.gameObject.name != "poke collider")
                {
                    jakeGrafx.GetComponent<Animator>().SetBool("Poke", false);
                }
            }
        }
        if (Input.GetMouseButtonUp(0)) { jakeGrafx.GetComponent<Animator>().SetBool("Poke", false); }

        // Polled each frame because nothing signals the end of the clip; the mouth animation stops
        // when the audio does.
        if (jakeTalking && !jakeVoice.audio.isPlaying)
        {
            jakeTalking = false;
            jake.GetComponent<Talk>().enabled = false;
        }

        // Holding the mouse between the end of the slam and the end of the tally runs at triple
        // speed; every other frame forces 1, overriding any other time scale.
        if (Input.GetMouseButton(0) && !postResultsDetails && postSlam) { Time.timeScale = 3f; }
        else { Time.timeScale = 1f; }
    }

    private void CycleGalleryNameColor()
    {
        float r = 0f;
        float g = 0f;
        float b = 0f;
        float total = 0f;
        // Rerolls until the brightest channel is at least 0.75, so no dark colour comes out, e.g.
        // (0.2, 0.8, 0.1) is accepted and (0.3, 0.5, 0.1) is not.
        while (total < 0.75f)
        {
            r = Random.Range(0f, 1f);
            g = Random.Range(0f, 1f);
            b = Random.Range(0f, 1f);
            total = Mathf.Max(r, g, b);
        }
        galleryUnlockName.GetComponent<EasyFontTextMesh>().SetColor(new Color(r, g, b));
        // Reschedules itself every 0.1 s; only CancelInvoke in OnEnable or OnDisable stops the
        // chain.
        Invoke("CycleGalleryNameColor", 0.1f);
    }

    private void LateUpdate()
    {
        // Scrolls diagonally at 0.75 texture units per second, moving x forward and y backward.
        matOffset += Time.deltaTime * 0.75f;
        tileBGMat.mainTextureOffset = new Vector2(matOffset, matOffset * -1f);
        // Subtracting a whole 100 units keeps the float small without shifting the pattern's
        // phase.
        if (matOffset > 100f) { matOffset -= 100f; }
    }

    private void PlayMusic()
    {
        EventRouter.Publish(Globals.eventTypes.RESTOREMUSICPITCH, this);
        // The volume is zeroed before the results track starts and set to 0.5 straight after.
        EventRouter.Publish(Globals.eventTypes.CHANGEMUSICVOLUMEINSTANT, this, 0f);
        EventRouter.Publish(Globals.eventTypes.PLAYMUSIC, this, new PlayMusicEvent(MusicManager.musics.RESULTSMENU, 0.01f, true));
        EventRouter.Publish(Globals.eventTypes.CHANGEMUSICVOLUMEINSTANT, this, 0.5f);
    }

    /// <summary>
    /// f is the viewport's left edge: 1 is fully off screen to the right, 0 is fully in view.
    /// </summary>
    private void CamSlamUpdate(float f)
    {
        cam.camera.rect = new Rect(f, 0f, 1f, 1f);
    }

    /// <summary>
    /// Runs once the camera covers the screen: gameplay cameras turn off, the player stops and
    /// chase content hides.
    /// </summary>
    private void CamSlamEnd()
    {
        EventRouter.Publish(Globals.eventTypes.DISABLEBOSSES, this);
        foreach (GameObject o in deactivateCams)
        {
            o.camera.enabled = false;
        }
        iTween.Stop(player);
        player.GetComponent<PlayerMove>().enabled = false;
        // The ground stays visible only after a win.
        if (!playerWon) ground.SetActive(false);
        chaseRoot.SetActive(false);
        // Allows the hold-to-speed-up in Update from this point on.
        postSlam = true;
    }

    private void MoveJakeHole()
    {
        iTween.MoveTo(jakeHole, iTween.Hash("position", jakeHoleTargetPos, "islocal", true, "time", 0.25f));
    }

    private void EnableJake()
    {
        jake.SetActive(true);
    }

    private void ShowSpeechBubble()
    {
        speechBubble.SetActive(true);
        iTween.ScaleFrom(speechBubble, iTween.Hash("scale", Vector3.zero, "time", 0.5f, "easetype", iTween.EaseType.easeOutElastic));
        string voicePath = string.Empty;
        // A set contextual hint (index 0 or above) takes priority over the random pool.
        if (Globals.setContexualHint >= 0)
        {
            hintTxt.GetComponent<TextMesh>().text = Strings.GetContexualHint(Globals.setContexualHint);
            // Clip names count from 1 while hint indices count from 0, e.g. contextual hint 2
            // loads Jake_Hint_c_3.
            voicePath = "voice/jake/Jake_Hint_c_" + (Globals.setContexualHint + 1).ToString();
            Globals.hintContextViewed[Globals.setContexualHint] = 1;
            // The viewed flag is kept both in memory and in PlayerPrefs under a key ending with
            // the index.
            PlayerPrefs.SetInt("hintContextViewed" + Globals.setContexualHint.ToString(), 1);
        }
        else
        {
            // Picks an index from the pool and removes it below; OnEnable refills the pool once it
            // is empty, and each showing takes at most one.
            int index = Random.Range(0, randomHintPool.Count);
            int hintIndex = randomHintPool[index];
            Debug.Log("random hint " + hintIndex);
            hintTxt.GetComponent<TextMesh>().text = Strings.GetRandomHint(hintIndex);
            Globals.hintViewed[hintIndex] = 1;
            PlayerPrefs.SetInt("hintViewed" + hintIndex.ToString(), 1);
            // Raised by one only after the flags are stored, so the flags use the 0-based index
            // and the clip name the 1-based one.
            hintIndex++;
            voicePath = "voice/jake/Jake_Hint_" + hintIndex.ToString();
            randomHintPool.RemoveAt(index);
        }
        if (Globals.language == Globals.languages.ARABIC)
        {
            arabicFixer.GetComponent<ArabicFix>().FixThisText(hintTxt);
        }
        // Flags are 0 or 1, so the sum of both arrays is the number of hints heard; the
        // achievement fires at 37.
        int hintCount = 0;
        for (int i = 0; i < Globals.hintViewed.Length; i++) { hintCount += Globals.hintViewed[i]; }
        for (int i = 0; i < Globals.hintContextViewed.Length; i++) { hintCount += Globals.hintContextViewed[i]; }
        if (hintCount >= 37) cheevos.GetComponent<CheevosManager>().CheevoProgress(100, "ach_hearAllHints");
        // Loaded by path from Resources here and played 0.3 s later by JakeSpeak.
        jakeVoice.audio.clip = (AudioClip)Resources.Load(voicePath, typeof(AudioClip)) as AudioClip;
        Invoke("JakeSpeak", 0.3f);
    }

    private void JakeSpeak()
    {
        // Setting jakeTalking lets Update switch Talk off when the clip ends.
        jakeTalking = true;
        jakeVoice.audio.Play();
        jake.GetComponent<Talk>().enabled = true;
    }

    private void ShowShine()
    {
        fadeManager.GetComponent<FadeManager>().QuickWhiteFlash(0.1f);
        shine.SetActive(true);
    }

    private void EnableButtons()
    {
        for (int i = 0; i < buttons.Length; i++)
        {
            // Each button returns to the y saved for the same index in Awake.
            iTween.MoveTo(buttons[i], iTween.Hash("y", buttonsOriginalPos[i], "islocal", true, "time", 0.5f));
        }
        canPressButton = true;
        // The gallery button follows half a second later, and only when a new gallery item was
        // earned this session.
        if (Globals.newGalleryItemThisSession) Invoke("EnableGalleryButton", 0.5f);
    }

    private void EnableGalleryButton()
    {
        iTween.MoveTo(galleryButton, iTween.Hash("y", galleryButtonOriginalPos.y, "islocal", true, "time", 0.5f));
        // The session flag is cleared right after the commit event, so the next results screen
        // does not repeat the unlock.
        EventRouter.Publish(Globals.eventTypes.GALLERYCOMMIT, this);
        Globals.newGalleryItemThisSession = false;
        unlockedGalleryThing = true;
        ShowGalleryUnlockName();
        CycleGalleryNameColor();
    }

    private void ShowGalleryUnlockName()
    {
        iTween.MoveTo(galleryUnlockName, iTween.Hash("y", 2, "time", 0.5f, "islocal", true));
        galleryFlame.SetActive(true);
        // oncompletetarget sends the callback to this object, which starts the flicker chain after
        // the 0.25 s pop-in.
        iTween.ScaleFrom(galleryFlame, iTween.Hash("scale", Vector3.zero, "time", 0.25f, "oncompletetarget", gameObject, "oncomplete", "GalleryFlameFlicker"));
    }

    private void GalleryFlameFlicker()
    {
        // Flips the flame horizontally every 0.2 s; OnEnable resets the scale to one since the
        // chain may stop while flipped.
        galleryFlame.transform.localScale = new Vector3(galleryFlame.transform.localScale.x * -1f, galleryFlame.transform.localScale.y, galleryFlame.transform.localScale.z);
        Invoke("GalleryFlameFlicker", 0.2f);
    }

    private void ProcessButton(EventRouter.Event evt)
    {
        // Presses before EnableButtons runs are dropped.
        if (!canPressButton) return;
        // Any press cuts the hint voice short.
        jakeVoice.audio.Stop();
        // The first event data element must be the button's id string.
        string buttonID = (string)evt.Data[0];
        if (buttonID == "buttonReplay")
        {
            // The game root is reactivated before the reset so its objects receive the RESET
            // event.
            gameRoot.SetActive(true);
            ManualReset();
            SlamCamBack();
            canPressButton = false;
        }
        else if (buttonID == "buttonEnd")
        {
            canPressButton = false;
            BackToMap();
        }
        else if (buttonID == "buttonContinue")
        {
            PlayerPrefs.SetInt("suspendQuest", 0);
            // Without a pending unlock, continue hides the results, turns the gameplay cameras
            // back on and plays the milestone cinematic.
            if (!continueGoesToMap)
            {
                canPressButton = false;
                SlamCamBack();
                player.SetActive(false);
                ground.GetComponent<EnvironmentTransition>().ResetBossChunk();
                foreach (GameObject o in deactivateCams)
                {
                    o.camera.enabled = true;
                }
                player.GetComponent<PlayerMove>().enabled = true;
                cinamaticManager.SetActive(true);
                cinamaticManager.GetComponent<MilestoneCinematics>().PlayCinematic();
                EventRouter.Publish(Globals.eventTypes.STOPMUSIC, this, 1f);
            }
            else
            {
                canPressButton = false;
                BackToMap();
            }
        }
        else if (buttonID == "buttonNewGallery")
        {
            canPressButton = false;
            // Title is loaded after 0.5 s, matching the fade's second argument.
            fadeManager.GetComponent<FadeManager>().FadeToBlack(0.4f, 0.5f);
            Globals.menuSkipToGallery = true;
            Invoke("LoadTitle", 0.5f);
        }
    }

    private void LoadTitle()
    {
        PrepLoad();
        // The InstantLoad scene is given the title scene's name through a global rather than
        // loading it directly.
        Globals.instantLoadLevelName = "Title";
        Application.LoadLevel("InstantLoad");
    }

    private void PrepLoad()
    {
        // All tweens stop and the router's subscriptions are cleared before the scene change, so
        // nothing calls objects about to be destroyed.
        iTween.Stop();
        EventRouter.Clear();
    }

    private void BackToMap()
    {
        EventRouter.Publish(Globals.eventTypes.STOPMUSIC, this, 1f);
        fadeManager.GetComponent<FadeManager>().FadeToBlack(1f, 0.5f);
        // The map is set up after 1 s, once the 1 s fade to black has finished.
        Invoke("InitMap", 1f);
    }

    private void InitMap()
    {
        // Gameplay cameras that CamSlamEnd turned off are restored before leaving.
        foreach (GameObject o in deactivateCams)
        {
            o.camera.enabled = true;
        }
        EventRouter.Publish(Globals.eventTypes.RESET, this);
        iTween.Stop();
        mapRoot.SetActive(true);
        gameRoot.SetActive(false);
        player.GetComponent<PlayerMove>().enabled = true;
        // Toggling the ground off and on reruns its disable and enable logic.
        ground.SetActive(false);
        ground.SetActive(true);
        // Deactivating this object last triggers OnDisable and its CancelInvoke.
        gameObject.SetActive(false);
    }

    private void ManualReset()
    {
        // Same reset as InitMap but stays in the game for a replay instead of switching to the
        // map.
        EventRouter.Publish(Globals.eventTypes.RESET, this);
        foreach (GameObject o in deactivateCams)
        {
            o.camera.enabled = true;
        }
        ground.SetActive(false);
        ground.SetActive(true);
        iTween.Stop();
        player.GetComponent<PlayerMove>().enabled = true;
    }

    private void SlamCamBack()
    {
        timeShardsRoot.SetActive(false);
        // The reverse of the OnEnable slam: viewport x goes from 0 to 1 over 1 s, sliding the
        // results camera out before the object deactivates.
        iTween.ValueTo(gameObject, iTween.Hash("from", 0f, "to", 1f, "onupdate", "CamSlamUpdate",
                                               "easetype", iTween.EaseType.easeInSine,
                                               "time", 1f,
                                               "oncomplete", "DeactivateSelf"));
    }

    private void DeactivateSelf()
    {
        gameObject.SetActive(false);
    }

    private void PopulateHintPool()
    {
        // Indices come from the English hint table length and serve every language.
        for (int i = 0, max = StringsEN.randomHints.Length; i < max; i++) { randomHintPool.Add(i); }
    }

    public void PlayerWon()
    {
        // Portal 1 with hard progress 0 is tested on its own; the else-if chain below can still
        // match as well, e.g. when normal progress is 2.
        playerWon = true;
        Globals.cinematicReturnsToTitle = false;
		
		//normal
        if (Globals.playingPortal == 1 && Globals.unlockProgressHard == 0) {
            Globals.showMapscreenDialog = 2; 
            continueGoesToMap = true;
            ToggleContinueButton();
        }
        // In each tier's chain the first two portals set the next portal to unlock, e.g. portal 2
        // with normal progress 4 sets unlockNewPortal to 3; the third writes progress 7 and saves
        // it.
        if (Globals.playingPortal == 1 && Globals.unlockProgressNormal == 2) {
            Globals.unlockNewPortal = 2;
            continueGoesToMap = true;
            ToggleContinueButton();
        }
        else if (Globals.playingPortal == 2 && Globals.unlockProgressNormal == 4) {
            Globals.unlockNewPortal = 3;
            continueGoesToMap = true;
            ToggleContinueButton();
        }
        else if (Globals.playingPortal == 3 && Globals.unlockProgressNormal == 6) {
            Globals.unlockProgressNormal = 7;
            continueGoesToMap = true;
            ToggleContinueButton();
            PlayerPrefs.SetInt("unlockProgressNormal", 7);
        }
		
		//hard
        else if (Globals.playingPortal == 4 && Globals.unlockProgressHard == 2) {
            Globals.unlockNewPortal = 5;
            continueGoesToMap = true;
            ToggleContinueButton();
        }
        else if (Globals.playingPortal == 5 && Globals.unlockProgressHard == 4) {
            Globals.unlockNewPortal = 6;
            continueGoesToMap = true;
            ToggleContinueButton();
        }
        else if (Globals.playingPortal == 6 && Globals.unlockProgressHard == 6) {
            Globals.unlockProgressHard = 7;
            continueGoesToMap = true;
            ToggleContinueButton();
            PlayerPrefs.SetInt("unlockProgressHard", 7);
        }
		
		//crazy
        else if (Globals.playingPortal == 7 && Globals.unlockProgressCrazy == 2) {
            Globals.unlockNewPortal = 8;
            continueGoesToMap = true;
            ToggleContinueButton();
        }
        else if (Globals.playingPortal == 8 && Globals.unlockProgressCrazy == 4) {
            Globals.unlockNewPortal = 9;
            continueGoesToMap = true;
            ToggleContinueButton();
        }
        else if (Globals.playingPortal == 9 && Globals.unlockProgressCrazy == 6) {
            Globals.unlockProgressCrazy = 7;
            continueGoesToMap = true;
            ToggleContinueButton();
            PlayerPrefs.SetInt("unlockProgressCrazy", 7);
        }

        //cinemateics
        if (Globals.portalDifficulty == 0 && Globals.showdownBoss == 0 && Globals.sawMilestone == 0)
        {
            Globals.showMilestoneCinematic = 1;
            Globals.sawMilestone = 1;
            PlayerPrefs.SetInt("sawMilestone", Globals.sawMilestone);
            ToggleContinueButton();
            continueGoesToMap = false;

        } else if (( Globals.portalDifficulty == 1 || Globals.portalDifficulty == 0 ) && 
            ( Globals.playingPortal == 3 || Globals.playingPortal == 6 ) && 
            Globals.sawMilestone == 1) {

            Globals.showMilestoneCinematic = 2;
            Globals.sawMilestone = 2;
            PlayerPrefs.SetInt("sawMilestone", Globals.sawMilestone);
            ToggleContinueButton();
            continueGoesToMap = false;

        } else if ((Globals.portalDifficulty == 1 || Globals.portalDifficulty == 0) && 
            Globals.unlockProgressHard == 7 &&
            Globals.unlockProgressNormal == 7 &&
            (Globals.playingPortal == 3 || Globals.playingPortal == 6) &&
            Globals.sawMilestone == 2) {

            Globals.showMapscreenDialog = 3; 
            Globals.showMilestoneCinematic = 3;
            Globals.sawMilestone = 3;
            PlayerPrefs.SetInt("sawMilestone", Globals.sawMilestone);
            ToggleContinueButton();
            continueGoesToMap = false;

            // Reaching milestone 3 also opens the crazy tier by setting its progress to 1.
            Globals.unlockProgressCrazy = 1;
            PlayerPrefs.SetInt("unlockProgressCrazy", 1);

        } else if (Globals.portalDifficulty == 2 &&
            Globals.playingPortal == 9 &&
            Globals.sawMilestone == 3)
        {
            Globals.showMilestoneCinematic = 4;
            Globals.sawMilestone = 4;
            PlayerPrefs.SetInt("sawMilestone", Globals.sawMilestone);
            ToggleContinueButton();
            continueGoesToMap = false;
        }
    }

    /// <summary>
    /// Leaves only button 3 visible and hides the gallery button, whatever continue will do.
    /// </summary>
    private void ToggleContinueButton()
    {
        buttons[0].SetActive(false);
        buttons[1].SetActive(false);
        buttons[2].SetActive(false);
        buttons[3].SetActive(true);
        galleryButton.SetActive(false);
    }
}
