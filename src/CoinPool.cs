/*
 * Flies pooled coins from a COINSPLOSION's start point along a two-point path to the treasure
 * meter, reusing children in a shuffled round-robin order.
 */
using System.Collections.Generic;
using UnityEngine;

public class CoinPool : MonoBehaviour 
{
	public GameObject guiCam;
	public GameObject coinCam;
	public GameObject treasureMeter;

	Vector3 coinTargetPos;
	List<GameObject> coinList;

	void Awake() {
		EventRouter.Subscribe(Globals.eventTypes.COINSPLOSION, Coinsplosion);
	}
	
	void Start() {
		coinList = new List<GameObject>();
		for (int i = 0; i < transform.childCount; i++) {
			// Inserting each child at a random index shuffles the order.
			coinList.Insert(Random.Range (0,coinList.Count+1),transform.GetChild(i).gameObject);
		}
		Invoke("CalculateEndPoint",5f);
	}

	void CalculateEndPoint() {
		// Projects one unit below the meter through the GUI camera to the screen, then back into
		// the coin camera's space.
		Vector3 coinSplode = guiCam.camera.WorldToScreenPoint(treasureMeter.transform.position-Vector3.up);
		coinTargetPos = coinCam.camera.ScreenToWorldPoint(coinSplode);
	}
	
	public void Coinsplosion(EventRouter.Event evt) {
		int coinCount = (int)evt.Data[0];
		Vector3 startPos = (Vector3)evt.Data[1];
		
		Vector3[] path = new Vector3[]{coinCam.transform.position+ Vector3.forward*3+Vector3.right*2+Vector3.up*-2, coinTargetPos};
		
		for (int i = 0; i < coinCount; i++) {
			GameObject tmpCoin = coinList[0];
			coinList.RemoveAt(0);

			tmpCoin.transform.position = startPos; 
			tmpCoin.transform.Translate(Random.Range(-0.5f,0.5f),Random.Range(-0.5f,0.5f),0);
			tmpCoin.SetActive(true);
			iTween.Stop(tmpCoin);
			float tmpTime = Random.Range(0.8f,1.2f);
			// Ignoring time scale keeps coins moving while Time.timeScale is lowered.
			iTween.MoveTo(tmpCoin, iTween.Hash("path", path, "time", tmpTime, "easetype", iTween.EaseType.easeInQuad, "oncomplete", "Deactivate","ignoretimescale",true));
			
			coinList.Add(tmpCoin);
		}
	}
	
}
