/*
 * Counts collectables toward Globals.collectAmount, shows the count and the matching icon, and
 * pops its scale on each pickup. Reaching the target publishes CLEARALLENEMIES and then
 * QUESTCOMPLETED.
 */
using UnityEngine;

public class CollectableCounter : MonoBehaviour 
{
	
	public GameObject numberatorText;
	public GameObject denominatorText;
	public GameObject[] collectableIcons;
	

	public int collectableTarget = 10;
	
	int collectableCount;
	bool tweenMe;

	Vector3 originalScale;
	// Use this for initialization
	void Start () {
		originalScale = transform.localScale;
	}

	void LateUpdate() {
		if(tweenMe) {
			tweenMe = false;
			iTween.ScaleFrom(gameObject, iTween.Hash("scale", originalScale*1.5f, "time", 0.25f ) );
		}
	}
	
	void OnEnable() {

		ResetCount();
		denominatorText.GetComponent<EasyFontTextMesh>().Text = collectableTarget.ToString();
		numberatorText.GetComponent<EasyFontTextMesh>().Text = collectableCount.ToString();
		for (int i = 0; i < collectableIcons.Length; i++) {
			if(i==Globals.collectType) {
				collectableIcons[i].SetActive(true);
			}
			else {
				collectableIcons[i].SetActive(false);
			}
		}


	}
	
	void ResetCount() {
		collectableCount = 0;
		collectableTarget = Globals.collectAmount;
	}
	
	public void CollectableGET () {
		// Pickups past the target are ignored, so the two events go out once per enable.
		if(collectableCount>=collectableTarget)
			return;
		
		collectableCount++;
		numberatorText.GetComponent<EasyFontTextMesh>().Text = collectableCount.ToString();

		// Stopping the running pop and restoring the scale first keeps quick pickups from
		// compounding; LateUpdate then scales from 1.5 times back down over 0.25 seconds.
		iTween.Stop(gameObject);
		transform.localScale = originalScale;
		tweenMe = true;

		if(collectableCount >= collectableTarget) {
			EventRouter.Publish(Globals.eventTypes.CLEARALLENEMIES, this);
			EventRouter.Publish(Globals.eventTypes.QUESTCOMPLETED, this );
		}
	}
}
