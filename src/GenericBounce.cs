/*
 * Bobs the object by a fixed local offset in an endless ping-pong tween, restarting the bounce
 * each time it is enabled.
 */
using UnityEngine;

public class GenericBounce : MonoBehaviour {

	public float bounceX;
	public float bounceY;
	public float bounceTime;

	private Vector3 originalPos;

	// Use this for initialization
	void Awake () {
		originalPos = this.transform.localPosition;
	}
	
	void OnEnable () {
		iTween.Stop(gameObject);
		// Resetting here makes each enable start from the saved spot rather than from mid-bounce.
		transform.localPosition = originalPos;
		iTween.MoveBy (gameObject, iTween.Hash (
									"x", bounceX, "y", bounceY,
									"time", bounceTime,
									"easetype", iTween.EaseType.easeInOutSine,
									"looptype", iTween.LoopType.pingPong));
	}
}
