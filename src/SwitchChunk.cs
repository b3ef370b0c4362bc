/*
 * Swaps between two alternative objects: enabling the component always shows originalChunk, and
 * each ToggleChunk call flips which of the two is active.
 */
using UnityEngine;

public class SwitchChunk : MonoBehaviour {
	public GameObject originalChunk;
	public GameObject switchedChunk;
	private bool switched;

	void OnEnable(){
		SetDefaultState();
	}
	
	public void ToggleChunk(){
		if(!switched){
			switched = true;
			switchedChunk.SetActive(true);
			originalChunk.SetActive(false);
		}else{
			SetDefaultState();
		}
	}
	
	private void SetDefaultState(){
		switched = false;
		switchedChunk.SetActive(false);
		originalChunk.SetActive(true);
	}
}
