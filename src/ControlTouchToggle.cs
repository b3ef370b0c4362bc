/*
 * Shows which of two control schemes is chosen and flips Globals.controlType when the collider
 * named controlcollider is clicked. SetImageAndText derives both the visible option and its
 * description from that global, so it is rerun after a toggle and on language changes.
 */
using UnityEngine;

public class ControlTouchToggle : MonoBehaviour 
{
	public GameObject option1Root;
	public GameObject option2Root;
	
	public GameObject descriptionTxt;
	
	private Vector3 originalOptionScale;
	
	void Awake()
	{
		EventRouter.Subscribe(Globals.eventTypes.CHANGELANGUAGE, ChangeLanguage);	
		
		// Only option1Root's scale is cached; it serves as the resting scale for both options.
		originalOptionScale = option1Root.transform.localScale;		
		SetImageAndText();
	}
	
	void Update () 
	{
		if(Input.GetMouseButtonDown(0))
		{							
			Ray castPoint = Camera.main.ScreenPointToRay(Input.mousePosition);	
			RaycastHit hit;
		    // A mask of 1 restricts the ray to layer 0.
		    int layerMask = 1;
			if(Physics.Raycast(castPoint, out hit,50f,layerMask))
			{					
				if(hit.collider.gameObject.name == "controlcollider")
				{					
					ToggleControls();
				}
			}					
		}		
	}
	
	void ToggleControls()
	{
		if(option1Root.activeSelf)
		{						
			iTween.ScaleFrom(option2Root, iTween.Hash("scale",originalOptionScale * 1.5f, "time",0.25f));
			// Stopping the outgoing option's pop and resetting its scale keeps it from staying
			// enlarged when it is shown again.
			iTween.Stop(option1Root);
			option1Root.transform.localScale = 	originalOptionScale;
			Globals.controlType = 1;
		}
		else
		{			
			iTween.ScaleFrom(option1Root, iTween.Hash("scale",originalOptionScale * 1.5f, "time",0.25f));
			iTween.Stop(option2Root);
			option2Root.transform.localScale = 	originalOptionScale;
			Globals.controlType = 0;	
		}
		
		SetImageAndText();
		
		EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new object[] { new PlaySFXEvent(SFXManager.SFX.poke, Camera.main.transform.position, null)});
	}
	
	void SetImageAndText()
	{
		if(Globals.controlType == 0)
		{
			option1Root.SetActive(true);
			option2Root.SetActive(false);
			
			descriptionTxt.GetComponent<EasyFontTextMesh>().Text = Strings.GetMiscMenu(9);
		}
		else
		{
			option1Root.SetActive(false);
			option2Root.SetActive(true);
			
			descriptionTxt.GetComponent<EasyFontTextMesh>().Text = Strings.GetMiscMenu(10);
		}
	}
	
	void ChangeLanguage(EventRouter.Event evt)
	{
		SetImageAndText();
	}
}
