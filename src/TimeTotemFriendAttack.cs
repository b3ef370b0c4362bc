/*
 * A scripted time-freeze attack runs as a coroutine each time the object is enabled. The totem
 * slides in from x -5 to 0 as its tilt eases from 1 to 0, and the charge sound plays. After 1
 * second, the animator's attack phase is set, and a copy of the totem shrinks from five times its
 * size. After another second, the player's time freeze starts, the screen flashes white, and the
 * totem leaves with the attack sound, deactivating itself a second later.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TimeTotemFriendAttack : MonoBehaviour
{
	public GameObject bgCam;
	public GameObject totemCopy;
	public GameObject fadeManager;
	public GameObject player;
	public GameObject voice;
	public Animator animator;

	public AudioClip chargeSFX;
	public AudioClip attackSFX;

	Vector3 originalPos;
	Vector3 goAwayPos;

	void Awake()
	{
		// Initialize some variables here
		originalPos = new Vector3(-5, 0.3f, 2.5f);
		goAwayPos = new Vector3(0, 1.5f, 0);

		// The voice follows the sound volume, but is muted when voices are off.
		voice.audio.volume = Globals.sfxVolume;
		if(!Globals.playVoices)
		{
			voice.audio.volume = 0;
		}
	}

	void OnEnable()
	{
		transform.localPosition = originalPos;
		StartCoroutine(AbilitySequence());
	}

	IEnumerator AbilitySequence()
	{
		iTween.MoveTo(this.gameObject, iTween.Hash("x", 0, "time", 1, "easetype", iTween.EaseType.easeInOutQuad));
		// Drives the animator's Tilt through AdjustTiltValue for the same second as the slide.
		iTween.ValueTo(this.gameObject, iTween.Hash("from", 1, "to", 0, "onupdate", "AdjustTiltValue", "time", 1, "easetype", iTween.EaseType.easeInOutQuad));
		player.GetComponent<PlayerMove>().SetBlinky(2f);
		// voice source setup
		voice.audio.clip = chargeSFX;
		voice.audio.Play();

		yield return new WaitForSeconds(1);
		animator.SetInteger("AttackPhase", 1);

		totemCopy.SetActive(true);
		totemCopy.transform.localScale = Vector3.one * 5;
		iTween.ScaleTo(totemCopy, iTween.Hash("scale", Vector3.one, "time", 1, "easetype", iTween.EaseType.easeOutSine));

		yield return new WaitForSeconds(1);

		// The freeze lasts 10 seconds, or 20 with boost.
		float freezeDuration = 10;
		if(Globals.boostFriendAttacks)
		{
			freezeDuration = 20;
		}
		player.GetComponent<PlayerMove>().TimeFreezeInit(freezeDuration);

		fadeManager.GetComponent<FadeManager>().QuickWhiteFlash(.2f);
		totemCopy.SetActive(false);
		// The copy's shrink tween is stopped as the copy is hidden.
		iTween.Stop(totemCopy);

		// end
		iTween.MoveTo(this.gameObject, iTween.Hash("position", goAwayPos, "time", 1, "easetype", iTween.EaseType.easeInSine));
		voice.audio.clip = attackSFX;
		voice.audio.Play();

		yield return new WaitForSeconds(1);
		this.gameObject.SetActive(false);
	}	

	void AdjustTiltValue(float f)
	{
		animator.SetFloat("Tilt", f);
	}

	// Update is called once per frame
	void Update ()
	{

	}
}
