/*
 * Shows the model chosen by Globals.collectType, raised on enable by 0.5 or, half the time, 1.25
 * units. It spins and is pulled toward the player when close. Turning off also turns off any
 * attached Shadow.
 */
using UnityEngine;

public class Collectable : MonoBehaviour 
{
	public GameObject[] collectables;
	public GameObject player;

	int treasureSuckChecker;

	

	float rotAmount = 100; // in degrees
	bool treasureSuck;
	
	void OnEnable() {
		for (int i = 0; i < collectables.Length; i++) {
			if(i==Globals.collectType) {
				collectables[i].SetActive(true);
			}
			else {
				collectables[i].SetActive(false);
			}
		}
		
		
		transform.Translate(0,0.5f,0);
		if(Random.Range(0,2)==0)
			transform.Translate(0,0.75f,0);

		treasureSuck = false;
	}
	

	
	void LateUpdate() {
		// Spin follows Globals.monsterMoveScalar: 100 degrees per second at a scalar of 1.
		transform.Rotate(0,rotAmount*Time.deltaTime*Globals.monsterMoveScalar,0);

		if(Globals.suckCollectables) {
			treasureSuckChecker ++;
			if(treasureSuckChecker>5) 
				CheckTreasureSuck();
		}
		
		if(treasureSuck) {

			// Time to reach the player shrinks with z: z 3 gives 2 seconds.
			float targetTime = ((transform.position.z*0.5f)+0.5f);
			iTween.MoveUpdate(gameObject,iTween.Hash("position",player.transform.position+(Vector3.up*0.5f),"time",targetTime));
		}
	}

	void CheckTreasureSuck() {
		if(transform.position.z <7.5f) {
			if(transform.position.z >-1f ) {
				float distToPlayer = player.transform.position.x-transform.position.x;
				if(distToPlayer < 0.8f && distToPlayer > -0.8f) {
					treasureSuck = true;
				}
				else {
					treasureSuck = false;
				}
			}
			else {
				treasureSuck = false;
			}
		}
		else {
			treasureSuck = false;
		}
	}
	
	void OnDisable() {
		if(GetComponent<Shadow>())
			GetComponent<Shadow>().DisableShadow();
	}
}
