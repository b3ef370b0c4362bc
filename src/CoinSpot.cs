/*
 * Two physics ticks after enabling or after a trigger hit re-places it, asks the coin manager to
 * launch a coin at it, then hides itself.
 */
using UnityEngine;

public class CoinSpot : MonoBehaviour 
{
	public GameObject coinManager;
	
	int count;
	bool touchBaddie;
	// Use this for initialization
	void Start () {
		
	}
	
	void FixedUpdate() {
		count++;
		if(count>1) {
			coinManager.GetComponent<CoinManager3D>().CreateCoin(gameObject);
			gameObject.SetActive(false);
		}
	}

	void OnEnable() {
		count = 0;
	}
	
	void OnTriggerEnter(Collider collider) {
		count = 0;
		coinManager.GetComponent<CoinManager3D>().AssignCoinspot(gameObject);
	}
	
}
