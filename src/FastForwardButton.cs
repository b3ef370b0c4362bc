/*
 * Triples the time scale while the fast-forward collider is held, and puts
 * Globals.workingTimeScale back on release, on a click elsewhere or when the component is
 * disabled.
 */
using UnityEngine;

public class FastForwardButton : MonoBehaviour {
	public GameObject guiCam;
	public GameObject button;
	private float buttonBuffer;
	
	void Awake(){
	}
	
	void OnEnable(){
	}
	
	void OnDisable(){
		RestoreSpeed();
	}
	
	void Update () {
		if(Input.GetMouseButtonDown(0)){
			//ray through camera
			Ray ray = guiCam.camera.ScreenPointToRay(Input.mousePosition);
	
			RaycastHit hit;
			if(Physics.Raycast(ray, out hit, 50f) && hit.collider.name == "fastforwardCollider"){
				hit.collider.GetComponent<Button>().SelectButton();
				// A time scale of 0 (paused) is left alone, so a click never unpauses the game.
				if(Time.timeScale > 0)
					Time.timeScale = Globals.workingTimeScale * 3;
			}
			else{
				// Restores speed only when it is above the working speed, which avoids deselecting
				// the button for no reason.
				if(Time.timeScale > Globals.workingTimeScale)
					RestoreSpeed();
			}
		}
		
		if(Input.GetMouseButtonUp(0)){
			if(Time.timeScale > Globals.workingTimeScale)
				RestoreSpeed();
		}
	}
	
	private void RestoreSpeed () {
		Time.timeScale = Globals.workingTimeScale;
		button.GetComponent<Button>().DeselectButton();
	}
}
