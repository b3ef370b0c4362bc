/*
 * Plays game music over two channel objects, indexed 0 and 1, driven by event handlers subscribed
 * in Awake. Switching tracks flips activeChannel and cross-fades: one iTween value tween feeds
 * FadeOld to lower the previous channel and another feeds FadeActive to raise the new one.
 * activeChannel, oldChannel, workingPitch and actualMusicVolume are shared by every handler, so
 * tweens are stopped before the channel roles change. When a non-looping track starts,
 * fillInSilence is set, and LateUpdate later starts a random looping clip once that track ends.
 */
using UnityEngine;
using System.Collections.Generic;

public class MusicManager : MonoBehaviour 
{
	/// <summary>
	/// Inspector-assigned clips; they are reached only through musicsToAudioClip in
	/// PlayMusicInstant.
	/// </summary>
	public AudioClip weaponget;
	public AudioClip speedup;
	public AudioClip vforest;
	public AudioClip vtomb;
	public AudioClip vguts;
	public AudioClip vswamp;
	public AudioClip vcandy;
	public AudioClip vdungeon;
	public AudioClip vmobileboss;
	public AudioClip vmobileboss2;
	public AudioClip vmobileboss3;
	public AudioClip vchase;
	public AudioClip vchase2;
	public AudioClip vchase3;
	public AudioClip vboss;
	public AudioClip vboss2;
	public AudioClip vboss3;
	
	/*ENUMS*/
	public enum musics
	{
		/// <summary>
		/// PlayMusic loads "music/" + the member name, so a member's name must match its resource
		/// file name.
		/// </summary>
		FOREST = 0,
		TOMB,
		GUTS,
		SWAMP,
		CANDY,
		DUNGEON,
		WEAPONGET,
		SPEEDUP,
		BOSS,
		BOSS2,
		BOSS3,
		MOBILEBOSS,
		MOBILEBOSS2,
		MOBILEBOSS3,
		MOBILEBOSSCHASE,
		MOBILEBOSSCHASE2,
		MOBILEBOSSCHASE3,
		CHASEQUEST,
		CHASEQUEST2,
		CHASEQUEST3,
		RESULTSMENU,
		ROULETTE,
		VFOREST,
		VTOMB,
		VGUTS,
		VSWAMP,
		VCANDY,
		VDUNGEON,
		VMOBILEBOSS,
		VMOBILEBOSS2,
		VMOBILEBOSS3,
		VCHASE,
		VCHASE2,
		VCHASE3,
		VBOSS,
		VBOSS2,
		VBOSS3,
		ENDCREDITS,
		CRAZYBOSS,
		
	}
	
	/// <summary>
	/// Needs at least two objects with an AudioSource, since indices 0 and 1 are used directly.
	/// </summary>
	public GameObject[] channels;
	
	private int activeChannel = 0;
	private int oldChannel = 0; //the channel that will actuallly fade out
	private float crossFade;
	/// <summary>
	/// Base volume and the target of fades; OnEnable sets it, e.g. Globals.musicVolume 0.5 gives
	/// 0.2.
	/// </summary>
	private float actualMusicVolume;
	private float workingPitch = 1.0f; //the pitch of the music as it should be, in slo-mo, or fast forward
	/// <summary>
	/// Holds only the tracks added in Awake; other tracks throw KeyNotFoundException in
	/// PlayMusicInstant.
	/// </summary>
	private Dictionary<musics, AudioClip> musicsToAudioClip;
	
	/// <summary>
	/// Set when a non-looping track starts and cleared when a looping one starts.
	/// </summary>
	private bool fillInSilence = false;
	
	private void Awake ()
	{
		// Handlers read evt.Data[0] as a PlayMusicEvent or as a boxed float duration, so any other
		// payload type throws InvalidCastException.
		EventRouter.Subscribe(Globals.eventTypes.PLAYMUSIC,PlayMusic);
		EventRouter.Subscribe(Globals.eventTypes.PLAYMUSICINSTANT,PlayMusicInstant);
		EventRouter.Subscribe(Globals.eventTypes.SWAPMUSICCHANNEL,SwapMusicChannel);
		EventRouter.Subscribe(Globals.eventTypes.STOPMUSIC,StopMusic);
		EventRouter.Subscribe(Globals.eventTypes.SLOWMUSIC,SlowMusic);
		EventRouter.Subscribe(Globals.eventTypes.RESTOREMUSICPITCH,ResetPitch);
		EventRouter.Subscribe(Globals.eventTypes.SPEEDMUSIC,SpeedMusic);
		EventRouter.Subscribe(Globals.eventTypes.RESTOREMUSIC,RestoreMusic);
		EventRouter.Subscribe(Globals.eventTypes.CHANGEMUSICVOLUME,ChangeMusicVolume);
		EventRouter.Subscribe(Globals.eventTypes.CHANGEMUSICVOLUMEINSTANT,ChangeMusicVolumeInstant);
		EventRouter.Subscribe(Globals.eventTypes.REVERSEMUSIC,PlayMusicBackwards);

		// Add throws on a duplicate key, so each track may be added only once.
		musicsToAudioClip = new Dictionary<musics, AudioClip>();
		musicsToAudioClip.Add(musics.WEAPONGET, weaponget);
		musicsToAudioClip.Add(musics.SPEEDUP, speedup);
		musicsToAudioClip.Add(musics.VFOREST, vforest);
		musicsToAudioClip.Add(musics.VTOMB, vtomb);
		musicsToAudioClip.Add(musics.VGUTS, vguts);
		musicsToAudioClip.Add(musics.VSWAMP, vswamp);
		musicsToAudioClip.Add(musics.VCANDY, vcandy);
		musicsToAudioClip.Add(musics.VDUNGEON, vdungeon);
		musicsToAudioClip.Add(musics.VMOBILEBOSS, vmobileboss);
		musicsToAudioClip.Add(musics.VMOBILEBOSS2, vmobileboss2);
		musicsToAudioClip.Add(musics.VMOBILEBOSS3, vmobileboss3);
		musicsToAudioClip.Add(musics.VCHASE, vchase);
		musicsToAudioClip.Add(musics.VCHASE2, vchase2);
		musicsToAudioClip.Add(musics.VCHASE3, vchase3);
		musicsToAudioClip.Add(musics.VBOSS, vboss);
		musicsToAudioClip.Add(musics.VBOSS2, vboss2);
		musicsToAudioClip.Add(musics.VBOSS3, vboss3);

	}

	private void LateUpdate()
	{
		if(fillInSilence && !Globals.forceBossBattle)
		{
			if(!channels[activeChannel].audio.isPlaying)
			{
				// The flag is cleared first so that only one fill-in clip is started per
				// non-looping track.
				fillInSilence = false;
				// The integer Random.Range excludes its upper bound, so i is 0 to 4; 0 keeps "a"
				// and 1 to 4 map to "b" to "e".
				int i = Random.Range(0,5);
				string var = "a";
				if(i == 1)
				{
					var = "b";
				}
				else if(i == 2)
				{
					var = "c";
				}
				else if(i == 3)
				{
					var = "d";
				}
				else if(i == 4)
				{
					var = "e";
				}
				channels[activeChannel].audio.clip = (AudioClip)Resources.Load("cutscene/m1" + var,typeof(AudioClip));
				channels[activeChannel].audio.loop = true;
				channels[activeChannel].audio.Play();
				// Plays at three quarters of the base volume, e.g. 0.4 gives 0.3.
				channels[activeChannel].audio.volume = actualMusicVolume*0.75F;
			}
		}
	}
	
	private void OnEnable()
	{
		workingPitch = 1.0f;
		actualMusicVolume = Globals.musicVolume*0.4F;
	}
	
	private void PlayMusic(EventRouter.Event evt)
	{
		// Stops earlier fade tweens so their callbacks cannot write volumes to channels whose
		// roles are about to change.
		iTween.Stop(gameObject);
		PlayMusicEvent e = (PlayMusicEvent)evt.Data[0];
		oldChannel = activeChannel;
		// Flips between 0 and 1; oldChannel keeps the previous index for FadeOld.
		activeChannel++;
		if(activeChannel>1)
		{
			activeChannel = 0;
		}
		
		channels[activeChannel].audio.Stop();
		channels[activeChannel].audio.clip =  (AudioClip)Resources.Load("music/" + e.Track.ToString(),typeof(AudioClip));
		channels[activeChannel].audio.Play();
		channels[activeChannel].audio.loop = e.Loop;
		channels[activeChannel].audio.pitch = workingPitch;
		// A looping track's start point depends on portalDifficulty: 0 starts at the beginning, 1
		// at half length (a 120 s clip starts at 60 s) and 2 at a random point; other values keep
		// the position Play started from.
		if(e.Loop)
		{
			fillInSilence = false;
			if(Globals.portalDifficulty == 0)
			{
				channels[activeChannel].audio.time = 0.0F;
			}
			else if(Globals.portalDifficulty == 1)
			{
				channels[activeChannel].audio.time = channels[activeChannel].audio.clip.length*0.5F;
			}
			else if(Globals.portalDifficulty == 2)
			{
				channels[activeChannel].audio.time = Random.Range(0.0F,channels[activeChannel].audio.clip.length);
			}
		}
		else
		{
			fillInSilence = true;
		}
		// These tracks, and every non-looping one, restart from zero, which overrides the offset
		// chosen above.
		if(e.Track == musics.BOSS || e.Track == musics.BOSS2 || e.Track == musics.BOSS3 || e.Track == musics.ENDCREDITS || e.Track == musics.MOBILEBOSS || e.Track == musics.MOBILEBOSS2 || e.Track == musics.MOBILEBOSS3 || e.Track == musics.MOBILEBOSSCHASE || e.Track == musics.MOBILEBOSSCHASE2 || e.Track == musics.MOBILEBOSSCHASE3 || e.Track == musics.RESULTSMENU || e.Track == musics.CRAZYBOSS || !e.Loop)
		{
			channels[activeChannel].audio.time = 0.0F;
		}
		
		float musicVol = actualMusicVolume;
		if(e.Track == musics.CRAZYBOSS)
		{
			// This track gets 1.5 times the base volume, e.g. 0.4 gives 0.6.
			musicVol *= 1.5F;
		}
		// Both fades take CrossFadeTime and ignore Time.timeScale, so they still finish when game
		// time is slowed or stopped.
		iTween.ValueTo(gameObject,iTween.Hash("from",actualMusicVolume,"to",0,"onupdate","FadeOld","time",e.CrossFadeTime,"easetype",iTween.EaseType.linear,"ignoretimescale",true));
		iTween.ValueTo(gameObject,iTween.Hash("from",0,"to",musicVol,"onupdate","FadeActive","time",e.CrossFadeTime,"easetype",iTween.EaseType.linear,"ignoretimescale",true));
		
		// Lets Unity free assets that are no longer referenced now that this channel's clip has
		// been replaced.
		Resources.UnloadUnusedAssets();
	}
	
	private void PlayMusicInstant(EventRouter.Event evt)
	{
		iTween.Stop(gameObject);
		PlayMusicEvent e = (PlayMusicEvent)evt.Data[0];
		
		
		// Swaps the clip on the current channel at once, with no channel flip and no fade.
		channels[activeChannel].audio.clip = musicsToAudioClip[e.Track];
		channels[activeChannel].audio.volume = actualMusicVolume;
		channels[activeChannel].audio.loop = e.Loop;
		channels[activeChannel].audio.pitch = workingPitch;
		channels[activeChannel].audio.Play();
		if(e.Loop)
		{
			fillInSilence = false;
		}
		else
		{
			fillInSilence = true;
		}
	}
	
	private void SwapMusicChannel(EventRouter.Event evt)
	{
		// Cross-fades between the two channels without changing either clip.
		float crossFadeDuration = (float)evt.Data[0];
		oldChannel = activeChannel;
		activeChannel++;
		if(activeChannel>1)
		{
			activeChannel = 0;
		}

		iTween.ValueTo(gameObject,iTween.Hash("from",actualMusicVolume,"to",0,"onupdate","FadeOld","time",crossFadeDuration,"easetype",iTween.EaseType.linear,"ignoretimescale",true));
		iTween.ValueTo(gameObject,iTween.Hash("from",0,"to",actualMusicVolume,"onupdate","FadeActive","time",crossFadeDuration,"easetype",iTween.EaseType.linear,"ignoretimescale",true));
	}

	private void StopMusic(EventRouter.Event evt)
	{
		iTween.Stop(gameObject);
		float crossFadeDuration = (float)evt.Data[0];
		// Fades from the current volume rather than the base, so an already lowered track fades
		// without a jump.
		float activeVolume = channels[activeChannel].audio.volume;
		iTween.ValueTo(gameObject,iTween.Hash("from",activeVolume,"to",0,"onupdate","FadeActive","time",crossFadeDuration,"easetype",iTween.EaseType.linear,"ignoretimescale",true));
	}
	
	private void RestoreMusic(EventRouter.Event evt)
	{
		float crossFadeDuration = (float)evt.Data[0];
		// Raises the active channel from 0 to the base volume, the reverse of StopMusic.
		iTween.ValueTo(gameObject,iTween.Hash("from",0,"to",actualMusicVolume,"onupdate","FadeActive","time",crossFadeDuration,"easetype",iTween.EaseType.linear,"ignoretimescale",true));
	}
	
	/// <summary>
	/// iTween calls this and FadeActive by name through "onupdate", so renaming either breaks the
	/// fades silently.
	/// </summary>
	private void FadeOld(float f)
	{
		channels[oldChannel].audio.volume = f;
	}
	
	private void FadeActive(float f)
	{
		channels[activeChannel].audio.volume = f;
	}
	
	private void SlowMusic(EventRouter.Event evt)
	{
		float crossFadeDuration = (float)evt.Data[0];
		float originalSpeed = channels[activeChannel].audio.pitch;
		// Eases the active channel's pitch down to 0; workingPitch is kept, so ResetPitch or
		// PlayMusicAtWorkingPitch can restore it.
		iTween.ValueTo(gameObject,iTween.Hash("from",originalSpeed,"to",0,"onupdate","ChangeMusicSpeedActiveChannel","time",crossFadeDuration,"easetype",iTween.EaseType.easeOutSine,"ignoretimescale",true));
		
	}
	
	private void ChangeMusicSpeedActiveChannel(float newSpeed)
	{
		channels[activeChannel].audio.pitch = newSpeed;
	}

	/// <summary>
	/// Sets both channels so the pitch holds across a later channel swap.
	/// </summary>
	private void ChangeMusicSpeed(float newSpeed)
	{
		channels[ 0].audio.pitch = newSpeed;
		channels[ 1].audio.pitch = newSpeed;
	}
	
	private void ResetPitch(EventRouter.Event evt)
	{
		channels[ 0].audio.pitch = 1.0f;
		channels[ 1].audio.pitch = 1.0f;
		workingPitch = 1.0F;
	}
	
	private void SpeedMusic(EventRouter.Event evt)
	{
		float crossFadeDuration = (float)evt.Data[0];
		// Each speedup adds one twelfth, e.g. a count of 3 gives 1.25.
		float newSpeed = 1.0F + (Globals.speedupCount*0.08333333F);
		// Unlike the other tweens, this one follows game time (ignoretimescale false).
		iTween.ValueTo(gameObject,iTween.Hash("from",workingPitch,"to",newSpeed,"onupdate","ChangeMusicSpeed","time",crossFadeDuration,"easetype",iTween.EaseType.easeInSine,"ignoretimescale",false));
		// Set at once to the target value so that a track started during the tween uses the final
		// pitch.
		workingPitch = newSpeed;
	}
	
	private void ChangeMusicVolume(EventRouter.Event evt)
	{
		iTween.Stop(gameObject);
		// The payload is a fraction of the base volume, e.g. 0.5 with base 0.4 fades to 0.2 over
		// 0.25 s.
		float newVolume = ((float)evt.Data[0])*actualMusicVolume;
		iTween.ValueTo(gameObject,iTween.Hash("from",channels[activeChannel].audio.volume,"to",newVolume,"onupdate","FadeActive","time",0.25F,"easetype",iTween.EaseType.linear,"ignoretimescale",true));
	}
	
	private void ChangeMusicVolumeInstant(EventRouter.Event evt)
	{
		float newVolume = ((float)evt.Data[0])*actualMusicVolume;
		iTween.Stop(gameObject);
		channels[activeChannel].audio.volume = newVolume;
		// With the tweens stopped, this also silences whatever remains of an unfinished
		// cross-fade.
		channels[oldChannel].audio.volume = 0;
	}
	
	public float GetVolumeOfActiveTrack()
	{
		return channels[activeChannel].audio.volume;
	}
	
	public float GetTimeOfActiveTrack()
	{
		return channels[activeChannel].audio.time;
	}
	
	private void PlayMusicBackwards(EventRouter.Event evt)
	{
		// In Unity a negative pitch plays backwards; calling this again restores forward play.
		channels[ 0].audio.pitch*= -1.0f;
		channels[ 1].audio.pitch*= -1.0f;
	}
	
	public void PlayMusicAtPitch(float newPitch) 
	{
		channels[ 0].audio.pitch = newPitch;
		channels[ 1].audio.pitch = newPitch;
	}
	
	public void PlayMusicAtWorkingPitch() 
	{
		channels[ 0].audio.pitch = workingPitch;
		channels[ 1].audio.pitch = workingPitch;
	}
	
}
