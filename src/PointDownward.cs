/*
 * Forces a fixed 90-degree X world rotation after each frame's other updates.
 */
using UnityEngine;

public class PointDownward : MonoBehaviour {
	
	private Vector3 targetRot;
	
	// Use this for initialization
	void Start () {
		targetRot = new Vector3(90, 0, 0);
	}
	
	void LateUpdate () {
		transform.eulerAngles = targetRot;
	}
}
