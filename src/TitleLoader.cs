/*
 * Shows the title logo for Globals.language by loading a texture from Resources onto this object's
 * material. It loads once in Awake and again each time EventRouter delivers a CHANGELANGUAGE
 * event.
 */
using UnityEngine;

public class TitleLoader : MonoBehaviour {
	// Use this for initialization
	void Awake () {
		// Subscribing here lets the logo follow any language change made after this object exists.
		EventRouter.Subscribe(Globals.eventTypes.CHANGELANGUAGE, ChangeLanguage);
		LoadTitleTexture();
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void LoadTitleTexture() {
		string path = string.Empty;
		
		// Each listed language maps to its own asset in the titlelogos folder, and the chain has
		// no final else.
		if (Globals.language == Globals.languages.ARABIC) 
			path = "titlelogos/ATTime_Title_Arabic";
		else if (Globals.language == Globals.languages.CHINESE) 
			path = "titlelogos/ATTime_Title_Chinese";
		else if (Globals.language == Globals.languages.ENGLISH) 
			path = "titlelogos/ATTime_Title_English";
		else if (Globals.language == Globals.languages.FRENCH) 
			path = "titlelogos/ATTime_Title_French";
		else if (Globals.language == Globals.languages.ITALIAN) 
			path = "titlelogos/ATTime_Title_Italian";
		else if (Globals.language == Globals.languages.JAPANESE) 
			path = "titlelogos/ATTime_Title_Japanese";
		else if (Globals.language == Globals.languages.KOREAN) 
			path = "titlelogos/ATTime_Title_Korean";
		else if (Globals.language == Globals.languages.PORTUGUESE) 
			path = "titlelogos/ATTime_Title_Portuguese";
		else if (Globals.language == Globals.languages.RUSSIAN) 
			path = "titlelogos/ATTime_Title_Russian";
		else if (Globals.language == Globals.languages.SPANISH) 
			path = "titlelogos/ATTime_Title_Spanish";
		else if (Globals.language == Globals.languages.TURKISH) 
			path = "titlelogos/ATTime_Title_Turkish";
		// The loaded asset is cast to Texture and replaces whatever logo the material showed
		// before.
		renderer.material.mainTexture= (Texture)Resources.Load(path,typeof(Texture));
	}
	
	/// <summary>
	/// The event's contents are ignored, and only the current Globals.language picks the texture.
	/// </summary>
	void ChangeLanguage(EventRouter.Event evt) {
		LoadTitleTexture();
	}
}
