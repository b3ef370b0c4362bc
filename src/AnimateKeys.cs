using UnityEngine;

public class AnimateKeys : MonoBehaviour {

    public float numberOfFrames = 29; //The number of frames of running animation
    public float framesPerSecond = 24;
    
    private float frameOffset;
    private float timeCount;
    private int frameCount;
    private string animName = "Take 001";


	// Use this for initialization
	void Awake () {
        // With 29 frames each step is 1/29, about 0.0345 of normalized time.
        frameOffset = 1 / numberOfFrames; //distance normalized time jumps each keyfram
        // Speed 0 stops normal playback; LateUpdate picks each frame by normalized time instead.
        animation[animName].speed = 0;
	}

    void OnEnable () {

    }

	// Update is called once per frame
	void LateUpdate () {

        animation[animName].normalizedTime = frameCount * frameOffset;
        timeCount += Time.deltaTime;

        if (timeCount > frameOffset)
        {
            timeCount -= frameOffset;
            IncreaseFrame();
        }
	}

    void IncreaseFrame()
    {
        ++frameCount;
        // Frames run from 0 through numberOfFrames inclusive before wrapping.
        if (frameCount > numberOfFrames) { frameCount = 0; }
    }


}
