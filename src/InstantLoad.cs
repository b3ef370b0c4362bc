using UnityEngine;

public class InstantLoad : MonoBehaviour
{

	// Use this for initialization
	void Start ()
    {
        // Loads the named level as soon as this scene starts.
        Application.LoadLevel(Globals.instantLoadLevelName);
    }
	
	// Update is called once per frame
	void Update ()
    {
	
	}
}
