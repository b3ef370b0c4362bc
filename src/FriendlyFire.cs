/*
 * Fire projectile. OnEnable resets its particles and visuals, trigger contact breaks obstacles,
 * and Explode (an iTween completion callback from FlamePrincess) swaps the stream for an explosion
 * and deactivates the projectile 0.5 s later.
 */
using UnityEngine;

public class FriendlyFire : MonoBehaviour {

	public GameObject explosionParticle;
	public GameObject grafx;
	public GameObject streamingParticle;

	/// <summary>
	/// Limits each flight to breaking one chase enemy. Obstacles that are not chase enemies are not
	/// limited.
	/// </summary>
	private bool brokeChaseEnemy;
	
	void OnEnable(){
		explosionParticle.particleSystem.Stop();
		// Simulating 1 s before Play makes the stream appear already running.
		streamingParticle.particleSystem.Simulate( 1f );
		streamingParticle.particleSystem.Play();
		grafx.SetActive( true );
		// Cancels a DeactivateMe still pending from an earlier flight, which would otherwise
		// switch the reused projectile off mid-flight.
		CancelInvoke();
		brokeChaseEnemy = false;
	}

	void Update(){
	}

	void Explode(){
		streamingParticle.particleSystem.Stop();
		explosionParticle.particleSystem.Play();
		grafx.SetActive( false );
		EventRouter.Publish( Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent( SFXManager.SFX.particlePoof, transform.position, null ) );
		Invoke( "DeactivateMe", 0.5f );
	}

	void OnTriggerEnter( Collider collider ){
		if( collider.CompareTag( "Obstacle" ) ){
			bool isAChaseEnemy = false;
			if( collider.transform.parent.GetComponent< Obstacle >().chaseRoot ){
				isAChaseEnemy = true;
			}
			if( isAChaseEnemy ){
				if( brokeChaseEnemy ){
					return;
				}
				brokeChaseEnemy = true;
			}

			int wreckingBallPriority = collider.transform.parent.GetComponent< Obstacle >().wreckingBallPriority;
			// A value of -1 leaves the obstacle intact. The chase-enemy flag is already set at
			// this point, so an unbreakable chase enemy still uses up the one allowed chase break.
			if( wreckingBallPriority == -1 ){
				return;
			}
			collider.transform.parent.GetComponent< Obstacle >().generateCoins = true;
			collider.transform.parent.GetComponent< Obstacle >().Break();
		}

	}

	void DeactivateMe(){
		gameObject.SetActive( false );
	}
}
