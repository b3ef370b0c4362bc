/*
 * Scripted hammer attack. OnEnable places the object, puts the player in a cinematic state and
 * sets the camera. The first LateUpdate schedules HammerSmash one second later, which starts the
 * swing and camera turn and schedules BigHit at 0.15 s and GoAway at 0.5 s. BigHit publishes
 * damage and replays the smack particle. GoAway tweens the object off and restores the player, and
 * YouCompleteMe publishes FRIENDATTACKFINISHED and deactivates the object.
 */
using UnityEngine;

public class HammerJake : MonoBehaviour {

	public GameObject grafx;
	public GameObject player;
	public GameObject smackParticle;

	private Animator jakeAnimator;
	/// <summary>
	/// One-shot flag, so HammerSmash is scheduled only once per enable.
	/// </summary>
	private bool animate;

	void Awake(){
		jakeAnimator = grafx.GetComponent< Animator >();
	}

	void OnEnable(){
		transform.localPosition = new Vector3( -1f, 0f, 1.5f );
		// Stops tweens left from a previous run, so they cannot move the object away from the
		// reset position.
		iTween.Stop( gameObject );
		animate = true;
		player.GetComponent< PlayerMove >().SetCinematicState( true );
		Camera.main.gameObject.transform.localPosition = new Vector3( -0.8f, 0.75f, 0.9f );
		Camera.main.gameObject.transform.localEulerAngles = new Vector3( 25f, 320f, 0f );

		EventRouter.Publish( Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent( SFXManager.SFX.jakeStretch2, transform.position, null ) );
		EventRouter.Publish( Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent( SFXManager.SFX.jakeYeahDude, transform.position, null ) );
	}

	void LateUpdate(){
		if( animate ){
			animate = false;
			Invoke( "HammerSmash", 1f );
		}
	}

	void HammerSmash(){
		jakeAnimator.SetBool( "Smashing", true );
		// The move lasts 0.3 s, so BigHit at 0.15 s lands halfway through the swing.
		iTween.MoveTo( gameObject, iTween.Hash( "x", 1, "easetype", iTween.EaseType.easeInQuad, "time", 0.3f ) );
		Invoke( "BigHit", 0.15f );
		Invoke( "GoAway", 0.5f );

		Camera.main.gameObject.transform.localPosition = new Vector3( 1.5f, 0.75f, 0.6f );
		Camera.main.gameObject.transform.localEulerAngles = new Vector3( 20f, 290f, 350f );
		// The camera starts at yaw 290 and turns to 330 over the same 0.3 s as the swing.
		iTween.RotateTo( Camera.main.gameObject, iTween.Hash( "y", 330, "time", 0.3f, "easetype", iTween.EaseType.easeInQuad ) );
		EventRouter.Publish( Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent( SFXManager.SFX.camWoosh, transform.position, null ) );
	}

	void BigHit(){
		if( !Globals.boostFriendAttacks ){
			// Damage is 3 normally and 5 when friend attacks are boosted.
			EventRouter.Publish( Globals.eventTypes.FRIENDATTACK, this, 3 );
		}
		else{
			EventRouter.Publish( Globals.eventTypes.FRIENDATTACK, this, 5 );
		}

		EventRouter.Publish( Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent( SFXManager.SFX.chargePunchContact, transform.position, null ) );
		smackParticle.transform.position = new Vector3( 0f, 0.5f, 1.5f );
		// Turning the particle object off and on restarts it even if it is still active from the
		// last hit.
		smackParticle.SetActive( false );
		smackParticle.SetActive( true );
		smackParticle.particleSystem.Play();
	}

	void GoAway(){
		iTween.MoveTo( gameObject, iTween.Hash( "x", 1.5f, "y", 1.5f, "z", -2, "easetype", iTween.EaseType.easeInSine, "time", 0.5f, "oncomplete", "YouCompleteMe" ) );
		// The camera transition and SetBlinky are both given 2 seconds.
		player.GetComponent< PlayerMove >().UnsetCinematicState();
		player.GetComponent< PlayerMove >().SetCamTransition( 2f );
		player.GetComponent< PlayerMove >().SetBlinky( 2f );
	}

	void YouCompleteMe(){
		EventRouter.Publish( Globals.eventTypes.FRIENDATTACKFINISHED, this );
		gameObject.SetActive( false );
	}
}
