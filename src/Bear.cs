/*
 * Lifts the enemy 0.5 when enabled and switches it once from IDLE to SIT, setting LookOver, when
 * its z falls below 6. Animator speed is zeroed while time is frozen and restored to 1 on
 * RESTORETIME.
 */
using UnityEngine;

public class Bear : MonoBehaviour
{
	
	public Animator animator;
	
	private enum states {IDLE, SIT};
	private states state = states.IDLE;
	
	void Awake()
	{
		EventRouter.Subscribe(Globals.eventTypes.RESTORETIME, 
			new EventRouter.Handler(RestoreAnim));
	}
		
	void Start () 
	{
		state = states.IDLE;
	}
	
	void OnEnable()
	{
		state = states.IDLE;		
		transform.Translate(0,0.5f,0);
		
		animator.speed = 1f;
	}
	
	void FixedUpdate () 
	{	
		if(animator.GetBool("Hit"))
		{
			animator.SetBool("Hit", false);
			animator.Play("Hit");
		}
		
		if(transform.position.z < 6 && state == states.IDLE)
		{
			state = states.SIT;
			animator.SetBool("LookOver",true);
		}
		
		if(Globals.timeFrozen)
		{
			animator.speed = 0;
		}
	}
	
	private void RestoreAnim(EventRouter.Event evt){
		animator.speed = 1f;
	}
}
