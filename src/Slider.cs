using UnityEngine;

public class Slider : MonoBehaviour {
	//the button that will move left and right with the mouse
	public GameObject buttonImage;
	
	//this is the music or SFX object so we can modify the volume.
	public GameObject audioChannel;
	
	//this is the SFX to be played when we select a button
	//Don't want to mess with other button's sounds.
	public GameObject localSound;
	
	private GameObject rootObj;
	
	//maximum distance from the center that the buttons can slide with MaxSlide
	//and minimum distance with MinSlide
	public float minSlide;
	public float maxSlide = 1f;
	
	private static float shakeAmount = 10;
	
	//this is what rotation the button receives when we select it
	public string buttonAxis = "x";
	private Vector3 originalRot;
	
	private float slideValue;
	private bool selected = false;
	private bool sliding = false;
	
	public enum settings {
		MUSIC,
		SFX
	};
	public settings setting;
	
	// Use this for initialization
	void Start () {
		//set the rotation back to the way it was when we're done with the button
		originalRot = buttonImage.transform.localEulerAngles;
		rootObj = transform.parent.gameObject;
		
		SetStartingPos();
	}
	
	void SetStartingPos() {
		// Get the relevant root object so we can move it
		rootObj = buttonImage.transform.parent.gameObject;
		// Check which setting we're moving
		if (setting == settings.MUSIC) {
			slideValue = Globals.musicVolume;
		} else {
			slideValue = Globals.sfxVolume;
		}
		//set the position of the button based on the volume settings from Globals
		rootObj.transform.localPosition = new Vector3(rootObj.
			transform.localPosition.x, rootObj.transform.localPosition.y, slideValue);
		// Scale grows with volume, from 0.6 at 0 to 1.35 at 1; at 0.5 it is 0.975.
		buttonImage.transform.localScale = Vector3.one * (0.6f + (slideValue *0.75f));
	}
	
	// Update is called once per frame
	void FixedUpdate () {
		if (selected) {
			ButtonTextRotateLeft();
			selected = false;
		}
		if (sliding) {
			// We only want to bump into the button collider, we don't want to deal with the subtitles dummy
			int layerMask = 1 << 10;
			RaycastHit hit;
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			// Check if on the button
			if(Physics.Raycast(ray, out hit, 30, layerMask)) {
				// Work out where exactly our mouse is over the button's collider
				Vector3 localPoint = hit.transform.InverseTransformPoint(hit.point);
				// This sets the position of the button
 				slideValue = localPoint.z;
				// Check the button hasn't moved off the track
 				if (slideValue < minSlide) {
					slideValue = minSlide;
				} else if (slideValue > maxSlide) {
					slideValue = maxSlide;
 				}
				// slide the button left and right
				rootObj.transform.localPosition = new Vector3(rootObj.
									  transform.localPosition.x, rootObj.transform.localPosition.y, slideValue);
 				buttonImage.transform.localScale = Vector3.one * (0.6f + (slideValue *0.75f));
				//save the value so we can set the Globals to it later
				if (setting == settings.MUSIC) {
					// Music volume is half the slider value, so a full slider gives 0.5.
					audioChannel.audio.volume = slideValue * 0.5f; // This is 50% max volume for the music
					Globals.musicVolume = slideValue;
					// Also the volume of the button effects has changed
					localSound.audio.volume = Globals.sfxVolume * 0.1f;
				} else {
					Globals.sfxVolume = slideValue;
					//here I take 10% max volume for the sounds for the button slider
					localSound.audio.volume = slideValue * 0.1f;
				}
			}
			// Adjusting the pitch is just aesthetics for the slider noise.
			localSound.audio.pitch = slideValue + 2;
		}
			
	}
	
	public void SelectButton() {
		// Stops any running shake and resets rotation before a new one starts.
		RestoreButton();
		// selected lasts one FixedUpdate, which starts the shake loop once.
		selected = true;
		sliding = true;
		//this button's local sound effect
		localSound.audio.Play();
	}
	
	public void DeselectButton() {
		RestoreButton();
		//this button's local sound effect
		localSound.audio.Stop();
	}

	public void RestoreButton() {
		selected = false;
		sliding = false;
		iTween.Stop(buttonImage);
		buttonImage.transform.localEulerAngles = originalRot;
		//this button's local sound effect
		localSound.audio.Stop();
	}
	
	/// <summary>
	/// Left and right call each other on completion, so the shake keeps going until RestoreButton
	/// stops the tween.
	/// </summary>
	void ButtonTextRotateLeft() {
		iTween.RotateTo(buttonImage, iTween.Hash(
						buttonAxis, shakeAmount, 
						"time", 0.1f, 
						"easetype", iTween.EaseType.linear,
						"oncompletetarget", gameObject,
						"oncomplete", "ButtonTextRotateRight",
						"islocal", true));
	}
	
	void ButtonTextRotateRight() {
		iTween.RotateTo(buttonImage, iTween.Hash(
						buttonAxis, (shakeAmount*-1), 
						"time", 0.1f, 
						"easetype", iTween.EaseType.linear,
						"oncompletetarget", gameObject,
						"oncomplete", "ButtonTextRotateLeft",
						"islocal", true));
	}
}
