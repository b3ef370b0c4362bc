/*
 * Moves an enemy toward the player. Once its z falls under 8 while idle, it starts walking, and
 * iTween eases movSpeed from 10 down to 0 over 1.5 s before calling Puncho to attack. While
 * walking, it rotates about the ground, follows the player's x and scales its animator speed from
 * movSpeed. A Dazed animator flag switches it to HIT. A global time freeze zeroes the animator,
 * stops its tweens and forces ATTACK.
 */
using UnityEngine;

public class Smudge : MonoBehaviour {
	enum states{IDLE, WALK, ATTACK, HIT}
	public Animator animator;
	
	public GameObject ground;

	public GameObject player;
	
	states state;
	float movSpeed = 5f;

	void Awake()
	{
		EventRouter.Subscribe (Globals.eventTypes.RESTORETIME, RestoreAnim);
	}

	void OnEnable()
	{
		state = states.IDLE;

		movSpeed = Random.Range(1f,4f);
	}
	
	void FixedUpdate ()
	{

		if(state != states.HIT && animator.GetBool("Dazed"))
		{
			animator.Play ("Dazed");
			animator.SetBool("Dazed",false);
			animator.SetBool("Attack",false);
			state = states.HIT;
		}

		if(this.transform.position.z < 8f && state == states.IDLE)
		{
			state = states.WALK;

			iTween.ValueTo(this.gameObject, iTween.Hash("from",10,"to",0,"time",1.5f,"easetype",iTween.EaseType.easeInSine,"onupdate","MovCurve","oncomplete","Puncho"));
		}


		if(state == states.WALK)
		{
			this.transform.RotateAround(ground.transform.position, Vector3.right, Time.deltaTime * movSpeed);

			iTween.MoveUpdate(this.gameObject,iTween.Hash("x",player.transform.position.x,"time",2));

			// Example: movSpeed 3 with a scalar of 1 gives 0.2 + 3 × 0.2 = 0.8.
			animator.speed = 0.2f + movSpeed * .2f * Globals.monsterMoveScalar;
		}
		
		if(Globals.timeFrozen)
		{
			animator.speed = 0f;
			iTween.Stop(this.gameObject);
			state = states.ATTACK;
		}


	}

	void RestoreAnim(EventRouter.Event evt)
	{
		animator.speed = 0.2f + movSpeed * 0.2f * Globals.monsterMoveScalar;
	}

	void MovCurve(float f)
	{
		movSpeed = f;
	}

	void Puncho()
	{
		state = states.ATTACK;
		animator.SetBool("Attack",true);

		animator.speed = 1f;

		Invoke("PunchSFX",0.5f);
	}

	void PunchSFX(){
		EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.highFiveWind, this.transform.position, this.transform));
	}



}
