/*
 * Three-scene cutscene chained by Invoke and iTween callbacks. OnEnable freezes the player in a
 * cinematic state at the origin, pauses ground rotation, disables the listed cameras, stops
 * monsters and dollies cam1. Scene2, 1.5 s later, switches to cam2 with a dolly and FOV tween
 * whose completion calls Scene3. Scene3 limits rendering to playermask and shows the rainbow
 * effects. YouCompleteMe, 1.5 s after that, undoes these changes and grants invincibility.
 */
using UnityEngine;

public class JamesBaxter : MonoBehaviour {

	/// <summary>
	/// Its parent must carry PlayerMove; every player call goes through
	/// playerGrafx.transform.parent.
	/// </summary>
	public GameObject playerGrafx;
	public GameObject playerShadow;

	public GameObject grafx;
	public GameObject cam1;
	public GameObject cam2;
	public GameObject rainbow;
	public GameObject skydome;
	public GameObject starticles;
	public GameObject ground;
	public GameObject finnVoice;

	/// <summary>
	/// Cameras disabled for the cutscene and re-enabled at the end. Each entry needs a Camera
	/// component.
	/// </summary>
	public GameObject[] deactivateCams;

	public LayerMask everything;
	public LayerMask playermask;

	void Start(){
	
	}

	void OnEnable(){
		playerGrafx.transform.parent.GetComponent< PlayerMove >().ResetFinnStuff();
		playerGrafx.transform.parent.GetComponent< PlayerMove >().SetCinematicState( true );
		playerGrafx.transform.parent.position = Vector3.zero;
		ground.GetComponent< GroundRotate >().PauseRotation();
		grafx.SetActive( true );
		playerShadow.SetActive( false );
		for( int i = 0; i < deactivateCams.Length; i++ ){
			deactivateCams[ i ].camera.enabled = false;
		}
		cam1.transform.localPosition = new Vector3( 0f, 0.35f, -3f );
		cam1.SetActive( true );
		// Zero stops monster movement during the cutscene. YouCompleteMe sets it back to 1, not to
		// its earlier value.
		Globals.monsterMoveScalar = 0f;
		EventRouter.Publish( Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent( SFXManager.SFX.jamesBaxter, Camera.main.transform.position, null ) );
		iTween.MoveTo( cam1, iTween.Hash( "z", -1, "time", 1, "easetype", iTween.EaseType.easeInOutSine ) );

		Invoke( "Scene2", 1.5f );
	}

	void Scene2(){
		grafx.SetActive( false );
		playerGrafx.transform.parent.GetComponent< PlayerMove >().FaceStraight();
		playerGrafx.transform.parent.GetComponent< PlayerMove >().ShowFinnDuringBaxterScene();
		cam1.SetActive( false );
		cam2.transform.localPosition = new Vector3( 0f, 0.52f, 1f );
		cam2.SetActive( true );
		cam2.camera.cullingMask = everything;
		cam2.camera.fieldOfView = 60f;
		EventRouter.Publish( Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent( SFXManager.SFX.rainbow, Camera.main.transform.position, null ) );
		// "ignoretimescale" keeps the dolly running even if the time scale changes.
		// "oncompletetarget" makes Scene3 get called on this object rather than on cam2.
		iTween.MoveTo( cam2, iTween.Hash( "z", 0.5f, "time", 1.2f, "easetype", iTween.EaseType.easeInQuart, "ignoretimescale", true, "oncompletetarget", gameObject, "oncomplete", "Scene3" ) );
		// Feeds values from 60 down to 50 to TweenFOV on each update, in step with the dolly.
		iTween.ValueTo( gameObject, iTween.Hash( "from", 60f, "to", 50f, "easetype", iTween.EaseType.easeInQuart, "ignoretimescale", true, "time", 1.2f, "onupdate", "TweenFOV" ) );
	}

	void TweenFOV( float f ){
		cam2.camera.fieldOfView = f;
	}

	void Scene3(){
		// From here on cam2 renders only playermask layers. Scene2 sets the mask back to
		// everything, so a later run starts with the full mask.
		cam2.camera.cullingMask = playermask;
		playerGrafx.transform.parent.GetComponent< PlayerMove >().FaceSuperHappy();
		rainbow.SetActive( true );
		skydome.SetActive( true );
		// Simulating 3 s before Play shows the particles already spread out.
		starticles.particleSystem.Simulate( 3f );
		starticles.particleSystem.Play();
		finnVoice.GetComponent< FinnVoice >().BaxterGlee ();
		
		Invoke( "YouCompleteMe", 1.5f );
	}

	void YouCompleteMe(){
		rainbow.SetActive( false );
		skydome.SetActive( false );
		starticles.particleSystem.Clear();
		starticles.particleSystem.Stop();
		cam2.SetActive( false );
		for( int i = 0; i < deactivateCams.Length; i++ ){
			deactivateCams[ i ].camera.enabled = true;
		}
		playerShadow.SetActive( true );
		playerGrafx.transform.parent.GetComponent< PlayerMove >().JamesBaxterInvincibility();
		Globals.monsterMoveScalar = 1f;
		gameObject.SetActive( false );
	}

	void Update(){
	}
}
