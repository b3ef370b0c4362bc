/*
 * Runs a boss fight as a per-frame state machine driven from LateUpdate. A timer picks attacks
 * from a shuffled list, and a telegraph countdown, an attack countdown and a hitbox countdown then
 * play each one out through Animator parameters. An inhale-and-spit sequence moves pooled burr
 * objects with iTween. TakeDamage, called directly or through the friend-attack event, adds damage
 * until the boss is weakened; SetAngerCounter then starts a countdown that either enrages it with
 * a refilled meter or, if it is already angry, defeats it. Animator bools raised here are cleared
 * on the next LateUpdate, so each acts as a one-frame pulse.
 */
using UnityEngine;
using System.Collections.Generic;

public class Beast : MonoBehaviour 
{	
	public Animator animator;
	public GameObject bossMeter;
	public GameObject player;
	public GameObject headWeakness, bodyWeakness, weakArrow;
	public GameObject voice, inhaleVoice, exhaleVoice;
	public GameObject grafx;
	public GameObject ground;
	public GameObject dumbDustParticle, dumbStars;
	public GameObject[] attackColliders;
	public GameObject[] suckingParticles, burrs;
	public AudioClip introClip, roarClip, telegraphClip, attackClip, hurtClip, defeatedClip;
	/// <summary>
	/// attackCount rises in scaled time, and a new attack is picked once it passes attackThreshold;
	/// parking it at -99 holds off the next pick until an attack sequence sets it near the
	/// threshold again.
	/// </summary>
	private float attackCount, attackThreshold, attackScalar, angerCounter;
	/// <summary>
	/// attackColliderCounter above zero is a scaled countdown to enabling a hitbox. Once the hitbox
	/// is on, the counter is set to -1 and then drops by one per frame; the hitbox is switched off
	/// when it reaches -4.
	/// </summary>
	private float telegraphCounter, attackColliderCounter, damageCount;
	/// <summary>
	/// lastBurr and lastBurr2 hold the last two lob lanes, and lastBurrPos holds the last inhale
	/// lane, so that new picks avoid repeating them.
	/// </summary>
	private float recoveryThreshold = 6.0f, lastBurrPos, burrDelayCount, recoveryCount, burrDeactivate, lastBurr, lastBurr2;
	/// <summary>
	/// burrPhase is 0 when idle, 1 while burrs are pulled in and 2 while they are spat out.
	/// </summary>
	private int amountOfHealth, attackType, burrIndex, burrFireAmount, burrSetsRemaining, burrPhase;
	private bool clearAttack, weakened, angry, dead, doBigAttack, dumb, inhaling;
	private List<float> burrTargets;
	private List<int> attackTypeList;
	private Vector3 weakArrowPos;
	private Color telegraphColor, crazyColor = new Color(0.5f, 0, 1);
	/// <summary>
	/// Indexed by attackType-1 for types 1 to 7, this gives each attack's telegraph length; the
	/// attack phase that follows runs for twice that.
	/// </summary>
	private float[] telegraphTiming = new float[] {0.97333336f, 0.97333336f, 0.97333336f, 1.5f, 1.8f, 1.0f, 1.0f};
	/// <summary>
	/// Also indexed by attackType-1, this gives the delay from the start of the attack to enabling
	/// that type's hitbox; only types 1 to 4 use it.
	/// </summary>
	private float[] attackTiming = new float[] {0.524f, 0.524f, 0.524f, 0.1f, 0.6f, 0.0f, 0.0f};
	public GameObject crazyParticle, gleamParticle, gleamParticleMini;
	public Texture crazytex, purpletex;
	private Texture normalTex, normalMatcapTex;
	
	void Awake()
	{
		// Subscriptions are made once, in Awake, so they persist across disable and enable;
		// HitByFriend returns early while the boss is inactive.
		EventRouter.Subscribe(Globals.eventTypes.FRIENDATTACK, HitByFriend);
		EventRouter.Subscribe(Globals.eventTypes.USEDUMBDUST, SetDumb);
		telegraphColor = Color.red;
		weakArrowPos = new Vector3(0, 1.75f, -2);
		burrTargets = new List<float>();
		attackTypeList = new List<int>();
		// The starting textures are cached so that OnEnable and TurnUnCrazy can put them back.
		normalTex = grafx.renderer.material.mainTexture;
		normalMatcapTex = grafx.renderer.material.GetTexture("_MatCap");
	}
	
	void OnEnable()
	{
		// Drops any Invoke calls left from a previous fight before every counter and flag is
		// reset.
		CancelInvoke();
		// This is the damage needed to weaken the boss, because damageCount is compared against
		// it.
		amountOfHealth = 12;
		bossMeter.GetComponent<BossHealthMeter>().FillMeter(amountOfHealth);
		animator.transform.localEulerAngles = new Vector3(6, 0, 0);
		attackCount = 0;
		animator.speed = 1.0f;
		attackScalar = 1.0f;
		angerCounter = 0;
		telegraphCounter = 0;
		attackColliderCounter = 0;
		damageCount = 0;
		dead = false;
		angry = false;
		weakened = false;
		clearAttack = false;
		dumb = false;
		doBigAttack = false;
		// -1 is also the leftmost lob lane, so the first lob of a fight can never go there.
		lastBurr = -1;
		lastBurr2 = -1;
		burrPhase = 0;
		burrFireAmount = 0;
		attackTypeList.Clear();
		dumbStars.SetActive(false);
		// display body open with arrow
		headWeakness.SetActive(true);
		bodyWeakness.SetActive(false);
		// calm state
		transform.localRotation = Quaternion.identity;
		RestoreColor();
		// right away everyone is angry
		if (Globals.portalDifficulty == 0)
		{
			// Because angry is already true on difficulty 0, Angry() is never called: the first
			// anger countdown ends in defeat and the inhale attack never happens. Higher
			// difficulties run 15% faster instead.
			angry = true;
		}
		else
		{
			animator.speed = 1.15f;
			attackScalar = 1.15f;
		}
		// At scalar 1.15 the threshold is 8.165, but attackCount also rises 1.15 times faster, so
		// the first attack still comes after 7.1 seconds when monsterMoveScalar is 1.
		attackThreshold = 7.1f*attackScalar;
		// play audio clip
		voice.audio.clip = introClip;
		voice.audio.Play();
		Globals.bossIsCrazy = false;
		grafx.renderer.material.SetTexture("_MatCap", normalMatcapTex);
		grafx.renderer.material.mainTexture = normalTex;
		grafx.renderer.material.color = Color.white;
		crazyParticle.SetActive(false);
	}
	
	void OnDisable()
	{
		// Only an active inhale needs undoing. StopInhaling resets the camera and particles,
		// CancelInvoke then drops the Exhale it schedules, and the volume is zeroed at once rather
		// than faded.
		if (gameObject && inhaling)
		{
			StopInhaling();
			CancelInvoke();
			inhaleVoice.audio.volume = 0;
		}
	}
	
	void LateUpdate() 
	{	
		// These flags are raised during a frame and cleared here on the next LateUpdate, so the
		// Animator sees each one for a single frame.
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
		
		if (animator.GetBool("EndSequence"))
		{
			animator.SetBool("EndSequence", false);
		}
		
		// turn off attack colliders
		if (attackColliderCounter < 0)
		{
			// This counts frames, not seconds: from -1 the counter reaches -4 on the third frame
			// after the hitbox was enabled, and the hitbox is switched off then.
			attackColliderCounter--;
			if (attackColliderCounter < -3)
			{
				attackColliderCounter = 0;
				attackColliders[attackType-1].SetActive(false);
			}
		}			
		
		// not in a weakened state
		if (!weakened)
		{
			// increase attack counter
			attackCount += Time.deltaTime * attackScalar * Globals.monsterMoveScalar;
			// check attack counter
			if (attackCount > attackThreshold)
			{
				// When the threshold passes, a new attack is chosen; doBigAttack, set by Angry,
				// puts the inhale attack 7 ahead of the list.
				clearAttack = true;
				
				// blank the Attack bool in the animator
				animator.SetBool("Attack", false);
				
				// pick new attack
				if (doBigAttack)
				{
					attackType = 7;
				}
				else
				{
					if (attackTypeList.Count == 0)
					{
						PopulateAttackList();
					}
					// Entries are drawn without replacement, so all five entries are used before
					// the list is refilled.
					int index = Random.Range(0, attackTypeList.Count);
					attackType = attackTypeList[index];
					attackTypeList.RemoveAt(index);
				}
				
				// don't telegraph burrs
				if (attackType == 6)
				{
					// Type 6 sets no animator attack, no telegraph and no rotation; the counter is
					// placed half a scaled second short of the threshold, so the next pick follows
					// soon.
					attackCount = attackThreshold-0.5f;
					telegraphCounter = 0;
				}
				else
				{
					// -99 stops the timer from firing while the telegraph and attack phases run;
					// the attack phase, or StopExhaling for attack 7, later puts it back near the
					// threshold.
					attackCount = -99;
					// set telegraph counter
					telegraphCounter = telegraphTiming[attackType-1];
					// set new attack threshold
					attackThreshold = Random.Range(2.2f, 3.0f);
					// set attack type
					animator.SetInteger("AttackType", attackType);
					
					// telegraph
					if (attackType < 6)
					{
						// Types 1 to 5 get the telegraph tint and sound; type 7 starts its inhale
						// below instead.
						SetTelegraphColor();
						// play audio clip
						voice.audio.clip = telegraphClip;
						voice.audio.Play();
					}
				}
				
				// rotate towards target
				if (attackType == 1)
				{
					// Types 1 and 3 turn the model 15 degrees one way or the other over half a
					// second; every other type except 6 turns back to face straight ahead.
					iTween.RotateTo(animator.gameObject, iTween.Hash("y", 15, "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.easeInOutSine));
				}
				else if (attackType == 3)
				{
					iTween.RotateTo(animator.gameObject, iTween.Hash("y", -15, "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.easeInOutSine));
				}
				else if (attackType != 6)
				{
					iTween.RotateTo(animator.gameObject, iTween.Hash("y", 0, "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.easeInOutSine));
				}
				
				// inhale attack
				if (attackType == 7)
				{
					// The inhale attack clears the telegraph countdown, so the regular attack
					// phase never starts for it. Resetting doBigAttack means only one inhale
					// follows each Angry call.
					telegraphCounter = 0;
					doBigAttack = false;
					BeginInhale();
				}
			}
			
			// if using burrs
			if (burrPhase > 0 && burrFireAmount > 0)
			{
				// Burr firing runs on unscaled time, and because it sits inside the !weakened
				// block it pauses while the boss is weakened.
				burrDelayCount -= Time.deltaTime;
				if (burrDelayCount <= 0)
				{
					// sucking
					if (burrPhase == 1)
					{
						// During the inhale, one burr is pulled in every 0.9 seconds after a first
						// delay of 2.3 seconds, twelve in all; StopInhaling follows three seconds
						// after the last.
						SuckInBurr();
						burrDelayCount = 0.9f;
						burrFireAmount--;
						// done firing
						if (burrFireAmount <= 0) 
						{
							Invoke("StopInhaling", 3.0f);
						}
					}
					// spitting
					else if (burrPhase == 2)
					{
						// Spitting fires three sets of three lobs, 0.1 seconds apart, with two
						// seconds between sets. burrSetsRemaining starts at 2, so after the third
						// set StopExhaling is queued and the pooled burrs are hidden five seconds
						// later.
						SpitBurrLob();
						burrDelayCount = 0.1f;
						burrFireAmount--;
						// done firing, see if there are any more sets
						if (burrFireAmount <= 0) 
						{
							if (burrSetsRemaining > 0)
							{
								burrDelayCount = 2.0f;
								burrFireAmount = 3;
								burrSetsRemaining--;
							}
							else
							{
								Invoke("StopExhaling", 2.0f);
								burrDeactivate = 5.0f;
							}
						}
					}
				}
			}
		}
		
		// telegraph timing
		if (telegraphCounter > 0)
		{
			// The telegraph and attack phases share this counter: its first expiry starts the
			// attack with twice the telegraph length, and its second expiry ends it.
			telegraphCounter -= Time.deltaTime * attackScalar * Globals.monsterMoveScalar;
			// attack time
			if (telegraphCounter <= 0)
			{
				if (!animator.GetBool("Attack"))
				{
					Invoke("RestoreColor", 0.1f);
					// Example for type 1 at scalar 1: after a 0.973 s telegraph, Attack is set and
					// the hitbox turns on 0.524 s later. Attack clears after 1.947 s, and setting
					// attackCount to the threshold minus 1 gives one more second before the next
					// pick.
					animator.SetBool("Attack", true);
					telegraphCounter = telegraphTiming[attackType-1]*2;
					
					attackColliderCounter = attackTiming[attackType-1];
					// play audio clip
					voice.audio.clip = attackClip;
					voice.audio.Play();
				
					// be sure that single burr hits before we do other burrs
					if (attackType == 5)
					{
						// Type 5 has no hitbox; its damage comes from the lobbed burrs. Two are
						// thrown on difficulty 0 and three above it, spaced 0.15 seconds apart,
						// and all are hidden after five seconds.
						attackColliderCounter = 0;
						SpitBurrLob();
						Invoke("SpitBurrLob", 0.15f);
						// 3 burrs if hard
						if (Globals.portalDifficulty > 0)
						{
							Invoke("SpitBurrLob", 0.3f);
						}
						burrDeactivate = 5.0f;
					}
				}
				else
				{
					animator.SetBool("Attack", false);
					// Placing the counter one scaled second short of the threshold sets the gap
					// before the next attack.
					attackCount = attackThreshold-1;
				}
			}
		}
		
		// set attack collider timing
		if (attackColliderCounter > 0)
		{
			// Only melee types 1 to 4 have hitboxes in attackColliders, which is indexed by
			// attackType-1.
			if (attackType < 5)
			{
				attackColliderCounter -= Time.deltaTime * attackScalar * Globals.monsterMoveScalar;
				if (attackColliderCounter <= 0)
				{
					attackColliders[attackType-1].SetActive(true);
					attackColliderCounter = -1;
					
				}
			}		
		}
		
		// anger timing
		if (angerCounter > 0)
		{
			// Anger counts down in unscaled seconds. When it expires, the boss is enraged if it is
			// not already angry; an expiry while it is angry is the defeat.
			angerCounter -= Time.deltaTime;
			// anger time
			if (angerCounter <= 0)
			{
				if (!angry)
				{
					Angry();
					voice.audio.clip = roarClip;
					voice.audio.Play();
				}
				else
				{
					animator.speed = 1.0f;
					animator.SetBool("Dead", true);
					damageCount = -50;
					dead = true;
					Invoke("WasDefeated", 3.0f);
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
		
		// weakened timing
		if (weakened)
		{
			// Recovery uses attackScalar but not monsterMoveScalar. After 6 scaled seconds without
			// a SetAngerCounter call, WeakenedTimeout ends the weakened state.
			recoveryCount += Time.deltaTime * attackScalar;
			if (recoveryCount > recoveryThreshold)
			{
				WeakenedTimeout();
			}
		}
		
		// burrs outside disable timing
		if (burrDeactivate > 0)
		{
			// This counts down in unscaled seconds and then hides every pooled burr at once.
			burrDeactivate -= Time.deltaTime;
			if (burrDeactivate <= 0)
			{
				DisableBurrs();
			}
		}
	}
	
	void WasDefeated()
	{
		// Invoked three seconds after the defeat animation starts.
		EventRouter.Publish(Globals.eventTypes.SHOWDOWNBOSSDEFEATED, this);
	}
	
	/// <summary>
	/// Returns true only for a hit taken while weakened and not dead. Other hits add to
	/// damageCount, stagger the boss and return false.
	/// </summary>
	public bool TakeDamage()
	{
		// don't take damage if defeated
		if (dead) return false;
		
		// play audio clip
		voice.audio.clip = hurtClip;
		voice.audio.Play();
		
		// A hit cancels any attack that is still in its telegraph or in its hitbox delay.
		telegraphCounter = 0;
		// in case of damaging while attacking
		if (attackColliderCounter > 0)
		{
			attackColliderCounter = 0;
		}
		// show as damaged
		SetDamageColor();
		
		// stop actively attacking with burrs
		if (burrPhase > 0) 
		{
			// StopInhaling schedules Exhale, but the CancelInvoke below runs afterwards and drops
			// it, so a hit ends the whole burr sequence.
			if (burrPhase == 1)
			{
				StopInhaling();
			}
			else
			{
				StopExhaling();
			}
			burrSetsRemaining = 0;
			burrPhase = 0;
			burrFireAmount = 0;
			burrDelayCount = 0;
		}
		
		// This also drops queued lobs, StopInhaling, StopExhaling and RestoreColor calls.
		CancelInvoke();
		if (Globals.setContexualHint == 0) Globals.setContexualHint = -1;
		if (!weakened)
		{
			// Damage builds up by Globals.hitPointDamage per hit, and the stagger also moves the
			// next attack to half a scaled second away.
			damageCount += Globals.hitPointDamage;
			// display damage animation
			animator.SetBool("Stagger", true);
			// interrupt
			attackCount = attackThreshold-0.5f;
			// check for damage count
			if (damageCount >= amountOfHealth)
			{
				// Reaching amountOfHealth weakens the boss: attacks and burr firing stop, the body
				// target appears, and the arrow is shown one second later.
				animator.SetBool("Weakened", true);
				attackCount = 0;
				weakened = true;
				bodyWeakness.SetActive(true);
				Invoke("DisplayWeakenedArrow", 1);
				recoveryCount = 0;
			}
			// meter shows remaining 
			bossMeter.GetComponent<BossHealthMeter>().SetMeter(amountOfHealth-damageCount);
			
		}
		else
		{
			// While the boss is weakened, a hit is only reported back through the return value;
			// damageCount does not change.
			if (Globals.setContexualHint == 3) Globals.setContexualHint = -1;
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Starts the countdown that LateUpdate turns into Angry or defeat. Setting recoveryCount to
	/// -100 keeps WeakenedTimeout from firing in the meantime, since recovery needs a value above
	/// 6.
	/// </summary>
	public void SetAngerCounter(float f)
	{
		angerCounter = f;
		recoveryCount = -100;
		weakArrow.SetActive(false);
	}
	
	/// <summary>
	/// Leaves the weakened state with a refilled meter of 6, or 8 with the crazy look on difficulty
	/// 2. The boss plays 30% faster and queues the inhale as its next attack, unless dust has made
	/// it dumb, in which case it runs at 0.9 and skips the inhale.
	/// </summary>
	void Angry()
	{
		angry = true;
		doBigAttack = true;
		animator.speed = 1.3f;
		attackScalar = 1.3f;
		if (dumb)
		{
			attackScalar = 0.9f;
			animator.speed = 0.9f;
			doBigAttack = false;
		}
			
		// AttackType -1 is written now and reset to 0 on the next LateUpdate through clearAttack.
		animator.SetInteger("AttackType", -1);
		animator.SetBool("Weakened", false);
		clearAttack = true;
		weakened = false;
		damageCount = 0;
		// The first attack after enraging comes three scaled seconds later.
		attackCount = attackThreshold-3;
		bodyWeakness.SetActive(false);
		
		// do crazy on hard (crazy)
		if (Globals.portalDifficulty == 2)
		{
			TurnCrazy();
			amountOfHealth = 8;
		}
		else
		{
			amountOfHealth = 6;
		}
		bossMeter.GetComponent<BossHealthMeter>().FillMeter(amountOfHealth);
	}
	
	/// <summary>
	/// Recovering without being finished leaves the boss two damage points short of weakening
	/// again, with damageCount at amountOfHealth minus 2 (for example 10 of 12) and the meter at 2.
	/// </summary>
	void WeakenedTimeout()
	{
		animator.SetBool("Weakened", false);
		clearAttack = true;
		weakened = false;
		damageCount = amountOfHealth - 2;
		attackCount = attackThreshold - 2;
		bossMeter.GetComponent<BossHealthMeter>().SetMeter(2);
		headWeakness.SetActive(true);
		weakArrow.SetActive(false);
		bodyWeakness.SetActive(false);
		Globals.setContexualHint = 3;
	}
	
	/// <summary>
	/// Applies event damage through TakeDamage. evt.Data[0] minus one is added first, capped one
	/// short of amountOfHealth, and then TakeDamage adds its own hitPointDamage. Example: health
	/// 12, damageCount 8 and damage 6 give 13, which is capped to 11.
	/// </summary>
	void HitByFriend(EventRouter.Event evt)
	{
		if (!gameObject.activeInHierarchy) return;
		
		int damage = (int)evt.Data[0];
		damageCount += (damage-1);
		
		if (damageCount >= amountOfHealth)
		{
			damageCount = amountOfHealth-1;
		}
		// Any running spit particles and their sound are stopped, and the head target is shown
		// again.
		suckingParticles[1].particleSystem.Stop();
		iTween.AudioTo(exhaleVoice, 0, 1.0f, 0.5f);
		
		headWeakness.SetActive(true);
		bodyWeakness.SetActive(false);
		TakeDamage();
	}
	
	/// <summary>
	/// Starts attack 7 with twelve burrs to pull in, the first 2.3 seconds away; particles and
	/// sound begin at 1.7 seconds. The head target stays hidden until StopExhaling or a friend hit
	/// shows it again.
	/// </summary>
	void BeginInhale()
	{
		player.GetComponent<PlayerMove>().ChangeBossCamera(-2.5f, 0.5f, 2.0f);
		
		burrFireAmount = 12;
		burrPhase = 1;
		burrDelayCount = 2.3f;
		
		Invoke("Inhale", 1.7f);
		headWeakness.SetActive(false);
	}
		
	void Inhale()
	{
		// Switching the object off and on restarts its particles from the beginning.
		suckingParticles[0].SetActive(false);
		suckingParticles[0].SetActive(true);		
		suckingParticles[0].particleSystem.Play();
		
		inhaleVoice.SetActive(true);
		inhaleVoice.audio.volume = 0;
		iTween.AudioTo(inhaleVoice, Globals.sfxVolume, 1.0f, 0.5f);
		// inhaling tells OnDisable that a sequence needs undoing.
		inhaling = true;
	}
	
	/// <summary>
	/// Burrs come from a pool that burrIndex walks through in turn, wrapping to 0.
	/// </summary>
	void SuckInBurr()
	{
		GameObject go = burrs[burrIndex];
		go.SetActive(true);
		
		float newLocalX = lastBurrPos;
		// The lanes are -0.8, 0 and 0.8, and the same lane is never used twice in a row;
		// lastBurrPos starts at 0, so the first burr of a fight appears in a side lane.
		while (newLocalX == lastBurrPos)
		{
			int index = Random.Range(-1, 2);
			newLocalX = index*0.8f;
		}
		
		lastBurrPos = newLocalX;
		go.transform.position = new Vector3(newLocalX, 1.5f, -1.25f);
		iTween.MoveTo(go, iTween.Hash("y", 0.3f, "time", 1));
		
		// Side lanes curve out to x ±1.3 before the shared path into the mouth. Each burr falls
		// for one second, follows the path for two, and is then hidden by DisableBurrInside.
		float targetX = 0.0f;
		if (newLocalX <= -0.3f)
		{
			targetX = -1.3f;
		}
		else if (newLocalX >= 0.3f)
		{
			targetX = 1.3f;
		}
		
		Vector3[] newDestination = new Vector3[] {
			new Vector3(targetX , 0.4f, 0.0f),
			new Vector3(0.0f, 0.45f, 1.15f),
			new Vector3(0.0f, 0.45f, 2.3f),
		};
		iTween.MoveTo(go, iTween.Hash(
							"delay", 1,
							"easetype", iTween.EaseType.easeInOutSine,
							"path", newDestination,
							"time", 2,
							"oncompletetarget", this.gameObject,
							"oncomplete", "DisableBurrInside",
							"oncompleteparams", go));
		
		burrIndex++;
		if (burrIndex >= burrs.Length) burrIndex = 0;
		
		if (Globals.bossIsCrazy) go.GetComponent<CrazyEffect>().SetCrazy(crazytex, null, gleamParticleMini);
	}
	
	void DisableBurrInside(GameObject burr)
	{
		burr.SetActive(false);
	}
	
	void StopInhaling()
	{
		player.GetComponent<PlayerMove>().RestoreBossCamera(2.0f);
		suckingParticles[0].particleSystem.Stop();
		animator.SetBool("EndSequence", true);
		Invoke("Exhale", 1.0f);
		iTween.AudioTo(inhaleVoice, 0, 1.0f, 0.5f);
		inhaling = false;
	}
	
	void Exhale()
	{
		suckingParticles[1].SetActive(false);
		suckingParticles[1].SetActive(true);		
		suckingParticles[1].particleSystem.Play();
		
		burrPhase = 2;
		burrFireAmount = 3;
		burrSetsRemaining = 2;
		burrDelayCount = 0.5f;
		
		exhaleVoice.SetActive(true);
		exhaleVoice.audio.volume = 0;
		iTween.AudioTo(exhaleVoice, Globals.sfxVolume, 1.0f, 0.5f);
	}
	
	/// <summary>
	/// Launches a burr from the mouth point over one second to a random lane (-1.3, 0 or 1.3) at a
	/// random height between 0.25 and 1.2, then carries it toward z -3 for two more seconds.
	/// </summary>
	void SpitBurr()
	{
		GameObject go = burrs[burrIndex];
		go.SetActive(true);
		go.transform.position = new Vector3(0.0f, 0.45f, 2.3f);
		float rand = (Random.Range(-1,2)*1.3f);
		float rand2 = Random.Range(0.25f,1.2f);
		
		Vector3[] tween1 = new Vector3[]
		{
			new Vector3(0, 0.45f, 1.15f),
			new Vector3(rand, rand2, 1.0f),
		};
		iTween.MoveTo(go, iTween.Hash("path", tween1, "time", 1));
		
		iTween.MoveTo(go, iTween.Hash("delay", 1, "z", -3, "easetype", iTween.EaseType.easeInSine, "time", 2));
		
		burrIndex++;
		if (burrIndex >= burrs.Length) burrIndex = 0;
		
		// play audio clip
		voice.audio.clip = attackClip;
		voice.audio.Play();
	}
		
	/// <summary>
	/// Lob lanes are -1 + index*0.66, roughly -1, -0.34, 0.32 and 0.98. Each pick must differ from
	/// the last two, so any three consecutive lobs land in three different lanes.
	/// </summary>
	void SpitBurrLob()
	{
		GameObject go = burrs[burrIndex];
		go.SetActive(true);
		go.transform.position = new Vector3(0.0f, 0.3f, 1.1f);
		
		float targetLocalX = lastBurr;
		
		while (targetLocalX == lastBurr || targetLocalX == lastBurr2)
		{					
			int index = Random.Range(0, 4);
			targetLocalX = -1.0f + index*0.66f;
		}
		
		lastBurr2 = lastBurr;
		lastBurr = targetLocalX;
		
		// The lane is widened by 1.3, so 0.32 becomes about 0.42, and the burr rises, drops and
		// slides back toward half that x. Leg times shrink with attackScalar: at 1.3 they are
		// about 0.77, 0.62 and 0.46 seconds, and each leg is delayed by the sum of the legs before
		// it.
		float rand = targetLocalX*1.3f;
		Vector3 top = new Vector3(rand, 1.5f, 0.65f);
		Vector3 bottom = new Vector3(rand, 0.0f, 0.1f);
		Vector3 backBottom = new Vector3(rand*0.5f, 0.0f, -1.0f);
		
		float t1 = 1.0f/attackScalar;
		float t2 = 0.8f/attackScalar;
		float t3 = 0.6f/attackScalar;
		
		iTween.MoveTo(go, iTween.Hash("position", top, "time", t1, "easetype", iTween.EaseType.easeOutQuart));
		iTween.MoveTo(go, iTween.Hash("position", bottom, "time", t2, "easetype", iTween.EaseType.easeInBack, "delay", t1));
		iTween.MoveTo(go, iTween.Hash("position", backBottom, "time", t3, "easetype", iTween.EaseType.easeInSine, "delay", t1+t2));
		
		burrIndex++;
		if (burrIndex >= burrs.Length) burrIndex = 0;
		
		if (Globals.bossIsCrazy) go.GetComponent<CrazyEffect>().SetCrazy(crazytex, null, gleamParticleMini);
	}
	
	/// <summary>
	/// Appends four x positions to burrTargets; calling it again appends further copies.
	/// </summary>
	void PopulateBurrTargets()
	{
		burrTargets.Add(-1);
		burrTargets.Add(-0.33f);
		burrTargets.Add(0.33f);
		burrTargets.Add(1);
	}
	
	void DisableBurrs()
	{
		for (int i = 0; i < burrs.Length; i++)
		{
			burrs[i].SetActive(false);
		}
	}
	
	/// <summary>
	/// Ends attack 7: pulses EndSequence, moves the next attack to half a scaled second away,
	/// restores the head target and fades out the spit effects.
	/// </summary>
	void StopExhaling()
	{
		animator.SetBool("EndSequence", true);
		attackCount = attackThreshold - 0.5f;
		headWeakness.SetActive(true);
		suckingParticles[1].particleSystem.Stop();
		iTween.AudioTo(exhaleVoice, 0, 1.0f, 0.5f);
	}
	
	/// <summary>
	/// Handles the dust event by slowing the boss to 0.9 and marking it dumb. The mark makes later
	/// refills of the attack list leave out type 5, and it stops Angry from speeding the boss up or
	/// queuing the inhale.
	/// </summary>
	void SetDumb(EventRouter.Event evt)
	{
		dumb = true;
		attackScalar = 0.9f;
		animator.speed = 0.9f;
		dumbStars.SetActive(true);
		
		// The dust particle is parented to the stars so that it plays at their position.
		dumbDustParticle.transform.parent = dumbStars.transform;
		dumbDustParticle.transform.localPosition = Vector3.zero;
		dumbDustParticle.SetActive(false);
		dumbDustParticle.SetActive(true);
		dumbDustParticle.particleSystem.Play();		
		
		// dust beast out
		EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.poke, transform.position, transform));
		
		// crazy bean transform
		EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.crabbitTransformWeak, transform.position, transform));
	}
	
	void DisplayWeakenedArrow()
	{
		weakArrow.SetActive(true);
		weakArrow.transform.localPosition = weakArrowPos;
	}
	
	/// <summary>
	/// Stops the telegraph ramp and fades the crossfade from wherever it reached back to 0 over 0.1
	/// seconds.
	/// </summary>
	void RestoreColor()
	{
		iTween.StopByName("telegraph");
		float newValue = grafx.renderer.material.GetFloat("_CrossFadeAmount");
		iTween.ValueTo(gameObject, iTween.Hash("from", newValue, "to",  0.0f, "onupdate", "TweenCrossfade", "time", 0.1f));
	}
	
	/// <summary>
	/// Reads telegraphCounter, which already holds this attack's telegraph length. The tint ramp
	/// waits half that time and takes the other half, converted to real seconds by attackScalar;
	/// for example, type 4 at scalar 1.15 waits about 0.65 s and then ramps for 0.65 s.
	/// </summary>
	void SetTelegraphColor()
	{
		iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to",  0.6f, "onupdate", "TweenCrossfade", "time", telegraphCounter*0.5f/attackScalar, "delay", telegraphCounter*0.5f/attackScalar, "name", "telegraph", "easetype", iTween.EaseType.easeInQuad));
		grafx.renderer.material.color = telegraphColor;
	}
	
	/// <summary>
	/// Cancels any telegraph ramp and flashes the crossfade from full back to 0 over 0.2 seconds.
	/// </summary>
	void SetDamageColor()
	{
		iTween.StopByName("telegraph");
		grafx.renderer.material.color = Color.white;
		iTween.ValueTo(gameObject, iTween.Hash("from", 1, "to",  0.0f, "onupdate", "TweenCrossfade", "time", 0.2f));
	}
	
	/// <summary>
	/// This is the onupdate target of the ValueTo tweens above; it writes each value to the
	/// shader's _CrossFadeAmount.
	/// </summary>
	void TweenCrossfade(float f) 
	{
		grafx.renderer.material.SetFloat("_CrossFadeAmount", f);
	}
	
	/// <summary>
	/// Turns on the crazy look for the enraged phase on difficulty 2: music, a sound at camera
	/// height one unit in front of the camera, a restarted gleam burst, swapped textures and tint,
	/// and the ground's matching cycle. Globals.bossIsCrazy also makes burrs spawned later take the
	/// crazy texture.
	/// </summary>
	void TurnCrazy()
	{
		EventRouter.Publish(Globals.eventTypes.PLAYMUSIC, this, new PlayMusicEvent(MusicManager.musics.CRAZYBOSS, 0.01f, true));
		Globals.bossIsCrazy = true;
		EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.crazySpawn, new Vector3(transform.position.x, Camera.main.transform.position.y, Camera.main.transform.position.z+1), null));
		
		gleamParticle.SetActive(false);
		gleamParticle.SetActive(true);
		gleamParticle.particleSystem.Clear();
		gleamParticle.transform.position = transform.position + (Vector3.up * 1);
		gleamParticle.particleSystem.Simulate(0);
		gleamParticle.particleSystem.Play();
						
		crazyParticle.SetActive(true);
		grafx.renderer.material.SetTexture("_MatCap", crazytex);
		grafx.renderer.material.mainTexture = purpletex;
		grafx.renderer.material.color = crazyColor;
		
		ground.GetComponent<DifficultyColorChanger>().CrazyMatcycle();
	}
	
	/// <summary>
	/// Reverses TurnCrazy on defeat: stops the music and restores the cached textures and white
	/// tint.
	/// </summary>
	void TurnUnCrazy()
	{
		EventRouter.Publish(Globals.eventTypes.STOPMUSIC, this, 0.01f);
		EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.crazySpawn, new Vector3(transform.position.x, Camera.main.transform.position.y, Camera.main.transform.position.z+1), null));
		
		gleamParticle.SetActive(false);
		gleamParticle.SetActive(true);
		gleamParticle.particleSystem.Clear();
		gleamParticle.transform.position = transform.position + (Vector3.up * 1);
		gleamParticle.particleSystem.Simulate(0);
		gleamParticle.particleSystem.Play();
		
		Globals.bossIsCrazy = false;
		grafx.renderer.material.SetTexture("_MatCap", normalMatcapTex);
		grafx.renderer.material.mainTexture = normalTex;
		grafx.renderer.material.color = Color.white;
		crazyParticle.SetActive(false);
		
		ground.GetComponent<DifficultyColorChanger>().UnsetAllCrazyStuff();
	}
	
	/// <summary>
	/// The normal list holds two melee picks from 1 to 3 (integer Random.Range excludes its upper
	/// bound), plus types 4, 5 and 6. The dumb list has all three melee types and no lob.
	/// </summary>
	void PopulateAttackList()
	{
		if (dumb)
		{
			attackTypeList.Add(1);
			attackTypeList.Add(2);
			attackTypeList.Add(3);
			attackTypeList.Add(4);
			attackTypeList.Add(6);
		}
		else
		{
			attackTypeList.Add(Random.Range(1, 4));
			attackTypeList.Add(Random.Range(1, 4));
			attackTypeList.Add(4);
			attackTypeList.Add(5);
			attackTypeList.Add(6);
		}
	}
}
