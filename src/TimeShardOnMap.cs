/*
 * Spins the object about its up axis, starting at 3000 degrees per second on enable and slowing by
 * 3000 per second until it holds at 200.
 */
using UnityEngine;

public class TimeShardOnMap : MonoBehaviour {

	private float rotateSpeed;
	private float rotateMin = 200;

	void Start () {
	
	}

	void Update () {
		transform.Rotate(Vector3.up*Time.deltaTime*rotateSpeed);

		if(rotateSpeed > rotateMin){
			rotateSpeed -= Time.deltaTime*3000f;

			if(rotateSpeed < rotateMin){
				rotateSpeed = rotateMin;
			}
		}
	}
	void OnEnable(){
		rotateSpeed = 3000f;
	}
}
