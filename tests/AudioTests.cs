/*
 * Exercises the audio managers through their events. The helpers build a MusicManager with two
 * channel children, or an SFXManager with a chosen number of channels. Each test publishes
 * EventRouter events, advances time with Host and then reads each channel's AudioSource. Globals
 * volumes and flags are set after Scene.Reset and before the managers start.
 */
using UnityEngine;
using Xunit;

// Music, sound effects and voices: everything audible goes through EventRouter to the music
// manager's two channels and the effect pool.
public class AudioTests {
	/// <summary>
	/// Successive tracks are expected to alternate between the two channels, with the first one
	/// landing on channels[1].
	/// </summary>
	static MusicManager Music() {
		MusicManager music = Scene.Add<MusicManager>("MusicManager");
		music.channels = Scene.Children(null, "musicChannel", 2);
		return Scene.Start(music);
	}

	static SFXManager Sfx(int count) {
		SFXManager sfx = Scene.Add<SFXManager>("SFXManager");
		sfx.channels = Scene.Children(null, "sfxChannel", count);
		return Scene.Start(sfx);
	}

	static void PlayMusic(MusicManager.musics track, float fade, bool loop) {
		EventRouter.Publish(Globals.eventTypes.PLAYMUSIC, null, new PlayMusicEvent(track, fade, loop));
	}

	[Fact]
	public void MusicCrossFadesEffectsTakeTheNextChannelAndVoicesCanBeOff() {
		Scene.Reset();
		Globals.musicVolume = 0.5f;
		Globals.sfxVolume = 0.8f;
		Globals.playVoices = false;
		MusicManager music = Music();
		SFXManager sfx = Sfx(2);
		GameObject runner = Scene.Blank("Finn");
		runner.AddComponent<Footsteps>();
		FinnVoice voice = Scene.Add<FinnVoice>("FinnVoice");
		voice.sfxManager = sfx.gameObject;
		voice.player = runner;
		Scene.Start(voice);
		Host.Frame();

		// FOREST's half-second fade-in is over after the one second of running, so TOMB's
		// one-second cross-fade starts from a full channel.
		PlayMusic(MusicManager.musics.FOREST, 0.5f, true);
		Host.Run(1f);
		PlayMusic(MusicManager.musics.TOMB, 1f, true);
		Host.Run(0.5f);
		// FOREST took channel 1 and TOMB took channel 0. Half-way through TOMB's one-second fade,
		// FOREST is expected to be part-way down from its full 0.2.
		AudioSource forest = music.channels[1].audio, tomb = music.channels[0].audio;
		Assert.True(forest.volume > 0f && forest.volume < 0.2f);
		// 0.5 plus 0.6 seconds passes the fade, so TOMB should sit at its 0.2 for a musicVolume of
		// 0.5 and FOREST at zero.
		Host.Run(0.6f);
		Assert.Equal("music/TOMB", tomb.clip.name);
		Assert.True(tomb.isPlaying && tomb.loop);
		Assert.Equal(0.2f, tomb.volume, 4);
		Assert.Equal(0f, forest.volume);

		Transform parent = Scene.Blank("Coin").transform;
		EventRouter.Publish(Globals.eventTypes.PLAYSFX, null, new PlaySFXEvent(SFXManager.SFX.getCoin, new Vector3(1f, 2f, 3f), parent));
		AudioSource coin = sfx.channels[0].audio;
		Assert.Same(sfx.getCoin, coin.clip);
		Assert.True(coin.isPlaying);
		Assert.Equal(new Vector3(1f, 2f, 3f), coin.transform.position);
		Assert.Same(parent, coin.transform.parent);
		Assert.Equal(0.8f, coin.volume);

		// A pitched effect on channel 1, then a footstep (PLAYSFXATVOLUME) on channel 0 and one on channel 1.
		EventRouter.Publish(Globals.eventTypes.PLAYSFXATPITCH, null, new PlaySFXEvent(SFXManager.SFX.countup), 2f);
		// Effects take the channels in turn: the coin took 0 and the pitched effect takes 1. The
		// first footstep then wraps to 0 and the second lands on 1.
		Assert.Equal(2f, sfx.channels[1].audio.pitch);
		runner.SendMessage("Footstep");
		runner.SendMessage("Footstep");
		AudioSource step = sfx.channels[1].audio;
		Assert.StartsWith("walkSolid", step.clip.name);
		// The footstep replaced the pitched effect on channel 1, so its pitch is expected back at
		// 1; at an sfxVolume of 0.8 it plays at 0.2.
		Assert.Equal(0.2f, step.volume, 4);
		Assert.Equal(1f, step.pitch);
		Assert.Equal(2, Globals.totalStepsTaken);

		// With playVoices off, the voice object stays inactive and neither a yell nor the start
		// line plays.
		Assert.False(voice.gameObject.activeSelf);
		voice.AttackYell();
		voice.StartGame();
		Assert.False(voice.audio.isPlaying);
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void TrackStartsFollowTheDifficultyAndAOneShotIsFollowedByALoop() {
		Scene.Reset();
		Globals.musicVolume = 1f;
		Globals.portalDifficulty = 1;
		MusicManager music = Music();
		Host.Frame();

		// At portalDifficulty 1, FOREST is expected to start half a second into its clip, while
		// BOSS starts at zero.
		PlayMusic(MusicManager.musics.FOREST, 0.1f, true);
		Assert.Equal(0.5f, music.channels[1].audio.time, 2);
		PlayMusic(MusicManager.musics.BOSS, 0.1f, true);
		Assert.Equal(0f, music.channels[0].audio.time, 2);

		// A non-looping track takes the next channel, 1, from its start. Once it ends after about
		// a second, the test expects a looping cutscene clip on the same channel at 0.3.
		PlayMusic(MusicManager.musics.WEAPONGET, 0.1f, false);
		AudioSource jingle = music.channels[1].audio;
		Assert.False(jingle.loop);
		Assert.Equal(0f, jingle.time, 2);
		Host.Run(0.5f);
		Assert.Equal("music/WEAPONGET", jingle.clip.name);
		Host.Run(0.6f);
		Assert.StartsWith("cutscene/m1", jingle.clip.name);
		Assert.True(jingle.isPlaying && jingle.loop);
		Assert.Equal(0.3f, jingle.volume, 4);
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void EffectsOnAnInactiveParentAreDroppedAndStopSilencesTheLastOne() {
		Scene.Reset();
		Globals.sfxVolume = 0.5f;
		SFXManager sfx = Sfx(2);
		GameObject hidden = Scene.Blank("Hidden");
		hidden.SetActive(false);

		EventRouter.Publish(Globals.eventTypes.PLAYSFX, null, new PlaySFXEvent(SFXManager.SFX.getHeart));
		// An effect whose parent is inactive is dropped without taking a channel, so the next
		// effect still lands on channel 1.
		EventRouter.Publish(Globals.eventTypes.PLAYSFX, null, new PlaySFXEvent(SFXManager.SFX.batflap, Vector3.zero, hidden.transform));
		Assert.False(sfx.channels[1].audio.isPlaying);
		EventRouter.Publish(Globals.eventTypes.PLAYSFX, null, new PlaySFXEvent(SFXManager.SFX.getShard));
		Assert.Same(sfx.getShard, sfx.channels[1].audio.clip);
		Assert.True(sfx.channels[1].audio.isPlaying);

		// STOPSFX silences only the channel used last and leaves channel 0 at the sfxVolume of
		// 0.5.
		EventRouter.Publish(Globals.eventTypes.STOPSFX, null);
		Assert.Equal(0f, sfx.channels[1].audio.volume);
		Assert.Equal(0.5f, sfx.channels[0].audio.volume);

		// With crazySFXPitch, each effect gets its own pitch, which is expected to fall within 0.5
		// to 1.5.
		Globals.crazySFXPitch = true;
		EventRouter.Publish(Globals.eventTypes.PLAYSFXATVOLUME, null, new PlaySFXEvent(SFXManager.SFX.walkDirt), 0.5f);
		EventRouter.Publish(Globals.eventTypes.PLAYSFXATVOLUME, null, new PlaySFXEvent(SFXManager.SFX.walkDirt2), 0.5f);
		Assert.NotEqual(sfx.channels[0].audio.pitch, sfx.channels[1].audio.pitch);
		foreach (GameObject channel in sfx.channels) Assert.InRange(channel.audio.pitch, 0.5f, 1.5f);
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void WithVoicesOnYellsComeFromTheHeroAndALockedLineHoldsThemOff() {
		Scene.Reset();
		Globals.playVoices = true;
		SFXManager sfx = Sfx(1);
		GameObject hero = Scene.Blank("Finn");
		hero.transform.position = new Vector3(4f, 0f, 0f);
		GameObject cam = Scene.Blank("Camera");
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		FinnVoice voice = Scene.Add<FinnVoice>("FinnVoice");
		voice.sfxManager = sfx.gameObject;
		voice.player = hero;
		Scene.Start(voice);
		Host.Frame();

		// The yell is expected to play from the hero's position raised by 0.5, and two yells in a
		// row should use different clips.
		voice.AttackYell();
		AudioClip first = voice.audio.clip;
		Assert.Contains(first, new[] { sfx.finnAttackShout, sfx.finnAttackShout2, sfx.finnAttackShout3, sfx.finnAttackShout4, sfx.finnAttackShout5, sfx.finnAttackShout6 });
		Assert.Equal(new Vector3(4f, 0.5f, 0f), voice.transform.position);
		voice.AttackYell();
		Assert.NotSame(first, voice.audio.clip);

		// Once StartGame parents the voice to the main camera, its quest start line holds yells
		// off until about a second has passed.
		voice.StartGame();
		Assert.Same(cam.transform, voice.transform.parent);
		Assert.StartsWith("voice/finn/Finn_QuestStart", voice.audio.clip.name);
		voice.AttackYell();
		Assert.StartsWith("voice/finn/Finn_QuestStart", voice.audio.clip.name);
		Host.Run(1.1f);
		voice.AttackYell();
		Assert.StartsWith("finnAttackShout", voice.audio.clip.name);
		Assert.Empty(Host.errors);
	}

	// A source that plays along with the music (its shorter loop of the track) takes the music's
	// volume and place in the track once, when it comes within 10 of the player; a floating
	// effect plays at its share of the sound volume.
	[Fact]
	public void ASourceComingNearJoinsTheMusicWhereItIs() {
		Scene.Reset();
		Globals.musicVolume = 0.5f;
		Globals.sfxVolume = 0.6f;
		MusicManager music = Music();
		Host.Frame();
		PlayMusic(MusicManager.musics.FOREST, 0.5f, true);
		// After 1.3 seconds the half-second fade is over and the track is well into its clip.
		Host.Run(1.3f);

		SyncWithMusic band = Scene.Add<SyncWithMusic>("band");
		band.musicManager = music.gameObject;
		band.audio.clip = new AudioClip();
		band.audio.clip.length = 0.3f;
		band.audio.loop = true;
		band.transform.position = new Vector3(0f, 0f, 12f);
		Scene.Start(band);
		FloatingSFX floating = Scene.Add<FloatingSFX>("floating");
		floating.volumeMultiplier = 0.5f;
		Scene.Start(floating);
		band.audio.Play(); // as the scene's source plays on awake
		Host.Run(0.2f);
		Assert.Equal(1f, band.audio.volume);

		// At z 12 the band is beyond the 10 it needs, so it keeps its own volume. At z 9 it takes
		// the track's 0.2 and the track time wrapped to its 0.3 clip length.
		band.transform.position = new Vector3(0f, 0f, 9f);
		Host.Frame();
		AudioSource track = music.channels[1].audio;
		Assert.Equal(0.2f, band.audio.volume, 4);
		Assert.Equal(track.time % 0.3f, band.audio.time, 3);
		Assert.NotEqual(track.time, band.audio.time, 3);
		// Halving the music volume drops the track to 0.1 but leaves the band at 0.2, because it
		// joined only once. The floating effect plays at 0.6 times 0.5, which is 0.3.
		EventRouter.Publish(Globals.eventTypes.CHANGEMUSICVOLUMEINSTANT, null, 0.5f);
		Host.Frame();
		Assert.Equal(0.1f, track.volume, 4);
		Assert.Equal(0.2f, band.audio.volume, 4);
		Assert.Equal(0.3f, floating.audio.volume, 4);
		Assert.Empty(Host.errors);
	}
}
