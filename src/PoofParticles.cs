using UnityEngine;
using System.Collections.Generic;

public class PoofParticles : MonoBehaviour {
	List<GameObject> particles;
	
	void Awake()
	{
		particles = new List<GameObject>();
		for(int i = 0; i < this.transform.childCount; i++){
			particles.Add(this.transform.GetChild(i).gameObject);
		}
	}
	
	void Update () {
	
	}
	
	/// <summary>
	/// Round-robin reuse: returns the oldest particle object and moves it to the back, even if it
	/// is still playing. Throws on an empty list.
	/// </summary>
	public GameObject Poof()
	{
		GameObject universalPoofer = particles[0];
		
		//put this particle at the back of the queue for later use
		particles.Remove(universalPoofer);
		particles.Add(universalPoofer);
		
		return universalPoofer;
	}
}
