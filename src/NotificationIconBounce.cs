/*
 * Bounces the object up 0.1 units and back twice, waits half a second and repeats for as long as
 * it stays enabled. Each move's iTween oncomplete callback calls the next step by name.
 */
using UnityEngine;
using System.Collections;

public class NotificationIconBounce : MonoBehaviour {

	private int bounceNumber =  0;
	private float bounceTiming;
	private Vector3 originalPos;
	// Use this for initialization
	void Start () 
	{
		originalPos = transform.localPosition;
		bounceTiming = Random.Range(0.2F,0.3F);
	}
	
	void OnEnable()
	{
		// Clears pending coroutines and Invoke calls so that re-enabling cannot run two loops at
		// once.
		StopAllCoroutines();
		CancelInvoke();
		StartCoroutine(InitBounce());
	}

	IEnumerator InitBounce()
	{
		iTween.Stop(gameObject);
		// Waiting two frames lets Start record originalPos and bounceTiming before the first
		// bounce uses them.
		yield return null;
		yield return null;
		BounceUp();
	}
	
	void OnDisable()
	{
		if(gameObject)
		{
			iTween.Stop(gameObject);
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	void BounceUp()
	{
		transform.localPosition = originalPos;
		
		iTween.MoveBy(gameObject,iTween.Hash("y",0.1F,"easetype",iTween.EaseType.easeOutQuad,"time",bounceTiming,"oncomplete","BounceDown"));
	}
	
	void BounceDown()
	{
		iTween.MoveTo(gameObject,iTween.Hash("position",originalPos,"easetype",iTween.EaseType.easeInQuad,"time",bounceTiming,"oncomplete","PostBounce","islocal",true));
	}
	
	void PostBounce()
	{
		bounceNumber++;
		// bounceNumber takes the values 0 and 1 before the pause, giving two bounces per cycle.
		if(bounceNumber <2)
		{
			BounceUp();
		}
		else
		{
			bounceNumber = 0;
			Invoke("BounceUp",0.5F);
		}
	}
}
