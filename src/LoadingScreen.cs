/*
 * Loads the scene index in Globals.nextSceneToLoad asynchronously and stretches the bar's x scale
 * to progress times 10 each frame, so a progress of 0.5 gives 5.
 */
using UnityEngine;
using System.Collections;

public class LoadingScreen : MonoBehaviour 
{		
	private float maxBarSize = 10f;
	public GameObject bar;

  private AsyncOperation async;

  void Start() 
	{
    StartCoroutine(LoadNextLevel());
  }

  void Update() 
	{
    bar.transform.localScale = new Vector3(async.progress * maxBarSize, bar.transform.localScale.y, bar.transform.localScale.z);
  }

  IEnumerator LoadNextLevel() 
	{
    async = Application.LoadLevelAsync(Globals.nextSceneToLoad);
    yield return async;
  }
}
