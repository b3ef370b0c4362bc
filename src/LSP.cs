/*
 * Helper that hops among five local positions in front of the camera, breaking obstacles it
 * touches and voicing shuffled lines. MoveToNewPosition schedules SetNextValues one second later,
 * which picks a different animation and position and calls MoveToNewPosition again, so the loop
 * keeps itself going. It leaves on timeout through GoAwayAfterAwhile, or on an obstacle hit by
 * flying back. Both paths publish FRIENDATTACKFINISHED through YouCompleteMe, while PLAYERLOST
 * deactivates it without publishing.
 */
using UnityEngine;
using System.Collections.Generic;

public class LSP : MonoBehaviour {

	public GameObject voice;
	public Animator animator;
	public Material face;
	public AudioClip yellClip;
	public AudioClip[] sassClips;

	/// <summary>
	/// Lifetime in seconds: 15 normally and 20 when boosted, set in OnEnable.
	/// </summary>
	private float maxLifetime = 15f;
	private Vector3[] positions;
	private int lastAnimation;
	private int lastPosition;
	private int nextAnimation;
	private int nextPosition;
	private int lastVoice;
	private float activeCounter;
	/// <summary>
	/// Shuffled queue of clip indices, refilled when empty, so each clip plays once per round.
	/// </summary>
	private List< int > voicePool;

	void Awake(){
		EventRouter.Subscribe( Globals.eventTypes.PLAYERLOST, ForceDeactivate );
		positions = new Vector3[ 5 ]{
			new Vector3( -0.210f, -0.170f, 0.560f ),
			new Vector3( 0.179f, -0.280f, 0.477f ),
			new Vector3( 0.420f, 0.128f, 0.960f ),
			new Vector3( -0.490f, -0.148f, 1.090f ),
			new Vector3( 0f, 0.246f, 1.727f )
		};
		voicePool = new List< int >();
	}

	void LateUpdate(){
		// Action and Hit act as one-frame triggers: whatever sets them, they are cleared here
		// afterwards.
		if( animator.GetInteger( "Action" ) > 0 ){
			animator.SetInteger( "Action", 0 );
		}
		if( animator.GetBool( "Hit" ) ){
			animator.SetBool( "Hit", false );
		}
		// Turns to face a point 0.5 units below the camera.
		transform.LookAt( Camera.main.transform.position + Vector3.up * -0.5f );

		activeCounter += Time.deltaTime;
		// On timeout it starts the exit tween, cancels the pending SetNextValues and resets the
		// counter.
		if( activeCounter > maxLifetime ){
			GoAwayAfterAwhile();
			CancelInvoke();
			activeCounter = 0f;
		}
	}

	void OnEnable(){
		transform.localPosition = new Vector3( 0f, -1f, 0f );
		activeCounter = 0f;
		// Random.Range with integers excludes the maximum, so the first animation is 1 to 4 and
		// the first position is only 0 or 1.
		nextAnimation = Random.Range( 1, 5 );
		nextPosition = Random.Range( 0, 2 );
		lastAnimation = nextAnimation; 
		lastPosition = nextPosition;
		lastVoice = -1;
		face.mainTextureOffset = new Vector2( 0f, 0f );
		MoveToNewPosition();
		if( !Globals.boostFriendAttacks ){
			maxLifetime = 15f;
		}
		else{
			maxLifetime = 20f;
		}
	}

	void SetNextValues(){
		// Rerolls until the value differs from the last one. This needs at least two choices (4
		// animations, 5 positions) to end.
		while( nextAnimation == lastAnimation ){
			nextAnimation = Random.Range( 1, 5 );
		}
		while( nextPosition == lastPosition ){
			nextPosition = Random.Range( 0, positions.Length );
		}
		lastAnimation = nextAnimation;
		lastPosition = nextPosition;

		MoveToNewPosition();
	}

	void MoveToNewPosition(){
		animator.SetInteger( "Action", nextAnimation );
		iTween.MoveTo( gameObject, iTween.Hash( "position", positions[ nextPosition ], "time", 0.3f, "easetype", iTween.EaseType.easeOutQuad, "islocal", true ) );
		// A new clip starts only when the previous one has finished, so lines are never cut off.
		if( !voice.audio.isPlaying ){
			if( voicePool.Count == 0 ){
				FillVoicePool();
			}
			voice.audio.clip = sassClips[ voicePool[ 0 ] ];
			voicePool.RemoveAt( 0 );
			voice.audio.Play();
		}
		Invoke( "SetNextValues", 1f );
	}

	void FillVoicePool(){
		for( int i = 0; i < sassClips.Length; i++ ){
			// Inserting each index at a random slot in [0, Count] gives a random order. For
			// example, with three clips: [0], then 1 placed before or after it, then 2 placed in
			// any of three slots.
			voicePool.Insert( Random.Range( 0, voicePool.Count + 1 ), i );
		}
	}
	
	void OnTriggerEnter( Collider collider ){
		// Ignores obstacles during the first second after enabling. A hit cancels the hop loop and
		// flies the helper 5 units back along world z before YouCompleteMe.
		if( collider.CompareTag( "Obstacle" ) && activeCounter > 1f ){
			CancelInvoke();
			animator.SetBool( "Hit", true );
			face.mainTextureOffset = new Vector2( 0.5f, 0f );
			iTween.MoveBy( gameObject, iTween.Hash( "z", -5, "time", 1, "easetype", iTween.EaseType.linear, "oncomplete", "YouCompleteMe", "space", Space.World ) );

			int wreckingBallPriority = collider.transform.parent.GetComponent< Obstacle >().wreckingBallPriority;
			if( wreckingBallPriority == -1 ){
				// An unbreakable obstacle still sends the helper away, but there is no break and
				// no yell.
				return;
			}
			collider.transform.parent.GetComponent< Obstacle >().generateCoins = true;
			collider.transform.parent.GetComponent< Obstacle >().Break();

			voice.audio.clip = yellClip;
			voice.audio.Play();

		}
	}

	void GoAwayAfterAwhile(){
		iTween.MoveTo( gameObject, iTween.Hash( "position", new Vector3( 0f, 1f, 0f ), "time", 1, "easetype", iTween.EaseType.easeInSine, "islocal", true, "oncomplete", "YouCompleteMe" ) );
	}

	void YouCompleteMe(){
		EventRouter.Publish( Globals.eventTypes.FRIENDATTACKFINISHED, this );
		gameObject.SetActive( false );
	}

	/// <summary>
	/// Deactivates directly, without publishing FRIENDATTACKFINISHED.
	/// </summary>
	void ForceDeactivate( EventRouter.Event evt ){
		gameObject.SetActive( false );
	}
}
