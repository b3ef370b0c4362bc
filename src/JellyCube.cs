using UnityEngine;

/// <summary>
/// The jelly-cube trap. Wiggle squashes it and lets it spring back to its own scale when the
/// player lands in it or punches it.
/// </summary>
public class JellyCube : MonoBehaviour {

	private Vector3 originalScale;

	void Awake () {
		originalScale = transform.localScale;
	}
	
	/// <summary>
	/// Restarting from the rest scale keeps quick repeated wiggles from growing or shrinking it.
	/// </summary>
	public void Wiggle()
	{
		iTween.Stop(gameObject);
		transform.localScale = originalScale;
		iTween.ScaleFrom(gameObject, iTween.Hash(
									"scale", new Vector3(originalScale.x*1.25f, originalScale.y*0.75f, originalScale.z*1.25f),
									"time", 0.5f,
									"easetype", iTween.EaseType.easeOutElastic));
	}
}
