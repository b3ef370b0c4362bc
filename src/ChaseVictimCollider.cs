/*
 * Hops over obstacles it touches, or breaks those flagged noStompy, and can bob its parent. A jump
 * tweens local y up 0.5, stops on landing, then tweens back to the resting height; the jumping
 * flag blocks another jump until that fall tween's ClearJumpFlag runs.
 */
using UnityEngine;

public class ChaseVictimCollider : MonoBehaviour
{

	bool triggerFall;
	float neutralY;
	public bool floater;
	bool jumping;
	
	// Use this for initialization
	void Start () {
		if(floater)
			StartFloating();
		// Floating moves the parent, so this object's local y is still its resting height when
		// read here.
		neutralY = transform.localPosition.y;
	}

	void LateUpdate () {
		if(triggerFall) {
			triggerFall = false;
			iTween.MoveTo(gameObject, iTween.Hash("y",neutralY, "time", 0.5f, "easetype", iTween.EaseType.easeInSine, "islocal",true,"oncomplete","ClearJumpFlag"));
		}
	}
	
	void OnTriggerEnter(Collider collider) {
		
		if(collider.CompareTag("Obstacle") && !collider.transform.parent.GetComponent<Obstacle>().chaseRoot) {
			if(collider.transform.parent.GetComponent<Obstacle>().noStompy) {
				collider.transform.parent.GetComponent<Obstacle>().Break();
			}
			else if(!jumping) {
				jumping = true;
				VictimJump ();
			}	
		}
	}

	
	void StartFloating() {
		iTween.MoveBy(transform.parent.gameObject, iTween.Hash("y",0.2f, "time",1, "easetype", iTween.EaseType.easeInOutSine, "looptype", iTween.LoopType.pingPong));
	}

	void VictimJump() {
		iTween.MoveTo( gameObject, iTween.Hash("y", neutralY+0.5f, "time", 0.5f, "easetype", iTween.EaseType.easeOutQuad, "oncompletetarget", gameObject, "oncomplete","VictimLand", "islocal", true, "name", "victimjump"));

	}

	void VictimLand() {

		iTween.StopByName(gameObject,"victimjump");
		triggerFall = true;


	}
	
	void ClearJumpFlag() {
		jumping = false;
	}
}
