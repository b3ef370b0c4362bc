/*
 * Plays the player's arrival through a portal. OnEnable pops the portal open. One second later,
 * MaterializePlayer places the player root just in front of it, shrunk to zero and tilted. It then
 * tweens the root along a path to the world origin while growing and straightening it. After 0.75
 * s of that move, GameStarto hands control to PlayerMove and shrinks the portal. The shrink's
 * oncomplete restores the portal's scale and deactivates it, so the next enable starts from full
 * size.
 */
using UnityEngine;

public class PortalIntro : MonoBehaviour {
	
	public GameObject finnRoot;
	
	private Vector3 originalScale;
	private Vector3 finnTranslateAmount;
	
	void Awake () {
		originalScale = transform.localScale;
	}
	
	void OnEnable () {
		iTween.ScaleFrom(gameObject, iTween.Hash("scale", Vector3.zero, "easetype", iTween.EaseType.easeOutBack, "time", 0.5f));
		Invoke("MaterializePlayer", 1);
		EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.portalOpen, transform.position, transform));
	}
	
	void Update () {
		
	}
	
	void MaterializePlayer () {
		finnRoot.transform.position = transform.position + Vector3.up * -0.3f + Vector3.forward * 0.2f;
		finnRoot.transform.localEulerAngles = new Vector3(75, 0, 0);
		finnRoot.transform.localScale = Vector3.zero;
		finnTranslateAmount = new Vector3(0, finnRoot.transform.position.y * -1, finnRoot.transform.position.z * -1);
		
		finnRoot.transform.parent.GetComponent<PlayerMove>().animationController.SetBool("Jumping", true);
		
		EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.portalCreate, transform.position, transform));
		
		// The path's midpoint is half the start position lifted one unit, so the player arcs
		// upward before landing at the origin.
		Vector3[] path1 = {(finnRoot.transform.position * 0.5f) + Vector3.up, Vector3.zero};
		iTween.MoveTo(finnRoot, iTween.Hash("path", path1, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", false));
		
		iTween.ScaleTo(finnRoot, iTween.Hash("scale", Vector3.one, "time", 1, "easetype", iTween.EaseType.easeOutBack, "islocal", true));
		iTween.RotateTo(finnRoot, iTween.Hash("rotation", Vector3.zero, "time", 1, "easetype", iTween.EaseType.easeOutSine, "islocal", true));
		
		Invoke("GameStarto", 0.75f);
	}
	
	void GameStarto () {
		finnRoot.transform.parent.GetComponent<PlayerMove>().MoveAfterMaterializing();
		iTween.ScaleTo(gameObject, iTween.Hash("scale", Vector3.zero, "easetype", iTween.EaseType.easeInBack, "oncomplete", "YouCompleteMe", "time", 0.5f));
	}
	
	void YouCompleteMe () {
		transform.localScale = originalScale;
		gameObject.SetActive(false);
	}
}
