using UnityEngine;
using System.Collections;

public static class TimeToShine
{
	// Invokes any method after a real-time delay
	// ex: StartCoroutine( TimeToShine.InvokeAfterRealTime(targetObject, "functionName", 60.0f) );
	// this example should perform the function named "functionName" on the target gameObject after a period of 60 seconds
	public static IEnumerator InvokeAfterRealTime(GameObject target, string function, float time) 
	{
		// Real time is used so the delay still elapses while Time.timeScale is 0. The target must
		// still exist when the message is sent.
		float pauseEndTime = Time.realtimeSinceStartup + time;
		while (Time.realtimeSinceStartup < pauseEndTime)
		{
			yield return null;
		}
	
		target.SendMessage(function);
	}
}
