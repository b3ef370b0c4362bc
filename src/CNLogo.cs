/*
 * Plays two full-screen movies in turn, then shows the load icon and loads the next scene in build
 * order, each step half a second after the previous one.
 */
using UnityEngine;

public class CNLogo : MonoBehaviour 
{
	public GameObject loadIcon;
	
	void Start () 
	{
		Handheld.PlayFullScreenMovie("CN_Games_Logo.mp4", Color.black, FullScreenMovieControlMode.CancelOnInput, FullScreenMovieScalingMode.AspectFit);	
		
		//use two delays because screw this
		Invoke("PlaySelmetec",0.5f);
	}
	

	void Update () 
	{		
	}
	
	void PlaySelmetec()
	{
		Handheld.PlayFullScreenMovie("Selmetec.mp4", Color.black, FullScreenMovieControlMode.CancelOnInput, FullScreenMovieScalingMode.AspectFit);
		Invoke("LoadNext",0.5f);
	}
	
	void LoadNext()
	{
		loadIcon.SetActive(true);
		Application.LoadLevel(Application.loadedLevel + 1);
	}
}
