/*
 * Shakes a selected button's text and background by chaining short iTween rotations without end,
 * and snaps both back to their starting angles when deselected. SelectButton only raises a flag,
 * and LateUpdate turns it into the first tween. After that, each tween's completion callback
 * starts the opposite swing until RestoreButton stops them. Either child may be unassigned and is
 * then skipped.
 */
using UnityEngine;

public class Button : MonoBehaviour 
{
	
	public GameObject buttonText;
	public GameObject buttonBackground;
	/// <summary>
	/// Used as the iTween hash key, so it names the local axis the text swings around.
	/// </summary>
	public string buttonAxis = "z";
	public string backgroundAxis = "x";
	private Vector3 originalRotText;
	private Vector3 originalRotBackground;
	private float shakeAmountText = 10f;
	private float shakeAmountBackground = 5f;
	private bool selected;
	
	// Use this for initialization
	void Start () 
	{
		if(buttonText)
		{
			// Cached once, so RestoreButton can undo any swing; angles changed after Start are not
			// picked up.
			originalRotText = buttonText.transform.localEulerAngles;
		}
		if(buttonBackground)
		{
			originalRotBackground = buttonBackground.transform.localEulerAngles;
		}
		
	}
	
	void LateUpdate()
	{
		if(selected)
		{
			if(buttonText)
			{
				ButtonTextRotateLeft();
			}
			if(buttonBackground)
			{
				ButtonBackgroundRotateLeft();
			}
			// Cleared right away so the chain is started only once per selection; the completion
			// callbacks keep it running from then on.
			selected = false;
		}
	}
	
	public void SelectButton()
	{
		// Stops any running shake and resets the angles first, so the new shake starts from the
		// resting pose.
		RestoreButton();
		selected = true;
	}
	
	public void DeselectButton()
	{
		RestoreButton();
	}
	
	public void RestoreButton()
	{
		selected = false;
		if(buttonText)
		{
			iTween.Stop(buttonText);			
			buttonText.transform.localEulerAngles = originalRotText;
		}
		if(buttonBackground)
		{
			iTween.Stop(buttonBackground);
			buttonBackground.transform.localEulerAngles = originalRotBackground;
		}
	}

	void ButtonTextRotateLeft()
	{
		// RotateTo aims at an absolute local angle, so with a resting angle of 0 the text swings
		// between 10 and -10 degrees, each leg taking 0.1 s regardless of time scale.
		iTween.RotateTo(buttonText, iTween.Hash( buttonAxis,shakeAmountText,
																					"time",0.1f,
																					"easetype",iTween.EaseType.linear,
																					"oncompletetarget",gameObject,
																					"oncomplete","ButtonTextRotateRight",
																					"islocal",true,
																					"ignoretimescale", true
																					));
	}
	
	void ButtonTextRotateRight()
	{
		iTween.RotateTo(buttonText, iTween.Hash( buttonAxis,shakeAmountText * -1f,
																					"time",0.1f, 
																					"easetype",iTween.EaseType.linear,
																					"oncompletetarget",gameObject,
																					"oncomplete","ButtonTextRotateLeft",
																					"islocal",true,
																					"ignoretimescale", true
																					));
	}

	void ButtonBackgroundRotateLeft()
	{
		// The background's first leg goes to -5 while the text's goes to +10, so the two swing in
		// opposite directions.
		iTween.RotateTo(buttonBackground, iTween.Hash( backgroundAxis,shakeAmountBackground * -1f,
																									"time",0.1f,
																									"easetype",iTween.EaseType.linear,
																									"oncompletetarget",gameObject,
																									"oncomplete","ButtonBackgroundRotateRight",
																									"islocal",true,
																					"ignoretimescale", true
																									));
	}
	
	void ButtonBackgroundRotateRight()
	{
		iTween.RotateTo(buttonBackground, iTween.Hash( backgroundAxis,shakeAmountBackground,
																									"time",0.1f, 
																									"easetype",iTween.EaseType.linear,
																									"oncompletetarget",gameObject,
																									"oncomplete","ButtonBackgroundRotateLeft",
																									"islocal",true,
																					"ignoretimescale", true
																									));
	}
	
}
