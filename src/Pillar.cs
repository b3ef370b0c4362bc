/*
 * Drives a falling pillar obstacle. Once its world z drops below 10 while idle, it plays the
 * Attack animation and schedules a fall sound. The tomb type also plays a stone sound at once and
 * flashes its warning planes. OnEnable returns it to Idle, turns the collider back on and, for
 * tombs, restores the warning material saved in Awake. A global time freeze stops the animation
 * once and forces ATTACK, so the trigger cannot fire afterwards.
 */
using UnityEngine;
using System.Collections;

public class Pillar : MonoBehaviour {
	public enum pillartypes{CANDY, TOMB}
	enum states{IDLE, ATTACK}
	
	public GameObject attackMesh;
	public GameObject collideCube;
	public GameObject[] warningPieces;
	bool reverse = false;
	bool froze = false;

	Material originalMat;
	public pillartypes pillartype;
	
	states state;
	
	void Awake()
	{
		if(pillartype == pillartypes.TOMB){
			// Only the first warning piece's material is saved, and OnEnable puts it back on every
			// piece.
			originalMat = warningPieces[0].renderer.material;
		}
	}
	
	// Use this for initialization
	void Start () 
	{
		state = states.IDLE;
	
		if(this.transform.localRotation.x < 0f)
			reverse = true;
	}
	
	void OnEnable()
	{
		if(pillartype == pillartypes.TOMB){
			foreach(GameObject warningPlane in warningPieces){
				warningPlane.renderer.material = originalMat;
			}
		}
		
		state = states.IDLE;
		attackMesh.animation.Play("Idle");
		collideCube.SetActive(true);
		froze = false;
	}

	void FixedUpdate () 
	{
		if(this.transform.position.z < 10f && state == states.IDLE)
		{
			state = states.ATTACK;
			attackMesh.animation.Play("Attack");

			if(pillartype == pillartypes.CANDY){
				Invoke("CandyFallSound",1f);
			}
			else{
				EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.bustObstacleStone3, this.transform.position, null));
				Invoke("StoneFallSound",1.5f);
				StartCoroutine(FlashyTelegraph());
			}
		}
		
		if(Globals.timeFrozen && !froze)
		{
			froze = true;
			attackMesh.animation.Stop();
			state = states.ATTACK;
			//Get rid of its collider if it has fallen but is still hovering in the ground
			if(this.transform.position.z > 5f)
				collideCube.SetActive(false);
		}
	}

	void CandyFallSound(){
		EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.candycane, this.transform.position, null));
	}

	void StoneFallSound(){
		EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.bustObstacleStone, this.transform.position, null));
	}

	IEnumerator FlashyTelegraph(){
		yield return new WaitForSeconds(1f);
		// Each of the three pulses sets _CrossFadeAmount to 1 for 0.075 s and then to 0 for 0.1 s.
		// The flashing therefore runs from 1 s to about 1.525 s after the attack starts (1 + 3 ×
		// 0.175).
		for(int i = 0; i < 3; i++){
			foreach(GameObject warningPlane in warningPieces){
				warningPlane.renderer.material.SetFloat("_CrossFadeAmount", 1f);
			}
			yield return new WaitForSeconds(0.075f);
			foreach(GameObject warningPlane in warningPieces){
				warningPlane.renderer.material.SetFloat("_CrossFadeAmount", 0f);
			}
			yield return new WaitForSeconds(0.1f);
		}
		yield return null;
	}
}
