/*
 * Measures the average frame rate over frameSpread frames in LateUpdate and, when draw is set,
 * shows the rounded value in this object's TextMesh.
 */
using UnityEngine;

public class FPSCounter : MonoBehaviour {
	public int frameSpread = 10;
	public GameObject counter;
	public bool draw;
	
	private int physicsStep = 3;
	private TextMesh FPSCountertxt;
	private float[] fixedTimes;
	private float firstTime;
	private int frameCount;
	
	private int targetFrame;
	private bool lowFps;
	
	void Start () {
		frameSpread = 10;
		FPSCountertxt = GetComponent<TextMesh>();
		fixedTimes = new float[]{0.04f,0.025f,0.0166f};
		
		if(!draw){
			FPSCountertxt.renderer.enabled = false;
		}
	}
	
	void LateUpdate () {
		if(frameCount == 0)
			firstTime = Time.realtimeSinceStartup;
		else if(frameCount >= frameSpread){
			// Uses real time, so timeScale has no effect. Example: 10 frames in 0.2 s gives 0.02 s
			// per frame, which is 50 fps.
			float deltaTime = (Time.realtimeSinceStartup - firstTime) / frameSpread;
			float fps = 1f / deltaTime;
			
			if(draw){
				FPSCountertxt.text = Mathf.RoundToInt(fps).ToString();
			}
			
			// Set to -1 so the increment below makes it 0, and the next frame starts a new window.
			frameCount = -1;
		}
		
		frameCount++;
	}
}
