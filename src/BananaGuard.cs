using UnityEngine;

/// <summary>
/// Banana guard.
/// </summary>
public class BananaGuard : MonoBehaviour 
{
	/// <summary>
	/// The animator.
	/// </summary>
	public Animator animator;
	/// <summary>
	/// The ground.
	/// </summary>
	public GameObject ground;
	/// <summary>
	/// The spear.
	/// </summary>
	public GameObject spear, spearParent, voice;
	/// <summary>
	/// The spear parts.
	/// </summary>
	public GameObject[] spearParts;
	/// <summary>
	/// The spear rot.
	/// </summary>
	private Vector3 spearRot;
	/// <summary>
	/// The state.
	/// </summary>
	private enum states {WALK, HIT};
	private states state = states.WALK;
	/// <summary>
	/// The mov speed.
	/// </summary>
	private float movSpeed = 5;
	
	/// <summary>
	/// Initialize this instance.
	/// </summary>
	void Awake()
	{
		EventRouter.Subscribe(Globals.eventTypes.RESTORETIME, 
			new EventRouter.Handler(RestoreAnim));
		
		spearRot = new Vector3(0,0,240);
	}
	
	/// <summary>
	/// Raises the enable event.
	/// </summary>
	void OnEnable()
	{
		state = states.WALK;
		
		// Lifts the guard onto the road surface each time it comes out of the pool, relative to
		// where it was placed.
		transform.Translate(0f,0.525f,0);
		
		movSpeed = Random.Range(5f,10f);
		
		// Faster guards animate faster, e.g. movSpeed 7.5 gives 0.75 + 0.75 = 1.5.
		animator.speed = 0.75f + movSpeed * 0.1f;
		
		spear.SetActive(true);
		spear.transform.parent = spearParent.transform;
		spear.transform.localPosition = Vector3.zero;
		spear.transform.localEulerAngles = spearRot;
		// Playing Break backwards puts the spear back together after a previous hit.
		spear.animation.Play("Break");
		spear.animation["Break"].speed = -1;
		
		for(int i=0;i<spearParts.Length;i++)
		{
			spearParts[i].transform.localEulerAngles = Vector3.zero;
		}
		
		voice.audio.Play();
	}
	
	/// <summary>
	/// Raises the disable event.
	/// </summary>
	void OnDisable()
	{
		if(spear)
		{
			spear.SetActive(false);			
		}
	}
	/// <summary>
	/// Fixeds the update.
	/// </summary>
	void FixedUpdate()
	{
		if(animator.GetBool("Hit"))
		{
			animator.SetBool("Hit", false);
			animator.Play("Hit");
			state = states.HIT;
			// Reparents the spear to the ground so the broken pieces stay behind as the guard
			// falls away.
			spear.transform.parent = ground.transform;
			spear.animation.Play("Break");
			spear.animation["Break"].speed = 1;
			voice.audio.Stop();
		}
		
		if(transform.position.z < 10 && state == states.WALK)
		{
			// Walks by orbiting the ground's centre around the x axis, and only once close (z
			// below 10) and not hit.
			transform.RotateAround(ground.transform.position, Vector3.right, 
				Time.deltaTime * movSpeed * -1 * Globals.monsterMoveScalar);
		}
		
		if(Globals.timeFrozen)
		{
			// Runs every physics step while frozen, so the animation stays stopped until
			// RESTORETIME restores the speed.
			animator.speed = 0;
		}
	}
	/// <summary>
	/// Restores the animation.
	/// </summary>
	/// <param name="evt">Evt.</param>
	private void RestoreAnim(EventRouter.Event evt)
	{
		// Must match the formula in OnEnable so the speed after a freeze is the same as before it.
		animator.speed = 0.75f + movSpeed * 0.1f;
	}
}
