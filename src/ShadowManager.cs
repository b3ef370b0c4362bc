using UnityEngine;
using System.Collections.Generic;

public class ShadowManager : MonoBehaviour {
	List<GameObject> shadows;
	
	void Awake()
	{
		//populate shadow list from children, for easier adding of shadow objects
		shadows = new List<GameObject>();
		for(int i = 0; i < this.transform.childCount; i++){
			shadows.Add(this.transform.GetChild(i).gameObject);
		}
	}
	
	void Update () {
	
	}
	
	/// <summary>
	/// Like PoofParticles.Poof but skips shadows still in use.
	/// </summary>
	public GameObject Poof()
	{
		//get least recently used shadow
		GameObject shadow = shadows[0];
		
		//put this shadow at the back of the queue for later use (if it finds an active shadow it will try again)
		shadows.Remove(shadow);
		shadows.Add(shadow);
		
		// Tries each shadow once until an inactive one turns up; if every child is active, the
		// last one tried is reused.
		for(int i = 1; i < shadows.Count && shadow.activeSelf; i++){
			shadow = shadows[0];
			shadows.Remove(shadow);
			shadows.Add(shadow);
		}
		
		//let obstacle handle shadow matching position
		
		return shadow;
	}
}
