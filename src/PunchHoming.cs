using UnityEngine;

public class PunchHoming : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnTriggerEnter (Collider collider) {
		// Chase-root and boss obstacles do not trigger the extended punch. Assumes the obstacle's
		// parent has an Obstacle component.
		if(collider.CompareTag("Obstacle") && !collider.transform.parent.GetComponent<Obstacle>().chaseRoot && !collider.transform.parent.GetComponent<Obstacle>().boss) {
			transform.parent.parent.GetComponent<PlayerMove>().ExtendedPunchCollide();
		}
	}
}
