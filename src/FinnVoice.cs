/*
 * usage: FinnVoice.Func() --> plays the finn voice clip associated with the mood
 */

using UnityEngine;

/// <summary>
/// Plays Finn's voice lines from one AudioSource. Each method picks a clip, moves the source onto
/// Finn or onto the main camera, and plays it. Scene lines set a lock so attack yells can't cut
/// them off.
/// </summary>
public class FinnVoice : MonoBehaviour {
	public GameObject sfxManager;
	public GameObject player;
	/// <summary>
	/// Starts at -1 so the first random pick (0 or above) never matches it and the loop ends at
	/// once.
	/// </summary>
	private int lastYell = -1;
	private int lastChargeYell = -1;
	/// <summary>
	/// Per-enemy countdown of punches to skip before a name can be shouted. All 10 slots start at
	/// 2, so the first two punches of each type stay silent.
	/// </summary>
	private int[] punchNameBuffer;
	
	/// <summary>
	/// Set by scene and taunt lines, and cleared in LateUpdate once the clip has stopped. While it
	/// is set, AttackYell and ChargedAttackYell return without playing. DamagedYell ignores it.
	/// </summary>
	private bool uninterruptible;
	

	// Use this for initialization
	void Awake () {
		audio.volume = Globals.sfxVolume;
		
		if(!Globals.playVoices){
			// With voices turned off, the whole object is deactivated and none of these methods
			// are driven by Unity updates.
			gameObject.SetActive(false);
		}
		
		punchNameBuffer = new int[10];
		for(int i = 0; i < punchNameBuffer.Length; i++){
			punchNameBuffer[i] = 2;
		}
	}
	
	void LateUpdate(){
		if(uninterruptible && !audio.isPlaying){
			uninterruptible = false;
		}
	}
	
	private void ProcessPitch(){
		if(Globals.crazySFXPitch)
			audio.pitch = Random.Range(0.5f, 1.5f);
		else
			audio.pitch = 1.0f;
	}
	
	public void AttackYell(){
		if(uninterruptible)
			return;
		
		PlaceOnFinn();
		
		// keep audioSource from playing same clip twice in a row
		int index = lastYell;
		// Draws again until the index differs from the last one. Example: if lastYell is 3, only
		// 0, 1, 2, 4 or 5 can come out.
		while(index == lastYell){
			index = Random.Range(0, 6);
		}
		AudioClip desiredClip = null;
		if(index == 0)
			desiredClip = sfxManager.GetComponent<SFXManager>().finnAttackShout;
		else if(index == 1)
			desiredClip = sfxManager.GetComponent<SFXManager>().finnAttackShout2;
		else if(index == 2)
			desiredClip = sfxManager.GetComponent<SFXManager>().finnAttackShout3;
		else if(index == 3)
			desiredClip = sfxManager.GetComponent<SFXManager>().finnAttackShout4;
		else if(index == 4)
			desiredClip = sfxManager.GetComponent<SFXManager>().finnAttackShout5;
		else if(index == 5)
			desiredClip = sfxManager.GetComponent<SFXManager>().finnAttackShout6;
		audio.clip = desiredClip;
		audio.Play();
		ProcessPitch();
		lastYell = index;
	}
	
	public void ChargedAttackYell(){
		if(uninterruptible)
			return;
		
		PlaceOnFinn();
		
		// keep audioSource from playing same clip twice in a row
		int index = lastChargeYell;
		// Same no-repeat rule as AttackYell, over three charge clips.
		while(index == lastChargeYell){
			index = Random.Range(0, 3);
		}
		AudioClip desiredClip = null;
		if(index == 0)
			desiredClip = sfxManager.GetComponent<SFXManager>().finnAttackCharge;
		else if(index == 1)
			desiredClip = sfxManager.GetComponent<SFXManager>().finnAttackCharge2;
		else if(index == 2)
			desiredClip = sfxManager.GetComponent<SFXManager>().finnAttackCharge3;
		audio.clip = desiredClip;
		audio.Play();
		ProcessPitch();
		lastChargeYell = index;
	}
	
	public void DamagedYell(){
		PlaceOnFinn();
		// Hurt yells pick freely and may repeat the previous one.
		int index = Random.Range(0, 3);
		
		AudioClip desiredClip = null;
		if(index == 0)
			desiredClip = sfxManager.GetComponent<SFXManager>().finnHurt;
		else if(index == 1)
			desiredClip = sfxManager.GetComponent<SFXManager>().finnHurt2;
		else if(index == 2)
			desiredClip = sfxManager.GetComponent<SFXManager>().finnHurt3;
		audio.clip = desiredClip;
		audio.Play();
		ProcessPitch();
	}
	
	public void SuckedThroughPortalYell(){
		string path = "voice/finn/Finn_IntroScene_03";
		// Loads the clip by path from Resources and plays it wherever the source currently sits.
		audio.clip = (AudioClip)Resources.Load(path, typeof(AudioClip));
		audio.Play();
	}
	
	public void WorkoutTime(){
		PlaceOnCam();
		string path = "voice/finn/Finn_PlayTut_04";
		audio.clip = (AudioClip)Resources.Load(path, typeof(AudioClip));
		audio.Play();
		uninterruptible = true;
	}
	
	public void StartGame(){
		PlaceOnCam();
		int index = Random.Range(0, 5);
		// Range(0, 5) picks one of QuestStart0 to QuestStart4.
		string path = "voice/finn/Finn_QuestStart"+index.ToString();
		audio.clip = (AudioClip)Resources.Load(path, typeof(AudioClip));
		audio.Play();
		uninterruptible = true;
	}
	
	public void SpecialEnemy(int index){
		string path = string.Empty;
		// While the countdown is above zero, each punch only decrements it. Example: after
		// PartyBear is said, 8 punches pass in silence, then each punch has a 1 in 5 chance.
		if(punchNameBuffer[index] > 0){
			punchNameBuffer[index] --;
			return;
		}
		if(index == 0){
			if(Random.Range(0, 3) == 0){	//1/3 to say chicken
				path = "voice/finn/Chicken";
				punchNameBuffer[index] = 3;
			}
		}
		else if(index == 1){
			if(Random.Range(0, 5) == 0){	//1/5 to say candy person
				path = "voice/finn/CandyPerson";
				punchNameBuffer[index] = 3;
			}
		}
		else if(index == 2){
			if(Random.Range(0, 3) == 0){	//1/3 to say banana
				path = "voice/finn/Banana";
				punchNameBuffer[index] = 3;
			}
		}
		else if(index == 3){
			if(Random.Range(0, 5) == 0){	//1/5 to say party bear
				path = "voice/finn/PartyBear";
				punchNameBuffer[index] = 8;
			}
		}
		else if(index == 4){
			if(Random.Range(0, 3) == 0){	//1/3 to say evil eye
				path = "voice/finn/EvilEye";
				punchNameBuffer[index] = 3;
			}
		}
		else if(index == 5){
			if(Random.Range(0, 2) == 0){	//1/2 to say goat
				path = "voice/finn/Goat";
				punchNameBuffer[index] = 2;
			}
		}
		else if(index == 6){
			if(Random.Range(0, 2) == 0){	//1/2 to say crab
				path = "voice/finn/Crab";
				punchNameBuffer[index] = 1;
			}
		}
		else{
			if(Random.Range(0, 5) == 0){	//1/5 to say random misc punch 0-1
				int audioIndex = Random.Range(0, 2);
				path = "voice/finn/MiscPunch" + audioIndex.ToString();
				punchNameBuffer[index] = 5;
			}
		}
		
		// Plays only if a line was chosen, and locks the source so attack yells don't cut the name
		// off.
		if(path != string.Empty){
			PlaceOnCam();
			uninterruptible = true;
			audio.clip = (AudioClip)Resources.Load(path, typeof(AudioClip));
			audio.Play();
		}
	}
	
	public void BossTaunt(){
		string path = string.Empty;
		if(Globals.gameMode == Globals.gameModes.HERO){
			// Range's upper bound is exclusive, so this picks BossMisc1 to BossMisc5. The boss
			// branches below pick Skull 1 to 4, Gum 1 to 5 and Beast 1 to 2.
			int index = Random.Range(1, 6);
			path = "voice/finn/BossTaunt/BossMisc"+index.ToString();
		}
		else if(Globals.gameMode == Globals.gameModes.SHOWDOWN){
			if(Globals.showdownBoss == 0){	//skull witch
				int index = Random.Range(1, 5);
				path = "voice/finn/BossTaunt/BossSkull"+index.ToString();
			}
			else if(Globals.showdownBoss == 1){	//gumball queen
				int index = Random.Range(1, 6);
				path = "voice/finn/BossTaunt/BossGum"+index.ToString();
			}
			else if(Globals.showdownBoss == 2){	//ice king
				int index = Random.Range(1, 3);
				path = "voice/finn/BossTaunt/BossBeast"+index.ToString();
			}
		}
		PlaceOnCam();
		audio.clip = (AudioClip)Resources.Load(path, typeof(AudioClip));
		audio.Play();
		uninterruptible = true;
	}
	
	public void BaxterGlee(){
		string path = "voice/finn/BaxterGlee";
		PlaceOnCam();
		audio.clip = (AudioClip)Resources.Load(path, typeof(AudioClip));
		audio.Play();
		uninterruptible = true;
	}
	
	public void RescueScene(int index){
		string path = string.Empty;
		if(index == 0){
			path = "voice/finn/Huh";
		}
		else{
			path = "voice/finn/Angry";
		}
		PlaceOnCam();
		audio.clip = (AudioClip)Resources.Load(path, typeof(AudioClip));
		audio.Play();
		uninterruptible = true;
	}
	
	public void DeliveryScene(int index){
		PlaceOnCam();
		string path = string.Empty;
		if(index == 0){
			path = "voice/finn/Deliver/RunFast";
		}
		else if(index == 1){
			int ranIndex = Random.Range(1, 6);
			// Picks a clip suffix from _01 to _05.
			path = "voice/finn/Deliver/Finn_DelivStart_0" + ranIndex.ToString();
		}
		else if(index == 2){
			int ranIndex = Random.Range(1, 6);
			path = "voice/finn/Deliver/Finn_DelivEnd_0" + ranIndex.ToString();
		}
		audio.clip = (AudioClip)Resources.Load(path, typeof(AudioClip));
		audio.Play();
		uninterruptible = true;
	}
	
	public void Shaddup(){
		audio.Stop();
	}
	
	private void PlaceOnFinn(){
		// Parents the source to the player, half a unit up, so the yell follows Finn.
		transform.parent = player.transform;
		transform.localPosition = Vector3.zero + Vector3.up * 0.5f;
	}
	
	private void PlaceOnCam(){
		// Parents the source to the main camera so the line plays at the listener. If there is no
		// main camera, the source stays where it is.
		if(Camera.main){
			transform.parent = Camera.main.transform;
			transform.localPosition = Vector3.zero;
		}
	}
}
