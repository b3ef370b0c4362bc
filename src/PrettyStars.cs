using UnityEngine;

public class PrettyStars : MonoBehaviour {
	
	public float xVel;
	public float yVel;
	
	public float xLimit;
	public float xOffset;
	public float yLimit;
	public float yOffset;
	
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// Only moves in the positive direction are wrapped, so velocities are expected to be
		// positive on both axes.
		transform.Translate(xVel*Time.deltaTime, yVel*Time.deltaTime, 0);
		// This is so that we loop the stars
		if(transform.localPosition.x > xLimit) {
			// xOffset is expected to be negative, jumping the stars back by one tile; with xLimit
			// 10 and xOffset -20 a star at 10.5 lands at -9.5.
			transform.Translate(xOffset, 0f, 0f);
		}
		if(transform.localPosition.y > yLimit) {
			// yOffset works like xOffset, stepping back along y once the star passes yLimit.
			transform.Translate(0f, yOffset, 0f);
		}
	}
}
