using UnityEngine;

public class GroundRotate : MonoBehaviour {
	
	public GameObject rotationRef;
	
	private int frameCount = 0;
	
	private float speed = 1.5f;
	private float originalSpeed;
	
	private bool pause = false;
	
	private Quaternion lastFrameRotation;
	
	// Use this for initialization
	void Awake () {
		//Save the original spin speed for return transitions
		originalSpeed = speed;
		lastFrameRotation = transform.localRotation;
	}
	
	void OnEnable () {
		// Skipping the reset during a boss fight keeps the orientation a boss rotation already
		// set.
		if (!Globals.fightingBoss) {
			Reset ();
		}
		
		
	}
	
	public void Reset () {
		Globals.rotateReverse = false;
		speed = 1.5f;
		originalSpeed = speed;
		transform.localEulerAngles = new Vector3 (0, 180, 0);
		lastFrameRotation = transform.localRotation;
		pause = false;
		
	}
	
	// Update is called once per frame
	void Update () {
		
		if (speed != 0 && !pause) {
			// Rotates at 12 times speed degrees per second about x. The default of 1.5 gives 18
			// degrees per second.
			float dx = Time.deltaTime * 12f * speed;
			transform.Rotate(dx, 0, 0);
		}
		
		// Cleared every frame, so readers see movement only on the frame SetDeltaMove runs.
		Globals.deltaMove = 0;
		frameCount ++;
		if (frameCount >= 5) {
			
			frameCount = 0;
				
			SetDeltaMove ();		
			 
		}
	}

	private void SetDeltaMove () {
		float fSignedAngle = GetAngleDiff (lastFrameRotation, transform.localRotation); //This is the Delta angle (Degrees) between last frame and this frame
	   
	    // Store the current rotation in a temporary variable for the next frame.
		lastFrameRotation = transform.localRotation;
		
		Globals.deltaMove = fSignedAngle; 
		
	}
	
	//The way that this gets called allows for sequential stops and goes
	public void StopRotating () {
		speed = 0;
		// Only the tween named FastRotate is stopped. BossRotate tweens keep running.
		if (iTween.Count(this.gameObject) > 0) {
			iTween.StopByName("FastRotate");
		}
	}
	
	//Same queue...
	public void RestoreRotation () {
		speed = originalSpeed;
		if(iTween.Count (this.gameObject) > 0) {
			iTween.StopByName("FastRotate");
		}
		if (pause) {
			pause = false;
		}
	}
	
	public void ChangeSpeed (float newSpeedMultiplier) {
		
		// Scales from originalSpeed, not the current speed. A multiplier of 2 gives 3 unless
		// reversed, and 0 stops the ground.
		speed = originalSpeed * newSpeedMultiplier;
	}
	
	public void ReverseRotation () {
		// Flipping the base speed makes later ChangeSpeed and RestoreRotation calls keep the
		// reversed direction.
		originalSpeed *= -1;
		speed = originalSpeed;
		Globals.rotateReverse = !Globals.rotateReverse;
	}
	
	//used for dialog transitions
	public void TweenMe (float distance, float tweenspeed) {
		speed = 0;
		// iTween RotateBy takes fractions of a full turn, so 90 degrees becomes 0.25.
		distance /= 360f;
		iTween.RotateBy(gameObject, iTween.Hash("x", distance, "time", tweenspeed, "easetype", iTween.EaseType.easeInOutSine, "name", "FastRotate"));
	}
	
	//used for boss battles
	public void BossRotation (float angle) {
		// Resetting the reference first makes the angle absolute rather than added to the last
		// boss rotation. A further -12.5 degrees is applied on top.
		rotationRef.transform.eulerAngles = new Vector3(0, 180, 0);
		float extraDegrees = -12.5f;
		rotationRef.transform.Rotate (angle + extraDegrees, 0, 0);
		iTween.RotateTo(this.gameObject, iTween.Hash("rotation", rotationRef.transform, "time", 1.1f, "easetype", iTween.EaseType.easeOutSine, "name", "BossRotate"));
	}
	
	/// <summary>
	/// Compares pitch read from each forward vector. DeltaAngle keeps the result within -180..180,
	/// so wrapping past 360 does not produce a spike.
	/// </summary>
	private float GetAngleDiff(Quaternion rotationA, Quaternion rotationB)
    {
        Vector3 relativeA = rotationA * Vector3.forward;
        Vector3 relativeB = rotationB * Vector3.forward;
 
        float anglePitchA = Mathf.Atan2(relativeA.y, relativeA.z) * Mathf.Rad2Deg;
        float anglePitchB = Mathf.Atan2( relativeB.y, relativeB.z) * Mathf.Rad2Deg;
 
        float deltaAngle = Mathf.DeltaAngle(anglePitchA, anglePitchB);
 
        return deltaAngle;
    }
	
	public void PauseRotation () {
		pause = true;
	}
	
	public void UnpauseRotation () {
		pause = false;
	}
	
}
