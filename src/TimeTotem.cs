/*
 * Runs a tutorial totem that takes two hits, each seen through the animator's Hit flag. The first
 * hit advances the tutorial and plays a voice line. The second saves unlock progress, ends the
 * boss juggle, pauses the player and swaps in the broken model. Until it breaks, LateUpdate pushes
 * the totem back when its z is under closeZDist and, once damaged, pulls it toward floatingZDist,
 * which PunchBack can tween toward 15.
 */
using UnityEngine;

public class TimeTotem : MonoBehaviour {
	public GameObject ground;
	public GameObject tutorial;
	public GameObject player;
	public GameObject brokedVersion;
	public GameObject grafx;
	public GameObject voice;

	public Animator animator;

	bool damaged = false;
	bool veryDamaged = false;

	float closeZDist = 1f;
	float floatingZDist = 2.5f;

	void Awake()
	{
	
	}

	void OnEnable()
	{
		damaged = false;
		veryDamaged = false;
		floatingZDist = 2.5f;
		this.transform.localScale = Vector3.one;

		brokedVersion.SetActive(false);
		grafx.SetActive(true);

		voice.audio.volume = Globals.sfxVolume;
		if(!Globals.playVoices){
			voice.audio.volume = 0;
		}
	}
	
	void LateUpdate()
	{
		if(grafx.activeSelf && animator.GetBool("Hit"))
		{
			animator.SetBool("Hit",false);

			if(!damaged)
			{
				damaged = true;

				tutorial.GetComponent<Tutorial>().NextPhase();
				PlayVoiceClip(1);

			}
			else
			{
				if(Globals.unlockProgressNormal <= 1)
				{
					// Progress is only raised to 1 here; a saved value above 1 is left alone.
					Globals.unlockProgressNormal = 1;
					PlayerPrefs.SetInt("unlockProgressNormal",1);
				}
				PlayVoiceClip(2);
				this.GetComponent<Obstacle>().CancelBossJuggle();
				player.GetComponent<PlayerMove>().MobileBossPunchPause(this.gameObject);
				tutorial.GetComponent<Tutorial>().GoAway();

				floatingZDist = 0.5f;
				veryDamaged = true;
				grafx.SetActive(false);
				brokedVersion.transform.position = grafx.transform.position;
				brokedVersion.transform.rotation = grafx.transform.rotation;
				brokedVersion.SetActive(true);
			}
		}

		if(!veryDamaged)
		{
			if(this.transform.position.z < closeZDist)
			{
				// The push grows with the gap: at z 0.5 the gap is 0.5, so the totem turns 0.5 ×
				// 50 = 25 degrees per second.
				float dist = closeZDist - this.transform.position.z;
				this.transform.RotateAround(ground.transform.position, Vector3.right, dist * Time.deltaTime * 50f);
			}

			//if getting hit
			if(damaged){
				// The sign of the gap sets the turn direction, so the totem settles at
				// floatingZDist.
				float dist = floatingZDist - this.transform.position.z;
				this.transform.RotateAround(ground.transform.position,Vector3.right, dist * Time.deltaTime * 20);
			}
		}
	}

	void PunchBack(EventRouter.Event evt)
	{
		iTween.ValueTo(this.gameObject, iTween.Hash("from", this.transform.position.z,"to",15,"onupdate","MoveZDist","time",3f,"easetype",iTween.EaseType.easeOutSine));
	}

	void MoveZDist(float f)
	{
		floatingZDist = f;
	}

	void DisableMe()
	{
		this.transform.parent.gameObject.SetActive(false);
	}

	//For voice
	public void PlayVoiceClip(int index){
		string path = string.Empty;
		if(index == 0)
		{
			voice.audio.loop = true;
			path = "voice/timetotem/Totem_IntroTut_01 t4";
		}
		else if(index == 1)
		{
			voice.audio.loop = false;
			path = "voice/timetotem/Totem_Hit_01 t1";
		}
		else if(index == 2)
		{
			// Indices 2 and 3 keep whatever loop setting the previous clip left.
			path = "voice/timetotem/Totem_Hit_02 t2";
		}
		else if(index == 3)
		{
			path = "voice/timetotem/Totem_Sucked t2";
		}

		voice.audio.clip = (AudioClip) Resources.Load(path, typeof(AudioClip));
		voice.audio.Play();
	}
}
