/*
 * Once time is frozen, advances the particle system by simulatedTime seconds and pauses it, then
 * resumes it on RESTORETIME.
 */
using UnityEngine;

public class ParticleFreeze : MonoBehaviour 
{
	public float simulatedTime = 2.0F;
	
	private bool frozeTime = false;
	
	private void Awake()
	{
		EventRouter.Subscribe(Globals.eventTypes.RESTORETIME,RestoreTime);
	}
	
	private void OnEnable()
	{
		particleSystem.Play();
		frozeTime = false;
	}
	
	
	private void LateUpdate()
	{
		if(Globals.timeFrozen)
		{
			if(!frozeTime)
			{
				// The flag limits the freeze to once per enable.
				frozeTime = true;
				particleSystem.Simulate(simulatedTime);
				particleSystem.Pause();
			}
		}
	}
	
	private void RestoreTime(EventRouter.Event evt)
	{
		particleSystem.Play();
	}
	
}
