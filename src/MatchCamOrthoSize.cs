using UnityEngine;

// This is so people can see some kind of 3D behind the android in the cameralayer
public class MatchCamOrthoSize : MonoBehaviour {
	
	public GameObject targetCam;
	
	void Start () {
	}
	
	// Update is called once per frame
	void LateUpdate () {
		// LateUpdate runs after the target camera's own Update changes, so this frame's zoom is
		// copied rather than last frame's.
		camera.orthographicSize = targetCam.camera.orthographicSize;
	}
}
