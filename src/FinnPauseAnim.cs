/*
 * Shows Finn's model on the pause screen. On enable it picks one of five animator layers at
 * random, chooses a texture from the heart count, and shows the attachments that match the
 * player's collected powerups and current weapon. While the Jake suit is active, Finn and every
 * attachment are hidden. Update lets the player spin the model with a horizontal drag that keeps
 * coasting after release. It times this with real time, so it still works when timeScale is 0.
 */
using UnityEngine;

public class FinnPauseAnim : MonoBehaviour {
	public GameObject guiJunk;
	public GameObject player;
	public GameObject grafx;
	public GameObject jakeSuit;
	public GameObject powerupGoldenNose;
	public GameObject powerupFlamboShield;
	public GameObject powerupSpikeyBootiesL;
	public GameObject powerupSpikeyBootiesR;
	public GameObject powerupPowerBracelet;
	public GameObject powerupMaximumGlove;
	public GameObject powerupVac;
	public GameObject powerupWishingEye;
	public GameObject powerupShoulderPadL;
	public GameObject powerupShoulderPadR;
	public GameObject powerupSweater;
	public GameObject powerupSpeedStick;
	public GameObject powerupRepellent;
	public GameObject powerupShades;
	public GameObject powerupBoostJuice;
	public GameObject powerupDumbDust;
	public GameObject powerupFriendshipBracelet;
	
	public GameObject[] weapons;
	
	public Texture[] finnTextures;
	
	private Animator animator;
	private float slideVelocity;
	private float fingerSlideStart;
	private float lastNonZeroSlide;
	private float lastRealTime;
	private bool swiping;
	private bool pressDown;

	void Awake(){
		animator = GetComponent<Animator>();
	}
	
	void OnEnable(){
		// Range(0, 5) returns 0 to 4, so exactly one of the five layers gets weight 1 and the
		// others get 0.
		int randResult = Random.Range(0, 5);
		for(int i = 0; i < 5; i++){
			if(i == randResult)
				animator.SetLayerWeight(i, 1);
			else
				animator.SetLayerWeight(i, 0);
		}
		
		lastRealTime = Time.realtimeSinceStartup;
		// A starting velocity of 0.5 makes the model spin at 20 degrees per frame when the screen
		// opens, then slow down.
		slideVelocity = 0.5f;
		lastNonZeroSlide = slideVelocity;
		fingerSlideStart = Input.mousePosition.x / Screen.width;
		pressDown = false;
		
		int hearts = guiJunk.GetComponent<GUIManager>().heartsCount;
		// The three branches cover every integer: 3 or more hearts uses texture 0, 2 uses texture
		// 1, and 1 or fewer uses texture 2.
		if(hearts >= 3)
			grafx.renderer.material.mainTexture = finnTextures[0];
		else if(hearts == 2)
			grafx.renderer.material.mainTexture = finnTextures[1];
		else if(hearts <= 1)
			grafx.renderer.material.mainTexture = finnTextures[2];
		
		// make sure the player has collected the powerup
		bool[] playerHasPowerup = player.GetComponent<PlayerMove>().collectedPowerups;
		// Each collectedPowerups index turns its attachment on or off. Paired items such as the
		// left and right booties share one index.
		if(playerHasPowerup[0]){
			powerupSpikeyBootiesL.SetActive(true);
			powerupSpikeyBootiesR.SetActive(true);
		}
		else{
			powerupSpikeyBootiesL.SetActive(false);
			powerupSpikeyBootiesR.SetActive(false);
		}
		if(playerHasPowerup[1]){
			powerupPowerBracelet.SetActive(true);
		}
		else{
			powerupPowerBracelet.SetActive(false);
		}
		if(playerHasPowerup[2]){
			powerupGoldenNose.SetActive(true);
		}
		else{
			powerupGoldenNose.SetActive(false);
		}
		if(playerHasPowerup[3]){
			powerupMaximumGlove.SetActive(true);
		}
		else{
			powerupMaximumGlove.SetActive(false);
		}
		if(playerHasPowerup[4]){
			powerupVac.SetActive(true);
		}
		else{
			powerupVac.SetActive(false);
		}
		if(playerHasPowerup[5]){
			powerupWishingEye.SetActive(true);
		}
		else{
			powerupWishingEye.SetActive(false);
		}
		if(playerHasPowerup[6]){
			powerupShoulderPadL.SetActive(true);
			powerupShoulderPadR.SetActive(true);
		}
		else{
			powerupShoulderPadL.SetActive(false);
			powerupShoulderPadR.SetActive(false);
		}
		if(playerHasPowerup[7]){
			powerupSweater.SetActive(true);
		}
		else{
			powerupSweater.SetActive(false);
		}
		if(playerHasPowerup[8]){
			powerupSpeedStick.SetActive(true);
		}
		else{
			powerupSpeedStick.SetActive(false);
		}
		if(playerHasPowerup[9]){
			powerupRepellent.SetActive(true);
		}
		else{
			powerupRepellent.SetActive(false);
		}
		if(playerHasPowerup[10]){
			powerupShades.SetActive(true);
		}
		else{
			powerupShades.SetActive(false);
		}
		if(playerHasPowerup[11]){
			powerupBoostJuice.SetActive(true);
		}
		else{
			powerupBoostJuice.SetActive(false);
		}
		if(playerHasPowerup[12]){
			powerupDumbDust.SetActive(true);
		}
		else{
			powerupDumbDust.SetActive(false);
		}
		if(playerHasPowerup[15]){
			powerupFlamboShield.SetActive(true);
		}
		else{
			powerupFlamboShield.SetActive(false);
		}
		if(playerHasPowerup[17]){
			powerupFriendshipBracelet.SetActive(true);
		}
		else{
			powerupFriendshipBracelet.SetActive(false);
		}
		
		// weapons
		if(player.GetComponent<PlayerMove>().activeWeapon){
			// The weapons share one parent, and turning it off hides them all. When a weapon is
			// active, only the one at Globals.nextWeapon is turned on.
			weapons[0].transform.parent.gameObject.SetActive(true);
			weapons[Globals.nextWeapon].SetActive(true);
		}
		else{
			weapons[0].transform.parent.gameObject.SetActive(false);
		}
		
		// Runs after the powerup toggles on purpose, so the Jake suit overrides them and hides
		// Finn and every attachment.
		if(player.GetComponent<PlayerMove>().jakesuitMeter.activeSelf){
			grafx.renderer.enabled = false;
			jakeSuit.SetActive(true);
			powerupGoldenNose.SetActive(false);
			powerupFlamboShield.SetActive(false);
			powerupSpikeyBootiesL.SetActive(false);
			powerupSpikeyBootiesR.SetActive(false);
			powerupPowerBracelet.SetActive(false);
			powerupMaximumGlove.SetActive(false);
			powerupVac.SetActive(false);
			powerupWishingEye.SetActive(false);
			powerupShoulderPadL.SetActive(false);
			powerupShoulderPadR.SetActive(false);
			powerupSweater.SetActive(false);
			powerupSpeedStick.SetActive(false);
			powerupRepellent.SetActive(false);
			powerupShades.SetActive(false);
			powerupBoostJuice.SetActive(false);
			powerupDumbDust.SetActive(false);
			powerupFriendshipBracelet.SetActive(false);
		}
		else{
			grafx.renderer.enabled = true;
			jakeSuit.SetActive(false);
		}
	}
	
	void OnDisable(){
		// Stops any iTween still running on this object when it is hidden.
		if(gameObject)
			iTween.Stop(gameObject);
	}
	
	void Update () {
		// Real-time delta, because the pause screen may run with timeScale at 0.
		float deltaTime = Time.realtimeSinceStartup - lastRealTime;
		
		if(Input.GetMouseButtonDown(0)){
			slideVelocity = 0.0f;
			// A new press stops the spin and sets a new reference point for the drag.
			fingerSlideStart = Input.mousePosition.x / Screen.width;
			pressDown = true;
		}
		
		if(Input.GetMouseButton(0) && pressDown){
			float slidePoint = Input.mousePosition.x / Screen.width;
			// Velocity is the change in normalised x since the last frame, times 10. Example:
			// moving from 0.40 to 0.45 gives 0.5, which rotates the model by -20 degrees that
			// frame.
			slideVelocity = (slidePoint - fingerSlideStart) * 10f;
			// While the finger is still, the saved fling speed shrinks by 8 x delta of itself each
			// frame. Holding still before letting go therefore gives a weaker fling.
			if(slideVelocity < 0.0f || slideVelocity > 0.0f)
				lastNonZeroSlide = slideVelocity;
			else
				lastNonZeroSlide -= lastNonZeroSlide * deltaTime * 8;
			fingerSlideStart = slidePoint;
			if(!swiping && Mathf.Abs(slideVelocity) > 0.005f){
				swiping = true;
			}
		}
		
		if(Input.GetMouseButtonUp(0) && pressDown){
			// On release the model keeps turning at the last non-zero drag speed, which gives it
			// momentum.
			slideVelocity = lastNonZeroSlide;
			swiping =  false;
		}
		
		transform.Rotate(0, slideVelocity * -40.0f, 0);
		
		if(Mathf.Abs(slideVelocity) > 0.005f){
			// Speed shrinks by 4 x delta of itself each frame. Once it drops to 0.005 or below it
			// stops shrinking, so the model keeps a slow turn of at most 0.2 degrees per frame.
			slideVelocity -= slideVelocity * deltaTime * 4f;
		}
		
		lastRealTime = Time.realtimeSinceStartup;
	}
}
