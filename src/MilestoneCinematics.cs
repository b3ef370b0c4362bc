/*
 * Runs one of four scripted cutscenes, picked by Globals.showMilestoneCinematic when PlayCinematic
 * is called, each as a coroutine that places the camera, fires animator values, starts iTween
 * moves, swaps music and plays voiced dialog. Each dialog beat calls NewText, waits dialogDelay,
 * then sets canButton and yields every frame until Update sees a left click and sets buttoned. The
 * talkType field links the coroutines to LateUpdate: once the voice source goes silent,
 * UnAnimateTalking ends whichever talk animation that value names. Music alternates between two
 * channels that PlayMusic swaps and TweenTrackVolume balances. Every sequence ends with a fade to
 * black and then either loads the title scene or reactivates the map.
 */
using System.Collections;
using UnityEngine;

public class MilestoneCinematics : MonoBehaviour
{
    /// <summary>
    /// Scene references set in the Inspector. Awake calls GetComponent on finn, timeTotem and
    /// creditsTotem and reads several audio holders, so those must be assigned or Awake throws
    /// before any cinematic can run.
    /// </summary>
    public GameObject player;
    public GameObject ground;
    public GameObject guiManager;
    public GameObject finn;
    public GameObject finnFace;
    public GameObject timeTotem;
    public GameObject timeTotemPiece;
    /// <summary>
    /// Moved both by direct transform writes and by iTween. Several steps call iTween.Stop(cam)
    /// before snapping it, so a move still in flight does not keep pulling the camera away from the
    /// new shot.
    /// </summary>
    public GameObject cam;
    public GameObject portal;
    public GameObject textRoot;
    public GameObject dialogText;
    public GameObject dialogTriangle;
    public GameObject fadeManager;
    public GameObject mapRoot;
    public GameObject gameRoot;
    public GameObject shinyParticle;
    public GameObject flashyBg;
    public GameObject chicken;
    public GameObject goat;
    public GameObject bear;
    public GameObject creditsRoot;
    /// <summary>
    /// Holds the AudioSource for dialog lines and laughs. LateUpdate polls its isPlaying state to
    /// decide when a talk animation should stop.
    /// </summary>
    public GameObject voice;
    /// <summary>
    /// The two music holders alternate roles: PlayMusic starts each new clip on whichever one was
    /// idle, so the previous clip can still be faded against it.
    /// </summary>
    public GameObject musicChannel0;
    public GameObject musicChannel1;
    public GameObject sfxChannel;
    public GameObject finnGrafx;
    public GameObject exitButton;
    public GameObject timeshards;
    public GameObject creditsTitlesTxt;
    public GameObject creditsFineprintTxt;
    public GameObject creditsTotem;
    public GameObject arabicFixer;

    /// <summary>
    /// Each of Milestone2, 3 and 4 shows exactly one entry, index 0, 1 and 2 in that order, and
    /// hides the other two.
    /// </summary>
    public GameObject[] totemPieces; //reference to totems in MARKER
    /// <summary>
    /// Each milestone starts with the pieces earned so far lit, then lights the next one at the
    /// white flash: none and then [0] in Milestone2, [0] and then [1] in Milestone3, [0] and [1]
    /// and then [2] in Milestone4. Milestone1 turns all three off.
    /// </summary>
    public GameObject[] localTotemPieces; //holds 3 totem pieces
    /// <summary>
    /// Used only in Milestone1, where two entries are shown with their particle systems and later
    /// stopped and hidden, so the array needs at least two elements.
    /// </summary>
    public GameObject[] totemEyes;

    public AudioClip sfxMagicSplash;
    public AudioClip sfxEvilLoop;
    public AudioClip sfxWoodClick;
    public AudioClip sfxMusicCut;
    public AudioClip sfxComedyEffect;

    /// <summary>
    /// Swapped on every PlayMusic call. TweenTrackVolume always writes both, so whichever is active
    /// gets the tweened value and the other gets the remainder.
    /// </summary>
    private GameObject activeChannel;
    private GameObject inactiveChannel;
    public Texture[] finnFaces;

    /// <summary>
    /// Degrees Finn still has to turn around the ground. LateUpdate spends it at 20 degrees per
    /// second, so the value 50 set in Milestone1 gives 2.5 seconds of rolling.
    /// </summary>
    private float finnRotate;
    /// <summary>
    /// Values used in the code: -1 means nothing to undo, 1 means the totem's NewAnim was set, 2
    /// means the totem's talk layer (layer 1) is weighted in, and 3 means Finn's Talk component is
    /// enabled.
    /// </summary>
    private int talkType; //none, static, full

    /// <summary>
    /// Each beat waits this long after showing a line before clicks count, so a click already in
    /// progress cannot skip a line the moment it appears. The same pause also separates camera cuts
    /// from the next line.
    /// </summary>
    private float dialogDelay = 0.5f;
    /// <summary>
    /// canButton opens the window in which Update accepts a click. buttoned carries that click back
    /// to the waiting coroutine, which must clear it before the next beat or the next wait would
    /// pass at once.
    /// </summary>
    private bool canButton;
    private bool buttoned;

    private Animator finnAnimator;
    private Animator totemAnimator;
    private Animator creditsTotemAnimator;

    private AudioClip tempClip;

    /// <summary>
    /// Sets up everything the cinematics and button handling need before any coroutine runs.
    /// </summary>
    private void Awake()
    {
        // Routes every BUTTONPRESSED event to ProcessButton. LoadTitlescreen clears the router,
        // which removes this subscription along with all others.
        EventRouter.Subscribe(Globals.eventTypes.BUTTONPRESSED, ProcessButton);
        finnAnimator = finn.GetComponent<Animator>();
        totemAnimator = timeTotem.GetComponent<Animator>();
        creditsTotemAnimator = creditsTotem.GetComponent<Animator>();
        // Starting roles for the two music holders. The first PlayMusic swaps them, so the first
        // clip plays on musicChannel1.
        activeChannel = musicChannel0;
        inactiveChannel = musicChannel1;
        sfxChannel.audio.volume = Globals.sfxVolume;
        // Dialog plays 20 percent louder than effects: an effects volume of 0.5 gives the voice
        // 0.6. When voices are disabled the source keeps playing clips at volume 0, so isPlaying
        // and the talk animations still follow each clip's length.
        voice.audio.volume = Globals.sfxVolume * 1.2f;
        if (!Globals.playVoices)
            voice.audio.volume = 0;
    }

    /// <summary>
    /// Handles the dialog click, scrolls the end credits and reads two time-scale keys.
    /// </summary>
    private void Update()
    {
        if (canButton)
        {
            if (Input.GetMouseButtonDown(0)) //MARKER buttons
            {
                // Clearing canButton means one click advances exactly one beat, and hiding the
                // text box gives immediate feedback before the coroutine resumes on its next
                // frame.
                canButton = false;
                buttoned = true;
                textRoot.SetActive(false);
            }
        }

        // The credits move only while their hierarchy is active and still below local y 50.5. Once
        // a frame pushes them to 50.5 or past it, the condition fails and they stay where they
        // are.
        if (creditsRoot.activeInHierarchy && creditsRoot.transform.localPosition.y < 50.5f)
        {
            float scrollSpeed = 1.25f;
            // Moves 1.25 units per second of scaled time, so the 5x key below makes the credits
            // scroll five times faster as well.
            creditsRoot.transform.Translate(0, Time.deltaTime * scrollSpeed, 0);
            if (creditsRoot.transform.localPosition.y >= 50.5f) //stop moving after falloff
                scrollSpeed = 0f;
        }

        //dev speed controls
        if (Input.GetKeyDown(KeyCode.LeftBracket))
            Time.timeScale = 1;
        // WaitForSeconds counts scaled time, so a time scale of 5 runs every cinematic step, tween
        // and wait five times as fast. The left bracket key sets it back to 1.
        if (Input.GetKeyDown(KeyCode.RightBracket))
            Time.timeScale = 5;
    }

    /// <summary>
    /// Runs after the coroutines and animators have had their turn each frame. It clears one-frame
    /// animator values, drives the continuous motions and ends talk animations.
    /// </summary>
    private void LateUpdate()
    {
        //animation resets
        if (timeTotem.activeInHierarchy && totemAnimator.GetInteger("NewAnim") != 0)
        {
            totemAnimator.SetInteger("NewAnim", 0);
        }
        if (finn.activeInHierarchy && finnAnimator.GetInteger("NewAnim") != 0)
        {
            finnAnimator.SetInteger("NewAnim", 0);
        }

        if (finnRotate > 0)
        {
            //maintain a constant velocity for those satisfying gumball's physics explosion
            finn.transform.RotateAround(ground.transform.position, Vector3.right, Time.deltaTime * 20);
            // Spends the budget at the same rate it rotates, so the total turn matches the
            // starting value. A frame can overshoot slightly, since the last step is not clamped.
            finnRotate -= Time.deltaTime * 20;
        }

        // Turns the bear 10 degrees per second around its local x axis for as long as it is
        // active, which covers both of its appearances in Milestone4.
        if (bear.activeSelf)
            bear.transform.Rotate(Time.deltaTime * 10, 0, 0);

        // A positive talkType means a talk animation is running. As soon as the voice source
        // stops, whether the clip ended or a beat cut it off, the matching animation is undone.
        if (talkType > 0 && !voice.audio.isPlaying)
        {
            UnAnimateTalking();
        }
    }

    /// <summary>
    /// Undoes the talk state named by talkType. Types 1 and 2 reset talkType to -1 first, so the
    /// checks after them do not match in the same call.
    /// </summary>
    private void UnAnimateTalking()
    {
        if (talkType == 1)
        {
            talkType = -1;
            // NewAnim -1 is the value the totem's animator is given to drop out of the rise
            // started with NewAnim 1.
            totemAnimator.SetInteger("NewAnim", -1);
        }
        if (talkType == 2)
        {
            talkType = -1;
            // Zeroing the weight of animator layer 1 removes the talk motion and leaves the base
            // layer's animation as it is.
            totemAnimator.SetLayerWeight(1, 0); //stop talking
        }
        if (talkType == 3)
        {
            finn.GetComponent<Talk>().enabled = false;
        }
    }

    /// <summary>
    /// Cuts the voice and clears the animation in the same frame. Milestone1 uses this after each
    /// beat, while Milestones 2 to 4 only stop the voice and leave the cleanup to LateUpdate on the
    /// next frame.
    /// </summary>
    private void StopTalking()
    {
        voice.audio.Stop();
        UnAnimateTalking();
    }

    /// <summary>
    /// Resets shared state each time the cinematic object is switched on, before PlayCinematic
    /// starts a sequence.
    /// </summary>
    private void OnEnable()
    {
        ground.GetComponent<DifficultyColorChanger>().UnsetAllCrazyStuff();

        talkType = -1;
        // Milestone1 moves finnGrafx to layer 0 partway through, so setting it back here keeps
        // every run starting from the same layer.
        finnGrafx.layer = 8; //Avoid litBump

        // The exit button is shown only when the cinematic returns to the title screen. Its press
        // reaches ProcessButton through the event router.
        if (Globals.cinematicReturnsToTitle)
            exitButton.SetActive(true);
        else
            exitButton.SetActive(false);
    }

    /// <summary>
    /// Hides every actor so the next run starts with a clean stage, including the chicken and bear,
    /// which are only hidden here.
    /// </summary>
    private void OnDisable()
    {
        // Unity's implicit bool check on gameObject is false once the object has been destroyed,
        // so this skips the cleanup during teardown such as a scene unload.
        if (gameObject)
        {
            finn.SetActive(false);
            timeTotem.SetActive(false);
            timeTotemPiece.SetActive(false);
            chicken.SetActive(false);
            goat.SetActive(false);
            bear.SetActive(false);
        }
    }

    //START METHODS HERE
    public void PlayCinematic()
    {
        // Freezes gameplay before a cinematic: hides the player, blocks pause and controls, stops
        // ground rotation and cancels the environment transition's pending Invoke calls.
        player.SetActive(false);
        guiManager.GetComponent<GUIManager>().DisablePauseButton();
        guiManager.GetComponent<GUIManager>().DisableControls();
        ground.GetComponent<GroundRotate>().StopRotating();
        ground.GetComponent<EnvironmentTransition>().CancelInvoke();

        iTween.Stop(cam); //Any cameramoves from transitions

        // Stopping the old tween before snapping and restarting it keeps repeated calls from
        // stacking several bobbing tweens. The triangle moves between local y -0.05 and -0.06 once
        // per second, back and forth.
        iTween.Stop(dialogTriangle);
        dialogTriangle.transform.localPosition = new Vector3(-0.3f, -0.05f, 0.01f);
        iTween.MoveTo(dialogTriangle, iTween.Hash("y", -0.06f, "time", 1, "easetype", iTween.EaseType.easeInOutSine, "looptype", iTween.LoopType.pingPong, "islocal", true));

        // Only values 1 to 4 start a sequence. Any other value leaves the stage frozen with
        // nothing playing.
        if (Globals.showMilestoneCinematic == 1)
            StartCoroutine(Milestone1());
        else if (Globals.showMilestoneCinematic == 2)
            StartCoroutine(Milestone2());
        else if (Globals.showMilestoneCinematic == 3)
            StartCoroutine(Milestone3());
        else if (Globals.showMilestoneCinematic == 4)
            StartCoroutine(Milestone4());

        // StartCoroutine runs the chosen sequence up to its first yield before this line, and
        // clearing the request afterwards keeps a later call from replaying the same milestone.
        Globals.showMilestoneCinematic = 0;
    }

    /// <summary>
    /// Shows dialog line index and plays its matching voice clip. Index 12, for example, shows
    /// Strings.GetCinematicText(12) and loads the resource path voice/cinematic/cine12.
    /// </summary>
    private void NewText(int index)
    {
        textRoot.SetActive(true);
        dialogText.GetComponent<TextMesh>().text = Strings.GetCinematicText(index);
        // The text is passed through ArabicFix after it is set, since the fixer works on the text
        // already placed on the mesh.
        arabicFixer.GetComponent<ArabicFix>().FixThisText(dialogText);
        string file = ("voice/cinematic/cine" + index.ToString());
        voice.audio.clip = (AudioClip)Resources.Load(file, typeof(AudioClip));
        voice.audio.Play();
        tempClip = voice.audio.clip;
    }

    /// <summary>
    /// Only 0 and 1 map to a clip: Milestone1 plays index 0 and Milestone3 plays index 1. No
    /// talkType is set here, so no talk animation is tied to these sounds.
    /// </summary>
    private void OneoffSample(int index) //solely for Totem's laughter sounds
    {
        string file = string.Empty;
        if (index == 0)
            file = "voice/timetotem/Totem_Laugh_02 t4";
        else if (index == 1)
            file = "voice/timetotem/Totem_Laugh_01 t2";

        voice.audio.clip = (AudioClip)Resources.Load(file, typeof(AudioClip));
        voice.audio.Play();
    }

    /// <summary>
    /// The first milestone. A portal opens and the totem flies in on a path, then a long run of
    /// click-paced beats trades camera cuts between Finn and the totem. Fog, glowing eyes and
    /// shards build up, Finn is rolled away, and the scene fades out. Music moves through m1a to
    /// m1e and then back through them as the mood shifts.
    /// </summary>
    public IEnumerator Milestone1()
    {
        // The same opening camera placement as the other three milestones, held for one second
        // before the portal opens.
        cam.transform.localPosition = new Vector3(0, 1.1f, 0.25f);
        cam.transform.localEulerAngles = new Vector3(20, 0, 0);
        portal.SetActive(false);
        timeTotem.SetActive(false);

        PlayMusic("m1a");

        yield return new WaitForSeconds(1f); //Opening fog

        //doorway
        portal.SetActive(true);
        // ScaleFrom grows the portal from zero to its authored scale in 0.5 seconds, and
        // easeOutBack overshoots slightly before settling.
        iTween.ScaleFrom(portal, iTween.Hash("scale", Vector3.zero, "easetype", iTween.EaseType.easeOutBack, "time", 0.5f));
        EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.portalOpen, cam.transform.position, cam.transform));
        yield return new WaitForSeconds(0.5f);

        //spawn totem
        timeTotem.SetActive(true);
        // Play jumps straight to this state, so the totem starts from it however its animator was
        // left by an earlier run.
        totemAnimator.Play("Grounded Idle");
        localTotemPieces[0].SetActive(false); //No color on the totem's localTotemPieces
        localTotemPieces[1].SetActive(false);
        localTotemPieces[2].SetActive(false);

        timeTotem.transform.localPosition = new Vector3(0, 0.6f, 3);
        timeTotem.transform.localEulerAngles = new Vector3(15, 180, 0);
        // Over 2 seconds the totem grows from zero while following the path: from behind at local
        // z 3, up over an arc peaking at y 1, down to (0, 0, 0.75). RotateBy z 1 adds one full
        // turn, since iTween scales RotateBy amounts by 360 degrees.
        iTween.ScaleFrom(timeTotem, iTween.Hash("scale", Vector3.zero, "time", 2, "easetype", iTween.EaseType.linear));
        Vector3[] p = { new Vector3(0, 0.5f, 3), new Vector3(0, 1, 1), new Vector3(0, 0, 0.75f) };
        iTween.MoveTo(timeTotem, iTween.Hash("path", p, "islocal", true, "time", 2, "easetype", iTween.EaseType.easeOutSine));
        iTween.RotateBy(timeTotem, iTween.Hash("z", 1, "easetype", iTween.EaseType.easeOutSine, "time", 2, "space", Space.Self));
        EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.portalCreate, cam.transform.position, cam.transform));

        // Waits only 1.5 of the 2 flight seconds, so the camera move below overlaps the end of the
        // landing.
        yield return new WaitForSeconds(1.5f); //17 //Totem falls down to marker

        //cam two move
        iTween.RotateTo(cam, iTween.Hash("x", 70, "time", 1, "easetype", iTween.EaseType.easeInOutSine));
        Vector3 targetPos = new Vector3(0, 0.6f, 0.4f);
        iTween.MoveTo(cam, iTween.Hash("position", targetPos, "time", 1, "easetype", iTween.EaseType.easeInOutSine));

        yield return new WaitForSeconds(0.5f); //19 //Totem talks

        // From here each beat follows the same pattern: set the animation and text, record
        // talkType so LateUpdate can undo it, wait dialogDelay with clicks ignored, then accept a
        // click.
        totemAnimator.SetInteger("NewAnim", 1); //Gentle rise
        NewText(1);
        talkType = 1;
        yield return new WaitForSeconds(dialogDelay);

        canButton = true;
        // Yields one frame at a time until Update reports a click. There is no timeout, so the
        // sequence stays here until the player clicks.
        while (!buttoned)
            yield return null;
        // Cleared before the next beat starts, or that beat's wait would pass immediately.
        buttoned = false;
        StopTalking();

        //Finn entrance
        portal.SetActive(false); //26

        totemAnimator.SetInteger("NewAnim", -1); //Sneak
        cam.transform.localPosition = new Vector3(0, 0.35f, 0.4f); //terrible camera path
        cam.transform.localEulerAngles = new Vector3(350, 180, 0);

        finn.SetActive(true); //29
        finn.transform.localPosition = Vector3.zero; //32 //offstage
        finn.transform.localEulerAngles = new Vector3(0, 180, 0);

        // finnFaces[1] with offset (0.5, 0.5) gives the look shown before the wait. Face changes
        // here always set both the texture and the offset, since the offset chooses which part of
        // the texture appears.
        finnFace.renderer.material.mainTexture = finnFaces[1];
        finnFace.renderer.material.mainTextureOffset = new Vector2(0.5f, 0.5f); //ooooooReallyyyyyyy

        yield return new WaitForSeconds(dialogDelay); //34
        finnFace.renderer.material.mainTexture = finnFaces[2];
        finnFace.renderer.material.mainTextureOffset = new Vector2(0.5f, 0); //back normal
        NewText(2);

        yield return new WaitForSeconds(dialogDelay);

        canButton = true;
        while (!buttoned)
            yield return null;
        buttoned = false;
        StopTalking(); //44

        //some hopping? skateboarding?
        NewText(3);
        yield return new WaitForSeconds(dialogDelay); //46 Finnky

        canButton = true;
        while (!buttoned)
            yield return null;
        buttoned = false;
        StopTalking();

        cam.transform.localPosition = new Vector3(0.4f, 0.6f, -0.34f);
        cam.transform.localEulerAngles = new Vector3(25, 330, 0);

        yield return new WaitForSeconds(dialogDelay);

        NewText(4);

        yield return new WaitForSeconds(dialogDelay);

        canButton = true;
        while (!buttoned)
            yield return null;
        buttoned = false;
        StopTalking();

        // talkType 1 pairs with NewAnim 1. When this line's voice ends, UnAnimateTalking answers
        // with NewAnim -1.
        totemAnimator.SetInteger("NewAnim", 1); //Rise
        NewText(5);
        talkType = 1;

        yield return new WaitForSeconds(dialogDelay);

        canButton = true;
        while (!buttoned)
            yield return null;
        buttoned = false;
        StopTalking();

        // The music swap comes before the new shot, so the crossfade runs during the cut.
        PlayMusic("m1b");
        talkType = -1;
        totemAnimator.SetInteger("NewAnim", 2); //Turn
        cam.transform.localPosition = new Vector3(0, 0.2f, 0.03f);
        cam.transform.localEulerAngles = new Vector3(10, 0, 0);

        yield return new WaitForSeconds(dialogDelay);

        NewText(6);

        yield return new WaitForSeconds(dialogDelay);

        canButton = true;
        while (!buttoned)
            yield return null;
        buttoned = false;
        StopTalking();

        NewText(7);
        // talkType 2 pairs with the talk layer weight set just above. The talk motion plays on top
        // of whatever the base layer is doing and is cleared when the voice stops.
        totemAnimator.SetLayerWeight(1, 1); //talk
        talkType = 2;

        yield return new WaitForSeconds(dialogDelay);

        canButton = true;
        while (!buttoned)
            yield return null;
        buttoned = false;
        StopTalking();

        totemAnimator.SetInteger("NewAnim", 3); //double take
        NewText(8);

        yield return new WaitForSeconds(dialogDelay);

        canButton = true;
        while (!buttoned)
            yield return null;
        buttoned = false;
        StopTalking();

        finnAnimator.SetInteger("NewAnim", 3); //Finn kneel camera slide
        cam.transform.localPosition = new Vector3(-0.4f, 0.45f, -0.4f);
        cam.transform.localEulerAngles = new Vector3(10, 35, 0);

        yield return new WaitForSeconds(dialogDelay);

        NewText(9);

        yield return new WaitForSeconds(dialogDelay);

        canButton = true;
        while (!buttoned)
            yield return null;
        buttoned = false;
        StopTalking();

        //TOTEM EVILNESS
        PlayMusic("m1c");
        totemAnimator.SetInteger("NewAnim", -2); //Nose shadow
        cam.transform.localPosition = new Vector3(0, 0.25f, 0.05f);
        cam.transform.localEulerAngles = new Vector3(5, 0, 0);

        yield return new WaitForSeconds(dialogDelay);

        // The talk layer is switched on before the line itself, so the mouth is already moving
        // during the fog build below.
        totemAnimator.SetLayerWeight(1, 1); //talk
        talkType = 2;

        iTween.MoveTo(cam, iTween.Hash("z", 0.25f, "time", 2, "easetype", iTween.EaseType.easeOutSine));
        // Fog is switched on black at density 0 and then raised to 0.1 over 2 seconds. iTween
        // calls TweenFog by name with each interpolated value.
        RenderSettings.fog = true;
        RenderSettings.fogColor = Color.black;
        iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", 0.1f, "time", 2, "easetype", iTween.EaseType.easeOutSine, "onupdate", "TweenFog"));

        NewText(10);

        yield return new WaitForSeconds(dialogDelay);

        canButton = true;
        while (!buttoned)
            yield return null;
        buttoned = false;
        StopTalking();

        finnFace.renderer.material.mainTexture = finnFaces[2]; //normal
        finnFace.renderer.material.mainTextureOffset = new Vector2(0, 0); //back normal

        iTween.Stop(cam);
        cam.transform.localPosition = new Vector3(0, 0.475f, 0.5f);
        cam.transform.localEulerAngles = new Vector3(5, 180, 0);

        yield return new WaitForSeconds(dialogDelay);

        iTween.MoveTo(cam, iTween.Hash("z", 0.3f, "time", 2, "easetype", iTween.EaseType.easeOutSine));
        NewText(11);

        yield return new WaitForSeconds(dialogDelay);

        canButton = true;
        while (!buttoned)
            yield return null;
        buttoned = false;
        StopTalking();

        PlayMusic("m1d");
        iTween.Stop(cam);
        cam.transform.localPosition = new Vector3(0f, 0.275f, 0.2f);
        cam.transform.localEulerAngles = new Vector3(5, 0, 0);

        yield return new WaitForSeconds(dialogDelay);

        NewText(12);
        totemAnimator.SetLayerWeight(1, 1); //talk
        talkType = 2;
        // The eyes are activated before their particle systems are played, since systems on
        // inactive objects do not emit.
        totemEyes[0].SetActive(true); //eyes come in
        totemEyes[1].SetActive(true);
        totemEyes[0].particleSystem.Play();
        totemEyes[1].particleSystem.Play();
        timeshards.SetActive(true);
        timeshards.transform.localPosition = new Vector3(0, -0.5f, 0);
        // The shards start half a unit below their rest position and spring up to local y 0 in one
        // second.
        iTween.MoveTo(timeshards, iTween.Hash("islocal", true, "time", 1, "easetype", iTween.EaseType.easeOutBack, "y", 0));
        EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.gumballIntro, cam.transform.position, cam.transform));

        yield return new WaitForSeconds(dialogDelay);

        canButton = true;
        while (!buttoned)
            yield return null;
        buttoned = false;
        StopTalking();

        PlayMusic("m1e");

        yield return new WaitForSeconds(dialogDelay); //90 shard moving up

        totemAnimator.SetInteger("NewAnim", 3);
        // Takes the fog from 0.1 to full density 1 over 2 seconds while the shards drop away with
        // easeInBack.
        iTween.ValueTo(gameObject, iTween.Hash("from", 0.1f, "to", 1f, "time", 2, "easetype", iTween.EaseType.easeOutSine, "onupdate", "TweenFog"));
        iTween.MoveTo(timeshards, iTween.Hash("islocal", true, "time", 1, "easetype", iTween.EaseType.easeInBack, "y", 1));
        NewText(13);

        yield return new WaitForSeconds(dialogDelay);

        canButton = true;
        while (!buttoned)
            yield return null;
        buttoned = false;
        StopTalking();

        // Both music channels and the current effect are cut at once, then the cut sound plays
        // alone. StopMusic also stops every iTween on this object, which ends the fog rise still
        // running.
        StopMusic();
        sfxChannel.audio.Stop();
        PlaySFX(sfxMusicCut);

        // The stop matters: a second fog tween started beside the first would have both writing
        // fog density every frame. The new tween takes fog from 1 to 0 in 0.5 seconds.
        iTween.Stop(gameObject); //stop fog move
        iTween.ValueTo(gameObject, iTween.Hash("from", 1, "to", 0f, "time", 0.5f, "easetype", iTween.EaseType.easeOutSine, "onupdate", "TweenFog"));
        iTween.MoveTo(cam, iTween.Hash("z", 0.1f, "time", 0.5f, "easetype", iTween.EaseType.easeOutSine));

        timeshards.SetActive(false);
        totemAnimator.SetInteger("NewAnim", 5); //GUMBALL WGAT AT EYES
        totemEyes[0].particleSystem.Stop();
        totemEyes[1].particleSystem.Stop();
        totemEyes[0].SetActive(false);
        totemEyes[1].SetActive(false);

        yield return new WaitForSeconds(2.5f);
        // After 2.5 seconds the fog tween has long finished. The tweens on this object are stopped
        // anyway and density is set to exactly 0 while fog stays enabled.
        iTween.Stop(gameObject); //return fog to normal
        RenderSettings.fogDensity = 0;

        cam.transform.localPosition = new Vector3(-0.4f, 0.45f, -0.4f);
        cam.transform.localEulerAngles = new Vector3(10, 35, 0);
        totemAnimator.SetInteger("NewAnim", -2); //Campfirey

        yield return new WaitForSeconds(dialogDelay); //98

        NewText(14);

        yield return new WaitForSeconds(dialogDelay);

        canButton = true;
        while (!buttoned)
            yield return null;
        buttoned = false;
        StopTalking();

        //finn view
        PlayMusic("m1a");
        cam.transform.localPosition = new Vector3(0, 0.25f, 0.05f);
        cam.transform.localEulerAngles = new Vector3(5, 0, 0);

        yield return new WaitForSeconds(dialogDelay);

        totemAnimator.SetLayerWeight(1, 1); //talk
        talkType = 2;
        NewText(15); //that all?

        yield return new WaitForSeconds(dialogDelay);

        canButton = true;
        while (!buttoned)
            yield return null;
        buttoned = false;
        StopTalking();

        cam.transform.localPosition = new Vector3(0, 0.475f, 0.5f);
        cam.transform.localEulerAngles = new Vector3(5, 180, 0);
        finnFace.renderer.material.mainTexture = finnFaces[1]; //confused
        finnFace.renderer.material.mainTextureOffset = new Vector2(0.5f, 0.5f);

        // NewAnim 2 is Finn's stumble. It gets 1.5 seconds with no dialog before the music
        // changes.
        finnAnimator.SetInteger("NewAnim", 2); //stumble

        yield return new WaitForSeconds(1.5f); //115 holy crap

        PlayMusic("m1b"); //Finn begins happy again

        totemAnimator.SetInteger("NewAnim", -2);
        cam.transform.localPosition = new Vector3(0.4f, 0.4f, -0.25f);
        cam.transform.localEulerAngles = new Vector3(5, 320, 0);

        yield return new WaitForSeconds(dialogDelay); //119 quiet now

        totemAnimator.SetLayerWeight(1, 1); //talk
        talkType = 2;

        targetPos = new Vector3(0.25f, 0.25f, 0.2f); //carve 'em in?
        iTween.MoveTo(cam, iTween.Hash("position", targetPos, "time", 1.5f, "easetype", iTween.EaseType.easeInOutSine));
        NewText(16); // you are so interesting

        yield return new WaitForSeconds(dialogDelay);

        canButton = true;
        while (!buttoned)
            yield return null;
        buttoned = false;
        StopTalking();

        PlayMusic("m1c");

        iTween.Stop(cam);

        cam.transform.localPosition = new Vector3(0, 0.475f, 0.5f);
        cam.transform.localEulerAngles = new Vector3(5, 180, 0);
        finnFace.renderer.material.mainTexture = finnFaces[3]; //Angy
        finnFace.renderer.material.mainTextureOffset = new Vector2(0.5f, 0.5f);

        finnAnimator.SetInteger("NewAnim", 8); //Jump and Look

        yield return new WaitForSeconds(dialogDelay); //123 bad guy!

        NewText(17); //drop your mysteries
        // The Talk component gets its two face offsets before it is enabled. talkType 3 makes
        // LateUpdate disable it again once this line's voice stops.
        finn.GetComponent<Talk>().faceOffsets[0] = new Vector2(0f, 0.5f);
        finn.GetComponent<Talk>().faceOffsets[1] = new Vector2(0.5f, 0.5f);
        finn.GetComponent<Talk>().enabled = true;
        talkType = 3;

        yield return new WaitForSeconds(dialogDelay);

        canButton = true;
        while (!buttoned)
            yield return null;
        buttoned = false;
        StopTalking();

        cam.transform.localPosition = new Vector3(0.4f, 0.6f, -0.34f);
        cam.transform.localEulerAngles = new Vector3(25, 330, 0);
        totemAnimator.SetInteger("NewAnim", -2); //yea we're still in campfirey

        // The totem is moved out of this shot so Finn's roll can play without it in frame.
        timeTotem.transform.localPosition = new Vector3(0.4f, 0, 0.75f); //move offscreen
        timeTotem.transform.localEulerAngles = new Vector3(15, 220, 0);

        finnAnimator.SetInteger("NewAnim", 5); //Roll, hide
        // 50 degrees at 20 degrees per second gives 2.5 seconds of rolling around the ground in
        // LateUpdate. finnGrafx goes back to layer 0, undoing OnEnable's layer 8.
        finnRotate = 50; //get finn squishy
        finnGrafx.layer = 0;

        yield return new WaitForSeconds(1f);

        PlayMusic("m1d");
        totemAnimator.SetInteger("NewAnim", 6);
        targetPos = new Vector3(0.45f, 0.4f, 0.2f);
        iTween.MoveTo(cam, iTween.Hash("position", targetPos, "time", 2, "easetype", iTween.EaseType.easeInOutSine));

        // The laugh plays on the voice source with talkType still 3, so Talk is switched off again
        // once the laugh ends.
        OneoffSample(0);
        yield return new WaitForSeconds(2f);

        PlayMusic("m1e");
        // Finn is hidden while the totem's final animation plays.
        finn.SetActive(false);
        totemAnimator.SetInteger("NewAnim", 7);

        targetPos = new Vector3(0.075f, 0.45f, 0.4f);
        Vector3 targetRot = new Vector3(0, 45, 0);
        iTween.MoveTo(cam, iTween.Hash("position", targetPos, "time", 1, "easetype", iTween.EaseType.easeInOutQuart));
        iTween.RotateTo(cam, iTween.Hash("rotation", targetRot, "time", 1, "easetype", iTween.EaseType.easeInOutQuart));
        // Fog rises from 0 to full density in the same second as the camera move, hiding the scene
        // before the fade.
        iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", 1, "time", 1, "easetype", iTween.EaseType.easeOutSine, "onupdate", "TweenFog"));

        yield return new WaitForSeconds(2.5f);

        // The wait after the fade leaves it time to finish before leaving.
        fadeManager.GetComponent<FadeManager>().FadeToBlack(1, 0.5f);

        yield return new WaitForSeconds(1f);

        // The same exit choice closes every milestone: back to the title scene when the cinematic
        // was opened from there, otherwise back to the map.
        if (Globals.cinematicReturnsToTitle)
            LoadTitlescreen();
        else
            ReturnToMap();
    }

    /// <summary>
    /// Target of the iTween ValueTo onupdate callbacks. iTween finds it by name, so renaming it
    /// would silently stop every fog tween.
    /// </summary>
    private void TweenFog(float f)
    {
        RenderSettings.fogDensity = f;
    }

    /// <summary>
    /// The second milestone. One rainbow piece flies in, slides into the totem from the right, and
    /// snaps into place under a white flash. Finn's short scene follows and the sequence fades out.
    /// After each beat only the voice is stopped, and LateUpdate clears the talk state on the next
    /// frame.
    /// </summary>
    public IEnumerator Milestone2()//FIN finn sneaks and mumbles MARKER
    {
        PlayMusic("m2a");

        cam.transform.localPosition = new Vector3(0, 1.1f, 0.25f);
        cam.transform.localEulerAngles = new Vector3(20, 0, 0);
        portal.SetActive(false);
        timeTotem.SetActive(false);

        yield return new WaitForSeconds(1f); //Opening fog

        //doorway
        portal.SetActive(true);
        iTween.ScaleFrom(portal, iTween.Hash("scale", Vector3.zero, "easetype", iTween.EaseType.easeOutBack, "time", 0.5f));
        EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.portalOpen, cam.transform.position, cam.transform));
        yield return new WaitForSeconds(0.5f);

        //spawn rainbow piece
        totemPieces[0].SetActive(true);
        totemPieces[1].SetActive(false);
        totemPieces[2].SetActive(false);
        localTotemPieces[0].SetActive(false); //localTotemPieces are off
        localTotemPieces[1].SetActive(false);
        localTotemPieces[2].SetActive(false);

        // The sparkle's local position is set per milestone. The three values are (0.0175, 0.034,
        // 0) here, (0, 0.015, 0) in Milestone3 and (0, 0.007, 0) in Milestone4.
        shinyParticle.transform.localPosition = new Vector3(0.0175f, 0.034f, 0f);
        timeTotemPiece.SetActive(true);
        timeTotemPiece.transform.localPosition = new Vector3(0, 0.6f, 3);
        timeTotemPiece.transform.localEulerAngles = new Vector3(0, 180, 0);
        iTween.ScaleFrom(timeTotemPiece, iTween.Hash("scale", Vector3.zero, "time", 2, "easetype", iTween.EaseType.linear));
        // The piece flies from behind the portal to (0.14, 0.65, 0.65), next to where the totem
        // appears.
        Vector3[] p = { new Vector3(0, 0.5f, 3), new Vector3(0, 1, 1), new Vector3(0.14f, 0.65f, 0.65f) };
        iTween.MoveTo(timeTotemPiece, iTween.Hash("path", p, "islocal", true, "time", 2, "easetype", iTween.EaseType.easeOutSine));
        iTween.RotateBy(timeTotemPiece, iTween.Hash("z", 1, "easetype", iTween.EaseType.easeOutSine, "time", 2, "space", Space.Self));
        EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.portalCreate, cam.transform.position, cam.transform));

        yield return new WaitForSeconds(2f);

        // The totem appears at x 0.75 and the piece accelerates to the same x over 1.5 seconds,
        // while the camera tracks to x 0.6. The piece arrives exactly when the wait ends.
        timeTotem.SetActive(true);
        totemAnimator.SetInteger("NewAnim", -2);
        timeTotem.transform.localPosition = new Vector3(0.75f, 0.65f, 0.65f);
        timeTotem.transform.localEulerAngles = new Vector3(0, 180, 0);
        iTween.MoveTo(timeTotemPiece, iTween.Hash("x", 0.75f, "time", 1.5f, "easetype", iTween.EaseType.easeInSine));

        iTween.MoveTo(cam, iTween.Hash("x", 0.6f, "time", 1.5f, "easetype", iTween.EaseType.easeInOutSine));

        yield return new WaitForSeconds(1.5f); //19 //Totem talks

        // The click sounds on arrival. After 0.1 seconds and one more frame the flash covers the
        // swap below.
        PlaySFX(sfxWoodClick);

        yield return new WaitForSeconds(0.1f);

        yield return null;

        fadeManager.GetComponent<FadeManager>().QuickWhiteFlash(0.5f);
        PlaySFX(sfxMagicSplash);

        // Under the flash the flying piece is hidden, the totem's own piece 0 is lit, and the
        // totem is recentred at x 0 with the camera, so the jump does not show.
        cam.transform.localPosition = new Vector3(0, 1.05f, 0.12f);
        portal.SetActive(false);
        timeTotemPiece.SetActive(false);
        localTotemPieces[0].SetActive(true); //localTotemPieces on
        timeTotem.transform.localPosition = new Vector3(0, 0.65f, 0.65f);

        totemAnimator.SetInteger("NewAnim", 3); //Rise
        flashyBg.SetActive(true); //Background piece

        NewText(18);

        yield return new WaitForSeconds(dialogDelay);

        canButton = true;
        while (!buttoned)
            yield return null;
        buttoned = false;
        // Stops only the voice. talkType is not 3 until later in this sequence, so no talk cleanup
        // is pending here.
        voice.audio.Stop();

        yield return new WaitForSeconds(dialogDelay);

        NewText(19);

        yield return new WaitForSeconds(dialogDelay);

        canButton = true;
        while (!buttoned)
            yield return null;
        buttoned = false;
        voice.audio.Stop();

        PlayMusic("m2b");
        flashyBg.SetActive(false); //Background piece

        //Finn happy bedtime
        finn.SetActive(true);
        finn.transform.localPosition = Vector3.zero;
        finn.transform.localEulerAngles = new Vector3(0, 180, 0);

        cam.transform.localPosition = new Vector3(0, 0.475f, 0.5f);
        cam.transform.localEulerAngles = new Vector3(5, 180, 0);
        finnFace.renderer.material.mainTexture = finnFaces[2];
        finnFace.renderer.material.mainTextureOffset = new Vector2(0, 0);

        // NewAnim 6 plays for 1.5 seconds before the first Finn line.
        finnAnimator.SetInteger("NewAnim", 6); //Sleep shake

        yield return new WaitForSeconds(1.5f);

        finnAnimator.SetInteger("NewAnim", 1); //Head down D:

        NewText(20); //dialog??

        finn.GetComponent<Talk>().faceOffsets[0] = new Vector2(0f, 0f); //open eyes
        finn.GetComponent<Talk>().faceOffsets[1] = new Vector2(0.5f, 0f);
        // From here talkType stays 3, so every later voice.audio.Stop() in this sequence leads
        // LateUpdate to disable Talk on the following frame.
        finn.GetComponent<Talk>().enabled = true;
        talkType = 3;

        yield return new WaitForSeconds(dialogDelay);

        canButton = true;
        while (!buttoned)
            yield return null;
        buttoned = false;
        voice.audio.Stop();
        totemAnimator.SetInteger("NewAnim", -2);
        timeTotem.transform.localPosition = new Vector3(0, 0.25f, 0.65f);

        cam.transform.localPosition = new Vector3(0.25f, 0.6f, -0.1f);
        cam.transform.localEulerAngles = new Vector3(15, 330, 0);

        yield return new WaitForSeconds(dialogDelay);

        totemAnimator.SetInteger("NewAnim", 8);
        NewText(21);

        yield return new WaitForSeconds(dialogDelay);

        canButton = true;
        while (!buttoned)
            yield return null;
        buttoned = false;
        voice.audio.Stop();

        PlayMusic("m2c");
        totemAnimator.SetInteger("NewAnim", 7);
        // The camera climbs and tilts down over one second with easeOutQuart while the last line
        // plays.
        Vector3 targetPos = new Vector3(0, 0.9f, 0.25f);
        Vector3 targetRot = new Vector3(35, 0, 0);
        iTween.MoveTo(cam, iTween.Hash("position", targetPos, "time", 1, "easetype", iTween.EaseType.easeOutQuart));
        iTween.RotateTo(cam, iTween.Hash("rotation", targetRot, "time", 1, "easetype", iTween.EaseType.easeOutQuart));
        NewText(22);

        yield return new WaitForSeconds(dialogDelay); //69

        canButton = true;
        while (!buttoned)
            yield return null;
        buttoned = false;
        voice.audio.Stop();
        // Fades straight out after the last click, and the one-second wait lets the fade finish
        // before the exit choice.
        fadeManager.GetComponent<FadeManager>().FadeToBlack(1, 0.5f);

        yield return new WaitForSeconds(1f);

        if (Globals.cinematicReturnsToTitle)
            LoadTitlescreen();
        else
            ReturnToMap();
    }

    //FIN WHERE SPARKLES AND RAINBOWS ROCK THE WORLD
    public IEnumerator Milestone3()
    {
        // The third milestone. The second piece flies in and drops into the totem from above, the
        // camera is plunged into fog and then released, and a comedic scene with Finn and a
        // chicken follows. It ends with a laughing totem between two fades.
        PlayMusic("m3a");

        cam.transform.localPosition = new Vector3(0, 1.1f, 0.25f);
        cam.transform.localEulerAngles = new Vector3(20, 0, 0);
        portal.SetActive(false);
        timeTotem.SetActive(false);

        yield return new WaitForSeconds(1f); //Opening fog

        //spawn rainbow piece
        portal.SetActive(true);
        iTween.ScaleFrom(portal, iTween.Hash("scale", Vector3.zero, "easetype", iTween.EaseType.easeOutBack, "time", 0.5f));
        EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.portalOpen, cam.transform.position, cam.transform));
        yield return new WaitForSeconds(0.5f);

        // Piece 1 is the one flying in this time. The totem already shows local piece 0, earned in
        // Milestone2.
        totemPieces[0].SetActive(false); //red off
        totemPieces[1].SetActive(true);
        totemPieces[2].SetActive(false);
        localTotemPieces[0].SetActive(true); //localTotemPieces on
        localTotemPieces[1].SetActive(false);
        localTotemPieces[2].SetActive(false);

        shinyParticle.transform.localPosition = new Vector3(0, 0.015f, 0);
        timeTotemPiece.SetActive(true);
        timeTotemPiece.transform.localPosition = new Vector3(0, 0.6f, 3);
        timeTotemPiece.transform.localEulerAngles = new Vector3(0, 180, 0);
        iTween.ScaleFrom(timeTotemPiece, iTween.Hash("scale", Vector3.zero, "time", 2, "easetype", iTween.EaseType.linear));
        Vector3[] p = { new Vector3(0, 0.5f, 3), new Vector3(0, 1, 1), new Vector3(0, 0.7f, 0.7f) };
        iTween.MoveTo(timeTotemPiece, iTween.Hash("path", p, "islocal", true, "time", 2, "easetype", iTween.EaseType.easeOutSine));
        iTween.RotateBy(timeTotemPiece, iTween.Hash("z", 1, "easetype", iTween.EaseType.easeOutSine, "time", 2, "space", Space.Self));
        EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.portalCreate, cam.transform.position, cam.transform));

        yield return new WaitForSeconds(2f);

        timeTotem.SetActive(true);
        totemAnimator.SetInteger("NewAnim", -2);
        // The totem waits above at y 1.3. The piece rises to meet it over 1.5 seconds while the
        // camera climbs to y 1.7 to keep both in view.
        timeTotem.transform.localPosition = new Vector3(0, 1.3f, 0.7f);
        timeTotem.transform.localEulerAngles = new Vector3(0, 180, 0);
        iTween.MoveTo(timeTotemPiece, iTween.Hash("y", 1.3f, "time", 1.5f, "easetype", iTween.EaseType.easeInSine));
        iTween.MoveTo(cam, iTween.Hash("y", 1.7f, "time", 1.5f, "easetype", iTween.EaseType.easeInOutSine));

        yield return new WaitForSeconds(1.5f);

        PlaySFX(sfxWoodClick);

        yield return new WaitForSeconds(0.1f);

        yield return null;

        fadeManager.GetComponent<FadeManager>().QuickWhiteFlash(0.5f);
        PlaySFX(sfxMagicSplash);

        cam.transform.localPosition = new Vector3(0, 1.05f, 0.12f);
        portal.SetActive(false);
        timeTotemPiece.SetActive(false);
        // Lights the second local piece under the flash. Piece 0 stays lit from the setup above.
        localTotemPieces[1].SetActive(true);
        timeTotem.transform.localPosition = new Vector3(0, 0.65f, 0.65f);

        totemAnimator.SetInteger("NewAnim", 3); //Rise
        flashyBg.SetActive(true); //Background piece

        NewText(23);

        yield return new WaitForSeconds(dialogDelay);

        canButton = true;
        while (!buttoned)
            yield return null;
        buttoned = false;
        voice.audio.Stop();
        PlayMusic("m3b");

        //LEAVE TOTEM PART 2
        Vector3 targetPos = new Vector3(0, 1f, 0.25f);
        iTween.MoveTo(cam, iTween.Hash("position", targetPos, "time", 1.5f, "easetype", iTween.EaseType.easeInOutSine));
        RenderSettings.fog = true;
        RenderSettings.fogColor = Color.black;
        // Fog goes from 0 to full density over 1.5 seconds while the camera pulls back.
        iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", 1, "time", 1.5f, "easetype", iTween.EaseType.easeOutSine, "onupdate", "TweenFog"));
        NewText(24);

        yield return new WaitForSeconds(dialogDelay);

        canButton = true;
        while (!buttoned)
            yield return null;
        buttoned = false;
        voice.audio.Stop();
        StopMusic();
        PlaySFX(sfxMusicCut);
        flashyBg.SetActive(false);
        totemAnimator.SetInteger("NewAnim", -2);

        // Both the fog tween and the camera tween are stopped before being replaced, so the new
        // tweens do not compete with the old ones.
        iTween.Stop(gameObject); //stop fog move
        iTween.Stop(cam);
        iTween.MoveTo(cam, iTween.Hash("z", 0, "time", 0.25f, "easetype", iTween.EaseType.easeOutSine));
        // The fog is faded from its current density rather than from 1, because the click may have
        // stopped the rise partway through. Starting from the real value avoids a jump.
        iTween.ValueTo(gameObject, iTween.Hash("from", RenderSettings.fogDensity, "to", 0, "time", 0.25f, "easetype", iTween.EaseType.easeOutSine, "onupdate", "TweenFog"));

        yield return new WaitForSeconds(1f);

        finn.SetActive(true);

        cam.transform.localPosition = new Vector3(0, 0.475f, 0.5f);
        cam.transform.localEulerAngles = new Vector3(5, 180, 0);
        finnFace.renderer.material.mainTexture = finnFaces[2];
        finnFace.renderer.material.mainTextureOffset = new Vector2(0, 0);

        finnAnimator.SetInteger("NewAnim", 1); //wtf

        yield return new WaitForSeconds(0.5f);

        // The comedy effect comes half a second after Finn's animation starts and is followed by a
        // 2.25 second hold before the cut.
        PlaySFX(sfxComedyEffect);
        yield return new WaitForSeconds(2.25f);
        cam.transform.localPosition = new Vector3(0, 1, 0);
        cam.transform.localEulerAngles = new Vector3(20, 0, 0);

        yield return new WaitForSeconds(dialogDelay); //69 "how did i miss this"

        PlayMusic("m3c");
        totemAnimator.SetInteger("NewAnim", 5); //WOW
        NewText(25);
        totemAnimator.SetLayerWeight(1, 1); //talk
        talkType = 2;

        yield return new WaitForSeconds(dialogDelay);

        canButton = true;
        while (!buttoned)
            yield return null;
        buttoned = false;
        voice.audio.Stop();
        PlayMusic("m3d");
        // This placement writes the totem's world position; most placements in this class write
        // localPosition.
        timeTotem.transform.position = new Vector3(0, 0.3f, 0.65f);
        cam.transform.localPosition = new Vector3(0.3f, 0.5f, -0.4f);
        cam.transform.localEulerAngles = new Vector3(15, 335, 0);
        finn.transform.localEulerAngles = new Vector3(0, 230, 0);

        yield return new WaitForSeconds(dialogDelay);

        finnAnimator.SetInteger("NewAnim", 3); //ScrubHead

        chicken.transform.localPosition = new Vector3(1.8f, 0.5f, 3);
        chicken.SetActive(true);
        // The chicken swings between x 1.8 and x -1.8, four seconds each way, for as long as it is
        // active. It is hidden only when OnDisable runs.
        iTween.MoveTo(chicken, iTween.Hash("x", -1.8f, "easetype", iTween.EaseType.easeInOutSine, "time", 4, "looptype", iTween.LoopType.pingPong));

        NewText(26);

        yield return new WaitForSeconds(dialogDelay);

        canButton = true;
        while (!buttoned)
            yield return null;
        buttoned = false;
        voice.audio.Stop();
        finn.transform.localEulerAngles = new Vector3(0, 180, 0);
        totemAnimator.SetInteger("NewAnim", -2);
        cam.transform.localPosition = new Vector3(0.1f, 0.62f, 0.05f);
        cam.transform.localEulerAngles = new Vector3(15, 350, 0);

        yield return new WaitForSeconds(dialogDelay);

        NewText(27);
        totemAnimator.SetLayerWeight(1, 1); //talk
        talkType = 2;

        yield return new WaitForSeconds(dialogDelay);

        canButton = true;
        while (!buttoned)
            yield return null;
        buttoned = false;
        voice.audio.Stop();
        PlayMusic("m3b");
        // While the screen fades out and the music returns to m3b, the camera and fog are reset
        // for the closing shot.
        fadeManager.GetComponent<FadeManager>().FadeToBlack(1, 0.5f);

        yield return new WaitForSeconds(2f);

        // Full fog density is set while the screen is dark, so the closing shot opens straight
        // into dense fog.
        RenderSettings.fogDensity = 1;

        cam.transform.localPosition = new Vector3(0, 0.9f, 0.25f);
        cam.transform.localEulerAngles = new Vector3(25, 0, 0);
        fadeManager.GetComponent<FadeManager>().FadeToBlack(1, 0.1f);
        // Play forces the totem into this state directly instead of going through NewAnim. The
        // laugh and gumballIntro effect play together over the next 3 seconds.
        totemAnimator.Play("Excited laughter");

        OneoffSample(1);
        EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.gumballIntro, cam.transform.position, cam.transform));

        yield return new WaitForSeconds(3);

        fadeManager.GetComponent<FadeManager>().FadeToBlack(2, 0.5f);

        yield return new WaitForSeconds(2);

        if (Globals.cinematicReturnsToTitle)
            LoadTitlescreen();
        else
            ReturnToMap();
    }
    //BEGIN MILESTONE 4
    public IEnumerator Milestone4()
    {
        // The fourth milestone. The last piece slides into the totem from the left, a dialog scene
        // with Finn cuts back and forth between a goat and a bear, and the sequence ends with end
        // credits that run the credits totem through timed appearances before the final fade.
        PlayMusic("m4a");

        cam.transform.localPosition = new Vector3(0, 1.1f, 0.25f);
        cam.transform.localEulerAngles = new Vector3(20, 0, 0);
        portal.SetActive(false);
        timeTotem.SetActive(false);

        yield return new WaitForSeconds(1f); //Opening fog

        //spawn rainbow piece
        portal.SetActive(true);
        iTween.ScaleFrom(portal, iTween.Hash("scale", Vector3.zero, "easetype", iTween.EaseType.easeOutBack, "time", 0.5f));
        EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.portalOpen, cam.transform.position, cam.transform));
        yield return new WaitForSeconds(0.5f);

        // Piece 2 flies in, and local pieces 0 and 1 are already lit from the earlier milestones.
        totemPieces[0].SetActive(false); //red off
        totemPieces[1].SetActive(false);
        totemPieces[2].SetActive(true);
        localTotemPieces[0].SetActive(true); //localTotemPieces on
        localTotemPieces[1].SetActive(true);
        localTotemPieces[2].SetActive(false);

        shinyParticle.transform.localPosition = new Vector3(0, 0.007f, 0f);
        timeTotemPiece.SetActive(true);
        timeTotemPiece.transform.localPosition = new Vector3(0, 0.6f, 3);
        timeTotemPiece.transform.localEulerAngles = new Vector3(0, 180, 0);
        iTween.ScaleFrom(timeTotemPiece, iTween.Hash("scale", Vector3.zero, "time", 2, "easetype", iTween.EaseType.linear));
        Vector3[] p = { new Vector3(0, 0.5f, 3), new Vector3(0, 1, 1), new Vector3(0, 0.7f, 0.7f) };
        iTween.MoveTo(timeTotemPiece, iTween.Hash("path", p, "islocal", true, "time", 2, "easetype", iTween.EaseType.easeOutSine));
        iTween.RotateBy(timeTotemPiece, iTween.Hash("z", 1, "easetype", iTween.EaseType.easeOutSine, "time", 2, "space", Space.Self));
        EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.portalCreate, cam.transform.position, cam.transform));

        yield return new WaitForSeconds(2f);

        timeTotem.SetActive(true);
        totemAnimator.SetInteger("NewAnim", -2);
        // Mirrors Milestone2: the totem waits at x -0.75 and the piece slides left to it while the
        // camera tracks to x -0.6.
        timeTotem.transform.localPosition = new Vector3(-0.75f, 0.65f, 0.7f);
        timeTotem.transform.localEulerAngles = new Vector3(0, 180, 0);
        iTween.MoveTo(timeTotemPiece, iTween.Hash("x", -0.75f, "time", 1.5f, "easetype", iTween.EaseType.easeInSine));
        iTween.MoveTo(cam, iTween.Hash("x", -0.6f, "time", 1.5f, "easetype", iTween.EaseType.easeInOutSine));

        yield return new WaitForSeconds(1.5f);

        PlaySFX(sfxWoodClick);

        yield return new WaitForSeconds(0.1f);

        yield return null;

        fadeManager.GetComponent<FadeManager>().QuickWhiteFlash(0.5f);

        cam.transform.localPosition = new Vector3(0, 1.05f, 0.12f);
        portal.SetActive(false);
        timeTotemPiece.SetActive(false);
        // Completes the totem: all three local pieces are now lit.
        localTotemPieces[2].SetActive(true);
        timeTotem.transform.localPosition = new Vector3(0, 0.65f, 0.65f);

        totemAnimator.SetInteger("NewAnim", 3); //Rise
        flashyBg.SetActive(true); //Background piece

        PlaySFX(sfxMagicSplash);
        NewText(28);

        yield return new WaitForSeconds(dialogDelay);

        canButton = true;
        while (!buttoned)
            yield return null;
        buttoned = false;
        voice.audio.Stop();
        PlayMusic("m4b");
        flashyBg.SetActive(false);
        // Like Milestone3, this writes the totem's world position.
        timeTotem.transform.position = new Vector3(0, 0.3f, 0.65f);

        //Fin monologue
        finn.SetActive(true);
        finnAnimator.SetInteger("NewAnim", 4);
        cam.transform.localPosition = new Vector3(0.45f, 0.6f, -0.45f);
        cam.transform.localEulerAngles = new Vector3(20, 330, 0);

        NewText(29);

        yield return new WaitForSeconds(dialogDelay);

        canButton = true;
        while (!buttoned)
            yield return null;
        buttoned = false;
        voice.audio.Stop();

        totemAnimator.SetInteger("NewAnim", -2);
        finnAnimator.SetInteger("NewAnim", 1);

        cam.transform.localPosition = new Vector3(-0.14f, 0.55f, 0.125f);
        cam.transform.localEulerAngles = new Vector3(5, 0, 0);
        goat.SetActive(true);

        yield return new WaitForSeconds(dialogDelay);

        totemAnimator.SetLayerWeight(1, 1); //talk
        talkType = 2;

        NewText(30); //payoff?

        yield return new WaitForSeconds(dialogDelay);

        canButton = true;
        while (!buttoned)
            yield return null;
        buttoned = false;
        voice.audio.Stop();

        PlayMusic("m4c");
        finnFace.renderer.material.mainTexture = finnFaces[2];
        finnFace.renderer.material.mainTextureOffset = new Vector2(0.5f, 0.5f);

        // The bear is placed behind the camera's reverse shot. While it is active, LateUpdate
        // tumbles it 10 degrees per second around its local x axis.
        bear.SetActive(true);
        bear.transform.localPosition = new Vector3(0.7f, 0.7f, -2);
        bear.transform.localEulerAngles = new Vector3(0, 240, 0);

        cam.transform.localPosition = new Vector3(0.06f, 0.5f, 0.35f);
        cam.transform.localEulerAngles = new Vector3(5, 180, 0);

        yield return new WaitForSeconds(dialogDelay);

        NewText(31);

        yield return new WaitForSeconds(dialogDelay);

        canButton = true;
        while (!buttoned)
            yield return null;
        buttoned = false;
        voice.audio.Stop();

        goat.SetActive(false);

        cam.transform.localPosition = new Vector3(0.45f, 0.6f, -0.45f);
        cam.transform.localEulerAngles = new Vector3(20, 330, 0);

        yield return new WaitForSeconds(dialogDelay);

        NewText(32); //bear?

        totemAnimator.SetLayerWeight(1, 1); //talk
        talkType = 2;

        yield return new WaitForSeconds(dialogDelay);

        canButton = true;
        while (!buttoned)
            yield return null;
        buttoned = false;
        voice.audio.Stop();

        totemAnimator.SetInteger("NewAnim", 9);
        NewText(33);
        totemAnimator.SetLayerWeight(1, 1); //talk
        talkType = 2;

        yield return new WaitForSeconds(dialogDelay);

        canButton = true;
        while (!buttoned)
            yield return null;
        buttoned = false;
        voice.audio.Stop();

        // The bear is turned and then shot out to z 4 in one second, and easeOutBack overshoots
        // before it settles.
        bear.transform.localEulerAngles = new Vector3(100, 260, 180);
        iTween.MoveTo(bear, iTween.Hash("z", 4, "time", 1, "easetype", iTween.EaseType.easeOutBack));

        NewText(34); //bear(why?)
        totemAnimator.SetLayerWeight(1, 1); //talk
        talkType = 2;

        yield return new WaitForSeconds(dialogDelay);

        canButton = true;
        while (!buttoned)
            yield return null;
        buttoned = false;
        voice.audio.Stop();

        PlayMusic("m4d");
        finnAnimator.SetInteger("NewAnim", 2);
        totemAnimator.SetInteger("NewAnim", 10);
        NewText(35); //blow in eye
        // Setting the weight to 0 right after the new line starts keeps the totem silent for this
        // line. talkType is left as it was.
        totemAnimator.SetLayerWeight(1, 0); //no talk

        yield return new WaitForSeconds(dialogDelay);

        canButton = true;
        while (!buttoned)
            yield return null;
        buttoned = false;
        voice.audio.Stop();
        // From here the goat and bear swap visibility with each camera cut: the goat shot at
        // (-0.14, 0.55, 0.125) and the bear shot at (0.45, 0.6, -0.45).
        goat.SetActive(true);
        bear.SetActive(false);

        cam.transform.localPosition = new Vector3(-0.14f, 0.55f, 0.125f);
        cam.transform.localEulerAngles = new Vector3(5, 0, 0);
        NewText(36);
        totemAnimator.SetLayerWeight(1, 1); //talk
        talkType = 2;

        yield return new WaitForSeconds(dialogDelay);

        canButton = true;
        while (!buttoned)
            yield return null;
        buttoned = false;
        voice.audio.Stop();
        NewText(37);
        totemAnimator.SetLayerWeight(1, 1); //talk
        talkType = 2;

        yield return new WaitForSeconds(dialogDelay);

        canButton = true;
        while (!buttoned)
            yield return null;
        buttoned = false;
        voice.audio.Stop();
        goat.SetActive(false);
        bear.SetActive(true);
        cam.transform.localPosition = new Vector3(0.45f, 0.6f, -0.45f);
        cam.transform.localEulerAngles = new Vector3(20, 330, 0);
        finnAnimator.SetInteger("NewAnim", 4);

        NewText(38);
        totemAnimator.SetLayerWeight(1, 0); //no talk

        yield return new WaitForSeconds(dialogDelay);

        canButton = true;
        while (!buttoned)
            yield return null;
        buttoned = false;
        voice.audio.Stop();
        goat.SetActive(true);
        bear.SetActive(false);
        PlayMusic("m4e");

        cam.transform.localPosition = new Vector3(-0.14f, 0.55f, 0.125f);
        cam.transform.localEulerAngles = new Vector3(5, 0, 0);
        NewText(39);
        totemAnimator.SetLayerWeight(1, 1); //talk
        talkType = 2;

        yield return new WaitForSeconds(dialogDelay);

        canButton = true;
        while (!buttoned)
            yield return null;
        buttoned = false;
        voice.audio.Stop();
        goat.SetActive(false);
        bear.SetActive(true);

        cam.transform.localPosition = new Vector3(0.45f, 0.6f, -0.45f);
        cam.transform.localEulerAngles = new Vector3(20, 330, 0);
        finnAnimator.SetInteger("NewAnim", 2);
        totemAnimator.SetInteger("NewAnim", -2); //Idle

        yield return new WaitForSeconds(dialogDelay);

        NewText(40);
        totemAnimator.SetLayerWeight(1, 1); //talk
        talkType = 2;

        yield return new WaitForSeconds(dialogDelay);

        canButton = true;
        while (!buttoned)
            yield return null;
        buttoned = false;
        voice.audio.Stop();
        PlayMusic("m4f");
        // Play jumps the totem straight into this state. The following 1.5 second pause gives it
        // time on screen before the last line.
        totemAnimator.Play("No eyes idle");
        cam.transform.localPosition = new Vector3(0, 0.6f, 0.35f);
        cam.transform.localEulerAngles = Vector3.zero;

        yield return new WaitForSeconds(1.5f);

        NewText(41);

        yield return new WaitForSeconds(dialogDelay);

        canButton = true;
        while (!buttoned)
            yield return null;
        buttoned = false;
        voice.audio.Stop();
        // Stops both channels and every iTween on this object, so no music tween is still running
        // when the credits start.
        StopMusic();

        //CREDITS TIME (LET OUT A BURP?
        finnAnimator.Play("Turn to camera");
        finnFace.renderer.material.mainTextureOffset = new Vector2(0, 0);

        cam.transform.localPosition = new Vector3(-0.4f, 0.5f, 0);
        cam.transform.localEulerAngles = new Vector3(15, 90, 0);

        yield return new WaitForSeconds(1f);
        PlaySFX(sfxComedyEffect);

        yield return new WaitForSeconds(2f);

        // The camera jumps to the distant credits area at (100, -1003, -1) between the fade out
        // and the fade in that follow.
        fadeManager.GetComponent<FadeManager>().FadeToBlack(2, 0.5f);
        cam.transform.localPosition = new Vector3(100, -1003f, -1);
        cam.transform.localEulerAngles = new Vector3(345, 0, 0);
        fadeManager.GetComponent<FadeManager>().FadeFromBlack(0.5f);

        // Activating the parent makes creditsRoot active in the hierarchy, which starts the
        // scrolling in Update.
        creditsRoot.transform.parent.gameObject.SetActive(true);
        LocalizeCreditsTxt();

        // Both channels were stopped above, so this fade only moves their volumes. The end credits
        // music itself is requested from the shared music system through the PLAYMUSIC event.
        FadeOutTrack(0.5f);
        EventRouter.Publish(Globals.eventTypes.PLAYMUSIC, this, new PlayMusicEvent(MusicManager.musics.ENDCREDITS, 2f, true));
        EventRouter.Publish(Globals.eventTypes.GALLERYIMMEDIATECOMMIT, this, 8);

        creditsTotemAnimator.Play("Idle");
        // From here to the exit the waits add up to 58.75 seconds at time scale 1: 14 seconds
        // before the first appearance, then the timed talk and move steps, then 3 seconds after
        // the last move.
        yield return new WaitForSeconds(14f); //Start title and end credits and stuff
        // The credits music is lowered to a quarter volume while the totem speaks and raised back
        // to 1 after each appearance.
        EventRouter.Publish(Globals.eventTypes.CHANGEMUSICVOLUME, this, 0.25f);

        // The credits totem starts hidden below at local y -6 and rises to -3.9 in half a second.
        iTween.MoveTo(creditsTotem, iTween.Hash("y", -3.9f, "easetype", iTween.EaseType.easeOutQuart, "time", 0.5f, "islocal", true)); //Totem comes up again

        PlaySpecificTotemVoice("Totem_WildLines_finnsProblem");
        // The credits totem is not tracked by talkType, so its talk layer is switched on and off
        // on fixed timers matched to each voice clip.
        creditsTotemAnimator.SetLayerWeight(1, 1); //Talk

        yield return new WaitForSeconds(2.5f);

        creditsTotemAnimator.SetLayerWeight(1, 0); //No more talk
        yield return new WaitForSeconds(0.75f);

        creditsTotemAnimator.SetLayerWeight(1, 1); //Talk
        creditsTotemAnimator.SetInteger("NewAnim", 3);

        yield return new WaitForSeconds(1.5f);

        creditsTotemAnimator.SetLayerWeight(1, 0); //No more talk

        iTween.MoveTo(creditsTotem, iTween.Hash("y", -6f, "easetype", iTween.EaseType.easeInQuart, "time", 0.5f, "islocal", true)); //Totem sinks down

        yield return new WaitForSeconds(1.75f);

        // Moved while hidden below, so the next rise comes up at a new spot and angle.
        creditsTotem.transform.localPosition = new Vector3(0.95f, -6f, 1.1f);
        creditsTotem.transform.localEulerAngles = new Vector3(0f, 210f, 0f);

        creditsTotemAnimator.SetLayerWeight(1, 1);
        creditsTotemAnimator.Play("Idle");
        creditsTotemAnimator.SetInteger("NewAnim", -2); //Nose shadow
        iTween.MoveTo(creditsTotem, iTween.Hash("y", -4.15f, "easetype", iTween.EaseType.easeOutQuart, "time", 0.5f, "islocal", true)); //Totem pops up

        yield return new WaitForSeconds(1.5f);

        creditsTotemAnimator.SetLayerWeight(1, 0); //No more talk
        yield return new WaitForSeconds(0.5f);

        creditsTotemAnimator.SetInteger("NewAnim", 6); //BAD EVENTS ENSUE
        // Sinks from -4.15 to -6 over a slow linear 5 seconds, matched by the 5 second wait.
        iTween.MoveTo(creditsTotem, iTween.Hash("y", -6, "easetype", iTween.EaseType.linear, "time", 5, "islocal", true)); //SPIRAL

        yield return new WaitForSeconds(5f); //DAMN DATA

        EventRouter.Publish(Globals.eventTypes.CHANGEMUSICVOLUME, this, 1f);

        yield return new WaitForSeconds(8f);

        EventRouter.Publish(Globals.eventTypes.CHANGEMUSICVOLUME, this, 0.25f);
        PlaySpecificTotemVoice("Totem_WildLines_doILookEvil");
        creditsTotemAnimator.Play("Idle");
        creditsTotemAnimator.SetInteger("NewAnim", -2);
        creditsTotemAnimator.SetLayerWeight(1, 1); //Talk

        // Starts well off to the side at x 5 and slides in to x 1.5.
        creditsTotem.transform.localPosition = new Vector3(5f, -1f, 0.4f);
        creditsTotem.transform.localEulerAngles = new Vector3(25f, 180f, 220f);
        iTween.MoveTo(creditsTotem, iTween.Hash("x", 1.5f, "easetype", iTween.EaseType.easeOutQuart, "time", 0.5f, "islocal", true));

        yield return new WaitForSeconds(2.75f);

        creditsTotemAnimator.SetLayerWeight(1, 0); //No more talk

        creditsTotemAnimator.SetInteger("NewAnim", 7);
        // Over 2 seconds it drifts to the centre and rolls to 180 degrees, then tilts to 150
        // degrees while being thrown off to x -5 with easeInBack.
        iTween.MoveTo(creditsTotem, iTween.Hash("x", 0, "y", -0.3f, "easetype", iTween.EaseType.easeInOutSine, "time", 2, "islocal", true));
        iTween.RotateTo(creditsTotem, iTween.Hash("islocal", true, "x", 7, "z", 180, "time", 2, "easetype", iTween.EaseType.easeInOutSine));

        yield return new WaitForSeconds(2f);

        iTween.RotateTo(creditsTotem, iTween.Hash("islocal", true, "z", 150, "time", 1, "easetype", iTween.EaseType.easeInOutSine));
        iTween.MoveTo(creditsTotem, iTween.Hash("x", -5, "easetype", iTween.EaseType.easeInBack, "time", 1, "islocal", true));

        yield return new WaitForSeconds(2f);

        EventRouter.Publish(Globals.eventTypes.CHANGEMUSICVOLUME, this, 1f);

        yield return new WaitForSeconds(7f);

        PlaySpecificTotemVoice("Totem_WildLines_madeItThroughCredits");
        EventRouter.Publish(Globals.eventTypes.CHANGEMUSICVOLUME, this, 0.25f);

        creditsTotemAnimator.Play("Idle");
        creditsTotemAnimator.SetInteger("NewAnim", -2);
        creditsTotemAnimator.SetLayerWeight(1, 1); //Talk

        // Reset to the spot used by the first appearance for the closing line.
        creditsTotem.transform.localPosition = new Vector3(0f, -6f, 1.1f);
        creditsTotem.transform.localEulerAngles = new Vector3(0f, 180f, 0f);
        iTween.MoveTo(creditsTotem, iTween.Hash("y", -3.9f, "easetype", iTween.EaseType.easeOutQuart, "time", 0.5f, "islocal", true)); //Totem comes up again

        yield return new WaitForSeconds(3.5f);

        creditsTotemAnimator.SetLayerWeight(1, 0); //No more talk
        creditsTotemAnimator.SetInteger("NewAnim", 8);

        yield return new WaitForSeconds(2f);

        iTween.MoveTo(creditsTotem, iTween.Hash("y", -6, "easetype", iTween.EaseType.easeInQuart, "time", 0.5f, "islocal", true));//that's all folks
        yield return new WaitForSeconds(1f);

        // FinalFade runs one second after this, and the three-second wait gives its fade two
        // seconds before the exit choice.
        Invoke("FinalFade", 1f);

        yield return new WaitForSeconds(3f);

        if (Globals.cinematicReturnsToTitle)
            LoadTitlescreen();
        else
            ReturnToMap();
    }

    /// <summary>
    /// Ends the credits: asks the music system to stop with the value 2 and fades the screen out.
    /// </summary>
    private void FinalFade()
    {
        EventRouter.Publish(Globals.eventTypes.STOPMUSIC, this, 2f);
        fadeManager.GetComponent<FadeManager>().FadeToBlack(2, 0.5f);
    }

    /// <summary>
    /// Returns to the map without a scene load. Turning this object off stops the running coroutine
    /// and runs OnDisable, which hides all actors.
    /// </summary>
    private void ReturnToMap()
    {
        // Resets the stored suspendQuest value to 0 before the map is shown again.
        PlayerPrefs.SetInt("suspendQuest", 0);
        mapRoot.SetActive(true);
        gameRoot.SetActive(false);
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Reached from every sequence's end and, by name through Invoke, from the quit button.
    /// </summary>
    private void LoadTitlescreen()
    {
        // Stops every iTween and clears all event subscriptions before the scene changes, so no
        // tween or handler still points at objects from the old scene.
        iTween.Stop();
        EventRouter.Clear();
        Globals.menuSkipToGallery = false;
        // The destination name is stored in Globals before the InstantLoad scene is loaded.
        Globals.instantLoadLevelName = "Title";
        Application.LoadLevel("InstantLoad");
    }

    /// <summary>
    /// Starts a cutscene clip on the idle channel and crossfades it with the one that was playing.
    /// With musicVolume 1, the tween runs f from 0 to 0.25 over 0.5 seconds, so the new channel
    /// rises from 0 to 0.25 and the old one falls from 0.5 to 0.25.
    /// </summary>
    private void PlayMusic(string song)
    {
        GameObject temp = inactiveChannel;
        inactiveChannel = activeChannel;
        activeChannel = temp;

        string songName = "cutscene/" + song;
        activeChannel.audio.clip = (AudioClip)Resources.Load(songName, typeof(AudioClip));
        iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", Globals.musicVolume * 0.25f, "time", 0.5f, "easetype", iTween.EaseType.linear, "onupdate", "TweenTrackVolume"));
        // If the previous channel had a clip, the new clip starts at the previous clip's playback
        // position, so the change of track keeps the timing going. On the first call the idle
        // channel has no clip and the new clip starts from 0.
        if (inactiveChannel.audio.clip)
            activeChannel.audio.time = inactiveChannel.audio.time;
        activeChannel.audio.Play();
    }

    /// <summary>
    /// Takes the active channel from its current volume to 0. Since TweenTrackVolume also writes
    /// the other channel, that one rises as this falls: with musicVolume 1, going from 0.25 to 0
    /// moves the other from 0.25 to 0.5.
    /// </summary>
    private void FadeOutTrack(float time)
    {
        iTween.ValueTo(gameObject, iTween.Hash("to", 0, "from", activeChannel.audio.volume, "time", time, "easetype", iTween.EaseType.linear, "onupdate", "TweenTrackVolume"));
    }

    /// <summary>
    /// Callback for both music tweens, found by name through onupdate. The two channels always sum
    /// to half of musicVolume, for example 0.1 and 0.4 when musicVolume is 1 and f is 0.1.
    /// </summary>
    private void TweenTrackVolume(float f)
    {
        activeChannel.audio.volume = f;
        inactiveChannel.audio.volume = Globals.musicVolume * 0.5f - f;
    }

    /// <summary>
    /// iTween.Stop on this object also ends any fog tween, since fog and music tweens both run on
    /// this object.
    /// </summary>
    private void StopMusic()
    {
        activeChannel.audio.Stop();
        inactiveChannel.audio.Stop();
        iTween.Stop(gameObject);
    }

    /// <summary>
    /// loop is set after Play and is read during playback, so a clip left looping by the overload
    /// below plays once on its next use.
    /// </summary>
    private void PlaySFX(AudioClip clip)
    {
        sfxChannel.audio.clip = clip;
        sfxChannel.audio.Play();
        sfxChannel.audio.loop = false;
    }

    /// <summary>
    /// Plays the clip through the one-shot path and then applies the requested looping, which
    /// overrides the reset made there.
    /// </summary>
    private void PlaySFX(AudioClip clip, bool loop)
    {
        PlaySFX(clip);
        sfxChannel.audio.loop = loop;
    }

    /// <summary>
    /// Handles router button events, whose first data item is the button name. Only buttonQuit is
    /// handled.
    /// </summary>
    void ProcessButton(EventRouter.Event evt)
    {
        string buttonName = (string)evt.Data[0];
        if (buttonName == "buttonQuit")
        {
            // The flag is cleared, the screen fades, and LoadTitlescreen runs a second later, so
            // the fade has time to run first. The cinematic coroutine keeps running during that
            // second.
            Globals.cinematicReturnsToTitle = false;
            Invoke("LoadTitlescreen", 1f);
            fadeManager.GetComponent<FadeManager>().FadeToBlack(1, 0.5f);
        }
    }

    /// <summary>
    /// Builds the credits from the localized strings. Every entry but the last goes into the titles
    /// text, each followed by a newline, and the last entry becomes the fine print. With five
    /// entries, 0 to 3 become titles and 4 becomes the fine print.
    /// </summary>
    void LocalizeCreditsTxt()
    {
        string tempString = string.Empty;
        // The entry count comes from the English table while the text comes from
        // Strings.GetCredits, so the localized tables are read with the same number of entries.
        for (int i = 0; i < StringsEN.credits.Length - 1; i++)
        {
            tempString += Strings.GetCredits(i);
            tempString += "\n";
        }
        creditsTitlesTxt.GetComponent<EasyFontTextMesh>().Text = tempString;
        arabicFixer.GetComponent<ArabicFix>().FixThisText(creditsTitlesTxt);
        creditsFineprintTxt.GetComponent<EasyFontTextMesh>().Text = Strings.GetCredits(StringsEN.credits.Length - 1);
        // The fine print is split into lines before the Arabic fix, so the fixer works on the text
        // as it will be shown.
        creditsFineprintTxt.GetComponent<MultilineText>().SetMultiline();
        arabicFixer.GetComponent<ArabicFix>().FixThisText(creditsFineprintTxt);
    }

    /// <summary>
    /// Plays a named clip from voice/timetotem on the dialog source. No talkType is set, so
    /// LateUpdate does not animate or clear anything for it, and the credits code switches the talk
    /// layer itself.
    /// </summary>
    void PlaySpecificTotemVoice(string filename)
    {
        string file = ("voice/timetotem/" + filename);
        voice.audio.clip = (AudioClip)Resources.Load(file, typeof(AudioClip));
        voice.audio.Play();
    }
}
