/*
 * Matches this object's audio to the music manager's active track once per enable, when its z
 * position first drops below 10.
 */
using UnityEngine;

public class SyncWithMusic : MonoBehaviour {

	public GameObject musicManager;

	private bool triggeredMusic;

	void OnEnable(){
		triggeredMusic = false;
	}

	private void SyncMusic(){
		audio.volume = musicManager.GetComponent<MusicManager>().GetVolumeOfActiveTrack();

		float time = musicManager.GetComponent<MusicManager>().GetTimeOfActiveTrack();
		// The modulo wraps the track time into this clip's length, e.g. 75 s on a 30 s clip starts
		// playback at 15 s.
		audio.time = time % audio.clip.length;
	}
	
	// Update is called once per frame
	void Update () {
		if(!triggeredMusic){
			if(transform.position.z < 10f){
				triggeredMusic = true;
				SyncMusic();
			}
		}
	}
}
