using UnityEngine;

public class FloatingSFX : MonoBehaviour {
	public float volumeMultiplier = 1.0f;
	
	// Use this for initialization
	void Start () {
		// Volume is read once at Start, so later changes to sfxVolume do not apply.
		audio.volume = Globals.sfxVolume * volumeMultiplier;
	}
	
	void OnEnable(){
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
