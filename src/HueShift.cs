/*
 * Cycles the material colour around the hue wheel from red through yellow, green, cyan, blue and
 * magenta back to red, each step a linear tween lasting colorShiftSpeed seconds, repeating while
 * enabled.
 */
using UnityEngine;
using System.Collections;

public class HueShift : MonoBehaviour {
	
	
	public float colorShiftSpeed = 0.5f; 
	
	private Color originalColor = Color.red;
	
	
	void OnEnable () {
		// Stopping old coroutines first keeps re-enabling from running two cycles at once.
		this.StopAllCoroutines ();
		renderer.material.color = originalColor; 
		StartCoroutine (CycleNewHue ());
	}
	
	IEnumerator CycleNewHue () { 
		iTween.ColorTo (gameObject, iTween.Hash ("color", Color.yellow, "time", colorShiftSpeed, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (colorShiftSpeed);
		iTween.ColorTo (gameObject, iTween.Hash ("color", Color.green, "time", colorShiftSpeed, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (colorShiftSpeed);
		iTween.ColorTo (gameObject, iTween.Hash ("color", Color.cyan, "time", colorShiftSpeed, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (colorShiftSpeed);
		iTween.ColorTo (gameObject, iTween.Hash ("color", Color.blue, "time", colorShiftSpeed, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (colorShiftSpeed);
		iTween.ColorTo (gameObject, iTween.Hash ("color", Color.magenta, "time", colorShiftSpeed, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (colorShiftSpeed);
		iTween.ColorTo (gameObject, iTween.Hash ("color", Color.red, "time", colorShiftSpeed, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (colorShiftSpeed);
		// Starts a fresh coroutine for the next lap, and each six-step lap takes six times
		// colorShiftSpeed, which is 3 seconds at the default.
		StartCoroutine (CycleNewHue ());


	}

	
	void Update () {
	}
}
