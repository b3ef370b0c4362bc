/*
 * Shows a loading screen that fades in, then loads the next scene (or "AdventureTime" for the demo
 * or a suspended quest) in the background without switching to it. Once loading has nearly
 * finished, Update fades the camera out and switches scenes half a second later.
 */
using UnityEngine;
using System.Collections;

public class Selmetec : MonoBehaviour
{
	public GameObject loadingIndicator;
	private AsyncOperation async;
	private bool triggerActivation = false;
	
	void Start()
	{
		Time.timeScale = 1;
		
		iTween.CameraFadeAdd();
		iTween.CameraFadeFrom(0.5f, 0.25f);
		
		if(Globals.playDemoVersion > 0){
			Invoke("StartLoadingMainGame", 0.3f);
			return;
		}
		
		if(PlayerPrefs.GetInt("suspendQuest") == 1){
			Globals.resumeSuspended = true;
			Invoke("StartLoadingMainGame", 0.3f);
		}else{
			Invoke("StartLoadingLevel", 0.3f);
		}
	}
	
	void StartLoadingLevel()
	{
		StartCoroutine(LoadNextAsync());
		
		loadingIndicator.SetActive(true);
	}
	
	void StartLoadingMainGame()
	{
		StartCoroutine(LoadMainGameAsync());
		
		loadingIndicator.SetActive(true);
	}
	
	void Update()
	{
		// The 1.5 s check runs first, so async is only read after the 0.3 s Invoke has assigned
		// it. While activation is held, progress stops at 0.9, so above 0.8 means loaded. The flag
		// makes this fire once.
		if(Time.timeSinceLevelLoad > 1.5f && !triggerActivation && async.progress > 0.8f){
			triggerActivation = true;
			
			FadeOut();
			Invoke("AllowActivation", 0.5f);
		}
	}
	
	void AllowActivation()
	{
		iTween.Stop();
		// This runs 0.5 s after FadeOut starts, so the fade has finished before the scene switch.
		async.allowSceneActivation = true;
	}
	
	void FadeOut()
	{
		iTween.CameraFadeTo(0.5f, 0.25f);
	}
	
	void LoadStuffs()
	{
		iTween.Stop();
		Application.LoadLevel(Application.loadedLevel + 1);
	}
	
	IEnumerator LoadNextAsync()
	{		
        async = Application.LoadLevelAsync(Application.loadedLevel + 1);
		// This holds the loaded scene back until Update has started the fade-out.
		async.allowSceneActivation = false;
        yield return async;
	}
	
	IEnumerator LoadMainGameAsync()
	{		
        async = Application.LoadLevelAsync("AdventureTime");
		async.allowSceneActivation = false;
        yield return async;
	}
}
