using UnityEngine;

public class BlobShadow : MonoBehaviour {


	public GameObject target;

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void LateUpdate () 
	{
        // Keeps its own height and follows only X and Z.
        transform.position = new Vector3(target.transform.position.x, transform.position.y, target.transform.position.z);
	}
}
