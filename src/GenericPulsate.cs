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
		// The target is uniform, so a pulsateScale of 1.2 pulses to 1.2 on every axis whatever the
		// original scale was.
		iTween.ScaleTo(gameObject, iTween.Hash(
									"scale", Vector3.one * pulsateScale,
									"time", pulsateTiming,
									"easetype", iTween.EaseType.easeInOutSine,
									"looptype", iTween.LoopType.pingPong));
	}
}
