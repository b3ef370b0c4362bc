/*
 * Sways a preview model about Y, restarting from its Awake rotation on each enable.
 */
using UnityEngine;
using System.Collections;

public class RotatePreview : MonoBehaviour {
	
	private Vector3 originalRot;
	
	private float rotSpeed = 1;
	
	void Awake () {
		originalRot = transform.localEulerAngles;
	}
	
	void OnEnable () {
		StartCoroutine(Spin());
	}
	
	IEnumerator Spin () {
		iTween.Stop(gameObject);
		yield return null;
		transform.localEulerAngles = originalRot;
		
		rotSpeed = Random.Range(0.9f, 1.1f);
		transform.Rotate(0, -20, 0);
		// One ninth of a turn is 40 degrees, so from the -20 offset the model ping-pongs between
		// -20 and +20 around its original rotation.
		iTween.RotateBy(gameObject, iTween.Hash("y", (1f/9f), "time", rotSpeed, "easetype", iTween.EaseType.easeInOutSine, "looptype", iTween.LoopType.pingPong));
	}
	
	void Update () {
		
	}
}
