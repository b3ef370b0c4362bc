/*
 * Flashes the material by tweening a shader cross-fade value from 1 to 0 over half a second, once
 * every second while enabled.
 */
using UnityEngine;

public class HeartFlash : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	}
	
	void OnEnable () {
		iTween.Stop (gameObject);
		CancelInvoke();
		renderer.material.SetFloat("_CrossFadeAmount", 0);
		Tweeny ();
	}
	
	private void OnDisable () {
		if (gameObject) {
		CancelInvoke();
		iTween.Stop (gameObject);
		}
	}
	
	void Tweeny () {
		iTween.ValueTo(gameObject, iTween.Hash(
											  "from", 1, 
											  "to", 0, 
											  "time", 0.5f, 
											  "onupdate", "UpdateTween"));
		// Reschedules itself, so the fade repeats each second until disabling cancels the invoke.
		Invoke ("Tweeny", 1f);
	}
	
	void UpdateTween (float f) {
		renderer.material.SetFloat ("_CrossFadeAmount", f);
	}
	
}
