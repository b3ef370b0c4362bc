using UnityEngine;

/// <summary>
/// A pooled lane obstacle or monster: it is never destroyed, only deactivated and reparented to
/// obstacleRoot, so OnEnable must restore every value a previous run changed.
/// </summary>
public class Obstacle : MonoBehaviour {

    public enum shatterSounds { NONE, STONE, STONE2, STONE3, WOOD, WOOD2 };
    public enum tutorialTriggerTypes { DONTCARE, AVOIDONLY, AVOIDANDJUMP };

    public GameObject breakAnimation;
    public GameObject attackAnimation;
    public GameObject poofPool;
    public GameObject pivot;
    public GameObject chaseRoot;
    public GameObject tutorialTriggerPool;
    public GameObject[] poofReferences;
    public GameObject[] colliders;
    public Animator breakAnimator;
    public Transform motherEarth;
    public Transform altRotationParent;
    private Transform obstacleRoot;
    private Vector3 spinVelocity;
    public float juggleHighOdds = 0.5f;
    public float zCollisionPoint;
    public float dazeX;
    public float coinValue = 6;
    public int wreckingBallPriority;
    public int juggleCount { get; set; }
    public int juggleBreak = 5;
    public int breakStrength = 1;
    public int hitPoints;
    public bool alwaysCenter;
    public bool punchJuggled {get;set;}
    public bool punchJuggle;
    public bool generateCoins {get;set;}
    public bool noStompy;
    public bool dazeJuggle;
    public bool onehitkill { get; set; }
    public bool spikey;
    public bool boss;
    public bool bossObstacle;
    private float yLimit = -15;
    private float randomOffset;
    private float juggleHighAmount = 0.55f;
    private float juggleDistance = 6;
    private float knockbackAmount;
    private float originalCoinValue;
    private int startingHitPoints;
    private int originalBreakStrength;
    private int originalWreckingBallPriority;
    private bool punchJuggledHigh;
    private bool chaseCallback;
    private bool broked;
    private bool originallyDazeable;
    private float originalWreckingBallSizeSphere;
    private Vector3 originalWreckingBallSizeCube;
    public shatterSounds shatterSound;
    public tutorialTriggerTypes tutorialTriggerType;


	/// <summary>
	/// Originals are captured once here because OnEnable and SetOneHitKill overwrite the live
	/// values every time the object is reused from the pool.
	/// </summary>
	void Awake()
    {
        // The pool parent is remembered because OnEnable reparents the object under motherEarth,
        // and every removal path must move it back.
        obstacleRoot = transform.parent;
        randomOffset = Globals.xRange;
        originalWreckingBallPriority = wreckingBallPriority;
        originalCoinValue = coinValue;
        EventRouter.Subscribe(Globals.eventTypes.CANCELPUNCHJUGGLE, PlayerCancelledJuggle);
        EventRouter.Subscribe(Globals.eventTypes.CLEARALLENEMIES, DeactivateAllEnemies);
        EventRouter.Subscribe(Globals.eventTypes.CLEARALLENEMIESINSTANT, InstantDisable);
        EventRouter.Subscribe(Globals.eventTypes.RESET, InstantDisable);
        startingHitPoints = hitPoints;
        originallyDazeable = dazeJuggle;
        originalBreakStrength = breakStrength;

        // Keep track of the monster's original collider size
        if (GetComponent<SphereCollider>()) {
            originalWreckingBallSizeSphere = GetComponent<SphereCollider>().radius;
        } else if (GetComponent<BoxCollider>()) {
            originalWreckingBallSizeCube = GetComponent<BoxCollider>().size;
        }
    }

    void Start()
    {
        if (breakAnimation) {
           breakAnimation.animation["Break"].speed = 4;
        }
    }

    /// <summary>
    /// Runs on every reuse from the pool; each field changed by punching, dazing or breaking is put
    /// back here.
    /// </summary>
    void OnEnable()
    {
        // Stops any tween left over from a previous life so it cannot keep moving a freshly
        // spawned obstacle.
        iTween.Stop(gameObject);
        
        EnableColliders();

        if (poofPool) {
            for (int i = 0; i < poofReferences.Length; i++) {
                poofReferences[i].SetActive(true);
            }
        }

        if (breakAnimation) {
            breakAnimation.animation.Play("Idle");
        }

        // The obstacle rides the rotating ground while active; Disappear, LateUpdate and
        // InstantDisable move it back to obstacleRoot.
        transform.parent = motherEarth;
        wreckingBallPriority = originalWreckingBallPriority;
        coinValue = originalCoinValue;

        if (attackAnimation) {
            breakAnimation.SetActive(false);
            attackAnimation.SetActive(true);
        }

        if (breakAnimator) {
            breakAnimator.gameObject.SetActive(true);
        }

        juggleCount = 0;
        knockbackAmount = 0;
        hitPoints = startingHitPoints;
        breakStrength = originalBreakStrength;
        punchJuggledHigh = false;
        punchJuggled = false;
        broked = false;
        generateCoins = false;
        dazeJuggle = originallyDazeable;
        // Non-boss obstacles are removed as soon as they dip just below zero height; Break lowers
        // the limit to -15 so a broken one can fall away first.
        if (!bossObstacle) {
            yLimit = -0.05f;
        }

        if (breakAnimator) {
            breakAnimator.SetBool("Hit", false);
        }

        if(pivot) {
            pivot.transform.localRotation = Quaternion.identity;
        }

        // Dazeable enemies are knocked back before they can be juggled
        if (dazeJuggle) {
            punchJuggle = false;
        }

        chaseCallback = false;
        onehitkill = false;

        // Make sure the obstacle can be wrecked
        if (GetComponent<SphereCollider>()) {
            GetComponent<SphereCollider>().radius = originalWreckingBallSizeSphere;
        } else if (GetComponent<BoxCollider>()) {
            GetComponent<BoxCollider>().size = originalWreckingBallSizeCube;
        }

        // Some obstacles get a tutorial trigger attached to them
        if (Globals.tutorialTriggers == 1 && tutorialTriggerType != tutorialTriggerTypes.DONTCARE) {
            tutorialTriggerPool.GetComponent<TutorialTriggerPool>().AttachTrigger(transform, 0);
        } else if (Globals.tutorialTriggers == 2 && tutorialTriggerType == tutorialTriggerTypes.AVOIDANDJUMP) {
            tutorialTriggerPool.GetComponent<TutorialTriggerPool>().AttachTrigger(transform, 1);
        }
    }

    /// <summary>
    /// Runs after movement so the off-screen check, break-animation end, juggle spin and knockback
    /// all see this frame's final position.
    /// </summary>
    void LateUpdate()
    {
        // Check if the monster flew off the screen. We don't need to call it anymore
        if (transform.position.y < yLimit) {
            // If we're in a boss fight, and this isn't an enemy minion, ignore it and wait for the boss to call it
            if (transform.position.z < 0 && boss == false) { 

                // Queued here as broken, move it to its hierarchy and disable it
                transform.parent = obstacleRoot;

                // make sure its colliders don't hurt anyone on their way in
                foreach (GameObject o in colliders) {
                    o.SetActive(false);
                }

                gameObject.SetActive(false);   
            }
        }

        // Ends 0.15 seconds before the clip length, so the poof hides the last frames; Start plays
        // the clip at four times speed.
        if (breakAnimation && breakAnimation.animation["Break"].time >= breakAnimation.animation["Break"].length - 0.15f) {
            Disappear();
        }

        // If the enemy was juggled, spin it in the air
        if (juggleCount > 0 && pivot) {
            pivot.transform.Rotate(spinVelocity, Space.Self);
        }

        // Knock the dazed obstacle back
        if (knockbackAmount > 0) {
            Transform rotationTransform = motherEarth;
            if (altRotationParent) {
                rotationTransform = altRotationParent;
            }

            transform.RotateAround(rotationTransform.position, Vector3.right, knockbackAmount * Time.deltaTime);
            knockbackAmount -= Time.deltaTime * 100;

            // Each frame closes part of the gap to the random dazeX lane chosen in Daze; chase
            // monsters keep their own x.
            if(!chaseRoot) {
                transform.Translate((transform.position.x - dazeX) * Time.deltaTime * 2, 0, 0);
            }
        }
	}

    void Disappear()
    {
        // Bosses will drop into this function on a ad-hoc basis and still may need to use 
        // critical components of Disappear()
        if (boss) {
            return;
        }

        // stop spawning particles if we're moving fast
        if (Globals.timeFrozen && poofReferences.Length > 2) {
            return;
        }
        
        // Deactivate the explosion and spawn a poof
        if (poofPool && Globals.createParticles) {
            for (int i = 0; i < poofReferences.Length; i++) {
                GameObject newPoof = poofPool.GetComponent<PoofParticles>().Poof();
                newPoof.SetActive(true);
                newPoof.transform.position = poofReferences[i].transform.position + Vector3.up * 0.2f;
                if (altRotationParent) {
                    newPoof.transform.parent = altRotationParent;
                } else {
                    newPoof.transform.parent = motherEarth;
                }
                newPoof.particleSystem.Play();
                poofReferences[i].SetActive(false);

                // Only the first poof plays the sound, so an obstacle with several poof points is
                // heard once.
                if (i == 0) {
                    EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.particlePoof, newPoof.transform.position, newPoof.transform));
                }
            }
        }

        if (breakAnimator) {
            breakAnimator.gameObject.SetActive(false);
        } else if (breakAnimation) {
            breakAnimation.SetActive(false);
        }

        // If we don't set an explosion to play after this, deactivate the whole thing
        if((!poofPool) && (!breakAnimator) && (!breakAnimation)) {
            gameObject.SetActive(false);
        }

        // Move the broken enemy back into its hierarchy and disable it
        transform.parent = obstacleRoot;
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Safe to call many times: the broked flag makes every later call return at once until
    /// OnEnable clears it.
    /// </summary>
    public void Break()
    {
        if (broked) {
            return;
        }
        broked = true;
        yLimit = -15;

        if (generateCoins) {
            // Coin value is rounded up before the global bonus is added, so 6 coins plus a bonus
            // of 2 gives 8.
            int howMuch = Mathf.CeilToInt(coinValue) + Globals.bonusTreasureCreate;
            Vector3 where = transform.position;
            object[] arguments = new object[] {howMuch, where};
            EventRouter.Publish(Globals.eventTypes.COINSPLOSION, this, arguments);
        }

        // Stop the red shadow so it doesn't stay on the ground after the monster is gone
        if (GetComponent<Shadow>()) {
            GetComponent<Shadow>().DisableShadow();
        }

        // If we have a broke animation, play it. Otherwise disappear without fanfare.
        if (breakAnimation) {
            breakAnimation.SetActive(true);
            breakAnimation.animation.Play("Break");

            if (shatterSound != shatterSounds.NONE) {
                SFXManager.SFX shard = SFXManager.SFX.bustObstacleStone;
                if (shatterSound == shatterSounds.STONE2) {
                    shard = SFXManager.SFX.bustObstacleStone2;
                } else if (shatterSound == shatterSounds.STONE3) {
                    shard = SFXManager.SFX.bustObstacleStone3;
                } else if (shatterSound == shatterSounds.WOOD) {
                    shard = SFXManager.SFX.bustObstacleWood;
                } else if (shatterSound == shatterSounds.WOOD2) {
                    shard = SFXManager.SFX.bustObstacleWood2;
                }
                EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(shard, transform.position, motherEarth));
            }
        } else {
            Disappear();
        }

        // Deal with colliders once, so Update() doesn't call this and cause it to break over and over
        DisableColliders();

        // Hide the attack animation
        if (attackAnimation) {
            attackAnimation.SetActive(false);
        }

        // If this is a Chase boss enemy, give control back to the ChaseRoot once this enemy is free
        if (chaseRoot) {
            CallbackToChaseRoot();
        }
   }

    void DisableColliders()
    {
        for (int i = 0; i < colliders.Length; i++) {
            colliders[i].SetActive(false);
        }
        CancelInvoke("EnableColliders");
    }

    public void EnableColliders()
    {
        for (int i = 0; i < colliders.Length; i++) {
            colliders[i].SetActive(true);
        }
    }

    /// <summary>
    /// Each punch flies the obstacle along a two-point path, and PostJuggle runs when the tween
    /// ends; juggleBreak punches are needed before damage is applied.
    /// </summary>
    public void PunchJuggle()
    {
        // If a multi-juggle monster is already mid-flight, don't interrupt the punch
        if (punchJuggled) {
            return;
        }

        // If we're punch-juggling the enemy, it means we don't control it anymore
        if (chaseRoot) {
            CallbackToChaseRoot();
        }

        // Keep track of whether we need to drop coins or not
        generateCoins = true;

        bool finalJuggle = false;

        punchJuggle = true;
        punchJuggled = true;
        juggleCount += 1;

        // Check if this was the last juggle before breaking
        if (juggleCount >= juggleBreak) {
            finalJuggle = true;
        }
         
        // The punch trumps any movement the monster may be doing to walk onto the screen
        iTween.Stop(gameObject);

        // Raise the priority so it wrecks the obstacles it flies into
        if (!boss) {
            wreckingBallPriority = originalWreckingBallPriority * 2;
        }

        if (dazeJuggle) {
            breakStrength = 1;
        }

        // Pick a random spin direction
        spinVelocity = new Vector3(Random.Range(-10.0f, 10.0f), Random.Range(-10.0f, 10.0f), Random.Range(-10.0f, 10.0f));

        // Whether or not monsters fly high for a single juggle is a coin toss.
        // If it was high last time, it will fly low this time and vice-versa.
        float yAdjustment = 0;
        if (Random.Range(0, 100) < juggleHighOdds * 100 && punchJuggledHigh == false) {
            punchJuggledHigh = true;
            yAdjustment = juggleHighAmount;
        } else if (Random.Range(0, 100) >= juggleHighOdds * 100 && punchJuggledHigh == true) {
            punchJuggledHigh = false;
            yAdjustment = juggleHighAmount * -1;
        }

        // Make sure final punch enemies fly very high
        if (finalJuggle && hitPoints <= 0) {
            yAdjustment = juggleHighAmount * 3;
            if (GetComponent<SphereCollider>()) {
                GetComponent<SphereCollider>().radius *= 3;
            } else if (GetComponent<BoxCollider>()) {
                GetComponent<BoxCollider>().size *= 3;
            }
        }

        // How far forward the monster will fly
        float forwardDistance = juggleDistance;
        float animationLength = 0.5f;

        // With juggleDistance 6, a final punch travels 36 degrees around the ground, and 27 if hit
        // points remain on a non-boss.
        if (finalJuggle) {
            forwardDistance *= 6;
        }

        // Multi-hit enemies move more timidly between punches, but will still fly off
        if (hitPoints > 0 && !boss) {
            animationLength = 1;
            forwardDistance *= 0.75f;
        } 

        Transform rotationTransform = motherEarth;
        if (altRotationParent) {
            rotationTransform = altRotationParent;
        }

        // Store the monster's current position so we know where to fly them back to
        Vector3 monsterOriginalPosition = transform.position;

        // Ride the motherEarth to move the enemy forward...
        transform.RotateAround(rotationTransform.transform.position, Vector3.right, forwardDistance);

        // Where the monster will land
        Vector3 monsterRealPosition = transform.position + transform.up * yAdjustment;

        // Store the monster's angle so we can restore it later
        Vector3 monsterOriginalAngle = transform.eulerAngles;

        // ...and move them back
        transform.RotateAround(rotationTransform.transform.position, Vector3.right, forwardDistance * -1);

        // Make sure they also fly into the same lane they were in before.
        float newX = transform.position.x;
        // The first punch keeps the current lane; later punches pick a random x within plus or
        // minus Globals.xRange.
        if (juggleCount > 1) {
            // randomize position for subsequent punches, but try to keep it on-screen
            newX = Random.Range(randomOffset * -1, randomOffset);
        }

        monsterRealPosition = new Vector3(newX, monsterRealPosition.y, monsterRealPosition.z);

        Vector3 intermediatePosition = monsterOriginalPosition + Vector3.forward * 2 + Vector3.up * 0.5f;
        intermediatePosition = new Vector3(newX, intermediatePosition.y, intermediatePosition.z);
        
        Vector3[] punchPath = new Vector3[] { intermediatePosition, monsterRealPosition };
        iTween.MoveTo(gameObject, iTween.Hash("path", punchPath, "time", animationLength, "easetype", iTween.EaseType.easeOutQuad, "oncomplete", "PostJuggle"));
        iTween.RotateTo(gameObject, iTween.Hash("rotation", monsterOriginalAngle, "time", animationLength, "easetype", iTween.EaseType.easeOutQuad));

        if (breakAnimator) {
            breakAnimator.SetBool("Hit", true);
        }
    }

    void PostJuggle()
    {
        punchJuggled = false;

        // A punch at juggleBreak deals damage, and a later one breaks the enemy once hit points
        // reach zero, so a multi-hit enemy needs at least one punch after its health runs out.
        if (juggleCount >= juggleBreak) {
            // damage the enemy, then break if it's no longer needed around
            if (hitPoints <= 0) {
                Break();
            } else {
                hitPoints -= Mathf.CeilToInt(Globals.hitPointDamage);
            }
            
            // If we punch the boss himself, tell him he moved
            if (boss) {
                EventRouter.Publish(Globals.eventTypes.COMPLETEPUNCHJUGGLE, this);

            }
        }
    }

    /// <summary>
    /// Obstacle colliders sit on child objects, so the other obstacle is always found on the
    /// collider's parent.
    /// </summary>
    void OnTriggerEnter(Collider collider)
    {
        if (collider.CompareTag("Obstacle")) {
            if (!chaseRoot) {
                int otherPriority = collider.transform.parent.GetComponent<Obstacle>().wreckingBallPriority;
                // Priorities of 100 or more can never be wrecked; one-hit-kill and already juggled
                // obstacles are also spared.
                if (wreckingBallPriority >= otherPriority && otherPriority < 100 && !collider.transform.parent.GetComponent<Obstacle>().onehitkill && collider.transform.parent.GetComponent<Obstacle>().juggleCount == 0) {
                    collider.transform.parent.GetComponent<Obstacle>().generateCoins = true;
                    // An obstacle wrecked by another drops a single coin, whatever its own value.
                    collider.transform.parent.GetComponent<Obstacle>().coinValue = 1;

                    // blow up the smaller enemy
                    collider.transform.parent.GetComponent<Obstacle>().Break();
                }
            } else {

                // Prevent friend monsters from punching enemy minions if they're chasing the player
                if (!collider.transform.parent.GetComponent<Obstacle>().chaseRoot) {
                    if (collider.transform.parent.GetComponent<Obstacle>().noStompy 
                        && collider.transform.parent.GetComponent<Obstacle>().spikey == false
                        && collider.transform.parent.GetComponent<Obstacle>().onehitkill == false
                        && collider.transform.parent.GetComponent<Obstacle>().juggleCount == 0) {
                        collider.transform.parent.GetComponent<Obstacle>().Break();
                    } else {
                        ChaseJump();

                        // LAVABOULDERS SPECIAL
                        if (GetComponent<LavaboulderChase>() && !collider.transform.parent.GetComponent<Obstacle>().onehitkill) {
                            collider.transform.parent.GetComponent<Obstacle>().Break();
                        }
                    }
                } 
            }
        }
    }

    /// <summary>
    /// Cancelling the pending fall lets repeated hits lengthen the hop instead of cutting it short.
    /// </summary>
    void ChaseJump()
    {
        float time = 0.3f;
        CancelInvoke("ChaseFall");
        iTween.MoveTo(pivot, iTween.Hash("y", 0.35f, "time", time, "easetype", iTween.EaseType.easeOutExpo, "islocal", true));
        Invoke("ChaseFall", time);
    }

    void ChaseFall()
    {
        float time = 0.3f;
        iTween.MoveTo(pivot, iTween.Hash("y", 0.0f, "time", time, "easetype", iTween.EaseType.easeInSine, "islocal", true));
    }

    /// <summary>
    /// True on the punch just before juggleBreak is reached, meaning the next punch is the final
    /// one.
    /// </summary>
    public bool FinalHit() {
        if (juggleCount >= juggleBreak - 1) {
            return true;
        }

        return false;
    }

    public void Daze()
    {
        if (breakAnimator) {
            breakAnimator.SetBool("Dazed", true);
        }
        hitPoints -= 1;
        
        // Dazed enemies can be broken from any angle once their health is depleted
        if (hitPoints <= 0) {
            punchJuggle = true;
            dazeJuggle = false;
            breakStrength = 1;
        }

        // Starting knockback angle per second, reduced in LateUpdate until it reaches zero.
        knockbackAmount = 60;

        // Raise the priority so it wrecks the obstacles it is knocked into
        if (!boss) {
            wreckingBallPriority = originalWreckingBallPriority * 2;
        }

        // Pick a random lane offset for the knockback
        if (!chaseRoot) {
            dazeX = Random.Range(-1.2f, 1.2f);
            generateCoins = true;
        }
    }

    // The player cancelled the juggle, so send juggled monsters away and let the player pass through them.
    void PlayerCancelledJuggle(EventRouter.Event evt)
    {
        if (juggleCount > 0) {
            iTween.Stop(gameObject);
            punchJuggled = false;
            // Only an obstacle short of its breaking punch rises 3 units; the count is zeroed after.
            if (juggleCount < juggleBreak) {
                iTween.MoveBy(gameObject, iTween.Hash("y", 3, "easetype", iTween.EaseType.linear, "time", 0.5f));
            }
            juggleCount = 0;

            // Let the player jump through them on the way out
            DisableColliders();            
        }
    }

    /// <summary>
    /// Colliders stay off for one second so the boss cannot be hit again right away;
    /// DisableColliders would cancel this pending re-enable.
    /// </summary>
    public void CancelBossJuggle()
    {
        iTween.Stop(gameObject);
        punchJuggled = false;
        juggleCount = 0;
        pivot.transform.localRotation = Quaternion.identity;
        DisableColliders();
        Invoke("EnableColliders", 1);
    }

    void DeactivateAllEnemies(EventRouter.Event evt)
    {
        if(boss == false) {
            Break();
        }
    }

    void InstantDisable(EventRouter.Event evt)
    {
        // some monsters may have been in the middle of something
        if (transform.parent != null && obstacleRoot) {
            transform.parent = obstacleRoot.transform;
        }
        if (boss == false) {
            gameObject.SetActive(false);
        }
    }

    // Tell the chase root to assign a new monster to the player. 
    void CallbackToChaseRoot()
    {
        if (Globals.gameMode == Globals.gameModes.CHASE && chaseCallback == false) {
            chaseCallback = true;
            chaseRoot.GetComponent<ChasedFriend>().RemoveMobguy(gameObject);
        }
    }

    /// <summary>
    /// Stacks with each call; OnEnable restores priority and coin value but leaves the one-hit
    /// state to be reset separately.
    /// </summary>
    public void SetOneHitKill()
    {
        onehitkill = true;
        wreckingBallPriority *= 2;
        coinValue *= 3;
    }
}
