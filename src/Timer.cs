/*
 * Counts down from startSeconds on secondObj, lowering the shown whole number as seconds pass.
 * Below dangerzone seconds left it starts a looping scale pulse, and below zero it shows the loser
 * screen once. ResetTimer restarts the count with a pop-and-shrink animation, and StopCounting
 * freezes the count until FinishResetTimer or OnEnable clears the pause.
 */
using UnityEngine;

public class Timer : MonoBehaviour {
	public GameObject secondObj;
	public GameObject secondSecondObj;

	public float startSeconds = 31;
	public float dangerzone = 10;

	private int secondsTicker;
	private float timer;
	private float colorShade;
	private bool dangered;
	private bool lost;

	private bool pauseTimer;

	private Vector3 originalScale;

	void Awake () {
		originalScale = secondObj.transform.localScale;
	}

	void OnEnable(){
		pauseTimer = false;
		lost = false;
		secondsTicker = (int)startSeconds;
		timer = 0;
		dangered = false;
		iTween.Stop(secondObj);
		// Stops any pulse still running and restores the original scale, so a re-enabled timer
		// starts in its calm state.
		secondObj.GetComponent<EasyFontTextMesh>().Text = startSeconds.ToString();
		secondObj.transform.localScale = originalScale;
	}

	void LateUpdate () {

		if(!pauseTimer){
			timer += Time.deltaTime;
		}

		// Subtracting the fractional part leaves the whole seconds left: with startSeconds 31 and
		// timer 2.3, count is 28.7 and rawSeconds 28, so a ticker at 29 drops to 28 and is shown;
		// the ticker moves by one per frame, so a long frame catches up over several frames.
		float count = startSeconds - timer;
		float remainder = count%1;
		float rawSeconds = count - remainder;

		if(rawSeconds < secondsTicker){
			secondsTicker -= 1;

			UpdateTimer(secondsTicker);
			
		}

		// The pulse starts once per countdown and not while the count is paused.
		if(!dangered && ((startSeconds - timer) < dangerzone) && !pauseTimer){
			dangered = true;
			iTween.ScaleBy(secondObj, iTween.Hash("amount", Vector3.one*1.5f, "looptype", iTween.LoopType.pingPong, "easetype", iTween.EaseType.easeInOutSine, "time", 0.5f));
		}

		// lost is cleared by OnEnable, so the loser screen fires once per countdown.
		if(!lost && (startSeconds - timer) < 0){
			lost = true;

			Camera.main.GetComponent<CameraManager>().TempLoserScreen();
		}
	}

	private void UpdateTimer(int i){
		secondObj.GetComponent<EasyFontTextMesh>().Text = i.ToString();
	}
	
	/// <summary>
	/// Tints both text objects from white at c = 0 toward pure red at c = 1 by lowering green and
	/// blue together.
	/// </summary>
	private void ColorTween(float c){
		colorShade = c;
		Color c1 = new Color(1, 1-c, 1-c);
		secondObj.GetComponent<EasyFontTextMesh>().FontColorTop = c1;
		secondObj.GetComponent<EasyFontTextMesh>().FontColorBottom = c1;

		secondSecondObj.GetComponent<EasyFontTextMesh>().FontColorTop = c1;
		secondSecondObj.GetComponent<EasyFontTextMesh>().FontColorBottom = c1;
	}

	public void ResetTimer(){
		// Stopping the pulse and clearing dangered lets the restarted count pulse again when it
		// next enters the danger zone.
		if(dangered){
			iTween.Stop(secondObj);
			dangered = false;
		}
		
		secondsTicker = (int)startSeconds;
		timer = 0;

		secondObj.GetComponent<EasyFontTextMesh>().Text = startSeconds.ToString();
		
		// Pops the number to 1.75 times its size, then shrinks it back to the original scale over
		// half a second.
		secondObj.transform.localScale = originalScale*1.75f;

		iTween.ScaleTo(secondObj, iTween.Hash("scale", originalScale, "easetype", iTween.EaseType.easeOutSine, "time", 0.5f));
	}

	private void TweenTheTimer(float f){
		timer = f;
	}

	private void FinishResetTimer(){
		iTween.ScaleTo(secondObj, iTween.Hash("scale", originalScale, "easetype", iTween.EaseType.easeInOutSine, "time", 0.5f));
		pauseTimer = false;
	}

	public void StopCounting(){
		pauseTimer = true;
	}
}
