/*
 * Turns the object toward a target each late frame, defaulting to the main camera. It then pitches
 * the object by an extra angle. LookAway and LookForward tween that angle between 0 and 180
 * degrees over a quarter second.
 */
using UnityEngine;

public class LookAt : MonoBehaviour
{
    public GameObject target;

    private float lookAdjustment;

    private bool lookAway = false;

    // Use this for initialization
    void Start ()
    {
        if (target == null)
        {
            target = Camera.main.gameObject;
        }        
    }
	
	// Late Update is called once per frame
	void LateUpdate ()
    {
        transform.LookAt(target.transform);

        transform.Rotate(lookAdjustment, 0, 0);
    }

    public void LookAway()
    {
        // The flag makes repeat calls no-ops, so a tween starts only on a real change of
        // direction.
        if (lookAway) return;
        lookAway = true;
        iTween.ValueTo(this.gameObject, iTween.Hash("from", 0, "to", 180, "time", 0.25f, "onupdate", "LookUpdate"));
    }

    public void LookForward()
    {
        if (!lookAway) return;
        lookAway = false;
        iTween.ValueTo(gameObject, iTween.Hash("from", 180, "to", 0, "time", 0.25f, "onupdate", "LookUpdate"));
    }
    void LookUpdate(float newLook)
    {
        lookAdjustment = newLook;
    }
}
