/*
 * A segmented flying creature performs a friend attack, and enabling the object starts one of two
 * runs. In the boss quest phases it swoops sideways once, publishes a damage event partway through
 * and disables itself. Otherwise it swoops past and picks up the player once its head passes them,
 * then hovers over the player, bobbing and following their x, until a timer runs out; it then
 * flies up and drops them off. Each LateUpdate pushes the head's position onto two history lists,
 * and each later segment copies an older entry, so the body trails behind the head.
 */
using UnityEngine;
using System.Collections.Generic;

public class LadyRainicorn : MonoBehaviour
{
	/// <summary>
	/// Index 0 is the head segment, which is driven directly; every other segment is placed from
	/// the history lists.
	/// </summary>
	public GameObject[] bodyBits;
	public GameObject head;
	public GameObject player;
	public GameObject localFinn;

	int frameCount = 0;
	float maxHeight = 0.015f;
	float currentHeight = 0f;
	/// <summary>
	/// Newest entry first; between frames it always holds bodyBits.Length*4 entries.
	/// </summary>
	List<float> heightHistory;
	/// <summary>
	/// Holds the head's local x in the hovering phase and its local z while swooping from the side.
	/// </summary>
	List<float> sideHistory;
	float goAwayThreshold = 10f;
	float goAwayCounter = 0f;
	/// <summary>
	/// Multiplies the time added to goAwayCounter: with boost it is 0.8, so the hover lasts 10 /
	/// 0.8 = 12.5 seconds instead of 10.
	/// </summary>
	float goAwayScalar;
	bool sideViewSwoop = false;

	/// <summary>
	/// Each segment's starting local z, restored when the side swoop ends.
	/// </summary>
	float[] originalZpos;

	/// <summary>
	/// Set on enable so the swoop starts in the next LateUpdate; that call sets state before the
	/// state checks in the same frame.
	/// </summary>
	bool animate = false;
	bool fightBoss = false;

	bool pickedUpPlayer = false;	// Toggle flag to pick up player when close

	enum states
	{
		LEVELBUST,
		PICKUP,
		BOSSFIGHT,
		GOAWAY
	}
	states state;

	void Awake()
	{
		// Initialize some variables here
		heightHistory = new List<float>();
		sideHistory = new List<float>();
		originalZpos = new float[bodyBits.Length];
		for(int a = 0; a < bodyBits.Length; a++)
		{
			originalZpos[a] = bodyBits[a].transform.localPosition.z;	// remember the z pos. used when coming in from the side
		}
	}

	void OnEnable()
	{
		// Tweens left over from a previous run are stopped, and the lists are refilled, before any
		// motion starts.
		iTween.Stop(this.gameObject);
		ClearListStuff();	// always call before animating
		// Both swoops travel sideways along z; BustTheLevelUp turns this off for the hover.
		sideViewSwoop = true;	// when fighting boss

		goAwayCounter = 0f;
		if((Globals.gameMode == Globals.gameModes.HERO && Globals.questPhase == 2) || (Globals.gameMode == Globals.gameModes.SHOWDOWN && Globals.questPhase == 3))
		{
			fightBoss = true;
			player.GetComponent<PlayerMove>().SetBlinky(1f);
			EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.crabbitSwoop, Camera.main.transform.position, Camera.main.transform));
		}
		else
		{
			fightBoss = false;
			EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.ladyability, Camera.main.transform.position, Camera.main.transform));
		}
		animate = true;
		pickedUpPlayer = false;
		if(Globals.boostFriendAttacks)
		{
			goAwayScalar = 0.8f;
		}
		else
		{
			goAwayScalar = 1f;
		}
	}

	void LateUpdate()
	{
		if(animate)
		{
			animate = false;
			if(fightBoss)
			{
				BossSwoop();
			}
			else
			{
				SwoopTween();
			}
		}

		// A paused game still lets the swoop start, but the history and segments stop updating, so
		// the body holds its pose.
		if(Time.timeScale == 0)
		{
			return;
		}

		if(state == states.LEVELBUST)
		{
			float currentHeadRot = head.transform.localEulerAngles.y;
			// Maps 0..360 into -180..180 so the easing takes the short way round; 350 becomes -10.
			currentHeadRot = currentHeadRot > 180 ? currentHeadRot - 360 : currentHeadRot;
			// The x gap is scaled by 1000 into degrees: a player 0.01 to the right gives a target
			// of 10.
			float targetHeadRot = (player.transform.position.x - bodyBits[0].transform.position.x) * 1000;
			// Each frame closes 40% of the remaining gap to the target.
			float newHeadRot = currentHeadRot + (targetHeadRot - currentHeadRot) *0.4f;	// ease the head angle towards the player
			head.transform.localEulerAngles = new Vector3(0, newHeadRot, 0);

			// head moves towards player
			bodyBits[0].transform.position = new Vector3(player.transform.position.x, bodyBits[0].transform.position.y, bodyBits[0].transform.position.z);

			// juuust a little bit wavy
			bodyBits[0].transform.localPosition = new Vector3(bodyBits[0].transform.localPosition.x, currentHeight, bodyBits[0].transform.localPosition.z);			
		}

		heightHistory.Insert(0, bodyBits[0].transform.localPosition.y);
		if(!sideViewSwoop)
		{
			sideHistory.Insert(0, bodyBits[0].transform.localPosition.x);
		}
		else
		{
			sideHistory.Insert(0, bodyBits[0].transform.localPosition.z);
		}

		// body follows. The farther away you are, the behinder the body pieces are.

		for(int a = 1; a < bodyBits.Length; a++)
		{
			if(!sideViewSwoop)
			{
				// Segment a copies the head from a*4 frames ago; with 5 segments the list holds 21
				// entries after the insert, and segment 4 reads index 16.
				bodyBits[a].transform.localPosition = new Vector3(sideHistory[a*4], heightHistory[a*4], bodyBits[a].transform.localPosition.z);
			}
			else
			{
				// In side view only a*2 frames of lag are used, so the body trails half as far.
				bodyBits[a].transform.localPosition = new Vector3(0, heightHistory[a*2], sideHistory[a*2]);
			}
		}

		// Dropping the oldest entries keeps both lists at their fixed length for the next frame.
		heightHistory.RemoveAt(heightHistory.Count-1);
		sideHistory.RemoveAt(sideHistory.Count-1);

		if(state == states.PICKUP && !pickedUpPlayer)
		{
			// The pickup happens once, on the first frame the head's world x is past the player's.
			if(bodyBits[0].transform.position.x > player.transform.position.x)
			{
				player.GetComponent<PlayerMove>().PickedUpByRainicorn(localFinn.transform.parent, localFinn.transform.localPosition, localFinn.transform.localEulerAngles, localFinn.transform.localScale);
				pickedUpPlayer = true;
			}
		}

		if(state == states.LEVELBUST)
		{
			goAwayCounter += Time.deltaTime * goAwayScalar;
			if(goAwayCounter > goAwayThreshold)
			{
				GoAway();
			}
		}
	}

	/// <summary>
	/// RainicornUp and RainicornDown start each other on completion, so the 0.5-second bob loops
	/// until iTween.Stop; only the hover phase reads currentHeight.
	/// </summary>
	void RainicornUp()
	{
		iTween.ValueTo(this.gameObject, iTween.Hash("from", 0, "to", maxHeight, "time", 0.5f, "easetype", iTween.EaseType.easeInOutSine, "oncomplete", "RainicornDown", "onupdate", "SetCurrentHeight"));
	}

	void RainicornDown()
	{
		iTween.ValueTo(this.gameObject, iTween.Hash("from", maxHeight, "to", 0, "time", 0.5f, "easetype", iTween.EaseType.easeInOutSine, "oncomplete", "RainicornUp", "onupdate", "SetCurrentHeight"));
	}

	void SetCurrentHeight(float f)
	{
		currentHeight = f;
	}

	/// <summary>
	/// The creature is placed at the left side, and its head follows a two-point path for 0.5
	/// seconds; the hover starts at 0.75 seconds.
	/// </summary>
	void SwoopTween()
	{
		state = states.PICKUP;

		transform.position = new Vector3(-3.5f, 1f, 0f);
		bodyBits[0].transform.localPosition = Vector3.zero;
		transform.eulerAngles = new Vector3(0, 90, 0);
		head.transform.localScale = new Vector3(2.25f, 1, 1);

		Vector3[] pathPoints = new Vector3[]{new Vector3(0, 0.2f, 0), new Vector3(3.5f, 1, 0)};
		iTween.MoveTo(bodyBits[0], iTween.Hash("path", pathPoints, "time", 0.5f, "easetype", iTween.EaseType.linear));
		
		Invoke("BustTheLevelUp", 0.75f);
	}

	/// <summary>
	/// In this run there is no pickup and no hover: damage comes at 0.35 seconds, and FinishGoAway
	/// runs at 1.5 seconds.
	/// </summary>
	void BossSwoop()
	{
		state = states.BOSSFIGHT;
		transform.position = new Vector3(-3.5f, 2f, 2f);
		bodyBits[0].transform.localPosition = Vector3.zero;
		transform.eulerAngles = new Vector3(0, 90, 0);
		head.transform.localScale = new Vector3(2.25f, 1, 1);

		Vector3[] pathPoints = new Vector3[]{new Vector3(0, 0.5f, 2f), new Vector3(3.5f, 2f, 2f)};
		iTween.MoveTo(bodyBits[0], iTween.Hash("path", pathPoints, "time", 0.75f, "easetype", iTween.EaseType.linear));
		
		Invoke("DealBossDamage", 0.35f);
		Invoke("FinishGoAway", 1.5f);
	}

	void DealBossDamage()
	{
		if(!Globals.boostFriendAttacks)
		{
			// The attack's damage is sent as the payload: 3 normally, 5 with boost.
			EventRouter.Publish(Globals.eventTypes.FRIENDATTACK, this, 3);
		}
		else
		{
			EventRouter.Publish(Globals.eventTypes.FRIENDATTACK, this, 5);
		}
	}

	/// <summary>
	/// Fills both lists with bodyBits.Length*4 zeros; LateUpdate reads up to index (length-1)*4
	/// after its insert, so shorter lists would fail.
	/// </summary>
	void ClearListStuff()
	{
		heightHistory.Clear();
		sideHistory.Clear();
		for(int a = 0; a < (bodyBits.Length*4); a++)
		{
			heightHistory.Add(0);
			sideHistory.Add(0);
		}
	}

	void BustTheLevelUp()
	{
		// The lists are refilled so that z values from the side view are not reused as x values in
		// the hover.
		ClearListStuff();

		transform.position = new Vector3(0, 0.2f, -2);
		transform.rotation = Quaternion.identity;
		head.transform.localScale = Vector3.one;

		state = states.LEVELBUST;
		sideViewSwoop = false;

		// move head Z pos right in front of player because we were swooping from the side
		for(int a = 0; a < bodyBits.Length; a++)
		{
			bodyBits[a].transform.localPosition = new Vector3(0, 0, originalZpos[a]);
		}

		RainicornUp();
		// Bobbing starts, and the creature slides forward to z 0.75 over 1 second.
		iTween.MoveTo(this.gameObject, iTween.Hash("z", 0.75f, "time", 1, "easetype", iTween.EaseType.easeOutSine));
	}

	void GoAway()
	{
		// Leaving LEVELBUST stops the head from following and the counter from growing; after the
		// 1-second climb, FinishGoAway runs on this object.
		state = states.GOAWAY;
		iTween.MoveBy(bodyBits[0], iTween.Hash("y", 3, "time", 1, "easetype", iTween.EaseType.easeInSine, "oncomplete", "FinishGoAway", "oncompletetarget", this.gameObject));
	}

	public void FinishGoAway()
	{
		EventRouter.Publish(Globals.eventTypes.FRIENDATTACKFINISHED, this);
		// The player is only dropped off in the non-boss run, since only that run picked them up.
		if(!fightBoss)
		{
			player.GetComponent<PlayerMove>().DroppedOffByRainicorn();
		}

		this.gameObject.SetActive(false);
	}
}
