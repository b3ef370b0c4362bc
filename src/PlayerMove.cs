/*
 * Controls the player character in a runner where the ground object is rotated under a player who
 * stays near the world origin. Update turns tilt, touch or button input into sideways movement,
 * jumps, dive kicks and a hold-to-charge punch, and LateUpdate places the main camera and counts
 * down the float timers that gate damage, blinking, knockback, hitstop and queued scene events.
 * OnTriggerEnter handles contacts: by tag and collider name it decides whether a contact breaks an
 * obstacle, starts a juggle, hurts the player, or starts a scene, weapon pickup, trap or
 * collection. State is shared through the states enum, many countdown fields and static Globals,
 * and many transitions run through iTween callbacks and Invoke calls that name methods of this
 * class by string, so those method names must match the strings. OnEnable resets everything for a
 * new run, and ResetFinnStuff is the common way back to plain running before and after cinematic
 * sequences.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Most inspector references below are used in Awake, OnEnable and Update without null checks, so
/// each must be assigned in the scene.
/// </summary>
public class PlayerMove : MonoBehaviour
{
	/// <summary>
	/// Background camera whose field of view is kept in step with the main camera during charging
	/// and the FOV tweens.
	/// </summary>
	public GameObject bgCam;
	public GameObject ground;
	/// <summary>
	/// Holds the body renderer. Its material is cached in finnMaterial and tinted for charge,
	/// power-juice and invincibility effects. Its parent transform is what cinematic hiding, the
	/// flee turn-around and the rainicorn ride move, rotate or reparent.
	/// </summary>
	public GameObject grafix;
	public GameObject landParticles;
	public GameObject hurtParticles;
	/// <summary>
	/// Parent that a picked-up weapon is attached to in AttachWeapon.
	/// </summary>
	public GameObject swordHand;
	/// <summary>
	/// Active only while a punch can hit: it is switched on when a jab is thrown or a charged punch
	/// is released, and off in Unattack, PunchUnbreakable and while fleeing a boss.
	/// </summary>
	public GameObject punchCollider;
	/// <summary>
	/// Dive-kick hit volume, switched on in DiveKick and off on landing, on a strike or on a
	/// bounce.
	/// </summary>
	public GameObject stompCollider;
	/// <summary>
	/// GetActiveWeapon on its WeaponPedestal supplies the weapon attached in AttachWeapon.
	/// </summary>
	public GameObject weaponPedestal;
	public GameObject bossAppearCam;
	public GameObject weaponCam;
	public GameObject transitionTrigger;
	public GameObject punchUnbreakableParticles;
	public GameObject punchDamageParticle;
	public GameObject stompUnbreakParticle;
	public GameObject juggleCam;
	public GameObject spinAroundCam;
	public GameObject sceneMissingText;
	public GameObject supportCarryParent;
	public GameObject collectItemSparkelyParticle;
	public GameObject guiJunk;
	public GameObject guiCam;
	/// <summary>
	/// Object with the ChasedFriend component that chase mode pushes forward when the player is
	/// hurt or knocked back, and pulls back on boosts and charged punches.
	/// </summary>
	public GameObject chaseVictim;
	public GameObject collectableCounter;
	/// <summary>
	/// Replaced by demoScreen in Awake when a demo build is running, so EndGame and ShowWinScreen
	/// open whichever screen is assigned here.
	/// </summary>
	public GameObject resultsScreen;
	public GameObject friendManager;
	public GameObject invincibilitySparkleParticle;
	public GameObject jakeSuitTransformParticles;
	public GameObject jakeSuit;
	/// <summary>
	/// Shown while in the jake suit. Hits made while invincible and attacking add juice to it, and
	/// damage taken removes juice.
	/// </summary>
	public GameObject jakesuitMeter;
	public GameObject shadow;
	public GameObject voice;
	public GameObject tutorialJunk;
	public GameObject vacParticle;
	public GameObject airStreaksParticle;
	public GameObject totemRoot;
	/// <summary>
	/// Indexed by the pal number passed to CarryFriend, for example Globals.nextFriend from
	/// StartDelivery.
	/// </summary>
	public GameObject[] supportCharacters;
	/// <summary>
	/// CreateRandomBoss activates index 0, 1 or 2, so this array needs at least three entries.
	/// </summary>
	public GameObject[] mobileBosses;

	/// <summary>
	/// Powerup attachments. EnablePowerup and DisableAllPowerups switch them on and off, and
	/// DrawFinn, UnDrawFinn and ChangePlayerLayer keep their renderers and layers matched to the
	/// body.
	/// </summary>
	public GameObject powerupGoldenNose;
	public GameObject powerupFlamboShield;
	public GameObject powerupSpikeyBootiesL;
	public GameObject powerupSpikeyBootiesR;
	public GameObject powerupPowerBracelet;
	public GameObject powerupMaximumGlove;
	public GameObject powerupVac;
	public GameObject powerupWishingEye;
	public GameObject powerupShoulderPadL;
	public GameObject powerupShoulderPadR;
	public GameObject powerupSweater;
	public GameObject powerupSpeedStick;
	public GameObject powerupRepellent;
	public GameObject powerupShades;
	public GameObject powerupBoostJuice;
	public GameObject powerupDumbDust;
	public GameObject powerupFriendshipBracelet;

	/// <summary>
	/// Effect played when a charged punch is thrown; chargePunchMaxParticle takes its place when
	/// extendChargePunch is set.
	/// </summary>
	public GameObject chargePunchParticle;
	public GameObject chargePunchMaxParticle;

	/// <summary>
	/// Parent that iTween ShakePosition shakes for hit and damage feedback. ZeroCamShaker moves it
	/// back to the origin afterwards.
	/// </summary>
	public GameObject camShaker;
	public GameObject rainicorn;
	public GameObject finnFace;
	public GameObject demoScreen;
	public GameObject demoTimer;
	public GameObject jakeVoice;
	public GameObject juggleFeedback;
	public GameObject heartParticles;
	public GameObject playerCollectCounter;
	public GameObject fastforwardcam;
	public GameObject stompTrail;

	/// <summary>
	/// On-screen control visuals for controlType 1. Entries 0 and 1 slide with inputX; 2/3, 4/5,
	/// 6/7 and 8/9 are the idle/pressed pairs for jump, attack, left and right, so at least ten
	/// entries are needed on mobile.
	/// </summary>
	public GameObject[] touchButtons;
	public GameObject firstPersonCamPos;
	/// <summary>
	/// Audio source whose clip is switched between the looping charge-up sound set in WindupSfx and
	/// the one-shot max-charge sound set in Update.
	/// </summary>
	public GameObject chargeSFXholder;
	public GameObject timestopSFXholder;
	public GameObject chargefullloopSFXholder;
	public GameObject cheevos;

	public GameObject sweatParticles;
	/// <summary>
	/// Animator driven by parameters such as Attacking, Hurt, Jumping, Divekick, Windup, JumpPause
	/// and TurnAmount. Layer 1 carries the windup pose, layer 2 the punch, layer 3 the carry pose
	/// and layer 4 the overlays for the ride and cinematics.
	/// </summary>
	public Animator animationController;
	/// <summary>
	/// Indexed by 3 minus heartsLeft, clamped at 0, so a full three hearts shows entry 0 and each
	/// lost heart moves one entry along.
	/// </summary>
	public Texture[] battleDamage;
	/// <summary>
	/// Face textures laid out in quarters: each Face method picks a texture and an offset of 0 or
	/// 0.5 on each axis. Indexes 0, 1 and 3 are used.
	/// </summary>
	public Texture[] faceTextures;
	public Material faceMaterial;

	public AudioClip sfxchargeup;
	public AudioClip sfxchargemax;

	/// <summary>
	/// Jelly cube currently holding the player. It is only read while trapped is true.
	/// </summary>
	GameObject trapObj;
	/// <summary>
	/// Support character being carried, or null. ChangePlayerLayer and the rainicorn ride methods
	/// update it when it is set.
	/// </summary>
	GameObject activePal;
	/// <summary>
	/// First obstacle hit in the current juggle combo. Striking a different juggleable obstacle
	/// while this is set cancels the combo.
	/// </summary>
	GameObject juggleTarget;

	/// <summary>
	/// Accelerometer x is divided by this in OneToOneMovement, so a tilt reading of 0.35 already
	/// gives full input; a reading of 0.175 gives 0.5.
	/// </summary>
	float tiltCap = 0.35f;
	float inputX = 0.0f;
	float playerCenterOffset = 0.0f;
	/// <summary>
	/// World x reached at full input: inputX of ±1 maps to x of ±1.5, and AccelerationMovement
	/// clamps the position to the same range.
	/// </summary>
	float maxMovement = 1.5f;

	/// <summary>
	/// Seconds of grace after being hurt or bounced. While positive, most damage is ignored and
	/// LateUpdate blinks the body unless the player is invincible.
	/// </summary>
	float damageBuffer = 0.0f;
	/// <summary>
	/// Current jump height. Tweens named jump write it through the Jumping callback, and it becomes
	/// transform y.
	/// </summary>
	float jumping = 0.0f;
	/// <summary>
	/// Peak of a normal jump. It is lowered to 0.3 while trapped and restored from
	/// originalJumpHeight by UnTrap.
	/// </summary>
	float jumpHeight = 0.75f;
	/// <summary>
	/// Seconds left in the current attack. PunchUnbreakable sets -1 so the attack countdown in
	/// Update stays idle during knockback.
	/// </summary>
	float attackCount = 0.0f;
	/// <summary>
	/// Minimum 0.1-second gap between strikes that OnTriggerEnter will register.
	/// </summary>
	float strikeBuffer = 0.0f;
	float originalJumpHeight;
	/// <summary>
	/// Charge level of the punch: 0 means not charging, and it climbs to 1, which is full charge.
	/// </summary>
	float windup = 0.0f;
	/// <summary>
	/// Remaining hitstop in seconds. While positive and attacking, Update returns early after
	/// counting it down.
	/// </summary>
	float punchImpactCounter = 0.0f;
	/// <summary>
	/// Clock of the hurt sequence. TakeDamage starts it at 0.1 and LateUpdate counts it up to 2.425
	/// seconds.
	/// </summary>
	float damageCounter = 0.0f;
	/// <summary>
	/// Knockback window in seconds after hitting something unbreakable. New windups and contact
	/// damage are blocked while it is positive.
	/// </summary>
	float hopBack = 0.0f;
	float juggleCounter = 0.0f;
	/// <summary>
	/// Forward offset used as transform z. Charged punches, traps and the rainicorn drop-off tween
	/// it.
	/// </summary>
	float zOffset = 0.0f;
	float vaporCount = 0.0f;
	/// <summary>
	/// Time handed to iTween MoveUpdate and RotateUpdate for the camera. LateUpdate reduces it by 2
	/// per second, so a value of 2 smooths the camera for one second and then follows tightly.
	/// </summary>
	float camTransition = 0.0f;
	/// <summary>
	/// Remaining flee distance while running from a mobile boss. A positive value means the flee is
	/// active, and LateUpdate adds Globals.deltaMove to it each frame.
	/// </summary>
	float chasedByBoss = 0.0f;
	/// <summary>
	/// Multiplier for the lean sent to the animator. It is -1 while fleeing because the body is
	/// turned round.
	/// </summary>
	float tiltScalar = 1.0f;
	/// <summary>
	/// One-second debounce for the indoor, outdoor and event triggers.
	/// </summary>
	float eventTriggerBuffer = 0.0f;
	/// <summary>
	/// Seconds of invincibility left from InvincibilitySparkle. When LateUpdate counts it down to
	/// zero it ends the sparkle.
	/// </summary>
	float jamesBaxterCounter = 0.0f;
	/// <summary>
	/// Charge rate: windup rises by this much per second. OnEnable sets 0.6 and the power bracelet
	/// raises it to 0.75.
	/// </summary>
	float windupScalar;
	/// <summary>
	/// One-second gap between registered hits on a boss weak point.
	/// </summary>
	float hitBossBuffer = 0.0f;
	/// <summary>
	/// X position recorded when knockback starts. LateUpdate ends the knockback early once the
	/// player drifts more than 0.4 from it.
	/// </summary>
	float pushbackXPos;
	/// <summary>
	/// Seconds of time freeze left. The last second blinks the grayscale effect.
	/// </summary>
	float timeFreezeCount = 0.0f;
	/// <summary>
	/// Blocks a dive kick for 0.2 seconds after a jump, and any jump for 0.3 seconds after a boost
	/// pad.
	/// </summary>
	float jumpBuffer = 0.0f;
	/// <summary>
	/// Cooldown between punches. While it is positive LateUpdate holds canAttack false, and it sets
	/// canAttack true on the frame it runs out.
	/// </summary>
	float punchBuffer = 0.0f;
	/// <summary>
	/// Freezes sideways input while positive: 0.1 seconds after a dive-kick landing, 5 seconds
	/// after a one-hit kill.
	/// </summary>
	float moveBuffer = 0.0f;
	float powerJuiceColorCounter;
	/// <summary>
	/// Delay before a quest event trigger is processed. It counts down only outside rides and
	/// juggles, and a coin burst resets a pending delay to 3 seconds.
	/// </summary>
	float queueEventTrigger;

	/// <summary>
	/// Finger id of the touch holding attack, or -1 when no finger holds it.
	/// </summary>
	int attackFinger;
	/// <summary>
	/// Compared with an obstacle's breakStrength: 1 for jabs and dive kicks, 3 for charged or
	/// power-juiced punches, 5 with a weapon or jake suit. It keeps the last attack's value after
	/// the attack ends.
	/// </summary>
	int attackStrength = 0;
	/// <summary>
	/// Juggle progress: 0 none, 1 rising after a juggle hit, 2 slow-motion hang, 10 a punch thrown
	/// during the juggle, 100 the final hit.
	/// </summary>
	int jugglePhase = 0;
	/// <summary>
	/// Number of hits the flambo shield will still absorb. SetFlamboShield sets it to 1.
	/// </summary>
	int flamboProtection = 0;
	int heartsLeft = 0;
	/// <summary>
	/// Counted in frames, not seconds: a boost pad sets 3 and LateUpdate takes one off per frame,
	/// so the same pad cannot fire again on the next frames.
	/// </summary>
	int boostBuffer;

	/// <summary>
	/// Both flags are rebuilt from input each frame and cleared at the end of Update.
	/// </summary>
	bool jumpButton = false;
	bool attackButton = false;
	bool fullyCharged = false;
	bool canAttack = true;
	bool canJump = true;
	bool canHomingPunch = true;
	bool fightBoss = false;
	bool rapidPunching = false;
	/// <summary>
	/// Set when a punch is thrown and cleared by any contact, so Unattack can tell a whiff from a
	/// hit.
	/// </summary>
	bool missPunch = false;
	/// <summary>
	/// Set when a juggleable enemy survives a hit, so the end of hitstop bounces the player up to
	/// follow it.
	/// </summary>
	bool juggleFollow = false;
	bool trapped = false;
	bool throwPunch = false;
	/// <summary>
	/// Re-arms the touch jump button only on a frame with no touch on it, so holding the button
	/// jumps once.
	/// </summary>
	bool touchJumpButtonEnable = false;
	bool boosting = false;
	bool carryingFriend = false;
	bool dead = false;
	bool invincible = false;
	bool inJakeSuit = false;
	/// <summary>
	/// A jab that locks sideways movement and speeds the ground up, started by
	/// ExtendedPunchCollide. canHomingPunch allows one per attack.
	/// </summary>
	bool homingPunch = false;
	bool spikeStomp = false;
	bool bigBossAttack = false;
	bool extendChargePunch = false;
	bool healthRecover = false;
	bool boostBoost = false;
	bool boostInvincibility = false;
	bool powerJuiced = false;
	bool boostJuiced = false;
	bool canUseBoostJuice = false;
	bool canUseDumbDust = false;
	bool falling = false;
	bool interruptPunchback = false;
	bool ridingRainicorn = false;
	bool endOfQuestInvincibility = false;
	bool timeFreezeBlink = false;
	bool usedJuggleOnMobileBoss;

	/// <summary>
	/// Body material whose color is tinted red for charge and power juice, and with random colors
	/// for invincibility.
	/// </summary>
	Material finnMaterial;

	Color chargedColor;
	Color vaporFogColor;
	Color noPunchColor;
	Color invincibilityColor;

	Vector3 camStartPos;
	Vector3 camTargetPos;
	Vector3 camTargetRot;
	/// <summary>
	/// Local offsets of the hit effects, read in Awake before PlayPublicParticle first reparents
	/// those objects to the ground.
	/// </summary>
	Vector3 punchParticlesGenerationPoint;
	Vector3 punchUnbreakableParticlesGenerationPoint;
	Vector3 bgCamPos;
	Vector3 weaponCamOriginalPos;
	Vector3 weaponCamOriginalRot;
	Vector3 unbreakableWallParticleRot;
	/// <summary>
	/// Player position for the rapid-punch finish on a static boss, indexed by
	/// Globals.showdownBoss.
	/// </summary>
	Vector3[] punchStaticBossPos;

	float startCamHeight;
	float startCamRot;
	float startCamDist;

	float bossCamHeightOriginal;
	float bossCamDistOriginal;

    /// <summary>
    /// Screen effects created anew in each OnEnable: grayscale for time freeze, invert for one-hit
    /// kills.
    /// </summary>
    EchoPFX grayscalePFX;
    EchoPFX invertPFX;

	//camera values
	float closeCamHeight = 1.0f;
	/// <summary>
	/// Close camera pair used by MoveCamClose and MoveCamFar.
	/// </summary>
	float closeCamDist = -0.8f;
	float bossCamHeight = 1.0f;
	float bossCamDist = -1.4f;
	float camHoriOffset = 0.35f;
	bool camRight = true;

	/// <summary>
	/// Current camera targets read by LateUpdate in NORMAL and MOBILEBOSS modes. Awake copies them
	/// into the start fields that SetDefaultCamValues restores.
	/// </summary>
	float camHeight = 1.15f;
	float camRot = 30.0f;
	float camDist = -0.8f;

	/// <summary>
	/// Held weapon, or null. While it is set, every thrown punch has strength 5.
	/// </summary>
	public GameObject activeWeapon
	{
		get;
		private set;
	}

	/// <summary>
	/// One flag per powerup index set by EnablePowerup. Consumable items clear their own slot when
	/// used.
	/// </summary>
	public bool[] collectedPowerups
	{
		get;
		private set;
	}

	/// <summary>
	/// RUNNING accepts input, ATTACKING covers punches, dive kicks and fake attacks, HURT covers
	/// the damage sequence, and CINEMATIC blocks input and most of LateUpdate.
	/// </summary>
	public enum states
	{
		RUNNING,
		ATTACKING,
		HURT,
		CINEMATIC
	}

	/// <summary>
	/// ACCIDENTAL is a fake short attack used when a shield, suit, time freeze or zero-strength
	/// obstacle turns a contact into a hit instead of damage.
	/// </summary>
	enum attackTypes
	{
		JAB,
		CHARGEPUNCH,
		STOMP,
		ACCIDENTAL
	}

	/// <summary>
	/// Picks the camera placement formula in LateUpdate.
	/// </summary>
	enum cameraModes
	{
		NORMAL,
		BOSS,
		JUGGLECAM,
		MOBILEBOSS,
		RESCUEESCAPE
	}

	public states state;
	attackTypes attackType;
	cameraModes cameraMode;

	/// <summary>
	/// Runs once per instance, before the first OnEnable, and caches the start values that later
	/// resets copy back.
	/// </summary>
	void Awake()
	{
		if(Globals.playDemoVersion > 0)
		{
			resultsScreen = demoScreen;
		}

		// These handlers are registered once here, not on each enable.
		EventRouter.Subscribe(Globals.eventTypes.QUESTCOMPLETED, QuestComplete);
		EventRouter.Subscribe(Globals.eventTypes.COINSPLOSION, IncreaseEventTriggerCounter);

		// Kept so UnTrap can restore the jump height after a trap lowers it to 0.3.
		originalJumpHeight = jumpHeight;
		Globals.disableFootsteps = false;

		// The charge sound plays at half of the global effects volume.
		chargeSFXholder.audio.volume = Globals.sfxVolume * 0.5f;

		chargedColor = new Color(0.9f, 0.1f, 0.1f);
		vaporFogColor = new Color(0.9f, 0.9f, 0.7f);
		noPunchColor = new Color(0.18f, 0.72f, 0.94f);

		startCamDist = camDist;
		startCamHeight = camHeight;
		startCamRot = camRot;
		// Puts the camera at (0, 1.15, -0.8) pitched down 30 degrees; camStartPos below captures
		// this spot.
		Camera.main.transform.position = new Vector3(0f, camHeight, camDist); 
		Camera.main.transform.eulerAngles = new Vector3(camRot, 0f, 0f);

		bossCamDistOriginal = bossCamDist;
		bossCamHeightOriginal = bossCamHeight;

		camStartPos = Camera.main.transform.position;
		bgCamPos = bgCam.transform.localPosition;
		// Weapon-camera pose saved so GetWeaponFinish can put it back after the pickup sequence
		// moves it.
		weaponCamOriginalPos = weaponCam.transform.localPosition;
		weaponCamOriginalRot = weaponCam.transform.localEulerAngles;

		unbreakableWallParticleRot = new Vector3(270f, 180f, 0f);

		finnMaterial = grafix.renderer.material;

		// Captured before any reparenting, because PlayPublicParticle later parents these effects
		// to the ground or to nothing.
		punchParticlesGenerationPoint = punchDamageParticle.transform.localPosition;
		punchUnbreakableParticlesGenerationPoint = punchUnbreakableParticles.transform.localPosition;
		
		// Three entries, so Globals.showdownBoss must be 0, 1 or 2 when a boss weak point triggers
		// rapid punching.
		punchStaticBossPos = new Vector3[3];
		punchStaticBossPos[0] = new Vector3(0f, 0f, 1f);
		punchStaticBossPos[1] = new Vector3(0.35f, 0f, 0.75f);
		punchStaticBossPos[2] = new Vector3(0.35f, 0f, 1.85f);

		// Fifty slots, of which EnablePowerup uses indexes 0 to 17.
		collectedPowerups = new bool[50];
	}

	/// <summary>
	/// Starts a fresh run each time the object is enabled: it clears player state, powerups and
	/// many Globals, then chooses the intro, portal or boss-fight opening.
	/// </summary>
	void OnEnable()
	{
		// Tweens are stopped before ResetFinnStuff so no leftover tween callback changes state
		// after the reset.
		iTween.Stop(gameObject);
		ResetFinnStuff();
		
		Camera.main.transform.position = new Vector3(0f, camHeight, camDist); 
		Camera.main.transform.eulerAngles = new Vector3(camRot, 0f, 0f);
		SetDefaultCamValues();
		Camera.main.GetComponent<AudioListener>().enabled = true;
		weaponCam.SetActive(false);

		totemRoot.SetActive(false);

		// -1 means no finger holds attack.
		attackFinger = -1;

		grafix.renderer.material.mainTexture = battleDamage[0];
		transform.localScale = Vector3.one;

		animationController.SetBool("FightBoss", false);
		fightBoss = false;
		// Three hearts match battleDamage[0] set just above (3 - 3 = 0).
		heartsLeft = 3;
		jumping = 0f;
		chasedByBoss = 0f;
		canAttack = true;
		canJump = true;
		activeWeapon = null;
		spikeStomp = false;
		windupScalar = 0.6f;
		extendChargePunch = false;
		healthRecover = false;
		powerJuiced = false;
		boostBoost = false;
		boostJuiced = false;
		canUseBoostJuice = false;
		canUseDumbDust = false;
		queueEventTrigger = 0.0f;
		Globals.suckCollectables = false;
		Globals.offensiveEnemyOdds = 1f;
		Globals.boostFriendAttacks = false;
		Globals.bonusJakeAppearance = false;
		Globals.bonusTreasureCreate = 0;
		Globals.createChickensOnly = false;
		Globals.createTimeshards = false;

		StopCarryingFriend();
		DisableAllPowerups();

		// Trap, suit and shield state survive a disable, so each is undone here through its own
		// exit method.
		if(trapped)
		{
			UnTrap();
		}
		if(inJakeSuit)
		{
			SwitchFromJakesuit();
		}
		if(flamboProtection > 0)
		{
			flamboProtection = 0;
			powerupFlamboShield.GetComponent<FlamboShield>().Disable();
		}
		Globals.setContexualHint = -1;
		Globals.newGalleryItemThisSession = false;
		Globals.paused = false;
		Globals.monsterMoveScalar = 1f;

		Globals.questPhase = 0;
		Globals.questsCleared = 0;
		Globals.speedupCount = 0;

		// The intro starts with attacking and jumping locked and shows the totem.
		if(Globals.gameMode == Globals.gameModes.INTRO)
		{
			SetAttackRestrictions(false);
			SetJumpRestrictions(false);

			EventRouter.Publish(Globals.eventTypes.GALLERYIMMEDIATECOMMIT, this, 0);

			totemRoot.SetActive(true);
		}
		else if(!Globals.fightingBoss)
		{
			// Outside the intro and boss fights the mode drops to NOTHING and coin generation is
			// re-enabled unless the treasure meter is off.
			Globals.gameMode = Globals.gameModes.NOTHING;
			if(!Globals.noTreasureMeter)
			{
				Globals.disableCoinGeneration = false;
			}

			ground.GetComponent<GroundRotate>().Reset();
		}

		ground.GetComponent<SpawnBaddies>().SetNextJakeAppearance();

		if(Globals.gameMode != Globals.gameModes.INTRO && !Globals.fightingBoss)
		{
			// Normal runs open with the portal camera move, which leaves the player hidden and in
			// CINEMATIC until MoveAfterMaterializing.
			PortalPrepStuff();
		}

		grayscalePFX = new EchoPFX("RenderGroup:0", "Grayscale");
		invertPFX = new EchoPFX("RenderGroup:0", "Invert");

		if(Globals.fightingBoss)
		{
			// A boss fight starts with the ground rotated back 30 degrees, the quest at phase 3
			// and the weapon already in hand.
			ground.transform.Rotate(-30f, 0f, 0f);
			Globals.questPhase = 3;
			guiJunk.GetComponent<GUIManager>().ShowHUD();
			// The pedestal's parent is switched on only around AttachWeapon and off again right
			// after.
			weaponPedestal.transform.parent.gameObject.SetActive(true);
			AttachWeapon();
			weaponPedestal.transform.parent.gameObject.SetActive(false);
			state = states.CINEMATIC;
			StartCoroutine(Camera.main.GetComponent<CameraManager>().ShowdownBossIntro());
		}
	}

	void OnDisable()
	{
		// Unity's object truthiness check on gameObject.
		if(gameObject)
		{
			shadow.SetActive(false);

			// Drops every pending Invoke, such as queued blinks, scene triggers and attack
			// re-enables.
			CancelInvoke();
		}
	}

	/// <summary>
	/// Returns the player to plain running: animator, timers, tweens, camera values, position and
	/// effects. Many cinematic entry and exit paths call it before setting their own state.
	/// </summary>
	public void ResetFinnStuff()
	{
		animationController.SetFloat("Damage", 0f);
		animationController.SetFloat("TurnAmount", 0f);
		animationController.SetBool("Jumping", false);
		animationController.SetLayerWeight(1, 0f);
		animationController.SetLayerWeight(2, 0f);
		animationController.speed = 1f;
		
		// Cancelled first so queued callbacks cannot undo this reset; Unattack further down may
		// still queue new ones.
		CancelInvoke();
		iTween.Stop(gameObject);
		iTween.StopByName(camShaker, "bgcamshake");

		SetDefaultCamValues();
		ZeroCamShaker();

		shadow.SetActive(true);
		
		// Layer 8 is the normal player layer here; traps, cinematics and one-hit kills switch the
		// pieces to layer 0.
		ChangePlayerLayer(8);
		juggleTarget = null;
		stompTrail.SetActive(false);
		
		chargefullloopSFXholder.audio.Stop();
		
		if(!inJakeSuit)
		{
			DrawFinn();
		}
		if(!fightBoss)
		{
			animationController.SetInteger("Hurt", -1);
			animationController.SetBool("FightBoss", false);

			// While a flee is in progress the camera keeps its RESCUEESCAPE mode.
			if(chasedByBoss <= 0f)
			{
				cameraMode = cameraModes.NORMAL;
			}
		}
		RenderSettings.fogDensity = 0f;
		
		// Checked before the timers are zeroed below, because a hurt or blinking player may have
		// left the ground rotation changed.
		if(damageBuffer > 0f || damageCounter > 0f)
		{
			ground.GetComponent<GroundRotate>().RestoreRotation();
		}
		
		transform.position = Vector3.zero;
		// Resets the transform to the origin, facing 180 degrees with a 350-degree tilt.
		transform.localEulerAngles = new Vector3(350f, 180f, 0f);
		if(chasedByBoss <= 0f)
		{
			grafix.transform.parent.localEulerAngles = Vector3.zero;
		}
		grafix.renderer.material.SetFloat("_CrossFadeAmount", 0f);

		guiJunk.GetComponent<GUIManager>().ResetTreasureMeterAnim();

		// Winding up and attacking are undone through their own methods first, so the animator
		// layers, FOV and sounds are restored too.
		if(windup > 0f)
		{
			Unwindup();
		}

		if(attackCount > 0f)
		{
			Unattack();
		}

		// RestoreFromTimeFreeze returns at once when time is not frozen; the check here skips that
		// call.
		if(Globals.timeFrozen)
		{
			RestoreFromTimeFreeze();
		}

		damageBuffer = 0f;
		jumping = 0f;
		strikeBuffer = 0f;
		jumpBuffer = 0f;
		punchImpactCounter = 0f;
		damageCounter = 0f;
		hopBack = 0f;
		juggleCounter = 0f;
		zOffset = 0f;
		vaporCount = 0f;
		camTransition = 0f;
		tiltScalar = 1f;
		eventTriggerBuffer = 0f;
		jugglePhase = 0;
		punchBuffer = 0f;
		jamesBaxterCounter = 0f;
		rapidPunching = false;
		juggleFollow = false;
		throwPunch = false;
		dead = false;
		invincible = false;
		endOfQuestInvincibility = false;
		canAttack = true;

		invincibilitySparkleParticle.particleSystem.Stop();
		
		playerCollectCounter.SetActive(false);
		
		// Undoes hitstop slow-down and boost speed-up.
		Time.timeScale = Globals.workingTimeScale;
		Globals.monsterMoveScalar = 1f;
		
		if(boosting)
		{
			boosting = false;
			ground.GetComponent<GroundRotate>().RestoreRotation();
		}
		// Called before the state becomes RUNNING so that hidden graphics are moved back up.
		if(state == states.CINEMATIC)
		{
			UnsetCinematicState();
		}

		state = states.RUNNING;
		animationController.Play("Running");
		airStreaksParticle.particleSystem.Stop();
		juggleFeedback.GetComponent<JuggleFeedback>().HideAll();
	}

	/// <summary>
	/// Per-frame input and combat logic. Order matters: movement, then input flags, then the
	/// cinematic exit, then juggle timing, then hitstop, which may return early, then jump, windup,
	/// punch throw and attack countdown, and last the flag reset.
	/// </summary>
	void Update()
	{
		if(dead)
		{
			return;
		}
		if(Globals.paused)
		{
			return;
		}

		// Movement runs before this frame's touch buttons change inputX, so a controlType 1 press
		// moves the player on the next frame.
		if(state != states.CINEMATIC)
		{
			if(Globals.accelMovement == false)
			{
				OneToOneMovement();
			}
			else
			{
				AccelerationMovement();
			}
		}

		if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
		{

			bool touchedJumpButton = false;

			// In button mode every pressed visual is reset to idle each frame; the touch loop
			// below lights the ones still being pressed.
			if(Globals.controlType == 1)
			{
				touchButtons[2].SetActive(true);
				touchButtons[3].SetActive(false);
				touchButtons[6].SetActive(true);
				touchButtons[7].SetActive(false);
				touchButtons[8].SetActive(true);
				touchButtons[9].SetActive(false);

				if(Globals.accelMovement == true)
				{
					// Decay toward zero; with the +5 per second from a held direction button,
					// inputX settles at 1, where the gain and the loss are equal.
					inputX -= inputX * Time.deltaTime * 5f;
				}
			}

			foreach (Touch touch in Input.touches)
			{
				// Tap mode: a touch that begins on the friend button fires the friend attack, and
				// break ends the touch loop for this frame.
				if(Globals.controlType == 0)
				{
					if(touch.phase == TouchPhase.Began)
					{
						Ray ray = guiCam.camera.ScreenPointToRay(touch.position);
						RaycastHit hit;
						if (Physics.Raycast (ray, out hit, 50f))
						{
							if(hit.collider.name == "friendsCollider")
							{
								UseFriendAttack();
								break;
							}
						}
					}

					// Touches that begin on the left half, with y under half the screen width,
					// request a jump.
					if(touch.phase == TouchPhase.Began){
						if(touch.position.x < Screen.width * 0.5f){
							if(touch.position.y < Screen.width * 0.5f){
								jumpButton = true;
							}
						}
					}

					if(touch.phase == TouchPhase.Began){
						if(touch.position.x > Screen.width * 0.5f){
							if(touch.position.y < Screen.width * 0.5f){
								attackButton = true;
								// The finger id is kept so that holding the same finger keeps
								// attackButton true on later frames.
								attackFinger = touch.fingerId;
								
								// In jab-first mode the press queues a jab at once, and holding on
								// still builds a charge.
								if(Globals.jabFirstCharging == true)
								{
									throwPunch = true;
								}
							}
						}
					}
				}
				else if(Globals.controlType == 1)
				{
					// Button mode raycasts every touch in every phase, so held buttons keep acting
					// each frame; only attack needs TouchPhase.Began.
					Ray ray = guiCam.camera.ScreenPointToRay(touch.position);
					RaycastHit hit;
					if (Physics.Raycast (ray, out hit, 50f))
					{
						if(hit.collider.name == "friendsCollider")
						{
							UseFriendAttack();
							break;
						}
						else if(hit.collider.name == "jumpButtonCollide")
						{
							// Jumps once per press; the flag is re-armed below only on a frame
							// with no touch on the jump button.
							if(touchJumpButtonEnable == true)
							{
								jumpButton = true;
								touchJumpButtonEnable = false;
							}
							touchedJumpButton = true;
							touchButtons[2].SetActive(false);
							touchButtons[3].SetActive(true);
						}
						else if(hit.collider.name == "attackButtonCollide" && touch.phase == TouchPhase.Began)
						{
							attackButton = true;
							attackFinger = touch.fingerId;
							
							if(Globals.jabFirstCharging == true)
							{
								throwPunch = true;
							}

							touchButtons[4].SetActive(false);
							touchButtons[5].SetActive(true);
						}
						else if(hit.collider.name == "leftButtonCollider")
						{
							touchButtons[6].SetActive(false);
							touchButtons[7].SetActive(true);
							// Held left or right buttons move inputX by 5 per second.
							inputX -= Time.deltaTime * 5f;
						}
						else if(hit.collider.name == "rightButtonCollider")
						{
							touchButtons[8].SetActive(false);
							touchButtons[9].SetActive(true);
							inputX += Time.deltaTime * 5f;
						}
					}
				}
				
				// The tracked finger keeps attack held until it lifts.
				if(touch.fingerId == attackFinger)
				{
					attackButton = true;
				}
				
				if(touch.fingerId == attackFinger && touch.phase == TouchPhase.Ended)
				{
					attackFinger = -1;
					attackButton = false;
				}
			}
			
			// With no tracked finger the attack is released and its button shown idle.
			if(attackFinger == -1)
			{
				attackButton = false;
				if(Globals.controlType == 1)
				{
					touchButtons[4].SetActive(true);
					touchButtons[5].SetActive(false);
				}
			}

			if(Globals.controlType == 1)
			{
				if(touchedJumpButton == false)
				{
					touchJumpButtonEnable = true;
				}
				
				// Slides the two control visuals with the current input; at inputX 1 entry 0 sits
				// at x -0.1.
				touchButtons[0].transform.localPosition = new Vector3(inputX * -0.1f, 0f, 0f);
				touchButtons[1].transform.localPosition = new Vector3(inputX * 0.05f, 0f, -0.15f);
			}
			
			
		}
		else
		{
			// Desktop input: Jump and Fire1 presses set the flags, Fire1 held keeps attack true,
			// and Fire2 fires the friend attack.
			if(Input.GetButtonDown("Jump"))
			{
				jumpButton = true;
			}

			if(Input.GetButtonDown("Fire1"))
			{
				attackButton = true;
				if(Globals.jabFirstCharging == true)
				{
					throwPunch = true;
				}
			}
			if(Input.GetButton("Fire1"))
			{
				attackButton = true;
			}
			else if(Input.GetButtonUp("Fire1"))
			{
				attackButton = false;
			}

			if(Input.GetButtonDown("Fire2"))
			{
				UseFriendAttack();
			}
		}
		// Input gathered during a cinematic is thrown away before any combat step can use it.
		if(state == states.CINEMATIC)
		{
			attackButton = false;
			jumpButton = false;
			return;
		}
		
		// A press that cannot become a punch gives feedback: the body flashes blue and fades back
		// over 0.2 seconds, a can't-punch sound plays and the sweat effect restarts. None of this
		// happens at full charge.
		if(throwPunch == true)
		{
			if(canAttack == false || punchBuffer > 0f || state == states.ATTACKING || punchImpactCounter > 0f)
			{
				throwPunch = false;
				attackButton = false;
				if(fullyCharged == false)
				{
					grafix.renderer.material.color = noPunchColor;
					iTween.ValueTo(gameObject, iTween.Hash(
						"to", 0,
						"from", 1,
						"time", 0.2f,
						"onupdate", "TweenCrossFadeColor"
					));
					EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.cantpunch, transform.position, transform));

					sweatParticles.SetActive(false);
					sweatParticles.SetActive(true);
					sweatParticles.particleSystem.Simulate(0f);
					sweatParticles.particleSystem.Play();
				}
			}
		}
		
		// No attack can be queued while hurt or in a cinematic.
		if(state == states.HURT || state == states.CINEMATIC)
		{
			attackButton = false;
			throwPunch = false;
		}
		
		//cancel juggle if time runs out
		if(jugglePhase > 0)
		{
			// JumpPause is held at 0 here; the juggle follow-up sets 101 further down, after this
			// block has run.
			juggleCounter += Time.deltaTime;
			animationController.SetFloat("JumpPause", 0f);
			// After 0.3 seconds of rising, phase 2 starts the slow-motion hang: animator and
			// ground run at quarter speed and the jump tween is stopped.
			if(juggleCounter > 0.3f && jugglePhase == 1)
			{
				jugglePhase = 2;
				animationController.speed = 0.25f;
				ground.GetComponent<GroundRotate>().ChangeSpeed(0.25f);
				iTween.StopByName(gameObject, "jump");
			}
			// A punch during the hang moves to phase 10, with the ground at triple speed and the
			// animator back to normal; a dive kick cancels the juggle instead.
			if(state == states.ATTACKING && jugglePhase != 10)
			{
				if(attackType != attackTypes.STOMP)
				{
					jugglePhase = 10;
					juggleCounter = 0;
					ground.GetComponent<GroundRotate>().ChangeSpeed(3);
					animationController.speed = 1;
				}
				else
				{
					CancelJuggle();
				}
			}
			// A hit that lands during the juggle puts the ground back to speed 1 and clears the
			// phase; a new juggle hit sets it again at the end of hitstop.
			if(punchImpactCounter > 0f)
			{
				ground.GetComponent<GroundRotate>().ChangeSpeed(1);
				jugglePhase = 0;
			}
			// The hang lasts at most 1.5 seconds in phase 2 before the juggle fails.
			if(juggleCounter > 1.5f && jugglePhase == 2)
			{
				CancelJuggle();
			}

			if(trapped == true)
			{
				CancelJuggle();
			}
		}
		
		//handle punch stop frames	
		if(punchImpactCounter > 0f && state == states.ATTACKING)
		{
			// Counts hitstop down while the world is paused: StrikeEnemy sets 0.15 seconds for a
			// jab, 0.45 for a charged punch and 0.01 for a stomp.
			punchImpactCounter -= Time.deltaTime;
			if(punchImpactCounter <= 0f)
			{
				if(!Globals.timeFrozen)
				{
					// Enemies stay stopped while time is frozen.
					Globals.monsterMoveScalar = 1f;
				}
				iTween.Resume();
				Time.timeScale = Globals.workingTimeScale;
				// The ground rotation is restored only if the attack has no time left and no boss
				// fight is on.
				if(attackCount <= 0f && !fightBoss)
				{
					ground.GetComponent<GroundRotate>().RestoreRotation();
				}
				
				// A dive kick ends when its hitstop ends and gets at least 0.1 seconds of grace
				// against the obstacle it just hit.
				if(attackType == attackTypes.STOMP)
				{
					Unattack();
					if(damageBuffer <= 0f)
					{
						damageBuffer = 0.1f;
					}
				}

				// A juggle hit bounces the player after the enemy. The first bounce starts the
				// juggle camera and later ones show the combo, while JumpPause 101 and a
				// 0.25-second punch cooldown stop an instant repeat.
				if(juggleFollow == true)
				{
					Unattack();
					BounceJump();
					
					juggleFollow = false;
					jugglePhase = 1;

					if(cameraMode != cameraModes.JUGGLECAM)
					{
						InitJuggle();
					}
					else
					{
						juggleFeedback.GetComponent<JuggleFeedback>().ShowCombo();
					}

					animationController.SetFloat("JumpPause", 101f);
					canAttack = false;
					punchBuffer = 0.25f;
				}

				if(fightBoss)
				{
					// Stops the forward boss lunge so its completion callback, PunchUnbreakable,
					// does not fire after a hit.
					iTween.StopByName(gameObject, "BossPunch");

					Unattack();
				}
			}
			// This return skips the flag reset at the end of Update, so a jump pressed during
			// hitstop stays latched and is used once the counter runs out.
			return;
		}

		//if the jump button is pressed
		if(jumpButton == true)
		{
			if(state == states.RUNNING || state == states.ATTACKING)
			{
				// On the ground a press jumps; in the air it becomes a dive kick, which jumpBuffer
				// holds off for 0.2 seconds after a jump.
				if(canJump == true && jumpBuffer <= 0f)
				{
					if(jumping <= 0f)
					{
						Jump();
					}
					else
					{
						DiveKick();
					}
				}
			}
		}

		if(ridingRainicorn == true)
		{
			// Riding the rainicorn blocks attacking every frame, overriding the punch cooldown's
			// re-enable.
			canAttack = false;
		}

		//if the attack button is pressed
		if(windup <= 0f && carryingFriend == false && fullyCharged == false && attackButton == true && hopBack <= 0f && state == states.RUNNING && throwPunch == false && !powerJuiced && !ridingRainicorn)
		{
			// Starts charging just above zero. The charge sound is queued 0.1 seconds later so
			// that a tap released by 0.2 can cancel it before it is heard.
			windup = 0.01f;
			Invoke("WindupSfx", 0.1f);
		}

		if(powerJuiced == true && state != states.ATTACKING)
		{
			// Power juice pins the charge just above 1 whenever not attacking, so the next punch
			// is always fully charged.
			windup = 1.01f;
		}
		
		//if the attack button is held down
		if(windup > 0f)
		{
			//increment windup
			windup += Time.deltaTime * windupScalar;
			// Visual feedback starts at 0.1. With the default rate of 0.6 per second, windup goes
			// from 0.01 to 0.1 in 0.15 seconds and to 1 in about 1.65 seconds; at 0.75 it reaches
			// 1 in about 1.32 seconds.
			if(windup > 0.1f)
			{
				animationController.SetFloat("Windup", windup);

				// (windup - 0.1) * 4 equals 1 at windup 0.35.
				animationController.SetLayerWeight(1, (windup-0.1f)*4f);
				// Any punch pose left on layer 2 fades out at 4 per second while charging.
				float newWeight = animationController.GetLayerWeight(2) - Time.deltaTime*4f;
				if(newWeight < 0f)
				{
					newWeight = 0f;
				}
				animationController.SetLayerWeight(2, newWeight);
				
				// At full charge the main camera narrows to 65 - 0.9 * 20 = 47 degrees and the
				// background camera to 56.
				Camera.main.fieldOfView = 65f - (windup-0.1f)*20f;
				bgCam.camera.fieldOfView = 65f - (windup-0.1f)*10f;

				if(!fullyCharged)
				{
					// The charge sound rises in pitch with the charge, up to 2 at full.
					chargeSFXholder.audio.pitch = 1f + windup;
				}
			}

			//if attack button reaches max charge
			if(windup > 1f)
			{
				// Clamped so the full-charge steps below run only once per charge.
				windup = 1f;

				if(!fullyCharged)
				{
					fullyCharged = true;
					// Starts the red flash cycle, toggling every 0.1 seconds until
					// CancelColorCycle.
					InstantRedMaterial();

					if(!powerJuiced)
					{
						chargeSFXholder.audio.clip = sfxchargemax;
						chargeSFXholder.audio.pitch = 1f;
						chargeSFXholder.audio.loop = false;
						chargeSFXholder.audio.Play();
					}
				}

				//queue up charged attack
				if(attackButton == false && !powerJuiced)
				{
					// Releasing after full charge queues the charged punch.
					throwPunch = true;
				}
			}
			//if the button is released on a normal attack
			else if(windup < 1f && attackButton == false && Globals.jabFirstCharging == false)
			{
				// In normal mode releasing before full charge throws a jab.
				throwPunch = true;
				chargeSFXholder.audio.Stop();
			}
			//if the button is released on a jab-first attack or juggle attack
			else if(windup > 0.2f && attackButton == false && Globals.jabFirstCharging == true)
			{
				// In jab-first mode a release after 0.2 throws only if attacking is allowed,
				// otherwise the charge is dropped.
				if(canAttack)
				{
					throwPunch = true;
				}
				else
				{
					Unwindup();
				}
			}
			//if the button is released while in windup but too early for a jab first attack
			else if(windup <= 0.2f && attackButton == false)
			{
				// A release before 0.2 drops the charge without a punch and cancels the delayed
				// charge sound.
				windup = 0f;
				chargeSFXholder.audio.Stop();
				CancelInvoke("WindupSfx");
				animationController.SetLayerWeight(1, 0f);
			}

			// Drops the charge whenever attacking is blocked once the button is up.
			if(windup >0.2f && !canAttack && !attackButton)
			{
				Unwindup();
			}
		}

		// Stops the charge sound once the charge is gone.
		if(windup <=0 && chargeSFXholder.audio.isPlaying)
		{
			chargeSFXholder.audio.Stop();
		}

		//handles the state of attacking
		if(throwPunch == true)
		{
			// A queued punch waits until attacking is allowed, no attack is running, the player is
			// RUNNING and the cooldown is over.
			if(canAttack == true && attackCount <= 0f && state == states.RUNNING && punchBuffer <= 0f)
			{
				// Stops a pending whiff timer from setting the state back to RUNNING in the middle
				// of this punch.
				CancelInvoke("CancelAttackState");

				throwPunch = false;
				canAttack = false;	
				// Jab cooldown is 0.5 seconds; a charged punch raises it to 1.2 below.
				punchBuffer = 0.5f;

				// Punching ends any knockback still running.
				if(hopBack > 0f)
				{
					hopBack = 0f;
					if(!fightBoss)
					{
						ground.GetComponent<GroundRotate>().RestoreRotation();
					}
				}

				state = states.ATTACKING;
				animationController.SetBool("Divekick", false);

				// Treated as a whiff until a contact in OnTriggerEnter clears it.
				missPunch = true;

				//blend to punching
				iTween.StopByName(gameObject, "AttackBlend2");
				// Fades the windup layer from the current charge to 0 over 0.1 seconds while the
				// punch layer is set to full.
				iTween.ValueTo(gameObject, iTween.Hash(
					"from", windup,
					"to", 0,
					"time", 0.1f,
					"onupdate", "AttackBlend",
					"easetype", iTween.EaseType.easeOutQuart,
					"name", "AttackBlend"
				));
				animationController.SetLayerWeight(2, 1f);

				CancelInvoke("BlendFromPunchAnim");

				chargeSFXholder.audio.Stop();
				chargefullloopSFXholder.audio.Stop();

				//if it is a fully charged attack play charged attack animation
				if(fullyCharged == true)
				{
					// Charged punch timing: attackCount 0.8, and the release step fires once it
					// counts down to 0.6, that is 0.2 seconds after the throw.
					punchBuffer = 1.2f;

					attackType = attackTypes.CHARGEPUNCH;
					// Stopping the jump tween freezes the player at the current height for the
					// charged punch.
					animationController.SetFloat("JumpPause", 1f);
					iTween.StopByName(gameObject, "jump");

					attackCount = 0.8f;
					finnMaterial.color = chargedColor;
					grafix.renderer.material.SetFloat("_CrossFadeAmount", 0.8f);
					CancelColorCycle();
					attackStrength = 3;
					
					// TweenMe gets 0 over 0.2 seconds here, and 25 or 35 degrees at the release
					// step below.
					ground.GetComponent<GroundRotate>().TweenMe(0f, 0.2f);
					
					animationController.SetInteger("Attacking", 2);
					
					GameObject cpp = chargePunchParticle;
					if(extendChargePunch)
					{
						cpp = chargePunchMaxParticle;
					}

					cpp.SetActive(false);
					cpp.SetActive(true);
					cpp.particleSystem.Simulate(1f);
					cpp.particleSystem.Play();

					EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.strongAttackSwing, transform.position, transform));
					
					voice.GetComponent<FinnVoice>().ChargedAttackYell();
				}
				else	//normal punch
				{
					attackType = attackTypes.JAB;
					attackCount = 0.2f;
					attackStrength = 1;
					animationController.SetInteger("Attacking", 1);
					punchCollider.SetActive(true);

					// A jab thrown during a juggle lasts 0.5 seconds instead of 0.2.
					if(jugglePhase > 0)
					{
						attackCount = 0.5f;
					}
					
					EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.attackSwing, transform.position, transform));
					FinnShout();
				}

				// Strength overrides are applied in order, so a weapon or jake suit (5) wins over
				// power juice (3).
				if(powerJuiced)
				{
					attackStrength = 3;
				}
				if(activeWeapon || inJakeSuit)
				{
					attackStrength = 5;
				}

				windup = 0;
				animationController.SetFloat("Windup", 0f);
			}	
		}

		//handle the state of attacking
		if(attackCount > 0f && punchImpactCounter <= 0f)
		{
			// Attack timer; it is frozen during hitstop because the condition above requires
			// punchImpactCounter to be zero or less.
			attackCount -= Time.deltaTime;
			// Animator value 3 marks the release as done, so this block runs once per charged
			// punch.
			if(attackType == attackTypes.CHARGEPUNCH && attackCount <= 0.6f && animationController.GetInteger("Attacking") != 3)
			{
				if(!fightBoss)
				{
					// Outside boss fights the release widens both cameras, turns the ground
					// forward and lunges zOffset 0.8 ahead over 0.4 seconds; the max glove makes
					// it 35 degrees, 1.1 and a pushback of 2.5 instead of 1.25.
					float pushbackAmount = 1.25f;

					float _startFOV = Camera.main.fieldOfView;
					float _bgStartFov = bgCam.camera.fieldOfView;
					
					iTween.ValueTo(gameObject, iTween.Hash(
						"from", _startFOV,
						"to", 75,
						"time", 0.3f,
						"onupdate", "CamFOVUpdate",
						"name", "ChargeAttack"
					));
					
					iTween.ValueTo(gameObject, iTween.Hash(
						"from", _bgStartFov,
						"to", 80,
						"time", 0.3f,
						"onupdate", "BGCamFOVUpdate",
						"name", "ChargeAttack"
					));

					if(!extendChargePunch)
					{
						ground.GetComponent<GroundRotate>().TweenMe(25f, 1f);

						iTween.ValueTo(gameObject, iTween.Hash(
							"from", 0,
							"to", 0.8f,
							"onupdate", "TweenZOffset",
							"time", 0.4f,
							"easetype", iTween.EaseType.easeInSine,
							"name", "chargepunch"
						));
					}
					else
					{
						ground.GetComponent<GroundRotate>().TweenMe(35f, 1.1f);

						iTween.ValueTo(gameObject, iTween.Hash(
							"from", 0,
							"to", 1.1f,
							"onupdate", "TweenZOffset",
							"time", 0.4f,
							"easetype", iTween.EaseType.easeInSine,
							"name", "chargepunch"
						));

						pushbackAmount = 2.5f;
					}
					

					if(Globals.gameMode == Globals.gameModes.CHASE)
					{
						// In chase mode the pursuers are pushed back by the same amount.
						PullChaseEnemiesBack(pushbackAmount);
					}
				}
				else
				{
					// In a boss fight the punch lunges 1.8 forward with no sideways input, and the
					// tween's completion calls PunchUnbreakable to bounce back unless a hit stops
					// it first.
					inputX = 0f;

					iTween.ValueTo(gameObject, iTween.Hash(
						"from", 0,
						"to", 1.8f,
						"onupdate", "TweenZOffset",
						"time", 0.4f,
						"easetype", iTween.EaseType.easeInSine,
						"name", "BossPunch",
						"oncomplete", "PunchUnbreakable"
					));

					RestoreCamFOV();
				}

				animationController.SetInteger("Attacking", 3);
				punchCollider.SetActive(true);
				chargePunchParticle.particleSystem.Stop();
				chargePunchMaxParticle.particleSystem.Stop();
			}
			//stops attacking after animation has completed
			if(attackCount <= 0f)
			{
				// When the attack time runs out, the attack ends and the player falls from any
				// height held by the punch.
				Unattack();
				Fall();
			}
		}
		// Counted in scaled time, so hitstop and boost speed change how fast it grows.
		Globals.playTimeThisSession += Time.deltaTime;

		jumpButton = false;
		attackButton = false;

		if(chasedByBoss > 0f)
		{
			// While fleeing a boss the punch collider is kept off every frame.
			punchCollider.SetActive(false);
		}
	}

	/// <summary>
	/// Rises from the current height to jumpHeight over 0.4 seconds, then Fall runs. Every vertical
	/// tween here is named jump, so StopByName on jump cancels whichever one is running.
	/// </summary>
	public void Jump()
	{
		animationController.SetBool("Jumping", true);
		animationController.SetBool("Divekick", false);
		
		iTween.ValueTo(gameObject, iTween.Hash(
			"from", jumping,
			"to", jumpHeight,
			"time", 0.4f,
			"easetype", iTween.EaseType.easeOutExpo,
			"onupdate", "Jumping",
			"oncomplete", "Fall",
			"name", "jump"
		));
		if(state == states.ATTACKING)
		{
			Unattack();
			// Jumping out of an attack ends it and shortens any longer cooldown to 0.5 seconds.
			if(punchBuffer > 0.5f)
			{
				punchBuffer = 0.5f;
			}
		}
		CancelMiss();
		
		EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.finnJump, transform.position, transform));
		// Read by LateUpdate later this frame to cut knockback short, then cleared there.
		interruptPunchback = true;
		jumpBuffer = 0.2f;
	}

	/// <summary>
	/// This group of setters is called by iTween through onupdate strings, so renaming them breaks
	/// the tweens that name them.
	/// </summary>
	void CamFOVUpdate(float f)
	{
		Camera.main.fieldOfView = f;
	}
	void BGCamFOVUpdate(float f)
	{
		bgCam.camera.fieldOfView = f;
	}
	void TweenZOffset(float f)
	{
		zOffset = f;
	}
	void TweenXPos(float f)
	{
		inputX = f;
	}
	void AttackBlend(float f)
	{
		animationController.SetLayerWeight(1, f);
	}
	void AttackBlend2(float f)
	{
		animationController.SetLayerWeight(2, f);
	}

	/// <summary>
	/// Called directly, and also by Invoke 0.3 seconds after a whiff.
	/// </summary>
	void EnableAttack()
	{
		canAttack = true;
		missPunch = false;
	}

	/// <summary>
	/// Moves x toward a target set by input. Each frame closes dt * 5 of the gap; from x 0 toward
	/// target 0.75 at a 0.016-second frame, x moves 0.06.
	/// </summary>
	void OneToOneMovement()
	{
		//move on x-axis
		bool canMove = true;
		// Movement is locked while hurt or in a cinematic, during non-jab attacks, during a homing
		// jab, and while moveBuffer runs; a locked frame keeps the previous inputX.
		if(state == states.CINEMATIC || state == states.HURT)
		{
			canMove = false;
		}
		if(state == states.ATTACKING && attackType != attackTypes.JAB)
		{
			canMove = false;
		}
		if(state == states.ATTACKING && attackType == attackTypes.JAB && homingPunch)
		{
			canMove = false;
		}
		if(moveBuffer > 0f)
		{
			canMove = false;
		}

		if(canMove)
		{
			if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
			{
				if(Globals.controlType == 0)
				{
					// Tilt input: accelerometer x / 0.35, clamped to ±1.
					inputX = Input.acceleration.x/tiltCap;
					inputX = Mathf.Clamp(inputX, -1f, 1f);
				}
			}
			else
			{
				// The axis is doubled, so half the axis already gives full input.
				inputX = Input.GetAxis("Horizontal")*2f;
				inputX = Mathf.Clamp(inputX, -1f, 1f);
			}
		}		

		if(state == states.CINEMATIC)
		{
			inputX = 0f;
		}
		
		float moveSpeed = 5f;
		float originalX = transform.localPosition.x;
		float newPos = inputX * maxMovement;
		if(trapped)
		{
			// While trapped the target is the cube's x instead of the input.
			newPos = trapObj.transform.position.x;
		}
		float newX = transform.position.x + (newPos - transform.position.x)*Time.deltaTime*moveSpeed;
		// Height and depth come straight from jumping and zOffset, which tweens write.
		transform.position = new Vector3(newX, jumping, zOffset);
		
		//determine lean amount
		if(fightBoss)
		{
			// Boss lean follows this frame's x change: moving 0.01 gives a target of 0.12. The
			// lean is smoothed at 10 per second and clamped to ±1.9.
			float currentLean = animationController.GetFloat("TurnAmount");
			float newLean = (newX-originalX)*12f;
			float fixedLean = currentLean + (newLean-currentLean)*Time.deltaTime*10f;
			if(fixedLean > 1.9f)
			{
				fixedLean = 1.9f;
			}
			else if(fixedLean < -1.9f)
			{
				fixedLean = -1.9f;
			}
			animationController.SetFloat("TurnAmount", fixedLean * tiltScalar);	
		}
		
		if(!fightBoss)
		{
			// Outside boss fights the lean is the position itself: x 1 gives 1.4.
			float leanValue = newX*1.4f;
			animationController.SetFloat("TurnAmount", leanValue * tiltScalar);	
		}
	}
	
	/// <summary>
	/// Velocity-style movement: input sets a speed rather than a target position.
	/// </summary>
	void AccelerationMovement()
	{
		if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
		{
			if(Globals.controlType == 0)
			{
				// Tilt input here is accelerometer x * 2, clamped to ±1.
				inputX = Input.acceleration.x*2f;
				inputX = Mathf.Clamp(inputX, -1f, 1f);
			}
		}
		else
		{
			// A leaky integrator. Holding the axis at 1 adds 5 per second while 5 * inputX per
			// second leaks away, so inputX settles at 1.
			inputX += Input.GetAxis("Horizontal")*Time.deltaTime*5f;
			inputX -= inputX*Time.deltaTime*5f;
		}

		if(trapped)
		{
			// While trapped, inputX becomes the offset to the cube, so the integration below
			// pulls the player toward it.
			inputX = trapObj.transform.position.x - transform.position.x;
		}
		
		bool canMove = true;
		if(state == states.CINEMATIC || state == states.HURT)
		{
			canMove = false;
		}
		if(state == states.ATTACKING && attackType != attackTypes.JAB)
		{
			canMove = false;
		}
		if(state == states.ATTACKING && attackType == attackTypes.JAB && homingPunch)
		{
			canMove = false;
		}
		if(moveBuffer > 0f)
		{
			canMove = false;
		}
		if(!canMove)
		{
			// Locked frames zero the speed rather than keeping the previous input.
			inputX = 0f;
		}

		float moveSpeed = 7.5f;

		// At inputX 1 and a 0.016-second frame the player moves 7.5 * 0.016 = 0.12 per frame.
		transform.position = new Vector3(transform.position.x + inputX*Time.deltaTime*moveSpeed, jumping, zOffset);
		
		// Clamped to the same ±1.5 band that OneToOneMovement reaches.
		if(transform.position.x < maxMovement * -1f)
		{
			transform.position = new Vector3(maxMovement * -1f, transform.position.y, transform.position.z);
		}
		else if(transform.position.x > maxMovement * 1f)
		{
			transform.position = new Vector3(maxMovement * 1f, transform.position.y, transform.position.z);
		}
		
		//determine lean amount
		float currentLean = inputX*2f;
		if(currentLean > 1.9f)
		{
			currentLean = 1.9f;
		}
		else if(currentLean < -1.9f)
		{
			currentLean = -1.9f;
		}
		
		animationController.SetFloat("TurnAmount", currentLean * tiltScalar);	
	}

	/// <summary>
	/// Runs after Update to place the camera and advance timers. Because cinematics return early,
	/// none of the timers below tick during a cinematic.
	/// </summary>
	void LateUpdate()
	{
		if(inJakeSuit)
		{
			// The jake suit hides the body every frame, because DrawFinn elsewhere would show it
			// again.
			grafix.renderer.enabled = false;
		}
		if(state == states.CINEMATIC)
		{
			return;
		}

		if(state != states.CINEMATIC)
		{
			//adjust camera position
			if(cameraMode == cameraModes.NORMAL)
			{
				// Normal mode follows the player loosely: at x 1 the camera sits at x 0.9, rolls
				// 10 degrees and yaws -3 degrees, and jumping lifts and pitches it.
				camTargetPos = new Vector3(transform.position.x * 0.9f, camHeight + jumping * 0.8f, camDist);
				float rot = transform.position.x * 10f;
				
				camTargetRot = new Vector3(camRot + jumping * 10f, transform.position.x * -3f, rot);
			}
			else if(cameraMode == cameraModes.BOSS)
			{
				if(!bigBossAttack)
				{
					// Boss mode tracks x fully and yaws ten times more than it rolls.
					camTargetPos = new Vector3(transform.position.x, bossCamHeight + jumping * 0.25f, bossCamDist);
					float _bossRot = transform.position.x * 3f;
					
					camTargetRot = new Vector3(camRot, transform.position.x * -10f, _bossRot);
				}
				else
				{
					// During a big boss attack the camera stays centered at whatever distance
					// ChangeBossCamera set.
					camTargetPos = new Vector3(0f, bossCamHeight + jumping * 0.25f, bossCamDist);
					camTargetRot = new Vector3(camRot, 0f, 0f);
				}
			}
			else if(cameraMode == cameraModes.JUGGLECAM)
			{
				// Juggle mode takes its position from the juggleCam object.
				camTargetPos = juggleCam.transform.position;
				
				float rot = transform.position.x*10f;
				camTargetRot = new Vector3(camRot + jumping * 10f, transform.position.x * -3f, rot);
			}
			else if(cameraMode == cameraModes.MOBILEBOSS)
			{
				// Mobile-boss mode keeps the camera's current pitch.
				camTargetPos = new Vector3(transform.position.x * 0.9f, camHeight + jumping * 0.5f, camDist);
				float rot = transform.position.x * 10f;
				
				camTargetRot = new Vector3(Camera.main.transform.eulerAngles.x, transform.position.x * -3f, rot);
			}
			else if(cameraMode == cameraModes.RESCUEESCAPE)
			{
				// Flee mode looks back from close behind and forces both cameras to 80 degrees of
				// view each frame.
				camTargetPos = new Vector3(transform.position.x * 0.1f, 1f + jumping * 0.3f, -1.5f);
				float rot = 0;
				
				camTargetRot = new Vector3(20f, transform.position.x * 10f, rot);

				Camera.main.fieldOfView = 80;
				bgCam.camera.fieldOfView = 80;
			}

			//set camera position
			if(Globals.firstPerson == true)
			{
				// First-person mode overrides every mode above.
				camTargetPos = firstPersonCamPos.transform.position;
				camTargetRot = Vector3.zero;
			}

			if(camTransition > 0f)
			{
				// A transition of 2 runs out in one second.
				camTransition -= Time.deltaTime * 2f;
				if(camTransition < 0f)
				{
					camTransition = 0f;
				}
			}
			// Called each frame with the latest target; iTween eases toward it over the remaining
			// transition time.
			iTween.MoveUpdate(Camera.main.gameObject, iTween.Hash(
				"position", camTargetPos,
				"time", camTransition,
				"islocal", true
			));
			
			iTween.RotateUpdate(Camera.main.gameObject, iTween.Hash(
				"rotation", camTargetRot,
				"time", camTransition,
				"islocal", true
			));
		}
		

		//if you are damage buffered
		if(damageBuffer > 0)
		{
			// Blink pattern: when the remainder of damageBuffer modulo 0.2 is above 0.1 the body
			// is hidden, so 1.95 (remainder 0.15) is hidden and 1.85 (remainder 0.05) is shown,
			// giving a 0.2-second blink. Invincible players do not blink.
			damageBuffer -= Time.deltaTime;

			if(damageBuffer%0.2f > 0.1f && !invincible)
			{
				UnDrawFinn();
			}
			else if(!inJakeSuit)
			{
				DrawFinn();
			}

			//cancel damage after damage buffer has expired
			if(damageBuffer <= 0f)
			{
				// Makes sure the body ends visible when the grace ends.
				if(!inJakeSuit)
				{
					DrawFinn();
				}
			}
		}
	
		if(strikeBuffer > 0f)
		{
			strikeBuffer -= Time.deltaTime;
		}
		
		if(jumpBuffer > 0f)
		{
			jumpBuffer -= Time.deltaTime;
		}
		
		if(punchBuffer > 0f)
		{
			// Holds attacking off while the cooldown runs and turns it back on on the frame it
			// expires.
			punchBuffer -= Time.deltaTime;
			canAttack = false;
			if(punchBuffer <= 0f)
			{
				canAttack = true;
			}
		}
		
		//damage animation timing
		if(damageCounter > 0f && !dead)
		{
			// Hurt timeline, counted from 0.1: after 1.5 seconds the hurt animation is switched
			// and the camera pitches back up by 20 degrees.
			damageCounter += Time.deltaTime;
			// Hurt reads 2 one frame after PlayOneShotInt starts, so this waits for the one-shot
			// to have been sent.
			if(damageCounter > 1.5f && animationController.GetInteger("Hurt") == 2)
			{
				animationController.SetInteger("Hurt", 0);
				iTween.RotateTo(Camera.main.gameObject, iTween.Hash(
					"x", Camera.main.transform.eulerAngles.x - 20,
					"delay", 0.2f,
					"time", 0.85f,
					"easetype", iTween.EaseType.easeInOutSine,
					"name", "ResumeDamageCam"
				));
				Invoke("FinnShout", 0.4f);
			}
			// At 2.425 seconds the hurt state ends and a 2-second blink grace begins.
			if(damageCounter > 2.425f)
			{
				damageCounter = 0.0f;
				damageBuffer = 2.0f;
				if(!fightBoss && !trapped)
				{
					ground.GetComponent<GroundRotate>().RestoreRotation();
				}
				
				if(state != states.CINEMATIC)
				{
					state = states.RUNNING;
				}
				FaceHappy();
			}
		}
		//handle punchback
		if(hopBack > 0f)
		{
			// A jump this frame ends knockback at once.
			if(interruptPunchback)
			{
				hopBack = 0f;
			}
			// Moving more than 0.4 either side of the spot where knockback began also ends it.
			if(transform.position.x > pushbackXPos + 0.4f || transform.position.x < pushbackXPos - 0.4f)
			{
				hopBack = 0f;
			}

			// When knockback ends, the ground rotation and attack state are restored.
			hopBack -= Time.deltaTime;
			if(hopBack <= 0f)
			{
				if(!fightBoss)
				{
					ground.GetComponent<GroundRotate>().RestoreRotation();
				}
				
				Unattack();
			}
		}
		//eliminate vapor fog
		if(vaporCount > 0f)
		{
			// Fog lasts 5 seconds and then fades out over 1 second.
			vaporCount -= Time.deltaTime;
			if(vaporCount <= 0f)
			{
				iTween.ValueTo(gameObject, iTween.Hash(
					"from", RenderSettings.fogDensity,
					"to", 0f,
					"onupdate", "VaporFogUpdate",
					"time", 1
				));
			}
		}

		if(trapped == true)
		{
			// Trapped players are pulled to the cube each frame over 0.25 seconds.
			iTween.MoveUpdate(gameObject, iTween.Hash(
				"position", trapObj.transform.position,
				"time", 0.25f
			));
			// Attacks inside a trap end at once, wiggle the cube and clear the cooldown so the
			// player can keep punching it.
			if(state == states.ATTACKING)
			{
				missPunch = false;
				Unattack();
				trapObj.GetComponent<JellyCube>().Wiggle();

				punchBuffer = 0f;
			}

			if(windup > 0f)
			{
				Unwindup();
			}
		}

		if(chasedByBoss > 0f)
		{
			// The flee ends once the accumulated deltaMove brings the distance to zero or below.
			// The publishes run once, because the block is skipped after that.
			chasedByBoss += Globals.deltaMove;
			if(chasedByBoss <= 0f)
			{
				EventRouter.Publish(Globals.eventTypes.ESCAPEFROMMOBILEBOSS, this);
				EventRouter.Publish(Globals.eventTypes.STOPMUSIC, this, 3f);
				// The escape scene starts 3.5 seconds later, after the music fade.
				Invoke("CallMobileBossEscape", 3.5f);
				guiJunk.GetComponent<GUIManager>().HideHUD(false);
			}
		}

		if(eventTriggerBuffer > 0f)
		{
			eventTriggerBuffer -= Time.deltaTime;
		}

		if(hitBossBuffer > 0f)
		{
			hitBossBuffer -= Time.deltaTime;
		}

		if(jamesBaxterCounter > 0f)
		{
			jamesBaxterCounter -= Time.deltaTime;
			if(jamesBaxterCounter <= 0f)
			{
				// Ends invincibility from the sparkle timer.
				JamesBaxterInvincibilityEnd();
			}
		}

		if(powerJuiced)
		{
			finnMaterial.color = chargedColor;
			powerJuiceColorCounter += Time.deltaTime;
			// Power juice flicker: a full cross-fade for 0.075 seconds, then none until 0.15
			// seconds, repeating.
			if(powerJuiceColorCounter < 0.075f)
			{
				grafix.renderer.material.SetFloat("_CrossFadeAmount", 1f);
			}
			else
			{
				grafix.renderer.material.SetFloat("_CrossFadeAmount", 0f);
				if(powerJuiceColorCounter > 0.15f)
				{
					powerJuiceColorCounter = 0f;
				}
			}
		}

		if(boostJuiced)
		{
			// Boost juice holds triple speed every frame. The 50-second invincibility counter runs
			// in scaled time, so it reaches the 1-second wind-down mark after roughly 49 / 3,
			// about 16 real seconds.
			Time.timeScale = Globals.workingTimeScale * 3f;
			
			if(jamesBaxterCounter < 1f)
			{
				WindDownOnBoostJuice();
			}
		}

		if(queueEventTrigger > 0f && ridingRainicorn == false && juggleCounter <= 0f && jugglePhase <= 0)
		{
			queueEventTrigger -= Time.deltaTime;
			if(queueEventTrigger <= 0f)
			{
				Invoke("ProcessSceneTrigger", 0.5f);
			}
		}
		if(timeFreezeCount > 0f)
		{
			timeFreezeCount -= Time.deltaTime;
			// In the last second of a freeze the grayscale effect starts blinking and a sound
			// plays, once per freeze.
			if(timeFreezeCount < 1f && timeFreezeBlink == false)
			{
				timeFreezeBlink = true;
				TimeFreezeBlinkOff();

				EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.stoptime, transform.position, transform));
			}
			if(timeFreezeCount <= 0f)
			{
				EventRouter.Publish(Globals.eventTypes.RESTOREMUSIC, this, 0.5f);
				RestoreFromTimeFreeze();
			}
		}

		if(state == states.ATTACKING && attackType == attackTypes.STOMP)
		{
			// The stomp trail follows 0.4 above the player during a dive kick.
			stompTrail.transform.position = transform.position + Vector3.up*0.4f;
		}

		if(moveBuffer > 0f)
		{
			moveBuffer -= Time.deltaTime;
		}

		// Cleared after the knockback check above has used it.
		interruptPunchback = false;
		// Counted in frames, one per LateUpdate.
		if(boostBuffer > 0)
		{
			boostBuffer--;
		}
	}

	/// <summary>
	/// Shows the body, face and every powerup renderer; only the active powerups are actually seen.
	/// </summary>
	void DrawFinn()
	{
		grafix.renderer.enabled = true;
		finnFace.renderer.enabled = true;
		powerupGoldenNose.renderer.enabled = true;
		powerupFlamboShield.renderer.enabled = true;
		powerupSpikeyBootiesL.renderer.enabled = true;
		powerupSpikeyBootiesR.renderer.enabled = true;
		powerupPowerBracelet.renderer.enabled = true;
		powerupMaximumGlove.renderer.enabled = true;
		powerupVac.renderer.enabled = true;
		powerupWishingEye.renderer.enabled = true;
		powerupShoulderPadL.renderer.enabled = true;
		powerupShoulderPadR.renderer.enabled = true;
		powerupSweater.renderer.enabled = true;
		powerupSpeedStick.renderer.enabled = true;
		powerupRepellent.renderer.enabled = true;
		powerupShades.renderer.enabled = true;
		powerupBoostJuice.renderer.enabled = true;
		powerupDumbDust.renderer.enabled = true;
		powerupFriendshipBracelet.renderer.enabled = true;
	}

	void UnDrawFinn()
	{
		grafix.renderer.enabled = false;
		finnFace.renderer.enabled = false;
		powerupGoldenNose.renderer.enabled = false;
		powerupFlamboShield.renderer.enabled = false;
		powerupSpikeyBootiesL.renderer.enabled = false;
		powerupSpikeyBootiesR.renderer.enabled = false;
		powerupPowerBracelet.renderer.enabled = false;
		powerupMaximumGlove.renderer.enabled = false;
		powerupVac.renderer.enabled = false;
		powerupWishingEye.renderer.enabled = false;
		powerupShoulderPadL.renderer.enabled = false;
		powerupShoulderPadR.renderer.enabled = false;
		powerupSweater.renderer.enabled = false;
		powerupSpeedStick.renderer.enabled = false;
		powerupRepellent.renderer.enabled = false;
		powerupShades.renderer.enabled = false;
		powerupBoostJuice.renderer.enabled = false;
		powerupDumbDust.renderer.enabled = false;
		powerupFriendshipBracelet.renderer.enabled = false;
	}

	/// <summary>
	/// Called by jump tweens as onupdate.
	/// </summary>
	void Jumping(float j)
	{
		jumping = j;
	}
	
	/// <summary>
	/// Dives from the current height. Duration is jumpHeight * height * 0.25, so from the 0.75 peak
	/// it takes 0.75 * 0.75 * 0.25, about 0.14 seconds, and then Land runs.
	/// </summary>
	void DiveKick()
	{
		if(state == states.ATTACKING)
		{
			Unattack();
		}
		CancelMiss();
		
		state = states.ATTACKING;
		stompCollider.SetActive(true);
		attackStrength = 1;
		animationController.SetBool("Divekick", true);
		attackType = attackTypes.STOMP;
		stompTrail.SetActive(true);
		stompTrail.transform.position = transform.position;
		
		iTween.StopByName(gameObject, "jump");
		
		iTween.ValueTo(gameObject, iTween.Hash(
			"from", jumping,
			"to", 0,
			"time", jumpHeight * jumping * 0.25f,
			"easetype", iTween.EaseType.easeInSine,
			"onupdate", "Jumping",
			"oncomplete", "Land",
			"name", "jump"
		));
	}
	
	/// <summary>
	/// Does nothing on the ground. From the 0.75 peak the fall takes 0.75 * 0.75 * 0.7, about 0.39
	/// seconds, so lower starts land sooner.
	/// </summary>
	void Fall()
	{
		if(jumping > 0f)
		{
			iTween.StopByName(gameObject, "jump");
			iTween.ValueTo(gameObject, iTween.Hash(
				"from", jumping,
				"to", 0,
				"time", jumpHeight*jumping*0.7f,
				"easetype", iTween.EaseType.easeInSine,
				"onupdate", "Jumping",
				"oncomplete", "Land",
				"name", "jump"
			));
			falling = true;
		}
	}

	/// <summary>
	/// Same as Fall with factor 0.5, about 0.28 seconds from the peak.
	/// </summary>
	void FallFaster()
	{
		if(jumping > 0f)
		{
			iTween.StopByName(gameObject, "jump");
			iTween.ValueTo(gameObject, iTween.Hash(
				"from", jumping,
				"to", 0,
				"time", jumpHeight*jumping*0.5f,
				"easetype", iTween.EaseType.easeInSine,
				"onupdate", "Jumping",
				"oncomplete", "Land",
				"name", "jump"
			));
			falling = true;
		}
	}
	
	/// <summary>
	/// Called by jump tweens on completion. A dive kick lands hard with a 0.1-second movement lock;
	/// other landings play dust, and any boost and its invincibility end here.
	/// </summary>
	void Land()
	{
		animationController.SetBool("Jumping", false);

		falling = false;

		if(animationController.GetBool("Divekick") == true)
		{
			if(state != states.CINEMATIC)
			{
				moveBuffer = 0.1f;
				stompCollider.SetActive(false);
				if(state != states.HURT)
				{
					// Landing does not end a HURT state.
					state = states.RUNNING;
				}
				PlayPublicParticle(stompUnbreakParticle, Vector3.zero, Vector3.zero);
				EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.finnLandHard, transform.position, transform));
			}
		}
		else
		{
			PlayPublicParticleStatic(landParticles, transform.position + Vector3.up *0.075f);
			EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.finnLand, transform.position, transform));
		}
		
		if(boosting == true)
		{
			boosting = false;
			ground.GetComponent<GroundRotate>().RestoreRotation();
		}

		if(boostBoost == true && boostInvincibility == true)
		{
			boostInvincibility = false;
			jamesBaxterCounter = 0f;
			damageBuffer = 0f;
			JamesBaxterInvincibilityEnd();
		}

		if(airStreaksParticle.particleSystem.isPlaying)
		{
			airStreaksParticle.particleSystem.Stop();
		}
	}
	
	/// <summary>
	/// Every trigger contact goes through here. Obstacles and projectiles are handled first, and
	/// then the scene-trigger chain below runs for every collider as well.
	/// </summary>
	void OnTriggerEnter(Collider collider){
		// Obstacle contact: first one-hit kills, then whether the hit breaks the obstacle, and
		// then juggle, daze, knockback or damage depending on state.
		if(collider.CompareTag("Obstacle")){
			if(state == states.CINEMATIC)
			{
				return;
			}
			
			missPunch = false;
			
			bool onehitkill = false;
			if(collider.transform.parent.GetComponent<Obstacle>().onehitkill == true)
			{
				onehitkill = true;
			}
			
			// A one-hit-kill obstacle at or ahead of z 0 kills on contact unless the player has
			// strength 5, is invincible, is suited, is blinking or is already hurt.
			if(attackStrength < 5 && !invincible && !inJakeSuit && damageBuffer <= 0f && state != states.HURT)
			{
				if(collider.transform.position.z >= 0f && onehitkill == true)
				{
					OHKOd();
					return;
				}
			}
			
			// While blinking, one-hit-kill obstacles are ignored entirely unless strength is 5.
			if(attackStrength < 5 && damageBuffer > 0f && onehitkill == true)
			{
				return;
			}
			
			int breakStrength = collider.transform.parent.GetComponent<Obstacle>().breakStrength;
			float zPos = collider.transform.parent.GetComponent<Obstacle>().zCollisionPoint;
			
			bool destroy = false;
			
			// Breaks when strength meets the obstacle's requirement. An obstacle needing 0 breaks
			// on any contact, and when not attacking the contact is turned into a 0.1-second
			// accidental attack so the strike code below runs.
			if(attackStrength >= breakStrength)
			{
				destroy = true;
				//fake-out attack for stompies
				if(breakStrength == 0 && state != states.ATTACKING)
				{
					state = states.ATTACKING;
					attackType = attackTypes.ACCIDENTAL;
					attackCount = 0.1f;
				}
			}
			
			// Invincible contacts always break. Outside an attack they cost suit juice through
			// JakesuitDamage; inside a suited attack they add 0.02 juice.
			if(invincible == true)
			{
				if(state != states.ATTACKING)
				{
					JakesuitDamage();
				}
				else
				{
					if(inJakeSuit)
					{
						jakesuitMeter.GetComponent<JakesuitMeter>().AddJuice(0.02f);
					}
				}
				
				destroy = true;
			}

			if(extendChargePunch && fullyCharged)
			{
				// Fully charged max-glove punches deal 2 hit points.
				Globals.hitPointDamage = 2;
			}
			else
			{
				Globals.hitPointDamage = 1;
			}

			bool punchJuggle = collider.transform.parent.GetComponent<Obstacle>().punchJuggle;
			bool dazeJuggle = collider.transform.parent.GetComponent<Obstacle>().dazeJuggle;
			bool spikey = collider.transform.parent.GetComponent<Obstacle>().spikey;
			
			if(spikeStomp == true && state == states.ATTACKING && attackType == attackTypes.STOMP)
			{
				// Spiked boots make dive kicks break anything and ignore spikes; a max-glove
				// charged punch also ignores spikes.
				destroy = true;
				spikey = false;
			}
			else if(extendChargePunch && state == states.ATTACKING && fullyCharged)
			{
				spikey = false;
			}
			
			//punchy destroy
			if(state == states.ATTACKING && strikeBuffer <= 0f && punchImpactCounter <= 0f)
			{
				// Strikes need no registered strike in the last 0.1 seconds and no active hitstop.
				strikeBuffer = 0.1f;
				if(destroy == true)
				{
					bool conflictJuggleObjects = false;
					if(dazeJuggle)
					{
						// Dazing enemies are stunned rather than broken and end any juggle in
						// progress.
						StrikeEnemy();
						PunchSound();
						collider.transform.parent.GetComponent<Obstacle>().Daze();
						if(jugglePhase > 0 && jugglePhase < 100)
						{
							CancelJuggle();
						}
						return;
					}
					else
					{
						//cancel out existing punch juggle if you are hitting another enemy
						if (juggleTarget && juggleTarget != collider.transform.parent.gameObject)
						{
							// Hitting a second juggleable obstacle while juggling another drops
							// the first combo and breaks this one normally.
							conflictJuggleObjects = true;
							CancelJuggle();
						}
					}
					
					//charged punch overhitting
					if(punchJuggle && !conflictJuggleObjects)
					{
						// Each juggle hit is counted once; FinalHit decides whether this hit
						// finishes the enemy.
						if(!collider.transform.parent.GetComponent<Obstacle>().punchJuggled)
						{
							if(jugglePhase == 0)
							{
								// The voice line plays only on the hit that starts a juggle.
								SpecialPunchVoice(collider.transform.parent.name);
							}
							
							if(!collider.transform.parent.GetComponent<Obstacle>().FinalHit())
							{
								// The player follows the enemy up unless boost juice or the ride
								// is active, and the first enemy struck becomes juggleTarget.
								if(!boostJuiced && !ridingRainicorn)
								{
									juggleFollow = true;
									if(!juggleTarget)
									{
										juggleTarget = collider.transform.parent.gameObject;
									}
									
								}

								animationController.SetBool("Divekick", false);
								
							}
							else
							{
								// Phase 100 marks the finishing hit; StrikeEnemy sees it and gives
								// a jab a longer 0.25-second hitstop.
								jugglePhase = 100;
								if(collider.transform.parent.GetComponent<Obstacle>().juggleBreak > 1)
								{
									FinishJuggle();
								}

								if(Globals.tutorialTriggers == 3)
								{
									tutorialJunk.GetComponent<Tutorial>().TutorialProgress();
								}

								EnvironmentalGalleryUnlock(collider.transform.parent.name);
							}
							
							StrikeEnemy();
							
							collider.transform.parent.GetComponent<Obstacle>().PunchJuggle();
							
							PunchSound();
						}
					}
					else
					{
						conflictJuggleObjects = true;
					}
					
					//normal punch
					if(conflictJuggleObjects)
					{
						// A normal break drops coins and unlocks the obstacle's gallery entry.
						collider.transform.parent.GetComponent<Obstacle>().generateCoins = true;
						
						collider.transform.parent.GetComponent<Obstacle>().Break();
						StrikeEnemy();

						EnvironmentalGalleryUnlock(collider.transform.parent.name);

						// The length check keeps Substring(0, 5) from throwing on names shorter
						// than five characters.
						if(collider.transform.parent.name.Length >= 5)
						{
							if(collider.transform.parent.name.Substring(0, 5) == "vapor")
							{
								VaporFog();
							}
						}
					}
				}
				else
				{
					// An unbreakable obstacle during knockback is ignored.
					if(hopBack <= 0f)
					{
						//punchy out
						if(animationController.GetBool("Divekick") == true)
						{
							// A dive kick onto an unbreakable obstacle bounces the player, unless
							// the obstacle forbids stomping or is spiked, in which case the player
							// is hurt.
							bool noStompyObstacle = collider.transform.parent.GetComponent<Obstacle>().noStompy;
							if((noStompyObstacle == true || spikey == true) && damageBuffer <= 0f)
							{
								animationController.SetBool("Divekick", false);
								if(onehitkill == true)
								{
									OHKOd();
								}
								TakeDamage();
							}
							else
							{
								BounceJump();
								PlayPublicParticle(stompUnbreakParticle, Vector3.zero, Vector3.zero);
								
								animationController.SetBool("Divekick", false);
								state = states.RUNNING;
								
								// The bounce gives at least 0.1 seconds of grace so the same
								// obstacle does not hurt the player on the next frames.
								if(damageBuffer < 0.1f)
								{
									damageBuffer = 0.1f;
								}
								
								EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.punchUnbreak2, transform.position, ground.transform));
							}							
						}
						else if(spikey == true && damageBuffer <= 0f)
						{
							// Punching a spiked obstacle counts toward an achievement, and dying
							// this way sets hint 1.
							if(state == states.ATTACKING && attackType != attackTypes.STOMP)
							{
								cheevos.GetComponent<CheevosManager>().CheevoProgress((double)100, "ach_punchCactus");
							}
							if(onehitkill == true)
							{
								OHKOd();
							}
							TakeDamage();
							
							if(state == states.ATTACKING && attackType != attackTypes.STOMP && heartsLeft == 0)
							{
								Globals.setContexualHint = 1;
							}
						} 
						else if(damageBuffer <= 0f)
						{
							// Any other unbreakable obstacle knocks the player back.
							PunchUnbreakable();
						}
					}
				}
			}
			
			//normal damaged
			if(damageBuffer <= 0f && punchImpactCounter <= 0f && hopBack <= 0f && state == states.RUNNING)
			{
				// Running into an obstacle hurts only when its z is past the obstacle's
				// zCollisionPoint.
				if(collider.transform.position.z > zPos)
				{
					// Falling onto a stompable obstacle that has a break animation gives a small
					// bounce instead of damage.
					if(falling == true && spikey == false)
					{
						bool noStomp = collider.transform.parent.GetComponent<Obstacle>().noStompy;
						GameObject breakAni = collider.transform.parent.GetComponent<Obstacle>().breakAnimation;
						if(noStomp == false && breakAni)
						{
							MiniBounceJump();
							return;
						}
					}
					if(onehitkill == true)
					{
						OHKOd();
					}					
					TakeDamage();
				}
			}

		} else if(collider.CompareTag("Projectile")){
			//normal damage
			if(damageBuffer <= 0f && hopBack <= 0f && state != states.HURT && state != states.CINEMATIC)
			{
				// Projectiles at or ahead of z 0 hurt, and kill outright when their parent
				// obstacle is marked onehitkill.
				if(collider.transform.position.z >= 0f)
				{
					if((collider.transform.parent.GetComponent<Obstacle>() && collider.transform.parent.GetComponent<Obstacle>().onehitkill == true))
					{
						OHKOd();
					}
					
					TakeDamage();
				}
			}
			
		} 

		//events based on what you just passed through
		if(collider.name == "endTrigger")
		{
			// Named triggers switch environment, move the camera, or start scenes and pickups.
			ground.GetComponent<EnvironmentTransition>().SwitchEnvironment();
		}
		else if(collider.name == "indoorTrigger" && eventTriggerBuffer <= 0f)
		{
			// Indoor and outdoor switches are debounced for 1 second.
			eventTriggerBuffer = 1f;
			ground.GetComponent<EnvironmentTransition>().TransitionToIndoors();
		}
		else if(collider.name == "outdoorTrigger" && eventTriggerBuffer <= 0f)
		{
			eventTriggerBuffer = 1f;
			ground.GetComponent<EnvironmentTransition>().TransitionToOutdoors();
		}
		else if(collider.name == "eventTrigger")
		{
			// The intro starts the boss intro at once, and becomes a boss fight when levelType is
			// 2. Other modes queue the event for 1 second, and a second trigger while one is
			// queued is ignored.
			if(eventTriggerBuffer > 0f)
			{
				return;
			}
			if(Globals.gameMode == Globals.gameModes.INTRO)
			{
				ResetFinnStuff();
				state = states.CINEMATIC;
				StartCoroutine(Camera.main.GetComponent<CameraManager>().ShowdownBossIntro());
				animationController.SetFloat("TurnAmount", 0f);

				if(Globals.levelType == 2)
				{
					Globals.fightingBoss = true;
				}
				Globals.questPhase ++;

				if(Globals.timeFrozen)
				{
					RestoreFromTimeFreeze();
				}
			}
			else	//quest mode
			{
				if(queueEventTrigger > 0f)
				{
					return;
				}
				queueEventTrigger = 1f;
			}
			ground.GetComponent<EnvironmentTransition>().RemoveBossTriggers();
			eventTriggerBuffer = 1f;
		}
		else if(collider.name == "bossTough")
		{
			// Touching a boss's tough part hurts, or kills when the boss is crazy.
			missPunch = false;
			if(!invincible && !inJakeSuit && damageBuffer <= 0f && state != states.HURT)
			{				
				if(Globals.bossIsCrazy == true)
				{
					OHKOd();
				}
				else
				{
					TakeDamage();
				}
			}
		}
		else if(collider.name == "bossWeak" && state == states.ATTACKING && attackType != attackTypes.STOMP && !rapidPunching && hitBossBuffer <= 0f)
		{
			// A weak-point hit damages the boss. When Damage returns true the fight moves into a
			// rapid-punch finish, with the world paused, hitstop held at 999 until
			// FinishPunchingBoss and the player moved to the boss's punch spot.
			missPunch = false;
			bool madenough = collider.GetComponent<Weakpoint>().Damage();
			if(madenough == true)
			{
				state = states.CINEMATIC;
				rapidPunching = true;
				iTween.Pause(ground);
				iTween.Pause(gameObject);
				Globals.monsterMoveScalar = 0f;
				punchImpactCounter = 999f;
				animationController.SetInteger("Attacking", 999);

				Camera.main.GetComponent<CameraManager>().PunchStaticBoss();

				transform.position = punchStaticBossPos[Globals.showdownBoss];
				zOffset = punchStaticBossPos[Globals.showdownBoss].z;
			
				collider.GetComponent<Weakpoint>().MakeAngry();
				RapidPunch();
			}
			else
			{
				StrikeEnemy();
				RestoreCamFOV();
			}
			// Only one weak-point hit counts per second.
			hitBossBuffer = 1.0f;
		}
		else if(collider.name == "swordSceneTrigger" && state != states.CINEMATIC)
		{
			// Weapon pickup scene: the player leaps to height 0.63 at x 0 over 1 second and
			// GetWeapon runs on arrival, while the ground is turned so the pedestal comes under
			// the player.
			guiJunk.GetComponent<GUIManager>().DisableSeconaryHUDItems();
			ResetFinnStuff();
			ground.GetComponent<GroundRotate>().StopRotating();
			state = states.CINEMATIC;
			weaponCam.SetActive(true);
			guiCam.SetActive(false);
			fastforwardcam.SetActive(true);
			animationController.SetBool("Jumping", true);
			iTween.MoveTo(gameObject, iTween.Hash(
				"x", 0,
				"y", 0.63f,
				"time", 1,
				"easetype", iTween.EaseType.easeOutSine,
				"oncomplete", "GetWeapon"
			));

			iTween.ValueTo(gameObject, iTween.Hash(
				"from", jumping,
				"to", 0.63f,
				"time", 0.5f,
				"easetype", iTween.EaseType.easeOutExpo,
				"onupdate", "Jumping"
			));

			iTween.MoveBy(weaponCam, iTween.Hash(
				"y", 0.4f,
				"time", 2f,
				"easetype", iTween.EaseType.easeOutSine
			));

			//get pedestal
			GameObject weaponRack = collider.transform.parent.gameObject;

			//prevent instant game over
			ground.GetComponent<EnvironmentTransition>().SwitchEnvironment();

			//set pedestal position

			ground.transform.Rotate(60f, 0f, 0f);

			// The pedestal is rotated with the ground so it keeps its place on the rotated ground.
			weaponPedestal.transform.parent.RotateAround(ground.transform.position, Vector3.right, 60f);

			// Finds how far the ground must turn until the pedestal crosses z 0, in 0.5-degree
			// steps up to 50 degrees; 24 steps would give 12 degrees. The rotation is then
			// restored and the turn is tweened over 1.5 seconds.
			Quaternion backup = ground.transform.rotation;
			float amount = 0f;
			while(weaponRack.transform.position.z >= 0f)
			{
				ground.transform.Rotate(0.5f, 0f, 0f);
				amount += 0.5f;
				if(amount > 50f)
				{
					Debug.Log("Error determining pedestal rotation difference");
					break;
				}
			}
			ground.transform.rotation = backup;
			
			ground.GetComponent<GroundRotate>().TweenMe(amount, 1.5f);

			EventRouter.Publish(Globals.eventTypes.CLEARALLENEMIESINSTANT, this);
		}
		else if(collider.name == "stopSpawnTrigger")
		{
			// Stops new enemies from spawning.
			ground.GetComponent<SpawnBaddies>().activelySpawn = false;
		}
		else if(collider.name == "archTrigger")
		{
			MoveCamClose();
		}
		else if(collider.name == "archTriggerEnd")
		{
			MoveCamFar();
		}
		else if(collider.name == "vaporTrigger")
		{
			VaporFog();
		}
		else if(collider.name == "coinTrigger")
		{
			// Coins, hearts and shards hide their parent object, play a sound and publish their
			// reward.
			PlayPublicParticleStatic(collectItemSparkelyParticle, collider.transform.position);
			collider.transform.parent.gameObject.SetActive(false);

			EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.getCoin, transform.position, transform));

			EventRouter.Publish(Globals.eventTypes.ADDTREASUREJUICE, this, 1f);
		}
		else if(collider.name == "heartTrigger")
		{
			collider.transform.parent.gameObject.SetActive(false);

			EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.getHeart, transform.position, transform));

			RestoreHealth();
		}
		else if(collider.name == "timeshardTrigger")
		{
			PlayPublicParticleStatic(collectItemSparkelyParticle, collider.transform.position);
			collider.transform.parent.gameObject.SetActive(false);

			EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.getShard, transform.position, transform));
			EventRouter.Publish(Globals.eventTypes.GETTIMESHARD, this);
		}
		else if(collider.CompareTag("Collectable"))
		{
			// Collectable tags go to CollectCollectable, which picks the sound and gallery entry.
			CollectCollectable(collider);
		}
		else if(collider.CompareTag("Trap") && trapped == false)
		{
			// Traps break harmlessly while invincible or riding; otherwise the player is held by
			// the cube, moved to its depth, given a 0.3 jump and allowed to punch at once.
			if(invincible || ridingRainicorn)
			{
				collider.transform.parent.GetComponent<Obstacle>().Break();
			}
			else
			{
				if(boosting)
				{
					boosting = false;
				}
				trapped = true;
				trapObj = collider.transform.parent.gameObject;
				ground.GetComponent<GroundRotate>().StopRotating();
				ChangePlayerLayer(0);
				animationController.speed = 0.5f;
				iTween.ValueTo(gameObject, iTween.Hash(
					"from", zOffset,
					"to", trapObj.transform.position.z,
					"onupdate", "TweenZOffset",
					"time", 0.25f,
					"easetype", iTween.EaseType.easeInOutSine
				));
				jumpHeight = 0.3f;
				juggleFollow = false;
				trapObj.GetComponent<JellyCube>().Wiggle();

				if(state == states.ATTACKING)
				{
					missPunch = false;
					Unattack();
				}
				punchBuffer = 0f;
				punchImpactCounter = 0f;
				canAttack = true;

				if(Globals.gameMode == Globals.gameModes.CHASE)
				{
					chaseVictim.GetComponent<ChasedFriend>().PushForwardMax();
				}
			}
		}
		else if(collider.CompareTag("Boostpad") && boostBuffer <= 0)
		{
			// Boost pads bounce the player, speed the ground up to 1.5 and push chasers back 2.5.
			// With the speed stick the ground goes to 3, the pushback to 5 and 100 seconds of
			// invincibility begin, which end on landing.
			if(state == states.ATTACKING && attackType == attackTypes.STOMP)
			{
				Unattack();
			}
			BounceJump();
			boosting = true;

			float pushbackAmount = 2.5f;
			ground.GetComponent<GroundRotate>().ChangeSpeed(1.5f);

			if(boostBoost == true)
			{
				boostInvincibility = true;
				InvincibilitySparkle(100);
				ground.GetComponent<GroundRotate>().ChangeSpeed(3f);
				pushbackAmount = 5f;

				EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.boostpadder, transform.position, null));
			}

			EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.boostpad, transform.position, null));
			EventRouter.Publish(Globals.eventTypes.GALLERYUNLOCK, this, 47);

			jumpBuffer = 0.3f;
			boostBuffer = 3;
			PullChaseEnemiesBack(pushbackAmount);

			airStreaksParticle.SetActive(false);
			airStreaksParticle.SetActive(true);
			airStreaksParticle.particleSystem.Play();
			Invoke("StopAirstreak", 0.5f);
		}
		
		else if(collider.name == "jakeTrigger")
		{
			// High-fives are refused during rides, boost juice, time freeze and cinematics.
			if(ridingRainicorn || boostJuiced || Globals.timeFrozen || state == states.CINEMATIC)
			{
				return;
			}
			collider.transform.parent.GetComponent<JakeCollect>().Collected();
			InitHighFive(0);
		}
		else if(collider.name == "totemhighfiveTrigger")
		{
			if(ridingRainicorn || boostJuiced || Globals.timeFrozen || state == states.CINEMATIC)
			{
				return;
			}
			collider.transform.parent.GetComponent<TotemCollect>().Collected();
			InitHighFive(8);
		}

		else if(collider.name == "avoidTrigger" && Globals.tutorialTriggers <= 2 && damageBuffer <= 0f)
		{
			tutorialJunk.GetComponent<Tutorial>().TutorialProgress();
		}

		else if(collider.name == "totemTrigger")
		{
			// The totem stops the run and starts a boss fight after a 1.25-second skid scene.
			StartCoroutine(PlayOneShotBool("Skid"));

			fightBoss = true;
			state = states.CINEMATIC;
			ground.GetComponent<GroundRotate>().StopRotating();
			ground.GetComponent<GroundRotate>().TweenMe(16f, 1f);
			Invoke("UnsetCinematicState", 1.25f);
		}

		else if(collider.name == "crabbitTrigger")
		{
			// A crab hit from a dive kick makes it transform early; any other contact hurts the
			// player.
			if(state == states.ATTACKING && attackType == attackTypes.STOMP)
			{
				StrikeEnemy();
				PunchSound();
				collider.transform.parent.parent.GetComponent<Crabbit>().EarlyTransform();
				strikeBuffer = 0.1f;
			}
			else
			{
				TakeDamage();
			}
		}
		else if(collider.name == "crabbitWeakTrigger" && state == states.ATTACKING && strikeBuffer <= 0f)
		{
			// The weak trigger takes any attack that is not inside the 0.1-second strike gap.
			StrikeEnemy();
			PunchSound();
			collider.transform.parent.parent.GetComponent<Crabbit>().PunchedByPlayer();
		}
	}

	/// <summary>
	/// Restarts a reusable effect: toggling the object and Simulate(0) rewind it, then it is placed
	/// relative to the player and parented to the ground so it scrolls with the world.
	/// Globals.createParticles can turn all of this off.
	/// </summary>
	void PlayPublicParticle(GameObject particleObject, Vector3 generationOffsetPoint, Vector3 originalRotation){
		if(Globals.createParticles == false)
		{
			return;
		}

		particleObject.SetActive(false);
		particleObject.SetActive(true);
		particleObject.particleSystem.Stop();
		particleObject.particleSystem.Simulate(0f);
		particleObject.transform.eulerAngles = originalRotation;
		particleObject.transform.position = transform.position + generationOffsetPoint;
		particleObject.transform.parent = ground.transform;
		particleObject.particleSystem.Play();
	}

	/// <summary>
	/// Like PlayPublicParticle but placed at a world point with no parent, so the effect stays
	/// where it was started.
	/// </summary>
	void PlayPublicParticleStatic(GameObject particleObject, Vector3 generationPoint){
		if(Globals.createParticles == false)
		{
			return;
		}

		particleObject.SetActive(false);
		particleObject.SetActive(true);
		particleObject.particleSystem.Stop();
		particleObject.particleSystem.Simulate(0f);
		particleObject.transform.position = generationPoint;
		particleObject.transform.parent = null;
		particleObject.particleSystem.Play();
	}

	/// <summary>
	/// The camera eases to the close values over the 0.5-second transition.
	/// </summary>
	public void MoveCamClose()
	{
		camHeight = closeCamHeight;
		camDist = closeCamDist;
		camTransition = 0.5f;
	}

	public void MoveCamFar()
	{
		camHeight = startCamHeight;
		camDist = closeCamDist;
		camTransition = 0.5f;
	}

	/// <summary>
	/// Hitstop: ground and player tweens and enemies pause, and the counter set per attack type
	/// decides how long Update holds the freeze.
	/// </summary>
	void StrikeEnemy()
	{
		iTween.Pause(ground);
		iTween.Pause(gameObject);
		Globals.monsterMoveScalar = 0f;
		
		CancelInvoke("CancelAttackState");
		
		//time hitstop
		if(attackType == attackTypes.JAB)
		{
			// A jab hitstop runs at half time scale for 0.15 seconds; a homing jab ends its homing
			// and keeps 0.2 seconds of attack.
			Time.timeScale = Globals.workingTimeScale*0.5f;
			punchImpactCounter = 0.15f;
			attackCount = 0.1f;
			if(homingPunch)
			{
				homingPunch = false;
				attackCount = 0.2f;
				if(!fightBoss)
				{
					ground.GetComponent<GroundRotate>().RestoreRotation();
				}
			}
		}
		else if(attackType == attackTypes.CHARGEPUNCH)
		{
			punchImpactCounter = 0.45f;
		}
		else if(attackType == attackTypes.STOMP)
		{
			animationController.SetBool("Divekick", false);
			punchImpactCounter = 0.24f;
			BounceJump();
		}
		else if(attackType == attackTypes.ACCIDENTAL)
		{
			punchImpactCounter = 0.1f;
		}

		if(juggleFollow == true)
		{
			// Juggle hits use a short 0.1-second hitstop.
			punchImpactCounter = 0.1f;
		}
		if(jugglePhase == 100)
		{
			// After a finishing juggle hit normal speed returns and a jab gets 0.25 seconds of
			// hitstop.
			jugglePhase = 0;
			Time.timeScale = Globals.workingTimeScale;
			if(attackType == attackTypes.JAB)
			{
				punchImpactCounter = 0.25f;
				if(!fightBoss)
				{
					ground.GetComponent<GroundRotate>().RestoreRotation();
				}
			}
		}
		
		if(attackType != attackTypes.STOMP)
		{
			iTween.StopByName(gameObject, "AttackBlend2");
			animationController.SetLayerWeight(2, 1f);

			if(boosting)
			{
				boosting = false;
			}
		}
		
		// The shake lasts the full hitstop; for a stomp the counter is then cut to 0.01, so the
		// shake runs 0.24 seconds while the stop is almost instant.
		iTween.ShakePosition(camShaker, iTween.Hash(
			"amount", Vector3.one * 0.2f,
			"time", punchImpactCounter,
			"oncomplete", "ZeroCamShaker",
			"oncompletetarget", gameObject,
			"name", "bgcamshake"
		));
		
		if(attackType == attackTypes.STOMP)
		{
			punchImpactCounter = 0.01f;
		}
		
		stompCollider.SetActive(false);
		// A successful strike clears the punch cooldown.
		punchBuffer = 0f;
		
		Globals.enemiesPunched += 1;
		PlayPublicParticle(punchDamageParticle, punchParticlesGenerationPoint, Vector3.zero);
	}
	
	/// <summary>
	/// Bounces to 1.3 times jumpHeight, which is 0.975 from the default, over 0.4 seconds, then
	/// falls.
	/// </summary>
	void BounceJump()
	{
		animationController.SetBool("Divekick", false);
		animationController.SetBool("Jumping", true);
		iTween.StopByName(gameObject, "jump");
		iTween.ValueTo(gameObject, iTween.Hash(
			"from", jumping,
			"to", jumpHeight * 1.3f,
			"time", 0.4f,
			"easetype", iTween.EaseType.easeOutExpo,
			"onupdate", "Jumping",
			"oncomplete", "Fall",
			"name", "jump"
		));
		stompCollider.SetActive(false);
	}
	
	/// <summary>
	/// A small hop to 0.8 times jumpHeight over 0.3 seconds.
	/// </summary>
	void MiniBounceJump()
	{
		StartCoroutine(PlayOneShotBool("ForceJump"));
		
		iTween.StopByName(gameObject, "jump");
		iTween.ValueTo(gameObject, iTween.Hash(
			"from", jumping,
			"to", jumpHeight*0.8f,
			"time", 0.3f,
			"easetype", iTween.EaseType.easeOutExpo,
			"onupdate", "Jumping",
			"oncomplete", "Fall",
			"name", "jump"
		));
		
		EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.stemp, transform.position, null));
	}
	
	/// <summary>
	/// Reached from the sword scene tween on arrival. The weapon is attached, the weapon camera
	/// swings round over the next 3 seconds, and GetWeaponFinish hands control back.
	/// </summary>
	void GetWeapon()
	{
		StartCoroutine(PlayOneShotInt("Pickup"));
		state = states.CINEMATIC;

		AttachWeapon();

		Invoke("HoldupSwordSFX", 0.5f);
		Invoke("FinnCheer", 1f);

		Vector3 weaponCamPos = new Vector3(-0.55f, 1.6f, -0.8f);
		Vector3 weaponCamRot = new Vector3(30f, 30f, -5f);
		// After a 1-second delay the weapon camera eases to a side view.
		iTween.MoveTo(weaponCam, iTween.Hash(
			"position", weaponCamPos,
			"time", 0.5f,
			"delay", 1f,
			"easetype", iTween.EaseType.easeOutBack,
			"islocal", true
		));

		iTween.RotateTo(weaponCam, iTween.Hash(
			"rotation", weaponCamRot,
			"time", 0.5f,
			"delay", 1f,
			"easetype", iTween.EaseType.easeOutBack,
			"islocal", true
		));

		// From 2 seconds it travels past a point to the side of the main camera to a spot behind
		// and above it, while turning to the main camera's angles.
		Vector3[] weaponCamPath = new Vector3[2];
		Vector3 gameCamPos = Camera.main.transform.position + (-Vector3.forward * 1f) +( Vector3.up * 0.5f);
		weaponCamPath[0] = new Vector3(Camera.main.transform.position.x + 1f, Camera.main.transform.position.y + 0.5f, 0f);
		weaponCamPath[1] = gameCamPos;

		Vector3 gameCamRot = Camera.main.transform.position + (-Vector3.forward * 1f) +( Vector3.up * 0.5f);
		
		iTween.MoveTo(weaponCam, iTween.Hash(
			"path", weaponCamPath,
			"time", 1,
			"delay", 2,
			"easetype", iTween.EaseType.easeInOutSine,
			"oncompletetarget", gameObject,
			"oncomplete", "GetWeaponFinish"
		));

		iTween.RotateTo(weaponCam, iTween.Hash(
			"rotation", Camera.main.transform.eulerAngles,
			"time", 1,
			"delay", 2,
			"easetype", iTween.EaseType.easeInOutSine
		));

		EventRouter.Publish(Globals.eventTypes.PLAYMUSIC, this, new PlayMusicEvent(MusicManager.musics.WEAPONGET, 0.1f, false));
		EventRouter.Publish(Globals.eventTypes.GALLERYUNLOCK, this, 72+Globals.nextWeapon);
		
		// Resumes every tween and the enemies paused earlier.
		iTween.Resume();
		Globals.monsterMoveScalar = 1f;
	}

	void FinnCheer()
	{
		if(Globals.playVoices)
		{
			EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.finnCheer, transform.position - Vector3.right * 0.5f, null));
		}
	}

	void HoldupSwordSFX()
	{
		EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.holdupsword, transform.position, transform));
	}

	/// <summary>
	/// The weapon is parented to the hand and told it has been picked up.
	/// </summary>
	void AttachWeapon()
	{
		activeWeapon = weaponPedestal.GetComponent<WeaponPedestal>().GetActiveWeapon();

		activeWeapon.transform.parent = swordHand.transform;

		activeWeapon.GetComponent<Weapon>().WeaponGet();
	}

	/// <summary>
	/// The main camera takes the weapon camera's pose and a 2-second transition eases it back to
	/// normal follow, before the weapon camera is reset and hidden.
	/// </summary>
	void GetWeaponFinish()
	{
		camTransition = 2f;
		state = states.RUNNING;
		animationController.SetInteger("Pickup", 0);
		Fall();
		Camera.main.transform.position = weaponCam.transform.position;
		Camera.main.transform.rotation = weaponCam.transform.rotation;
		iTween.Stop(weaponCam);
		weaponCam.transform.localPosition = weaponCamOriginalPos;
		weaponCam.transform.localEulerAngles = weaponCamOriginalRot;
		weaponCam.SetActive(false);
		fastforwardcam.SetActive(false);
		guiCam.SetActive(true);

		ground.GetComponent<GroundRotate>().RestoreRotation();

		EventRouter.Publish(Globals.eventTypes.SWAPMUSICCHANNEL, this, 0.5f);
	}
	
	/// <summary>
	/// The guards decide what a hit does: under time freeze it bounces off, in HURT or cinematic it
	/// is ignored, in the suit it drains suit juice, while invincible or blinking it is ignored,
	/// and a shield absorbs it.
	/// </summary>
	void TakeDamage()
	{
		if(Globals.timeFrozen)
		{
			attackType = attackTypes.ACCIDENTAL;
			PunchUnbreakable();
			return;
		}

		if(state == states.HURT || state == states.CINEMATIC)
		{
			return;
		}

		if(inJakeSuit)
		{
			JakesuitDamage();
			return;
		}

		if(invincible)
		{
			return;
		}

		if(damageBuffer > 0f)
		{
			return;
		}

		if(flamboProtection > 0)
		{
			FlamboShieldDamage();
			attackType = attackTypes.ACCIDENTAL;
			PunchUnbreakable();
			return;
		}

		CancelInvoke("CancelAttackState");
		
		// Ends the attack, charge, hitstop and knockback so the hurt sequence starts from a clean
		// state.
		Time.timeScale = Globals.workingTimeScale;
		
		if(boosting == true)
		{
			boosting = false;
		}
		CancelMiss();
		
		if(attackCount > 0f)
		{
			Unattack();
		}

		Globals.monsterMoveScalar = 1f;
		
		punchImpactCounter = 0f;

		if(windup > 0f)
		{
			Unwindup();
		}
		hopBack = 0f;
		chargeSFXholder.audio.Stop();
		
		Fall();
		RestoreCamFOV();
		state = states.HURT;
		// Starts the LateUpdate hurt timeline.
		damageCounter = 0.1f;

		StartCoroutine(PlayOneShotInt("Hurt"));

		if(!fightBoss)
		{
			// Outside boss fights the ground rolls back 3 degrees over 0.5 seconds.
			ground.GetComponent<GroundRotate>().StopRotating();
			ground.GetComponent<GroundRotate>().TweenMe(-3f, 0.5f);
		}
		else
		{
			iTween.StopByName(gameObject, "BossPunch");
		}
		// The camera pitches down 20 degrees; the hurt timeline turns it back up.
		iTween.RotateTo(Camera.main.gameObject, iTween.Hash(
			"x", camRot + 20,
			"time", 0.5f
		));
		iTween.ShakePosition(camShaker, iTween.Hash(
			"amount", Vector3.one * 0.1f,
			"time", 1f,
			"oncomplete", "ZeroCamShaker",
			"oncompletetarget", gameObject
		));
		
		if(Globals.gameMode != Globals.gameModes.INTRO)
		{
			// The intro costs no hearts.
			heartsLeft = guiJunk.GetComponent<GUIManager>().BustaHeart();
			if(Globals.singleHealth == true)
			{
				heartsLeft = 0;
			}

			// At zero hearts the run is lost. Each hint check below overwrites the one before, so
			// the last passing check wins; Random.Range(0, 3) == 0 is a one-in-three chance.
			if(heartsLeft <= 0)
			{
				dead = true;

				if(!fightBoss && activeWeapon && Random.Range(0, 3) == 0)
				{
					Globals.setContexualHint = 0;
				}
				
				if(friendManager.GetComponent<FriendAttackManager>().CheckFriendExists(0) == true && Random.Range(0, 3) > 0)
				{
					Globals.setContexualHint = 2;
				}
				
				if(Globals.questsCleared == 0 && Random.Range(0, 3) == 0)
				{
					Globals.setContexualHint = 5;
				}
				
				if(Globals.questsCleared >= 10 && Random.Range(0, 5) == 0)
				{
					Globals.setContexualHint = 6;
				}
				
				if(Globals.gameMode == Globals.gameModes.DELIVER && carryingFriend == true && Random.Range(0, 2) == 0)
				{
					Globals.setContexualHint = 7;
				}
				
				EventRouter.Publish(Globals.eventTypes.PLAYERLOST, this);
			}
			
			// With no hearts left the index is 3. If battleDamage has no entry at that index the
			// game ends after one second instead of changing the texture.
			int texIndex = 3-heartsLeft;
			if(texIndex < 0){
				texIndex = 0;
			}
			
			if(battleDamage.Length > texIndex){
				grafix.renderer.material.mainTexture = battleDamage[texIndex];
				animationController.SetFloat("Damage", texIndex*0.5f);
			}
			else
			{
				Invoke("EndGame", 1f);
				animationController.SetLayerWeight(3, 0f);
			}
		}

		if(Globals.gameMode == Globals.gameModes.CHASE)
		{
			chaseVictim.GetComponent<ChasedFriend>().PushForwardMax();
		}

		PlayPublicParticle(hurtParticles, Vector3.up*0.35f, Vector3.zero);

		FaceSad();
		EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.damaged, transform.position, transform));
		EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.clothesRip, transform.position, transform));

		voice.GetComponent<FinnVoice>().DamagedYell();
	}

	/// <summary>
	/// Cancels a charge: both blend layers fade to 0 over 0.2 seconds, and the tint, FOV and charge
	/// sound are reset.
	/// </summary>
	void Unwindup()
	{	
		iTween.StopByName(gameObject, "AttackBlend");
		iTween.ValueTo(gameObject, iTween.Hash(
			"from", animationController.GetLayerWeight(1),
			"to", 0,
			"time", 0.2f,
			"onupdate", "AttackBlend",
			"name", "AttackBlend"
		));
		
		iTween.StopByName(gameObject, "AttackBlend2");
		iTween.ValueTo(gameObject, iTween.Hash(
			"from", animationController.GetLayerWeight(2),
			"to", 0,
			"time", 0.2f,
			"onupdate", "AttackBlend2",
			"name", "AttackBlend2"
		));
		
		windup = 0f;
		fullyCharged = false;
		animationController.SetFloat("Windup", 0f);

		grafix.renderer.material.SetFloat("_CrossFadeAmount", 0f);
		CancelColorCycle();
		RestoreCamFOV();

		chargeSFXholder.audio.Stop();
	}
	
	/// <summary>
	/// Ends an attack of any type. The whiff path keeps state ATTACKING for another 0.125 seconds
	/// and re-enables punching after 0.3; the hit path re-enables at once, although the punch
	/// cooldown still holds canAttack false in LateUpdate.
	/// </summary>
	void Unattack(){
		if(state != states.CINEMATIC && state != states.HURT)
		{
			state = states.RUNNING;
		}
		
		punchCollider.SetActive(false);
		attackCount = 0f;
		
		canHomingPunch = true;
		if(homingPunch == true)
		{
			homingPunch = false;
			ground.GetComponent<GroundRotate>().RestoreRotation();
		}

		animationController.SetFloat("JumpPause", 0f);
		
		// After a charged punch the player eases back to depth 0 over 0.6 seconds, unless trapped.
		if(fullyCharged == true)
		{
			grafix.renderer.material.SetFloat("_CrossFadeAmount", 0f);
			CancelColorCycle();
			fullyCharged = false;

			if(!trapped)
			{
				iTween.ValueTo(gameObject, iTween.Hash(
					"from", zOffset,
					"to", 0,
					"onupdate", "TweenZOffset",
					"time", 0.6f,
					"easetype", iTween.EaseType.easeOutQuart
				));
			}
		}
		
		if(!fightBoss && !trapped)
		{
			ground.GetComponent<GroundRotate>().RestoreRotation();
		}
		else if(attackType == attackTypes.CHARGEPUNCH)
		{
			// With the ground rotation left alone, a charged punch still drops the player from the
			// air.
			Fall();
		}
		
		RestoreCamFOV();
		
		Time.timeScale = Globals.workingTimeScale;
		iTween.StopByName(gameObject, "AttackBlend2");
		
		if(missPunch == true)
		{
			animationController.SetInteger("Attacking", 0);
			Invoke("BlendFromPunchAnim", 0.5f);
			Invoke("EnableAttack", 0.3f);
			
			// A whiff ends any juggle.
			if(juggleCounter > 0f)
			{
				CancelJuggle();
			}
			
			if(state != states.CINEMATIC)
			{
				state = states.ATTACKING;
				Invoke("CancelAttackState", 0.125f);
			}
		}
		else
		{
			// Sends Attacking 10 for one frame, then 0.
			StartCoroutine(OneShotAttackTen());
			
			if(attackType != attackTypes.STOMP)
			{
				iTween.ValueTo(gameObject, iTween.Hash(
					"from", 1,
					"to", 0,
					"time", 0.2f,
					"onupdate", "AttackBlend2",
					"name", "AttackBlend2"
				));
			}
			
			EnableAttack();
		}
		chargePunchParticle.particleSystem.Stop();
		chargePunchMaxParticle.particleSystem.Stop();

		chargefullloopSFXholder.audio.Stop();
	}
	
	/// <summary>
	/// Fades the punch layer out, invoked 0.5 seconds after a whiff.
	/// </summary>
	void BlendFromPunchAnim()
	{
		float currentWeight = animationController.GetLayerWeight(2);
		iTween.ValueTo(gameObject, iTween.Hash(
			"from", currentWeight,
			"to", 0,
			"time", 0.2f,
			"onupdate", "AttackBlend2",
			"eastype", iTween.EaseType.easeInOutSine,
			"name", "AttackBlend2"
		));
	}
	
	IEnumerator OneShotAttackTen(){
		animationController.SetInteger("Attacking", 10);
		yield return null;
		animationController.SetInteger("Attacking", 0);
	}
	
	/// <summary>
	/// A jump, dive kick or hit during a whiff cancels its pending lockout by blending out and
	/// re-enabling attack.
	/// </summary>
	void CancelMiss(){
		if(missPunch == true)
		{
			iTween.StopByName(gameObject, "AttackBlend2");
			iTween.ValueTo(gameObject, iTween.Hash(
				"from", 1,
				"to", 0,
				"time", 0.2f,
				"onupdate", "AttackBlend2",
				"name", "AttackBlend2"
			));
			EnableAttack();
		}
	}
	
	/// <summary>
	/// Both cameras go back to 65 degrees over 0.1 seconds.
	/// </summary>
	void RestoreCamFOV()
	{
		float currentDefaultCamFOV = Camera.main.fieldOfView;
		float currentDefaultBGCamFOV = bgCam.camera.fieldOfView;

		iTween.ValueTo(gameObject, iTween.Hash(
			"from", currentDefaultCamFOV,
			"to", 65,
			"time", 0.1f,
			"onupdate", "CamFOVUpdate"
		));
		
		iTween.ValueTo(gameObject, iTween.Hash(
			"from", currentDefaultBGCamFOV,
			"to", 65,
			"time", 0.1f,
			"onupdate", "BGCamFOVUpdate"
		));
	}
	
	void ZeroBGCam()
	{
		iTween.MoveTo(bgCam, iTween.Hash(
			"islocal", true,
			"position", bgCamPos,
			"time", 0.2f
		));
	}
	
	void ZeroCamShaker()
	{
		iTween.MoveTo(camShaker, iTween.Hash(
			"position", Vector3.zero,
			"time", 0.2f
		));
	}
	
	/// <summary>
	/// Knockback from an unbreakable hit: ends the juggle, charge and attack, rolls the ground
	/// back, shakes the player, and starts a one-second hopBack window that LateUpdate ends.
	/// </summary>
	void PunchUnbreakable()
	{
		if(cameraMode == cameraModes.JUGGLECAM)
		{
			CancelJuggle();
		}
		if(fullyCharged)
		{
			iTween.ValueTo(gameObject, iTween.Hash(
				"from", zOffset,
				"to", 0,
				"onupdate", "TweenZOffset",
				"time", 0.6f,
				"easetype", iTween.EaseType.easeOutQuart
			));
		}
		if(windup > 0f || fullyCharged)
		{
			Unwindup();
		}
		
		if(damageBuffer <= 0f)
		{
			damageBuffer = 0.1f;	//prevent ohko juice frame glitching
		}
		
		iTween.StopByName(gameObject, "AttackBlend");
		iTween.StopByName(gameObject, "AttackBlend2");
		CancelInvoke("CancelAttackState");
		
		iTween.ShakePosition(gameObject, iTween.Hash(
			"amount", Vector3.one * 0.2f,
			"time", 0.2f
		));
		
		punchCollider.SetActive(false);
		// -1 keeps the attack countdown in Update from running during knockback.
		attackCount = -1;
		Fall();
		RestoreCamFOV();
		animationController.SetLayerWeight(2, 1f);
		animationController.SetInteger("Attacking", -1);
		
		canAttack = false;
		float fallTiming = 1f;
		if(!fightBoss)
		{
			float amount = -13f;

			if(attackType == attackTypes.JAB)
			{
				amount = -7f;
			}

			iTween.Stop(ground, false);
			ground.GetComponent<GroundRotate>().StopRotating();
			// iTween RotateBy multiplies by 360, so this turns the ground back by 13 degrees, or 7
			// for a jab, over 0.25 seconds.
			amount /= 360f;
			iTween.RotateBy(ground, iTween.Hash(
				"x", amount,
				"time", fallTiming * 0.25f,
				"easetype", iTween.EaseType.easeOutQuad
			));
		}
		else
		{
			// In a boss fight the lunge is pulled back over 0.25 seconds instead.
			iTween.ValueTo(gameObject, iTween.Hash(
				"from", zOffset,
				"to", 0,
				"onupdate", "TweenZOffset",
				"time", fallTiming * 0.25f,
				"easetype", iTween.EaseType.easeOutQuart
			));
			
			missPunch = false;
		}
		hopBack = fallTiming;
		punchImpactCounter = 0f;

		if(state != states.HURT)
		{
			state = states.RUNNING;
		}
		PlayPublicParticle(punchUnbreakableParticles, punchUnbreakableParticlesGenerationPoint, unbreakableWallParticleRot);
		
		if(homingPunch == true)
		{
			homingPunch = false;
		}
		
		canHomingPunch = true;
		Time.timeScale = Globals.workingTimeScale;

		if(Globals.gameMode == Globals.gameModes.CHASE)
		{
			chaseVictim.GetComponent<ChasedFriend>().PushForwardMax();
		}

		UnpunchSound();
		// Knockback is measured from this x in LateUpdate.
		pushbackXPos = transform.position.x;
	}
	
	/// <summary>
	/// Enters a boss fight with the boss camera and a 2-second blend. camRot is lowered relative to
	/// its current value until SetDefaultCamValues restores startCamRot.
	/// </summary>
	public void BossStart(){
		state = states.RUNNING;
		fightBoss = true;
		cameraMode = cameraModes.BOSS;
		camTransition = 2f;
		camRot -= 20f;

		animationController.SetBool("FightBoss", true);

		CheckDumbDust();

		Invoke("BossTaunt", 1f);
	}

	void BossTaunt()
	{
		voice.GetComponent<FinnVoice>().BossTaunt();
	}
	
	/// <summary>
	/// Ends the rapid punch: CancelInvoke stops the RapidPunch loop, and the world and hitstop
	/// resume.
	/// </summary>
	public void FinishPunchingBoss(){
		iTween.Resume();
		Globals.monsterMoveScalar = 1f;
		Unattack();
		punchImpactCounter = 0f;
		rapidPunching = false;
		CancelInvoke();
	}
	
	/// <summary>
	/// Each face picks a texture and a quarter of it through offsets of 0 or 0.5.
	/// </summary>
	public void FaceHappy()
	{
		faceMaterial.mainTexture = faceTextures[0];
		faceMaterial.mainTextureOffset = new Vector2(0f, 0f);
	}

	public void FaceSad()
	{
		faceMaterial.mainTexture = faceTextures[0];
		faceMaterial.mainTextureOffset = new Vector2(0.5f, 0f);
	}

	public void FaceSuperHappy()
	{
		faceMaterial.mainTexture = faceTextures[0];
		faceMaterial.mainTextureOffset = new Vector2(0.5f, 0.5f);
	}

	public void FaceStraight()
	{
		faceMaterial.mainTexture = faceTextures[0];
		faceMaterial.mainTextureOffset = new Vector2(0f, 0.5f);
	}

	public void FaceSuspicious()
	{
		faceMaterial.mainTexture = faceTextures[1];
		faceMaterial.mainTextureOffset = new Vector2(0.5f, 0.5f);
	}
	
	public void FaceFrustrated()
	{
		faceMaterial.mainTexture = faceTextures[3];
		faceMaterial.mainTextureOffset = new Vector2(0.5f, 0f);
	}
	
	public void FaceFrantic()
	{
		faceMaterial.mainTexture = faceTextures[3];
		faceMaterial.mainTextureOffset = new Vector2(0f, 0f);
	}

	/// <summary>
	/// Starts the juggle camera with a 0.75-second blend, lowers the music unless time is frozen,
	/// and marks that a juggle was used against the mobile boss.
	/// </summary>
	void InitJuggle()
	{
		cameraMode = cameraModes.JUGGLECAM;
		camTransition = 0.75f;
		if(!Globals.timeFrozen)
		{
			EventRouter.Publish(Globals.eventTypes.CHANGEMUSICVOLUME, this, 0.5f);
		}
		EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.sloMoIn, Camera.main.transform.position, Camera.main.transform));

		airStreaksParticle.SetActive(false);
		airStreaksParticle.SetActive(true);
		airStreaksParticle.particleSystem.Play();
		CancelInvoke("StopAirstreak");

		usedJuggleOnMobileBoss = true;
	}
	
	/// <summary>
	/// A failed juggle: phase and counter clear, camera and ground return, the player falls unless
	/// diving, and the fail feedback shows.
	/// </summary>
	void CancelJuggle()
	{
		jugglePhase = 0;
		juggleCounter = 0f;
		animationController.speed = 1f;
		
		if(cameraMode == cameraModes.JUGGLECAM)
		{
			cameraMode = cameraModes.NORMAL;
		}
		camTransition = 0.75f;
		
		if(attackType != attackTypes.CHARGEPUNCH && !fightBoss)
		{
			ground.GetComponent<GroundRotate>().RestoreRotation();
		}
		
		if(attackType != attackTypes.STOMP)
		{
			Fall();
		}
		
		EventRouter.Publish(Globals.eventTypes.CANCELPUNCHJUGGLE, this);

		StopJuggleEffects();

		juggleTarget = null;
		juggleFeedback.GetComponent<JuggleFeedback>().ShowFail();
	}
	
	/// <summary>
	/// A finished juggle: the same unwinding as a failed one, then the combo feedback, and the
	/// success feedback one second later.
	/// </summary>
	void FinishJuggle()
	{
		jugglePhase = 0;
		juggleCounter = 0f;
		juggleFollow = false;
		animationController.speed = 1f;
		
		if(cameraMode == cameraModes.JUGGLECAM)
		{
			cameraMode = cameraModes.NORMAL;
		}
		camTransition = 0.75f;
		
		if(attackType != attackTypes.CHARGEPUNCH && !fightBoss)
		{
			ground.GetComponent<GroundRotate>().RestoreRotation();
		}
		
		if(attackType != attackTypes.STOMP)
		{
			Fall();
		}
		
		StopJuggleEffects();

		juggleTarget = null;
		juggleFeedback.GetComponent<JuggleFeedback>().ShowCombo();
		Invoke("ShowFinalJuggleFeedback", 1f);
	}

	void StopJuggleEffects()
	{
		// Music volume is left alone during cinematics.
		if(state != states.CINEMATIC)
		{
			EventRouter.Publish(Globals.eventTypes.CHANGEMUSICVOLUME, this, 1.0f);
		}
		airStreaksParticle.particleSystem.Stop();
		EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.sloMoOut, Camera.main.transform.position, Camera.main.transform));
	}
	
	/// <summary>
	/// Fog thickens to density 0.3 over 1 second and LateUpdate clears it 5 seconds later; another
	/// hit restarts the 5 seconds.
	/// </summary>
	void VaporFog()
	{
		iTween.StopByName(gameObject, "vaporfog");
		vaporCount = 5f;
		RenderSettings.fogColor = vaporFogColor;
		iTween.ValueTo(gameObject, iTween.Hash(
			"from", RenderSettings.fogDensity,
			"to", 0.3f,
			"onupdate", "VaporFogUpdate",
			"time", 1,
			"name", "vaporfog"
		));
	}
	
	void VaporFogUpdate(float f)
	{
		RenderSettings.fogDensity = f;
	}

	void RestoreCamPos()
	{
		iTween.MoveTo(Camera.main.gameObject, iTween.Hash(
			"position", camStartPos,
			"time", 0.1f,
			"oncomplete", "RestoreCamPosComplete"
		));
	}
	
	void RestoreCamPosComplete()
	{
		cameraMode = cameraModes.NORMAL;
	}
	
	/// <summary>
	/// The finishing punch on a mobile boss: the player is centered, the boss placed 0.5 up and
	/// 0.75 ahead, and time slowed to 0.2, or 0.02 in the intro. A 1.5-second shake that ignores
	/// time scale then calls MobileBossPunchFinish.
	/// </summary>
	public void MobileBossPunchPause(GameObject boss)
	{
		missPunch = true;
		ResetFinnStuff();
		CancelInvoke();
		state = states.CINEMATIC;
		
		iTween.StopByName(gameObject, "chargepunch");
		iTween.StopByName(camShaker, "bgcamshake");
		
		grafix.renderer.material.SetFloat("_CrossFadeAmount", 0f);
		transform.position = new Vector3(0f, transform.position.y, 0f);
		bgCam.transform.localPosition = Vector3.zero;
		// Large so hitstop never runs out by itself during the finisher.
		punchImpactCounter = 99f;
		zOffset = 0f;
		
		boss.transform.position = new Vector3(0f, transform.position.y + 0.5f, transform.position.z + 0.75f);
		punchDamageParticle.transform.position = new Vector3(-0.075f, punchDamageParticle.transform.position.y, punchDamageParticle.transform.position.z);
		ground.GetComponent<GroundRotate>().StopRotating();

		iTween.ShakePosition(camShaker, iTween.Hash(
			"amount", Vector3.one * 0.1f, 
			"ignoretimescale", true,
			"time", 1.5f,
			"oncompletetarget", gameObject,
			"oncomplete", "MobileBossPunchFinish"
		));
		
		EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.finalPunch, Camera.main.transform.position + Camera.main.transform.forward, null));

		Camera.main.transform.position = (Vector3.right*-0.75f) + (Vector3.forward * 1f) + (Vector3.up*1.5f);
		Camera.main.transform.LookAt(boss.transform.position);

		if(Globals.gameMode != Globals.gameModes.INTRO)
		{
			Time.timeScale = Globals.workingTimeScale*0.2f;
		}
		else
		{
			Time.timeScale = Globals.workingTimeScale*0.02f;
			tutorialJunk.SetActive(false);
			jakeVoice.audio.Stop();
		}

		animationController.SetLayerWeight(2, 1f);
		animationController.SetInteger("Attacking", 1);
		animationController.Play("Quickpunch", 2);

		EventRouter.Publish(Globals.eventTypes.STOPMUSIC, this, 0.5f);
		EventRouter.Publish(Globals.eventTypes.CLEARALLENEMIES, this);
	}
	
	/// <summary>
	/// Reached from ProcessSceneTrigger in HERO mode; the camera coroutine plays the boss intro.
	/// </summary>
	void MobileBossStart()
	{
		ResetFinnStuff();
		state = states.CINEMATIC;
		FaceSuspicious();
		StartCoroutine(Camera.main.GetComponent<CameraManager>().MobileBossStart());
	}
	
	/// <summary>
	/// Switches to the mobile-boss camera with its own height, pitch and distance, and plays music
	/// chosen by Globals.nextMobileBoss.
	/// </summary>
	public void MobileBossStart2()
	{
		animationController.Play("Running");
		state = states.RUNNING;
		camHeight = 1f;
		camRot = 20f;
		camDist = -1.2f;
		Camera.main.transform.eulerAngles = new Vector3(camRot, 0f, 0f);
		cameraMode = cameraModes.MOBILEBOSS;

		EventRouter.Publish(Globals.eventTypes.ENABLEQUESTHUD, this);
		MusicManager.musics bossMusic = MusicManager.musics.MOBILEBOSS;
		if(Globals.nextMobileBoss == 1)
		{
			bossMusic = MusicManager.musics.MOBILEBOSS2;
		}
		else if(Globals.nextMobileBoss == 2)
		{
			bossMusic = MusicManager.musics.MOBILEBOSS3;
		}
		EventRouter.Publish(Globals.eventTypes.PLAYMUSIC, this, new PlayMusicEvent(bossMusic, 0.1f, true));

		CheckDumbDust();

		BossTaunt();

		// Cleared here and set by InitJuggle, so the achievement in MobileBossPunchFinish counts
		// fights won without juggling.
		usedJuggleOnMobileBoss = false;
	}

	/// <summary>
	/// Dumb dust is used up on the first boss start after collecting it.
	/// </summary>
	void CheckDumbDust()
	{
		if(canUseDumbDust)
		{
			canUseDumbDust = false;
			collectedPowerups[12] = false;
			powerupDumbDust.GetComponent<PowerupUse>().ShowYourStuff();
		}
	}

	/// <summary>
	/// In the intro the portal sequence follows. Otherwise the camera turns, which iTween counts in
	/// full turns, so y -0.2361111 is about -85 degrees and x 0.0277778 is 10 degrees, and then
	/// MobileBossPunchFinish2 runs.
	/// </summary>
	void MobileBossPunchFinish()
	{
		Time.timeScale = Globals.workingTimeScale;
		if(Globals.gameMode == Globals.gameModes.INTRO)
		{
			StartCoroutine(Camera.main.GetComponent<CameraManager>().PortalSuck());
		}
		else
		{
			EventRouter.Publish(Globals.eventTypes.PUNCHMOBILEBOSS, this);
			
			iTween.RotateBy(Camera.main.gameObject, iTween.Hash(
				"time", 1,
				"easetype", iTween.EaseType.easeOutSine,
				"y", -0.2361111f,
				"x", 0.027777778f,
				"oncompletetarget", gameObject,
				"oncomplete", "MobileBossPunchFinish2"
			));
			state = states.CINEMATIC;

			if(!usedJuggleOnMobileBoss)
			{
				cheevos.GetComponent<CheevosManager>().CheevoProgress((double)100, "ach_rescueBossChargedPunches");
			}
		}
	}
	
	void MobileBossPunchFinish2()
	{
		StartCoroutine(Camera.main.GetComponent<CameraManager>().MobileBossEscapeIntro());
		
		ResetFinnStuff();
		animationController.Play("Confused");
		FaceStraight();
		guiJunk.GetComponent<GUIManager>().DisableSeconaryHUDItems();
		
		Globals.monsterMoveScalar = 1f;
		
		state = states.CINEMATIC;
		animationController.SetInteger("Attacking", 10);
	}

	/// <summary>
	/// Starts the flee: the body turns round, lean is reversed, the ground runs backward and the
	/// distance starts at 500.
	/// </summary>
	public void RunFromMobileBoss()
	{
		if(powerJuiced)
		{
			UnPowerJuiced();
		}

		ResetFinnStuff();
		Globals.monsterMoveScalar = 1f;
		grafix.transform.parent.Rotate(0f, 180f, 0f);
		tiltScalar = -1f;
		cameraMode = cameraModes.RESCUEESCAPE;
		ground.GetComponent<GroundRotate>().ReverseRotation();
		EventRouter.Publish(Globals.eventTypes.RUNFROMMOBILEBOSS, this);
		state = states.RUNNING;
		camHeight = 0.5f;
		camRot = 0f;
		camDist = -1.4f;
		Camera.main.transform.eulerAngles = new Vector3(camRot, 0f, 0f);

		chasedByBoss = 500f;
		guiJunk.GetComponent<GUIManager>().SetDistanceManually(chasedByBoss);

		MusicManager.musics bossMusic = MusicManager.musics.MOBILEBOSSCHASE;
		if(Globals.nextMobileBoss == 1)
		{
			bossMusic = MusicManager.musics.MOBILEBOSSCHASE2;
		}
		else if(Globals.nextMobileBoss == 2)
		{
			bossMusic  = MusicManager.musics.MOBILEBOSSCHASE3;
		}
		EventRouter.Publish(Globals.eventTypes.PLAYMUSIC, this, new PlayMusicEvent(bossMusic, 0.1f, true));
	}
	
	/// <summary>
	/// Shows the chosen pal in the carry pose and turns on the carry layer.
	/// </summary>
	public void CarryFriend(int pal)
	{
		activePal = supportCharacters[pal];
		carryingFriend = true;
		animationController.SetLayerWeight(3, 1f);
		activePal.SetActive(true);
		activePal.transform.parent = supportCarryParent.transform;
		activePal.transform.localPosition = new Vector3(0.15f, 0.2f, -0.06f);
		activePal.transform.localEulerAngles = new Vector3(0f, 200f, 270f);
	}
	
	/// <summary>
	/// Releases the trap: normal layer and speed, depth back to 0 over 0.25 seconds, original jump
	/// height.
	/// </summary>
	public void UnTrap()
	{
		trapped = false;
		animationController.speed = 1f;
		
		ChangePlayerLayer(8);
		
		ground.GetComponent<GroundRotate>().RestoreRotation();

		iTween.ValueTo(gameObject, iTween.Hash(
			"from", zOffset,
			"to", 0,
			"onupdate", "TweenZOffset",
			"time", 0.25f,
			"easetype", iTween.EaseType.easeInOutSine
		));

		jumpHeight = originalJumpHeight;
	}
	
	/// <summary>
	/// Moves the body, face, shadow, pal, weapon and powerup attachments to one layer together.
	/// </summary>
	public void ChangePlayerLayer(int newLayer)
	{
		grafix.layer = newLayer; 
		finnFace.layer = newLayer;
		shadow.layer = newLayer;
		if(activePal)
		{
			activePal.GetComponent<SupportCharacter>().ChangeRenderLayer(newLayer);
		}
		if(activeWeapon)
		{
			activeWeapon.GetComponent<Weapon>().ChangeLayer(newLayer);
		}

		powerupBoostJuice.layer = newLayer;
		powerupDumbDust.layer = newLayer;
		powerupFlamboShield.layer = newLayer;
		powerupFriendshipBracelet.layer = newLayer;
		powerupGoldenNose.layer = newLayer;
		powerupMaximumGlove.layer = newLayer;
		powerupPowerBracelet.layer = newLayer;
		powerupRepellent.layer = newLayer;
		powerupShades.layer = newLayer;
		powerupShoulderPadL.layer = newLayer;
		powerupShoulderPadR.layer = newLayer;
		powerupSpeedStick.layer = newLayer;
		powerupSpikeyBootiesL.layer = newLayer;
		powerupSpikeyBootiesR.layer = newLayer;
		powerupSweater.layer = newLayer;
		powerupVac.layer = newLayer;
		powerupWishingEye.layer = newLayer;
	}
	
	/// <summary>
	/// Starts a delivery run carrying the next friend, with the ground turned 75 degrees and a
	/// 1.5-second camera blend.
	/// </summary>
	public void StartDelivery()
	{
		ResetFinnStuff();

		CarryFriend(Globals.nextFriend);
		ground.GetComponent<EnvironmentTransition>().SwitchEnvironment();
		ground.transform.Rotate(75f, 0f, 0f);

		camTransition = 1.5f;
	}
	
	/// <summary>
	/// Drops the pal and restores attacking.
	/// </summary>
	public void StopCarryingFriend()
	{
		if(activePal)
		{
			activePal.SetActive(false);
			activePal = null;
		}
		
		animationController.SetLayerWeight(3, 0f);
		canAttack = true;
		carryingFriend = false;
	}
	
	void TweenCamHori(float x)
	{
		camHoriOffset = x;
	}
	
	/// <summary>
	/// Undoes the flee turn-around and ground reversal.
	/// </summary>
	public void StopRunningFromMobileBoss()
	{
		cameraMode = cameraModes.NORMAL;
		StopCarryingFriend();
		grafix.transform.parent.Rotate(0f, 180f, 0f);
		tiltScalar = 1f;
		ground.GetComponent<GroundRotate>().ReverseRotation();
		SetDefaultCamValues();
	}

	void SetDefaultCamValues()
	{
		camHeight = startCamHeight;
		camRot = startCamRot;
		camDist = startCamDist;
		Camera.main.fieldOfView = 65f;
		bgCam.camera.fieldOfView = 65f;
	}
	
	/// <summary>
	/// Winds the player down and opens the results screen, or forces the demo timer to end in demo
	/// builds.
	/// </summary>
	public void EndGame()
	{
		if(attackCount > 0f)
		{
			Unattack();
		}
		if(windup > 0f)
		{
			Unwindup();
		}
		
		Fall();
		RestoreCamFOV();
		
		guiJunk.GetComponent<GUIManager>().DisablePauseButton();


		if(Globals.playDemoVersion == 0)
		{
			EventRouter.Publish(Globals.eventTypes.SLOWMUSIC, this, 1.5f);
			resultsScreen.SetActive(true);
		}
		else
		{
			demoTimer.GetComponent<DemoTimer>().ForceEnd();
		}
	}

	/// <summary>
	/// Together with InstantRestoreMaterial this makes a 0.2-second red flash loop that runs until
	/// CancelColorCycle.
	/// </summary>
	void InstantRedMaterial()
	{
		finnMaterial.color = chargedColor;
		grafix.renderer.material.SetFloat("_CrossFadeAmount", 0.8f);
		Invoke("InstantRestoreMaterial", 0.1f);
	}

	void InstantRestoreMaterial()
	{
		grafix.renderer.material.SetFloat("_CrossFadeAmount", 0f);
		Invoke("InstantRedMaterial", 0.1f);
	}

	void CancelColorCycle()
	{
		CancelInvoke("InstantRedMaterial");
		CancelInvoke("InstantRestoreMaterial");
	}
	
	/// <summary>
	/// Friend attacks are blocked while time scale is 0.
	/// </summary>
	void UseFriendAttack()
	{
		if(Time.timeScale == 0f)
		{
			return;
		}

		friendManager.GetComponent<FriendAttackManager>().UseAttack();
	}
	
	/// <summary>
	/// Hiding moves the body 10 down rather than disabling it; UnsetCinematicState moves it back
	/// up.
	/// </summary>
	public void SetCinematicState(bool hidePlayer)
	{
		state = states.CINEMATIC;
		if(hidePlayer)
		{
			grafix.transform.parent.Translate(0f, -10f, 0f);
			shadow.SetActive(false);
		}

		Globals.disableFootsteps = true;

		if(attackCount > 0f)
		{
			Unattack();
		}
		if(windup > 0f)
		{
			Unwindup();
		}
		// During a flee the player is turned round for the cinematic and turned back when it ends.
		if(chasedByBoss >0f)
		{
			transform.Rotate(0f, 180f, 0f);
		}
	}
	
	public void UnsetCinematicState()
	{
		state = states.RUNNING;
		if(grafix.transform.parent.position.y < -5f)
		{
			grafix.transform.parent.Translate(0f, 10f, 0f);
			shadow.SetActive(true);
		}

		Globals.disableFootsteps = false;

		animationController.SetLayerWeight(4, 0f);
		if(chasedByBoss > 0f)
		{
			transform.Rotate(0f, 180f, 0f);
		}
	}
	
	public void ShowFinnDuringBaxterScene()
	{
		grafix.transform.parent.Translate(0f, 10f, 0f);
		transform.position = Vector3.zero;
		animationController.SetLayerWeight(4, 1f);
		animationController.Play("ConfusedSingle", 4);
	}
	
	/// <summary>
	/// Heals one heart, or two with shades, and grants 5 or 10 seconds of invincibility.
	/// </summary>
	public void JamesBaxterInvincibility()
	{
		UnsetCinematicState();
		
		RestoreHealth();
		if(Globals.boostFriendAttacks)
		{
			RestoreHealth();
			InvincibilitySparkle(10);
		}
		else
		{
			InvincibilitySparkle(5);
		}

		EventRouter.Publish(Globals.eventTypes.FRIENDATTACKFINISHED, this);

		if(!fightBoss)
		{
			ground.GetComponent<GroundRotate>().UnpauseRotation();
		}
	}

	/// <summary>
	/// The grace outlasts the invincibility by one second, so the player blinks once it ends.
	/// </summary>
	void InvincibilitySparkle(float duration)
	{
		invincible = true;
		jamesBaxterCounter = duration;
		damageBuffer = duration + 1f;
		SetRandomInvincibilityColor();
		
		invincibilitySparkleParticle.SetActive(false);
		invincibilitySparkleParticle.SetActive(true);
		invincibilitySparkleParticle.particleSystem.Simulate(1f);
		invincibilitySparkleParticle.particleSystem.Play();
	}

	/// <summary>
	/// Texture follows hearts: three or more gives entry 0.
	/// </summary>
	void RestoreHealth()
	{
		heartsLeft = guiJunk.GetComponent<GUIManager>().RestoraHeart();
		
		int texIndex = 3-heartsLeft;
		if(texIndex < 0){
			texIndex = 0;
		}

		grafix.renderer.material.mainTexture = battleDamage[texIndex];
		animationController.SetFloat("Damage", texIndex*0.5f);
		
		heartParticles.gameObject.SetActive(false);
		heartParticles.gameObject.SetActive(true);
		heartParticles.particleSystem.Play();
	}
	
	/// <summary>
	/// One second of invincibility and a very large treasure grant.
	/// </summary>
	public void ChooseGooseEffect()
	{
		UnsetCinematicState();
		
		InvincibilitySparkle(1f);
		EventRouter.Publish(Globals.eventTypes.ADDTREASUREJUICE, this, 9999999f);
	}
	
	/// <summary>
	/// Picks a random tint, red 0.75 to 1, green 0 to 1, blue 0.5 to 1, and calls itself on
	/// completion every 0.1 seconds until the tween named InvincibleFlash is stopped.
	/// </summary>
	void SetRandomInvincibilityColor()
	{
		Color randColor = new Color(Random.Range(0.75f, 1f), Random.Range(0f, 1f), Random.Range(0.5f, 1f));
		iTween.ValueTo(gameObject, iTween.Hash(
			"from", finnMaterial.color,
			"to", randColor,
			"time", 0.1f,
			"easetype", iTween.EaseType.linear,
			"onupdate", "UpdateInvincibilityColor",
			"oncomplete", "SetRandomInvincibilityColor",
			"name", "InvincibleFlash"
		));
		grafix.renderer.material.SetFloat("_CrossFadeAmount", 1f);
	}
	
	void UpdateInvincibilityColor(Color c)
	{
		finnMaterial.color = c;
	}
	
	/// <summary>
	/// Clears invincibility only if no other source still holds it.
	/// </summary>
	void JamesBaxterInvincibilityEnd()
	{
		iTween.StopByName(gameObject, "InvincibleFlash");
		grafix.renderer.material.SetFloat("_CrossFadeAmount", 0f);
		SetUninvincible();
		invincibilitySparkleParticle.particleSystem.Stop();
	}

	/// <summary>
	/// The suit makes the player invincible and hides the body.
	/// </summary>
	public void SwitchToJakesuit()
	{
		jakeSuit.SetActive(true);
		UnDrawFinn();

		jakeSuitTransformParticles.SetActive(false);
		jakeSuitTransformParticles.SetActive(true);
		jakeSuitTransformParticles.transform.position = transform.position + Vector3.up*0.5f;
		jakeSuitTransformParticles.particleSystem.Play();

		invincible = true;
		inJakeSuit = true;
		damageBuffer = 0f;
		
		jakesuitMeter.SetActive(true);

		EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.jakeSuit, transform.position, transform));

		EventRouter.Publish(Globals.eventTypes.GALLERYUNLOCK, this, 7);
		cheevos.GetComponent<CheevosManager>().CheevoProgress((double)100, "ach_jakeSuit");
	}
	
	/// <summary>
	/// Leaving the suit gives one second of blink grace.
	/// </summary>
	public void SwitchFromJakesuit()
	{
		jakeSuit.SetActive(false);
		DrawFinn();

		if(state != states.CINEMATIC)
		{
			jakeSuitTransformParticles.SetActive(false);
			jakeSuitTransformParticles.SetActive(true);
			jakeSuitTransformParticles.transform.position = transform.position + Vector3.up*0.5f;
			jakeSuitTransformParticles.particleSystem.Play();
		}
		
		inJakeSuit = false;
		damageBuffer = 1f;
		
		jakesuitMeter.SetActive(false);
		
		EventRouter.Publish(Globals.eventTypes.FRIENDATTACKFINISHED, this);
		
		SetUninvincible();
	}


	/// <summary>
	/// Sets the parameter to 1, then to 2 on the next frame.
	/// </summary>
	public IEnumerator PlayOneShotInt(string paramName)
	{
		animationController.SetInteger(paramName, 1);
		yield return null;
		animationController.SetInteger(paramName, 2);
	}

	/// <summary>
	/// A one-frame bool pulse.
	/// </summary>
	public IEnumerator PlayOneShotBool(string paramName)
	{
		animationController.SetBool(paramName, true);
		yield return null;
		animationController.SetBool(paramName, false);
	}

	/// <summary>
	/// Mounts the body on the given parent with a ride animation; jumping and attacking are locked
	/// and the player is invincible.
	/// </summary>
	public void PickedUpByRainicorn(Transform ladyParent, Vector3 pos, Vector3 rot, Vector3 scale)
	{
		state = states.RUNNING;
		invincible = true;
		grafix.transform.parent.parent = ladyParent;
		grafix.transform.parent.localPosition = pos;
		grafix.transform.parent.localEulerAngles = rot;
		grafix.transform.parent.localScale = scale;
		animationController.SetLayerWeight(4, 1f);
		animationController.Play("Ladyride", 4);
		shadow.SetActive(false);
		
		canJump = false;
		canAttack = false;
		if(activePal)
		{
			activePal.SetActive(false);
		}
		
		ridingRainicorn = true;
	}
	
	/// <summary>
	/// Puts the body back on the player, starts 3 units back and eases forward over 1 second, with
	/// one second of grace.
	/// </summary>
	public void DroppedOffByRainicorn()
	{
		state = states.RUNNING;
		SetUninvincible();
		damageBuffer = 1f;
		grafix.transform.parent.parent = transform;
		grafix.transform.parent.localPosition = Vector3.zero;
		grafix.transform.parent.localEulerAngles = Vector3.zero;
		grafix.transform.parent.localScale = Vector3.one;
		animationController.SetLayerWeight(4, 0f);
		shadow.SetActive(true);
		
		canJump = true;
		canAttack = true;
		punchBuffer = 0f;
		
		zOffset = -3f;
		iTween.ValueTo(gameObject, iTween.Hash(
			"from", zOffset,
			"to", 0,
			"onupdate", "TweenZOffset",
			"time", 1,
			"easetype", iTween.EaseType.easeOutSine
		));
		
		Unattack();
		if(activePal)
		{
			activePal.SetActive(true);
		}
		
		ridingRainicorn = false;
	}

	/// <summary>
	/// The sound and gallery entry depend on Globals.collectType; types other than 0 to 4 only play
	/// the sparkle and count.
	/// </summary>
	public void CollectCollectable(Collider collider)
	{
		if(Globals.collectType == 0)
		{
			//sandwiches
			EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.collectSandwich, collider.transform.position, null));
			EventRouter.Publish(Globals.eventTypes.GALLERYUNLOCK, this, 48);
		}
		else if(Globals.collectType == 1)
		{
			//bacon
			EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.collectBacon, collider.transform.position, null));
			EventRouter.Publish(Globals.eventTypes.GALLERYUNLOCK, this, 49);
		}
		else if(Globals.collectType == 2)
		{
			//gunter bread
			EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.collectGunter, collider.transform.position, null));
			EventRouter.Publish(Globals.eventTypes.GALLERYUNLOCK, this, 50);
		}
		else if(Globals.collectType == 3)
		{
			EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.collectTart, collider.transform.position, null));
			EventRouter.Publish(Globals.eventTypes.GALLERYUNLOCK, this, 51);
		}
		else if(Globals.collectType == 4)
		{
			EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.collectPotion, collider.transform.position, null));
			EventRouter.Publish(Globals.eventTypes.GALLERYUNLOCK, this, 52);
		}

		PlayPublicParticleStatic(collectItemSparkelyParticle, collider.transform.position);
		collider.transform.parent.gameObject.SetActive(false);
		collectableCounter.GetComponent<CollectableCounter>().CollectableGET();
	}


	void FinnShout()
	{
		voice.GetComponent<FinnVoice>().AttackYell();
	}

	/// <summary>
	/// A normal hit plays one of four punch sounds at random, each a one-in-four chance; a fully
	/// charged hit plays its own sound.
	/// </summary>
	void PunchSound()
	{
		if(!fullyCharged)
		{
			SFXManager.SFX newpunch = SFXManager.SFX.punchCreature;
			int rand = Random.Range(0, 4);
			if(rand == 1)
			{
				newpunch = SFXManager.SFX.punchCreature2;
			}
			else if(rand ==2)
			{
				newpunch = SFXManager.SFX.punchCreature3;
			}
			else if(rand ==3)
			{
				newpunch = SFXManager.SFX.punchCreature4;
			}

			EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(newpunch, transform.position, null));
		}
		else
		{
			EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.chargePunchContact, transform.position, null));
		}
	}

	/// <summary>
	/// Picks one of three knockback sounds, each a one-in-three chance.
	/// </summary>
	void UnpunchSound()
	{
		SFXManager.SFX newpunch = SFXManager.SFX.punchUnbreak;
		int rand = Random.Range(0, 3);
		if(rand == 1)
		{
			newpunch = SFXManager.SFX.punchUnbreak2;
		}
		else if(rand ==2)
		{
			newpunch = SFXManager.SFX.punchUnbreak3;
		}

		EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(newpunch, transform.position, ground.transform));
	}

	/// <summary>
	/// Turns a jab into a homing punch once per attack: knockback ends, the ground triples speed
	/// and the attack gets 0.3 seconds.
	/// </summary>
	public void ExtendedPunchCollide()
	{
		if(fullyCharged == false && punchImpactCounter <= 0f && damageBuffer <= 0f && canHomingPunch && !fightBoss)
		{
			hopBack = 0f;
			ground.GetComponent<GroundRotate>().ChangeSpeed(3f);
			
			attackCount = 0.3f;
			homingPunch = true;
			canHomingPunch = false;
		}
	}


	/// <summary>
	/// On each completed quest the wishing eye heals a heart, boost juice and power juice end, and
	/// the repellent is used up.
	/// </summary>
	private void QuestComplete(EventRouter.Event evt)
	{
		if(healthRecover == true)
		{
			RestoreHealth();
		}
		if(boostJuiced == true)
		{
			boostJuiced = false;
			jamesBaxterCounter = 0f;
			damageBuffer = 0f;
			JamesBaxterInvincibilityEnd();
			Time.timeScale = Globals.workingTimeScale;
			airStreaksParticle.particleSystem.Stop();
		}
		if(powerJuiced == true)
		{
			UnPowerJuiced();
		}


		if(Globals.createChickensOnly == true)
		{
			Globals.createChickensOnly = false;
			collectedPowerups[9] = false;
		}
	}

	void UnPowerJuiced()
	{
		powerJuiced = false;
		grafix.renderer.material.SetFloat("_CrossFadeAmount", 0f);
		collectedPowerups[14] = false;
	}

	public void SetJumpRestrictions(bool enabled)
	{
		canJump = enabled;
	}
	/// <summary>
	/// Blocks attacking by also setting carryingFriend, which stops windups from starting.
	/// </summary>
	public void SetAttackRestrictions(bool enabled)
	{
		carryingFriend = !enabled;
		canAttack = enabled;
	}

	void SetFlamboShield()
	{
		powerupFlamboShield.SetActive(true);
		flamboProtection = 1;
	}

	/// <summary>
	/// Invincibility has several owners; it is cleared only when none still holds it.
	/// </summary>
	void SetUninvincible()
	{
		if(invincible == false)
		{
			return;
		}
		
		if(jamesBaxterCounter > 0f)
		{
			return;
		}
		
		if(inJakeSuit == true)
		{
			return;
		}
		
		if(boostInvincibility)
		{
			return;
		}

		if(endOfQuestInvincibility)
		{
			return;
		}

		invincible = false;
	}

	/// <summary>
	/// Marks the slot and applies its effect. Indexes 13 and 16 are used at once and clear their
	/// slot again.
	/// </summary>
	public void EnablePowerup(int powerupIndex)
	{
		collectedPowerups[powerupIndex] = true;
		if(powerupIndex == 0)
		{
			powerupSpikeyBootiesL.SetActive(true);
			powerupSpikeyBootiesR.SetActive(true);
			spikeStomp = true;

			EventRouter.Publish(Globals.eventTypes.GALLERYUNLOCK, this, 57);
		}
		else if(powerupIndex == 1)
		{
			powerupPowerBracelet.SetActive(true);
			windupScalar = 0.75f;

			EventRouter.Publish(Globals.eventTypes.GALLERYUNLOCK, this, 61);
		}
		else if(powerupIndex == 2)
		{
			powerupGoldenNose.SetActive(true);
			Globals.bonusTreasureCreate = 1;

			EventRouter.Publish(Globals.eventTypes.GALLERYUNLOCK, this, 64);
		}
		else if(powerupIndex == 3)
		{
			powerupMaximumGlove.SetActive(true);
			extendChargePunch = true;

			EventRouter.Publish(Globals.eventTypes.GALLERYUNLOCK, this, 62);
		}
		else if(powerupIndex == 4)
		{
			powerupVac.SetActive(true);
			Globals.suckCollectables = true;

			EventRouter.Publish(Globals.eventTypes.GALLERYUNLOCK, this, 59);

			AnimateVacSuck();
		}
		else if(powerupIndex == 5)
		{
			powerupWishingEye.SetActive(true);
			healthRecover = true;

			EventRouter.Publish(Globals.eventTypes.GALLERYUNLOCK, this, 65);
		}
		else if(powerupIndex == 6)
		{
			powerupShoulderPadL.SetActive(true);
			powerupShoulderPadR.SetActive(true);
			guiJunk.GetComponent<GUIManager>().IncreaseMaxHealth();
			RestoreHealth();

			EventRouter.Publish(Globals.eventTypes.GALLERYUNLOCK, this, 66);
		}
		else if(powerupIndex == 7)
		{
			powerupSweater.SetActive(true);
			guiJunk.GetComponent<GUIManager>().IncreaseMaxHealth();
			RestoreHealth();

			EventRouter.Publish(Globals.eventTypes.GALLERYUNLOCK, this, 69);
		}
		else if(powerupIndex == 8)
		{
			powerupSpeedStick.SetActive(true);
			boostBoost = true;

			EventRouter.Publish(Globals.eventTypes.GALLERYUNLOCK, this, 68);
		}
		else if(powerupIndex == 9)
		{
			powerupRepellent.SetActive(true);
			Globals.createChickensOnly = true;

			EventRouter.Publish(Globals.eventTypes.GALLERYUNLOCK, this, 63);
		}
		else if(powerupIndex == 10)
		{
			powerupShades.SetActive(true);
			Globals.boostFriendAttacks = true;

			EventRouter.Publish(Globals.eventTypes.GALLERYUNLOCK, this, 70);
		}
		else if(powerupIndex == 11)
		{
			powerupBoostJuice.SetActive(true);
			canUseBoostJuice = true;

			EventRouter.Publish(Globals.eventTypes.GALLERYUNLOCK, this, 67);
		}
		else if(powerupIndex == 12)
		{
			powerupDumbDust.SetActive(true);
			canUseDumbDust = true;

			EventRouter.Publish(Globals.eventTypes.GALLERYUNLOCK, this, 55);
		}
		else if(powerupIndex == 13)
		{
			RestoreHealth();
			RestoreHealth();
			RestoreHealth();
			RestoreHealth();
			collectedPowerups[13] = false;

			EventRouter.Publish(Globals.eventTypes.GALLERYUNLOCK, this, 54);
		}
		else if(powerupIndex == 14)
		{
			powerJuiced = true;

			EventRouter.Publish(Globals.eventTypes.GALLERYUNLOCK, this, 56);
		}
		else if(powerupIndex == 15)
		{
			SetFlamboShield();

			EventRouter.Publish(Globals.eventTypes.GALLERYUNLOCK, this, 58);
		}
		else if(powerupIndex == 16)
		{
			guiJunk.GetComponent<GUIManager>().AddRandomFriendAbility();
			collectedPowerups[16] = false;

			EventRouter.Publish(Globals.eventTypes.GALLERYUNLOCK, this, 71);
		}
		else if(powerupIndex == 17)
		{
			powerupFriendshipBracelet.SetActive(true);
			Globals.bonusJakeAppearance = true;
			ground.GetComponent<SpawnBaddies>().CreateJakeNextQuest();

			EventRouter.Publish(Globals.eventTypes.GALLERYUNLOCK, this, 60);
		}

		// The achievement needs ten effects active at the same time.
		if(spikeStomp == true && powerupPowerBracelet.activeSelf == true && powerupGoldenNose.activeSelf == true && extendChargePunch == true
			&& Globals.suckCollectables == true && healthRecover == true && powerupShoulderPadL.activeSelf == true
			&& powerupSweater.activeSelf == true && boostBoost == true && Globals.boostFriendAttacks == true && Globals.bonusJakeAppearance == true)
		{
			cheevos.GetComponent<CheevosManager>().CheevoProgress((double)100, "ach_fullyGeared");
		}
	}

	/// <summary>
	/// Clears the flags and hides the attachments; the shield is turned off separately in OnEnable.
	/// </summary>
	void DisableAllPowerups()
	{
		for(int i = 0; i < collectedPowerups.Length; i ++)
		{
			collectedPowerups[i] = false;
		}

		powerupSpikeyBootiesL.SetActive(false);
		powerupSpikeyBootiesR.SetActive(false);
		powerupPowerBracelet.SetActive(false);
		powerupGoldenNose.SetActive(false);
		powerupMaximumGlove.SetActive(false);
		powerupVac.SetActive(false);

		powerupShoulderPadL.SetActive(false);
		powerupShoulderPadR.SetActive(false);
		powerupSweater.SetActive(false);

		powerupSpeedStick.SetActive(false);

		powerupRepellent.SetActive(false);

		powerupShades.SetActive(false);

		powerupBoostJuice.SetActive(false);

		powerupDumbDust.SetActive(false);

		powerupFriendshipBracelet.SetActive(false);

		powerupWishingEye.SetActive(false);
	}

	/// <summary>
	/// Zooms the boss camera for a big attack and puts the player on layer 0 until
	/// RestoreBossCamera.
	/// </summary>
	public void ChangeBossCamera(float newDist, float newHeight, float time)
	{
		bossCamDist = newDist;
		bossCamHeight = newHeight;
		camTransition = time;
		bigBossAttack = true;

		ChangePlayerLayer(0);
	}

	public void RestoreBossCamera(float time)
	{
		bossCamDist = bossCamDistOriginal;
		bossCamHeight = bossCamHeightOriginal;
		camTransition = time;
		bigBossAttack = false;

		ChangePlayerLayer(8);
	}

	/// <summary>
	/// Unless a forced boss battle is on, the player jumps away, drops the weapon and resumes
	/// running, with the animator reset at 0.2 seconds and jumping back at 5 seconds.
	/// </summary>
	public void PostStaticBoss()
	{
		if(Globals.forceBossBattle == false)
		{
			Jump();
			animationController.SetFloat("JumpPause", 101f);
			canJump = false;
			
			if(activeWeapon)
			{
				activeWeapon.GetComponent<Weapon>().ManualReset();
				activeWeapon = null;
			}

			fightBoss = false;
			ground.GetComponent<GroundRotate>().UnpauseRotation();
			ground.GetComponent<GroundRotate>().RestoreRotation();
			Invoke("PostStaticBoss1", 0.2f);
			Invoke("PostStaticBoss2", 5f);
		}
		else
		{
			ShowWinScreen();
		}

		if(Globals.showdownBoss == 0)
		{
			EventRouter.Publish(Globals.eventTypes.GALLERYUNLOCK, this, 15);
		}
		else if(Globals.showdownBoss == 1)
		{
			EventRouter.Publish(Globals.eventTypes.GALLERYUNLOCK, this, 13);
		}
		else if(Globals.showdownBoss == 2)
		{
			EventRouter.Publish(Globals.eventTypes.GALLERYUNLOCK, this, 14);
		}
	}

	void PostStaticBoss1()
	{
		animationController.SetFloat("JumpPause", 0f);
		animationController.SetBool("FightBoss", false);
	}

	void PostStaticBoss2()
	{
		canJump = true;
		ground.GetComponent<EnvironmentTransition>().ResetBossChunk();
		cameraMode = cameraModes.NORMAL;

		SetDefaultCamValues();

		camTransition = 2f;
	}

	/// <summary>
	/// Hint indexes come from Random.Range, so 16 to 18 after damage and 19 to 21 for a no-damage
	/// win.
	/// </summary>
	void ShowWinScreen()
	{
		ground.GetComponent<GroundRotate>().PauseRotation();
		resultsScreen.SetActive(true);
		resultsScreen.GetComponent<Results>().PlayerWon();
		guiJunk.GetComponent<GUIManager>().HideHUD(true);
		fightBoss = false;

		if(heartsLeft < 3)
		{
			Globals.setContexualHint = Random.Range(16, 19);
		}
		else
		{
			Globals.setContexualHint = Random.Range(19, 22);
			cheevos.GetComponent<CheevosManager>().CheevoProgress((double)100, "ach_showdownBossNoDamage");
		}
	}

	/// <summary>
	/// Restarts the vacuum effect only if it is not already playing.
	/// </summary>
	public void AnimateVacSuck()
	{
		if(!vacParticle.particleSystem.isPlaying || !vacParticle.activeSelf)
		{
			vacParticle.SetActive(false);
			vacParticle.SetActive(true);
			vacParticle.particleSystem.Play();
		}
	}

	public void VacUnSuck()
	{
	}

	/// <summary>
	/// Boost juice is consumed on its first use outside a cinematic.
	/// </summary>
	public void CheckBoostJuice()
	{
		if(state == states.CINEMATIC)
		{
			return;
		}

		if(canUseBoostJuice)
		{
			canUseBoostJuice = false;
			collectedPowerups[11] = false;
			powerupBoostJuice.GetComponent<PowerupUse>().ShowYourStuff();
		}
	}

	public void CheckChickenSpray()
	{
		if(state == states.CINEMATIC)
		{
			return;
		}

		if(collectedPowerups[9])
		{
			powerupRepellent.GetComponent<PowerupUse>().ShowYourStuff();
			collectedPowerups[9] = false;
		}
	}

	/// <summary>
	/// 50 seconds of invincibility and a ramp to triple time scale; TweenTimeScaleComplete then
	/// sets boostJuiced, which LateUpdate holds until the wind-down.
	/// </summary>
	public void UseBoostJuice()
	{
		InvincibilitySparkle(50);
		iTween.ValueTo(gameObject, iTween.Hash(
			"from", Time.timeScale,
			"to", Globals.workingTimeScale*3f,
			"onupdate", "TweenTimeScale",
			"name", "TweenTimeScale",
			"oncomplete", "TweenTimeScaleComplete"
		));

		airStreaksParticle.SetActive(true);
		airStreaksParticle.SetActive(false);
		airStreaksParticle.particleSystem.Play();

		guiJunk.GetComponent<GUIManager>().PrepPlayerBoostStop();
	}

	void TweenTimeScale(float f)
	{
		Time.timeScale = f;
	}
	void TweenTimeScaleComplete()
	{
		boostJuiced = true;
		if(Globals.gameMode == Globals.gameModes.CHASE)
		{
			chaseVictim.GetComponent<ChasedFriend>().fallbackRate = 0.5f;
		}
	}

	/// <summary>
	/// Ramps time back to normal and then ends invincibility with at least one second of grace.
	/// </summary>
	public void WindDownOnBoostJuice()
	{
		airStreaksParticle.particleSystem.Stop();
		boostJuiced = false;
		iTween.ValueTo(gameObject, iTween.Hash(
			"from", Time.timeScale,
			"to", Globals.workingTimeScale,
			"onupdate", "TweenTimeScale",
			"name", "TweenTimeScale",
			"oncomplete", "StopBoostJuicing"
		));

		if(Globals.gameMode == Globals.gameModes.CHASE)
		{
			chaseVictim.GetComponent<ChasedFriend>().fallbackRate = 0.1f;
		}
	}

	void StopBoostJuicing()
	{
		jamesBaxterCounter = 0f;
		if(damageBuffer < 1f)
		{
			damageBuffer = 1f;
		}
		JamesBaxterInvincibilityEnd();
	}

	/// <summary>
	/// The shield turns the hit into a short accidental attack. When its last charge goes, a
	/// 2-second grace follows.
	/// </summary>
	void FlamboShieldDamage()
	{
		state = states.ATTACKING;
		attackType = attackTypes.ACCIDENTAL;
		attackCount = 0.1f;

		flamboProtection--;
		powerupFlamboShield.GetComponent<FlamboShield>().Weaken();

		if(flamboProtection == 0)
		{
			collectedPowerups[15] = false;
			damageBuffer = 2f;
		}
	}

	/// <summary>
	/// The suit turns the hit into a short accidental attack and loses 0.1 juice.
	/// </summary>
	void JakesuitDamage()
	{
		state = states.ATTACKING;
		attackType = attackTypes.ACCIDENTAL;
		attackCount = 0.1f;
		
		if(inJakeSuit)
		{
			jakesuitMeter.GetComponent<JakesuitMeter>().AddJuice(-0.1f);
		}
	}

	/// <summary>
	/// Portal opening: the camera starts 3 units back behind the player and moves a quarter of the
	/// way in over 1.25 seconds before the second step.
	/// </summary>
	void PortalPrepStuff()
	{
		SetCinematicState(true);
		ground.GetComponent<GroundRotate>().StopRotating();
		ChangePlayerLayer(0);
		Vector3 offset = new Vector3(-0.7f, -0.5f, -3f);
		Camera.main.transform.position = camStartPos;
		Camera.main.transform.eulerAngles = new Vector3(15f, 180f, 0f);
		Camera.main.transform.Translate(offset);

		iTween.MoveBy(Camera.main.gameObject, iTween.Hash(
			"amount", offset * (-0.25f),
			"time", 1.25f,
			"easetype", iTween.EaseType.easeInSine
		));

		Invoke("PortalPrepStuff2", 1.25f);
	}

	void PortalPrepStuff2()
	{
		Vector3 newCamPos = new Vector3(1.5f, 1.3f, -0.2f);
		Vector3 newCamRot = new Vector3(15f, 310f, -9f);

		Vector3[] paths = new Vector3[2]{newCamPos, new Vector3(2f, 1f, -2f)}; 

		iTween.MoveTo(Camera.main.gameObject, iTween.Hash(
			"islocal", true,
			"path", paths,
			"easetype", iTween.EaseType.easeInSine,
			"time", 1.25f
		));

		iTween.RotateTo(Camera.main.gameObject, iTween.Hash(
			"islocal", true,
			"rotation", newCamRot,
			"easetype", iTween.EaseType.easeInSine,
			"time", 1.25f
		));
	}

	/// <summary>
	/// Ends the portal scene: the player lands and control returns 0.25 seconds later.
	/// </summary>
	public void MoveAfterMaterializing()
	{
		ground.GetComponent<GroundRotate>().RestoreRotation();
		shadow.SetActive(true);
		ChangePlayerLayer(8);
		camTransition = 3f;
		Invoke("MoveAfterMaterializing2", 0.25f);
	}

	void MoveAfterMaterializing2()
	{
		Land();
		UnsetCinematicState();
		voice.GetComponent<FinnVoice>().StartGame();
	}

	public void WellingAnger()
	{
		FaceFrustrated();
		animationController.Play("Welling anger");
	}

	public void HighFiveWindup()
	{
		animationController.Play("Highfivewindup");
	}

	public void HighFive()
	{
		animationController.Play("Highfive");
	}

	/// <summary>
	/// Leaves a cinematic and optionally grants 2 seconds of grace.
	/// </summary>
	public void RestoreFromCinematic(bool setInvincible)
	{
		if(boosting)
		{
			boosting = false;
			ground.GetComponent<GroundRotate>().RestoreRotation();
		}

		if(!fightBoss)
		{
			ground.GetComponent<GroundRotate>().UnpauseRotation();
		}

		ResetFinnStuff();
		animationController.Play("Running");

		if(setInvincible)
		{
			damageBuffer = 2f;
		}
	}

	/// <summary>
	/// A punch pose with no collider, ended after 0.75 seconds.
	/// </summary>
	public void ForcePunch()
	{
		animationController.SetLayerWeight(2, 1f);
		animationController.SetInteger("Attacking", 1);

		FinnShout();		

		Invoke("PostForcePunch", 0.75f);
	}

	void PostForcePunch()
	{
		animationController.SetInteger("Attacking", 0);

		iTween.ValueTo(gameObject, iTween.Hash(
			"from", 1,
			"to", 0,
			"time", 0.2f,
			"onupdate", "AttackBlend2",
			"name", "AttackBlend2"
		));
	}

	void CallMobileBossEscape()
	{
		Camera.main.gameObject.GetComponent<CameraManager>().MobileBossEscape();
	}

	/// <summary>
	/// Any ride is ended before the high-five scene starts.
	/// </summary>
	public void InitHighFive(int friendex)
	{
		if(ridingRainicorn)
		{
			rainicorn.GetComponent<LadyRainicorn>().FinishGoAway();
		}
		ResetFinnStuff();
		FaceHappy();
		SetCinematicState(false);

		StartCoroutine(Camera.main.GetComponent<CameraManager>().InitHighFive(friendex));
	}

	void DeliveryIntro()
	{
		ResetFinnStuff();
		StartCoroutine(Camera.main.gameObject.GetComponent<CameraManager>().DeliveryIntroScene());
		ChangePlayerLayer(0);
		SetCinematicState(false);
		shadow.SetActive(false);
	}

	void DeliveryOutro()
	{
		ResetFinnStuff();
		state = states.CINEMATIC;
		StartCoroutine(Camera.main.gameObject.GetComponent<CameraManager>().DelieveryCompleteScene());
		ChangePlayerLayer(0);
		SetCinematicState(false);
		shadow.SetActive(false);
	}

	/// <summary>
	/// Calls itself every 0.25 seconds until FinishPunchingBoss cancels it.
	/// </summary>
	void RapidPunch()
	{
		PunchSound();
		PlayPublicParticle(punchDamageParticle, punchParticlesGenerationPoint, Vector3.zero);
		Invoke("RapidPunch", 0.25f);
	}

	void SpecialPunchVoice(string name)
	{
		if(name == "chicken")
		{
			voice.GetComponent<FinnVoice>().SpecialEnemy(0);
		}
		else if(name == "candyheart")
		{
			voice.GetComponent<FinnVoice>().SpecialEnemy(1);
		}
		else if(name == "bananaguard")
		{
			voice.GetComponent<FinnVoice>().SpecialEnemy(2);
		}
		else if(name == "partybear")
		{
			voice.GetComponent<FinnVoice>().SpecialEnemy(3);
		}
		else if(name == "evileye" && Globals.gameMode != Globals.gameModes.CHASE)
		{
			voice.GetComponent<FinnVoice>().SpecialEnemy(4);
		}
		else if(name == "goat")
		{
			voice.GetComponent<FinnVoice>().SpecialEnemy(5);
		}
		else if(name == "crab")
		{
			voice.GetComponent<FinnVoice>().SpecialEnemy(6);
		}
		else
		{
			voice.GetComponent<FinnVoice>().SpecialEnemy(9);
		}
	}

	/// <summary>
	/// Names not listed publish entry 0.
	/// </summary>
	void EnvironmentalGalleryUnlock(string name)
	{
		int galleryEntry = 0;

		if(name == "chicken")
		{
			galleryEntry = 16;
		}
		else if(name == "bear")
		{
			galleryEntry = 17;
		}
		else if(name == "bananaguard")
		{
			galleryEntry = 18;
		}
		else if(name == "candyheart")
		{
			galleryEntry = 19;
		}
		else if(name == "smudge")
		{
			galleryEntry = 20;
		}
		else if(name == "evileye")
		{
			galleryEntry = 21;
		}
		else if(name == "chestfake")
		{
			galleryEntry = 23;
		}
		else if(name == "partybear")
		{
			galleryEntry = 24;
		}
		else if(name == "crab")
		{
			galleryEntry = 25;
		}
		else if(name == "goat")
		{
			galleryEntry = 26;
		}
		else if(name == "bat")
		{
			galleryEntry = 27;
		}

		else if(name == "Goo_Skull")
		{
			galleryEntry = 28;
		}
		else if(name == "log")
		{
			galleryEntry = 29;
		}
		else if(name == "rock1")
		{
			galleryEntry = 30;
		}
		else if(name == "tree")
		{
			galleryEntry = 31;
		}
		else if(name == "candyPillarLeft")
		{
			galleryEntry = 32;
		}
		else if(name == "candyPillarRight")
		{
			galleryEntry = 32;
		}
		else if(name == "candywall")
		{
			galleryEntry = 33;
		}
		else if(name == "teacup")
		{
			galleryEntry = 34;
		}

		else if(name == "dungeonwallmiddle")
		{
			galleryEntry = 35;
		}
		else if(name == "dungeonwallside")
		{
			galleryEntry = 35;
		}
		else if(name == "dungeonwallsidereverse")
		{
			galleryEntry = 35;
		}

		else if(name == "ruinchunk 1")
		{
			galleryEntry = 36;
		}
		else if(name == "ruinchunk 2")
		{
			galleryEntry = 36;
		}
		else if(name == "ruinchunk 3")
		{
			galleryEntry = 36;
		}

		else if(name == "boat")
		{
			galleryEntry = 37;
		}

		else if(name == "broccolileft")
		{
			galleryEntry = 38;
		}
		else if(name == "broccoliright")
		{
			galleryEntry = 38;
		}

		else if(name == "geiser")
		{
			galleryEntry = 39;
		}

		else if(name == "lavaboulder")
		{
			galleryEntry = 40;
		}

		else if(name == "cactus")
		{
			galleryEntry = 41;
		}

		else if(name == "junkwall")
		{
			galleryEntry = 42;
		}

		else if(name == "vaporrock (short)")
		{
			galleryEntry = 43;
		}
		else if(name == "vaporrock (tall)")
		{
			galleryEntry = 43;
		}
		else if(name == "vaporthreeholes")
		{
			galleryEntry = 43;
		}

		else if(name == "pillarLeft")
		{
			galleryEntry = 44;
		}
		else if(name == "pillarRight")
		{
			galleryEntry = 44;
		}
		else if(name == "skullpile")
		{
			galleryEntry = 45;
		}
		else if(name == "wallleft")
		{
			galleryEntry = 46;
		}
		else if(name == "wallmiddle")
		{
			galleryEntry = 46;
		}
		else if(name == "wallright")
		{
			galleryEntry = 46;
		}
		EventRouter.Publish(Globals.eventTypes.GALLERYUNLOCK, this, galleryEntry);
	}

	/// <summary>
	/// Unlike SetBlinky, this makes the player invincible until ResetFinnStuff clears
	/// endOfQuestInvincibility.
	/// </summary>
	public void SetInvincible(float f)
	{
		damageBuffer = f;
		invincible = true;
		endOfQuestInvincibility = true;
	}

	public void SetBlinky(float f)
	{
		damageBuffer = f;
	}

	/// <summary>
	/// Runs a queued event: clears enemies outside the intro, starts the scene for the mode and
	/// quest phase, and moves the quest one phase on.
	/// </summary>
	void ProcessSceneTrigger()
	{
		if(Globals.gameMode != Globals.gameModes.INTRO)
		{
			EventRouter.Publish(Globals.eventTypes.CLEARALLENEMIESINSTANT, this);
		}
		
		if(Globals.gameMode == Globals.gameModes.HERO)
		{
			MobileBossStart();
		}
		else if(Globals.gameMode == Globals.gameModes.DELIVER)
		{
			if(Globals.questPhase == 1)
			{
				DeliveryIntro();
			}
			else if(Globals.questPhase == 3)
			{
				DeliveryOutro();
			}
		}
		
		if(Globals.timeFrozen)
		{
			RestoreFromTimeFreeze();
		}

		Globals.questPhase ++;
		queueEventTrigger = 0f;
	}

	/// <summary>
	/// Freezes enemies with a grayscale look for the given seconds; an active flee is cut to 0.1 so
	/// it ends soon.
	/// </summary>
	public void TimeFreezeInit(float duration)
	{
		timeFreezeCount = duration;
		Globals.timeFrozen = true;
		Camera.main.GetComponent<AudioEchoFilter>().enabled = true;
		
		grayscalePFX.Start();
		Globals.monsterMoveScalar = 0f;
		
		EventRouter.Publish(Globals.eventTypes.STOPMUSIC, this, 0.01f);

		timeFreezeBlink = false;
		timestopSFXholder.audio.Play();

		if(chasedByBoss > 0f)
		{
			chasedByBoss = 0.1f;
		}
	}

	/// <summary>
	/// Returns at once unless time is frozen.
	/// </summary>
	public void RestoreFromTimeFreeze()
	{
		if(Globals.timeFrozen == false)
		{
			return;
		}
		timeFreezeCount = 0f;
		Globals.timeFrozen = false;
		Camera.main.GetComponent<AudioEchoFilter>().enabled = false;
		
		grayscalePFX.Stop();
		Globals.monsterMoveScalar = 1f;
		
		EventRouter.Publish(Globals.eventTypes.RESTORETIME, this);

		CancelInvoke("TimeFreezeBlinkOff");
		CancelInvoke("TimeFreezeBlinkOn");

		EventRouter.Publish(Globals.eventTypes.FRIENDATTACKFINISHED, this);

		timestopSFXholder.audio.Stop();
	}

	/// <summary>
	/// With TimeFreezeBlinkOff this makes a 0.2-second grayscale blink loop.
	/// </summary>
	void TimeFreezeBlinkOn()
	{
		grayscalePFX.Start();
		Invoke("TimeFreezeBlinkOff", 0.1f);
	}

	void TimeFreezeBlinkOff()
	{
		grayscalePFX.Stop();
		Invoke("TimeFreezeBlinkOn", 0.1f);
	}

	public bool QueryJakeSuit()
	{
		return inJakeSuit;
	}

	void TweenCrossFadeColor(float f)
	{
		grafix.renderer.material.SetFloat("_CrossFadeAmount", f);
	}

	public void PortalYell()
	{
		voice.GetComponent<FinnVoice>().SuckedThroughPortalYell();
	}

	void ShowFinalJuggleFeedback()
	{
		juggleFeedback.GetComponent<JuggleFeedback>().ShowSucceed();
	}

	public void ShakeCamera(float shakeAmount, float shakeTime)
	{
		iTween.ShakePosition(camShaker, iTween.Hash(
			"amount", Vector3.one * shakeAmount,
			"time", shakeTime,
			"oncomplete", "ZeroCamShaker",
			"oncompletetarget", gameObject
		));
	}

	void PullChaseEnemiesBack(float amount)
	{
		chaseVictim.GetComponent<ChasedFriend>().PullBack(amount);
	}

	void StopAirstreak()
	{
		airStreaksParticle.particleSystem.Stop();
	}

	void CancelAttackState()
	{
		if(state != states.CINEMATIC)
		{
			state = states.RUNNING;
		}
	}

	/// <summary>
	/// Waits 2 seconds and shows a random boss for 20 seconds. A new call cancels the pending
	/// go-away, so it restarts the 20 seconds.
	/// </summary>
	public IEnumerator CreateRandomBoss()
	{
		CancelInvoke("CancelRandomBoss");
		yield return new WaitForSeconds(2.0f);
		int randomBoss = Random.Range(0, 3);
		mobileBosses[randomBoss].SetActive(true);
		EventRouter.Publish(Globals.eventTypes.SURPRISEBOSSAPPEAR, this);
		Invoke("CancelRandomBoss", 20f);
	}

	void CancelRandomBoss()
	{
		EventRouter.Publish(Globals.eventTypes.SURPRISEBOSSGOAWAY, this);
	}

	/// <summary>
	/// Invoked 0.1 seconds after a windup starts.
	/// </summary>
	void WindupSfx()
	{
		chargeSFXholder.audio.clip = sfxchargeup;
		chargeSFXholder.audio.pitch = 1f;
		chargeSFXholder.audio.Play();
		chargeSFXholder.audio.loop = true;
	}

	void FullCharge(float f)
	{
		chargefullloopSFXholder.audio.pitch = f;
	}

	public void SetCamTransition(float f)
	{
		camTransition = f;
	}

	/// <summary>
	/// A one-hit kill: the world stops, the screen inverts and a one-second shake that ignores time
	/// scale calls OHKOdEnd. A shield absorbs it instead.
	/// </summary>
	void OHKOd()
	{
		if(Globals.timeFrozen)
		{
			return;
		}

		if(flamboProtection > 0)
		{
			attackType = attackTypes.ACCIDENTAL;
			PunchUnbreakable();
			FlamboShieldDamage();
			return;
		}

		iTween.Stop(gameObject);
		animationController.speed = 0.1f;
		state = states.HURT;
		invertPFX.Start();
		ChangePlayerLayer(0);
		CancelInvoke();
		attackCount = 0f;
		animationController.SetLayerWeight(2, 0f);

		grafix.renderer.material.SetFloat("_CrossFadeAmount", 0f);
		
		EventRouter.Publish(Globals.eventTypes.STOPMUSIC, this, 0.01f);
		EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.instantdeath, transform.position, transform));
		EventRouter.Publish(Globals.eventTypes.INSTANTDEATHED, this);
		moveBuffer = 5f;
		Globals.monsterMoveScalar = 0f;
		
		ground.GetComponent<GroundRotate>().StopRotating();
		
		iTween.ShakePosition(camShaker, iTween.Hash(
			"amount", Vector3.one * 0.3f,
			"time", 1f,
			"oncomplete", "OHKOdEnd",
			"oncompletetarget", gameObject,
			"ignoretimescale", true
		));
	}
	
	/// <summary>
	/// Empties every heart, then applies the final hit; TakeDamage ignores HURT, so the state is
	/// moved off HURT first.
	/// </summary>
	void OHKOdEnd()
	{
		animationController.speed = 1f;
		invertPFX.Stop();
		ZeroCamShaker();
		guiJunk.GetComponent<GUIManager>().BustAllHearts();

		state = states.ATTACKING;	//hack to prevent instant death spam
		TakeDamage();
	}

	/// <summary>
	/// A ring expanding to 5 units over the given time hurts the player when within 0.1 of its edge
	/// and not above height 0.2. With timing 1, at 0.5 seconds the edge is at 2.5.
	/// </summary>
	public IEnumerator CheckShockwaveCollision(Vector3 shockwavePos, float timing)
	{
		float timer = 0f;
		while(timer < timing)
		{
			timer += Time.deltaTime;
			if(jumping <= 0.2f)
			{
				float distance = Vector3.Distance(shockwavePos, transform.position);
				float hurtDistance = (timer/timing) * 5f;

				if(distance < hurtDistance + 0.1f && distance > hurtDistance - 0.1f)
				{
					TakeDamage();
				}
			}
			
			yield return null;
		}

		yield return null;
	}

	/// <summary>
	/// A coin burst pushes a pending scene event back to 3 seconds.
	/// </summary>
	void IncreaseEventTriggerCounter(EventRouter.Event evt)
	{
		if(queueEventTrigger > 0f)
		{
			queueEventTrigger = 3f;
		}
	}

}
