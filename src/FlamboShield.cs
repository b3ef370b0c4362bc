/*
 * A spinning shield that pulses while enabled and is removed by one hit: Weaken counts strength
 * down from 1, and Disable stops the pulse and sets a flag so LateUpdate shrinks it away.
 */
using UnityEngine;

public class FlamboShield : MonoBehaviour {
	
	private float blinkCount;
	private int strength;
	private bool disappear;
	
	private Vector3 originalScale;
	
	void Awake () {
		originalScale = transform.localScale;
	}
	
	void OnEnable () {
		strength = 1;
		renderer.enabled = true;
		transform.localScale = originalScale;
		iTween.ScaleBy(gameObject, iTween.Hash("amount", Vector3.one * 1.25f, "time", 0.5f, "easetype", iTween.EaseType.easeInOutSine, "looptype", iTween.LoopType.pingPong));
	}
	
	void LateUpdate () {
		transform.Rotate(0, Time.deltaTime * 600, 0);
		
		if(disappear) {
			disappear = false;
			iTween.ScaleTo(gameObject, iTween.Hash("scale", Vector3.zero, "time", 2, "easetype", iTween.EaseType.easeOutExpo));
			// Deactivation waits the same 2 s as the shrink tween.
			Invoke("SetInactive", 2);
		}
	}
	
	public void Weaken () {
		strength--;
		if(strength <= 0) {
			Disable();
		}
	}
	
	public void Disable () {
		iTween.Stop(gameObject);
		disappear = true;
	}
	
	void SetInactive () {
		gameObject.SetActive(false);
	}
}
