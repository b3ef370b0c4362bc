/*
 * Shifts the material's main texture by a random half-step offset each time the object is enabled.
 */
using UnityEngine;

public class RandomizeTextureOffset : MonoBehaviour {

	public int size;
	void OnEnable(){
		// Integer Range excludes size, so a size of 2 gives 0 or 0.5 on each axis.
		Vector2 offset = new Vector2((float)UnityEngine.Random.Range(0, size) * 0.5f, (float)UnityEngine.Random.Range(0, size) * 0.5f);
		renderer.material.mainTextureOffset = offset;
	}

}
