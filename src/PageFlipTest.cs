/*
 * On each mouse click, tweens a page's turn value between 0 and 100 with a sine ease, alternating
 * direction. Escape stops all tweens, clears event subscriptions and loads scene 1.
 */
using UnityEngine;

public class PageFlipTest : MonoBehaviour
{
    bool flipped = false;

    // Use this for initialization
    void Start ()
    {
	    
	}
	
	// Update is called once per frame
	void Update ()
    {
	    if(Input.GetMouseButtonDown(0))
        {
            float fromFlip = 0;
            float toFlip = 100;

            // flipped is toggled right after the tween starts, so each click reverses the last
            // direction.
            if(flipped)
            {
                fromFlip = 100;
                toFlip = 0;
            }
            iTween.ValueTo(this.gameObject, iTween.Hash("from", fromFlip, "to", toFlip, "onupdate", "FlipOut", "easetype", iTween.EaseType.easeInOutSine));
            flipped = !flipped;
        }

        if(Input.GetKeyDown(KeyCode.Escape))
        {
            iTween.Stop();
            EventRouter.Clear();
            Application.LoadLevel(1);
        }
	}

    void FlipOut(float f)
    {
        this.gameObject.GetComponent<MegaPageFlip>().turn = f;
    }
}
