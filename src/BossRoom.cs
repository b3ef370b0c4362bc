/*
 * Switches a room between an intact model and a broken one in two stages and reveals the boss.
 * Crack freezes the broken model on its first animation frame, and Break plays that animation,
 * shows the boss and hides the debris chunks ten seconds later.
 */
using UnityEngine;
using System.Collections;

public class BossRoom : MonoBehaviour {

	public GameObject unbroken;
	public GameObject broken;
	public GameObject boss;
	public GameObject[] brokenChunks;
	
	void Start () {
	
	}
	
	void OnEnable(){
		broken.SetActive(false);
		unbroken.SetActive(true);
		boss.SetActive(false);
		
	}
	
	public void Crack(){
		
		
		ShowChunks();
		unbroken.SetActive(false);
		broken.SetActive(true);
		broken.animation["Take 001"].time = 0;
		broken.animation.Play();
		StartCoroutine(DelayStop());
	}
	
	IEnumerator DelayStop(){
		// Waiting one frame lets the clip sample at time zero before stopping, so the cracked pose
		// holds until Break.
		yield return null;
		broken.animation.Stop();
	}
	
	public void Break(){
		// This drops a HideChunks call still pending from an earlier Break.
		CancelInvoke();
		broken.animation.Play();
		boss.SetActive(true);
		Invoke("HideChunks", 10);
	}
	
	void HideChunks(){
		foreach(GameObject g in brokenChunks){
			g.SetActive(false);
		}
	}
	
	void ShowChunks(){
		foreach(GameObject g in brokenChunks){
			g.SetActive(true);
		}
	}
	
}
