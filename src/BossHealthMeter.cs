/*
 * Shows the boss's remaining health as the vertical scale of juiceHolder, and reacts to a loss by
 * shaking the face and bobbing the eyebrows. FillMeter sets a new maximum and fills the meter;
 * SetMeter changes the current value and flags a loss when it drops. Both start a coroutine that
 * scales the juice to the current value over the maximum.
 */
using UnityEngine;
using System.Collections;

public class BossHealthMeter : MonoBehaviour 
{
	public GameObject face, eyebrows, juiceHolder;
	private float maxValue, totalHealth, eyebrowCount;
	private bool takeDamage;
	private Vector3 eyebrowOriginalPos, faceOriginalPos;
	private float maxJuiceScale = 1.65f;
	
	void Awake()
	{
		eyebrowOriginalPos = eyebrows.transform.localPosition;
		faceOriginalPos = face.transform.localPosition;
	}
	
	void OnEnable()
	{
		// Re-enabling shows a full meter at the stored maximum.
		face.transform.localPosition = faceOriginalPos;
		
		FillMeter(maxValue);
	}
		
	void OnDisable()
	{
		if (gameObject)
		{
			iTween.Stop(gameObject);
		}
	}
	
	void LateUpdate()
	{
		if (takeDamage)
		{
			takeDamage = false;
			// A loss shakes the face for one second and ping-pongs the eyebrows until
			// RestoreEyebrows runs 1.5 seconds later.
			iTween.ShakePosition(face, iTween.Hash("x", 0.1f, "y", 0.1f, "time", 1));
			iTween.MoveBy(eyebrows, iTween.Hash("y", 0.1f, "time", 0.15f, "looptype", iTween.LoopType.pingPong, "easetype", iTween.EaseType.easeInOutSine));
			eyebrowCount = 1.5f;
		}
		
		if (eyebrowCount > 0)
		{
			eyebrowCount -= Time.deltaTime;
			if (eyebrowCount < 0)
			{
				RestoreEyebrows();
			}
		}
	}
	
	public void SetMeter( float newHealth )
	{
		if (newHealth < totalHealth)
		{
			takeDamage = true;
		}
		
		totalHealth = newHealth;

		// Coroutines are only started while the object is active.
		if (gameObject.activeSelf) 
		{
			StartCoroutine(AnimateNewMeterValue());
		}
	}
	
	public void FillMeter( float newMaxValue)
	{
		maxValue = newMaxValue;
		totalHealth = newMaxValue;
		
		if (gameObject.activeSelf) 
		{
			StartCoroutine(AnimateNewMeterValue());
		}
	}

	/// <summary>
	/// Waits one frame, then scales the juice to the health fraction times 1.65; for example, 9 of
	/// 12 gives 1.2375.
	/// </summary>
	private IEnumerator AnimateNewMeterValue()
	{
		// Stop current juice animation
		iTween.Stop(juiceHolder);
		
		// Wait for the next frame
		yield return null;
		
		// Calculate percentage
		float percentageHealth = totalHealth / maxValue;
		
		float targetJuiceScale = percentageHealth * maxJuiceScale;
		
		iTween.ScaleTo(juiceHolder, iTween.Hash("y", targetJuiceScale, "time", 0.5f, "easetype", iTween.EaseType.easeOutSine));
		
		// If the loss flag is still set when the coroutine resumes, the face and eyebrows are
		// snapped back to their stored positions.
		if (takeDamage)
		{
			iTween.Stop(face);
			iTween.Stop(eyebrows);
			eyebrows.transform.localPosition = eyebrowOriginalPos;
			face.transform.localPosition = faceOriginalPos;
		}
	}
	
	void RestoreEyebrows()
	{
		iTween.Stop(eyebrows);
		iTween.MoveTo(eyebrows, iTween.Hash("position", eyebrowOriginalPos, "islocal", true, "time", 0.25f));
	}
}
