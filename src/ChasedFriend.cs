/*
 * Drives the chase: the victim and each mob member turn about the ground's position on the x axis
 * toward a shared target distance, while the victim drifts sideways. OnEnable picks the mob and
 * victim from Globals and sets the distance range. The Pull and Push methods move the target
 * within that range. Removing the last mob member clears the chase, and a time freeze attaches
 * this object to the ground until RESTORETIME.
 */
using System.Collections.Generic;
using UnityEngine;


public class ChasedFriend : MonoBehaviour 
{
	public Transform ground;
	public GameObject victim;
	public GameObject mobRoot;
	public GameObject player;
	public GameObject timer;
	public GameObject guiJunk;
	public GameObject[] victims;
	public GameObject[] mobs;
	
	GameObject victimRoot;
	Transform originalParent;
	List<GameObject> mobGuys;
	float[] mobZDists;
	float originalDistance;
	
	float timeToNextHoriMove;
	float horiMoveCounter;
	float targetX;
	float enemyAttack;
	float targetZDist;
	float minZ;
	float distBetweenEnemies;

	bool mobRush;
	bool cleared;
	bool timeFroze;
	
	public float fallbackRate { get; set; }

	void Awake() {
		EventRouter.Subscribe(Globals.eventTypes.RESET, ResetMe);
		EventRouter.Subscribe(Globals.eventTypes.RESTORETIME, TimeRestored);
		
		
		originalParent = transform.parent;
		timeToNextHoriMove = Random.Range(1f,4f);

		
		mobGuys = new List<GameObject>();
		victimRoot = victims[0].transform.parent.gameObject;
		
	}

	void OnEnable () {
		
		
		iTween.Stop(gameObject,true);
		fallbackRate = 0.1f;
		transform.parent = originalParent;
		distBetweenEnemies = 5f;
		// Each mob member trails the target by its entry: -1, -6, -11, -16 and -21 with a spacing
		// of 5.
		mobZDists = new float[]			{-1f, distBetweenEnemies*-1 -1f, distBetweenEnemies*-2 -1f, distBetweenEnemies*-3 -1f, distBetweenEnemies*-4 -1f};


		mobRoot = mobs[Globals.nextChaseMob];
		for (int i = 0; i < mobs.Length; i++) {
			if(i==Globals.nextChaseMob) {
				mobs[i].SetActive(true);
			}
			else {
				mobs[i].SetActive(false);
			}
		}
		
		victim = victims[Globals.nextFriend];
		for (int i = 0; i < victims.Length; i++) {
			if(i==Globals.nextFriend) {
				victims[i].SetActive(true);
			}
			else {
				victims[i].SetActive(false);
			}
		}
		
		
		for (int i = 0; i < mobRoot.transform.childCount; i++) {
			var tmpGO = mobRoot.transform.GetChild(i).gameObject;
			mobGuys.Add(tmpGO);
			
			tmpGO.transform.localPosition = new Vector3(Random.Range(-0.3f, 0.3f), 0,0);
			tmpGO.transform.localRotation = Quaternion.identity;
			mobGuys[i].transform.RotateAround(ground.position,Vector3.right, 50);
			// Setting i to 99 ends the loop, so at difficulty 2 with a short next quest only the
			// first child joins the mob.
			if(Globals.portalDifficulty == 2 && ground.GetComponent<DifficultyColorChanger>().NextQuestIsShort()) {
				i=99;
			}

		}
		foreach(GameObject guy in mobGuys) {
			guy.SetActive(true);
		}
		
		transform.RotateAround(ground.position, Vector3.right, targetZDist);
		SetMaxDistance();
		// PushForward's cap is the distance SetMaxDistance gives for this mob.
		originalDistance = targetZDist;
		// The closest target keeps room for every member: three members give (3-1)*5+1.5 = 11.5,
		// against a starting target of 3*5+5 = 20.
		minZ = (mobGuys.Count-1)*distBetweenEnemies + 1.5f;
		
		cleared = false;
		timeFroze = false;
	}
	
	void SetMaxDistance() {
		targetZDist = (mobGuys.Count*distBetweenEnemies)+5;
	}
	
	void LateUpdate() {
		
		
		if(timeFroze) {
			
			if(victim.transform.position.z<0f)
				Cleared();
		}
		
		if(timeFroze)
			return;

			// The victim's z minus y serves as its current distance; turning by the gap times ten
			// degrees per second eases it toward the target and stops at zero gap.
			float victimTargetDistZ = (targetZDist - (victimRoot.transform.position.z-victimRoot.transform.position.y));
			victimRoot.transform.RotateAround(ground.position,Vector3.right, victimTargetDistZ*Time.deltaTime*10f);
		
		for (int i = 0; i < mobGuys.Count; i++) {
			
			float mobTargetDistZ = (targetZDist + mobZDists[i] - (mobGuys[i].transform.position.z-mobGuys[i].transform.position.y));
			mobGuys[i].transform.RotateAround(ground.position,Vector3.right, mobTargetDistZ*Time.deltaTime*10f);
			
		}
		
		float horiDistX = (targetX - victimRoot.transform.position.x);
		victimRoot.transform.Translate(horiDistX*Time.deltaTime*1f,0,0);
		// The mob follows the same gap at half the rate, so it lags the victim sideways.
		mobRoot.transform.Translate(horiDistX*Time.deltaTime*0.5f,0,0);
		
		horiMoveCounter+=Time.deltaTime;
		if(horiMoveCounter>timeToNextHoriMove) {
			
			targetX = Random.Range(Globals.xRange*-1f, Globals.xRange);
			horiMoveCounter = 0f;
			timeToNextHoriMove = Random.Range(1f,4f);
		}
		
		if(targetZDist<minZ) {
			targetZDist = minZ;
		}
		
		if(Globals.timeFrozen && !timeFroze) {
			// Parenting to the ground on the first frozen frame makes the group ride the ground
			// until TimeRestored undoes it.
			timeFroze = true;
			transform.parent = ground;
		}
		
	}
	
	public void PullBack(float pullBackAmount) {
		
		targetZDist -= pullBackAmount;
		if(targetZDist<minZ)
			targetZDist = minZ;
	}
	
	public void PushForward(float pushForwardAmount) {
		
		targetZDist += pushForwardAmount;
		if(targetZDist>originalDistance) {
			targetZDist = originalDistance;
		}
	}
	
	public void PushForwardMax() {
		SetMaxDistance();
		
		// Goes 2.5 past the cap that PushForward keeps, for example 22.5 for three members; the
		// next PushForward call snaps it back to the cap.
		targetZDist += 2.5f;
	}
	
	public void RemoveMobguy(GameObject guy) {
		

		mobGuys.Remove(guy);
		
		if(mobGuys.Count>0) {
			minZ -= distBetweenEnemies;
			timer.GetComponent<Timer>().ResetTimer();
		} else {
			timer.GetComponent<Timer>().StopCounting();
			// The cleared flag in Cleared keeps this delayed call and the frozen-time check from
			// clearing the chase twice.
			Invoke("Cleared",3);
			player.GetComponent<PlayerMove>().SetInvincible(3);
			guiJunk.GetComponent<GUIManager>().DisableFriendAbilities();
		}

		
		
	}
	
	void Cleared() {
		if(!cleared) {
			Camera.main.GetComponent<CameraManager>().ClearChase();
			cleared = true;
		}
	}
	
	void ResetMe (EventRouter.Event evt) {


		foreach(GameObject guy in mobGuys)
			guy.SetActive(false);
		

		// Emptying the list matters because OnEnable only appends to it.
		mobGuys.Clear();


		
		gameObject.SetActive(false);
		
	}

	void TimeRestored(EventRouter.Event evt) {
		timeFroze = false;
		transform.parent = originalParent;
	}
}
