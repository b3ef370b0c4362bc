/*
 * Shows juggle feedback: a combo counter that grows and changes color with each hit, and a success
 * or fail message that clears everything a second later. ShowCombo cancels any pending HideAll so
 * a new streak is not hidden by the previous result. HideCombo and HideAll reset the count.
 */
using UnityEngine;

public class JuggleFeedback : MonoBehaviour 
{
	public GameObject juggleCombo;
	public GameObject juggleGood;
	public GameObject juggleBad;
	
	private int juggleCount;
	
	private Vector3 originalComboScale;
	private Vector3 originalGoodScale;
	private Vector3 originalBadRot;
	private Vector3 originalBadPos;
	private Vector3 originalGoodPos;
	
	void Awake()
	{
		originalComboScale = juggleCombo.transform.localScale;
		originalGoodScale = juggleGood.transform.localScale;
		originalBadRot = juggleBad.transform.localEulerAngles;
		originalBadPos = juggleBad.transform.localPosition;
		originalGoodPos = juggleGood.transform.localPosition;
	}
	
	void OnEnable()
	{
		// Stops only this object's own tweens when it is re-enabled.
		iTween.Stop(gameObject);
	}
	

	void Update () 
	{	
	}
	
	//start scaling stuff, set text, connect sfx
	public void ShowCombo()
	{		
		juggleCount++;
		
		string s = juggleCount.ToString();

		iTween.Stop(juggleCombo);
		// Each hit adds 0.12 to every axis, so on the third hit the scale sits 0.36 above the
		// original before popping in from three times that size.
		juggleCombo.transform.localScale = originalComboScale + Vector3.one * 0.8f * (juggleCount * 0.15f);
		juggleCombo.GetComponent<EasyFontTextMesh>().Text = "x" + s;
		juggleCombo.SetActive(true);
		
		iTween.ScaleFrom(juggleCombo, iTween.Hash("scale", juggleCombo.transform.localScale * 3f, "time", 0.25f));
		
		// Past three hits, the color stays red from the previous call.
		if(juggleCount == 1)
		{
			juggleCombo.GetComponent<EasyFontTextMesh>().FontColorTop = Color.yellow;
			juggleCombo.GetComponent<EasyFontTextMesh>().FontColorBottom = Color.yellow;
		}
		else if(juggleCount == 2)
		{
			juggleCombo.GetComponent<EasyFontTextMesh>().FontColorTop = new Color(1f, 0.5f, 0f);
			juggleCombo.GetComponent<EasyFontTextMesh>().FontColorBottom = new Color(1f, 0.5f, 0f);
		}		
		else if(juggleCount == 3)
		{
			juggleCombo.GetComponent<EasyFontTextMesh>().FontColorTop = Color.red;
			juggleCombo.GetComponent<EasyFontTextMesh>().FontColorBottom = Color.red;
		}
		
		// Pitch rises 0.2 per hit, from 0.7 on the first hit to 1.1 on the third.
		object[] parms = new object[2] {new PlaySFXEvent(SFXManager.SFX.juggleHit, Camera.main.transform.position + Vector3.forward * 1f,Camera.main.transform), 0.5f + juggleCount * 0.2f};
		EventRouter.Publish(Globals.eventTypes.PLAYSFXATPITCH, this, parms);
		
		CancelInvoke("HideAll");
	}
	
	public void HideCombo()
	{
		juggleCombo.SetActive(false);
		juggleCount = 0;
	}
	
	public void HideAll()
	{
		// Passing true also stops tweens on this object's children.
		iTween.Stop(gameObject, true);
		juggleGood.SetActive(false);
		juggleCombo.SetActive(false);
		juggleBad.SetActive(false);
		
		juggleCount = 0;
	}
	
	void ShiftSucceedText()
	{
		iTween.Stop(juggleGood);
		iTween.MoveBy(juggleGood, iTween.Hash("y",1,"easetype",iTween.EaseType.easeInBack, "time", 0.5f));
	}
	
	public void ShowSucceed()
	{
		iTween.Stop(juggleGood);
		// Position and scale are reset first, so a repeat call mid-tween starts from the resting
		// values and ScaleFrom does not grow from an already enlarged scale.
		juggleGood.transform.localPosition = originalGoodPos;
		juggleGood.transform.localScale = originalGoodScale;
		iTween.ScaleFrom(juggleGood, iTween.Hash("scale", originalGoodScale * 2f, "time", 0.5f));		
		
		juggleGood.SetActive(true);
		HideCombo();
		Cheer();
	}
	
	void Cheer()
	{
		EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new object[] { new PlaySFXEvent(SFXManager.SFX.juggleSucceed, Camera.main.transform.position + Vector3.forward * 1f, Camera.main.transform)});
		Invoke("HideAll",1f);	
	}
	
	public void ShowFail()
	{
		iTween.Stop(juggleBad);
		juggleBad.transform.localPosition = originalBadPos;
		juggleBad.SetActive(true);		
		iTween.ShakePosition(juggleBad, iTween.Hash("x", 0.5f, "y", 0.5f, "time", 1));
		EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new object[] { new PlaySFXEvent(SFXManager.SFX.juggleFail, Camera.main.transform.position + Vector3.forward * 1f, Camera.main.transform)});
		
		HideCombo();
		// Both results schedule HideAll after 1 s, and a new ShowCombo within that window cancels
		// it.
		Invoke("HideAll",1f);
	}
}
