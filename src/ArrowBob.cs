/*
 * Bobs the object along z in an endless iTween ping-pong, starting again from its Awake position
 * on each enable.
 */
using UnityEngine;

public class ArrowBob : MonoBehaviour {
	
	public float bobAmount;
	public float time;
	
	private Vector3 originalPos;
	
	// Use this for initialization
	void Awake () 
	{
		originalPos = transform.localPosition;
	}
	
	void OnEnable () 
	{
		// Resetting first stops offsets from piling up across enable cycles.
		transform.localPosition = originalPos;
		
		iTween.MoveBy(gameObject, iTween.Hash("z",bobAmount,"time",time,"easetype", iTween.EaseType.easeInOutSine, "looptype", iTween.LoopType.pingPong));
	}
	
	void OnDisable()
	{
		if (gameObject)
		{
			iTween.Stop(gameObject);
		}
	}
}
