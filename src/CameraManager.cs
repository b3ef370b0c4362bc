/*
 * Runs the game's scripted cut scenes (friend delivery and hand-over, mobile boss capture and
 * rescue, high five, portal exit, showdown boss intro and the static boss punch) by moving this
 * object's transform from shot to shot, toggling camera and prop objects, and publishing music,
 * sound and game events through EventRouter. The IEnumerator scenes do nothing unless started with
 * StartCoroutine. Most of them turn guiCam off and fastforwardCam on, pause GroundRotate, stage
 * shots between WaitForSeconds pauses, then undo those switches and hand control back to
 * PlayerMove. Which friend, boss or sound is used comes from Globals fields: nextFriend and
 * deliverToFriend are 1-based, while nextMobileBoss and showdownBoss are 0-based. The shared
 * playerRotateAround counter lets a scene start the player behind a spot and have LateUpdate walk
 * it forward, and quest completion is signalled with QUESTCOMPLETED, often through a delayed
 * Invoke.
 */
using UnityEngine;
using System.Collections;

public class CameraManager : MonoBehaviour
{
	/// <summary>
	/// Must carry a PlayerMove component; scenes also set its position, rotation and scale
	/// directly.
	/// </summary>
	public GameObject player;
	/// <summary>
	/// Active only during PunchStaticBoss, which places it at the punchBossCamPos and
	/// punchBossCamRot entries picked by Globals.showdownBoss.
	/// </summary>
	public GameObject punchBossCam;
	public GameObject sceneMissingCam;
	/// <summary>
	/// Its TextMesh text is replaced by TempLoserScreen and put back to the default by ResetMe.
	/// </summary>
	public GameObject sceneMissingText;
	/// <summary>
	/// Needs GroundRotate, EnvironmentTransition and SpawnBaddies components, and its position is
	/// the pivot for every RotateAround applied to the player.
	/// </summary>
	public GameObject ground;
	public GameObject guiManager;
	/// <summary>
	/// Its position and angles are the end point of ZoomOnTimeTotem; PortalSuck detaches its parent
	/// from that parent's own parent and then disables it.
	/// </summary>
	public GameObject TTcam;
	public GameObject gameRoot;
	public GameObject mapRoot;
	public GameObject guiCam;
	/// <summary>
	/// Every scene that turns this on also turns it off at its end, with guiCam switched the
	/// opposite way.
	/// </summary>
	public GameObject fastforwardCam;
	/// <summary>
	/// Needs a ParticleSystem; scenes toggle it off and on before Play, then Stop, Clear and
	/// disable it, so each burst starts from nothing.
	/// </summary>
	public GameObject windlines;
	/// <summary>
	/// Must have a parent: Awake caches that parent as cageRoot, and scenes show, hide and place
	/// the parent rather than the cage itself.
	/// </summary>
	public GameObject cage;
	public GameObject highFiveParticle;
	public GameObject highFiveBg;
	/// <summary>
	/// Its Camera field of view is changed by ShowdownBossIntro, and InitHighFive turns it off
	/// while highFiveBg is shown.
	/// </summary>
	public GameObject bgCam;
	
	public GameObject friendManager;
	public GameObject fpFireParticles;
	public GameObject fpFlower;
	public GameObject lspMirror;
	public GameObject rainicornGrass;
	
	public GameObject introPortal;
	public GameObject timeTotem;
	public GameObject fadeManager;
	
	public GameObject finnVoice;
	
	/// <summary>
	/// Shown only on a 1-in-30 roll in two scenes, but its position is set every time whether or
	/// not it was shown.
	/// </summary>
	public GameObject snail;

	
	// ai bosses
	public GameObject[] mobileBosses;
	
	// captured friends
	public GameObject[] capturedFriends;

	
	/// <summary>
	/// Indexed by the 0-based friendex passed to InitHighFive; the parent of entry 0 is moved as
	/// the root of the whole group.
	/// </summary>
	public GameObject[] highfiveFriends;
	
	/// <summary>
	/// Indexed by Globals.nextFriend - 1 and Globals.deliverToFriend - 1, so both globals must lie
	/// between 1 and the array length.
	/// </summary>
	public GameObject[] deliveryFriends;
	/// <summary>
	/// Parallel to highfiveFriends; each Animator is driven through a bool parameter named
	/// HighFive.
	/// </summary>
	public Animator[] highfiveFriendAnimators;
	/// <summary>
	/// Parallel to deliveryFriends, entry for entry; the scenes play a state named Confused on
	/// them.
	/// </summary>
	public Animator[] deliveryFriendAnimators;
	
	/// <summary>
	/// Must contain the clip named Lockhit, played when the cage lock is punched.
	/// </summary>
	public Animation cageAnimation;
	
	/// <summary>
	/// Filled in Start with three entries, one for each showdownBoss value 0 to 2, so
	/// PunchStaticBoss depends on Start having run.
	/// </summary>
	private Vector3[] punchBossCamPos;
	private Vector3[] punchBossCamRot;
	
	/// <summary>
	/// Degrees the player still has to turn around the ground; scenes set it and LateUpdate uses it
	/// up at 20 per second.
	/// </summary>
	private float playerRotateAround;
	private GameObject cageRoot;
	/// <summary>
	/// tempPos and tempRot hold the viewpoint saved by ZoomOnTimeTotem, which ZoomFromTimeTotem
	/// reads to return there.
	/// </summary>
	private Vector3 tempPos;
	private Vector3 tempRot;
	
	void Awake () 
	{
		// ResetMe runs on every RESET event, including the one PortalSuck publishes.
		EventRouter.Subscribe(Globals.eventTypes.RESET, ResetMe);
		// Throws if cage has no parent, because the parent is what the scenes activate and
		// position.
		cageRoot = cage.transform.parent.gameObject;
	}
	
	void OnEnable () 
	{
	
	}
	
	void Start () 
	{
		// Entry i of this table and of the rotation table below is the punch camera shot for
		// showdownBoss i.
		punchBossCamPos = new Vector3[3];
		punchBossCamPos[0] = new Vector3(-0.9f, 0, -1);
		punchBossCamPos[1] = new Vector3(-1.2f, 0.5f, -0.6f);
		punchBossCamPos[2] = new Vector3(-1.18f, 0.56f, -1.4f);
		
		punchBossCamRot = new Vector3[3];
		punchBossCamRot[0] = new Vector3(325, 125, 355);
		punchBossCamRot[1] = new Vector3(10, 120, 15);
		punchBossCamRot[2] = new Vector3(355, 127, 6);
	}

	void LateUpdate () 
	{
		// At 60 frames per second each frame turns about 0.33 degrees, so a counter of 30 runs out
		// after 1.5 seconds. The last frame can overshoot by up to one frame's step, because the
		// counter is checked before it is reduced.
		if (playerRotateAround > 0)
		{
			player.transform.RotateAround(ground.transform.position, Vector3.right, Time.deltaTime * 20);
			playerRotateAround -= Time.deltaTime * 20;
		}
	}
	
	public void PunchStaticBoss () {
		// A showdownBoss outside 0 to 2 throws an index error here.
		punchBossCam.transform.localPosition = punchBossCamPos[Globals.showdownBoss];
		punchBossCam.transform.localEulerAngles = punchBossCamRot[Globals.showdownBoss];
		
		punchBossCam.SetActive(true);
		// iTween looks up FinishPunchingBoss by name on this gameObject when the 2-second shake
		// ends, so renaming that method silently stops the shot from ending.
		iTween.ShakePosition(punchBossCam, iTween.Hash("amount", Vector3.one * 0.2f, "time", 2, "oncompletetarget", this.gameObject, "oncomplete", "FinishPunchingBoss"));
	}
	
	/// <summary>
	/// Hides the punch camera before PlayerMove resumes, so the normal view is back when play
	/// continues.
	/// </summary>
	void FinishPunchingBoss () {
		RestoreCam();
		player.GetComponent<PlayerMove>().FinishPunchingBoss();
	}
	
	public void RestoreCam () {	
		punchBossCam.SetActive(false);
	}
	
	/// <summary>
	/// Runs four beats of 1.5 seconds each (about 6 seconds): a close-up of the friend, the player
	/// running, the friend again, then the player walking into place. Control then goes back to
	/// PlayerMove.StartDelivery.
	/// </summary>
	public IEnumerator DeliveryIntroScene () {
		GameObject activeFriend = deliveryFriends[Globals.nextFriend - 1];
		// Zeroes the friend's local transform, because DelieveryCompleteScene moves and turns
		// these same objects.
		activeFriend.transform.localPosition = Vector3.zero;
		activeFriend.transform.localEulerAngles = Vector3.zero;
	
		// Music is halved for the scene and set back to 1.0 at its end.
		EventRouter.Publish(Globals.eventTypes.CHANGEMUSICVOLUME, this, 0.5f);
		guiManager.GetComponent<GUIManager>().DisableSeconaryHUDItems();
		
		fastforwardCam.SetActive(true);
		guiCam.SetActive(false);
		
		ground.GetComponent<GroundRotate>().PauseRotation();
		
		activeFriend.SetActive(true);
		// This angle holds for friends 1, 2, 4 and 5; friend 3 overrides it just below.
		transform.eulerAngles = new Vector3(0, 120, 0);
		if (Globals.nextFriend == 1) 
		{	
			transform.position = new Vector3(0.55f, 0.25f, 0.3f);
			fpFlower.SetActive(true);
			// The flower is reset to white on each run because the second beat turns it black when
			// the fire plays.
			fpFlower.renderer.material.color = Color.white;
		}
		else if (Globals.nextFriend == 2) 
		{
			transform.position = new Vector3(0.35f, 0.5f, 0.5f);
			EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.jamesBaxter, activeFriend.transform.position, null));
		}

		if (Globals.nextFriend == 3) 
		{
			transform.position = new Vector3(0.8f, 0.25f, 0.5f);
			transform.eulerAngles = new Vector3(0, 150, 0);
			lspMirror.SetActive(true);
			EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.lspmmmm, activeFriend.transform.position, null));
		}
		if (Globals.nextFriend == 4) 
		{
			transform.position = new Vector3(0.4f, 0.3f, 0.3f);
			rainicornGrass.SetActive(true);
			EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.munch, activeFriend.transform.position, null));
		}
		if (Globals.nextFriend == 5) 
		{
			transform.position = new Vector3(0.5f, 0.2f, 0.4f);
			EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.chooseGoose2, activeFriend.transform.position, null));
		}
		
		// Drifts 0.1 along x over 1.5 seconds, the same length as the wait that follows, so the
		// drift ends as the shot cuts.
		iTween.MoveBy(this.gameObject, iTween.Hash("x", 0.1f, "time", 1.5f, "easetype", iTween.EaseType.linear));
		
		yield return new WaitForSeconds(1.5f);
		
		// Footsteps are switched on for the running and walking shots and off for the friend
		// close-ups.
		Globals.disableFootsteps = false;
		
		player.GetComponent<PlayerMove>().FaceFrantic();
		windlines.SetActive(false);
		// Toggling off and on before Play restarts the wind particles from an empty state.
		windlines.SetActive(true);
		windlines.particleSystem.Play();
		
		ground.GetComponent<GroundRotate>().UnpauseRotation();
		
		transform.position = new Vector3(0, 0.35f, 0.475f);
		transform.eulerAngles = new Vector3(350, 180, 0);
		activeFriend.SetActive(false);

		finnVoice.GetComponent<FinnVoice>().DeliveryScene(0);
		
		yield return new WaitForSeconds(1.5f);
		
		Globals.disableFootsteps = true;
		
		finnVoice.GetComponent<FinnVoice>().Shaddup();
		windlines.particleSystem.Stop();
		windlines.particleSystem.Clear();
		windlines.SetActive(false);
		
		transform.eulerAngles = new Vector3(0, 125, 0);
		
		ground.GetComponent<GroundRotate>().PauseRotation();
		
		activeFriend.SetActive(true);
		// The integer Random.Range excludes 30, so it returns 0 to 29 and the snail appears on 1
		// roll in 30.
		if (Random.Range(0, 30) == 1)
		{
			snail.SetActive(true);
		}
		
		// Default snail spot, used for friend 1; the branches below move it for the other friends.
		snail.transform.localPosition = new Vector3(1.5f, 0, 0.1f);
		
		if (Globals.nextFriend == 1) 
		{			
			transform.position = new Vector3(0.7f, 0.35f, 0.2f);
			fpFireParticles.particleSystem.Play();
			fpFlower.renderer.material.color = Color.black;
			EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.fireScorch, activeFriend.transform.position, null));
			snail.transform.localPosition = new Vector3(1.5f, 0, 0.1f);
		}
		else if (Globals.nextFriend == 2) 
		{
			transform.position = new Vector3(0.7f, 0.75f, 0.2f);
			EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.jamesBaxter3, activeFriend.transform.position, null));
			snail.transform.localPosition = new Vector3(1.25f, 0, -1.25f);
		}
		else if (Globals.nextFriend == 3) 
		{
			transform.position = new Vector3(1.1f, 0.35f, 0.35f);
			transform.eulerAngles = new Vector3(0, 190, 0);
			EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.lspawesome, activeFriend.transform.position, null));
			snail.transform.localPosition = new Vector3(1.5f, 0, -0.5f);
		}	
		else if (Globals.nextFriend == 4) 
		{
			transform.position = new Vector3(0.85f, 0.15f, 0.2f);
			transform.eulerAngles = new Vector3(0, 135, 0);
			EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.munch, activeFriend.transform.position, null));
			snail.transform.localPosition = new Vector3(1.25f, -0.05f, -1.25f);
		}
		
		if (Globals.nextFriend == 5) 
		{
			transform.position = new Vector3(0.7f, 0.15f, 0.2f);
			deliveryFriendAnimators[4].Play("Confused");
			EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.chooseGoose, activeFriend.transform.position, null));
			snail.transform.localPosition = new Vector3(1.2f, 0, -0.9f);
		}
		
		yield return new WaitForSeconds(1.5f);
		
		Globals.disableFootsteps = false;
		
		transform.position = new Vector3(0.67f, 0.5f, 1.2f);
		transform.eulerAngles = new Vector3(0, 195, 0);
		// The player is put at (0.75, 0, 0), turned back 30 degrees, and given 30 degrees to turn,
		// so LateUpdate walks it back to that spot over the next 1.5-second wait.
		player.transform.position = new Vector3(0.75f, 0, 0);
		player.transform.RotateAround(ground.transform.position, Vector3.right, -30);
		playerRotateAround = 30;
		
		snail.SetActive(false);
		
		
		yield return new WaitForSeconds(1.5f);
		
		ground.GetComponent<GroundRotate>().UnpauseRotation();
		
		guiCam.SetActive(true);
		fastforwardCam.SetActive(false);
		
		// Props from all five friend branches are cleared below whichever branch ran, so the next
		// run starts with none shown.
		player.GetComponent<PlayerMove>().StartDelivery();
		fpFireParticles.particleSystem.Stop();
		fpFireParticles.particleSystem.Clear();
		fpFlower.SetActive(false);
		lspMirror.SetActive(false);
		rainicornGrass.SetActive(false);
		activeFriend.SetActive(false);
		
		guiManager.GetComponent<GUIManager>().DisableFriendAbilities();
		
		EventRouter.Publish(Globals.eventTypes.CHANGEMUSICVOLUME, this, 1.0f);
		
		finnVoice.GetComponent<FinnVoice>().DeliveryScene(1);
	}
	
	/// <summary>
	/// Shows the carried friend (nextFriend) meeting the receiving friend (deliverToFriend) in
	/// three beats of 1.5, 0.5 and 1.5 seconds. It then publishes quest completion and restores
	/// play. Music is stopped here and is not restored by this method.
	/// </summary>
	public IEnumerator DelieveryCompleteScene () 
	{
		EventRouter.Publish(Globals.eventTypes.STOPMUSIC, this, 0.1f);
		player.GetComponent<PlayerMove>().StopCarryingFriend();
		guiManager.GetComponent<GUIManager>().DisableSeconaryHUDItems();
		
		guiCam.SetActive(false);
		fastforwardCam.SetActive(true);
		
		ground.GetComponent<GroundRotate>().PauseRotation();
		
		transform.position = new Vector3(1.6f, 0.8f, -0.55f);
		transform.eulerAngles = new Vector3(10, 345, 0);
		
		GameObject activeFriend = deliveryFriends[Globals.nextFriend - 1];
		GameObject activeFriend2 = deliveryFriends[Globals.deliverToFriend - 1];

		
		// Friend 4 is kept hidden in the first shot, whether carried or receiving; both friends
		// are shown anyway once the first wait ends.
		if (Globals.nextFriend != 4)
		{
			activeFriend.SetActive(true);
		}
		if (Globals.deliverToFriend != 4)
		{
			activeFriend2.SetActive(true);
		}
	
		// Only the receiving friend is moved to the side and turned; the carried friend keeps
		// whatever local transform it already had.
		activeFriend2.transform.localPosition = new Vector3(-0.75f, 0, 0);
		activeFriend2.transform.localEulerAngles = new Vector3(0, 45, 0);
		
		deliveryFriendAnimators[Globals.nextFriend - 1].Play("Confused");
		deliveryFriendAnimators[Globals.deliverToFriend - 1].Play("Confused");
		
		// Unlike the intro scene, the player is not turned back first, so LateUpdate leaves it 30
		// degrees around the ground from (0.75, 0, 0).
		playerRotateAround = 30;
		player.transform.position = new Vector3(0.75f, 0, 0);
		
		Globals.disableFootsteps = false;
		

		finnVoice.GetComponent<FinnVoice>().DeliveryScene(2);
		
		yield return new WaitForSeconds(1.5f);
		
		activeFriend.SetActive(true);
		activeFriend2.SetActive(true);
		
		deliveryFriendAnimators[Globals.deliverToFriend - 1].Play("Confused");
		
		Globals.disableFootsteps = true;
		
		transform.position = new Vector3(1.1f, 0.55f, 0.8f);
		transform.eulerAngles = new Vector3(0, 180, 0);

		iTween.MoveBy(this.gameObject, iTween.Hash("x", 0.5f, "time", 2f, "easetype", iTween.EaseType.easeOutSine));

		// With voices on, the carried friend's line plays now and the receiving friend's line
		// plays 0.5 seconds later.
		if (Globals.playVoices) 
		{
			if (Globals.nextFriend == 1) 
			{	
				EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.fpconfused, activeFriend2.transform.position, null));
			}
			else if (Globals.nextFriend == 2) 
			{
				EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.jamesBaxter2, activeFriend2.transform.position, null));
			}
			else if (Globals.nextFriend == 3) 
			{
				EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.lsposnap, activeFriend.transform.position, null));
			}
			else if (Globals.nextFriend == 4) 
			{
				EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.ladyconfused, activeFriend2.transform.position, null));
				deliveryFriendAnimators[Globals.nextFriend - 1].Play("Confused");
			}

			if (Globals.nextFriend == 5) 
			{
				EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.chooseGoose, activeFriend.transform.position, null));
			}
		}
		yield return new WaitForSeconds(0.5f);
		if (Globals.playVoices) 
		{
			if (Globals.deliverToFriend == 1) 
			{
				EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.fpconfused, activeFriend2.transform.position, null));
			}
			else if (Globals.deliverToFriend == 2) 
			{
				EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.jamesBaxter2, activeFriend2.transform.position, null));
			}
			else if (Globals.deliverToFriend == 3) 
			{
				EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.lsposnap, activeFriend.transform.position, null));
			}
			else if (Globals.deliverToFriend == 4) 
			{
				EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.ladyconfused, activeFriend2.transform.position, null));
			}
			if (Globals.deliverToFriend == 5) 
			{
				EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.chooseGoose, activeFriend.transform.position, null));
			}
		}
		yield return new WaitForSeconds(1.5f);

		// Quest completion is published at once here, while the other endings delay it with
		// Invoke.
		ThrowQuestCompleteEvent();
		ground.GetComponent<GroundRotate>().UnpauseRotation();
		
		guiCam.SetActive(true);
		fastforwardCam.SetActive(false);
		
		// Passes false, while InitHighFive passes true to the same call.
		player.GetComponent<PlayerMove>().RestoreFromCinematic(false);

		activeFriend.SetActive(false);
		activeFriend2.SetActive(false);
	}
	
	/// <summary>
	/// Invoke finds ThrowQuestCompleteEvent by name, so the event fires one second after the
	/// scene-missing camera is hidden.
	/// </summary>
	void DeliveryCompleteSceneComplete () {
		sceneMissingCam.SetActive(false);
		player.GetComponent<PlayerMove>().StopCarryingFriend();
		Invoke("ThrowQuestCompleteEvent", 1);
	}
	
	/// <summary>
	/// Shows the scene-missing camera with the out-of-time text, then calls PlayerMove.EndGame
	/// after 2 seconds through a name-based Invoke; ResetMe restores the text.
	/// </summary>
	public void TempLoserScreen () {
		sceneMissingCam.SetActive(true);
		sceneMissingText.GetComponent<TextMesh>().text = "[Out of Time]";
		Invoke("CallFinnEndGame", 2);
	}
	
	void CallFinnEndGame () {
		player.GetComponent<PlayerMove>().EndGame();
	}
	
	/// <summary>
	/// Ends the chase and starts the high five for nextFriend, then publishes quest completion 3
	/// seconds later.
	/// </summary>
	public void ClearChase () {
		ground.GetComponent<EnvironmentTransition>().DeactivateChaseMob();
		EventRouter.Publish(Globals.eventTypes.STOPMUSIC, this, 0.25f);
		EventRouter.Publish(Globals.eventTypes.CLEARALLENEMIES, this);
		guiManager.GetComponent<GUIManager>().DisableSeconaryHUDItems();
		player.GetComponent<PlayerMove>().InitHighFive(Globals.nextFriend);
		Invoke("ThrowQuestCompleteEvent", 3);
	}
	
	/// <summary>
	/// Called only through Invoke by name in this class, so the method name has to match those
	/// strings.
	/// </summary>
	void ThrowQuestCompleteEvent () {
		EventRouter.Publish(Globals.eventTypes.QUESTCOMPLETED, this);
	}
	
	/// <summary>
	/// Shows a mobile boss taking the current friend, with waits adding up to 9.5 seconds. It ends
	/// by publishing STARTMOBILEBOSSFIGHT and calling PlayerMove.MobileBossStart2.
	/// </summary>
	public IEnumerator MobileBossStart () {
		guiCam.SetActive(false);
		fastforwardCam.SetActive(true);
		
		transform.localPosition = new Vector3(0, 0.45f, 0.5f);
		transform.localEulerAngles = new Vector3(0, 180, 0);
		// The 1-second delay makes this slide run from 1 to 2 seconds, finishing before the MoveTo
		// at 2.25 seconds takes over.
		iTween.MoveBy(this.gameObject, iTween.Hash("x", -0.3f, "delay", 1, "time", 1, "easetype", iTween.EaseType.easeInOutQuart));
		
		EventRouter.Publish(Globals.eventTypes.CHANGEMUSICVOLUME, this, 0.5f);
		
		EventRouter.Publish(Globals.eventTypes.CLEARALLENEMIESINSTANT, this);
		
		// Spawning is switched off here and nothing in this class switches it back on.
		ground.GetComponent<SpawnBaddies>().activelySpawn = false;
		
		yield return new WaitForSeconds(1.5f);
		
		// nextMobileBoss is used as a 0-based index, unlike nextFriend.
		GameObject targetBoss = mobileBosses[Globals.nextMobileBoss];
		targetBoss.SetActive(true);
		
		finnVoice.GetComponent<FinnVoice>().RescueScene(0);
		
		yield return new WaitForSeconds(0.75f);
	
		Vector3 targetPos = new Vector3(0, 0.5f, -4.5f);
		// Boss 1 gets a lower target height; bosses 0 and 2 share the default.
		if (Globals.nextMobileBoss == 1)
		{
			targetPos = new Vector3(0, -0.05f, -4.5f);
		}
		Vector3 targetRot = new Vector3(30, 180, 0);
		iTween.MoveTo(this.gameObject, iTween.Hash("position", targetPos, "time", 0.75f, "easetype", iTween.EaseType.easeInOutQuart));
		iTween.RotateTo(this.gameObject, iTween.Hash("rotation", targetRot, "time", 0.75f, "easetype", iTween.EaseType.easeInOutQuart));
		
		windlines.SetActive(false);
		windlines.SetActive(true);
		windlines.particleSystem.Play();
		EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.camZoom, this.transform.position, null));
		
		yield return new WaitForSeconds(0.75f);
		
		if (Globals.playVoices) 
		{
			if (Globals.nextMobileBoss == 0) 
			{	
				EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.fwintro, this.transform.position, null));
			}
			else if (Globals.nextMobileBoss == 1) 
			{
				EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.lemonintro, targetBoss.transform.position, targetBoss.transform));
			}
			else if (Globals.nextMobileBoss == 2) 
			{
				EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.majaintro, targetBoss.transform.position, targetBoss.transform));
			}
		}
		
		yield return new WaitForSeconds(0.75f);
		
		// Hard cut to a new angle after the zoom and voice beats, 3.75 seconds into the scene.
		transform.localPosition = new Vector3(0.56f, 0.5f, -0.5f);
		transform.localEulerAngles = new Vector3(10, 340, 0);
		
		yield return new WaitForSeconds(0.25f);
		
		EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.bossZip, targetBoss.transform.position, targetBoss.transform));
		
		yield return new WaitForSeconds(1);
		
		windlines.particleSystem.Stop();
		windlines.particleSystem.Clear();
		windlines.SetActive(false);
		
		Globals.disableFootsteps = true;

		ground.GetComponent<GroundRotate>().PauseRotation();
		
		transform.position = new Vector3(0, 0, 4.5f);
		transform.eulerAngles = new Vector3(20, 0, 0);
		
		cageRoot.SetActive(true);
		// cageRoot is placed in world space, while the camera moves in this scene use local space.
		cageRoot.transform.position = new Vector3(1.2f, -1.3f, 6);
		cageRoot.transform.eulerAngles = new Vector3(25, 0, 0);
		cage.SetActive(true);
		
		// Captured friends use the same 1-based nextFriend as the delivery friends.
		GameObject activeFriend = capturedFriends[Globals.nextFriend - 1];
		activeFriend.SetActive(true);
		activeFriend.transform.localEulerAngles = new Vector3(0, 180, 0);
		
		// Only boss 0 gets a second intro line in the cage shot.
		if (Globals.playVoices && Globals.nextMobileBoss == 0) 
		{
			EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.fwintro2, targetBoss.transform.position, null));
		}
		
		yield return new WaitForSeconds(1);
		
		targetPos = new Vector3(1.075f, -0.6f, 5.3f);
		
		iTween.MoveTo(this.gameObject, iTween.Hash("position", targetPos, "time", 0.75f, "easetype", iTween.EaseType.easeInOutQuart));
		
		if (Globals.playVoices) 
		{
			if (Globals.nextFriend == 1) 
			{
				EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.fpdistress, activeFriend.transform.position, null));
			}
			if (Globals.nextFriend == 2) 
			{
				EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.jamesBaxter3, activeFriend.transform.position, null));
			} 
			else if (Globals.nextFriend == 3) 
			{
				EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.lspjustwantlumps, activeFriend.transform.position, null));
			} 
			else if (Globals.nextFriend == 4) 
			{
				EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.ladydistress, activeFriend.transform.position, null));
			} 
			else if (Globals.nextFriend == 5) 
			{
				EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.chooseGoose, activeFriend.transform.position, null));
			}
		}
		
		yield return new WaitForSeconds(1.5f);
		
		transform.localPosition = new Vector3(0, 0.4f, 0.75f);
		transform.localEulerAngles = new Vector3(0, 180, 0);
		
		player.GetComponent<PlayerMove>().WellingAnger();
		// Moves only z toward 0.5 over 1 second, while the other axes stay where the cut just put
		// them.
		iTween.MoveTo(this.gameObject, iTween.Hash("z", 0.5f, "time", 1, "easetype", iTween.EaseType.easeOutSine));
		
		finnVoice.GetComponent<FinnVoice>().RescueScene(1);
		
		yield return new WaitForSeconds(2);
		
		// The fight-start event goes out before the cameras and ground are restored and before
		// PlayerMove.MobileBossStart2 is called.
		EventRouter.Publish(Globals.eventTypes.STARTMOBILEBOSSFIGHT, this);

		fastforwardCam.SetActive(false);
		guiCam.SetActive(true);
		cageRoot.SetActive(false);
		
		ground.GetComponent<GroundRotate>().UnpauseRotation();
		
		Globals.disableFootsteps = false;
		
		activeFriend.SetActive(false);
		player.GetComponent<PlayerMove>().MobileBossStart2();
	}
	
	/// <summary>
	/// Shows the player punching the cage open. With portalDifficulty 0 it ends right there with a
	/// high five; otherwise the freed friend is carried and the player runs from the boss.
	/// </summary>
	public IEnumerator MobileBossEscapeIntro () {
		EventRouter.Publish(Globals.eventTypes.CLEARALLENEMIESINSTANT, this);
		
		guiCam.SetActive(false);
		fastforwardCam.SetActive(true);
		
		ground.GetComponent<GroundRotate>().PauseRotation();
		
		transform.localPosition = new Vector3(0, 0.7f, 0.9f);
		transform.localEulerAngles = new Vector3(10, 180, 0);
		cageRoot.SetActive(true);
		cageRoot.transform.position = new Vector3(-0.8f, 0, -1);
		cageRoot.transform.eulerAngles = new Vector3(0, 170, 0);
		GameObject activeFriend = capturedFriends[Globals.nextFriend - 1];
		activeFriend.SetActive(true);
		activeFriend.transform.localEulerAngles = new Vector3(0, 220, 0);
		
		if (Globals.playVoices) 
		{
			if (Globals.nextFriend == 1) 
			{
				EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.fprescue, activeFriend.transform.position, null));
			}
			if (Globals.nextFriend == 2) 
			{
				EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.jamesBaxterwhinny, activeFriend.transform.position, null));
			} 
			else if (Globals.nextFriend == 3) 
			{
				EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.lsppain, activeFriend.transform.position, null));
			} 
			if (Globals.nextFriend == 4) 
			{
				EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.ladyrescue, activeFriend.transform.position, null));
			} 
			else if (Globals.nextFriend == 5) 
			{
				EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.chooseGoose, activeFriend.transform.position, null));
			}
		}
		
		yield return new WaitForSeconds(1.5f);
		
		// Player angle is set for the punch shot that follows 0.5 seconds later.
		transform.localPosition = new Vector3(0.6f, 0.75f, -0.65f);
		transform.localEulerAngles = new Vector3(10, 270, 0);
		player.transform.eulerAngles = new Vector3(0, 35, 0);
		
		if (Random.Range(0, 30) == 1)
		{
			snail.SetActive(true);
		}
		
		snail.transform.localPosition = new Vector3(-1.25f, 0, 0.25f);
		
		yield return new WaitForSeconds(0.5f);
		
		// The 0.1-second wait after the forced punch keeps the lock animation and sound in step
		// with the swing.
		player.GetComponent<PlayerMove>().ForcePunch();
		
		yield return new WaitForSeconds(0.1f);
		
		cageAnimation.Play("Lockhit");
		EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.punchLock, transform.position, null));
		
		// These two 0.5-second waits give a 1-second pause before the cage-open shot.
		yield return new WaitForSeconds(0.5f);
		
		yield return new WaitForSeconds(0.5f);
		
		transform.localPosition = new Vector3(-0.85f, 0.6f, 0.5f);
		transform.localEulerAngles = new Vector3(10, 145, 0);
		
		EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.cageOpen, transform.position, null));
		
		snail.SetActive(false);
		
		yield return new WaitForSeconds(1);

		// On difficulty 0 this path publishes the escape event, unlocks the gallery, starts the
		// high five and fires quest completion after 3 seconds, as MobileBossEscape does, but with
		// no chase; yield break ends the coroutine here.
		if (Globals.portalDifficulty == 0) 
		{
			EventRouter.Publish(Globals.eventTypes.ESCAPEFROMMOBILEBOSS, this);
			activeFriend.SetActive(false);
			cageRoot.SetActive(false);

			fastforwardCam.SetActive(false);
			guiCam.SetActive(true);
			
			MobileBossGallery();
			
			player.GetComponent<PlayerMove>().InitHighFive(Globals.nextFriend);
			Invoke("ThrowQuestCompleteEvent", 3);			
			yield break;
		}
		
		yield return new WaitForSeconds(0.2f);
		
		// The friend flies to the player's position at this moment over 0.25 seconds, the same
		// length as the wait that follows.
		iTween.MoveTo(activeFriend, iTween.Hash("position", player.transform.position, "time", 0.25f, "easetype", iTween.EaseType.easeInBack));
		
		EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.friendZip, transform.position, null));
		
		yield return new WaitForSeconds(0.25f);
		
		// The tween is stopped and the local position zeroed, so the friend starts from its cage
		// spot the next time it is shown.
		iTween.Stop(activeFriend);
		activeFriend.transform.localPosition = Vector3.zero;
		activeFriend.SetActive(false);
		player.GetComponent<PlayerMove>().CarryFriend(Globals.nextFriend);
		
		// Scales the player from a stretched shape back to normal over 0.2 seconds as the friend
		// lands.
		iTween.ScaleFrom(player, iTween.Hash("y", 1.4f, "x", 0.6f, "z", 0.6f, "easetype", iTween.EaseType.easeOutBack, "time", 0.2f));
		
		yield return new WaitForSeconds(1);
		
		cageRoot.SetActive(false);
		// Turns the player to the running direction just before RunFromMobileBoss.
		player.transform.eulerAngles = new Vector3(350, 180, 0);
		
		ground.GetComponent<GroundRotate>().UnpauseRotation();
		
		player.GetComponent<PlayerMove>().RunFromMobileBoss();
		
		fastforwardCam.SetActive(false);
		guiCam.SetActive(true);
	}
	
	/// <summary>
	/// Ends the chase started by RunFromMobileBoss: music and enemies are cleared, the high five
	/// for nextFriend starts, and quest completion follows 3 seconds later.
	/// </summary>
	public void MobileBossEscape () {
		EventRouter.Publish(Globals.eventTypes.STOPMUSIC, this, 0.25f);
		EventRouter.Publish(Globals.eventTypes.CLEARALLENEMIES, this);
		guiManager.GetComponent<GUIManager>().DisableSeconaryHUDItems();
		player.GetComponent<PlayerMove>().StopRunningFromMobileBoss();
		player.GetComponent<PlayerMove>().InitHighFive(Globals.nextFriend);
		Invoke("ThrowQuestCompleteEvent", 3);
		
		MobileBossGallery();
	}
	
	/// <summary>
	/// Boss 0 unlocks entry 9, boss 1 entry 10, and boss 2 both 11 and 12; any other value unlocks
	/// nothing.
	/// </summary>
	void MobileBossGallery () {
		if (Globals.nextMobileBoss == 0) 
		{	
			EventRouter.Publish(Globals.eventTypes.GALLERYUNLOCK, this, 9);
		}
		else if (Globals.nextMobileBoss == 1) 
		{
			EventRouter.Publish(Globals.eventTypes.GALLERYUNLOCK, this, 10);
		}
		else if (Globals.nextMobileBoss == 2) 
		{
			EventRouter.Publish(Globals.eventTypes.GALLERYUNLOCK, this, 11);
			EventRouter.Publish(Globals.eventTypes.GALLERYUNLOCK, this, 12);
		}
	}
	
	/// <summary>
	/// Event subscriptions are cleared and every tween is stopped before the level named Debug is
	/// loaded.
	/// </summary>
	void LoadDebugScreen () {
		EventRouter.Clear();
		iTween.Stop();
		Application.LoadLevel("Debug");
	}
	
	/// <summary>
	/// Puts back the default text that TempLoserScreen replaces and hides the scene-missing camera.
	/// </summary>
	void ResetMe (EventRouter.Event evt) {
		sceneMissingText.GetComponent<TextMesh>().text = "[scene missing]";
		sceneMissingCam.SetActive(false);
	}
	
	/// <summary>
	/// Flies the view to TTcam over 1.5 seconds, holds there, and flies back after 2.5 seconds in
	/// total. Calling it again before the return overwrites tempPos and tempRot with a mid-flight
	/// view.
	/// </summary>
	public void ZoomOnTimeTotem () {
		tempPos = transform.position;
		tempRot = transform.eulerAngles;
		Vector3[] path = new Vector3[2];
		// The first waypoint is 3 units along world z from the starting point, so the path swings
		// forward before curving to the totem camera.
		path[0] = new Vector3(transform.position.x, transform.position.y, transform.position.z + 3);
		path[1] = TTcam.transform.position;
		
		iTween.MoveTo(this.gameObject, iTween.Hash("path", path, "time", 1.5f, "easetype", iTween.EaseType.easeOutExpo));
		iTween.RotateTo(this.gameObject, iTween.Hash("rotation", TTcam.transform.eulerAngles, "time", 1.5f, "easetype", iTween.EaseType.easeInOutSine));
		
		Invoke("ZoomFromTimeTotem", 2.5f);
	}
	
	void ZoomFromTimeTotem () {
		Vector3[] path = new Vector3[2];
		// The return path rises 3 units and pulls back 5 from the totem view before landing on the
		// saved position.
		path[0] = new Vector3(transform.position.x, transform.position.y + 3, transform.position.z - 5);
		path[1] = tempPos;
		
		iTween.MoveTo(this.gameObject, iTween.Hash("path", path, "time", 1.5f, "easetype", iTween.EaseType.easeInOutExpo));
		iTween.RotateTo(this.gameObject, iTween.Hash("rotation", tempRot, "time", 1.5f, "easetype", iTween.EaseType.easeInOutSine));
	}
	
	/// <summary>
	/// Shows the portal pulling in the time totem and then the player, fades to white, and switches
	/// from the game root to the map root, about 2.75 seconds of waits in all.
	/// </summary>
	public IEnumerator PortalSuck () {
		EventRouter.Publish(Globals.eventTypes.CLEARALLENEMIES, this);
		
		transform.localPosition = new Vector3(-1.2f, 0.8f, -1);
		transform.localEulerAngles = new Vector3(0, 25, 0);
		
		Vector3 totemTargetPos = new Vector3(1.45f, 2.5f, 4.14f);
		Vector3 finnTargetPos = new Vector3(0.54f, 1.5f, 2.6f);
		
		introPortal.SetActive(true);
		// ScaleFrom grows the portal from zero to its set scale over 0.5 seconds.
		iTween.ScaleFrom(introPortal, iTween.Hash("scale", Vector3.zero, "time", 0.5f, "easetype", iTween.EaseType.easeOutBack));
		
		EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.suckedThroughPortal, introPortal.transform.position, null));
		
		yield return new WaitForSeconds(0.5f);
		
		// The totem starts shrinking and moving 0.25 seconds before the player, and both targets
		// are local positions because of islocal.
		iTween.ScaleTo(timeTotem, iTween.Hash("scale", Vector3.one * 0.01f, "easetype", iTween.EaseType.easeInQuart, "time", 1));
		iTween.MoveTo(timeTotem, iTween.Hash("position", totemTargetPos, "islocal", true, "easetype", iTween.EaseType.easeInQuart, "time", 1));
		
		player.GetComponent<PlayerMove>().PortalYell();
		
		timeTotem.GetComponent<TimeTotem>().PlayVoiceClip(3);
		
		yield return new WaitForSeconds(0.25f);
		
		iTween.ScaleTo(player, iTween.Hash("scale", Vector3.one * 0.01f, "easetype", iTween.EaseType.easeInQuart, "time", 1));
		iTween.MoveTo(player, iTween.Hash("position", finnTargetPos, "islocal", true, "easetype", iTween.EaseType.easeInQuart, "time", 1));
		
		yield return new WaitForSeconds(0.5f);
		
		fadeManager.GetComponent<FadeManager>().FadeToWhite(1.5f, 0.5f);
		
		yield return new WaitForSeconds(1.5f);
		
		// The map dialog is flagged only the first time, and the flag is stored in PlayerPrefs so
		// later runs of the game skip it.
		if (Globals.sawMapDialog == 0) 
		{
			Globals.showMapscreenDialog = 1;
			Globals.sawMapDialog = 1;
			PlayerPrefs.SetInt("sawMapDialog", 1);
		}
		
		// Teardown runs in this order: game mode cleared, totem parent hidden, TTcam's parent
		// detached and TTcam disabled, RESET published, then gameRoot off and mapRoot on.
		Globals.gameMode = Globals.gameModes.NOTHING;
		timeTotem.transform.parent.gameObject.SetActive(false);
		TTcam.transform.parent.parent = null;
		TTcam.SetActive(false);
		EventRouter.Publish(Globals.eventTypes.RESET, this);
		gameRoot.SetActive(false);
		mapRoot.SetActive(true);
	}
	
	/// <summary>
	/// Plays the high five with the 0-based friend friendex; its waits add up to 3 seconds plus one
	/// frame. It ends by adding the friend's ability and publishing a gallery unlock.
	/// </summary>
	public IEnumerator InitHighFive (int friendex) {
		guiCam.SetActive(false);
		highfiveFriends[friendex].SetActive(true);
		player.GetComponent<PlayerMove>().ResetFinnStuff(); 
		player.GetComponent<PlayerMove>().SetCinematicState(false);
		player.transform.position = new Vector3(-1, 0.3f, 0);
		
		ground.GetComponent<GroundRotate>().PauseRotation();
		// The scalar is set to 0 for the scene and back to 1 near its end.
		Globals.monsterMoveScalar = 0;
		
		transform.position = new Vector3(-1.25f, 0.45f, 0.9f);
		transform.eulerAngles = new Vector3(350, 45, 5);

		EventRouter.Publish(Globals.eventTypes.STOPMUSIC, this, 0.25f);
		EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.highFiveWind, this.transform.position, null));
		// The first FlipCams mirrors the main camera and the second restores it, so the two calls
		// must stay paired.
		FlipCams();
		
		yield return new WaitForSeconds(0.5f);
		
		player.GetComponent<PlayerMove>().HighFiveWindup();
		
		// Waits one frame between the windup call and the cut to the next angle.
		yield return null;
		
		transform.position = new Vector3(-1.3f, 0.775f, 0.26f);
		transform.eulerAngles = new Vector3(20, 130, 5);
		
		EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.highFiveWind2, this.transform.position, null));
		
		yield return new WaitForSeconds(0.5f);
		
		// Every high-five friend shares this parent; it is moved for the slam and put back at (-1,
		// 0, 1.5) at the end.
		GameObject friendsRoot = highfiveFriends[0].transform.parent.gameObject;
		iTween.MoveTo(friendsRoot, iTween.Hash("z", 1.13f, "time", 0.5f, "easetype", iTween.EaseType.easeInBack));
		iTween.MoveTo(player, iTween.Hash("z", 0.4f, "time", 0.5f, "easetype", iTween.EaseType.easeInBack));
		
		transform.position = new Vector3(0.4f, 0.55f, 0.7f);
		transform.eulerAngles = new Vector3(0, 270, 0);
		iTween.MoveTo(this.gameObject, iTween.Hash("x", -0.4f, "time", 0.5f, "easetype", iTween.EaseType.easeInBack));
		
		FlipCams();
		
		yield return new WaitForSeconds(0.25f);
		
		highfiveFriendAnimators[friendex].SetBool("HighFive", true);
		player.GetComponent<PlayerMove>().HighFive();
		
		yield return new WaitForSeconds(0.25f);
		
		// Shakes this object by up to 0.15 on each axis for 1 second.
		iTween.ShakePosition(this.gameObject, Vector3.one * 0.15f, 1);
		bgCam.SetActive(false);
		highFiveBg.SetActive(true);
		// Toggling off and on, then Simulate(3), advances the particles three seconds so the burst
		// appears already spread out when Play starts.
		highFiveParticle.SetActive(false);
		highFiveParticle.SetActive(true);
		highFiveParticle.particleSystem.Simulate(3);
		highFiveParticle.particleSystem.Play();
		// The explosion sound plays one unit in front of the view; below, the player's cheer is
		// offset half a unit along world x and the friend's line half a unit to the view's right.
		EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.highFiveExplosion, transform.position + transform.forward, null));
		
		if (Globals.playVoices)
		{
			EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.finnCheer, transform.position - Vector3.right * 0.5f, null));
			if (friendex == 0) 
			{
				EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.jakeYeah, transform.position + transform.right * 0.5f, null));
			}
			else if (friendex == 1) 
			{
				EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.fpyeah, transform.position + transform.right * 0.5f, null));
			}
			else if (friendex == 2) 
			{
				EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.jamesBaxter2, transform.position + transform.right * 0.5f, null));
			}
			else if (friendex == 3) 
			{
				EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.lspawesome, transform.position + transform.right * 0.5f, null));
			}
			else if (friendex == 4) 
			{
				EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.ladyyeah, transform.position + transform.right * 0.5f, null));
			}
			else if (friendex == 5) 
			{
				EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.chooseGoose, transform.position + transform.right * 0.5f, null));
			}
		}
		
		guiManager.GetComponent<GUIManager>().AddFriendAbility(friendex);
		
		yield return new WaitForSeconds(1.5f);
		
		bgCam.SetActive(true);
		guiCam.SetActive(true);
		highFiveBg.SetActive(false);
		highFiveParticle.particleSystem.Stop();
		highFiveParticle.particleSystem.Clear();
		highFiveParticle.SetActive(false);
		
		player.GetComponent<PlayerMove>().RestoreFromCinematic(true);
		
		friendsRoot.transform.position = new Vector3(-1, 0, 1.5f);
		highfiveFriends[friendex].SetActive(false);
		
		ground.GetComponent<GroundRotate>().UnpauseRotation();
		Globals.monsterMoveScalar = 1;
		
		// Music is restored only when time is not frozen.
		if (!Globals.timeFrozen)
		{
			EventRouter.Publish(Globals.eventTypes.RESTOREMUSIC, this, 0.5f);
		}
		
		// Maps friendex to a gallery entry: 0→1, 1→2, 2→4, 3→3, 4→6, 5→5, 8→8; any other value is
		// published as -1.
		int galleryFriendex = -1;
		
		if (friendex == 0) 
		{	
			galleryFriendex = 1;
		}
		else if (friendex == 1) 
		{
			galleryFriendex = 2;
		}
		else if (friendex == 2) 
		{
			galleryFriendex = 4;
		}
		else if (friendex == 3) 
		{
			galleryFriendex = 3;
		}
		else if (friendex == 4) 
		{
			galleryFriendex = 6;
		}
		else if (friendex == 5) 
		{
			galleryFriendex = 5;
		}
		else if (friendex == 8) 
		{
			galleryFriendex = 8;
		}
			
		EventRouter.Publish(Globals.eventTypes.GALLERYUNLOCK, this, galleryFriendex);
	}
	
	/// <summary>
	/// Plays the showdown boss intro over 12 seconds of waits. It ends by giving control to
	/// PlayerMove.BossStart and enabling the quest HUD.
	/// </summary>
	public IEnumerator ShowdownBossIntro () {
		EventRouter.Publish(Globals.eventTypes.CLEARALLENEMIESINSTANT, this);
		EventRouter.Publish(Globals.eventTypes.STOPMUSIC, this, 1f);
		
		guiCam.SetActive(false);
		fastforwardCam.SetActive(true);
		ground.GetComponent<GroundRotate>().PauseRotation();
		
		transform.localPosition = new Vector3(2, 1.7f, 1.95f);
		transform.localEulerAngles = new Vector3(45, 250, 5);
		
		player.transform.localPosition = Vector3.zero;
		// Steps back 30 degrees and sets 30 to walk forward, so the player ends at the starting spot.
		player.transform.RotateAround(ground.transform.position, Vector3.right, -30);
		playerRotateAround = 30;
		// The player is on layer 0 during the intro and is moved to layer 8 when the fight starts.
		player.GetComponent<PlayerMove>().ChangePlayerLayer(0);
		
		// The wide 80-degree view lasts only the first shot and is set back to 65 at the cut.
		bgCam.camera.fieldOfView = 80;
		
		yield return new WaitForSeconds(1.5f);
		
		bgCam.camera.fieldOfView = 65;
		
		player.transform.localPosition = Vector3.zero;
		transform.localPosition = new Vector3(0, 0.45f, -0.6f);
		transform.localEulerAngles = new Vector3(10, 0, 0);
		
		// StartCoroutine is called on this component, so the skid coroutine runs under this object
		// and stops if it is disabled.
		StartCoroutine(player.GetComponent<PlayerMove>().PlayOneShotBool("Skid"));
		
		ground.GetComponent<GroundRotate>().BossRotation(Globals.showdownGroundRotation);
		
		iTween.MoveBy(this.gameObject, iTween.Hash("x", -0.4f, "time", 1.1f, "easetype", iTween.EaseType.easeInOutSine));
		player.GetComponent<PlayerMove>().ShakeCamera(0.2f, 1);
		
		EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.groundPound, transform.position, transform));
		EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.finnSkid, player.transform.position, player.transform));
		
		yield return new WaitForSeconds(1.5f);
		
		player.transform.localPosition = Vector3.zero;
		transform.localPosition = new Vector3(0, 0.5f, 0.5f);
		transform.localEulerAngles = new Vector3(30, 0, 0);
		
		yield return new WaitForSeconds(0.5f);
		
		player.GetComponent<PlayerMove>().ShakeCamera(0.2f, 1);
		
		EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.groundPound, transform.position, transform));
		
		ground.GetComponent<EnvironmentTransition>().BossRoomCrack();
		
		yield return new WaitForSeconds(1.5f);
		
		player.GetComponent<PlayerMove>().ShakeCamera(0.2f, 1.5f);
		ground.GetComponent<EnvironmentTransition>().BossRoomBreak();
		
		// Each showdownBoss value gets its own main-camera move; any value other than 0 to 2 gets
		// none.
		if (Globals.showdownBoss == 1) 
		{
			iTween.RotateTo(Camera.main.gameObject, iTween.Hash("x", -20, "time", 2f, "easetype", iTween.EaseType.easeInOutSine, "delay", 0f));
		}
		else if (Globals.showdownBoss == 2) 
		{
			iTween.RotateTo(Camera.main.gameObject, iTween.Hash("x", 0, "time", 1.5f, "easetype", iTween.EaseType.easeInOutSine, "delay", 0f));
			iTween.MoveBy(Camera.main.gameObject, iTween.Hash("y", 0.25f, "z", -0.25f, "time", 1.5f, "easetype", iTween.EaseType.easeInOutSine));
		}
		else if (Globals.showdownBoss == 0) 
		{
			iTween.RotateTo(Camera.main.gameObject, iTween.Hash("x", -20, "time", 1f, "easetype", iTween.EaseType.easeInOutSine, "delay", 0f));
		}

		yield return new WaitForSeconds(3.5f);
		
		// This 3.5-second move and rotation match the wait below, so the camera settles just as
		// control is returned.
		Vector3 targetPos = new Vector3(-0.5f, 0.25f, -0.25f);
		Vector3 targetRot = new Vector3(-10, 10, 0);
		iTween.MoveTo(Camera.main.gameObject, iTween.Hash("position", targetPos, "time", 3.5f, "easetype", iTween.EaseType.easeInOutSine));
		iTween.RotateTo(Camera.main.gameObject, iTween.Hash("rotation", targetRot, "time", 3.5f, "easetype", iTween.EaseType.easeInOutSine));
		
		yield return new WaitForSeconds(3.5f);
		
		fastforwardCam.SetActive(false);
		player.GetComponent<PlayerMove>().BossStart();
		player.GetComponent<PlayerMove>().ChangePlayerLayer(8);
		guiCam.SetActive(true);
		EventRouter.Publish(Globals.eventTypes.ENABLEQUESTHUD, this);
	}
	
	/// <summary>
	/// Multiplying by Scale(-1, 1, 1) negates the x column of the projection matrix, which mirrors
	/// the image left to right. Because (-1) × (-1) = 1, a second call gives back the original
	/// matrix.
	/// </summary>
	void FlipCams () {
		Matrix4x4 mat = Camera.main.projectionMatrix;
		
		mat *= Matrix4x4.Scale(new Vector3(-1, 1, 1));
		Camera.main.projectionMatrix = mat;
	}
}
