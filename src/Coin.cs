/*
 * Spins about local z by a per-instance random step within ±20 degrees each physics tick, and
 * hides itself on RESET.
 */
using UnityEngine;

public class Coin : MonoBehaviour 
{
	float rotationAmount;
	
	void Awake() {
		
		EventRouter.Subscribe(Globals.eventTypes.RESET, GameWasReset);
	}


	void Start() {
		rotationAmount = Random.Range(-20f,20f);
	}



	void FixedUpdate() {
		transform.Rotate(0,0,rotationAmount);
	}

	void Deactivate() {
		gameObject.SetActive(false);
	}

	void GameWasReset (EventRouter.Event evt) {
		Deactivate();
	}

}
