/*
 * Runs a scripted intro cutscene each time this object is enabled. OnEnable resets the camera and
 * finn to their cached poses and starts a 5 s dolly, whose completion starts the timed Scene2
 * coroutine. Scene2 cuts to cam2's pose, plays the explosion, sits finn up and shows the first
 * dialog line. Update then waits for a click or 5 s before fading out and handing over to
 * gameRoot.
 */
using UnityEngine;
using System.Collections;

public class Intro : MonoBehaviour 
{	
	public GameObject finn;
	public GameObject fadeManager;
	public GameObject darkMagic;
	
	public GameObject cam2;	
	public GameObject dialogTri;		
	public GameObject guiCam;
	public GameObject gameRoot;
	
	public GameObject sfxChannel;
	public GameObject finnVoice;
	
	public GameObject dialogTxt;
	public GameObject arabicFix;
	
	
	public AudioClip sfxBirds;
	public AudioClip sfxExplosion;
	
	private bool canContinue = false;
	
	private Vector3 camStart;
	private Vector3 finnStart;
	private Vector3 camRotStart;
	private Vector3 finnRotStart;
	
	private Vector3 finnTargetPos;
	private float finnTargetRot;
	
	private float continueTimer = 0;
	
	void Awake()
	{
		// Cached in Awake, before any tween runs, so every replay starts from the same poses.
		camStart = transform.position;
		camRotStart = transform.localEulerAngles;
		
		finnStart = finn.transform.position;
		finnRotStart = finn.transform.localEulerAngles;
		
		finnTargetPos = new Vector3(0.2f, 1.55f, 3.6f);
		finnTargetRot = 35f;
	}
	
	void OnEnable()
	{
		darkMagic.SetActive(false);
		
		transform.position = camStart;
		transform.localEulerAngles = camRotStart;
		
		finn.transform.position = finnStart;
		finn.transform.localEulerAngles = finnRotStart;
		
		fadeManager.GetComponent<FadeManager>().FadeFromBlack(1f);
		
		// Moves to world z 3.5 over 5 s; NextScene is called on this object when it arrives.
		iTween.MoveTo(gameObject, iTween.Hash("z",3.5f,"easetype",iTween.EaseType.linear, "time",5,"oncomplete","NextScene"));	
		dialogTri.transform.localPosition = new Vector3(0f,-0.02f,dialogTri.transform.localPosition.z);
		iTween.MoveTo(dialogTri, iTween.Hash("islocal", true,"y", -0.035f,"time", 0.5f,"easetype", iTween.EaseType.easeInOutSine,"looptype", iTween.LoopType.pingPong));	
		guiCam.SetActive(false);
		canContinue = false;
		
		sfxChannel.audio.volume = 0f;
		sfxChannel.audio.clip = sfxBirds;
		sfxChannel.audio.Play();
		
		// Fades the birds loop in from silence to the player's sfx volume, passing each value to
		// UpdateSFXVolume.
		iTween.ValueTo(gameObject, iTween.Hash	( "from", 0,
																				"to", Globals.sfxVolume,
																				"onupdate", "UpdateSFXVolume",
																				"easetype", iTween.EaseType.linear ) );
	}
	
	void UpdateSFXVolume(float f)
	{
		sfxChannel.audio.volume = f;
	}
	
	void NextScene()
	{
		StartCoroutine(Scene2());
	}
	
	IEnumerator Scene2()
	{
		//correct finn
		finn.transform.position = finnTargetPos + Vector3.down;
		// With the position set just before it, which starts finn one unit below the target, the
		// later MoveBy of y 1 lifts him exactly to (0.2, 1.55, 3.6) facing 35 degrees.
		finn.transform.localEulerAngles = Vector3.zero + Vector3.up * finnTargetRot;
		
		//new cam
		transform.position = cam2.transform.position;
		transform.rotation = cam2.transform.rotation;		
		
		yield return new WaitForSeconds(1f);
		
		iTween.ShakePosition(gameObject, Vector3.one * 0.1f, 1f);
		fadeManager.GetComponent<FadeManager>().QuickWhiteFlash(0.3f);
		
		SFXExplosion();
		
		darkMagic.SetActive(true);
		
		yield return new WaitForSeconds(1f);		
		
		finn.GetComponent<Animator>().Play("Sit up");
		iTween.MoveBy(finn, iTween.Hash("y",1,"time", 0.5f,"easetype", iTween.EaseType.easeOutSine));
		
		yield return new WaitForSeconds(1f);
		guiCam.SetActive(true);
		dialogTxt.GetComponent<TextMesh>().text = Strings.GetCinematicText(0);
		arabicFix.GetComponent<ArabicFix>().FixThisText(dialogTxt);
		
		FinnSpeak();
		
		yield return new WaitForSeconds(0.5f);
		// Input is ignored until here; after this, a click cuts the 5 s wait to zero.
		canContinue = true;
		continueTimer = 5f;		
	}
	
	void SFXExplosion()
	{
		sfxChannel.audio.clip = sfxExplosion;
		sfxChannel.audio.Play();
	}
	
	void FinnSpeak()
	{	
		if(Globals.playVoices)
		{			
			string voiceToPlay = "voice/finn/Finn_IntroScene_01";
			// Loaded from a Resources path only when voices are enabled.
			finnVoice.audio.clip = Resources.Load(voiceToPlay, typeof(AudioClip)) as AudioClip;
			finnVoice.audio.Play();
		}
	}
	
	void Update()
	{
		if(canContinue)
		{			
			continueTimer -= Time.deltaTime;
			
			if(Input.GetMouseButtonDown(0))
			{
				continueTimer = 0f;
			}
			
			if(continueTimer <= 0)
			{
				// Cleared first so the fade and MoveOn are scheduled only once.
				canContinue = false;
				fadeManager.GetComponent<FadeManager>().FadeToBlack(0.5f,0.5f);
				Invoke("MoveOn",0.5f);
				guiCam.SetActive(false);
			}
		}
	}
	
	void MoveOn()
	{
		fadeManager.GetComponent<FadeManager>().FadeFromBlack(0.5f);
		gameRoot.SetActive(true);
		
		// Deactivating the parent also deactivates this object, so OnEnable replays the cutscene
		// the next time it becomes active.
		transform.parent.gameObject.SetActive(false);
	}
	
}
