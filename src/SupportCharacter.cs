using UnityEngine;

public class SupportCharacter : MonoBehaviour {
	public GameObject grafx;

	// Use this for initialization
	void Awake () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Sets only the layer of grafx itself; its children keep their own layers.
	/// </summary>
	public void ChangeRenderLayer(int rl){
		grafx.layer = rl;
	}
}
