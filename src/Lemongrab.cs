/*
 * Runs a boss that orbits a ground object: each LateUpdate rotates it about the ground's x axis
 * toward targetZDist and snaps its x to targetXPos, while iTween value tweens move those two
 * targets. EventRouter handlers switch it between the entrance cinematic, the battle, the chase,
 * the surprise appearance and the retreat. While hostile and RUNNING it wanders, draws an attack
 * from a shuffle pool and runs it as a chain of Invoke-timed steps; each chain ends by setting
 * RUNNING again. Hits read from the animator cost health, and tiredness or friend hits open a
 * juggle window that RestoreToNeutralState closes.
 */
using UnityEngine;
using System.Collections.Generic;

public class Lemongrab : MonoBehaviour {
	
	
	private int lastGroundAttack = -1;
	private int lastGroundAttackType = -1;	
	
	
	
	public GameObject ground;
	public GameObject player;
	public GameObject pivot;
	public GameObject localGlowy;
	public GameObject bossMeter;
	public GameObject soundSword;
	public GameObject squirtParticle;
	public GameObject shoutParticle;
	public GameObject lemonPeopleSpawnpoint;
	public GameObject voice;
	public GameObject dumbDustParticle;
	public GameObject dumbStars;
	public GameObject[] groundcues;
	public GameObject[] squirtObstacles;
	public GameObject[] lemonMob;
	
	public Animator animator;
	
	public AudioClip hitClip;	
	public AudioClip fastSwordClip;
	public AudioClip chargingSquirtClip;
	public AudioClip squirtClip;
	public AudioClip tiredClip;
	public AudioClip recoverClip;
	public AudioClip defeatedClip;
	public AudioClip minionClip;
	public AudioClip[] usingSwordClips;
	
	
	
	public float maxHealth;
	
	
	
	/// <summary>
	/// targetZDist is the world z the orbit step steers toward. OnEnable also uses appearZDist as
	/// the degrees of the first RotateAround. closeZDist is where ReelIn ends.
	/// </summary>
	private float targetZDist = 2.5f;
	private float farZDist = 2.5f;
	private float closeZDist = 1f;
	private float appearZDist = -5f;
	
	
	private int burrIndex;
	
	/// <summary>
	/// Extra sword swings after the first: SwordAttackFinish decrements it and calls SwordAttack
	/// again while it is above zero, so 2 gives three swings.
	/// </summary>
	private int comboAttackCount = 0;
	/// <summary>
	/// Counts attacks dequeued while not chasing. With a threshold of 4, attacks one to four run
	/// and the fifth is replaced by GetTired.
	/// </summary>
	private int tiredCount = 0;
	private int tiredThreshold = 4;
	private int swordClipIndex = 0;
	private float targetXPos;
	/// <summary>
	/// Accumulates scaled time. Once it passes selectNewXPosThreshold, LateUpdate picks a new
	/// random x.
	/// </summary>
	private float selectNewXPos;
	private float selectNewXPosThreshold = 1f;
	/// <summary>
	/// Countdown before the next attack is queued. A value above zero also stops a new delay from
	/// being drawn.
	/// </summary>
	private float queueDelay;
	
	/// <summary>
	/// Speed factor for difficulty: it multiplies the animator speed and the countdowns and divides
	/// the attack delays.
	/// </summary>
	private float attackScalar = 1f;
	private float recoveryTiming = 3f;
	
	private float health;
	private float hurtFlashCounter;
	private float recoveryCounter;
	
	private float swordAttackTime;
	private float mobCount;
	
	private float deactivateCounter;
	
	private static float conjureTiming;
	private Quaternion projectileOrientation;
	
	private bool onTheChase;
	private bool turnedAround;
	private bool dumb;
	private bool hostile;
	private bool shotSoundSword;
	private bool canJuggle;
	private bool surpriseAttack;
	
	
	private enum attacks { SOUNDSWORD, CALLENEMIES, SQUIRT };
	
	/// <summary>
	/// Shuffle bag of the indices 0 to 2, refilled when empty, so each index is drawn once per
	/// three draws.
	/// </summary>
	private List<int> attackPool;
	
	private List<attacks> attackList;
	private List<int> groundAttackPool;
	
	private List<GameObject> lemonMobList;
	
	
	private Vector3 groundCueRootPos;
	private Vector3 originalPos;
	private Vector3 originalRot;
	
	public Material bossMaterial;
	private Color hurtBlinkColor;
	
	private enum states { ATTACKING, TIRED, JUGGLED, RESTORE, SMACKED, RUNNING };
	private states state;
	
	/// <summary>
	/// Handlers are subscribed here rather than in OnEnable, so they stay registered while the
	/// object is inactive.
	/// </summary>
	void Awake () {
		EventRouter.Subscribe(Globals.eventTypes.PUNCHMOBILEBOSS, PunchBack);
		EventRouter.Subscribe(Globals.eventTypes.RUNFROMMOBILEBOSS, ChaseAfter);
		EventRouter.Subscribe(Globals.eventTypes.ESCAPEFROMMOBILEBOSS, StopChasing);
		EventRouter.Subscribe(Globals.eventTypes.FRIENDATTACK, HitByFriend);
		EventRouter.Subscribe(Globals.eventTypes.COMPLETEPUNCHJUGGLE, RecoverFromCompletedJuggle);
		EventRouter.Subscribe(Globals.eventTypes.USEDUMBDUST, SetDumb);
		EventRouter.Subscribe(Globals.eventTypes.RESET, ResetMe);
		EventRouter.Subscribe(Globals.eventTypes.STARTMOBILEBOSSFIGHT, StartBattle);
		EventRouter.Subscribe(Globals.eventTypes.SURPRISEBOSSAPPEAR, SurpriseAttack);
		EventRouter.Subscribe(Globals.eventTypes.SURPRISEBOSSGOAWAY, SurpriseAttackGoAway);
		
		groundcues[0].transform.parent.localPosition = new Vector3 (0f, 0.1f, -0.1f);
		// Remembered so that OnEnable can put the ground cues back after a fight.
		groundCueRootPos = groundcues[0].transform.parent.localPosition;
	
		// The starting transform that OnEnable restores before each entrance.
		originalPos = transform.position;
		originalRot = transform.eulerAngles;
		
		attackList = new List<attacks>();
		lemonMobList = new List<GameObject>();
		
		hurtBlinkColor = Color.white;
	
		attackPool = new List<int>();
		
		voice.audio.volume = Globals.sfxVolume;
		// With voices disabled the voice source is muted, but clips are still assigned and played.
		if (!Globals.playVoices) {
			voice.audio.volume = 0f;
		}
	}
	
	void Start () {
		conjureTiming = 1f;
	}
	
	/// <summary>
	/// Resets the whole fight. Tweens and pending Invokes are stopped first, so steps left over
	/// from a previous activation cannot fire.
	/// </summary>
	void OnEnable () {
		iTween.Stop(gameObject);
		CancelInvoke();
		
		// Difficulty 0 and 1 give 6 health. Higher difficulties give 9.
		if (Globals.portalDifficulty < 2) {
			maxHealth = 6f;
		}
		else {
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
		targetXPos = 0f;
		
		// Puts the boss at its entrance spot on the orbit before AppearCinematic moves it again.
		transform.RotateAround(ground.transform.position, Vector3.right, targetZDist);
		
		
		// The state is RUNNING, but hostile stays false until StartBattle or SurpriseAttack2, so
		// LateUpdate only moves the boss.
		state = states.RUNNING;
		
		attackList.Clear();
		
		
		queueDelay = 0f;
		
	
		animator.SetInteger("Attack", 0);
		
		bossMaterial.color = Color.white;
		
		onTheChase = false;
		tiredCount = 0;
		
		deactivateCounter = 0f;
		
		GetComponent<Obstacle>().juggleBreak = 1;
		
		
		// Difficulty 0 tires after three attacks at normal speed. Other difficulties tire after
		// four at 1.25 speed.
		if (Globals.portalDifficulty == 0) {
			tiredThreshold = 3;
		}
		else {
			tiredThreshold = 4;
		}
		
		dumb = false;
		if (Globals.portalDifficulty == 0) {
			attackScalar = 1f;
			animator.speed = 1f;
		}
		else {
			attackScalar = 1.25f;
			animator.speed = 1.25f;
		}
		
		swordClipIndex = Random.Range (0, usingSwordClips.Length);
		
		
		AppearCinematic();
	}
	
	void LateUpdate () {
		
		
		
		// The timer is set by StopChasing and SurpriseAttackGoAway, so the retreat tween plays out
		// before the object is disabled.
		if (deactivateCounter > 0f) {
			deactivateCounter -= Time.deltaTime;
			if (deactivateCounter <= 0f) {
				DeactivateMe();
			}
		}
		
		// These animator flags act as one-frame triggers and are cleared here after being seen.
		if (animator.GetBool("HitByProjectile")) {
			animator.SetBool("HitByProjectile", false);
		}
		
		// The first hit of a juggle plays the hit voice, and each hit costs
		// Globals.hitPointDamage. At zero health the boss is SMACKED and pulled to z 0.5, and the
		// player gets the boss punch pause.
		if (animator.GetBool("Hit")) {
			if (state != states.JUGGLED) {
				voice.audio.clip = hitClip;
				voice.audio.Play();
			}
			
			state = states.JUGGLED;
			animator.SetBool("Hit", false);
			animator.Play("Hit");
			health -= Globals.hitPointDamage;
			
			if (health <= 0f) {
				health = 0f;
				state = states.SMACKED;
				targetZDist = 0.5f;
				targetXPos = 0f;
				GetComponent<Obstacle>().CancelBossJuggle();
				player.GetComponent<PlayerMove>().MobileBossPunchPause(gameObject);
				
				voice.audio.clip = defeatedClip;
				voice.audio.Play();
			}
			
			bossMeter.GetComponent<BossHealthMeter>().SetMeter(health);
			
			// CancelStuff runs CancelInvoke, so it must come before the delayed restore below or
			// that Invoke would be cancelled too.
			CancelStuff();
			// Outside a juggle window a hit knocks the boss sideways and restores it after 0.5 s.
			// During a window it stays JUGGLED.
			if (!canJuggle && health > 0f) {
				iTween.Stop(gameObject);
				
				
				
				HorizontalSmack ();
				
				Invoke("RestoreToNeutralState", 0.5f);
			}
			
			if (health > 0f) {
				// Fades the material's _CrossFadeAmount from 1 to 0 over 0.5 s as the hurt flash.
				iTween.ValueTo (gameObject, iTween.Hash ("from", 1, "to", 0, "time", 0.5f, "onupdate", "TweenCrossFade"));
			}
			
		}
		
		if (animator.GetInteger("Attack") == 3) {
			animator.SetInteger("Attack", 0);
		}
		
		if (animator.GetBool("Recover")) {
			animator.SetBool("Recover", false);
		}
		
		
		// Proportional steering: the rotation is the z error times deltaTime times 50 degrees. For
		// example, an error of 1 at 60 fps turns it about 0.83 degrees that frame. This is skipped
		// while JUGGLED or RESTORE so other movement owns the transform.
		if (state != states.JUGGLED && state != states.RESTORE) {
			float offset = targetZDist - transform.position.z;
			transform.RotateAround(ground.transform.position, Vector3.right, offset * Time.deltaTime * 50f);
			transform.position = new Vector3(targetXPos, transform.position.y, transform.position.z);
		}
		
		
		
		
		// Returning here also skips the z fallback and the tired recovery below.
		if (!hostile) {
			return;
		}
		
		if (state == states.RUNNING) {
			selectNewXPos += Time.deltaTime * attackScalar * Globals.monsterMoveScalar;
			if (selectNewXPos > selectNewXPosThreshold) {
				selectNewXPos = 0f;
				float destination = Random.Range(Globals.xRange * -1, Globals.xRange);
				// targetXPos starts at the current x, so the first Lean in UpdateXPos measures
				// from where the boss is. The tween is named "move" so that CancelMovement can
				// stop it.
				targetXPos = transform.position.x;
				
				
				iTween.ValueTo(gameObject, iTween.Hash("from", transform.position.x, "to", destination, "onupdate", "UpdateXPos", "easetype", iTween.EaseType.easeInOutSine, "time", attackScalar, "name", "move"));
			}
			
			if (attackList.Count == 0 && queueDelay <= 0f) {	
				// Dumb while chasing waits 4 to 6 s instead of 1.5 to 2.5 s.
				queueDelay = Random.Range (1.5f, 2.5f);
				
				if (dumb && onTheChase) {
					queueDelay = Random.Range (4f, 6f);
				}
				
			}
			if (queueDelay > 0f) {
				queueDelay -= Time.deltaTime * attackScalar * Globals.monsterMoveScalar;
				
				
				if (queueDelay <= 0f) {
					if (attackPool.Count == 0) {
						attackPool.Add (0);
						attackPool.Add (1);
						attackPool.Add (2);
					}
					
					// Random.Range on ints excludes the upper bound, so this draws from every
					// entry left in the pool.
					int r = Random.Range (0, attackPool.Count);
					int count = attackPool[r];
					attackPool.RemoveAt(r);
				
				
					// Index 0 is always the sword. When chasing, the indices for squirt and
					// calling minions are swapped. Difficulty sets the combo length, the blade
					// time and the mob size; for example, chasing on a harder difficulty gives
					// three swings of 0.75 s each.
					if (!onTheChase) {
						if (Globals.portalDifficulty == 0) {
							switch (count) {
								case 0: 
									attackList.Add(attacks.SOUNDSWORD);
									comboAttackCount = 0;
									swordAttackTime = 2f;
									
								
									break;
								case 1: 
									attackList.Add(attacks.SQUIRT);
									
									break;
								case 2: 
									attackList.Add(attacks.CALLENEMIES);
									mobCount = 4f;
									break;
							}
						}
						else {
							switch (count) {
								case 0: 
									attackList.Add(attacks.SOUNDSWORD);
									comboAttackCount = 1;
									swordAttackTime = 1f;
									
									
									
									break;
								case 1: 
									attackList.Add(attacks.SQUIRT);
									
									break;
								case 2: 
									attackList.Add(attacks.CALLENEMIES);
									mobCount = 6f;
									
									break;
							}
						}
					}
					else {
						if (Globals.portalDifficulty == 0) {
							switch (count) {
								case 0: 
									attackList.Add(attacks.SOUNDSWORD);
									comboAttackCount = 1;
									swordAttackTime = 1f;
									
									
									break;
								case 1: 
									attackList.Add(attacks.CALLENEMIES);
									mobCount = 5f;
									break;
								case 2: 
									attackList.Add(attacks.SQUIRT);
									
									break;
							}
						}
						else {
							switch (count) {
								case 0: 
									attackList.Add(attacks.SOUNDSWORD);
									comboAttackCount = 2;
									swordAttackTime = 0.75f;
									
									
									break;
								case 1: 
									attackList.Add(attacks.CALLENEMIES);
									mobCount = 5f;
									
									break;
								case 2: 
									attackList.Add(attacks.SQUIRT);
									
									break;
							}
						}
					}
				}
			}
			
			
			// A queued attack starts in the same frame it is queued. The attack sets ATTACKING,
			// which stops this block until its chain sets RUNNING.
			if (attackList.Count > 0) {
				if (!onTheChase) {
					tiredCount++;
					
					// The tired check only runs outside a chase. Clearing the list and returning
					// drops the attack and ends the frame early.
					if (tiredCount > tiredThreshold) {
						tiredCount = 0;
						GetTired();
						attackList.Clear();
						return;
					}
				}
				
				
				switch (attackList[0]) {
					case attacks.SOUNDSWORD:
						shotSoundSword = false;
						SwordAttack();
						break;
					case attacks.SQUIRT:
						PrepSquirt();
						break;
					case attacks.CALLENEMIES:
						CallLemonPeople();
						break;
				}
				
				attackList.RemoveAt(0);
			}
		
		}
		
		
		// If the boss has fallen past z -5 outside a restore, it is lifted to y 5 and restored.
		if (transform.position.z < -5f && state != states.RESTORE) {
			transform.position = new Vector3(transform.position.x, 5f, transform.position.z);
			RestoreToNeutralState();
		}
		
		// After recoveryTiming seconds of TIRED (3 s) the boss recovers. CancelStuff zeroes this
		// timer.
		if (state == states.TIRED) {
			recoveryCounter += Time.deltaTime;
			if (recoveryCounter >= recoveryTiming) {
				animator.SetBool("Recover", true);
				RestoreToNeutralState();
				recoveryCounter = 0f;
			}
		}
		
		
	}
	
	/// <summary>
	/// Ends a juggle and tweens the boss to (current x, 0.3 or 0.45 when chasing, targetZDist) over
	/// 0.75 s. RESTORE keeps the orbit step out of the way. RestoreFinish then hands control back
	/// to LateUpdate.
	/// </summary>
	void RestoreToNeutralState () {
		GetComponent<Obstacle>().CancelBossJuggle();
		
		iTween.Stop (gameObject);
		state = states.RESTORE;
		targetXPos = transform.position.x;
		animator.SetBool("Recover", true);
		GetComponent<Obstacle>().juggleCount = 0;
		
		Vector3 tempRot = Vector3.zero;
		// When chasing, the pivot faces 180 degrees. Otherwise it faces zero and the next attack
		// may turn the boss around again.
		if (onTheChase) {
			tempRot = new Vector3(0f, 180f, 0f);
		}
		else {
			turnedAround = false;
		}
		iTween.RotateTo(pivot, iTween.Hash("islocal", true, "rotation", tempRot, "time", 0.75f));
		
		if (hostile) {
			// A normal chase holds at z 1.5. A regular fight or a surprise attack holds at
			// farZDist.
			if (!onTheChase || surpriseAttack) {
				targetZDist = farZDist;
			}
			else {
				targetZDist = 1.5f;
			}
		}
		
		float tempPos = 0.3f;
		if (onTheChase) {
			tempPos = 0.45f;
		}
		Vector3 destination = new Vector3(transform.position.x, tempPos, targetZDist);
		iTween.MoveTo(gameObject, iTween.Hash("position", destination, "time", 0.75f, "easetype", iTween.EaseType.easeInOutSine, "oncomplete", "RestoreFinish"));
		
		iTween.RotateTo(gameObject, new Vector3(0f, 180f, 0f), 1f);
		
		// The boss is detached from the ground during the move, and RestoreFinish attaches it
		// again.
		transform.parent = null;
		GetComponent<Obstacle>().juggleBreak = 1;
		
		canJuggle = false;
		
		voice.audio.clip = recoverClip;
		voice.audio.Play();
	}
	
	void RestoreFinish () {
		transform.parent = ground.transform;
		state = states.RUNNING;
		// Starting above the threshold makes the next RUNNING frame pick a new x at once. Setting
		// 0.01 makes the next attack queue almost immediately.
		selectNewXPos = selectNewXPosThreshold + 1f;
		queueDelay = 0.01f;
	}
	
	void UpdateXPos (float x) {
		// Lean comes from the x step times -50. For example, moving from 0 to 0.02 in one update
		// gives a Lean of 1.
		animator.SetFloat("Lean", (targetXPos - x) * -50f);
		targetXPos = x;
	}
	
	void CancelMovement () {
		iTween.StopByName(gameObject, "move");
		targetXPos = transform.position.x;
	}
	
	/// <summary>
	/// A friend hit makes the boss TIRED: its z target is pushed out to 2.5 times, then ReelIn
	/// brings it to closeZDist. Health at 1 or below is raised to 2, and juggling is enabled.
	/// </summary>
	void Struck () {
		state = states.TIRED;
		animator.SetBool("HitByProjectile", true);
		iTween.ValueTo(gameObject, iTween.Hash("from", targetZDist, "to", targetZDist * 2.5f, "time", 0.5f, "onupdate", "MoveZDist", "oncomplete", "ReelIn"));
		
		if (health <= 1f) {
			health = 2f;
		}
		GetComponent<Obstacle>().juggleBreak = 4;
		canJuggle = true;
		CancelStuff();
		
		
		voice.audio.clip = hitClip;
		voice.audio.Play();
	}
	
	void MoveZDist (float f) {
		targetZDist = f;
	}
	
	void ReelIn () {
		// No time is given, so iTween's default duration applies.
		iTween.ValueTo(gameObject, iTween.Hash("from", targetZDist, "to", closeZDist, "onupdate", "MoveZDist"));	
	}
	
	void MoveToPlayerX (float t) {
		// Reads the player's x once, when called. The tween does not follow later movement.
		float destination = player.transform.position.x;
		iTween.ValueTo(gameObject, iTween.Hash("from", transform.position.x, "to", destination, "onupdate", "UpdateXPos", "easetype", iTween.EaseType.easeInOutSine, "time", t, "name", "move"));
	}
	
	
	
	/// <summary>
	/// Drifts the boss out to z 14 over 3 s and stops all hostile behaviour.
	/// </summary>
	void PunchBack (EventRouter.Event evt) {
		iTween.ValueTo(gameObject, iTween.Hash("from", transform.position.z, "to", 14f, "onupdate", "MoveZDist", "time", 3f, "easetype", iTween.EaseType.easeOutSine));
		hostile = false;
	}
	
	void ChaseAfter (EventRouter.Event evt) {
		iTween.ValueTo(gameObject, iTween.Hash("from", targetZDist, "to", 1.5f, "onupdate", "MoveZDist", "time", 3f, "easetype", iTween.EaseType.easeOutSine, "oncomplete", "RestoreFinish"));
		// Turning the animator object off and on resets its state for the chase.
		animator.gameObject.SetActive(false);
		animator.gameObject.SetActive(true);
		bossMaterial.color = Color.white;
		
		health = maxHealth;
		onTheChase = true;
		hostile = true;
		turnedAround = true;
		RestoreToNeutralState();
	}
	
	/// <summary>
	/// A slower 6 s retreat, with deactivation timed to match.
	/// </summary>
	void StopChasing (EventRouter.Event evt) {
		hostile = false;
		
		iTween.ValueTo(gameObject, iTween.Hash("from", targetZDist, "to", 14, "time", 6, "onupdate", "MoveZDist", "easetype", iTween.EaseType.easeOutSine));
		deactivateCounter = 6f;
	}
	
	void HitByFriend (EventRouter.Event evt) {
		animator.SetInteger("Attack", 0);
		animator.Play("Hit");
		
		// Event data item 0 is the damage and is cast to int. Health is floored at 1, then Struck
		// raises it to 2; for example, 3 health minus 2 damage ends at 2.
		int damage = (int) evt.Data[0];
		health -= damage;
		
		if (health < 1f) {
			health = 1f;
		}
		
		bossMeter.GetComponent<BossHealthMeter>().SetMeter(health);
		
		Struck();
	}
	
	void RecoverFromCompletedJuggle (EventRouter.Event evt) {
		// Gives the final juggle pose 1 s before the restore.
		Invoke("RestoreToNeutralState", 1f);
	}
	
	void SwordAttack () {
		// Turns half a turn to face the player only on the first swing outside a chase.
		// SwordAttackFinish turns it back.
		if (!turnedAround && !onTheChase) {
			turnedAround = true;
			iTween.RotateBy(gameObject, iTween.Hash("y", 0.5f, "time", 0.5, "easetype", iTween.EaseType.easeOutSine));
		}
		
		animator.Play("Sword attack");
		state = states.ATTACKING;
		
		CancelMovement();
		// Tracks the player's x over 0.5 s, or 0.4 s at scale 1.25.
		float t = 0.5f / attackScalar;
		MoveToPlayerX(t);
		
		
		EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.lemonSoundSword, transform.position, transform));
		
		// The last or only swing uses the next sword voice in rotation and a 1.2 s wind-up. Combo
		// swings use the fast clip and 0.8 s.
		if (comboAttackCount <= 0) {
			voice.audio.clip = usingSwordClips[swordClipIndex];
			swordClipIndex++;
			if (swordClipIndex >= usingSwordClips.Length) {
				swordClipIndex = 0;
			}
			voice.audio.Play();
			
			Invoke("SwordAttack2", 1.2f);
		}
		else {
			voice.audio.clip = fastSwordClip;
			voice.audio.Play();
			
			Invoke("SwordAttack2", 0.8f);
		}
		
		shotSoundSword = true;
		
	}
		
	void SwordAttack2 () {
		soundSword.SetActive(true);
		// The blade stays active for swordAttackTime, which the queue sets for each difficulty.
		Invoke("SwordAttackFinish", swordAttackTime);
	}
	
	void SwordAttackFinish () {
		soundSword.SetActive(false);
		if (comboAttackCount <= 0) {
			animator.Play("Sword return");
			// After the return animation, RUNNING resumes 0.75 s later.
			Invoke("SwordAttackFinish2", 0.75f);
			
			if (!onTheChase) {
				iTween.RotateBy(gameObject, iTween.Hash("y", 0.5f, "time", 0.5, "easetype", iTween.EaseType.easeOutSine));
			}
		}
		else {
			comboAttackCount--;
			SwordAttack();
		}
	}
	
	void SwordAttackFinish2 () {
		state = states.RUNNING;
		turnedAround = false;
	}
	
	
	void PrepSquirt () {
		if (!onTheChase) {
			iTween.RotateBy(gameObject, iTween.Hash("y", 0.5f, "time", 0.5, "easetype", iTween.EaseType.easeOutSine));
		}
		turnedAround = true;
		animator.Play("Constipated");
		state = states.ATTACKING;
		
		CancelMovement();
		// The wind-up is 0.75 s divided by attackScalar, which gives 0.6 s on harder difficulties.
		Invoke("Squirt", 0.75f / attackScalar);
		
		
		voice.audio.clip = chargingSquirtClip;
		voice.audio.Play();
		
		EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.lemonpump, transform.position, transform));
	}
	
	void Squirt () {
		squirtParticle.SetActive(false);
		squirtParticle.SetActive(true);
		squirtParticle.particleSystem.Play();
		animator.SetInteger("Attack", 2);
		Invoke("Squirt2", 0.25f);
		
		
		voice.audio.clip = squirtClip;
		voice.audio.Play();
		
		EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.lemonsqueeze, transform.position, transform));
	}
	
	void Squirt2 () {
		// Draws two distinct cues out of three by redrawing s until it differs from r. This needs
		// at least three groundcues and two squirtObstacles.
		int r = Random.Range(0, 3);
		int s = r;
		while (s == r) {
			s = Random.Range (0, 3);
		}
		// Each cue's spawner gets 1/attackScalar seconds of warning. The rain objects sit 0.4
		// above their cues.
		groundcues[r].GetComponent<GroundObstacleSpawner>().PrepareObstacle(null, (1f / attackScalar), false);
		groundcues[s].GetComponent<GroundObstacleSpawner>().PrepareObstacle(null, (1f / attackScalar), false);
		
		squirtObstacles[0].transform.position = groundcues[r].transform.position + Vector3.up * 0.4f;
		squirtObstacles[1].transform.position = groundcues[s].transform.position + Vector3.up * 0.4f;
		
		squirtObstacles[0].SetActive(true);
		squirtObstacles[1].SetActive(true);
		squirtObstacles[0].GetComponent<LemonRain>().Rain();
		squirtObstacles[1].GetComponent<LemonRain>().Rain();
		
		Invoke("SquirtEnd", (0.5f / attackScalar));
		
		EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.lemonrain, transform.position, transform));
	}
	
	void SquirtEnd () {
		squirtParticle.particleSystem.Stop();
		// Attack -1 then 0 half a second later steps the animator out of the squirt.
		animator.SetInteger("Attack", (-1));
		Invoke("SquirtEnd2", 0.5f);
		
		if (!onTheChase) {
			iTween.RotateBy(gameObject, iTween.Hash("y", 0.5f, "time", 0.5, "easetype", iTween.EaseType.easeOutSine));
		}
	}
	
	void SquirtEnd2 () {
		turnedAround = false;
		animator.SetInteger("Attack", 0);
		state = states.RUNNING;
	}
	
	
	void CallLemonPeople () {
		iTween.RotateBy(gameObject, iTween.Hash("y", 0.5f, "time", 0.5, "easetype", iTween.EaseType.easeOutSine));
		turnedAround = true;
		
		animator.Play("Call lemon people");
		// Layer 1 drives the shout pose. CallLemonPeopleFinish and CancelStuff set its weight back
		// to 0.
		animator.SetLayerWeight(1, 1f);
		state = states.ATTACKING;
		
		CancelMovement();
		
		shoutParticle.SetActive(false);
		shoutParticle.SetActive(true);
		shoutParticle.particleSystem.Play();
		Invoke("CallLemonPeople2", 0.5f);
		
		
		voice.audio.clip = minionClip;
		voice.audio.Play();
	}
	
	void CallLemonPeople2 () {
		lemonMobList.Clear();
		// Builds a random order by inserting each mob at a random index up to the current count.
		for (int i = 0; i < lemonMob.Length; i++) {
			lemonMobList.Insert(Random.Range(0, lemonMobList.Count + 1), lemonMob[i]);
		}
		
		
		float d = 17.5f;
		int lastSpawnPoint = -5;
		// Each pass uses and removes the front entry, so lemonMob needs at least mobCount entries.
		for (int i = 0; i < mobCount; i++) {
			lemonMobList[0].SetActive(false);
			lemonMobList[0].SetActive (true);
			lemonMobList[0].transform.parent = null;
			int r = lastSpawnPoint;
			// The lane offset of -1, 0 or 1 is redrawn until it differs from the last one, so
			// consecutive minions spawn in different lanes 1.2 apart. The starting -5 never
			// matches.
			while (r == lastSpawnPoint) {
				r = Random.Range(-1, 2);
			}
			lastSpawnPoint = r;
			
			
			lemonMobList[0].transform.position = lemonPeopleSpawnpoint.transform.position + Vector3.right * (float)r * 1.2f;
			lemonMobList[0].transform.eulerAngles = new Vector3(-45f, 180f, 0f);
			
			
			lemonMobList[0].GetComponent<LemonPerson>().movementSpeed = d;
			
			
			lemonMobList.RemoveAt(0);
			
			
			// Speeds by spawn order are 17.5 for the first two, 12.5 for the next two and 7.5
			// after that; for example, four minions get 17.5, 17.5, 12.5 and 12.5.
			if (i == 1) {
				d = 12.5f;
			}
			else if (i == 3) {
				d = 7.5f;
			}
		}
		
		EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.lemonSummon, transform.position, transform));
		
		Invoke("CallLemonPeopleFinish", 2f);
	}
	
	void CallLemonPeopleFinish () {
		shoutParticle.particleSystem.Stop();
		animator.SetLayerWeight(1, 0f);
		animator.SetInteger("Attack", (-1));
		iTween.RotateBy(gameObject, iTween.Hash("y", 0.5f, "time", 0.5, "easetype", iTween.EaseType.easeOutSine));
		Invoke("CallLemonPeopleFinish2", 0.5f);
	}
	
	void CallLemonPeopleFinish2 () {
		turnedAround = false;
		animator.SetInteger("Attack", 0);
		state = states.RUNNING;
	}
	
	/// <summary>
	/// Opens a juggle window while pulling the boss in to closeZDist. LateUpdate restores it after
	/// recoveryTiming.
	/// </summary>
	void GetTired () {
		animator.Play("Tired");
		ReelIn();
		
		GetComponent<Obstacle>().juggleBreak = 4;
		canJuggle = true;
		state = states.TIRED;
		
		if (health <= 1f) {
			health = 2f;
		}
		
		voice.audio.clip = tiredClip;
		voice.audio.Play();
	}
	
	
	void CancelStuff () {
		attackList.Clear();
		soundSword.SetActive(false);
		squirtParticle.particleSystem.Stop();
		shoutParticle.particleSystem.Stop();
		animator.SetLayerWeight(1, 0f);
		recoveryCounter = 0f;
		// This clears every pending Invoke on the component, including attack steps and delayed
		// restores.
		CancelInvoke();
	}
	
	
	/// <summary>
	/// Threshold 1 makes every second attack outside a chase become tired. OnEnable sets the
	/// threshold back.
	/// </summary>
	void SetDumb (EventRouter.Event evt) {
		dumb = true;
		tiredThreshold = 1;
		
		dumbDustParticle.transform.parent = transform;
		dumbDustParticle.transform.localPosition = Vector3.zero;
		dumbDustParticle.SetActive(false);
		dumbDustParticle.SetActive(true);
		dumbDustParticle.particleSystem.Play();
		
		dumbStars.SetActive(true);
		
		EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.poke, transform.position, transform));
		EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.crabbitTransformWeak, transform.position, transform));
	}
	
	void ResetMe (EventRouter.Event evt) {	
		gameObject.SetActive(false);
	}
	
	void DeactivateMe () {
		gameObject.SetActive(false);
	}
	
	/// <summary>
	/// The boss starts swung 75 degrees around the ground. After 2.5 s it comes in to z 6 at x 0.8,
	/// and it centres and turns 1 s later.
	/// </summary>
	void AppearCinematic () {
		hostile = false;
		
		transform.RotateAround(ground.transform.position, Vector3.right, -75f);
		Invoke("AppearCinematic2", 2.5f);
	}
	
	void AppearCinematic2 () {
		targetXPos = 0.8f;
		
		iTween.ValueTo(gameObject, iTween.Hash("from", targetZDist, "to", 6f, "time", 1f, "onupdate", "MoveZDist", "easetype", iTween.EaseType.easeOutSine));
		
		Invoke("Recenter", 1f);
	}
	
	void Recenter () {
		targetXPos = 0;
		transform.Rotate(0, 180, 0);
		animator.Play("Constipated");
	}
	
	/// <summary>
	/// Turns 180 degrees back from Recenter and holds at farZDist.
	/// </summary>
	void StartBattle (EventRouter.Event evt) {
		hostile = true;
		targetZDist = farZDist;
		transform.Rotate(0, 180, 0);
		animator.SetBool("Recover", true);
	}
	
	void TweenCrossFade (float f) {
		bossMaterial.SetFloat("_CrossFadeAmount", f);
	}
	
	
	/// <summary>
	/// Loops until it draws an x within the configured range that is more than 0.5 from the current
	/// x, so the range must contain such a point. The two +5 offsets cancel out.
	/// </summary>
	void HorizontalSmack () {
		float f = 0f;
		bool b = true;
		while (b) {
			f = Random.Range(Globals.xRange * -1, Globals.xRange);
			
			float comparisonX = Mathf.Abs((transform.position.x + 5f) - (f + 5f));
			if (comparisonX > 0.5f) {
				b = false;
			}
		}
		iTween.MoveTo(gameObject, iTween.Hash("x", f, "time", 0.5f));
		targetXPos = f;
	}
	
	
	/// <summary>
	/// The surprise attack uses the chase attack table, which skips tiredness, and very large
	/// health. It swings the boss 150 degrees around the ground and closes from z 14 to farZDist
	/// over 2 s before it turns hostile.
	/// </summary>
	void SurpriseAttack (EventRouter.Event evt) {
		onTheChase = true;
		
		surpriseAttack = true;
		GetComponent<Obstacle>().wreckingBallPriority = 999;
		health = 999f;
		
		CancelInvoke("AppearCinematic2");	//to cancel the normal appear cinematic
		
		transform.Rotate(0, 180, 0);
		transform.RotateAround(ground.transform.position, Vector3.right, 150f);
		targetZDist = 14f;
		
		iTween.ValueTo(gameObject, iTween.Hash("from", targetZDist, "to", farZDist, "time", 2f, "onupdate", "MoveZDist", "easetype", iTween.EaseType.easeOutSine));
		
		Invoke("SurpriseAttack2", 2f);
	}
	
	void SurpriseAttack2 () {
		hostile = true;
	}
	
	void SurpriseAttackGoAway (EventRouter.Event evt) {
		// Ignored unless the boss arrived through the surprise attack. It then retreats and is
		// disabled after 3 s.
		if (!surpriseAttack) {
			return;
		}
		
		hostile = false;
		iTween.ValueTo(gameObject, iTween.Hash("from", targetZDist, "to", 14f, "time", 3f, "onupdate", "MoveZDist", "easetype", iTween.EaseType.easeOutSine));
		deactivateCounter = 3f;
	}
}
