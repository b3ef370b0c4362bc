/*
 * Shows a used power-up item up close before applying it. ShowYourStuff freezes time, dims ambient
 * light, turns off fog, swaps to the self-lit material and moves the item in front of the main
 * camera. Its tweens ignore the time scale, so they still run. After two turns in SpinAround,
 * Activate restores time, lighting, fog and the item's original parent and pose, hides it, and
 * applies the effect by powerupType.
 */
using UnityEngine;

public class PowerupUse : MonoBehaviour {
	
	public enum powerupTypes {BOOSTJUICE, DUMBDUST, CHICKENSPRAY};
	
	public powerupTypes powerupType;
	
	public GameObject player;
	
	public Material normalMaterial;
	public Material selfLitMaterial;
	
	private Vector3 originalPos;
	private Vector3 originalRot;
	private Transform originalParent;

	private Color pauseAmbientLight = new Color(0.5f,0.5f,0.5f);
	
	void Awake () {
		originalPos = transform.localPosition;
		originalRot = transform.localEulerAngles;
		originalParent = transform.parent;
	}
	
	void Update () {
	}
	
	void OnEnable () {
		// Each enable starts on the normal material, since ShowYourStuff leaves the self-lit one
		// on.
		renderer.material = normalMaterial;
	}
	
	public void ShowYourStuff () {
		Time.timeScale = 0;
		RenderSettings.ambientLight = pauseAmbientLight;
		RenderSettings.fog = false;
		renderer.material = selfLitMaterial;
		transform.parent = Camera.main.transform;
		Vector3 targetPos = new Vector3(0, 0, 0.15f);
		Vector3 targetRot = new Vector3(-20, 0, -20);
		iTween.MoveTo(gameObject, iTween.Hash("islocal", true, "position", targetPos, "easetype", iTween.EaseType.easeInSine, "time", 1, "ignoretimescale", true));
		iTween.RotateTo(gameObject, iTween.Hash("islocal", true, "rotation", targetRot, "easetype", iTween.EaseType.easeInSine, "time", 1, "ignoretimescale", true, "oncomplete", "SpinAround"));
	}
	
	void SpinAround () {
		iTween.RotateBy(gameObject, iTween.Hash("y", 2, "time", 1.5f, "ignoretimescale", true, "easetype", iTween.EaseType.linear, "oncomplete", "Activate"));
	}
	
	void Activate () {
		// Time resumes at Globals.workingTimeScale rather than 1.
		Time.timeScale = Globals.workingTimeScale;
		RenderSettings.ambientLight = Color.white;
		RenderSettings.fog = true;
		transform.parent = originalParent;
		transform.localPosition = originalPos;
		transform.localEulerAngles = originalRot;
		gameObject.SetActive(false);
		if(powerupType == powerupTypes.BOOSTJUICE)
			player.GetComponent<PlayerMove>().UseBoostJuice();
		else if(powerupType == powerupTypes.DUMBDUST)
			EventRouter.Publish(Globals.eventTypes.USEDUMBDUST, this);
	}
}
