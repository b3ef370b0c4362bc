/*
 * Pairs two option buttons. Selecting one shows its own checkbox, hides the other button's
 * checkbox, and saves its radioValue as the control type in Globals and in PlayerPrefs. The press
 * only sets a flag, and LateUpdate then plays a pop on the parent object.
 */
using UnityEngine;

public class RadioButton : MonoBehaviour {
	private GameObject rootObj;
	private Vector3 originalScale;
	private bool tweenMe = false;
	
	public GameObject otherButton;
	public GameObject checkbox;
	public int radioValue;
	
	// Use this for initialization
	void Start () {
		rootObj = transform.parent.gameObject;
		originalScale = rootObj.transform.localScale;
		if (radioValue == Globals.controlType) {
			checkbox.SetActive(true);
		} else {
			checkbox.SetActive(false);
		}
	}
	
	// Update is called once per frame
	void LateUpdate () {
		if (tweenMe) {
			tweenMe = false;
			// Resetting to the stored scale first means a quick second press starts from the true
			// size rather than a scale left mid-tween.
			rootObj.transform.localScale = originalScale;
			iTween.ScaleFrom(rootObj, iTween.Hash("scale", originalScale * 1.3f, "time", 0.4f));
		}
	}
	
	public void SetRadioButton() {
		iTween.Stop(rootObj);
		checkbox.SetActive(true);
		otherButton.GetComponent<RadioButton>().UnsetRadioButton();
		Globals.controlType = radioValue;
		PlayerPrefs.SetInt("controlType", Globals.controlType);
		
		tweenMe = true;
	}
	
	public void UnsetRadioButton() {
		checkbox.SetActive(false);
	}
}
