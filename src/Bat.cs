using UnityEngine;

/// <summary>
/// Bat.
/// </summary>
public class Bat : MonoBehaviour 
{
	/// <summary>
	/// The animator.
	/// </summary>
	public Animator animator;
	/// <summary>
	/// The attack count.
	/// </summary>
	private float attackCount = 0;
	/// <summary>
	/// The start low.
	/// </summary>
	private bool startLow = false;
	private enum states {IDLE, WINDUP, ATTACK, DEAD};
	private states state = states.IDLE;
	/// <summary>
	/// Initialize this instance.
	/// </summary>
	void Awake()
	{
		EventRouter.Subscribe(Globals.eventTypes.RESTORETIME, 
			new EventRouter.Handler(RestoreAnim));
	}
	
	/// <summary>
	/// Start this instance.
	/// </summary>
	void Start() 
	{
		state = states.IDLE;
	}
	
	/// <summary>
	/// Raises the enable event.
	/// </summary>
	void OnEnable()
	{
		state = states.IDLE;
		attackCount = 0;
		
		// Always false here, so the bat always starts 0.7 up and the 0.25 branch never runs.
		startLow = false;
		
		if(!startLow)
		{
			transform.Translate(0,0.7f,0);
		}
		else
		{
			transform.Translate(0,0.25f,0);
		}		
		transform.Rotate(10,0,0);
		
		animator.speed = 1;
	}
	
	/// <summary>
	/// Fixeds the update.
	/// </summary>
	void FixedUpdate()
	{
		if(animator.GetBool("Hit"))
		{
			animator.SetBool("Hit", false);
		}
		
		if(transform.position.z < 8 && state == states.IDLE)
		{
			state = states.WINDUP;
			animator.SetBool("Attack", true);
			EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.batsqueak,
				transform.position,transform));
		}
		
		if(state == states.WINDUP)
		{
			// Windup time scales with monsterMoveScalar, so the 0.5 threshold stretches or shrinks
			// with monster speed.
			attackCount += Time.deltaTime * Globals.monsterMoveScalar;
			// Moving to ATTACK here stops the windup block, so the swoop tween starts only once.
			if(attackCount > 0.5f)
			{
				animator.SetBool("Attack", false);
				if(state == states.WINDUP)
				{
					state = states.ATTACK;
					EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.batflap,
						transform.position,transform));
				}

				float camX = Camera.main.transform.position.x;
				float selfX = transform.position.x;
				
				// The swoop moves the bat sideways to line up with the camera, down 0.4 and
				// forward 1.5 in its own axes (MoveBy's default); spawned facing the player, its x
				// runs against the world's.
				float moveX = selfX - camX;
				
				float moveY = -0.4f;
				
				iTween.MoveBy(gameObject, iTween.Hash("x", moveX, "y", moveY, 
					"z", 1.5f, "time", 1.25f, "easetype", iTween.EaseType.easeOutBack, "islocal", false));
			}
		}
		
		if(Globals.timeFrozen)
		{
			animator.speed = 0;
		}
	}
	/// <summary>
	/// Restores the animation.
	/// </summary>
	/// <param name="evt">Evt.</param>
	private void RestoreAnim(EventRouter.Event evt)
	{
		animator.speed = 1;
	}
}
