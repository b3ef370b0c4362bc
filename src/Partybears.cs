/*
 * Resets a group of bear figures each time the object is enabled: each bear's grandparent
 * transform goes back to the local pose captured in Awake, each face gets a random texture quarter
 * and each animator a random speed, and the party lights restart. Update freezes the animators and
 * pauses the lights once per global time freeze. The RESTORETIME event sets all speeds back to 1
 * and replays the lights.
 */
using UnityEngine;

public class Partybears : MonoBehaviour {
	public GameObject partyLights;
	public GameObject[] partybears;
	public bool smallgroup;
	public bool timeStopped = false;

	Vector3[] partyBearStartPos;
	Vector3[] partyBearStartRot;

	void Awake()
	{
		//Set pos data for later use
		partyBearStartPos = new Vector3[partybears.Length];
		partyBearStartRot = new Vector3[partybears.Length];
		for (int i = 0; i < partybears.Length; i++){
			// The grandparent of each bear is the transform that OnEnable reparents and moves, so
			// its pose is the one stored here, not the bear's own.
			partyBearStartPos[i] = partybears[i].transform.parent.parent.localPosition;
			partyBearStartRot[i] = partybears[i].transform.parent.parent.localEulerAngles;
		}

		//Subscribe things
		EventRouter.Subscribe (Globals.eventTypes.RESTORETIME, RestoreAnim);
	}

	void Update()
	{
		// timeStopped limits this block to one run per freeze; OnEnable and RestoreAnim clear it
		// again.
		if(Globals.timeFrozen && !timeStopped){
			timeStopped = true;
			for (int i = 0; i < partybears.Length; i++){
				partybears[i].transform.parent.GetComponent<Animator>().speed = 0f;
			}
			partyLights.particleSystem.Pause();
		}
	}

	void OnEnable()
	{//set here for the recycling pooling to work
		for (int i = 0; i < partybears.Length; i++)
		{
			//Reset stuff
			partybears[i].transform.parent.parent.parent = this.transform;
			partybears[i].transform.parent.parent.gameObject.SetActive(true);
			partybears[i].transform.parent.parent.localPosition = partyBearStartPos[i];
			partybears[i].transform.parent.parent.localEulerAngles = partyBearStartRot[i];
		}

		if(smallgroup){
			// Integer Range(-1,2) yields -1, 0 or 1, so a small group shifts one unit left, stays
			// put or shifts one unit right.
			int randomInt = Random.Range(-1,2);
			this.transform.localPosition = new Vector3(randomInt, this.transform.localPosition.y, this.transform.localPosition.z);
		}

		for (int i = 0; i < partybears.Length; i++){
			//set random offset per uv of face
			float xOffset = (float) Random.Range(0,2) *.5f;
			float yOffset = (float) Random.Range(0,2) *.5f;
			partybears[i].renderer.material.SetTextureOffset("_MainTex", new Vector2(xOffset, yOffset));

			float random = Random.Range(.8f, 1.2f);
			partybears[i].transform.parent.GetComponent<Animator>().speed = random;
		}

		partyLights.particleSystem.Play();
		timeStopped = false;
	}

	void RestoreAnim(EventRouter.Event evt)
	{
		timeStopped = false;
		
		for (int i = 0; i < partybears.Length; i++)
		{
			partybears[i].transform.parent.GetComponent<Animator>().speed = 1.0f;
		}
		partyLights.particleSystem.Play();
	}
}
