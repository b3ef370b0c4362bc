/*
 * Steps trailMaterial's texture through trailFrames whenever the accumulated time, scaled by
 * animationSpeed, passes 0.1 s, either once or looping back to the first frame.
 */
using UnityEngine;

public class TrailAnimator : MonoBehaviour {
	
	public Material trailMaterial;
	public Texture[] trailFrames;
	public float animationSpeed = 1f;
	
	private int dripFrame;
	private float dripAnimCount;

	public bool loop;

	void Start () {
	
	}

	void OnEnable () {
		dripFrame = 0;
		dripAnimCount = 0;
	}

	// Update is called once per frame
	void Update () {
		// Without loop it stops after showing the last frame, since dripFrame then equals the
		// array length.
		if(dripFrame < trailFrames.Length || loop){
			dripAnimCount += Time.deltaTime*animationSpeed;
			if(dripAnimCount > 0.1f){
				dripAnimCount = 0;

				trailMaterial.mainTexture = trailFrames[dripFrame];

				dripFrame += 1;
				if(loop && dripFrame > trailFrames.Length-1){
					dripFrame = 0;
				}
			}
		}
	}
}
