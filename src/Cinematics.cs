using UnityEngine;

public class Cinematics : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Loads the next scene straight away on start.
		Application.LoadLevel("AdventureTime");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
