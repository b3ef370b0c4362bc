/*
 * Records its parent and local pose at Awake and restores them, with unit scale, layer 0 and the
 * object disabled, on a RESET event or ManualReset. WeaponGet poses it at its current parent's
 * origin at 0.75 scale on layer 8.
 */
using UnityEngine;

public class Weapon : MonoBehaviour {
	public GameObject grafx;
	public GameObject collider;

	private GameObject originalParent;
	private Vector3 originalPos;
	private Vector3 originalRot;

	void Awake () {
		EventRouter.Subscribe(Globals.eventTypes.RESET, ResetWeapon);
		originalPos = transform.localPosition;
		originalRot = transform.localEulerAngles;
		// Captured before any reparenting, so ResetMe returns the weapon to the parent it started
		// under.
		originalParent = transform.parent.gameObject;
	}

	void Update () {
	
	}

	public void WeaponGet(){
		transform.localEulerAngles = new Vector3(60, 180, -70);
		transform.localPosition = Vector3.zero;
		transform.localScale = Vector3.one*0.75f;
		grafx.layer = 8;
	}

	private void ResetWeapon(EventRouter.Event evt){
		ResetMe();
	}

	public void ManualReset(){
		ResetMe();
	}

	private void ResetMe(){
		transform.parent = originalParent.transform;
		transform.localPosition = originalPos;
		transform.localEulerAngles = originalRot;
		transform.localScale = Vector3.one;
		grafx.layer = 0;
		gameObject.SetActive(false);
	}

	public void ChangeLayer(int newLayer){
		grafx.layer = newLayer;
	}
}
