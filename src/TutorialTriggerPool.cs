/*
 * Hands out pooled trigger objects in turn, parenting one to a target transform and zeroing its
 * local pose. Type 0 takes from avoidTriggers and any other value from jumpoverTriggers, with one
 * shared counter cycling 0 to 4 for both arrays.
 */
using UnityEngine;

public class TutorialTriggerPool : MonoBehaviour {
	public GameObject[] avoidTriggers;
	public GameObject[] jumpoverTriggers;

	private int attachCount;

	void Awake () {
		for(int i = 0; i < avoidTriggers.Length; i++){
			avoidTriggers[i].SetActive(false);
			jumpoverTriggers[i].SetActive(false);
		}
	}

	void Update () {
	
	}

	public void AttachTrigger(Transform targetTransform, int type){
		GameObject pickedObj = null;
		if(type == 0){
			pickedObj = avoidTriggers[attachCount];
		}else{
			pickedObj = jumpoverTriggers[attachCount];
		}
		pickedObj.SetActive(true);
		pickedObj.transform.parent = targetTransform;
		pickedObj.transform.localPosition = Vector3.zero;
		pickedObj.transform.localRotation = Quaternion.identity;
		attachCount += 1;
		// After the fifth attach the counter wraps to 0, reusing the first trigger wherever it is
		// attached.
		if(attachCount >= 5){
			attachCount = 0;
		}
	}
}
