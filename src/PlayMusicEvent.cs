/// <summary>
/// Payload for the PLAYMUSIC and PLAYMUSICINSTANT events: track, fade duration and looping, which
/// defaults to true.
/// </summary>
public class PlayMusicEvent
{
    
    public MusicManager.musics Track {get;set;}
    public float CrossFadeTime {get;set;}
    public bool Loop {get;set;}
    
    public PlayMusicEvent(MusicManager.musics track, float duration, bool loop = true)
    {
        Track = track;
        CrossFadeTime = duration;
        Loop = loop;
    }
}
