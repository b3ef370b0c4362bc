/*
 * When enabled, puts the player into a cinematic state, pauses ground rotation, hides the shadow,
 * stops monster movement and moves the main camera to cam1. It then plays a laugh sound through
 * the event router and eases the camera forward over 2 seconds. Half a second after that tween
 * ends, SceneEnd turns the powerups object back on.
 */
using UnityEngine;

public class ChooseGoose : MonoBehaviour {
	public GameObject cam1;
	public GameObject player;
	public GameObject playerShadow;
	public GameObject ground;
	public GameObject powerups;
	public GameObject[] deactivateCams;
	
	void OnEnable () {
		player.GetComponent<PlayerMove>().ResetFinnStuff();
		player.GetComponent<PlayerMove>().SetCinematicState(true);
		ground.GetComponent<GroundRotate>().PauseRotation();
		playerShadow.SetActive(false);
		cam1.transform.localPosition = new Vector3 (0, 0.35f, -3);
		// Runs after cam1's local position is set, so the main camera copies cam1's new world
		// position.
		Camera.main.transform.position = cam1.transform.position;
		Camera.main.transform.eulerAngles = Vector3.zero;
		Globals.monsterMoveScalar = 0;
		
		EventRouter.Publish(Globals.eventTypes.ADDTREASUREJUICE, this, 9999999f);
		
		object[] parm = new object[] {
			12, Camera.main.transform.position + Vector3.forward * 4 + Vector3.up * -1f
		};

		Vector3 pos1 = new Vector3(0.0f, 0.2f, -0.4f);
		iTween.MoveTo(Camera.main.gameObject, iTween.Hash("position", pos1, "time", 2, "easetype", iTween.EaseType.easeOutSine));
		
		Laugh();
		// 2.5 seconds is longer than the 2-second camera tween, so powerups appear only after the
		// camera has settled.
		Invoke("SceneEnd", 2.5f);
	}

	private void Laugh(){
		EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.chooseGoose, Camera.main.transform.position, null));
	}
	
	private void SceneEnd(){
		powerups.SetActive(true);
		powerups.GetComponent<PowerupGet>().NotEndOfQuest();
	}
}
