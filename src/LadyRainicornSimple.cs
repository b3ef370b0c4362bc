/*
 * A decorative copy of the creature hovers in place with no attack. When enabled, it refills its
 * history lists and, one frame later, starts two endless tween loops: a vertical bob and a
 * sideways sway that drive the head. Each LateUpdate the head's position is recorded, and every
 * later segment copies the head from four frames per segment earlier. While Globals.timeFrozen is
 * set, the tweens are stopped every frame; when it clears, both loops restart once.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LadyRainicornSimple : MonoBehaviour
{
	public GameObject[] bodyBits;
	public GameObject head;

	float maxHeight = 0.015f;
	float maxSideMove = 0.01f;
	float currentHeight = 0f;
	float currentSideMove = 0f;
	List<float> heightHistory;
	List<float> sideHistory;
	/// <summary>
	/// Remembers that the loops were stopped, so they are restarted only once after the freeze
	/// ends.
	/// </summary>
	bool wasFrozen = false;

	void Awake()
	{
		// Initialize some variables here
		heightHistory = new List<float>();
		sideHistory = new List<float>();
	}

	void OnEnable()
	{
		wasFrozen = false;
		StartCoroutine(InitStuff());
	}

	IEnumerator InitStuff()
	{
		iTween.Stop(this.gameObject);
		ClearListStuff();	// always call before animating
		
		// The loops start one frame after the stop and the refill.
		yield return null;

		RainicornUp();
		RainicornRight();
	}

	void LateUpdate()
	{
		
		bodyBits[0].transform.localPosition = new Vector3(currentSideMove, currentHeight, bodyBits[0].transform.localPosition.z);


		heightHistory.Insert(0, bodyBits[0].transform.localPosition.y);
		sideHistory.Insert(0, bodyBits[0].transform.localPosition.x);

		for(int a = 1; a < bodyBits.Length; a++)
		{
			// Segment a takes the head's x and y from a*4 frames ago; its own z is kept.
			bodyBits[a].transform.localPosition = new Vector3(sideHistory[a*4], heightHistory[a*4], bodyBits[a].transform.localPosition.z);
		}

		heightHistory.RemoveAt(heightHistory.Count-1);
		sideHistory.RemoveAt(sideHistory.Count-1);

		// While time is frozen the bob and sway tweens are stopped, so the body holds its last
		// pose; they start again once time runs again.
		if(Globals.timeFrozen)
		{
			iTween.Stop(this.gameObject);
			wasFrozen = true;
		}
		else if(wasFrozen)
		{
			wasFrozen = false;
			RainicornUp();
			RainicornRight();
		}
	}

	void RainicornUp()
	{
		iTween.ValueTo(this.gameObject, iTween.Hash("from", 0, "to", maxHeight, "time", 0.5f, "easetype", iTween.EaseType.easeInOutSine, "oncomplete", "RainicornDown", "onupdate", "SetCurrentHeight"));
	}

	void RainicornDown()
	{
		iTween.ValueTo(this.gameObject, iTween.Hash("from", maxHeight, "to", 0, "time", 0.5f, "easetype", iTween.EaseType.easeInOutSine, "oncomplete", "RainicornUp", "onupdate", "SetCurrentHeight"));
	}

	void RainicornRight()
	{
		// The sway runs from -0.01 to 0.01 in 0.3 seconds, a 0.6-second cycle against the bob's 1
		// second, so the combined motion repeats every 3 seconds.
		iTween.ValueTo(this.gameObject, iTween.Hash("from", maxSideMove * -1f, "to", maxSideMove, "time", 0.3f, "easetype", iTween.EaseType.easeInOutSine, "oncomplete", "RainicornLeft", "onupdate", "SetCurrentSideMove"));
	}

	void RainicornLeft()
	{
		iTween.ValueTo(this.gameObject, iTween.Hash("from", maxSideMove, "to", maxSideMove * -1f, "time", 0.3f, "easetype", iTween.EaseType.easeInOutSine, "oncomplete", "RainicornRight", "onupdate", "SetCurrentSideMove"));
	}

	void SetCurrentHeight(float f)
	{
		currentHeight = f;
	}

	void SetCurrentSideMove(float f)
	{
		currentSideMove = f;
	}

	void ClearListStuff()
	{
		heightHistory.Clear();
		sideHistory.Clear();
		// Both lists must hold bodyBits.Length*4 entries, or LateUpdate's index a*4 runs past the
		// end.
		for(int a = 0; a < (bodyBits.Length*4); a++)
		{
			heightHistory.Add(0);
			sideHistory.Add(0);
		}
	}
}
