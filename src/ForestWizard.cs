/*
 * A Unity boss behaviour that hovers along an arc over the ground object, queues batches of
 * attacks drawn from a shuffled pool, and either throws projectiles or conjures ground hazards.
 * Handlers subscribed in Awake switch it between entry, hostile, chase, surprise and retreat
 * modes. LateUpdate runs everything each frame: the state field and attackPhase gate each step,
 * and the animator values cPull and cToss time the cast and the throw. Movement is indirect:
 * tweens write targetXPos and targetZDist through the UpdateXPos and MoveZDist callbacks, and
 * LateUpdate steers the transform toward those targets.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ForestWizard : MonoBehaviour 
{
	private enum states {FLYING, ATTACKING, HIT, JUGGLED, RESTORE, CONJURE, SMACKED}
	private states state;
	private enum attacks {BURRSLOW, BURRFAST, CHICKENSLOW, GROUNDATTACK}
	/// <summary>
	/// Queue of pending attacks, read from the front. The next entry starts only once state is back
	/// to FLYING, and the queue is cleared whenever the boss is hit.
	/// </summary>
	private List<attacks> attackList;
	

	public float maxHealth = 6f;
	public GameObject ground;
	public GameObject projectilePoint;
	public GameObject player;
	public GameObject pivot;
	public GameObject localGlowy;
	public GameObject bossMeter;
	public GameObject voice;
	public GameObject dumbDustParticle;
	public GameObject dumbStars;
	
	public GameObject[] projectiles;
	public GameObject[] groundcues;
	public GameObject[] burrs;
	public GameObject[] groundObstacles;
	
	public AudioClip pullClip;
	public AudioClip throwClip;
	public AudioClip castingClip;
	public AudioClip hitByProjectileClip;
	public AudioClip punchedClip;
	public AudioClip recoverClip;
	public AudioClip defeatedClip;

	public Animator animator;
	private GameObject activeProjectile;
	/// <summary>
	/// Step within the current attack. For throws: 0 start, 1 moving to the player, 2 projectile
	/// spawned, 3 bouncy throw waiting for ChangeStateToFlying. For conjuring: 0 pick a cue, 1
	/// waiting.
	/// </summary>
	private int attackPhase = 0;

	/// <summary>
	/// Round-robin index into burrs. It is wrapped back to 0 every LateUpdate once it reaches
	/// burrs.Length.
	/// </summary>
	private int burrIndex = 0;

	/// <summary>
	/// X that LateUpdate writes straight into the position each frame, unless the state is JUGGLED
	/// or RESTORE.
	/// </summary>
	private float targetXPos = 0f;

	/// <summary>
	/// Accumulates scaled time. Once it passes the threshold of 1, a new wander X is chosen.
	/// </summary>
	private float selectNewXPos = 0f;
	private float selectNewXPosThreshold = 1f;

	private float projectileCounter = 0f;
	/// <summary>
	/// Static, so it is shared by every instance; Start resets it to 1.
	/// </summary>
	private static float conjureTiming = 1f;
	private Quaternion projectileOrientation;

	/// <summary>
	/// Countdown to drawing the next attack batch. The pool is drawn only on the frame it crosses
	/// from positive to zero or below.
	/// </summary>
	private float queueDelay = 0f;

	private float health;
	private bool throwBouncyProjectile = false;

	/// <summary>
	/// Z that the arc movement converges toward. farZDist is the normal distance, closeZDist the
	/// distance after being struck, and appearZDist the value applied on enable.
	/// </summary>
	private float targetZDist = 2.5f;
	private float farZDist = 2.5f;
	private float closeZDist = 1f;
	private float appearZDist = -5f;

	private bool onTheChase = false;
	private float hurtFlashCounter = 0f;
	public Material bossMaterial;
	private Color hurtBlinkColor = Color.white;
	private float recoveryCounter = 0f;
	private float recoveryTiming = 3f;
	private float deactivateCounter = 0f;
	private bool dumb = false;
	private bool hostile = false;
	/// <summary>
	/// 1 on difficulty 0 and 1.25 otherwise. It speeds up timers, the animator and the move to the
	/// player's X.
	/// </summary>
	private float attackScalar = 1f;
	private bool canJuggle = false;
	private bool surpriseAttack = false;

	/// <summary>
	/// Bag of move ids 0 to 3, drawn without replacement and refilled only when empty, so each id
	/// comes up once per refill.
	/// </summary>
	private List<int> attackPool;
	private List<int> groundAttackPool;
	/// <summary>
	/// The last two ground cue indices and the last obstacle type, kept so that picks don't repeat.
	/// </summary>
	private int lastGroundAttack = -1;
	private int lastGroundAttack2 = -1;
	private int lastGroundAttackType = -1;
	private List<GameObject> groundAttackQueue;

	private Vector3 groundCueRootPos;
	private Vector3 originalPos;
	private Vector3 originalRot;

	void Awake()
	{
		EventRouter.Subscribe(Globals.eventTypes.PUNCHMOBILEBOSS, new EventRouter.Handler(PunchBack));
		EventRouter.Subscribe(Globals.eventTypes.RUNFROMMOBILEBOSS, new EventRouter.Handler(ChaseAfter));
		EventRouter.Subscribe(Globals.eventTypes.ESCAPEFROMMOBILEBOSS, new EventRouter.Handler(StopChasing));
		EventRouter.Subscribe(Globals.eventTypes.FRIENDATTACK, new EventRouter.Handler(HitByFriend));
		EventRouter.Subscribe(Globals.eventTypes.COMPLETEPUNCHJUGGLE, new EventRouter.Handler(RecoverFromCompletedJuggle));
		EventRouter.Subscribe(Globals.eventTypes.USEDUMBDUST, new EventRouter.Handler(SetDumb));
		EventRouter.Subscribe(Globals.eventTypes.RESET, new EventRouter.Handler(ResetMe));
		EventRouter.Subscribe(Globals.eventTypes.STARTMOBILEBOSSFIGHT, new EventRouter.Handler(StartBattle));
		EventRouter.Subscribe(Globals.eventTypes.SURPRISEBOSSAPPEAR, new EventRouter.Handler(SurpriseAttack));
		EventRouter.Subscribe(Globals.eventTypes.SURPRISEBOSSGOAWAY, new EventRouter.Handler(SurpriseAttackGoAway));


		groundCueRootPos = groundcues[0].transform.parent.localPosition;
		// The cue root is forced to (0,0,-1.5), and that forced value is what gets stored.
		// OnEnable restores this position, while ChaseAfter moves the root elsewhere.
		groundcues[0].transform.parent.localPosition = new Vector3(0, 0, -1.5f);
		groundCueRootPos = groundcues[0].transform.parent.localPosition;
		// Captured once so that each OnEnable starts from the same pose before the entry offset is
		// applied.
		originalPos = transform.position;
		originalRot = transform.eulerAngles;
		attackList = new List<attacks>();
		hurtBlinkColor = Color.white;
		attackPool = new List<int>();
	}


	void Start () 
	{	
		conjureTiming = 1f;
		projectileOrientation = projectiles[0].transform.rotation;
	}

	void OnEnable()
	{
		// Stops tweens and pending Invokes left from the previous activation, so callbacks such as
		// RestoreToNeutralState or AppearCinematic2 can't fire into the new run.
		iTween.Stop(gameObject);
		CancelInvoke();

		
		// Difficulty 0 or 1 gives 6 health; 2 and above gives 9.
		if(Globals.portalDifficulty < 2)
		{
			maxHealth = 6f;
		}
		else
		{
			maxHealth = 9f;
		}

		health = maxHealth;
		bossMeter.GetComponent<BossHealthMeter>().FillMeter(health);
		canJuggle = false;
		surpriseAttack = false;
		dumbStars.SetActive(false);


		groundcues[0].transform.parent.localPosition = groundCueRootPos;

		transform.position = originalPos;
		transform.eulerAngles = originalRot;


		targetZDist = appearZDist;
		targetXPos = 0;
		// Here targetZDist is used as a rotation angle in degrees about the ground, not as a Z
		// distance. AppearCinematic then swings the boss a further -75 degrees.
		transform.RotateAround(ground.transform.position, Vector3.right, targetZDist);

		state = states.FLYING;

		attackList.Clear();
		queueDelay = 0;
		attackPhase = 0;
		projectileCounter = 0;
		animator.SetInteger("Attack", 0);
		bossMaterial.color = Color.white;
		onTheChase = false;
		pivot.transform.localPosition = Vector3.zero;
		deactivateCounter = 0f;

		GetComponent<Obstacle>().juggleBreak = 1;

		dumb = false;

		if(Globals.portalDifficulty == 0)
		{
			attackScalar = 1f;
			animator.speed = 1f;
		}
		else
		{
			attackScalar = 1.25f;
			animator.speed = 1.25f;
		}

		AppearCinematic();
	}

	void LateUpdate () 
	{
		// Set by StopChasing (6 s) or SurpriseAttackGoAway (3 s). The object is disabled once the
		// countdown runs out.
		if(deactivateCounter > 0)
		{
			deactivateCounter -= Time.deltaTime;
			if(deactivateCounter <= 0)
			{
				DeactivateMe();
			}
		}


		//Hit Yellow Projectile
		if(animator.GetBool("HitByProjectile"))
		{
			// Struck sets this flag and it is cleared on the following LateUpdate, so the animator
			// sees it for about one frame.
			animator.SetBool("HitByProjectile", false);
		}

		//Hit from Yellow Projectile. Too slow causes yellow projectile to stick to boss and stuns him.
		//He doesn't take damage from this, but also doesn't attack for a while.
		if(animator.GetBool("Hit"))
		{
			// The punched voice plays only on the first hit of a juggle, so repeated hits don't
			// restart the clip.
			if(state != states.JUGGLED)
			{
				voice.audio.clip = punchedClip;
				voice.audio.Play();
			}
			state = states.JUGGLED;
			animator.SetBool("Hit", false);
			animator.Play("Hit");
			health -= Globals.hitPointDamage;
			// At zero health the boss enters SMACKED, is pulled toward z 0.5 at x 0, the juggle is
			// cancelled and the player is paused against it.
			if(health <= 0)
			{
				health = 0;
				state = states.SMACKED;

				targetZDist = 0.5f;
				targetXPos = 0f;

				GetComponent<Obstacle>().CancelBossJuggle();

				player.GetComponent<PlayerMove>().MobileBossPunchPause(gameObject);
				voice.audio.clip = defeatedClip;
				voice.audio.Play();
			}
			bossMeter.GetComponent<BossHealthMeter>().SetMeter(health);
			if(activeProjectile)
			{
				activeProjectile.GetComponent<Obstacle>().Break();
			}

			attackList.Clear();
			attackPhase = 0;

			recoveryCounter = 0f;

			//After getting hit, just go back to the state you were in so boss stays active. Set a timer so that boss
			//doesn't get stuck. When you can escape him, you can punch him more.
			CancelInvoke();
			// Without a prior Struck, a surviving boss is knocked to a random X and restored after
			// 0.5 s. After a Struck it stays JUGGLED until RecoverFromCompletedJuggle or the z
			// fallback below restores it.
			if(canJuggle == false && health > 0)
			{
				iTween.Stop(gameObject);
				HorizontalSmack();
				Invoke("RestoreToNeutralState", 0.5f);
			}
			if(health > 0)
			{
				// Fades the material's cross-fade value from 1 to 0 over 0.5 s through
				// TweenCrossFade.
				iTween.ValueTo(gameObject, iTween.Hash("from", 1, "to", 0, "time", 0.5f, "onupdate", "TweenCrossFade"));
			}
		}


		if(animator.GetInteger("Attack") == 3)
		{
			// Attack 3 is set when a ground attack starts and cleared on the next LateUpdate, so
			// it acts as a one-frame trigger.
			animator.SetInteger("Attack", 0);
		}
		if(animator.GetBool("Recover"))
		{
			animator.SetBool("Recover", false);
		}

		// This is a proportional steer: the arc rotation is proportional to the Z gap. For
		// example, with target 2.5, z 1.5 and a 1/60 s frame, it turns about 0.83 degrees, and
		// less as the gap closes. JUGGLED and RESTORE skip it so that their own tweens control the
		// transform.
		if(state != states.JUGGLED && state != states.RESTORE)
		{
			float zDif = targetZDist - transform.position.z;
			transform.RotateAround(ground.transform.position, Vector3.right, zDif * Time.deltaTime * 50f);

			transform.position = new Vector3(targetXPos, transform.position.y, transform.position.z);
		}

		// Arc movement above still runs while not hostile, so retreat and entry tweens keep moving
		// the boss.
		if(!hostile){return;}

		if(state == states.FLYING)
		{
			//Update X position

			selectNewXPos += Time.deltaTime * attackScalar * Globals.monsterMoveScalar;
			if(selectNewXPos > selectNewXPosThreshold)
			{
				selectNewXPos = 0;
				float newXPos = Random.Range(Globals.xRange * -1, Globals.xRange);
				// The target is pinned to the current X so the new tween starts from where the
				// boss actually is. The tween lasts attackScalar seconds.
				targetXPos = transform.position.x;
				iTween.ValueTo(gameObject, iTween.Hash("from", transform.position.x, "to", newXPos, "onupdate", "UpdateXPos", "easetype", iTween.EaseType.easeInOutSine, "time", attackScalar, "name", "move"));
			}	


			//Queue up an attack
			if(attackList.Count == 0 && queueDelay <= 0f)
			{
				// A new countdown of 1.5 to 2.5 starts only when nothing is queued and no
				// countdown is running.
				queueDelay = Random.Range(1.5f, 2.5f);
			}


			if(queueDelay > 0)
			{
				queueDelay -= Time.deltaTime * attackScalar  * Globals.monsterMoveScalar;
				if(queueDelay <= 0)
				{
					if(attackPool.Count == 0)
					{
						attackPool.Add(0);
						attackPool.Add(1);
						attackPool.Add(2);
						attackPool.Add(3);
					}

					// Random.Range(int,int) excludes the max, so every entry left in the pool
					// can be drawn.
					int newPoolSelector = Random.Range(0, attackPool.Count);
					int newAttackMove = attackPool[newPoolSelector];
					attackPool.RemoveAt(newPoolSelector);
					// There are four tables: not chasing on difficulty 0, not chasing on harder
					// difficulties, and the same two while chasing. Only the non-chasing tables
					// depend on health; for example, with maxHealth 6, health of 3 or less turns
					// move 0 into a multi-throw sequence.
					if(!onTheChase)
					{
						if(Globals.portalDifficulty == 0)
						{
							switch(newAttackMove)
							{
							case 0:
								if(health <= maxHealth * 0.5f)
								{
									attackList.Add(attacks.BURRSLOW);
									attackList.Add(attacks.BURRFAST);
									attackList.Add(attacks.CHICKENSLOW);
								}
								else
								{
									attackList.Add(attacks.CHICKENSLOW);
								}
								break;
							case 1:
								attackList.Add(attacks.GROUNDATTACK);
								break;
							case 2:
								attackList.Add(attacks.GROUNDATTACK);
								attackList.Add(attacks.GROUNDATTACK);
								break;
							case 3:
								attackList.Add(attacks.GROUNDATTACK);
								attackList.Add(attacks.CHICKENSLOW);
								break;
							}
						}
						else
						{
							switch(newAttackMove)
							{
							case 0:
								if(health <= maxHealth * 0.5f)
								{
									attackList.Add(attacks.BURRFAST);
									attackList.Add(attacks.BURRSLOW);
									attackList.Add(attacks.BURRFAST);
									attackList.Add(attacks.CHICKENSLOW);
								}
								else
								{
									attackList.Add(attacks.BURRFAST);
									attackList.Add(attacks.CHICKENSLOW);
								}
								break;
							case 1:
								attackList.Add(attacks.GROUNDATTACK);
								break;
							case 2:
								attackList.Add(attacks.GROUNDATTACK);
								attackList.Add(attacks.GROUNDATTACK);
								attackList.Add(attacks.GROUNDATTACK);
								break;
							case 3:
								attackList.Add(attacks.BURRSLOW);
								attackList.Add(attacks.GROUNDATTACK);
								attackList.Add(attacks.BURRFAST);
								break;
							}
						}
					}
					else
					if(Globals.portalDifficulty == 0)
					{
						switch(newAttackMove)
						{
						case 0:
							attackList.Add(attacks.BURRSLOW);
							attackList.Add(attacks.GROUNDATTACK);
							break;
						case 1:
							attackList.Add(attacks.GROUNDATTACK);
							attackList.Add(attacks.BURRSLOW);
							break;
						case 2:
							attackList.Add(attacks.GROUNDATTACK);
							break;
						case 3:
							attackList.Add(attacks.BURRFAST);
							break;
						}
					}
					else
					{
						switch(newAttackMove)
						{
						case 0:
							attackList.Add(attacks.BURRFAST);
							attackList.Add(attacks.GROUNDATTACK);
							attackList.Add(attacks.BURRFAST);
							break;
						case 1:
							attackList.Add(attacks.GROUNDATTACK);
							attackList.Add(attacks.GROUNDATTACK);
							attackList.Add(attacks.GROUNDATTACK);
							break;
						case 2:
							attackList.Add(attacks.GROUNDATTACK);
							attackList.Add(attacks.BURRFAST);
							attackList.Add(attacks.GROUNDATTACK);
							break;
						case 3:
							attackList.Add(attacks.BURRFAST);
							attackList.Add(attacks.BURRFAST);
							break;
						}
					}
				}
			}


			//Trigger attacks in the queue.
			if(attackList.Count > 0)
			{
				// While dumb, any non-empty queue is replaced by a single slow chicken throw, so
				// no other attack runs until OnEnable clears the flag.
				if(dumb)
				{
					attackList.Clear();
					attackList.Add(attacks.CHICKENSLOW);
				}

				// The first entry decides the new state. Burr throws use Attack 1 (slow) or 2
				// (fast) with the next burr. The chicken uses projectiles[0] with the bouncy path.
				// Ground attacks restart the glow by toggling it off and on.
				switch(attackList[0])
				{

				case attacks.BURRSLOW:
					state = states.ATTACKING;
					animator.SetInteger("Attack", 1);
					activeProjectile = burrs[burrIndex];
					burrIndex++;
					throwBouncyProjectile = false;

					break;
				case attacks.BURRFAST:
					state = states.ATTACKING;
					animator.SetInteger("Attack", 2);
					activeProjectile = burrs[burrIndex];
					burrIndex++;
					throwBouncyProjectile = false;
					break;
				case attacks.CHICKENSLOW:
					state = states.ATTACKING;
					animator.SetInteger("Attack", 1);
					activeProjectile = projectiles[0];
					throwBouncyProjectile = true;
					break;
				case attacks.GROUNDATTACK:
					state = states.CONJURE;
					animator.SetInteger("Attack", 3);
					localGlowy.SetActive(false);
					localGlowy.SetActive(true);
					localGlowy.particleSystem.Play();
					break;
				}
				
				projectileCounter = 0f;
				// Removing the entry here means the next one starts on the first frame the state
				// returns to FLYING.
				attackList.RemoveAt(0);
			}
		}

		if(burrIndex >= burrs.Length)
		{
			burrIndex = 0;
		}

		//Cast a killer thing
		if(state == states.ATTACKING)
		{
			//Move to align with existing player position
			if(attackPhase == 0)
			{
				// Runs once per throw: stops wandering and slides to the player's X over 0.5 s on
				// difficulty 0, or 0.4 s otherwise.
				attackPhase = 1;
				CancelMovement();
				float attackTime = 0.5f / attackScalar;
				MoveToPlayerX(attackTime);
			}

			//Cast after matching player's X pos.
			if(animator.GetFloat("cPull") >= 1 && attackPhase == 1)
			{
				// Once cPull reaches 1, the projectile is re-spawned at projectilePoint by
				// toggling it off and on, its tweens are stopped, and its rotation is reset to the
				// one captured in Start.
				attackPhase = 2;
				activeProjectile.SetActive(false);
				activeProjectile.transform.position = projectilePoint.transform.position;
				activeProjectile.SetActive(true);
				iTween.Stop(activeProjectile);
				activeProjectile.transform.rotation = projectileOrientation;
				animator.SetInteger("Attack", 0);
				if(throwBouncyProjectile)
				{
					EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.chickenCluck, transform.position, transform));
				}
				voice.audio.clip = pullClip;
				voice.audio.Play();
			}
			//Throw
			if(animator.GetFloat("cToss") >= 1 && attackPhase == 2)
			{
				activeProjectile.transform.parent = null;
				EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.fwThrowChicken, transform.position, transform));
				
				
				// A burr is tweened linearly in world space to z -3, y -1 and 0.4 left of the boss
				// over 0.75 s, and the boss returns to FLYING at once. A bouncy projectile is
				// handed to BossProjectile.Shoot, and phase 3 keeps this block idle until
				// ChangeStateToFlying runs 1 s later.
				if(!throwBouncyProjectile)
				{
					float xOff = transform.position.x - 0.4f;
					iTween.MoveTo(activeProjectile, iTween.Hash("z", -3, "y", -1, "x", xOff, "time", 0.75f, "easetype", iTween.EaseType.linear, "space", Space.World));
					state = states.FLYING;
					attackPhase = 0;
				}
				else
				{
					activeProjectile.GetComponent<BossProjectile>().Shoot(transform.position.x, 0.5f);
					Invoke("ChangeStateToFlying", 1f);
					attackPhase = 3;
					// Cleared so that a later hit does not Break a projectile that has already
					// been thrown.
					activeProjectile = null;
				}

				voice.audio.clip = throwClip;
				voice.audio.Play();
			}
		}
		else
		if(state == states.CONJURE)
		{
			projectileCounter += Time.deltaTime * attackScalar * Globals.monsterMoveScalar;

			//Pick a ground placement.
			if(attackPhase == 0)
			{
				attackPhase = 1;
				CancelMovement();

				// Picks a cue from 0 to 2 that differs from the last two picks. Once both history
				// slots hold different values only one cue passes: after 0 then 1 the pick must be
				// 2, so the cues cycle with period 3. This needs at least three cues.
				int newAttack = lastGroundAttack;
				while(newAttack == lastGroundAttack || newAttack == lastGroundAttack2)
				{
					newAttack = Random.Range(0, 3);
				}
				lastGroundAttack2 = lastGroundAttack;
				lastGroundAttack = newAttack;

				int newAttackType = lastGroundAttackType;
				// The obstacle type only has to differ from the previous one, so groundObstacles
				// needs at least two entries for this loop to finish.
				while(newAttackType == lastGroundAttackType)
				{
					newAttackType = Random.Range(0, groundObstacles.Length);
				}
				lastGroundAttackType = newAttackType;

				groundcues[newAttack].SetActive(true);

				groundcues[newAttack].GetComponent<GroundObstacleSpawner>().PrepareObstacle(groundObstacles[newAttackType], conjureTiming, true);


				EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.fwStartCasting, groundcues[newAttack].transform.position, null));
				voice.audio.clip = castingClip;
				voice.audio.Play();
			}

			// Leaves the conjure after 0.75 of conjureTiming in scaled time. For example, with
			// attackScalar 1.25 and monsterMoveScalar 1, that is 0.6 s.
			if(projectileCounter >= conjureTiming * 0.75f && attackPhase == 1)
			{
				attackPhase = 0;
				state = states.FLYING;
				localGlowy.particleSystem.Stop();


				// Despite the name, this holds the X of the cue that was just used.
				float heightTarget = groundcues[lastGroundAttack].transform.position.x;
				float newXPos = 0f;
				bool newPosSelected = true;
				// Rerolls until the new X is more than 0.5 away from the cue X, so the boss
				// doesn't hover over the hazard it just cued. The +5 on both sides cancels out,
				// so the test is |cueX - newX| > 0.5. This ends only if xRange is wide enough to
				// leave room outside that band.
				while(newPosSelected)
				{
					newXPos = Random.Range(Globals.xRange * -1, Globals.xRange);
					float distFromCue = Mathf.Abs((heightTarget + 5) - (newXPos + 5));
					if(distFromCue > 0.5f)
					{
						newPosSelected = false;
					}
				}
				
				iTween.ValueTo(gameObject, iTween.Hash("from", transform.position.x, "to", newXPos, "onupdate", "UpdateXPos", "easetype", iTween.EaseType.easeInOutSine, "time", 0.5f, "name", "move"));
			}
		}

		// Whenever Z drops below -5 outside RESTORE, the height is lifted to 5 and
		// RestoreToNeutralState tweens the boss back to y 0.7.
		if(transform.position.z < -5f && state != states.RESTORE)
		{
			transform.position = new Vector3(transform.position.x, 5f, transform.position.z);
			RestoreToNeutralState();
		}


		if(state == states.HIT)
		{
			// A struck boss that nothing else recovers restores itself after 3 s of unscaled time.
			recoveryCounter += Time.deltaTime;
			if(recoveryCounter >= recoveryTiming)
			{
				RestoreToNeutralState();
				recoveryCounter = 0f;
			}
		}
	}

	void ChangeStateToFlying()
	{
		// Invoked 1 s after a bouncy throw to end phase 3.
		attackPhase = 0;
		state = states.FLYING;
	}
	/// <summary>
	/// Puts the boss in RESTORE so LateUpdate stops steering it, then tweens it to (x, 0.7,
	/// targetZDist) over 0.75 s with RestoreFinish on completion. It is unparented from the ground
	/// for the duration.
	/// </summary>
	void RestoreToNeutralState()
	{
		GetComponent<Obstacle>().CancelBossJuggle();
		animator.SetInteger("Attack", 0);
		iTween.Stop(gameObject);
		state = states.RESTORE;
		targetXPos = transform.position.x;
		animator.SetBool("Recover", true);

		GetComponent<Obstacle>().juggleCount = 0;
		iTween.RotateTo(pivot, iTween.Hash("islocal", true, "rotation", Vector3.zero, "time", 0.75f));
		// When hostile, the target Z is farZDist, or 1.5 while chasing outside a surprise attack.
		// When not hostile, the current target Z is kept.
		if(hostile)
		{
			if(!onTheChase || surpriseAttack)
			{
				targetZDist = farZDist;
			}
			else
			{
				targetZDist = 1.5f;
			}
		}
		Vector3 reset = new Vector3(transform.position.x, 0.7f, targetZDist);
		iTween.MoveTo(gameObject, iTween.Hash("position", reset, "time", 0.75f, "easetype", iTween.EaseType.easeInOutSine, "oncomplete", "RestoreFinish"));
		iTween.RotateTo(gameObject, new Vector3(0, 180, 0), 1f);
		transform.parent = null;

		GetComponent<Obstacle>().juggleBreak = 1;
		canJuggle = false;
		localGlowy.particleSystem.Stop();
		voice.audio.clip = recoverClip;
		voice.audio.Play();
	}
	void RestoreFinish()
	{
		transform.parent = ground.transform;
		state = states.FLYING;

		// Setting the counter above the threshold forces a new wander X, and 0.01 makes the next
		// batch draw on the next hostile frame.
		selectNewXPos = selectNewXPosThreshold + 1f;
		queueDelay = 0.01f;
	}

	void UpdateXPos(float x)
	{
		// Lean is 50 times the per-frame X step. For example, a move from 1.00 to 1.02 gives 1.0,
		// and the sign follows the direction of movement.
		float diff = (targetXPos - x) * -50f;
		animator.SetFloat("Lean", diff);
		targetXPos = x;
	}
	void CancelMovement()
	{
		// Stops only the wander tween named "move", then pins the target to the current X so
		// LateUpdate doesn't snap the boss back.
		iTween.StopByName(gameObject, "move");
		targetXPos = transform.position.x;
	}

	void OnTriggerEnter(Collider collider)
	{
		if(collider.CompareTag("Obstacle"))
		{
			// Ignored while struck, juggled or restoring, and during surprise attacks. The
			// collider's parent must carry an Obstacle with a juggleCount above zero.
			if(state == states.FLYING || state == states.ATTACKING || state == states.CONJURE)
			{
				if(!surpriseAttack)
				{	
					int juggleCheck = (collider.transform.parent.GetComponent<Obstacle>().juggleCount) ;
					if(juggleCheck > 0)
					{
						Struck();
					}
				}
			}
		}
	}

	void Struck()
	{
		state = ForestWizard.states.HIT;
		CancelInvoke();
		animator.SetBool("HitByProjectile", true);
		// Pushes the Z target out to 2.5 times its value over 0.5 s, after which ReelIn pulls it
		// to closeZDist. For example: 2.5 to 6.25, then to 1.
		iTween.ValueTo(gameObject, iTween.Hash("from", targetZDist, "to", targetZDist * 2.5f, "time", 0.5f, "onupdate", "MoveZDist", "oncomplete", "ReelIn"));
		// Health of 1 or less is raised to 2, so a Struck never leaves the boss at 1 or below.
		if(health <= 1)
		{
			health = 2;
		}
		attackList.Clear();
		attackPhase = 0;
		recoveryCounter = 0f;

		GetComponent<Obstacle>().juggleBreak = 4;


		// With canJuggle set, the next Hit keeps the boss JUGGLED instead of smacking it sideways.
		canJuggle = true;
		
		voice.audio.clip = hitByProjectileClip;
		voice.audio.Play();
		localGlowy.particleSystem.Stop();
	}

	void MoveZDist(float f)
	{
		targetZDist = f;
	}
	void ReelIn()
	{
		// No time is given, so iTween's default duration applies.
		iTween.ValueTo(gameObject, iTween.Hash("from", targetZDist, "to", closeZDist, "onupdate", "MoveZDist"));
	}
	
	void MoveToPlayerX(float t)
	{
		float newXPos = player.transform.position.x;
		iTween.ValueTo(gameObject, iTween.Hash("from", transform.position.x, "to", newXPos, "onupdate", "UpdateXPos", "easetype", iTween.EaseType.easeInOutSine, "time", t, "name", "move"));
	}
	void PunchBack(EventRouter.Event evt)
	{
		// Retreats to z 14 over 3 s and stops attacks. Unlike the other retreats, it sets no
		// deactivation timer.
		iTween.ValueTo(gameObject, iTween.Hash("from", transform.position.z, "to", 14f, "onupdate", "MoveZDist", "time", 3f, "easetype", iTween.EaseType.easeOutSine));
		hostile = false;
	}
	void ChaseAfter(EventRouter.Event evt)
	{

		groundcues[0].transform.parent.localPosition = new Vector3(0, 0.1f, -0.1f);

		// Toggling the animator's object restarts the animator before the chase begins.
		animator.gameObject.SetActive(false);
		animator.gameObject.SetActive(true);
		pivot.transform.localPosition = new Vector3(0, 0.3f, 0f);
		bossMaterial.color = Color.white;
		health = maxHealth;
		onTheChase = true;
		hostile = true;
		// Because hostile and onTheChase are now set, the restore targets z 1.5.
		RestoreToNeutralState();
	}
	void StopChasing(EventRouter.Event evt)
	{
		hostile = false;
		// Retreats over 6 s, and the deactivation timer runs for the same 6 s.
		iTween.ValueTo(gameObject, iTween.Hash("from", targetZDist, "to", 14, "time", 6, "onupdate", "MoveZDist", "easetype", iTween.EaseType.easeOutSine));
		deactivateCounter = 6f;
	}
	void HitByFriend(EventRouter.Event evt)
	{
		if(activeProjectile)
		{
			activeProjectile.GetComponent<Obstacle>().Break();
		}

		projectileCounter = 0;
		animator.SetInteger("Attack", 0);

		// The first data item must be a boxed int; the unboxing cast throws for any other type.
		// Health is floored at 1 here, and Struck then raises it to 2.
		int dmg = (int)evt.Data[0];
		health -= dmg;
		if(health < 1)
		{
			health = 1f;
		}
		bossMeter.GetComponent<BossHealthMeter>().SetMeter(health);
		Struck();

	}
	void RecoverFromCompletedJuggle(EventRouter.Event evt)
	{
		// The delay is cancelled by CancelInvoke if another Hit or Struck arrives within the
		// second.
		Invoke("RestoreToNeutralState", 1f);
	}
	void SetDumb(EventRouter.Event evt)
	{
		// Stays set until the next OnEnable.
		dumb = true;

		// The dust particle is reparented onto the boss and restarted by toggling it off and on
		// before playing.
		dumbDustParticle.transform.parent = transform;
		dumbDustParticle.transform.localPosition = Vector3.zero;
		dumbDustParticle.SetActive(false);
		dumbDustParticle.SetActive(true);
		dumbDustParticle.particleSystem.Play();
		dumbStars.SetActive(true);

		EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.poke, transform.position, transform));
		EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.crabbitTransformWeak, transform.position, transform));
	}

	void ResetMe(EventRouter.Event evt)
	{
		// Disabling the object means the next activation runs the full OnEnable reset.
		gameObject.SetActive(false);
	}

	void DeactivateMe()
	{
		gameObject.SetActive(false);
	}

	/// <summary>
	/// Entry sequence: turn 180 degrees, swing -75 degrees around the ground, then after 2.5 s
	/// tween the Z target to 6, and after another 1 s turn back. Attacks wait for StartBattle.
	/// </summary>
	void AppearCinematic()
	{
		hostile = false;

		transform.Rotate(0, 180, 0);
		transform.RotateAround(ground.transform.position, Vector3.right, -75);
		Invoke("AppearCinematic2", 2.5f);
	}
	void AppearCinematic2()
	{
		iTween.ValueTo(gameObject, iTween.Hash("from", targetZDist, "to", 6, "time", 1, "onupdate", "MoveZDist", "easetype", iTween.EaseType.easeOutSine));
		
		Invoke("TurnAround", 1f);
	}

	void TurnAround()
	{
		transform.Rotate(0, 180, 0);
	}

	void StartBattle(EventRouter.Event evt)
	{
		// From here LateUpdate steers the boss back to farZDist along the arc.
		hostile = true;
		targetZDist = farZDist;
	}

	void TweenCrossFade(float f)
	{
		// Writes the fade value into the boss material's _CrossFadeAmount property.
		bossMaterial.SetFloat("_CrossFadeAmount", f);
	}


	void HorizontalSmack()
	{
		float newXPos = 0f;
		bool newPosSelected = true;
		// Rerolls until the new X is more than 0.5 from the boss's own current X, despite the
		// variable name. This ends only if xRange leaves room outside that band.
		while(newPosSelected)
		{
			newXPos = Random.Range(Globals.xRange * -1, Globals.xRange);
			float distFromPlayer = Mathf.Abs((transform.position.x + 5) - (newXPos + 5));
			if(distFromPlayer > 0.5f)
			{
				newPosSelected = false;
			}
		}
		// State is JUGGLED here, so LateUpdate doesn't override this move. Setting targetXPos
		// keeps the destination once steering resumes.
		iTween.MoveTo(gameObject, iTween.Hash("x", newXPos, "time", 0.5f));
		targetXPos = newXPos;
	}


	void SurpriseAttack(EventRouter.Event evt)
	{
		onTheChase = true;
		surpriseAttack = true;
		// A very high health and priority keep the boss in play for the whole surprise encounter.
		GetComponent<Obstacle>().wreckingBallPriority = 999;
		health = 999;

		// Cancels the normal entry. TurnAround is scheduled only by AppearCinematic2, so it is
		// dropped as well if AppearCinematic2 had not yet run.
		CancelInvoke("AppearCinematic2");
		transform.Rotate(0, 180, 0);
		// Combined with AppearCinematic's -75 degrees, this leaves the boss 75 degrees to the
		// other side of the ground.
		transform.RotateAround(ground.transform.position, Vector3.right, 75 * 2);

		targetZDist = 14f;

		iTween.ValueTo(gameObject, iTween.Hash("from", targetZDist, "to", farZDist, "time", 2, "onupdate", "MoveZDist", "easetype", iTween.EaseType.easeOutSine));
		// Attacks begin once the 2 s approach tween to farZDist has finished.
		Invoke("SurpriseAttack2", 2f);
	}
	void SurpriseAttack2()
	{
		hostile = true;
	}

	void SurpriseAttackGoAway(EventRouter.Event evt)
	{
		// Does nothing unless a surprise attack is running; otherwise it retreats over 3 s and
		// deactivates when that time is up.
		if(!surpriseAttack){return;}

		hostile = false;
		iTween.ValueTo(gameObject, iTween.Hash("from", targetZDist, "to", 14, "time", 3, "onupdate", "MoveZDist", "easetype", iTween.EaseType.easeOutSine));
		deactivateCounter = 3f;
	}
}
