/*
 * Builds white and black fade textures and a single iTween camera-fade object once in Awake. Each
 * public method swaps in the colour it needs and runs an iTween fade. The fades ignore timeScale,
 * so they still run while the game is paused.
 */
using UnityEngine;

public class FadeManager : MonoBehaviour {
	private GameObject tweenFader;
	private Texture2D white;
	private Texture2D black;
	
	void Awake(){
		white = iTween.CameraTexture(Color.white);
		black = iTween.CameraTexture(Color.black);
		
		// The fade object starts with the black texture. FadeBackToNormal keeps whichever texture
		// was swapped in last.
		tweenFader = iTween.CameraFadeAdd(black);
		tweenFader.layer = 8;
	}
	
	void Update () {
	
	}
	
	public void FadeToWhite(float time, float fadeAmount){
		iTween.CameraFadeSwap(white);
		iTween.CameraFadeTo(iTween.Hash("amount", fadeAmount, "time", time, "ignoretimescale", true));
	}
	
	public void FadeToBlack(float time, float fadeAmount){
		iTween.CameraFadeSwap(black);
		iTween.CameraFadeTo(iTween.Hash("amount", fadeAmount, "time", time, "ignoretimescale", true));
	}
	
	public void FadeFromBlack(float time){
		// Clears the fader's alpha first, so a leftover fade doesn't show before CameraFadeFrom
		// starts from fully opaque.
		tweenFader.guiTexture.color = new Color(255,255,255,0);
		iTween.CameraFadeSwap(black);
		iTween.CameraFadeFrom(1, time);
	}
	
	public void FadeBackToNormal(float time){
		// Fades the current overlay out to fully transparent over time seconds.
		iTween.CameraFadeTo(iTween.Hash("amount", 0, "time", time, "ignoretimescale", true));
	}
	
	public void QuickWhiteFlash(float t){
		tweenFader.guiTexture.color = new Color(255,255,255,0);
		iTween.CameraFadeSwap(white);
		iTween.CameraFadeFrom(1, t);
	}
	
	public void RemoveFadeEffect(){
		// The fader may already be destroyed, so it is checked before its colour is touched.
		if(tweenFader)
			tweenFader.guiTexture.color = new Color(255,255,255,0);
	}
}
