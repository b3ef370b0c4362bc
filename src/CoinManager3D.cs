/*
 * Places coin spots for a COINSPLOSION and launches pooled Coin3D pieces at them, cycling both
 * pools by taking the head and appending it back. Spot x positions walk in 0.25 steps that bounce
 * off ±Globals.xRange. It also counts down the heart and collectable buffers that Coin3D reads to
 * space out those drops.
 */
using System.Collections.Generic;
using UnityEngine;

public class CoinManager3D : MonoBehaviour 
{
	public GameObject ground;
	public GameObject[] coinspots;
	public GameObject[] coins;

	int heartBufferMax;
	int coinCount;
	float lastCoinX;
	bool coinRight;

	Vector3 startPos;
	List<GameObject> coinspotPool;
	List<GameObject> coinPool;

	public int heartBuffer {
		get;
		set;
	}

	public int collectableBuffer {
		get;
		set;
	}

	void Awake() {
		EventRouter.Subscribe(Globals.eventTypes.COINSPLOSION, GenerateCoins);

		coinspotPool = new List<GameObject>();
		coinPool = new List<GameObject>();
		
		lastCoinX = Random.Range (Globals.xRange*-1f,Globals.xRange);
		
		// Spots are taken by the same index, so coinspots needs at least as many entries as coins.
		for (int i = 0; i < coins.Length; i++) {
			coinspotPool.Add(coinspots[i]);
			coinPool.Add(coins[i]);

		}
	}

	void OnEnable() {
		if(Globals.portalDifficulty == 0) {
			heartBufferMax = 20;
		}
		else if( Globals.portalDifficulty == 1) {
			heartBufferMax = 40;
		}
		else if( Globals.portalDifficulty == 2) {
			heartBufferMax = 60;
		}

		heartBuffer = heartBufferMax;
		
		
		collectableBuffer = 5;
	}

	void GenerateCoins (EventRouter.Event evt) {

		int numberOfCoins = (int)evt.Data[0];
		startPos = (Vector3)evt.Data[1];

		coinCount = 0;

		for (int i = 0; i < numberOfCoins; i++) {
			AssignCoinspot(null);
		}


	}

	public void AssignCoinspot(GameObject go) {
		bool newCoin = false;
		// Null means a fresh spot from the pool; a spot passed in by CoinSpot after a trigger hit
		// is only placed again.
		if(go==null) {
			go = coinspotPool[0];
			coinspotPool.RemoveAt(0);
			newCoin = true;
		}
		
		go.transform.position = transform.position;
		go.transform.rotation = transform.rotation;
		
		//affecting treasure distribution
		if(Random.Range(0,5)==1) coinRight = !coinRight;

		float coinX = lastCoinX;
		
		//affecting treasure distribution
		if(coinRight) {
			coinX += 0.25f;
		}
		else {
			coinX -= 0.25f;
		}
		
		// Clamping flips the direction: stepping right from 0.9 with xRange 1 stops at 1 and heads
		// left next.
		if(coinX<Globals.xRange*-1f) {
			coinX = Globals.xRange*-1f;
			coinRight=true;
		}
		else if(coinX>Globals.xRange) {
			coinX = Globals.xRange;
			coinRight=false;
		}
		
		// Integer overload, so 40 to 59 degrees around the ground.
		float coinZ = Random.Range(40,60);
		
		lastCoinX = coinX;
		
		go.transform.Translate(Vector3.right * coinX);
		go.transform.RotateAround(ground.transform.position, Vector3.right, coinZ);

		go.SetActive(true);

		if(newCoin) {
			coinspotPool.Add(go);
			coinCount++;
		}

	}

	public void CreateCoin(GameObject coinspot) {


		GameObject go = coinPool[0];
		coinPool.RemoveAt(0);
	
		go.transform.position = startPos;
		// Toggling off and on reruns Coin3D's OnEnable, which rerolls what the piece shows.
		go.SetActive(false);
		go.SetActive(true);

		StartCoroutine(go.GetComponent<Coin3D>().BustAway(coinspot));
		

		if(!Globals.createdHeartThisQuest) heartBuffer--;

		collectableBuffer--;


		coinPool.Add(go);
	}

	public void ResetHeartBuffer() {
		heartBuffer = heartBufferMax;
	}

	public void ResetCollectableBuffer() {
		collectableBuffer = 5;
	}
}
