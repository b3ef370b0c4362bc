/*
 * Runs a boss fight in which LateUpdate advances an attack timer, picks a random attack, counts
 * down its telegraph, enables one hit collider for a few frames and then schedules the next
 * attack. TakeDamage adds hits until they reach amountOfHealth, which makes the skull weakened and
 * swaps to its second weak collider. While weakened it recovers after a timeout unless
 * SetAngerCounter starts a countdown. When that countdown ends, the skull either turns angry or,
 * if already angry, dies and publishes its defeat. Every timer is a field shared by LateUpdate,
 * TakeDamage and the helpers, so a hit can cut an attack short by zeroing the counters.
 */
using UnityEngine;

public class GiantGooSkull : MonoBehaviour {

    public Animator animator;
    public GameObject bossMeter;
    public GameObject weakArrow;
    public GameObject voice;
    public GameObject chainsawLoop;
    public GameObject grafx;
    public GameObject slamParticle;
    public GameObject ground;
    public GameObject dumbDustParticle;
    public GameObject dumbStars;

    public GameObject[] attackColliders;
    public GameObject[] weakColliders;

    public AudioClip attackClip;
    public AudioClip hurtClip;
    public AudioClip introClip;
    public AudioClip shriekClip;
    public AudioClip defeatedClip;

    float attackCount;
    float attackThreshold;
    float attackScalar;
    float angerCounter;
    float telegraphCounter;
    /// <summary>
    /// Three states: a positive value counts down seconds until the attack collider turns on, -1
    /// and below counts frames while it is on, and 0 means idle.
    /// </summary>
    float attackColliderCounter;
    float damageCount;
    float recoveryCount;
	int amountOfHealth;
    int attackType;
    
    bool clearAttack;
    bool weakened;
    bool angry;
    bool dead;
    bool dumb;

    Vector3 weakArrowPos;
    Color telegraphColor;


    /// <summary>
    /// Indexed by attackType 0 to 4. Type 5 never reads these arrays because it sets no telegraph.
    /// </summary>
    float [] telegraphTiming = new float[] { 0.6666667f, 0.77800006f, 0.875f, 0.9585f, 1.0415f };
    float[] attackTiming = new float[] { 0.275f, 0.275f, 0.4585f, 0.4585f, 0.4f };


    public GameObject crazyParticle;
    public GameObject gleamParticle;
    public Texture crazytex;
    public Texture purpletex;
    float recoveryThreshold = 5f;
    Color crazyColor = new Color(0.5f, 0f, 1f);
    Texture normalTex;
    Texture normalMatcapTex;

    /// <summary>
    /// The textures are cached here, before TurnCrazy can swap them, so TurnUnCrazy and OnEnable
    /// can put the normal look back.
    /// </summary>
    void Awake()
    {
        telegraphColor = Color.red;
        weakArrowPos = new Vector3(0f, 1.75f, -2f);

        EventRouter.Subscribe(Globals.eventTypes.FRIENDATTACK, HitByFriend);
        EventRouter.Subscribe(Globals.eventTypes.USEDUMBDUST, SetDumb);
        normalTex = grafx.renderer.material.mainTexture;
        normalMatcapTex = grafx.renderer.material.GetTexture("_MatCap");
    }

	/// <summary>
	/// Resets every counter and flag so the fight starts fresh each time the object is enabled.
	/// </summary>
	void OnEnable () {
       
        attackCount = 0f;
        attackScalar = 1f;
        animator.speed = 1f;
        angerCounter = 0f;
        telegraphCounter = 0f;
        attackColliderCounter = 0f;
        damageCount = 0;
        dead = false;
        angry = false;
        weakened = false;
        dumb = false;

        clearAttack = false;

        RestoreColor();
        weakColliders[0].SetActive(true);
        weakColliders[1].SetActive(false);

        dumbStars.SetActive(false);

        // Easy mode starts with angry already true, so the first anger countdown ends the fight
        // instead of starting an angry phase.
        if (Globals.portalDifficulty == 0)// easy mode
        {
            animator.speed = 0.9f;
            attackScalar = 0.9f;
            angry = true;
            amountOfHealth = 8;

            bossMeter.GetComponent<BossHealthMeter>().FillMeter( amountOfHealth);
        }
        else// normal and hard mode
        {
            amountOfHealth = 10;
            bossMeter.GetComponent<BossHealthMeter>().FillMeter(amountOfHealth);
        }
        // attackCount also grows at attackScalar per second, so the first attack still comes 8.5 /
        // monsterMoveScalar seconds in. For example, easy gives 7.65 / 0.9 = 8.5.
        attackThreshold = 8.5f * attackScalar;

        voice.audio.clip = introClip;
        voice.audio.Play();

        chainsawLoop.SetActive(true);
        FadeChainsawLoop(Globals.sfxVolume * 0.5f);
        Invoke("FirstShriek", 7f);

        Globals.bossIsCrazy = false;
        grafx.renderer.material.SetTexture("_MatCap", normalMatcapTex);
        grafx.renderer.material.mainTexture = normalTex;
        grafx.renderer.material.color = Color.white;
        crazyParticle.SetActive(false);
	}

    void FirstShriek()
    {
        voice.audio.clip = shriekClip;
        voice.audio.Play();
        FadeChainsawLoop(0f);
    }

	void LateUpdate () {

        // AttackType and the Stagger and Dead bools act as one-frame pulses: whatever set them in
        // the previous frame is cleared here, so the animator sees each value for one frame.
        if (clearAttack)
        {
            clearAttack = false;
            animator.SetInteger("AttackType", 0);
        }
        if (animator.GetBool("Stagger"))
        {
            animator.SetBool("Stagger", false);
        }
        if (animator.GetBool("Dead"))
        {
            animator.SetBool("Dead", false);
        }
        // Counts frames rather than time. The collider is switched on at -1, then moves to -2, -3
        // and -4 over the next three LateUpdates and is switched off at -4.
        if (attackColliderCounter < 0)
        {
            attackColliderCounter--;
            if (attackColliderCounter < -3)
            {
                attackColliderCounter = 0;
                attackColliders[attackType].SetActive(false);
            }
        }

        if (!weakened)
        {
            attackCount += Time.deltaTime * attackScalar * Globals.monsterMoveScalar;
            if (attackCount > attackThreshold)// attack time!
            {
                clearAttack = true;
                animator.SetBool("Attack", false);

                // The int overload of Random.Range excludes the upper bound, so this gives 0 to 5,
                // while easy mode or dumb gives 1 to 5 and never type 0.
                if (Globals.portalDifficulty > 0 && !dumb)
                {
                    attackType = Random.Range(0, 6);
                }
                else
                {
                    attackType = Random.Range(1, 6);
                }

                // The shockwave has no telegraph here. It only pushes attackCount half a second
                // below the threshold, so a new roll follows shortly.
                if (attackType == 5)// shockwave
                {
                    attackCount = attackThreshold - .5f;
                    telegraphCounter = 0f;
                }
                else
                {
                    // A value this far below zero stops new rolls until the attack finishes and
                    // sets attackCount again.
                    attackCount = -99f;

                    telegraphCounter = telegraphTiming[attackType];
                    // The animator's AttackType is offset by one, 1 to 5, because 0 means no
                    // attack and -1 is used by Angry.
                    animator.SetInteger("AttackType", attackType + 1);
                    SetTelegraphColor();

                    object[] eventData = new object[] { new PlaySFXEvent(SFXManager.SFX.chainsaw, this.transform.position), .5f };
                    EventRouter.Publish(Globals.eventTypes.PLAYSFXATVOLUME, this, eventData);
                    FadeChainsawLoop(Globals.sfxVolume * 0.5f);
                }
            }
        }
        // Two phases share this counter. While Attack is false it times the telegraph, and while
        // Attack is true it times the attack itself.
        if (telegraphCounter > 0)// telegraph tells player when and which direction to dodge in
        {
            telegraphCounter -= Time.deltaTime * attackScalar * Globals.monsterMoveScalar;

            if (telegraphCounter <= 0)
            {
                if (!animator.GetBool("Attack"))
                {
                    Invoke("RestoreColor", 0.1f);
                    animator.SetBool("Attack", true);
                    // Example: type 2 telegraphs for 0.875 s, enables its collider 0.4585 s into
                    // the attack, and keeps Attack true for 1.75 s, all at attackScalar 1.
                    telegraphCounter = telegraphTiming[attackType] * 2f;// to allow a buffer between the end of the telegraph animation and the start of the attack telegraph

                    attackColliderCounter = attackTiming[attackType];
                    voice.audio.clip = attackClip;
                    voice.audio.Play();
                }
                else
                {
                    animator.SetBool("Attack", false);
                    // The next roll comes one scaled second after the attack ends.
                    attackCount = attackThreshold - 1;
                    FadeChainsawLoop(0f);
                }
            }
        }
        if (attackColliderCounter > 0)// after telegraph is done, wait a bit before enabling the hit area colliders
        {
            attackColliderCounter -= Time.deltaTime * attackScalar * Globals.monsterMoveScalar;
            if (attackColliderCounter <= 0)
            {
                bool didSomethingFun = false;
                if (attackType == 2)// lower left slam
                {
                    slamParticle.transform.position = new Vector3(-.8f, 0.02f, 0f);
                    didSomethingFun = true;

                }
                else if (attackType == 3)// lower right slam
                {
                    slamParticle.transform.position = new Vector3(.8f, 0.02f, 0f);
                    didSomethingFun = true;
                }

                if (didSomethingFun)
                {
                    EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new object[] { new PlaySFXEvent(SFXManager.SFX.bustObstacleStone2, new Vector3(this.transform.position.x, Camera.main.transform.position.y, Camera.main.transform.position.z + 1f)) });
                    slamParticle.SetActive(false);
                    slamParticle.SetActive(true);
                    slamParticle.particleSystem.Simulate(0f);
                    slamParticle.particleSystem.Play();
                }

                // Slam types 2 and 3 also move and replay the shared slamParticle to their side
                // before the collider turns on.
                attackColliders[attackType].SetActive(true);
                attackColliderCounter = -1f;
            }
        }
        // Counts real time and ignores attackScalar and monsterMoveScalar.
        if (angerCounter > 0f)
        {
            angerCounter -= Time.deltaTime;
            if (angerCounter <= 0f)
            {
                if (!angry)
                {
                    Angry();
                }
                else// the END
                {
                    animator.speed = 1f;
                    animator.SetBool("Dead", true);
                    // Negative, so no later damage can reach amountOfHealth.
                    damageCount = -50;
                    dead = true;
                    weakColliders[1].SetActive(false);

                    Invoke("WasDefeated", 3f);
                    voice.audio.clip = defeatedClip;
                    voice.audio.Play();

                    if (Globals.bossIsCrazy)
                    {
                        TurnUnCrazy();
                    }
                    weakArrow.SetActive(false);
                }
            }
        }
        if (weakened)// there is a brief period where the skull is open to attack, but the player has a limited time to damage it before it recovers
        {
            // Not scaled by monsterMoveScalar. At attackScalar 1 the player has 5 seconds.
            recoveryCount += Time.deltaTime * attackScalar;
            if (recoveryCount > recoveryThreshold)// skull recovered - didn't take enough damage in time
            {
                WeakenedTimeout();
            }
        }
	}

    void WasDefeated()
    {
        EventRouter.Publish(Globals.eventTypes.SHOWDOWNBOSSDEFEATED, this);
    }

    /// <summary>
    /// Returns true only while weakened, meaning the hit landed on the exposed weak point.
    /// Otherwise it adds Globals.hitPointDamage toward weakening and returns false.
    /// </summary>
    public bool TakeDamage()// this is called from the hit object
    {
        if (dead)
        {
            return false;
        }

        // Any hit cancels a pending telegraph and a not-yet-enabled attack collider.
        telegraphCounter = 0f;
        if (attackColliderCounter > 0)
        {
            attackColliderCounter = 0f;
        }
        SetDamageColor();
        voice.audio.clip = hurtClip;
        voice.audio.Play();
        FadeChainsawLoop(0f);

        if (Globals.setContexualHint == 0)
        {
            Globals.setContexualHint = -1;
        }

        if (!weakened)
        {
            
            damageCount += Globals.hitPointDamage;
            animator.SetBool("Stagger", true);
            // Makes the next attack roll about half a second after the stagger.
            attackCount = attackThreshold - .5f;

            if (damageCount >= amountOfHealth)
            {
                animator.SetBool("Weakened", true);
                attackCount = 0f;
                weakened = true;
                weakColliders[0].SetActive(false);
                weakColliders[1].SetActive(true);
                DisplayWeakenedArrow();
                recoveryCount = 0f;
            }
            // The meter receives the remaining health, amountOfHealth - damageCount.
            bossMeter.GetComponent<BossHealthMeter>().SetMeter(amountOfHealth - damageCount);
            return false;
        }
        else
        {
            if (Globals.setContexualHint == 3)
            {
                Globals.setContexualHint = -1;
            }
            return true;
        }
    }
    /// <summary>
    /// Setting recoveryCount to -100 keeps WeakenedTimeout from firing while this countdown runs.
    /// </summary>
    public void SetAngerCounter(float f)
    {
        angerCounter = f;
        recoveryCount = -100f;
        weakArrow.SetActive(false);
    }
    /// <summary>
    /// Starts the second phase: the speed rises to 1.25 unless dumb, damage resets to 0, and the
    /// first angry attack comes 1.5 scaled seconds later.
    /// </summary>
    void Angry()
    {
        angry = true;
        animator.speed = 1.25f;
        attackScalar = 1.25f;
        if (dumb)
        {
            animator.speed = 0.9f;
            attackScalar = .9f;
        }
        animator.SetInteger("AttackType", -1);
        animator.SetBool("Weakened", false);
        clearAttack = true;

        weakened = false;
        damageCount = 0;
        attackCount = attackThreshold - 1.5f;
        weakColliders[1].SetActive(false);
        weakColliders[0].SetActive(true);

        voice.audio.clip = shriekClip;
        voice.audio.Play();

        if (Globals.portalDifficulty == 2)// turn me crazy!!!
        {
            TurnCrazy();
            // Example: 10 health becomes FloorToInt(13.0) = 13 in the crazy phase.
            amountOfHealth = Mathf.FloorToInt(amountOfHealth * 1.3f);
        }
        bossMeter.GetComponent<BossHealthMeter>().FillMeter(amountOfHealth);
    }
    /// <summary>
    /// Recovery does not restore full health. damageCount is left two short of amountOfHealth, and
    /// the meter shows 2.
    /// </summary>
    void WeakenedTimeout()
    {
        animator.SetBool("Weakened", false);
        clearAttack = true;

        weakened = false;
        damageCount = amountOfHealth - 2;
        attackCount = attackThreshold - 1.5f;

        weakColliders[1].SetActive(false);
        weakColliders[0].SetActive(true);
        bossMeter.GetComponent<BossHealthMeter>().SetMeter(2);
        weakArrow.SetActive(false);
        Globals.setContexualHint = 3;
    }

    void HitByFriend(EventRouter.Event evt)
    {
        if (!gameObject.activeInHierarchy)
        {
            return;
        }
        int dmg = (int)evt.Data[0];
        // Adds dmg - 1 because TakeDamage adds hitPointDamage on top. The clamp keeps the total
        // one short so that TakeDamage's own addition is what crosses the threshold. Example:
        // health 10, damageCount 4, dmg 8 gives 11, clamped to 9.
        damageCount += (dmg - 1);
        if (damageCount >= amountOfHealth)
        {
            damageCount = amountOfHealth - 1;
        }
        TakeDamage();
    }

    /// <summary>
    /// Sets attackScalar to 0.8. A later Angry keeps 0.9 instead of 1.25 while dumb is true.
    /// </summary>
    void SetDumb(EventRouter.Event evt)
    {
        dumb = true;
        attackScalar = 0.8f;
        animator.speed = 0.8f;
        dumbStars.SetActive(true);
        dumbDustParticle.transform.parent = dumbStars.transform;
        dumbDustParticle.transform.localPosition = Vector3.zero;
        dumbDustParticle.SetActive(false);
        dumbDustParticle.SetActive(true);
        dumbDustParticle.particleSystem.Play();

        EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new object[] { new PlaySFXEvent(SFXManager.SFX.poke, this.transform.position, this.transform) });
        EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new object[] { new PlaySFXEvent(SFXManager.SFX.crabbitTransformWeak, this.transform.position,this.transform) });
    }
    void DisplayWeakenedArrow()
    {
        weakArrow.SetActive(true);
        weakArrow.transform.localPosition = weakArrowPos;
    }

    void FadeChainsawLoop(float newVolume)
    {
        iTween.AudioTo(chainsawLoop, newVolume, chainsawLoop.audio.pitch, 0.5f);
    }

    void RestoreColor()
    {
        // Stops any running telegraph tween first so that it cannot fight this fade back to 0.
        iTween.StopByName("telegraph");
        float startCrossfade = grafx.renderer.material.GetFloat("_CrossFadeAmount");
        iTween.ValueTo(this.gameObject, iTween.Hash("from", startCrossfade, "to", 0f, "onupdate", "TweenCrossfade", "time", .1f));
    }
    void SetTelegraphColor()
    {
        // Holds the first half of the telegraph, then fades in over the second half. Both are
        // divided by attackScalar to match the scaled countdown. Example: 0.875 at scalar 1.25
        // gives 0.35 + 0.35 = 0.7 s.
        iTween.ValueTo(this.gameObject, iTween.Hash("from", 0, "to", .6f, "onupdate", "TweenCrossfade", "time", telegraphCounter * 0.5f / attackScalar, "delay", telegraphCounter * 0.5f / attackScalar, "name", "telegraph", "easetype", iTween.EaseType.easeInQuad));
        grafx.renderer.material.color = telegraphColor;
    }
    void SetDamageColor()
    {
        iTween.StopByName("telegraph");
        grafx.renderer.material.color = Color.white ;
        iTween.ValueTo(this.gameObject, iTween.Hash("from", 1, "to", 0f, "onupdate", "TweenCrossfade", "time", .2f));
    }

    void TweenCrossfade(float f)
    {
        grafx.renderer.material.SetFloat("_CrossFadeAmount", f);
    }

    /// <summary>
    /// Hard mode only. Swaps the music, textures, tint and ground colours, and sets the contextual
    /// hint to 0, which the next TakeDamage clears.
    /// </summary>
    void TurnCrazy()
    {
        EventRouter.Publish(Globals.eventTypes.PLAYMUSIC, this, new object[] { new PlayMusicEvent(MusicManager.musics.CRAZYBOSS, 0.01f, true) });
        Globals.bossIsCrazy = true;
        EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new object[] { new PlaySFXEvent(SFXManager.SFX.crazySpawn, new Vector3(this.transform.position.x, Camera.main.transform.position.y, Camera.main.transform.position.z + 1f)) });
        gleamParticle.SetActive(false);
        gleamParticle.SetActive(true);
        gleamParticle.particleSystem.Clear();
        gleamParticle.transform.position = this.transform.position + Vector3.up;
        gleamParticle.particleSystem.Simulate(0f);
        gleamParticle.particleSystem.Play();

        crazyParticle.SetActive(true);
        grafx.renderer.material.SetTexture("_MatCap", crazytex);
        grafx.renderer.material.mainTexture = purpletex;
        grafx.renderer.material.color = crazyColor;

        ground.GetComponent<DifficultyColorChanger>().CrazyMatcycle();
        Globals.setContexualHint = 0;
    }

    /// <summary>
    /// Called on death while crazy. It reverses every change TurnCrazy made.
    /// </summary>
    void TurnUnCrazy()
    {
        EventRouter.Publish(Globals.eventTypes.STOPMUSIC, this, new object[] { 0.01f});
        EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new object[] { new PlaySFXEvent(SFXManager.SFX.crazySpawn, new Vector3(this.transform.position.x, Camera.main.transform.position.y, Camera.main.transform.position.z + 1f)) });
        gleamParticle.SetActive(false);
        gleamParticle.SetActive(true);
        gleamParticle.particleSystem.Clear();
        gleamParticle.transform.position = this.transform.position + Vector3.up;
        gleamParticle.particleSystem.Simulate(0f);
        gleamParticle.particleSystem.Play();

        Globals.bossIsCrazy = false;
        grafx.renderer.material.SetTexture("_MatCap", normalMatcapTex);
        grafx.renderer.material.mainTexture = normalTex;
        grafx.renderer.material.color = Color.white;
        crazyParticle.SetActive(false);
        ground.GetComponent<DifficultyColorChanger>().UnsetAllCrazyStuff();
    }

}
