using UnityEngine;

public class GenericPulsate : MonoBehaviour {

	public float pulsateTiming;
	public float pulsateScale;

	private Vector3 originalScale;

	// Use this for initialization
	void Awake () {
		originalScale = this.transform.localScale;
	}
	
	/// <summary>
	/// Resetting to the Awake scale first keeps repeated enables from starting the pulse from a
	/// mid-tween size.
	/// </summary>
	void OnEnable () {
		iTween.Stop(gameObject);
		transform.localScale = originalScale;
		// The pulse is relative, so a pulsateScale of 1.2 pulses to 1.2 times the original scale.
		iTween.ScaleTo(gameObject, iTween.Hash(
									"scale", originalScale * pulsateScale,
									"time", pulsateTiming,
									"easetype", iTween.EaseType.easeInOutSine,
									"looptype", iTween.LoopType.pingPong));
	}
}
