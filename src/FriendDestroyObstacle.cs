/*
 * Trigger for friend attacks. Obstacles are broken with coins enabled unless their parent's
 * Obstacle has wreckingBallPriority -1, and collectables are passed to the player's collect
 * method.
 */
using UnityEngine;

public class FriendDestroyObstacle : MonoBehaviour {

	public GameObject player;

	void OnTriggerEnter( Collider collider ){
		if( collider.CompareTag( "Obstacle" ) ){
			int wreckingBallPriority = collider.transform.parent.GetComponent< Obstacle >().wreckingBallPriority;
			if( wreckingBallPriority == -1 ){
				return;
			}
			collider.transform.parent.GetComponent< Obstacle >().generateCoins = true;
			collider.transform.parent.GetComponent< Obstacle >().Break();
		}
		else if( collider.CompareTag( "Collectable" ) ){
			player.GetComponent< PlayerMove >().CollectCollectable( collider );
		}
	}
}
