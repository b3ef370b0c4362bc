/*
 * Drains a 0-to-1 meter, shown as the x scale of juiceRoot, and switches the player out of the
 * Jakesuit and disables itself when it reaches zero. Draining pauses while the player is cinematic
 * or between scenes, and that check is made every fifth frame.
 */
using UnityEngine;

public class JakesuitMeter : MonoBehaviour {

	public GameObject juiceRoot;
	public GameObject player;

	private float juiceAmount;
	private float juiceDecreaseRate;
	private int checkState;
	private bool drain;

	void Awake(){
		// At 0.05 per second a full meter lasts 20 seconds. OnEnable changes this to 0.04 (25
		// seconds) when boosted.
		juiceDecreaseRate = 0.05f;
	}

	void OnEnable(){
		juiceAmount = 1f;
		drain = true;
		
		if( !Globals.boostFriendAttacks ){
			juiceDecreaseRate = 0.05f;
		}
		else{
			juiceDecreaseRate = 0.04f;
		}
	}

	void LateUpdate(){
		// Frame countdown, so the player state is polled once every five frames rather than every
		// frame.
		checkState--;
		if( checkState <= 0 ){
			checkState = 5;
			if( player.GetComponent< PlayerMove >().state == PlayerMove.states.CINEMATIC ){
				drain = false;
			}
			else if( Globals.inBetweenScene ){
				drain = false;
			}
			else{
				drain = true;
			}
		}
		if( !drain ){
			return;
		}
		if( juiceAmount > 0 ){
			juiceAmount -= Time.deltaTime * juiceDecreaseRate;
			juiceRoot.transform.localScale = new Vector3( juiceAmount, 1f, 1f );
		}
		if( juiceAmount <= 0 ){
			player.GetComponent< PlayerMove >().SwitchFromJakesuit();
			gameObject.SetActive( false );
		}
	}

	public void AddJuice( float amnt ){
		juiceAmount += amnt;
		// AddJuice clamps the meter at full; there is no lower clamp.
		if( juiceAmount > 1f ){
			juiceAmount = 1f;
		}
	}
}
