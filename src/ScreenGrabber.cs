using UnityEngine;
using System.Collections;

public class ScreenGrabber : MonoBehaviour {
	
	private int screenNumber;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	
	
	/// <summary>
	/// Lets time run at the working scale for exactly one frame, then freezes it again with a
	/// timeScale of 0.
	/// </summary>
	IEnumerator ForwardOneFrame () {
		int frame = Time.frameCount;
		
		Time.timeScale = Globals.workingTimeScale;
		
		while (Time.frameCount <= frame) {
			yield return null;	
		}
		
		Time.timeScale = 0;
		
	}
	

}
