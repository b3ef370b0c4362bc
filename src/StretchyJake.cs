/*
 * A stretching body attack: on enable the bones reset and the player gets SetBlinky(2f), and the
 * next LateUpdate sends each bone along the same seven-point path 0.075 seconds behind the one
 * before. After 3 seconds a finished event is published and the root is deactivated. While it
 * runs, obstacles it touches break and give coins; in a chase section, at most one breaks per run.
 */
using UnityEngine;

public class StretchyJake : MonoBehaviour
{
	public GameObject grafx;
	public GameObject root;
	public GameObject player;
	/// <summary>
	/// The shared path every bone follows in turn, ending far below and ahead.
	/// </summary>
	private Vector3[] points;

	public GameObject[] bones;
	private Mesh jakeMesh;

	private int skipBones = 1;

	bool animate = false;
	bool brokeChaseEnemy = false;

	void Awake()
	{
		// Initialize some variables here
		points = new Vector3[]{new Vector3(-1.5f, 0.75f, 0.6f), new Vector3(1.5f, 0.2f, 1.5f), new Vector3(-1.5f, 0f, 2.4f), new Vector3(1.5f, 0.5f, 3.3f), new Vector3(-1.5f, 0.5f, 4.2f), new Vector3(0, -0.5f, 5), new Vector3(0, -3f, 9)};
		
	}

	void OnEnable()
	{
		// Stops tweens on this object and its children before the bones are reset to zero.
		iTween.Stop(this.gameObject, true);
		for(int a = 0; a < bones.Length; a++)
		{
			bones[a].transform.localPosition = Vector3.zero;
		}
		animate = true;
		brokeChaseEnemy = false;
		player.GetComponent<PlayerMove>().SetBlinky(2f);
		EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.jakeStretch, Camera.main.transform.position + Vector3.forward, null));
	}

	void LateUpdate()
	{
		if(animate)
		{
			animate = false;
			Attack();
		}
	}

	public void Attack()
	{				
		for(int a = 0; a < bones.Length; a++)
		{
			// Bone a waits a*0.075 seconds before moving: bone 4 starts at 0.3 seconds and arrives
			// at 2.3.
			iTween.MoveTo(bones[a], iTween.Hash("path", points, "delay", a * 0.075f, "time", 2, "easetype", iTween.EaseType.linear));
		}
		Invoke("AttackFinish", 3f);
	}

	void AttackFinish()
	{
		EventRouter.Publish(Globals.eventTypes.FRIENDATTACKFINISHED, this);
		root.SetActive(false);
	}

	void OnTriggerEnter(Collider collider)
	{
		if(collider.CompareTag("Obstacle"))
		{
			bool isChaseSection = false;
			// The obstacle's parent is checked for a chase root.
			if(collider.transform.parent.GetComponent<Obstacle>().chaseRoot)
			{
				isChaseSection = true;
			}

			if(isChaseSection)
			{
				if(brokeChaseEnemy)
				{
					return;	// only break 1 mudbeast during chase, or it's crazy town
				}
				brokeChaseEnemy = true;
			}

			collider.transform.parent.GetComponent<Obstacle>().generateCoins = true;
			collider.transform.parent.GetComponent<Obstacle>().Break();
		}
	}
}
