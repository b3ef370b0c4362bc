using UnityEngine;

/// <summary>
/// The jelly-cube trap. Wiggle squashes it and lets it spring back to its own scale when the
/// player lands in it or punches it. The landing's wiggle is the first while it holds the player;
/// once the punches after it reach the hit points of the cube's own Obstacle, the cube breaks and
/// lets the player go.
/// </summary>
public class JellyCube : MonoBehaviour {

	public GameObject player;

	private Vector3 originalScale;
	private int wiggleCount;

	void Awake () {
		originalScale = transform.localScale;
	}

	// The pool reuses the cube, so the count starts over.
	void OnEnable () {
		wiggleCount = 0;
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
		EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.jellyPunch, transform.position, null));

		// The landing's wiggle comes before the punches, so they reach the hit points one wiggle later.
		wiggleCount++;
		Obstacle obstacle = GetComponent<Obstacle>();
		if(wiggleCount > obstacle.hitPoints)
		{
			obstacle.Break();
			EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.jellyExplode, transform.position, null));
			player.GetComponent<PlayerMove>().UnTrap();
		}
	}
}
