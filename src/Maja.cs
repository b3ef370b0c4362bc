/*
 * Runs a mobile boss fight. On enable it resets health (6, or 9 on difficulty 2 and up), pose and
 * effects, then plays an appear cinematic; EventRouter events start the battle, the chase,
 * surprise visits, dumb dust, friend hits and resets. While hostile and flying, LateUpdate drifts
 * to random x positions, waits a random delay, then draws one of three attacks from a pool without
 * replacement: a sweeping lightning beam, thrown lightning balls, or calling the crabbit. Depth
 * along the curved ground follows targetZDist, which LateUpdate approaches by orbiting the ground
 * object, while named iTween tweens feed x and z targets. Juggled-obstacle hits knock it back,
 * animator hits cost health, and RestoreToNeutralState returns it to flying through RestoreFinish.
 */
using UnityEngine;
using System.Collections.Generic;
public class Maja : MonoBehaviour {

	/// <summary>
	/// FLYING is the only state that picks positions and attacks; JUGGLED and RESTORE suspend
	/// LateUpdate's steering; HIT recovers on its own after recoveryTiming seconds.
	/// </summary>
	enum states {FLYING, ATTACKING, HIT, JUGGLED, RESTORE, CONJURE, SMACKED};
	enum attacks {LIGHTNINGBEAM, LIGHTNINGBALLS, CALLCRABBIT};
	private states state;
	public GameObject ground;
	public GameObject player;
	public GameObject pivot; //for animating rotation
	public GameObject bossMeter;
	public GameObject leftHand;
	public GameObject rightHand;
	public GameObject crabbit;
	public GameObject lightningSound;
	public GameObject voice;
	public GameObject dumbDustParticle;
	public GameObject dumbStars;
	public GameObject[] attackObjectCues;
	public GameObject[] attackObjects; //attack animation objects (lightning ball or beam projectiles)
	public GameObject[] attackObjectColliders; //colliders on attack projectiles
	public GameObject[] lightningBalls;
	public Animator animator;
	public AudioClip laughClip;
	public AudioClip laughClip2;
	public AudioClip recoveredClip;
	public AudioClip callCrabbitClip;
	private GameObject activeProjectile;
	private int attackPhase = 0;
	private int burrIndex = 0;
	/// <summary>
	/// lightningBallIndex cycles through lightningBalls, and lightningBallsRemaining counts throws
	/// left in the current ball sequence.
	/// </summary>
	private int lightningBallIndex = 0;
	private int lightningBallsRemaining = 0;
	private float targetXPos;
	private float targetZPos;
	/// <summary>
	/// targetZDist is the depth LateUpdate steers toward; the other values are presets for it: 2.5
	/// for normal fighting, 1 after reeling in, -5 on enable, 4 while calling the crabbit.
	/// </summary>
	private float targetZDist = 2.5f;
	private float farZDist = 2.5f;
	private float closeZDist = 1.0f;
	private float appearZDist = -5.0f;
	private float reallyFarZDist = 4f;
	/// <summary>
	/// Accumulates scaled time; once it passes the threshold of 1, a new random x is chosen.
	/// </summary>
	private float selectNewXPos = 0f;
	private float selectNewXPosThreshold = 1f;
	private float projectileCounter = 0f;
	private float queueDelay = 0f;
	private float health;
	private float hurtFlashCounter = 0;
	/// <summary>
	/// 1 on difficulty 0, otherwise 1.25; it speeds up the drift and delay timers and shortens the
	/// ball conjure and throw times.
	/// </summary>
	private float attackScalar = 1f;
	private float recoveryCounter;
	private float recoveryTiming = 3f;
	private float zapStartPos;
	private float randomAttackSpeed;
	private float deactivateCounter = 0f;
	private Quaternion projectileOrientation;
	private int lastGroundAttack = -1;
	private int lastGroundAttackType = -1;
	private bool onTheChase;
	private bool dumb = false;
	private bool outOfRange = false;
	private bool hostile = false;
	private bool canJuggle = false;
	private bool surpriseAttack = false;
	/// <summary>
	/// Refilled with 0, 1 and 2 whenever empty, so each attack comes up once in every three draws.
	/// </summary>
	private List<int> attackPool; //0:Lightning beam, 1: Lightning balls, 2:segway 
	private List<int> groundAttackPool;
	private List<GameObject> groundAttackQueue;
	private static float conjureTiming;
	private Transform originalParent;
	private Vector3 originalPos;
	private Vector3 originalRot;
	private Vector3 groundCueRootPos;
	public Material bossMaterial;
	Color hurtBlinkColor = Color.white;
	/// <summary>
	/// Queue of attacks to start; LateUpdate starts and removes only the first entry per frame.
	/// </summary>
	List<attacks> attackList = new List<attacks>();
	public float maxHealth = 6f;

	void Awake () {
		EventRouter.Subscribe(Globals.eventTypes.PUNCHMOBILEBOSS, PunchBack);
		EventRouter.Subscribe(Globals.eventTypes.RUNFROMMOBILEBOSS, ChaseAfter);
		EventRouter.Subscribe(Globals.eventTypes.ESCAPEFROMMOBILEBOSS, StopChasing);
		EventRouter.Subscribe(Globals.eventTypes.FRIENDATTACK, HitByFriend);
		EventRouter.Subscribe(Globals.eventTypes.COMPLETEPUNCHJUGGLE, RecoverFromCompletedJuggle);
		EventRouter.Subscribe(Globals.eventTypes.USEDUMBDUST, SetDumb);
		EventRouter.Subscribe(Globals.eventTypes.RESET, ResetMe);
		EventRouter.Subscribe(Globals.eventTypes.DISABLEBOSSES, ResetMe);
		EventRouter.Subscribe(Globals.eventTypes.STARTMOBILEBOSSFIGHT, StartBattle);
		EventRouter.Subscribe(Globals.eventTypes.SURPRISEBOSSAPPEAR, SurpriseAttack);
		EventRouter.Subscribe(Globals.eventTypes.SURPRISEBOSSGOAWAY, SurpriseAttackGoAway);

		// The starting pose and parent are recorded once, so OnEnable can reset to them and
		// DeactivateMe can reparent.
		originalPos = transform.position;
		originalRot = transform.eulerAngles;
		originalParent = transform.parent;

		attackList = new List<attacks>();
		hurtBlinkColor = Color.white;
		attackPool = new List<int>();
	}
	
	// Use this for initialization
	void Start () {
		conjureTiming = .68f;
	
	}

	void OnEnable () { //on enable, play cinematic
		// Clears tweens and pending Invokes left over from an earlier activation, so old callbacks
		// such as ThrowLightningBall or AppearCinematic2 don't fire into the new fight.
		iTween.Stop(gameObject);
		CancelInvoke();

		crabbit.SetActive(true);

		if (Globals.portalDifficulty < 2)
			maxHealth = 6f;
		else
			maxHealth = 9f;

		health = maxHealth;
		bossMeter.GetComponent<BossHealthMeter>().FillMeter(health);
		canJuggle = false;
		surpriseAttack = false;
		dumbStars.SetActive(false);
		transform.position = originalPos;
		transform.eulerAngles = originalRot;
		// The angle passed to RotateAround is targetZDist used as degrees, so the boss starts
		// rolled 5 degrees about the ground, before AppearCinematic adds a further -75.
		targetZDist = appearZDist;
		targetXPos = 0f;
		transform.RotateAround(ground.transform.position, Vector3.right, targetZDist);
		state = states.FLYING;
		attackList.Clear();
		queueDelay = 0f;
		attackPhase = 0;
		projectileCounter = 0f;
		animator.SetInteger("Attack", 0);
		bossMaterial.color = Color.white;
		onTheChase = false;
		pivot.transform.localPosition = Vector3.zero; //put the pivot back where it started.

		deactivateCounter = 0f;
		GetComponent<Obstacle>().juggleBreak = 1;
		attackObjectCues[0].particleSystem.Stop();
		attackObjects[0].particleSystem.Stop();
		attackObjectColliders[0].SetActive(false);
		lightningSound.SetActive(false);
		dumb = false;

		outOfRange = false;

		// Difficulty 0 runs at normal speed; any other difficulty speeds both the animation and
		// the attackScalar-based timers by 25%.
		if (Globals.portalDifficulty == 0) {
			attackScalar = 1f;
			animator.speed = 1.0f;
		} else {
			attackScalar = 1.25f;
			animator.speed = 1.25f;
		}

		AppearCinematic();
	
	}

	void LateUpdate () {
		// Set to 6 by StopChasing or 3 by SurpriseAttackGoAway, matching the retreat tween, so the
		// boss deactivates as it finishes leaving.
		if (deactivateCounter > 0) {
			deactivateCounter -= Time.deltaTime;
			if (deactivateCounter <= 0) {
				DeactivateMe();
			}
		}

		// Struck sets this flag and it is cleared a frame later, so it acts as a one-shot trigger.
		if (animator.GetBool("HitByProjectile")) {
			animator.SetBool("HitByProjectile", false);
		}

		// Each animator hit removes Globals.hitPointDamage. At zero health the boss becomes
		// SMACKED, is pulled to z .5 at the center, its juggle is cancelled, and the player gets
		// the punch pause with this object.
		if (animator.GetBool("Hit")) {
			state = states.JUGGLED;
			animator.SetBool("Hit", false);
			animator.Play("Hit");
			health -= Globals.hitPointDamage;
			if (health <= 0) {
				health = 0;
				state = states.SMACKED;
				targetZDist = 0.5f;
				targetXPos = 0f;
				GetComponent<Obstacle>().CancelBossJuggle();
				player.GetComponent<PlayerMove>().MobileBossPunchPause(gameObject);
			}
			bossMeter.GetComponent<BossHealthMeter>().SetMeter(health);
			if (activeProjectile) {
				activeProjectile.GetComponent<Obstacle>().Break();
			}
			attackList.Clear();
			attackPhase = 0;
			recoveryCounter = 0f;
			CancelInvoke();
			// A hit that comes before Struck has made the boss juggleable knocks it sideways and
			// restores it after .5 s; once juggleable, it stays JUGGLED until a restore.
			if (!canJuggle && health > 0) {
				iTween.Stop(gameObject);
				HorizontalSmack();
				Invoke("RestoreToNeutralState", .5f);
			}
			if (health > 0) {
				// Tweens _CrossFadeAmount from 1 to 0 over .5 s through TweenCrossFade, so the
				// material blinks on each surviving hit.
				iTween.ValueTo(gameObject, iTween.Hash("from", 1, "to", 0, "time", .5f, "onupdate", "TweenCrossFade")); //blink on struck
			}
		}

		//automatically reset state of animator "attack" variable
		if (animator.GetInteger("Attack") > 0) {
			// Only positive values are cleared, so the -1 set when an attack ends stays until
			// another value is set.
			animator.SetInteger("Attack", 0);
		}

		if (animator.GetBool("Recover")) {
			animator.SetBool("Recover", false);
		}

		// Rotates around the ground in proportion to the remaining depth gap, so the boss eases
		// toward targetZDist. For example, a gap of 2 in a .02 s frame turns it 2 degrees. The x
		// position is then snapped to targetXPos, which the move tweens update.
		if (state != states.JUGGLED && state != states.RESTORE) {
			float difference = targetZDist - transform.position.z;
			transform.RotateAround(ground.transform.position, Vector3.right, difference * Time.deltaTime * 50f);
			transform.position = new Vector3(targetXPos, transform.position.y, transform.position.z);
		}

		if (!hostile) {
			// Everything below, including the HIT recovery timer and the off-ground fallback, runs
			// only while hostile.
			return;
		}

		if (state == states.FLYING) {
			// With both scalars at 1, a new x is picked about once per second, and the move to it
			// takes attackScalar seconds.
			selectNewXPos += Time.deltaTime * attackScalar * Globals.monsterMoveScalar;
			if (selectNewXPos > selectNewXPosThreshold) { //try a new xPos periodically
				selectNewXPos = 0f;
				float randomPos = Random.Range(Globals.xRange * -1, Globals.xRange);
				MoveToTargetX(attackScalar, randomPos);
			}

			if (attackList.Count == 0 && queueDelay <= 0) { //between attack sequences, there's a rando delay
				// A new 1.5 to 2.5 delay is drawn only when no attack is queued and no delay is
				// running.
				queueDelay = (Random.Range(1.5f, 2.5f));
			}
			if (queueDelay > 0) {
				queueDelay -= Time.deltaTime * attackScalar * Globals.monsterMoveScalar;
				if (queueDelay <= 0) { //when the delay ends, it's time to fire off an attack
					if (attackPool.Count == 0) { //when pool is empty
						attackPool.Add(0);
						attackPool.Add(1);
						attackPool.Add(2);
					} //now get a random attack from the pool and delete it
					// Draws without replacement; for example, from pool [0, 1, 2] an rr of 1
					// starts the ball attack and leaves [0, 2].
					int rr = Random.Range(0, attackPool.Count);
					int randomAttack = attackPool[rr];
					attackPool.RemoveAt(rr);
					// The chase and non-chase branches add the same attacks.
					if (!onTheChase) { //non-chase attacks
						switch (randomAttack) {
							case 0: //lightning beam attack sequence
								attackList.Add(attacks.LIGHTNINGBEAM);
								 break;

							case 1: //lightning ball sequence
								attackList.Add(attacks.LIGHTNINGBALLS);
								// The int upper bound is exclusive, so this gives 2 or 3 balls on
								// difficulty 0 and 4 or 5 otherwise.
								if (Globals.portalDifficulty == 0)
									lightningBallsRemaining = Random.Range(2, 4);
								else
									lightningBallsRemaining = Random.Range(4, 6);
								break;

							case 2: //segway attack sequence
								attackList.Add(attacks.CALLCRABBIT);
								break;

						} //end non-chase attacks switch
					} else {//chase attacks
						switch (randomAttack) {
							case 0: //lightning beam attack sequence
								attackList.Add(attacks.LIGHTNINGBEAM);
								break;
							case 1: //lightning ball sequence
								attackList.Add(attacks.LIGHTNINGBALLS);
								if (Globals.portalDifficulty == 0)
									lightningBallsRemaining = Random.Range(2, 4);
								else
									lightningBallsRemaining = Random.Range(4, 6);
								break;

							case 2: //segway attack sequence
								attackList.Add(attacks.CALLCRABBIT);
								break;

						} //end chase attacks switch
					}//end chase attacks
				}
			}

			if (attackList.Count > 0) {
				// When dumb, any drawn attack is swapped for calling the crabbit.
				if (dumb) {
					attackList.Clear();
					attackList.Add(attacks.CALLCRABBIT); //if dumb, spam segway
				}
				switch (attackList[0]) { //an unwavy attack syntax
					case attacks.LIGHTNINGBEAM:
						state = states.ATTACKING;
						animator.SetInteger("Attack", 1);
						// Toggling the cue off and on restarts it before playing its particles.
						attackObjectCues[0].SetActive(false);
						attackObjectCues[0].SetActive(true);
						attackObjectCues[0].particleSystem.Play();
						CancelMovement();
						// The beam starts at x -1.3 or 1.3. The boss reaches the start in half the
						// sweep time and fires .25 s later, then sweeps to the other side. For
						// example, a sweep time of 2.2 means moving for 1.1 s, firing at 1.35 s,
						// and stopping .5 s after the 2.2 s sweep ends.
						if (Random.Range(0, 2) == 0) {
							zapStartPos = -1.3f;
						} else {
							zapStartPos = 1.3f;
						}
						if (Globals.portalDifficulty == 0) {
							// Multiplying by attackScalar lengthens the sweep on higher
							// difficulties: 1 to 2 times 1.25 gives 1.25 to 2.5 s.
							randomAttackSpeed = Random.Range(2f, 2.5f) * attackScalar;
						} else {
							randomAttackSpeed = Random.Range(1.0f, 2f) * attackScalar;
						}
						float halfAttackSpeed = randomAttackSpeed * 0.5f;
						MoveToTargetX(halfAttackSpeed, zapStartPos);
						Invoke("FireBeamLightning", halfAttackSpeed + .25f); //delay before actually firing the attack
						voice.audio.clip = laughClip2;
						voice.audio.Play();
						break;

					case attacks.LIGHTNINGBALLS:
						state = states.ATTACKING;
						lightningBallIndex = 0;
						ConjureLightningBall();
						voice.audio.clip = laughClip;
						voice.audio.Play();

						break;

					case attacks.CALLCRABBIT:
						CallCrabbit();
						break;
				}
				projectileCounter = 0f;
				// The started attack leaves the queue at once; its ATTACKING or CONJURE state
				// keeps another attack from starting until it returns to FLYING.
				attackList.RemoveAt(0);
			}
		}

		// If the boss has orbited below z -5, it is lifted to y 5 and restored.
		if (transform.position.z < -5f && state != states.RESTORE) { //restore movement if off the ground
			transform.position = new Vector3(transform.position.x, 5f, transform.position.z);
			RestoreToNeutralState();
		}

		if (state == states.HIT) {
			recoveryCounter += Time.deltaTime;
			if (recoveryCounter >= recoveryTiming) {
				RestoreToNeutralState();
				recoveryCounter = 0f;
			}
		}

	}//--end update-----------------------

	void ChangeStateToFlying () {
		attackPhase = 0; //all attack sequences have ended, just a failsafe
		state = states.FLYING;
	}

	/// <summary>
	/// Cancels the juggle and stops this object's tweens. The RESTORE state stops LateUpdate's
	/// steering. The boss then tweens over .75 s to y .7 at the chosen depth, which is farZDist
	/// unless it is in a non-surprise chase (then 1.5). It is unparented for the world-space move,
	/// and RestoreFinish reparents it under the ground.
	/// </summary>
	void RestoreToNeutralState () {
		GetComponent<Obstacle>().CancelBossJuggle();
		iTween.Stop(gameObject);
		state = states.RESTORE;
		targetXPos = transform.position.x;
		animator.SetBool("Recover", true);
		GetComponent<Obstacle>().juggleCount = 0;

		iTween.RotateTo(pivot, iTween.Hash("islocal", true, "rotation", Vector3.zero, "time", .75f));
					
		if (hostile) {
			if (!onTheChase || surpriseAttack) {
				targetZDist = farZDist;
			} else {
				targetZDist = 1.5f;
			}
		}
		Vector3 restorePosition = new Vector3 (transform.position.x, .7f, targetZDist);
		iTween.MoveTo(gameObject, iTween.Hash("position", restorePosition, "time", .75f, "easetype",
														iTween.EaseType.easeInOutSine, "oncomplete", "RestoreFinish"));
		iTween.RotateTo(gameObject, new Vector3(0, 180, 0), 1f);
		transform.parent = null; //unparent this
		GetComponent<Obstacle>().juggleBreak = 1; //reset the juggle count
		canJuggle = false;
		
		crabbit.GetComponent<Crabbit>().RestoreFollow(); //because shield dumps juggle count

		attackObjectCues[0].particleSystem.Stop(); //failsafes
		attackObjects[0].particleSystem.Stop();
		attackObjectColliders[0].SetActive(false);
		lightningSound.SetActive(false);

		voice.audio.clip = recoveredClip;
		voice.audio.Play();
		
		for (int i = 0; i < lightningBalls.Length; i++) {
			lightningBalls[i].SetActive(false);
		}
    }

	/// <summary>
	/// Setting selectNewXPos past the threshold forces a fresh x on the next flying frame, and the
	/// .01 delay expires almost at once, drawing a new attack from the pool.
	/// </summary>
	void RestoreFinish () {
		transform.parent = ground.transform;
		state = states.FLYING;
		selectNewXPos = selectNewXPosThreshold + 1;
		queueDelay = .01f; // attack right away if there's an attack in the queue
	}

	/// <summary>
	/// The lean is 50 times the x step, signed by direction; moving .02 toward positive x in one
	/// update gives a lean of 1.
	/// </summary>
	void UpdateXPos(float x) {
		animator.SetFloat("Lean", (targetXPos - x) * -50f); // lean towards the movement xdir
		targetXPos = x;
	}

	/// <summary>
	/// Stops only tweens named move and freezes the x target where the boss is now.
	/// </summary>
	void CancelMovement() {
		iTween.StopByName(gameObject, "move");
		targetXPos = transform.position.x;
	}

	/// <summary>
	/// Only obstacles whose parent Obstacle has a juggle count above zero knock the boss back, only
	/// while it is flying, attacking or conjuring, and never during a surprise attack.
	/// </summary>
	void OnTriggerEnter(Collider collider) {
		if (collider.CompareTag("Obstacle")) {
			if (state == states.FLYING || state == states.ATTACKING || state == states.CONJURE) {
				if (!surpriseAttack) {
					int juggleCount = collider.transform.parent.GetComponent<Obstacle>().juggleCount;
					if (juggleCount > 0) {
						Struck();
					}
				}
			}
		}

	}

	/// <summary>
	/// Tweens the depth out to 2.5 times its current value over .5 s (2.5 becomes 6.25), then
	/// ReelIn pulls it to closeZDist. juggleBreak 4 and canJuggle make later animator hits keep it
	/// JUGGLED instead of using HorizontalSmack.
	/// </summary>
	public void Struck() {
		state = states.HIT;
		CancelInvoke(); //in case he's in the middle of framing/animating/recovering, just cancel any attack motions
		animator.SetBool("HitByProjectile", true);

		iTween.ValueTo(gameObject, iTween.Hash("from", targetZDist, "to", targetZDist * 2.5f, "time", .5f, "onupdate", "MoveZDist", "oncomplete", "ReelIn"));
		if (health <= 1) { //always get your butt knocked into the lair after the second punch
			health = 2;
		}

		attackList.Clear();
		attackPhase = 0;

		attackObjectCues[0].particleSystem.Stop(); //failsafes
		attackObjects[0].particleSystem.Stop();
		attackObjectColliders[0].SetActive(false);
		lightningSound.SetActive(false);
		recoveryCounter = 0f;
		GetComponent<Obstacle>().juggleBreak = 4;
		canJuggle = true;
		for (int i = 0; i < lightningBalls.Length; i++) {
			lightningBalls[i].SetActive(false);
		}
	}

	void MoveZDist(float f) {
		targetZDist = f;
	}

	void ReelIn() {
		// No time is given, so iTween's default duration applies.
		iTween.ValueTo(gameObject, iTween.Hash("from", targetZDist, "to", closeZDist, "onupdate", "MoveZDist"));
	}

	void MoveToPlayerX(float t) {
		float playerXPos = player.transform.position.x;
		// The tween is named move, so CancelMovement can stop it.
		iTween.ValueTo(gameObject, iTween.Hash("from", transform.position.x, "to", playerXPos, "onupdate", "UpdateXPos",
											   "easetype", iTween.EaseType.easeInOutSine, "time", t, "name", "move"));
	}

	/// <summary>
	/// Starts from the current x and replaces any running move tween.
	/// </summary>
	void MoveToTargetX(float t, float x) {
		CancelMovement();
		targetXPos = transform.position.x;
		iTween.ValueTo(gameObject, iTween.Hash("from", transform.position.x, "to", x, "onupdate", "UpdateXPos",
											   "easetype", iTween.EaseType.easeInOutSine, "time", t, "name", "move"));
	}

	void PunchBack (EventRouter.Event evt) {
		// Sends the boss to depth 15 over 3 s and stops its AI; unlike StopChasing, it sets no
		// deactivation.
		iTween.ValueTo(gameObject, iTween.Hash("from", transform.position.z, "to", 15, "onupdate", "MoveZDist", "time", 3f, "easetype", iTween.EaseType.easeOutSine));
		hostile = false;
	}

	void ChaseAfter (EventRouter.Event evt) {
		if (!gameObject.activeInHierarchy) {
			return;
		}

		// Toggling the animator object off and on resets its sprite and material.
		animator.gameObject.SetActive(false); //reset sprite/material
		animator.gameObject.SetActive(true);
		bossMaterial.color = Color.white;

		// Refills health and starts chasing; the restore that follows pulls the boss to depth 1.5.
		health = maxHealth;
		onTheChase = true;
		hostile = true;
		crabbit.GetComponent<Crabbit>().chasing = true;
		RestoreToNeutralState();
	}

	void StopChasing (EventRouter.Event evt) {
		hostile = false;
		CancelInvoke();
		// Retreats to depth 14 over 6 s; deactivateCounter ends at the same moment.
		iTween.ValueTo(gameObject, iTween.Hash("from", targetZDist, "to", 14, "time", 6, "onupdate", "MoveZDist", "easetype", iTween.EaseType.easeOutSine));
		deactivateCounter = 6;

		crabbit.GetComponent<Crabbit>().CancelTransformAttack();
	}

	void HitByFriend (EventRouter.Event evt) {
		if (!gameObject.activeInHierarchy) {
			return;
		}

		if (activeProjectile) {
			activeProjectile.GetComponent<Obstacle>().Break();
		}

		projectileCounter = 0f;
		animator.SetInteger("Attack", 0);
		// Data[0] must hold a boxed int. Damage is floored at 1, and Struck then raises anything
		// at or below 1 to 2. For example, health 3 with damage 5 ends at 2.
		int damage = (int)evt.Data[0];
		health -= damage;
		if (health < 1f) {
			health = 1f;
		}
		bossMeter.GetComponent<BossHealthMeter>().SetMeter(health);
		Struck();
	}

	void RecoverFromCompletedJuggle (EventRouter.Event evt) {
		if (!gameObject.activeInHierarchy) {
			return;
		}
		// Any CancelInvoke from a later hit or strike drops this pending restore.
		Invoke("RestoreToNeutralState", 1f); //make him skyward
	}

	void SetDumb (EventRouter.Event evt) {
		dumb = true; //neither Crabbit nor the boss will yap
		crabbit.GetComponent<Crabbit>().dumb = true;
		// Attaches the dust to the boss and toggles it to restart the effect.
		dumbDustParticle.transform.parent = transform;
		dumbDustParticle.transform.localPosition = Vector3.zero;
		dumbDustParticle.SetActive(false);
		dumbDustParticle.SetActive(true);
		dumbDustParticle.particleSystem.Play();
		dumbStars.SetActive(true);

		EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.poke, transform.position, transform));
		EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.crabbitTransformWeak, transform.position, transform));
	}

	/// <summary>
	/// The beam collider is active only during the sweep from zapStartPos to the mirrored x.
	/// </summary>
	void FireBeamLightning() {
		attackObjects[0].SetActive(false);
		attackObjects[0].SetActive(true);
		attackObjects[0].particleSystem.Play();
		attackObjectColliders[0].SetActive(true);
		MoveToTargetX(randomAttackSpeed, zapStartPos * -1f);
		lightningSound.SetActive(true);
		Invoke("StopFireBeamLightning", randomAttackSpeed + .5f);
	}

	void StopFireBeamLightning() {
		animator.SetInteger("Attack", -1);
		attackObjectCues[0].particleSystem.Stop();
		attackObjects[0].particleSystem.Stop();
		attackObjectColliders[0].SetActive(false);
		state = states.FLYING;
		lightningSound.SetActive(false);
	}

	void ConjureLightningBall() {
		animator.SetInteger("Attack", 2);
		GameObject lightningBall = lightningBalls[lightningBallIndex];
		Transform hand = rightHand.transform;
		// Even indices use the right hand and odd indices the left, so balls alternate hands.
		if (lightningBallIndex % 2 == 1) {
			hand = leftHand.transform;
		}
		lightningBall.transform.parent = hand;
		lightningBall.transform.localPosition = Vector3.zero;
		lightningBall.SetActive(true);
		// The throw waits .68 s on difficulty 0 and .544 s otherwise.
		Invoke("ThrowLightningBall", conjureTiming/attackScalar);

		EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.majaShot, lightningBall.transform.position, lightningBall.transform));
	}

	void ThrowLightningBall() {
		GameObject lightningBall = lightningBalls[lightningBallIndex];
		lightningBall.transform.parent = null;
		
		Vector3[] targetPositions = new Vector3[3];
		// The path goes through the player's x at depth 1.3 and a random height, then the player's
		// chest, then 1.5 past them, over .75/attackScalar seconds.
		targetPositions[0] = new Vector3(player.transform.position.x, Random.Range(.3f, 1f), 1.3f);
		targetPositions[1] = player.transform.position + Vector3.up * .35f;
		targetPositions[2] = player.transform.position + Vector3.up * .35f + Vector3.forward * -1.5f; //throw it PAAAST him!
		
		iTween.MoveTo(lightningBall, iTween.Hash("path", targetPositions, "time", .75f/attackScalar, "easetype", iTween.EaseType.linear, "oncomplete", "Deactivate"));
		lightningBallIndex++;
		// The index wraps, so more balls than the array holds reuse earlier ones.
		if (lightningBallIndex >= lightningBalls.Length) {
			lightningBallIndex = 0;
		}
		lightningBallsRemaining--;
		// The next ball is conjured .1 s after each throw; after the last one, the attack ends 1 s
		// later.
		if (lightningBallsRemaining <= 0) {
			Invoke("StopThrowingBalls", 1f);
		} else {
			float delay = .1f;
			Invoke("ConjureLightningBall", delay);
		}
	}

	void StopThrowingBalls() {
		animator.SetInteger("Attack", -1);
		state = states.FLYING;
	}

	void CallCrabbit() {

		animator.SetInteger("Attack", 3);
		// Backs off to depth 4 and stays in CONJURE until StopCallingCrabbit restores it.
		targetZDist = reallyFarZDist;
		outOfRange = true;

		crabbit.GetComponent<Crabbit>().TransformToBuff();
		state = states.CONJURE;
		voice.audio.clip = callCrabbitClip;
		voice.audio.Play();
	}

	public void StopCallingCrabbit (){
		RestoreToNeutralState();
	}

	void ResetMe (EventRouter.Event evt) {
		DeactivateMe();
	}

	/// <summary>
	/// Deactivates the original parent, which also disables this boss; reactivating it runs
	/// OnEnable's full reset.
	/// </summary>
	void DeactivateMe () {
		transform.parent = originalParent;
		transform.parent.gameObject.SetActive(false);
	}

	/// <summary>
	/// Faces away and rolls 75 degrees around the ground. After 2.5 s AppearCinematic2 tweens the
	/// depth to 6, and 1 s later TurnAround faces forward and shows the crabbit. Attacks wait for
	/// StartBattle.
	/// </summary>
	void AppearCinematic () {
		hostile = false;
		crabbit.SetActive(false);
		transform.Rotate(0f, 180f, 0f);
		transform.RotateAround(ground.transform.position, Vector3.right, -75f); //roll him under
		Invoke("AppearCinematic2", 2.5f);
	}

	void AppearCinematic2 () { //then he comes rolling down
		iTween.ValueTo(gameObject, iTween.Hash("from", targetZDist, "to", 6, "time", 1, "onupdate", "MoveZDist", "easetype", iTween.EaseType.easeOutSine));
		Invoke("TurnAround", 1f);
	}

	void TurnAround () {
		transform.Rotate(0f, 180f, 0f);
		crabbit.SetActive(true);
	}

	void StartBattle(EventRouter.Event evt) {
		// Turns on the AI and pulls the boss to the normal fighting depth.
		hostile = true;
		targetZDist = farZDist;
	}

	void TweenCrossFade(float f) {
		bossMaterial.SetFloat("_CrossFadeAmount", f);
	}

	void HorizontalSmack () {
		float randomX = 0f;
		bool diffX = true;
		// Draws until the new x is more than .5 from the current x; the +5 on both sides cancels.
		// The loop only ends once such an x is drawn, so the x range must hold one.
		while (diffX) {
			randomX = Random.Range(Globals.xRange * -1f, Globals.xRange);
			float difference = Mathf.Abs((transform.position.x) + 5f - (randomX + 5f));
			if (difference > .5f) {
				diffX = false;
			}
		}
		iTween.MoveTo(gameObject, iTween.Hash("x", randomX, "time", .5f));
		targetXPos = randomX;
	}

	void SurpriseAttack(EventRouter.Event evt) {
		onTheChase = true;
		surpriseAttack = true;
		// With health 999, a high wrecking-ball priority and strikes ignored in OnTriggerEnter,
		// the boss is effectively unbeatable during a surprise visit.
		GetComponent<Obstacle>().wreckingBallPriority = 999;
		health = 999;
		CancelInvoke("AppearCinematic2");
		transform.Rotate(0f, 180f, 0f);
		// The pending cinematic step is cancelled, and the boss orbits in from depth 14 to 2.5
		// over 2 s; SurpriseAttack2 turns hostile at the same moment.
		transform.RotateAround(ground.transform.position, Vector3.right, 150f); 
		targetZDist = 14;
		iTween.ValueTo(gameObject, iTween.Hash("from", targetZDist, "to", farZDist, "time", 2, "onupdate", "MoveZDist", "easetype", iTween.EaseType.easeOutSine));
		Invoke("SurpriseAttack2", 2f);
		crabbit.SetActive(true);
	}

	void SurpriseAttack2() {
		hostile = true;
	}

	void SurpriseAttackGoAway (EventRouter.Event evt) {
		// Acts only during a surprise visit; the boss retreats to depth 14 over 3 s and
		// deactivates when deactivateCounter runs out.
		if (!surpriseAttack) {
			return;
		}
		hostile = false;
		iTween.ValueTo(gameObject, iTween.Hash("from", targetZDist, "to", 14, "time", 3, "onupdate", "MoveZDist", "easetype", iTween.EaseType.easeOutSine));
		deactivateCounter = 3;

		crabbit.GetComponent<Crabbit>().CancelTransformAttack();
	}
}
