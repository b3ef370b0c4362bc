/*
 * Zeroes the Animator's speed once the global time-freeze flag is set, and restores the speed
 * saved in Awake when a RESTORETIME event is routed here.
 */
using UnityEngine;

public class AnimationFreeze : MonoBehaviour {
	
	private float originalAnimSpeed;
	private bool timeFrozen;
	
	// Use this for initialization
	void Awake () 
	{
		EventRouter.Subscribe(Globals.eventTypes.RESTORETIME, Unfreeze);
		
		originalAnimSpeed = GetComponent<Animator>().speed;
	}
	
	// Update is called once per frame
	void LateUpdate () 
	{
		// The local flag makes the speed get zeroed only once per freeze, not every frame.
		if (!timeFrozen && Globals.timeFrozen)
		{
			timeFrozen = true;
			GetComponent<Animator>().speed = 0f;
		}
	}
	
	private void Unfreeze(EventRouter.Event evt)
	{
		timeFrozen = false;
		GetComponent<Animator>().speed = originalAnimSpeed;
	}
}
