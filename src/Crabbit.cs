/*
 * Runs a companion creature that follows maja's x position until it is turned buff, then works
 * through a queue of attacks and reverts to its fluffy form. Update drives the state machine, and
 * each attack chains its steps through Invoke delays and iTween oncomplete callbacks named by
 * string, so renaming a callback method silently ends the chain. Every duration is divided by
 * attackScalar, so higher portal difficulty speeds up both the movement and buffAnimator.
 * Interrupting methods stop the running tweens and cancel pending invokes, so a chain that is cut
 * off cannot fire later.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Crabbit : MonoBehaviour {

	public GameObject maja;
	public GameObject fluffyVersion;
	public GameObject buffVersion;
	
	public GameObject transformPoof;
	
	public GameObject slamCollider;
	public GameObject swoopCollider;
	
	public GameObject slamChargeParticles;
	public GameObject slamGroundParticles;
	
	public GameObject shockwave;
	public GameObject shockwaveEffect;
	public GameObject voice;
	
	public GameObject player;
	public GameObject smackParticle;
	
	public GameObject[] groundcues;
	public GameObject[] shockwaveBits;
	
	public Animator fluffyAnimator;
	public Animator buffAnimator;
	
	public AudioClip transformClip;
	public AudioClip swoopClip;
	
	
	/// <summary>
	/// This is the delay before the slam rise, and it is also added to the GroundPound invoke. With
	/// attackScalar 1 the rise runs from 0.5 to 1.0 s and GroundPound fires at 2.0 s, so the
	/// creature hovers at the top for one second.
	/// </summary>
	static float flyUpTiming;
	
	float recoveryTiming = 3f;
	
	float targetZ;
	float targetX;
	
	float swoopOrientation;
	float originalHeight;
	
	float recoveryCounter;
	
	/// <summary>
	/// Holds 1 or 1.25, and durations are divided by it. For example, a 2 s swoop approach takes
	/// 1.6 s at 1.25.
	/// </summary>
	float attackScalar;
	
	int slamPosition;
	int swoopsLeft;
	
	bool floatAround;
	
	public bool chasing{get; set;}
	public bool dumb{get; set;}
	/// <summary>
	/// A FIFO queue of attack codes, where 0 is a ground pound and 1 is a swoop. Update pops from
	/// the front while in BUFFIDLE, and an empty queue triggers the revert.
	/// </summary>
	List<int> attacklist;

	enum states{
		INACTIVE, BUFFIDLE, ATTACK, WEAK, STRUCK
	}
	states state;
	
	// Use this for initialization
	void Awake () {
		flyUpTiming = 0.5f;
		
		originalHeight = transform.position.y;
		
		EventRouter.Subscribe(Globals.eventTypes.FRIENDATTACK, HitByFriend);
		attacklist = new List<int>();
		}
	
	/// <summary>
	/// Stopping tweens and cancelling invokes first keeps callbacks left over from a previous
	/// activation from firing after the reset.
	/// </summary>
	void OnEnable(){
		iTween.Stop(gameObject);
		CancelInvoke();
		DeactivateShockwave();
		state = states.INACTIVE;
		floatAround = true;
		buffVersion.SetActive(false);
		fluffyVersion.SetActive(true);
		slamCollider.SetActive(false);
		swoopCollider.SetActive(false);
		targetZ = 3.5f;
		recoveryCounter = 0f;
		groundcues[0].transform.parent.localPosition = new Vector3(0f, 0.1f, -0.1f);
		chasing = false;
		dumb = false;
		if(Globals.portalDifficulty == 0){
			attackScalar = 1f;
			buffAnimator.speed = 1f;
		}else{
			attackScalar = 1.25f;
			buffAnimator.speed = 1.25f;
		}
	}
	
	// Update is called once per frame
	void Update () {
		// While INACTIVE the horizontal target tracks maja, and MoveUpdate eases toward targetX
		// and targetZ every frame.
		if(state == states.INACTIVE){
			targetX = maja.transform.position.x;
		}
		
		if(floatAround){
			iTween.MoveUpdate(gameObject, iTween.Hash("x", targetX, "z", targetZ, "time", 1));
		}
		
		
		// Each attack sets state to ATTACK, so only one starts at a time. The next is popped only
		// after SetIdle returns the state to BUFFIDLE.
		if(state == states.BUFFIDLE){
			if(attacklist.Count > 0){
				int attack = attacklist[0];
				attacklist.RemoveAt(0);
				
				if(attack == 0){
					PrepGroundPound();
				}else if(attack == 1){		
					PrepSwoop();
				}
			}else{
				if(!chasing){
					TransformToFluffy();
				}else{
					TransformToFluffyWithoutWeakening();
				}
			}
		}else if(state == states.WEAK){
			// The creature stays WEAK for just over recoveryTiming (3 s) of frame time, then
			// releases maja's call and resumes following.
			recoveryCounter += Time.deltaTime;
			if(recoveryCounter > recoveryTiming){
				recoveryCounter = 0;
				maja.GetComponent<Maja>().StopCallingCrabbit();
				state = states.INACTIVE;
			}
			
		}
	}

	//******TRANSFORM
	public void TransformToBuff(){
		swoopCollider.SetActive(false);
		slamCollider.SetActive(false);
		floatAround = false;
	
		// The creature moves to the arena centre over 0.75 s, and the model swap comes at 1 s
		// through TransformToBuff2.
		iTween.MoveTo(gameObject, iTween.Hash("x", 0, "y", 0.8f, "z", 1.5f, "easetype", iTween.EaseType.easeInOutSine, "time", 0.75f));
		targetZ = 1.5f;

		Invoke("TransformToBuff2", 1f);
		attacklist.Clear();
		if(!chasing){
			attacklist.Add(0);
			// Random.Range(0, 2) returns index 0 or 1, so the queue ends up as either [1, 0] or
			// [0, 1]. When chasing, the queue holds only the pound, and dumb overrides both cases
			// with a single swoop.
			attacklist.Insert(Random.Range(0, 2), 1);
		}else{
			attacklist.Add(0);
		}	
		if(dumb){
			attacklist.Clear();
			attacklist.Add(1);
		}
		
		voice.audio.clip = transformClip;
		voice.audio.Play();
	
	}
	
	void TransformToBuff2(){
	
		// Toggling the object off and on restarts its effect from the beginning.
		transformPoof.SetActive(false);
		transformPoof.SetActive(true);
		transformPoof.particleSystem.Play();

		fluffyVersion.SetActive(false);
		buffVersion.SetActive(true);
		
		state = states.BUFFIDLE;
		// Targeting the current x keeps floatAround from pulling the creature sideways when it
		// resumes.
		targetX = transform.position.x;
		floatAround = true;
		buffVersion.transform.localEulerAngles = Vector3.zero;
		
		EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.crabbitTransformStrong));
	}

	//******SLAM
	void PrepGroundPound(){
		
		state = states.ATTACK;
		floatAround = false;
		
		// The charge plays, and PrepGroundPound2 follows after 1/attackScalar seconds.
		StartCoroutine(PlayOneShotInt(buffAnimator, "Attack", 1));
		
		slamChargeParticles.SetActive(false);
		slamChargeParticles.SetActive(true);
		slamChargeParticles.particleSystem.Play();
		
		Invoke("PrepGroundPound2", 1f/attackScalar);
		
		EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.crabbitChargeUp));
	}
	
	/// <summary>
	/// Holds the parameter for a single frame and then resets it to 0, acting as a trigger pulse.
	/// Restore steps send -1.
	/// </summary>
	IEnumerator PlayOneShotInt(Animator animator, string paramName, int value){
		animator.SetInteger(paramName, value);
		yield return null;
		animator.SetInteger(paramName, 0);
	}

	IEnumerator PlayOneShotBool(Animator animator, string paramName){
		animator.SetBool(paramName, true);
		yield return null;
		animator.SetBool(paramName, false);
	}
	
	void PrepGroundPound2(){
		StartCoroutine(PlayOneShotInt(buffAnimator, "Attack", 1));
		
		slamChargeParticles.particleSystem.Stop();
		float time = 0.5f / attackScalar;
		// The rise covers 3 units over 0.5/attackScalar seconds, starting after flyUpTiming.
		iTween.MoveBy(gameObject, iTween.Hash("y", 3, "easetype", iTween.EaseType.easeInExpo, "time", 0.5f/attackScalar, "delay", flyUpTiming));
		
		slamPosition = 1;
		EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.crabbitSwoop, transform.position, transform));
		
		voice.audio.clip = swoopClip;
		voice.audio.Play();
		
		Invoke("GroundPound", 1.5f/attackScalar+flyUpTiming);
	}
	
	void GroundPound(){
		slamCollider.SetActive(true);
		StartCoroutine(PlayOneShotInt(buffAnimator, "Attack", 1));
		
		// The drop to y 0.1 is linear, and GroundPound2 runs on landing.
		iTween.MoveTo(gameObject, iTween.Hash("y", 0.1f, "time", 0.5f/attackScalar, "easetype", iTween.EaseType.linear, "oncomplete", "GroundPound2"));
	}
	
	void GroundPound2(){
		slamGroundParticles.transform.position = transform.position;
		
		slamGroundParticles.SetActive(false);
		slamGroundParticles.SetActive(true);
		
		slamGroundParticles.particleSystem.Play();
		shockwave.SetActive(true);
		
		// The texture scroll and the player's shockwave check share this duration, for example 1.6
		// s at attackScalar 1.25. The creature starts returning after 0.5/attackScalar seconds
		// while the wave is still running.
		float animationTime = 2 / attackScalar;
		
		iTween.ValueTo(gameObject, iTween.Hash("from", 0f, "to", 1f, "easetype", iTween.EaseType.linear, "time", animationTime, "onupdate", "UpdateShockwaveOffset", "oncomplete", "DeactivateShockwave"));
		Invoke("RestoreFromPound", 0.5f/attackScalar);
		
		StartCoroutine(player.GetComponent<PlayerMove>().CheckShockwaveCollision(shockwave.transform.position, animationTime));
	
	
		EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.crabbitSlam));
	}
	
	void RestoreFromPound(){
		slamCollider.SetActive(false);
		
		// SetIdle on completion puts the state back to BUFFIDLE so the queue continues.
		iTween.MoveTo(gameObject, iTween.Hash("x", 0, "y", 0.8f, "z", 1.5f, "easetype", iTween.EaseType.easeInOutSine, "time", 0.75f/attackScalar, "oncomplete", "SetIdle"));
		StartCoroutine(PlayOneShotInt(buffAnimator, "Attack", -1));
	}
	
	void SetIdle(){
		state = states.BUFFIDLE;
	}
	
	void DeactivateShockwave(){
		// Expects at least two entries in shockwaveBits. The texture offset is reset so the next
		// wave starts from 0.
		iTween.Stop(shockwaveBits[0]);
		iTween.Stop(shockwaveBits[1]);
		shockwaveEffect.transform.renderer.material.mainTextureOffset = new Vector2(0, 0);
		shockwave.SetActive(false);
	}
	
	//******SWOOP
	void PrepSwoop(){
	
		state = states.ATTACK;
		floatAround = false;
		
		if(Globals.portalDifficulty == 0){
			swoopsLeft = 1;
		}else{
			// The integer Range excludes its upper bound, so harder difficulty gives 1 to 3
			// swoops.
			swoopsLeft = Random.Range(1, 4);
		}
		
		if(Random.Range(0, 2) == 0){
			swoopOrientation = -1f;
		}else{
			swoopOrientation = 1f;
		}

		
		// The lean ramps from 0 to ±1 while the creature flies to x = ±1, and Swoop fires when the
		// move completes.
		iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", swoopOrientation, "time", 1/attackScalar, "onupdate", "SetLean", "easetype", iTween.EaseType.easeInSine));
		iTween.MoveTo(gameObject, iTween.Hash("x", swoopOrientation*1f, "y", 1.25f, "z", 2,  "time", 2/attackScalar, "easetype", iTween.EaseType.easeInOutSine, "oncomplete", "Swoop"));
		iTween.RotateTo(buffVersion, iTween.Hash("y", swoopOrientation*90, "time", 2/attackScalar));
	}
	
	void SetLean(float f){
		buffAnimator.SetFloat("Lean", f);
	}
	
	void Swoop(){
		swoopCollider.SetActive(true);
		StartCoroutine(PlayOneShotInt(buffAnimator, "Attack", 2));
		
		
		// Intermediate swoops stop at -1.5 times the orientation so the turn back stays close,
		// while the last one runs out to -4. For example, with orientation 1 and two swoops the
		// first path goes from 1.3 to -1.5, the orientation flips, the creature moves to -1.3, and
		// the final path runs to 4.
		float destX = -4;
		if(swoopsLeft > 1){
			destX = -1.5f;
		}
		
		Vector3[] path = new Vector3[]{new Vector3(swoopOrientation * 1.3f, 0.5f, 0.1f), new Vector3(swoopOrientation * destX, 0.5f, 0.1f)};
	
		iTween.MoveTo(gameObject, iTween.Hash("path", path, "easetype", iTween.EaseType.linear, "time", 1.5f/attackScalar, "oncomplete", "PostSwoop"));
	
		EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.crabbitSwoop, transform.position, transform));
		
		voice.audio.clip = swoopClip;
		voice.audio.Play();
	}
	
	void PostSwoop(){
		swoopsLeft -= 1;
		
		// After the last swoop the creature restores. Otherwise it flips side, faces the other way
		// and sets up the next Swoop.
		if(swoopsLeft == 0){
			RestoreFromSwoop();
		}else{
			swoopOrientation *= -1;
			StartCoroutine(PlayOneShotInt(buffAnimator, "Attack", -1));
			
			iTween.RotateTo(buffVersion, iTween.Hash("y", swoopOrientation*90, "time", 1/attackScalar));
			iTween.MoveTo(gameObject, iTween.Hash("x", swoopOrientation * 1.3f, "y", 1.25f, "z", 0.1f, "time", 1/attackScalar, "easetype", iTween.EaseType.easeInOutSine, "oncomplete", "Swoop"));
		}
	}
	
	void RestoreFromSwoop(){
		swoopCollider.SetActive(false);
		iTween.MoveTo(gameObject, iTween.Hash("x", 0, "y", 0.8f, "z", 1.5f, "easetype", iTween.EaseType.easeInOutSine, "time", 0.75f/attackScalar));
		transform.localEulerAngles = new Vector3(0, 180, 0);
		float leanAmount = buffAnimator.GetFloat("Lean");
		// The lean eases back from its current value, and SetIdle on completion resumes the attack
		// queue.
		iTween.ValueTo(gameObject, iTween.Hash("from", leanAmount, "to", 0, "time", 1/attackScalar, "onupdate", "SetLean", "easetype", iTween.EaseType.easeInSine, "oncomplete", "SetIdle"));
		StartCoroutine(PlayOneShotInt(buffAnimator, "Attack", -1));
		
		buffVersion.transform.localEulerAngles = Vector3.zero;
	}

	//********TRANSFORM BACK	
	void TransformToFluffy(){
		transformPoof.SetActive(false);
		transformPoof.SetActive(true);
		transformPoof.particleSystem.Play();
		
		fluffyVersion.SetActive(true);
		buffVersion.SetActive(false);
		
		targetX = transform.position.x;
		targetZ = 1;
		state = states.WEAK;
		recoveryCounter = 0f;
		
		iTween.MoveTo(gameObject, iTween.Hash("x", 0, "y", 0.5f, "z", 0.75f, "easetype", iTween.EaseType.easeInOutSine, "time", 0.75f));
	
		EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.crabbitTransformWeak));
	}
	
		
	/// <summary>
	/// Leaves the state and position alone and only swaps the model and releases maja's call.
	/// </summary>
	void TransformToFluffyWithoutWeakening(){
		transformPoof.SetActive(false);
		transformPoof.SetActive(true);
		transformPoof.particleSystem.Play();
		
		fluffyVersion.SetActive(true);
		buffVersion.SetActive(false);
		
		targetX = transform.position.x;
		
		maja.GetComponent<Maja>().StopCallingCrabbit();
	}

	//********HIT BY PLAYER
		public void PunchedByPlayer(){
		floatAround = false;
		
		// The path arcs through a random x in [-1.3, 1.3] at z 2, then to maja's position captured
		// at the moment of the punch. While STRUCK, Update does nothing.
		Vector3[] path = new Vector3[]{new Vector3(Random.Range(-1.3f, 1.3f), 0.5f, 2f), maja.transform.position};
		StartCoroutine(PlayOneShotBool(fluffyAnimator,"Hit"));
		iTween.MoveTo(gameObject, iTween.Hash("path", path, "time", 0.5f, "easetype", iTween.EaseType.linear, "oncomplete", "SmackMaja"));
		
		state = states.STRUCK;
	}
	
	void SmackMaja(){
		maja.GetComponent<Maja>().Struck();
		
		StartCoroutine(PlayOneShotBool(fluffyAnimator,"Restore"));
		
		FlyOff();
		
		smackParticle.transform.position = transform.position;
		smackParticle.SetActive(false);
		smackParticle.SetActive(true);
		// Simulate(0) rewinds the particles so that Play starts the burst over from the beginning.
		smackParticle.particleSystem.Simulate(0);
		smackParticle.particleSystem.Play();
		
		EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.punchCreature2));	
	}
	
	public void RestoreFollow(){
		floatAround = true;
		targetZ = 3.5f;
		// Returns to the height recorded in Awake and to the follow depth 3.5, then resumes
		// tracking maja.
		iTween.MoveTo(gameObject, iTween.Hash("x", 0, "y", originalHeight, "z", 3.5f, "easetype", iTween.EaseType.easeOutSine));
		state = states.INACTIVE;
	}
	
	public void EarlyTransform(){
		// Clears every pending step and undoes swoop rotations before dropping into the weak
		// state.
		iTween.Stop(gameObject);
		CancelInvoke();
		transform.localEulerAngles = new Vector3(0, 180, 0);
		buffVersion.transform.localEulerAngles = Vector3.zero;
		swoopCollider.SetActive(false);
		TransformToFluffy();
	}
	
	void FlyOff(){
		// No time is passed, so iTween's default duration applies.
		iTween.MoveTo(gameObject, iTween.Hash("x", 3, "y", 5, "z", 3.5f, "easetype", iTween.EaseType.linear));
		state = states.STRUCK;
	}
	
	//******HIT BY FRIEND
	void HitByFriend(EventRouter.Event evt){
		CancelInvoke();
		iTween.Stop(gameObject);
		floatAround = false;
		// When buff, the creature reverts and its attack effects are cleared. FlyOff then
		// overrides the WEAK state that TransformToFluffy set with STRUCK.
		if(buffVersion.activeSelf){
			TransformToFluffy();
			slamChargeParticles.particleSystem.Stop();
			transform.localEulerAngles = new Vector3(0, 180, 0);
			buffVersion.transform.localEulerAngles = Vector3.zero;
			DeactivateShockwave();
		}
		FlyOff();
	}
	
	void UpdateShockwaveOffset(float f){
		
		shockwaveEffect.transform.renderer.material.mainTextureOffset = new Vector2(f, 0);
	}
	
	public void CancelTransformAttack(){
		// Does nothing if the creature is already fluffy. Unlike TransformToFluffy it leaves the
		// state unchanged rather than entering WEAK.
		if(fluffyVersion.activeSelf){
			return;
		}
		transformPoof.SetActive(false);
		transformPoof.SetActive(true);
		transformPoof.particleSystem.Play();
		
		fluffyVersion.SetActive(true);
		buffVersion.SetActive(false);
		
		targetX = transform.position.x;
		
		maja.GetComponent<Maja>().StopCallingCrabbit();
		
		iTween.Stop(gameObject);
		CancelInvoke();
		DeactivateShockwave();
	}
	
}
