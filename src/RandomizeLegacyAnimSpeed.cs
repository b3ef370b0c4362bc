/*
 * Sets one named legacy animation clip to a random playback speed once, at start.
 */
using UnityEngine;

public class RandomizeLegacyAnimSpeed : MonoBehaviour {

	public string animName;
	public float aniMin;
	public float aniMax;
	void Start () {
		float randomSpeed = UnityEngine.Random.Range(aniMin,aniMax);
		animation[animName].speed = randomSpeed;
	}
}
