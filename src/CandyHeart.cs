/*
 * Drives a walking obstacle. Each time it is enabled it picks a random texture offset and speed,
 * and sets its look and break strength from the difficulty. FixedUpdate orbits it around the
 * ground until z reaches 10 or it is hit. A RESTORETIME event puts back the animation speed that
 * frozen time set to zero.
 */
using UnityEngine;

public class CandyHeart : MonoBehaviour {

	enum states {WALK, HIT};
	private states state;
	public Animator animator;
	public GameObject grafx;
	public GameObject ground;
	public Texture normalTexture;
	public Texture hardTexture;
	private float movSpeed = 5f;

	// Use this for initialization
	void Awake () {
		EventRouter.Subscribe(Globals.eventTypes.RESTORETIME, RestoreAnim);
	}
	
	void OnEnable () {
		state = states.WALK;
		// Random.Range with int bounds returns 0 or 1, so each offset is 0 or .5, giving four
		// possible offsets.
		float xRand = Random.Range(0, 2) * .5f;
		float yRand = Random.Range(0, 2) * .5f;
		grafx.renderer.material.SetTextureOffset("_MainTex", new Vector2(xRand, yRand));
		movSpeed = Random.Range(1f, 4f);
		// A movSpeed from 1 to 4 gives animator speeds from 1.1 to 1.7, the same formula
		// RestoreAnim reapplies.
		animator.speed = .9f + movSpeed * .2f;
		if (Globals.portalDifficulty >= 1) {
			gameObject.GetComponent<Obstacle>().breakStrength = 1;
			grafx.renderer.material.mainTexture = hardTexture;
		} else if (Globals.portalDifficulty == 0){
			gameObject.GetComponent<Obstacle>().breakStrength = 0;
			grafx.renderer.material.mainTexture = normalTexture;
		}
	}

	void FixedUpdate () {
		if (animator.GetBool("Hit")) {
			animator.SetBool("Hit", false);
			state = states.HIT;
		}

		if (transform.position.z < 10f && state == states.WALK) {
		transform.RotateAround(ground.transform.position, Vector3.right, Time.deltaTime * movSpeed * -1f * Globals.monsterMoveScalar);
		}
		if (Globals.timeFrozen) {
			animator.speed = 0f;
		}

	}

	void RestoreAnim (EventRouter.Event evt) {
		animator.speed = .9f + movSpeed * .2f;
	}
}
