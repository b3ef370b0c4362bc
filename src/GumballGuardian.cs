/*
 * Runs a boss fight as a timer-driven state machine inside LateUpdate. Scaled time builds up in
 * attackCount until it passes attackThreshold. An attack type is then drawn from a bag that
 * refills when empty, and the attack moves through two countdowns: telegraphCounter shows warning
 * cues, and attackColliderCounter fires hitboxes, effects and projectiles. Each countdown can
 * re-arm the other, and the attack ends by setting attackCount just under the threshold.
 * TakeDamage interrupts the current attack and weakens the boss once damageCount reaches
 * amountOfHealth. When the anger countdown from SetAngerCounter expires, the boss either enters a
 * faster angry phase or dies, depending on whether it is already angry.
 */
using UnityEngine;
using System.Collections.Generic;

public class GumballGuardian : MonoBehaviour {

	public Animator animator;

	/// <summary>
	/// attackColliders[0..2] are the laser hitboxes for lanes -1, 0 and 1, found at index lane + 1.
	/// attackColliders[3] is the flame hitbox. The per-lane laser cues are attackCues[5..7], found
	/// at index lane + 6.
	/// </summary>
	public GameObject[] attackColliders;
	public GameObject[] attackEffects;
	public GameObject[] attackCues;

	public GameObject[] gumballs;

	public GameObject runes;
	public GameObject neck;

	public GameObject player;

	public GameObject brokenVersion;
	public GameObject unbrokenVersion;

	public GameObject crack;

	public GameObject bossMeter;

	public GameObject weakArrow;
	public GameObject bigWeakCollider;
	
	public GameObject grafx;
	public GameObject glassGrafx;
	
	public GameObject ground;
	
	public GameObject dumbDustParticle;
	public GameObject dumbStars;

	/// <summary>
	/// Scaled seconds counted toward attackThreshold. It is set to -99 while an attack runs so no
	/// second attack can start. When an attack ends or is interrupted, it is set just below the
	/// threshold.
	/// </summary>
	private float attackCount;
	/// <summary>
	/// Computed once in OnEnable as 7.5 * attackScalar. Because attackCount also grows at
	/// attackScalar per second, the idle wait is 7.5 s at either starting speed. Angry raises
	/// attackScalar to 1.5 without recomputing this value, so later waits shrink: starting from
	/// 1.3, 9.75 / 1.5 = 6.5 s.
	/// </summary>
	private float attackThreshold;
	/// <summary>
	/// Speed multiplier: 1 at difficulty 0, 1.3 otherwise, and 1.5 once angry. It speeds up every
	/// countdown and divides most iTween durations.
	/// </summary>
	private float attackScalar;
	private float runeRotateSpeed = 10.0f;
	/// <summary>
	/// Countdown started by SetAngerCounter. When it reaches zero it triggers either Angry or
	/// death.
	/// </summary>
	private float angerCounter;
	/// <summary>
	/// Time until the next telegraph step of the current attackType. Nothing happens while it is at
	/// or below zero.
	/// </summary>
	private float telegraphCounter;
	/// <summary>
	/// Time until the next hit step of the current attackType. Both this and telegraphCounter are
	/// zeroed by TakeDamage to cancel an attack in progress.
	/// </summary>
	private float attackColliderCounter;
	/// <summary>
	/// Scaled seconds a weakened boss stays down before WeakenedTimeout runs.
	/// </summary>
	private float recoveryThreshold = 7.0f;
	/// <summary>
	/// Cooldown for obstacle hits in OnTriggerEnter. It drops every frame and blocks damage while
	/// above zero.
	/// </summary>
	private float gumballBuffer;
	private float explodeCount;
	/// <summary>
	/// Damage taken against amountOfHealth. HitByFriend and WeakenedTimeout also write it directly.
	/// </summary>
	private float damageCount;
	private float recoveryCount;

	private int amountOfHealth;
	private int attackType;
	/// <summary>
	/// Steps remaining in the current attack. For laser types 0 and 1 it doubles as a descending
	/// index into laserAttackList.
	/// </summary>
	private int numberOfAttacksLeft;
	/// <summary>
	/// Sweep direction of the flame attack, either 1 or -1. It flips between the two passes of a
	/// double fire.
	/// </summary>
	private int flameDir;
	/// <summary>
	/// Frames counted since colliders were queued in deactivateColliders.
	/// </summary>
	private int deactivateColliderCount;

	/// <summary>
	/// When set, the next LateUpdate resets the AttackType parameter to 0. This makes a newly
	/// chosen AttackType visible to the animator for only about one frame.
	/// </summary>
	private bool clearAttack;
	private bool weakened;
	private bool angry;
	private bool dead;
	private bool doubleFire;
	private bool lookAtPlayer;
	/// <summary>
	/// Set for the first shot of a gumball volley only. That shot gets a wind-up three times
	/// longer.
	/// </summary>
	private bool firstGumball;
	/// <summary>
	/// Set by the dumb-dust event. It only changes which types PopulateAttackList puts into the
	/// bag.
	/// </summary>
	private bool dumb;

	private Vector3 neckOriginalRot;
	private Vector3 weakArrowPos;

	private Color[] runesColors;
	private Color glassColor;
	public Material runesMat;
	public Material glassMat;

	/// <summary>
	/// Lane offsets (-1, 0, 1) for the laser attacks. The same entries drive both the telegraph and
	/// the hit phase, so it must not change between them.
	/// </summary>
	private List<int> laserAttackList;
	/// <summary>
	/// Bag of attack types. Each draw removes one entry, and PopulateAttackList refills it only
	/// when it is empty.
	/// </summary>
	private List<int> attackTypeList;
	/// <summary>
	/// Projectile pool reused in round-robin order. It needs at least one gumball, or the shot in
	/// attack type 3 fails.
	/// </summary>
	private List<GameObject> projectiles;
	/// <summary>
	/// Hitboxes turned on by a laser hit. LateUpdate switches them off a few frames later.
	/// </summary>
	private List<GameObject> deactivateColliders;

	public GameObject crazyParticle;
	public GameObject gleamParticle;
	public GameObject gleamParticleMini;
	public Texture crazytex;
	public Texture purpletex;
	private Texture normalTex;
	private Texture normalMatcapTex;
	private Color crazyColor = new Color( .5F, 0.0F, 1.0F );
	/// <summary>
	/// Telegraph and hit delays indexed by attackType 0 to 3. Type 4 has no entry and never reads
	/// them.
	/// </summary>
	private float[] telegraphTiming = new float[] { 1.3f, 1.3f, 1.25f, 1f };
	private float[] attackTiming = new float[] { 1.2f, 1f, .2f, .2f };


	void Awake()
	{
		// These subscriptions are made once and not removed in this class. HitByFriend therefore
		// checks activeInHierarchy itself.
		EventRouter.Subscribe( Globals.eventTypes.FRIENDATTACK, HitByFriend );
		EventRouter.Subscribe( Globals.eventTypes.USEDUMBDUST, SetDumb );
		// The starting textures are stored so OnEnable and TurnUnCrazy can restore the boss after
		// crazy mode.
		normalTex = grafx.renderer.material.mainTexture;
		normalMatcapTex = grafx.renderer.material.GetTexture("_MatCap");
		laserAttackList = new List<int>();
		attackTypeList = new List<int>();
		projectiles = new List<GameObject>();
	}

	// Use this for initialization
	void Start () {
		runesColors = new Color[3];
		runesColors[0] = new Color(0.8f, 1f, 0.2f);
		runesColors[1] = new Color(1f, 0.2f, 0.2f);
		runesColors[2] = new Color(0.2f, 0.8f, 1f);

		// Fixes the glass at half opacity and remembers that color. DamageGlass flashes from
		// opaque white back to this color.
		glassMat.color = new Color(glassMat.color.r, glassMat.color.g, glassMat.color.b, 0.5f);
		glassColor = glassMat.color;

		foreach (GameObject g in gumballs)
		{
			projectiles.Add(g);
		}
		deactivateColliders = new List<GameObject>();
		// Rest pose for the neck. Every attack and stagger rotates the neck back to this value.
		neckOriginalRot = neck.transform.localEulerAngles;
		weakArrowPos = new Vector3(0, 1.75f, -0.8f);
	}
	
	/// <summary>
	/// Resets the fight each time the boss is enabled: hides the broken model and cues, clears the
	/// attack bag, restores normal looks and refills the health meter.
	/// </summary>
	void OnEnable () {
		crack.SetActive(false);
		unbrokenVersion.SetActive(true);
		brokenVersion.SetActive(false);

		bigWeakCollider.SetActive(false);

		attackScalar = 1;
		animator.speed = 1;

		//initialize variables
		explodeCount = 0.7f;
		attackColliderCounter = 0f;
		telegraphCounter = 0f;
		damageCount = 0;
		StopBreathingFire();
		attackCues[0].particleSystem.Stop();
		attackCues[4].particleSystem.Stop();
		attackCues[1].SetActive(false);
		attackCues[2].SetActive(false);

		attackCount = 0f;
		lookAtPlayer = false;
		dead = false;
		weakened = false;
		angry = false;

		iTween.ScaleTo(runes, Vector3.zero, 0.5f);
		attackTypeList.Clear();

		dumbStars.SetActive(false);
		dumb = false;

		iTween.RotateTo(neck, 
			iTween.Hash(
			"rotation", neckOriginalRot, 
			"time", 0.5f, 
			"easetype", iTween.EaseType.easeInOutSine,
			"islocal", true
			)
		);

		// Health is counted in hits. TakeDamage staggers on every hit and weakens once damageCount
		// reaches it.
		amountOfHealth = 8;

		bossMeter.GetComponent<BossHealthMeter>().FillMeter(amountOfHealth);
		// Difficulty 0 starts already angry and at normal speed, so its first anger expiry kills
		// the boss. Higher difficulties run 1.3 times faster and go through Angry first.
		if (Globals.portalDifficulty == 0) angry = true;
		else
		{
			animator.speed = 1.3f;
			attackScalar = 1.3f;
		}

		// Example: at scalar 1.3 the threshold is 9.75, and attackCount grows 1.3 per second, so
		// the first attack still comes after 7.5 s when monsterMoveScalar is 1.
		attackThreshold = 7.5f * attackScalar;

		// Plays the intro cry 7 seconds after the fight starts. Angry plays it again.
		Invoke("IntroSound", 7f);

		Globals.bossIsCrazy = false;
		grafx.renderer.material.SetTexture("_MatCap", normalMatcapTex);
		grafx.renderer.material.mainTexture = normalTex;
		grafx.renderer.material.color = Color.white;
		crazyParticle.SetActive(false);
		glassGrafx.SetActive(true);
		grafx.layer = 0;
	}

	void OnDisable () {
		// Unity objects test false once destroyed, so the lane cues are left alone when disabling
		// happens during teardown.
		if (gameObject)
		{
			attackCues[5].SetActive(false);
			attackCues[6].SetActive(false);
			attackCues[7].SetActive(false);
		}
	}

	void IntroSound()
	{
		EventRouter.Publish( Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent( SFXManager.SFX.gumballIntro, transform.position));
	}

	// Update is called once per frame
	void LateUpdate () 
	{
		// Completes the one-frame AttackType pulse set when an attack was chosen on the previous
		// LateUpdate.
		if (clearAttack)
		{
			clearAttack = false;
			animator.SetInteger("AttackType", 0);
		}

		// The Animator evaluates between Update and LateUpdate, so clearing these bools here turns
		// each into a one-frame pulse. Bools set later in this same LateUpdate, such as Attack or
		// Stagger, survive to the next animation step. While the broken model is shown, clearing
		// is skipped, which leaves Dead set.
		if (unbrokenVersion.activeSelf)
		{
			if (animator.GetBool("Stagger"))
			{
				animator.SetBool("Stagger", false);
			}
			if (animator.GetBool("Dead"))
			{
				animator.SetBool("Dead", false);
			}
			if (animator.GetBool("Attack"))
			{
				animator.SetBool("Attack", false);
			}
			if (animator.GetBool("Hit"))
			{
				animator.SetBool("Hit", false);
			}
		}

		// Hitboxes stay on until the fourth LateUpdate with a non-empty queue. One shared count
		// covers the whole queue, so a collider added mid-count is switched off with the earlier
		// ones.
		if (deactivateColliders.Count > 0)
		{
			deactivateColliderCount++;
			if (deactivateColliderCount > 3)
			{
				foreach (GameObject g in deactivateColliders)
				{
					g.SetActive(false);
				}
				deactivateColliders.Clear();
				deactivateColliderCount = 0;
			}
		}

		gumballBuffer -= Time.deltaTime;
		// The rune ring spins about world Y at runeRotateSpeed degrees per second, scaled by
		// speed. A negative speed reverses the spin.
		runes.transform.GetChild(0).Rotate(0, Time.deltaTime * runeRotateSpeed * attackScalar, 0, Space.World);

		if (lookAtPlayer)
		{
			// Tracks the player by turning the neck about local X by 16.6 degrees per unit of
			// player X. For example, a player at x = 1.5 gives about 24.9 degrees.
			Vector3 newRot = new Vector3(player.transform.position.x * 16.6f, neck.transform.localEulerAngles.y, neck.transform.localEulerAngles.z);
			iTween.RotateUpdate(neck,
				iTween.Hash(
				"rotation", newRot,
				"time", 0.5f / attackScalar,
				"islocal", true
				)
			);
		}

		if (!weakened)
		{
			// While weakened, no new attack can be chosen.
			attackCount += Time.deltaTime * attackScalar * Globals.monsterMoveScalar;
			if (attackCount > attackThreshold)
			{
				clearAttack = true;
				animator.SetBool("Attack", false);
				if (attackTypeList.Count == 0) PopulateAttackList();
				int randNum = Random.Range(0, attackTypeList.Count);
				attackType = attackTypeList[randNum];
				attackTypeList.RemoveAt(randNum);
				// Type 4 is a pause with no case below. The next draw happens after 0.5 scaled
				// seconds.
				if (attackType == 4)
				{
					attackCount = attackThreshold - 0.5f;
					telegraphCounter = 0;
				}
				else
				{
					// Half of type 1 draws become type 0, so the two laser variants share one slot
					// in the bag.
					if (attackType == 1 && Random.Range(0, 2) == 0)
					{
						attackType = 0;
					}
					attackCount = -99f;
					// Starts the telegraph phase. For example, type 2 waits 1.25 scaled seconds
					// before its flames.
					telegraphCounter = telegraphTiming[attackType];
				}

				switch (attackType)
				{
					case 0:
						animator.SetInteger("AttackType", 1);
						runes.transform.localScale = Vector3.zero;
						runeRotateSpeed = 10f;
						runes.SetActive(true);
						runesMat.color = runesColors[0];

						iTween.ScaleTo(runes, Vector3.one, 0.5f);

						//Setup all the randomized locations for the attack colliders.
						
						numberOfAttacksLeft = DetermineNumberOfAttacks();
						// Lane order and count are fixed here. The telegraph and hit phases then
						// walk the same entries from the top index down.
						PrepSequentialLasers(numberOfAttacksLeft);

						attackCues[0].SetActive(false);
						// The cue is switched off and on so it restarts even if a previous attack
						// left it active.
						attackCues[0].SetActive(true);
						attackCues[0].particleSystem.Play();

						EventRouter.Publish( Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent( SFXManager.SFX.gumballAura, transform.position));

						break;
					// Lasers that telegraph and fire together rather than in sequence.
					case 1:
						animator.SetInteger("AttackType", 1);
						runes.transform.localScale = Vector3.zero;
						runeRotateSpeed = -20f;
						runes.SetActive(true);
						runesMat.color = runesColors[0];

						iTween.ScaleTo(runes, Vector3.one, 0.5f);

						attackCues[0].SetActive(false);
						attackCues[0].SetActive(true);
						attackCues[0].particleSystem.Play();

						laserAttackList.Clear();
						laserAttackList.Add(0);
						laserAttackList.Add(-1);
						laserAttackList.Add(1);

						// One of the three lanes is always dropped, leaving two. Difficulty 0
						// drops a second, leaving one.
						laserAttackList.RemoveAt(Random.Range(0, laserAttackList.Count));
						if (Globals.portalDifficulty == 0) laserAttackList.RemoveAt(Random.Range(0, laserAttackList.Count));

						EventRouter.Publish( Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent( SFXManager.SFX.gumballAura, transform.position));
						break;
					case 2:
					animator.SetInteger("AttackType", 2);

					attackCues[3].SetActive(false);
					attackCues[3].SetActive(true);
					attackCues[3].particleSystem.Play();

					lookAtPlayer = false;
					// The flame sweep direction is picked at random. Half the time it sweeps twice
					// (doubleFire).
					flameDir = 1;
					if (Random.Range(0, 2) == 0) flameDir = -1;

					doubleFire = false;
					if (Random.Range(0, 2) == 0)
					{
						doubleFire = true;
						runeRotateSpeed = -20f;
					}

					// iTween RotateBy amounts are in full turns, so 5/45 is a 40 degree lead-in
					// opposite to the coming sweep.
					iTween.RotateBy(neck, 
								iTween.Hash(
							"x", 5f/45f * flameDir,
							"time", 1.2f / attackScalar,
							"easetype", iTween.EaseType.easeInOutSine
							)
						);

						EventRouter.Publish( Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent( SFXManager.SFX.gumballflamecharge, transform.position));
						break;
					case 3:
						animator.SetInteger("AttackType", 3);
						// Tilts the neck 35 degrees (7/72 turn) about Z. On completion
						// ToggleLookAtPlayer switches tracking on, since it was off here.
						iTween.RotateBy(neck, 
								iTween.Hash(
							"z", 7f/72f,
							"time", 0.5f / attackScalar,
							"easetype", iTween.EaseType.easeInOutSine,
							"oncompletetarget", gameObject,
							"oncomplete", "ToggleLookAtPlayer"
							)
						);

						int randomAmtOfAttacks = 6;
						if (Globals.portalDifficulty > 0) randomAmtOfAttacks = 3;
						// The upper bound of the integer Random.Range is excluded. This gives 1 to
						// 5 shots at difficulty 0 and 1 to 2 at higher difficulties.
						numberOfAttacksLeft = Random.Range(1, randomAmtOfAttacks);

						firstGumball = true;

						attackCues[4].SetActive(false);
						attackCues[4].SetActive(true);
						attackCues[4].particleSystem.Play();

						EventRouter.Publish( Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent( SFXManager.SFX.gumballCharge, transform.position));
						break;
				}
			}
		}
		if (telegraphCounter > 0)
		{
			telegraphCounter -= Time.deltaTime * attackScalar * Globals.monsterMoveScalar;
			if (telegraphCounter <= 0)
			{
				GameObject attackCue = null;

				switch (attackType)
				{
					case 0://If in Sequential Mode...
						if (numberOfAttacksLeft > 0)//If we have lasers left to display...
						{
							numberOfAttacksLeft--;//remove this one (whole point here is to set a different facing for each telegraph)
							attackCues[1].SetActive(true);
							iTween.Stop(attackCues[1]);
							attackCues[1].transform.localEulerAngles = new Vector3(35f, 0, 0);
							// Lane cue placement mirrors X and pulls side lanes closer. Lane -1
							// gives (1, 1.4, 2.0) and lane 0 gives (0, 1.4, 2.5).
							float zPos = laserAttackList[numberOfAttacksLeft];
							attackCues[1].transform.localPosition = new Vector3(zPos * -1f, 1.4f, 2.5f - (Mathf.Abs(zPos) * 0.5f));
							iTween.ScaleTo(attackCues[1], Vector3.one, 0.5f / attackScalar);
							// Each cue sweeps -100 degrees (-10/36 turn) and shrinks away when the
							// sweep finishes.
							iTween.RotateBy(attackCues[1], iTween.Hash(
								"x", -10f / 36f,
								"easetype", iTween.EaseType.easeInOutSine,
								"time", 0.75f / attackScalar,
								"oncomplete", "ScaleLaserDown",
								"oncompletetarget", gameObject,
								"oncompleteparams", attackCues[1]
								)
							);
							//Up the count back to the telegraph timing and repeat!
							telegraphCounter = telegraphTiming[attackType] * 0.75f;

							float pitch = 1f + laserAttackList[numberOfAttacksLeft] * 0f;
							object[] parms = {
						new PlaySFXEvent(SFXManager.SFX.gumballLaser, attackCues[1].transform.position, attackCues[1].transform),
						pitch
					};
							EventRouter.Publish(Globals.eventTypes.PLAYSFXATPITCH, this, parms);

							attackCue = attackCues[laserAttackList[numberOfAttacksLeft] + 6];
							attackCue.SetActive(false);
							attackCue.SetActive(true);
							attackCue.particleSystem.Simulate(0);
							attackCue.particleSystem.Play();
						}
						else//Since our numberOfAttacksLeft is 0, means we have shown enough laser telegraphs and can do the attack
						{
							attackCues[0].particleSystem.Stop();

							//These have no animations so we need a small delay considering telegraphing is done in sequence.
							attackColliderCounter = attackTiming[attackType] * 0.1f;
							// The count is reset while laserAttackList is left unchanged, so the
							// hit phase fires the same lanes in the same top-down order as the
							// telegraphs.
							numberOfAttacksLeft = DetermineNumberOfAttacks();
						}
						break;
					// All lanes are telegraphed at once. numberOfAttacksLeft becomes the lane
					// count, 1 or 2, and each counts toward the single hit phase 1.4 scaled
					// seconds later (1.0 * 1.4).
					case 1:
						attackCues[0].particleSystem.Stop();
						attackCues[1].SetActive(true);
						iTween.Stop(attackCues[1]);
						attackCues[1].transform.localEulerAngles = new Vector3(35f, 0, 0);
						float z1 = laserAttackList[0];
						attackCues[1].transform.localPosition = new Vector3(z1 * -1f, 1.5f, 2.5f - (Mathf.Abs(z1) * 0.5f));
						iTween.ScaleTo(attackCues[1], Vector3.one, 0.5f / attackScalar);
						iTween.RotateBy(attackCues[1], iTween.Hash(
							"x", -10f/36f,
							"easetype", iTween.EaseType.easeInOutSine,
							"time", 0.75f / attackScalar,
							"oncomplete", "ScaleLaserDown",
							"oncompletetarget", gameObject,
							"oncompleteparams", attackCues[1]
							)
						);

						float pitch2 = 1f + laserAttackList[0] * 0f;
						object[] parms2 = {
					new PlaySFXEvent(SFXManager.SFX.gumballLaser, attackCues[1].transform.position, attackCues[1].transform),
					pitch2
				};
						EventRouter.Publish(Globals.eventTypes.PLAYSFXATPITCH, this, parms2);

						attackCue = attackCues[laserAttackList[0] + 6];
						attackCue.SetActive(false);
						attackCue.SetActive(true);
						attackCue.particleSystem.Simulate(0);
						attackCue.particleSystem.Play();

						numberOfAttacksLeft = 1;
						if (Globals.portalDifficulty > 0)
						{
							numberOfAttacksLeft = 2;

							// The second lane uses attackCues[2] and laserAttackList[1]. That
							// entry exists only when difficulty is above 0, matching this branch.
							attackCues[2].SetActive(true);
							iTween.Stop(attackCues[2]);
							attackCues[2].transform.localEulerAngles = new Vector3(35f, 0, 0);
							float z2 = laserAttackList[1];
							attackCues[2].transform.localPosition = new Vector3(z2 * -1f, 1.5f, 2.5f - (Mathf.Abs(z2) * 0.5f));
							iTween.ScaleTo(attackCues[2], Vector3.one, 0.5f / attackScalar);
							iTween.RotateBy(attackCues[2], iTween.Hash(
								"x", -10f/36f,
								"easetype", iTween.EaseType.easeInOutSine,
								"time", 0.75f / attackScalar,
								"oncomplete", "ScaleLaserDown",
								"oncompletetarget", gameObject,
								"oncompleteparams", attackCues[2]
								)
							);

							pitch2 = 1f + laserAttackList[1] * 0f;
							parms2 = new object[] {
						new PlaySFXEvent(SFXManager.SFX.gumballLaser, attackCues[2].transform.position, attackCues[2].transform),
						pitch2
					};
							EventRouter.Publish(Globals.eventTypes.PLAYSFXATPITCH, this, parms2);

							attackCue = attackCues[laserAttackList[1] + 6];
							attackCue.SetActive(false);
							attackCue.SetActive(true);
							attackCue.particleSystem.Simulate(0);
							attackCue.particleSystem.Play();
						}
						attackColliderCounter = attackTiming[attackType] * 1.4f;
						
					break;
					case 2:
						// Flames start and the neck sweeps 80 degrees (-10/45 turn) against the
						// lead-in. Example with flameDir 1: it goes from +40 to -40 degrees.
						attackEffects[2].SetActive(false);
						attackEffects[2].SetActive(true);
						attackEffects[2].particleSystem.Play();

						iTween.RotateBy(neck, 
										iTween.Hash(
									"x", -10f/45f * flameDir,
									"time", 2f / attackScalar,
									"easetype", iTween.EaseType.easeInOutSine
									)
								);

						attackColliders[3].SetActive(true);
						// A double fire re-arms this telegraph with the direction flipped, so the
						// case runs once more and sweeps back from -40 to +40. Only the second
						// pass arms the 2.5 s hit phase that ends the attack.
						if (doubleFire)
						{
							telegraphCounter = 2.5f;
							flameDir *= -1;
							doubleFire = false;
						}
						else attackColliderCounter = 2.5f;

						break;
					case 3:
						// Wind-up for one gumball. Tracking stops and the neck tilts 15 degrees
						// (-1/24 turn) about Z over 0.2 scaled seconds, or 0.6 for the first shot.
						// The hit phase then fires the shot.
						if (numberOfAttacksLeft > 0)
						{
							numberOfAttacksLeft--;
							lookAtPlayer = false;
							float z = attackTiming[attackType];
							if (firstGumball)
							{
								z *= 3f;
								firstGumball = false;
							}
							iTween.RotateBy(neck, 
								iTween.Hash(
							"z", -1f/24f,
							"time", z/ attackScalar,
							"easetype", iTween.EaseType.easeInOutSine
							)
						);
							attackColliderCounter = z;
						}
						else
						{
							// When the volley is finished, the neck returns to rest and the next
							// attack is due after 1 scaled second.
							iTween.RotateTo(neck, 
											iTween.Hash(
										"rotation", neckOriginalRot, 
										"time", 0.5f, 
										"easetype", iTween.EaseType.easeInOutSine,
										"islocal", true
										)
									);
							animator.SetInteger("AttackType", -1);
							lookAtPlayer = false;
							attackCount = attackThreshold - 1.0f;
							attackCues[4].particleSystem.Stop();
						}
						break;
				}
			}
		}
		if (attackColliderCounter > 0)
		{
			attackColliderCounter -= Time.deltaTime * attackScalar * Globals.monsterMoveScalar;
			if (attackColliderCounter <= 0)
			{
				switch (attackType)
				{
					case 0:
						// Sequential lasers fire one lane per step, 1.2 scaled seconds apart. The
						// blast effect is moved to the X of that lane's hitbox.
						if (numberOfAttacksLeft > 0)
						{
							numberOfAttacksLeft--;
							GameObject targetCollider = attackColliders[laserAttackList[numberOfAttacksLeft] + 1];

							attackEffects[0].SetActive(false);
							attackEffects[0].SetActive(true);
							attackEffects[0].transform.position = new Vector3(targetCollider.transform.position.x, attackEffects[0].transform.position.y, attackEffects[0].transform.position.z);
							attackEffects[0].particleSystem.Play();
							targetCollider.SetActive(true);
							deactivateColliders.Add(targetCollider);

							animator.SetBool("Attack", true);

							attackColliderCounter = attackTiming[attackType];

							EventRouter.Publish( Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent( SFXManager.SFX.gumballExplosion, attackEffects[0].transform.position));
						}
						else//If all sequential lasers shown, end of attack
						{
							laserAttackList.Clear();
							animator.SetInteger("AttackType", -1);
							iTween.ScaleTo(runes, Vector3.zero, 0.5f);

							attackCount = attackThreshold - 1.0f;
						}
						break;
					case 1:
						if (numberOfAttacksLeft > 0)
						{
							numberOfAttacksLeft--;
							GameObject targetCollider = attackColliders[laserAttackList[numberOfAttacksLeft] + 1];

							// Simultaneous lasers use attackEffects at index numberOfAttacksLeft.
							// With two lanes they use effects 1 and then 0, so the blasts do not
							// share one effect.
							attackEffects[numberOfAttacksLeft].SetActive(false);
							attackEffects[numberOfAttacksLeft].SetActive(true);
							attackEffects[numberOfAttacksLeft].transform.position = new Vector3(targetCollider.transform.position.x, attackEffects[numberOfAttacksLeft].transform.position.y, attackEffects[numberOfAttacksLeft].transform.position.z);
							attackEffects[numberOfAttacksLeft].particleSystem.Play();
							targetCollider.SetActive(true);
							deactivateColliders.Add(targetCollider);

							animator.SetBool("Attack", true);

							attackColliderCounter = 0.01f; //This is specifically low because, if we're doing two lasers, the first few frames will be one telegraph timing, then another timing for the second, so no animation stuff is needed here.

							EventRouter.Publish( Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent( SFXManager.SFX.gumballExplosion, attackEffects[numberOfAttacksLeft].transform.position));
						}
						else//If all lasers shown, end of attack
						{
							laserAttackList.Clear();
							animator.SetInteger("AttackType", -1);
							iTween.ScaleTo(runes, Vector3.zero, 0.5f);

							attackCount = attackThreshold - 1.0f;
						}
					break;
					case 2:
						// The flame ends: the fire stops now, and EndAttack clears AttackType once
						// the neck has returned to rest.
						iTween.RotateTo(neck, 
										iTween.Hash(
									"rotation", neckOriginalRot,
									"islocal", true,
									"time", 0.5f, 
									"easetype", iTween.EaseType.easeInOutSine,
							   		"oncompletetarget", gameObject,
									"oncomplete", "EndAttack"
									)
								);

						StopBreathingFire();
						
						attackCount = attackThreshold - 1.0f;
					break;
					case 3:
						// Recoil after a shot: 15 degrees back over 0.15 scaled seconds, with
						// tracking switched on again when it finishes.
						animator.SetBool("Attack", true);
						iTween.RotateBy(neck, 
								iTween.Hash(
							"z", 1f/24f,
							"time", 0.15f / attackScalar,
							"easetype", iTween.EaseType.easeInOutQuart,
							"oncompletetarget", gameObject,
							"oncomplete", "ToggleLookAtPlayer"
							)
						);

						// Trigger a projectile
						attackEffects[3].SetActive(false);
						attackEffects[3].SetActive(true);
						attackEffects[3].particleSystem.Play();
						// Takes the oldest pooled gumball and moves it to the back. With N
						// gumballs, each one is reused every N shots.
						GameObject newProjectile = projectiles[0];
						projectiles.RemoveAt(0);
						projectiles.Add(newProjectile);

						newProjectile.SetActive(false);
						newProjectile.SetActive(true);
						iTween.Stop(newProjectile);

						newProjectile.transform.position = attackEffects[3].transform.position;
						// The neck X angle is mapped into -180 to 180 and divided by 20. For
						// example, 350 degrees becomes -10, giving -0.5, and 15 degrees gives
						// 0.75.
						float adjustedRot = neck.transform.localEulerAngles.x;
						if (adjustedRot > 180f) adjustedRot -= 360f;
						float normalizedAngle = adjustedRot / 20f;
						newProjectile.GetComponent<BossProjectile>().Shoot(normalizedAngle, 0.4f);

						// Re-arms the type 3 telegraph after 0.3 to 0.6 seconds. It then either
						// winds up the next shot or ends the volley.
						telegraphCounter = Random.Range(0.3f, 0.6f);

						EventRouter.Publish( Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent( SFXManager.SFX.gumballShoot, transform.position));
						if (Globals.bossIsCrazy) newProjectile.GetComponent<CrazyEffect>().SetCrazy(crazytex, null, gleamParticleMini);
						break;
				}
			}
		}
		if (angerCounter > 0)
		{
			angerCounter -= Time.deltaTime;
			if (angerCounter <= 0)
			{
				// The first expiry when not angry starts the second phase. An expiry while angry
				// kills the boss.
				if (!angry)
				{
					Angry();
					animator.SetBool("Stagger", true);
				}
				else
				{
					animator.speed = 1f;
					animator.SetBool("Dead", true);

					damageCount = -50f; //for hard difficulty!
					dead = true;
					crack.SetActive(false);

					// Defeat is reported 3 seconds after the shatter.
					Invoke("WasDefeated", 3f);
					ShatterSound();
					if (Globals.bossIsCrazy) TurnUnCrazy();
					weakArrow.SetActive(false);
				}
			}
		}

		if (dead)
		{
			// Once dead, the unbroken model is swapped for the broken one every frame.
			explodeCount -= Time.deltaTime;
			unbrokenVersion.SetActive(false);
			brokenVersion.SetActive(true);
		}

		if (weakened)
		{
			// The recovery time runs faster at higher speed. SetAngerCounter sets it to -100,
			// which holds off WeakenedTimeout while the anger countdown runs.
			recoveryCount += Time.deltaTime * attackScalar;
			if (recoveryCount > recoveryThreshold)
			{
				WeakenedTimeout();
			}
		}

	}

	void ShatterSound()
	{
		EventRouter.Publish( Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent( SFXManager.SFX.gumballShatter, transform.position));
	}

	/// <summary>
	/// Turns off all flame visuals and the flame hitbox. It is used at fight start, at the end of a
	/// flame attack and when a hit interrupts one.
	/// </summary>
	void StopBreathingFire()
	{
		attackCues[3].particleSystem.Stop();
		attackEffects[2].particleSystem.Stop();
		attackColliders[3].SetActive(false);
	}

	/// <summary>
	/// Called by iTween on completion. It flips tracking, so the order of calls decides whether
	/// tracking ends up on.
	/// </summary>
	void ToggleLookAtPlayer()
	{
		lookAtPlayer = !lookAtPlayer;
	}

	void EndAttack()
	{
		animator.SetInteger("AttackType", -1);
	}

	void ScaleLaserDown(GameObject laser)
	{
		iTween.ScaleTo(laser, Vector3.zero, 0.5f);
	}

	/// <summary>
	/// Returns true only when the boss is already weakened, and false when it is dead or not yet
	/// weakened. Every hit on an unweakened boss staggers it and cancels its attack.
	/// </summary>
	public bool TakeDamage()
	{
		if (dead) return false;
		DamageGlass();

		// A hint value of 0 is cleared on any live hit, and a value of 3 only on a hit while
		// weakened.
		if (Globals.setContexualHint == 0) Globals.setContexualHint = -1;

		if (!weakened)
		{
			damageCount += Globals.hitPointDamage;

			// Every hit staggers, so damage that steps past health still weakens.
			{
				animator.SetBool("Stagger", true);
				attackColliderCounter = 0;
				telegraphCounter = 0;
                
				// The next attack comes 0.5 scaled seconds after a stagger unless this hit weakens
				// the boss.
				attackCount = attackThreshold - 0.5f;
				lookAtPlayer = false;
				iTween.RotateTo(neck, 
									iTween.Hash(
								"rotation", neckOriginalRot, 
								"time", 0.5f, 
								"easetype", iTween.EaseType.easeInOutSine,
								"islocal", true
								)
							);
				// attackType still holds the last drawn type even after that attack ended. Runes
				// may therefore shrink, or flames stop, when nothing is running.
				if (attackType <= 1) iTween.ScaleTo(runes, Vector3.zero, 0.5f);
				else if (attackType == 2) StopBreathingFire();
			
				// Example at 8 health with 1 damage per hit: the eighth hit weakens the boss.
				// Weakening resets attackCount, shows the arrow after 2 seconds and starts the
				// recovery time.
				if (damageCount >= amountOfHealth) //Is Weakened Now
				{
					animator.SetBool("Weakened", true);
					attackCount = 0;
					weakened = true;

					bigWeakCollider.SetActive(true);

					Invoke("DisplayWeakenedArrow", 2f);
					recoveryCount = 0;
					
					EventRouter.Publish( Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent( SFXManager.SFX.gumballpowerdown, transform.position));
				}

				attackCues[0].particleSystem.Stop();
				attackCues[4].particleSystem.Stop();
			}
			// The meter shows remaining health as amountOfHealth - damageCount.
			bossMeter.GetComponent<BossHealthMeter>().SetMeter(amountOfHealth - damageCount);
			return false;
		}

		if (Globals.setContexualHint == 3) Globals.setContexualHint = -1;

		return true;
	}

	/// <summary>
	/// Starts the countdown to Angry or death and hides the weak-point arrow.
	/// </summary>
	public void SetAngerCounter(float f)
	{
		angerCounter = f;
		recoveryCount = -100f;
		weakArrow.SetActive(false);
	}

	/// <summary>
	/// Second phase: the boss runs at 1.5 speed, recovers, clears damage and shows its crack. The
	/// next attack follows about 0.73 s later (1.1 / 1.5).
	/// </summary>
	private void Angry()
	{
		angry = true;
		animator.speed = 1.5f;
		attackScalar = 1.5f;

		animator.SetInteger("AttackType", -1);
		animator.SetBool("Weakened", false);
		clearAttack = true;
		weakened = false;
		bigWeakCollider.SetActive(false);

		lookAtPlayer = false;

		damageCount = 0;
		attackCount = attackThreshold - 1.1f;

		crack.SetActive(true);

		IntroSound();

		EventRouter.Publish( Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent( SFXManager.SFX.gumballpowerup, transform.position));

		if (Globals.portalDifficulty == 2)
		{
			TurnCrazy();
			// On difficulty 2 the boss also turns crazy and health grows by half, rounded down, so
			// 8 becomes 12.
			amountOfHealth = Mathf.FloorToInt(amountOfHealth * 1.5f);
		}
		bossMeter.GetComponent<BossHealthMeter>().FillMeter(amountOfHealth);
	}

	/// <summary>
	/// Runs when the weakened time runs out. The boss recovers with damageCount two short of
	/// amountOfHealth, so the meter reads 2, and attacks resume after 1.5 scaled seconds.
	/// </summary>
	private void WeakenedTimeout()
	{
		animator.SetBool("Weakened", false);
		clearAttack = true;
		weakened = false;
		bigWeakCollider.SetActive(false);
		
		lookAtPlayer = false;

		damageCount = amountOfHealth - 2;
		attackCount = attackThreshold - 1.5f;

		bossMeter.GetComponent<BossHealthMeter>().SetMeter(2f);
		weakArrow.SetActive(false);

		EventRouter.Publish( Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent( SFXManager.SFX.gumballpowerup, transform.position));

		Globals.setContexualHint = 3;
	}

	/// <summary>
	/// Makes the glass fully opaque, then tweens its color from white back to the stored glass
	/// color over 0.5 seconds.
	/// </summary>
	private void DamageGlass()
	{
		glassMat.color = new Color(glassColor.r, glassColor.g, glassColor.b, 1f);
		iTween.ValueTo(gameObject, iTween.Hash(
							"from", Color.white,
							"to", glassColor,
							"time", 0.5f,
							"onupdate", "TweenGlassColor",
							"easetype", iTween.EaseType.easeOutQuart
						)
					);			

		EventRouter.Publish( Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent( SFXManager.SFX.gumballDamaged, transform.position));
	}

	private void TweenGlassOpacity(float f)
	{
		glassMat.color = new Color(glassColor.r, glassColor.g, glassColor.b, f);
	}
	/// <summary>
	/// iTween calls this each frame of the ValueTo tween with the current interpolated color.
	/// </summary>
	private void TweenGlassColor(Color c)
	{
		glassMat.color = c;
	}

	/// <summary>
	/// Only obstacles whose parent Obstacle has been juggled at least once hurt the boss. The 0.5
	/// second buffer makes one contact count once. The return value of TakeDamage is not used here.
	/// </summary>
	void OnTriggerEnter(Collider collider)
	{
		if (collider.CompareTag("Obstacle"))
		{
			int juggleAmt = collider.transform.parent.GetComponent<Obstacle>().juggleCount;
			if (juggleAmt > 0 && gumballBuffer <= 0)
			{
				TakeDamage();
				gumballBuffer = 0.5f;
			}
		}
	}

	/// <summary>
	/// The bonk value adds extra damage before the normal hit. It is capped at one below health so
	/// that TakeDamage decides the weakening. For example, with bonk 3 and damage 5 of 8, damage
	/// becomes 7 and the hit then adds hitPointDamage.
	/// </summary>
	void HitByFriend(EventRouter.Event evt)
	{
		if (!gameObject.activeInHierarchy) return;
		int bonk = (int)evt.Data[0];
		damageCount += (bonk - 1);
		if (damageCount >= amountOfHealth) damageCount = amountOfHealth - 1;
		TakeDamage();
	}

	void WasDefeated()
	{
		EventRouter.Publish(Globals.eventTypes.SHOWDOWNBOSSDEFEATED, this);
	}

	/// <summary>
	/// Dumb mode only changes the next refill of the attack bag, so it takes effect once the
	/// current bag is empty. The dust effect is attached to the stars and restarted.
	/// </summary>
	void SetDumb(EventRouter.Event evt)
	{
		dumb = true;
		dumbStars.SetActive(true);
		dumbDustParticle.transform.parent = dumbStars.transform;
		dumbDustParticle.transform.localPosition = Vector3.zero;
		dumbDustParticle.SetActive(false);
		dumbDustParticle.SetActive(true);
		dumbDustParticle.particleSystem.Play();

		EventRouter.Publish( Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent( SFXManager.SFX.poke, transform.position, transform));
		EventRouter.Publish( Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent( SFXManager.SFX.crabbitTransformWeak, transform.position, transform));
	}

	void DisplayWeakenedArrow()
	{
		weakArrow.SetActive(true);
		weakArrow.transform.localPosition = weakArrowPos;
	}

	/// <summary>
	/// Crazy mode: switches music, plays a spawn sound near the camera, swaps in the purple
	/// textures and tint, hides the glass, starts the ground effects and moves the body to layer 8.
	/// </summary>
	void TurnCrazy()
	{
		EventRouter.Publish( Globals.eventTypes.PLAYMUSIC, this, new PlayMusicEvent( MusicManager.musics.CRAZYBOSS, 0.01f, true));
		Globals.bossIsCrazy = true;
		EventRouter.Publish( Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent( SFXManager.SFX.crazySpawn, new Vector3(transform.position.x, Camera.main.transform.position.y, Camera.main.transform.position.z + 1f)));

		gleamParticle.SetActive(false);
		gleamParticle.SetActive(true);
		gleamParticle.particleSystem.Clear();
		gleamParticle.transform.position = this.transform.position + (Vector3.up * 1f);
		gleamParticle.particleSystem.Simulate(0);
		gleamParticle.particleSystem.Play();

		crazyParticle.SetActive(true);
		grafx.renderer.material.SetTexture("_MatCap", crazytex);
		grafx.renderer.material.mainTexture = purpletex;
		grafx.renderer.material.color = crazyColor;
		glassGrafx.SetActive(false);

		ground.GetComponent<DifficultyColorChanger>().CrazyMatcycle();
		ground.GetComponent<DifficultyColorChanger>().CrazyWavy();
		ground.GetComponent<DifficultyColorChanger>().CrazyAudioDistort();
		grafx.layer = 8;
	}
	
	/// <summary>
	/// Undoes TurnCrazy on death. It stops the music and restores the textures, glass, ground and
	/// layer.
	/// </summary>
	void TurnUnCrazy()
	{
		EventRouter.Publish( Globals.eventTypes.STOPMUSIC, this, 0.01f);
		EventRouter.Publish( Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent( SFXManager.SFX.crazySpawn, new Vector3(transform.position.x, Camera.main.transform.position.y, Camera.main.transform.position.z + 1f)));
		
		gleamParticle.SetActive(false);
		gleamParticle.SetActive(true);
		gleamParticle.particleSystem.Clear();
		gleamParticle.transform.position = this.transform.position + (Vector3.up * 1f);
		gleamParticle.particleSystem.Simulate(0);
		gleamParticle.particleSystem.Play();

		Globals.bossIsCrazy = false;
		grafx.renderer.material.SetTexture("_MatCap", normalMatcapTex);
		grafx.renderer.material.mainTexture = normalTex;
		grafx.renderer.material.color = Color.white;
		crazyParticle.SetActive(false);
		glassGrafx.SetActive(true);
		ground.GetComponent<DifficultyColorChanger>().UnsetAllCrazyStuff();
		grafx.layer = 0;
	}

	/// <summary>
	/// Normal bag: types 1, 2, 3 and 4 once each per cycle, so every attack appears before any
	/// repeats. Dumb bag: three gumball volleys and one pause.
	/// </summary>
	private void PopulateAttackList()
	{
		if (dumb)
		{
			attackTypeList.Add(3);
			attackTypeList.Add(3);
			attackTypeList.Add(3);
			attackTypeList.Add(4);
		}
		else
		{
		attackTypeList.Add(1);
		attackTypeList.Add(2);
		attackTypeList.Add(3);
		attackTypeList.Add(4);
	}
	}

	/// <summary>
	/// Builds a shuffled lane order by inserting -1 and 1 at random positions around 0, giving
	/// three lanes. Above three attacks it adds each lane again, giving six. With 2 attacks, only
	/// indices 1 and 0 are read.
	/// </summary>
	private void PrepSequentialLasers(int numberOfAttacks)
	{
		numberOfAttacksLeft = numberOfAttacks;
		laserAttackList.Clear();
		laserAttackList.Add(0);
		laserAttackList.Insert(Random.Range(0, laserAttackList.Count + 1), 1);
		laserAttackList.Insert(Random.Range(0, laserAttackList.Count + 1), -1);

		if (numberOfAttacks > 3)
		{
			laserAttackList.Insert(Random.Range(0, laserAttackList.Count + 1), 0);
			laserAttackList.Insert(Random.Range(0, laserAttackList.Count + 1), 1);
			laserAttackList.Insert(Random.Range(0, laserAttackList.Count + 1), -1);
		}
	}
	
	/// <summary>
	/// Returns 2 lasers at difficulty 0 and 3 at higher difficulties. Crazy mode overrides both
	/// with 6, which makes PrepSequentialLasers build the six-lane list.
	/// </summary>
	private int DetermineNumberOfAttacks()
	{
		int notCrazyAmount = 2;
		if (Globals.portalDifficulty > 0) notCrazyAmount = 3;

		int resultNumOfAttacks = notCrazyAmount;
		if (Globals.bossIsCrazy) resultNumOfAttacks = 6;
		
		return resultNumOfAttacks;
	}
}
