/*
 * Shows one of three checklists and ticks off its boxes. Init picks the set and its target of 3, 2
 * or 3 checks; AddCheckmark reveals the next check with a shrinking pop and returns true once the
 * target is reached, and keeps returning true until the next Init. OnEnable hides every check and
 * all three lists, and the keypad plus key adds a check directly.
 */
using UnityEngine;

public class TutorialInstructions : MonoBehaviour {
	public GameObject instructionText;
	public GameObject[] checks;
	public GameObject[] checks2;
	public GameObject[] checks3;

	private int completedCount;
	private int checkmarkSet;
	private bool completed;
	private int targetCount = 5;

	void Awake () {
	
	}

	void Update () {
		if(Input.GetKeyDown(KeyCode.KeypadPlus)){
			AddCheckmark();
		}
	}

	void OnEnable(){
		for(int i = 0; i < checks.Length; i++){
			checks[i].SetActive(false);
		}

		for(int i = 0; i < checks2.Length; i++){
			checks2[i].SetActive(false);
		}

		for(int i = 0; i < checks3.Length; i++){
			checks3[i].SetActive(false);
		}

		// Each list's container is the grandparent of its first check.
		checks[0].transform.parent.parent.gameObject.SetActive(false);
		checks2[0].transform.parent.parent.gameObject.SetActive(false);
		checks3[0].transform.parent.parent.gameObject.SetActive(false);
	}

	public bool AddCheckmark(){
		if(completed){
			return true;
		}
		GameObject checkmark = null;
		if(checkmarkSet == 0){
			// completedCount indexes the set's array, so each set needs at least targetCount
			// entries.
			checkmark = checks[completedCount];
		}else if(checkmarkSet == 1){
			checkmark = checks2[completedCount];
		}else if(checkmarkSet == 2){
			checkmark = checks3[completedCount];
		}
		checkmark.SetActive(true);

		iTween.ScaleFrom(checkmark, iTween.Hash("time", 1, "scale", Vector3.one*5));
		
		completedCount += 1;
		if(completedCount >= targetCount){
			completed = true;
		}

		return completed;
	}

	public void Init(int textIndex){
		completed = false;
		completedCount = 0;
		checkmarkSet = textIndex;
		// Set 0 hides lists 2 and 3, while sets 1 and 2 hide only the list before them and leave
		// the others as they were.
		if(checkmarkSet == 0){
			targetCount = 3;
			checks[0].transform.parent.parent.gameObject.SetActive(true);
			checks2[0].transform.parent.parent.gameObject.SetActive(false);
			checks3[0].transform.parent.parent.gameObject.SetActive(false);
		}
		if(checkmarkSet == 1){
			targetCount = 2;
			checks[0].transform.parent.parent.gameObject.SetActive(false);
			checks2[0].transform.parent.parent.gameObject.SetActive(true);
		}else if(checkmarkSet == 2){
			targetCount = 3;
			checks2[0].transform.parent.parent.gameObject.SetActive(false);
			checks3[0].transform.parent.parent.gameObject.SetActive(true);
		}


	}
}
