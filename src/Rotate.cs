/*
 * Spins the object each frame by per-axis rates in degrees per second.
 */
using UnityEngine;

public class Rotate : MonoBehaviour {

    public float xAmount;
    public float yAmount;
    public float zAmount;


	void Start () {
	
	}
	
	void LateUpdate () {
        // Scaling by deltaTime makes the speed frame-rate independent; zAmount 90 gives a quarter
        // turn per second.
        this.transform.Rotate(xAmount * Time.deltaTime,
                              yAmount * Time.deltaTime,
                              zAmount * Time.deltaTime);

    }
}
