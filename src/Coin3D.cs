/*
 * A pooled treasure piece that chooses on each enable to show a coin, heart, collectable or time
 * shard. CoinManager3D then starts BustAway, which arcs it to a high point before StartFalling
 * lets LateUpdate chase the target spot while slowing. Near the player a piece can be pulled to it
 * instead, and any piece past z -1 hides itself.
 */
using UnityEngine;
using System.Collections;

public class Coin3D : MonoBehaviour 
{
	public GameObject grafx;
	public GameObject ground;
	public GameObject coin;
	public GameObject coinManager;
	public GameObject guiJunk;
	public GameObject player;
	public GameObject heart;
	public GameObject collectableRoot;
	public GameObject timeshardRoot;
	public GameObject[] colliders;
	public GameObject[] collectables;
	int treasureSuckChecker;

	public GameObject target { get; set;}
	
	float grafxRotAmnt;
	float fallSpeed;
	
	bool fall;
	bool treasureSuck;
	
	void Start() {
	


	}
	
	void OnEnable () {
		

		EventRouter.Subscribe(Globals.eventTypes.CLEARALLENEMIES, EventDisable);
		EventRouter.Subscribe(Globals.eventTypes.CLEARALLENEMIESINSTANT, EventDisable);

		// Drops a pending EnableColliders from the previous use, so colliders stay off for a full
		// second after this enable.
		CancelInvoke();
		foreach(GameObject go in colliders) 
			go.SetActive(false);
		coin.SetActive(true);
		heart.SetActive(false);
		timeshardRoot.SetActive(false);
		collectableRoot.SetActive(false);
		treasureSuck = false;
		if(Globals.disableCoinGeneration) coin.SetActive(false);
		bool needToAddHealthFromMastery = false;
		if(Globals.gameMode == Globals.gameModes.CLASSIC && Globals.portalDifficulty == 0 ) {
			Globals.createdHeartThisQuest = false;

			needToAddHealthFromMastery = true;
		}

		if(!Globals.createdHeartThisQuest) {
			if(guiJunk.GetComponent<GUIManager>().GetMissingHealthCount()>0) {
				int heartBufferChk = coinManager.GetComponent<CoinManager3D>().heartBuffer;
				// In classic mode at difficulty 0 the heart flag resets on every enable and the
				// buffer is ignored, so any enable may roll a heart.
				if(needToAddHealthFromMastery) heartBufferChk = 0;
				if(heartBufferChk<=0) {
					// Odds shrink with difficulty and cleared quests: difficulty 1 with two quests
					// cleared gives 10+10+6 = 26, a 1 in 26 chance.
					int tmpRand = 10+Globals.portalDifficulty*10+Globals.questsCleared*3;
					if(Random.Range(0,tmpRand)==1) {
						heart.SetActive(true);
						coin.SetActive(false);
						coinManager.GetComponent<CoinManager3D>().ResetHeartBuffer();
						Globals.createdHeartThisQuest = true;
					}
				}
			}
		}

		if(Globals.gameMode == Globals.gameModes.COLLECT) {
			if(!heart.activeSelf) {
				if(coinManager.GetComponent<CoinManager3D>().collectableBuffer<=0 && Random.Range(0,5)==1) {
					collectableRoot.SetActive(true);
					coin.SetActive(false);
					coinManager.GetComponent<CoinManager3D>().ResetCollectableBuffer();
					
					for (int i = 0; i < collectables.Length; i++) {
						if(i==Globals.collectType) {
							collectables[i].SetActive(true);
						}
						else {
							collectables[i].SetActive(false);
						}
					}
					
				}
			}
		}

		// Time shards replace every other kind.
		if(Globals.createTimeshards) {
			coin.SetActive(false);
			heart.SetActive(false);
			collectableRoot.SetActive(false);
			timeshardRoot.SetActive(true);
		}

		if(!coin.activeSelf && !heart.activeSelf && !collectableRoot.activeSelf && !timeshardRoot.activeSelf) {
			gameObject.SetActive(false);
		}
		else
			Invoke("EnableColliders",1f);
		
	}
	
	void OnDisable() {
		EventRouter.Unsubscribe(Globals.eventTypes.CLEARALLENEMIES, EventDisable);
		EventRouter.Unsubscribe(Globals.eventTypes.CLEARALLENEMIESINSTANT, EventDisable);
	}
	
	void EnableColliders() {
		foreach(GameObject go in colliders) 
			go.SetActive(true);
	}
	
	public IEnumerator BustAway(GameObject targetObj) {

		if(!gameObject.activeSelf) yield break;
		
		target = targetObj;
		
		iTween.Stop(gameObject);
		fall = false;
		grafxRotAmnt = Random.Range(500,1000);
		transform.parent = ground.transform;
		yield return null;
		
		float bustAwayTime = Random.Range(0.4f,0.6f);
		// The high point sits halfway across in x, at height 0.2, three units short of the target
		// in z.
		Vector3 highPos = new Vector3(((transform.position.x+target.transform.position.x)*0.5f),0.2f,target.transform.position.z-3);
		iTween.MoveTo(gameObject , iTween.Hash("time", bustAwayTime, "position",highPos, "easetype", iTween.EaseType.easeOutSine) );
		iTween.RotateTo(gameObject, iTween.Hash("rotation", target.transform.eulerAngles, "easetype", iTween.EaseType.easeOutSine, "time", bustAwayTime) );
		
		Invoke("StartFalling", bustAwayTime);
	}

	void LateUpdate() {
				
		if(fall && !treasureSuck) {
			iTween.MoveUpdate(gameObject, target.transform.position, fallSpeed);
			// The speed drops 5 per second from 4.5 to a floor of 0.5, passing under 1 after 0.7
			// seconds, the threshold the pull checks use.
			fallSpeed-=Time.deltaTime*5;
			if(fallSpeed<0.5f) fallSpeed = 0.5f;
		}
		
		if(grafxRotAmnt>0) {
			grafx.transform.Rotate(0,grafxRotAmnt*Time.deltaTime,0);
			// The spin slows by 20 each second but never below 50, so it keeps turning.
			grafxRotAmnt-=Time.deltaTime*20;
			if(grafxRotAmnt<50)
				grafxRotAmnt=50;
		}
		
		
		if(transform.position.z <-1f) {
			transform.parent = null;
			gameObject.SetActive(false);
		}
		
		if(Globals.suckCollectables) {
			treasureSuckChecker ++;
			// The counter is never reset, so after five frames the check runs every frame while
			// pulling is on.
			if(treasureSuckChecker>5) 
				CheckTreasureSuck();
		}

		if(timeshardRoot.activeSelf && fall && fallSpeed<1) {
			treasureSuck = true;
		}

		if(treasureSuck) {
			// Nearer pieces arrive faster: z 3 gives 2.5 seconds, z -1 gives 0.5.
			float targetTime = ((transform.position.z*0.5f)+1f);
			iTween.MoveUpdate(gameObject,iTween.Hash("position",player.transform.position+(Vector3.up*0.5f),"time",targetTime));
		}
	
	}

	void CheckTreasureSuck() {
		if(transform.position.z <7.5f) {
			// Only a falling, slowed piece between z -1 and 7.5 and within 0.8 in x of the player
			// is pulled; anything else cancels the pull.
			if(transform.position.z >-1f && fall && fallSpeed<1) {
				float distToPlayer = player.transform.position.x-transform.position.x;
				if(distToPlayer < 0.8f && distToPlayer > -0.8f) {
						treasureSuck = true;
				}
				else {
					treasureSuck = false;
				}
			}
			else {
				treasureSuck = false;
			}
		}
		else {
			treasureSuck = false;
		}
	}
	
	void StartFalling() {
		fall = true;
		fallSpeed = 4.5f;
	}

	void EventDisable(EventRouter.Event evt) {
		gameObject.SetActive(false);
	}
	
}
