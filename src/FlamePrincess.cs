/*
 * Runs a scripted fire attack from start to finish. On enable, a coroutine stops tweens, waits one
 * frame, then detaches and places the object and the main camera and puts the player into a
 * cinematic state. The next LateUpdate starts an entry tween, and when that tween completes iTween
 * calls StartBlasting, which sets the shot count and schedules damage and camera calls. LateUpdate
 * then fires one pooled projectile per interval until the count reaches zero. GoAway then tweens
 * the object off relative to the camera and restores the player, and YouCompleteMe publishes
 * FRIENDATTACKFINISHED and deactivates the object.
 */
using UnityEngine;
using System.Collections;

public class FlamePrincess : MonoBehaviour {

	public GameObject chargeParticles;
	public GameObject player;
	public GameObject grafx;
	/// <summary>
	/// Projectile pool used round-robin by FireFire: blastIndex walks the array and wraps to 0
	/// after the last element.
	/// </summary>
	public GameObject[] fireProjectiles;

	private float blastCounter;
	/// <summary>
	/// Seconds between shots. A shot fires on the first frame where the accumulated time exceeds
	/// this, so 5 shots take just over 2 seconds.
	/// </summary>
	private float blastCounterThreshold = 0.4f;
	/// <summary>
	/// Shots still to fire. A nonzero value is what makes LateUpdate fire; it is set by
	/// StartBlasting.
	/// </summary>
	private int blastCount;
	private int blastIndex;
	/// <summary>
	/// One-shot flag set by Prep, so the entry tween is started only once per enable.
	/// </summary>
	private bool animate;

	void Awake(){
	}

	void OnEnable(){
		StartCoroutine( Prep() );
	}

	IEnumerator Prep(){
		iTween.Stop( gameObject );
		yield return null;

		transform.parent = null;
		transform.localPosition = new Vector3( 1f, 1f, -2f );
		transform.localEulerAngles = Vector3.zero;
		iTween.Stop( gameObject );
		animate = true;
		
		chargeParticles.particleSystem.Clear();
		EventRouter.Publish( Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent( SFXManager.SFX.fpblast, transform.position, transform ) );
		player.GetComponent< PlayerMove >().SetCinematicState( true );
		Camera.main.gameObject.transform.localPosition = new Vector3( 1f, 0.5f, 2f );
		Camera.main.gameObject.transform.localEulerAngles = new Vector3( 0f, 180f, 0f );
	}

	void LateUpdate(){
		if( animate ){
			animate = false;
			// iTween calls StartBlasting on this object when the 1-second move ends; firing does
			// not begin before then.
			iTween.MoveTo( gameObject, iTween.Hash( "x", 1f, "z", 0.75f, "y", 0.6f, "easetype", iTween.EaseType.easeInOutQuart, "time", 1, "oncomplete", "StartBlasting" ) );
		}

		if( blastCount > 0 ){
			blastCounter += Time.deltaTime;
			if( blastCounter > blastCounterThreshold ){
				// The counter is reset to zero instead of having the threshold subtracted, so any
				// time beyond 0.4 s is dropped rather than carried into the next shot.
				blastCounter = 0f;
				blastCount--;
				FireFire();
				if( blastCount == 0 ){
					// Runs after the last shot is fired: the exit starts 0.5 s later.
					Invoke( "GoAway", 0.5f );
				}
			}
		}
	}

	void StartBlasting(){
		blastCount = 5;
		if( Globals.boostFriendAttacks ){
			// When boosted, the attack fires 8 shots instead of 5 and publishes a second damage
			// event at 1.5 s, so two FRIENDATTACK events of 3 go out instead of one.
			blastCount = 8;
			Invoke( "DealBossDamage", 1.5f );
		}
		chargeParticles.particleSystem.Play();
		Invoke( "DealBossDamage", 0.75f );
		Invoke( "BackCam", 0.5f );
	}

	void BackCam(){
		Camera.main.gameObject.transform.localPosition = new Vector3( 1.6f, 1f, 0.7f );
		Camera.main.gameObject.transform.localEulerAngles = new Vector3( 20f, 340f, 0f );
	}

	void DealBossDamage(){
		EventRouter.Publish( Globals.eventTypes.FRIENDATTACK, this, 3 );
	}

	void FireFire(){
		GameObject fire = fireProjectiles[ blastIndex ];
		fire.transform.position = transform.position + Vector3.forward;
		// Turning the projectile off and back on re-runs its OnEnable, which resets it even if it
		// was still active from an earlier shot.
		fire.SetActive (false);
		fire.SetActive (true);
		// Two-point flight path: the first point has a random x in [-1.5, 1.5] at y 1, z 2, and
		// the second has another random x at y -1.5, z 7.5. iTween calls Explode on the projectile
		// when the 0.75 s flight ends.
		Vector3[] newPath = new Vector3[2] { new Vector3( Random.Range( -1.5f, 1.5f ), 1f, 2f ), new Vector3( Random.Range( -1.5f, 1.5f ), -1.5f, 7.5f ) };

		iTween.MoveTo( fire, iTween.Hash( "path", newPath, "time", 0.75f, "easetype", iTween.EaseType.linear, "oncomplete", "Explode" ) );

		blastIndex++;
		if( blastIndex > fireProjectiles.Length - 1 ){
			blastIndex = 0;
		}
		
		EventRouter.Publish( Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent( SFXManager.SFX.fireball, fire.transform.position, fire.transform ) );
	}

	void GoAway(){
		// Parenting to the camera makes the "islocal" exit move below go to x -1.5 relative to the
		// camera.
		transform.parent = Camera.main.transform;
		iTween.RotateBy( gameObject, iTween.Hash( "z", 0.25f, "easetype", iTween.EaseType.easeInSine, "time", 1 ) );
		iTween.MoveTo( gameObject, iTween.Hash( "x", -1.5f, "easetype", iTween.EaseType.easeInSine, "delay", 0.5f, "time", 0.5f, "oncomplete", "YouCompleteMe", "islocal", true ) );
		grafx.GetComponent< Animator >().SetInteger( "Unattack", 1 );
		chargeParticles.particleSystem.Stop();
		player.GetComponent< PlayerMove >().UnsetCinematicState();
		player.GetComponent< PlayerMove >().SetCamTransition( 2f );
		player.GetComponent< PlayerMove >().SetBlinky( 2f );
	}

	void YouCompleteMe(){
		EventRouter.Publish( Globals.eventTypes.FRIENDATTACKFINISHED, this );
		gameObject.SetActive( false );
	}
}
