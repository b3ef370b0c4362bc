/*
 * On enable, unparents this object and sets the totem's parent position, this object's tilt and
 * the totem's local pose to fixed values, then hides the totem.
 */
using UnityEngine;

public class TimeTotemInit : MonoBehaviour {

	public GameObject timeTotem;

	void Start () {
	
	}

	void OnEnable () {

		transform.parent = null;

		timeTotem.transform.parent.localPosition = new Vector3(0, -4.31621f, 10.16695f);
		transform.localEulerAngles = new Vector3(56f, 0, 0);

		timeTotem.transform.localPosition = Vector3.zero;
		timeTotem.transform.localEulerAngles = Vector3.zero;

		timeTotem.SetActive(false);
	}
}
