/*
 * Animates a face by setting a random texture offset from faceOffsets every talkTime seconds. When
 * the same index is drawn three times after itself, it steps to the next offset, so one offset is
 * shown at most three times in a row.
 */
using UnityEngine;

public class Talk : MonoBehaviour {
	public GameObject face;
	public Vector2[] faceOffsets;
	public float talkTime;

	private float totalTime;
	private int faceIndex;
	private int lastFaceIndex;

	private int faceIndexCombo;
	private int faceIndexThreshold = 3;

	void Start () {
	
	}

	void Update(){
		totalTime += Time.deltaTime;
		if(totalTime > talkTime){
			totalTime = 0;
			faceIndex = Random.Range(0, faceOffsets.Length);

			if(faceIndex == lastFaceIndex){
				faceIndexCombo += 1;
				if(faceIndexCombo >= faceIndexThreshold){
					faceIndexCombo = 0;
					faceIndex += 1;
					// Stepping past the last offset wraps to the first one.
					if(faceIndex >= faceOffsets.Length){
						faceIndex = 0;
					}
				}
			}else{
				faceIndexCombo = 0;
			}
			face.renderer.material.mainTextureOffset = faceOffsets[faceIndex];
			
			lastFaceIndex = faceIndex;
		}
	}
	
}
