using UnityEngine;

public class GroundTextureOffset : MonoBehaviour {
	
	public Material groundMat;
	
	float speed = 2.2f;
	
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Scrolls 2.2 texture units per second along V on the assigned material itself, so every
		// user of that material scrolls too.
		groundMat.SetTextureOffset("_MainTex", groundMat.mainTextureOffset + Vector2.up * Time.deltaTime * speed);
		
	}
}
