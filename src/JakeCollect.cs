/*
 * Pickup that appears at three times its scale. Once it passes z < 8, ShrinkDown plays a timed
 * squash-and-stretch sequence that ends at unit scale. Collected unparents and hides it once per
 * enable, and freezing time stops the sequence.
 */
using UnityEngine;
using System.Collections;

public class JakeCollect : MonoBehaviour {

	public GameObject guiJunk;
	public GameObject hintArrow;
	public Animator animator;

	/// <summary>
	/// Guards Collected so repeated calls do nothing until OnEnable clears the flag.
	/// </summary>
	private bool collected;
	/// <summary>
	/// Ensures ShrinkDown starts at most once per enable.
	/// </summary>
	private bool shrunk;

	void OnEnable(){
		iTween.Stop( gameObject );
		// Clears tweens and coroutines left from a previous activation of this reused object.
		StopAllCoroutines();
		collected = false;
		shrunk = false;
		transform.localScale = Vector3.one * 3f;
	}

	void Start(){
		// Start runs only once per object, so the ping-pong bob of the arrow is set up a single
		// time and keeps looping.
		iTween.MoveBy( hintArrow, iTween.Hash( "y", 0.2f, "time", 0.3f, "easetype", iTween.EaseType.easeInOutSine, "looptype", iTween.LoopType.pingPong ) );
	}

	void Update(){
		if( transform.position.z < 8f && !shrunk ){
			shrunk = true;
			StartCoroutine( ShrinkDown() );
		}
		// While time is frozen, every frame stops the coroutine and marks it as shrunk so it
		// cannot restart. Tweens already started by iTween are not stopped here.
		if( Globals.timeFrozen ){
			StopAllCoroutines();
			shrunk = true;
		}
	}

	public void Collected(){
		if( !collected ){
			collected = true;
			// Detaches from the parent before hiding.
			transform.parent = null;
			gameObject.SetActive( false );
		}
	}

	IEnumerator ShrinkDown(){
		animator.SetBool( "StopWaving", true );

		EventRouter.Publish( Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent( SFXManager.SFX.jakeStretchShrink, transform.position, transform ) );

		// Each wait matches the length of its tween, so the next step starts as the previous one
		// ends: stretch 0.15 s, squash and hop 0.5 s, drop 0.5 s, stomp 0.15 s, settle 0.15 s.
		iTween.ScaleTo( gameObject, iTween.Hash( "y", 4f, "x", 2f, "z", 2f, "time", 0.15f, "easetype", iTween.EaseType.easeOutSine ) );
		yield return new WaitForSeconds( 0.15f );

		iTween.ScaleTo( gameObject, iTween.Hash( "y", 0.5f, "x", 2f, "z", 2f, "easetype", iTween.EaseType.easeOutQuart, "time", 0.5f ) );
		iTween.MoveBy( gameObject, iTween.Hash( "y", 0.75f, "time", 0.5f ) );
		yield return new WaitForSeconds( 0.5f );

		iTween.ScaleTo( gameObject, iTween.Hash( "scale", Vector3.one, "easetype", iTween.EaseType.easeOutQuart, "time", 0.15f ) );
		// The down move cancels the 0.75 rise above, so the net height is unchanged.
		iTween.MoveBy( gameObject, iTween.Hash( "y", -0.75f, "time", 0.5f, "easetype", iTween.EaseType.easeInQuart ) );
		yield return new WaitForSeconds( 0.5f );
		
		EventRouter.Publish( Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent( SFXManager.SFX.stemp, transform.position, transform ) );
		iTween.ScaleTo( gameObject, iTween.Hash( "y", 0.75f, "x", 1.25f, "z", 1.25f, "time", 0.15f, "easetype", iTween.EaseType.linear ) );
		yield return new WaitForSeconds( 0.15f );
		
		iTween.ScaleTo( gameObject, iTween.Hash( "scale", Vector3.one, "easetype", iTween.EaseType.easeOutBack, "time", 0.15f ) );
	}
}
