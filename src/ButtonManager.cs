/*
 * Turns mouse or touch input seen through buttonCam into button presses. Pressing on a
 * Button-tagged collider selects and shakes it, and releasing reports the press by publishing the
 * name of the button's parent object. Moving off every collider while held cancels the selection
 * silently. The DISABLEBUTTONS and ENABLEBUTTONS events gate all of this.
 */
using UnityEngine;

public class ButtonManager : MonoBehaviour 
{		
	public GameObject buttonCam;
	
	private string selectedButtonName;
	private GameObject selectedButton;
	
	private bool enabled;
	
	void Start () 
	{
		enabled = true;
		
		EventRouter.Subscribe(Globals.eventTypes.ENABLEBUTTONS, EnableButtons);
		EventRouter.Subscribe(Globals.eventTypes.DISABLEBUTTONS, DisableButtons);
	}
	
	void OnEnable()
	{
		enabled = true;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(!enabled)
		{
			return;
		}
		
		if(Input.GetMouseButton(0))
		{						
			Ray castPoint = buttonCam.camera.ScreenPointToRay(Input.mousePosition);	
			RaycastHit hit;
			
			if(Physics.Raycast(castPoint, out hit, 50f))
			{
				if(hit.collider.gameObject.CompareTag("Button"))
				{						
					// Only a fresh press switches selection; dragging onto another button while
					// held keeps the first one.
					if(hit.collider.gameObject != selectedButton)
					{
						if(Input.GetMouseButtonDown(0))
						{						
							if(selectedButton)
							{
								selectedButton.GetComponent<Button>().RestoreButton();	
							}
							
							hit.collider.gameObject.GetComponent<Button>().SelectButton();	
							
							selectedButton = hit.collider.gameObject;		
														
							// Listeners receive the parent's name in BUTTONPRESSED, not the
							// collider's.
							selectedButtonName = selectedButton.transform.parent.gameObject.name;		
							
							EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new object[] { new PlaySFXEvent(SFXManager.SFX.buttonPress, buttonCam.transform.position + buttonCam.transform.forward * 8f, buttonCam.transform)});
						}
					}
				}
			}
			else
			{			
				// A ray that hits nothing cancels the press, so releasing afterwards publishes no
				// event.
				if(selectedButton != null)
				{
					selectedButton.GetComponent<Button>().RestoreButton();	
					selectedButton = null;
				}
			}
		}
		
		

		if(Input.GetMouseButtonUp(0) && selectedButton)
		{
			selectedButton.GetComponent<Button>().RestoreButton();	
			selectedButton = null;
			EventRouter.Publish(Globals.eventTypes.BUTTONPRESSED, this, new object[] { selectedButtonName});
			EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new object[] { new PlaySFXEvent(SFXManager.SFX.buttonRelease, buttonCam.transform.position + buttonCam.transform.forward * 8f, buttonCam.transform)});
		}
	}
	
	public void DisableButtons()
	{
		enabled = false;
		
		// Clearing the selection here means a release after disabling reports nothing.
		if(selectedButton)
		{
			selectedButton.GetComponent<Button>().RestoreButton();		
			selectedButton = null;
		}
	}
	
	void DisableButtons(EventRouter.Event evt)
	{
		DisableButtons();
	}
	
	public void EnableButtons()
	{
		enabled = true;
	}
	
	void EnableButtons(EventRouter.Event evt)
	{
		EnableButtons();
	}
}
