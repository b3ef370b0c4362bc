using UnityEngine;

public class ParticleUnparent : MonoBehaviour {
	
	// Use this for initialization
	void Start () 
	{
	
	}
	
	
	// Update is called once per frame
	void LateUpdate () 
	{
		// Detaches when playback ends, so the object can be disabled without following the parent.
		if(!particleSystem.isPlaying)
		{
			transform.parent = null;
			gameObject.SetActive(false);
		}
	}
}
