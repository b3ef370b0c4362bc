/*
 * Holds the collected friend attacks as a stack of integer indices. AddFriend pushes an index, and
 * UseAttack pops the most recent one and activates the matching object. On the RESET event,
 * ResetMe pops every entry and tells GUIManager to remove each icon. Index 0 is handled specially:
 * it either switches the player into the Jakesuit or enables one of two Jake variations.
 */
using UnityEngine;
using System.Collections.Generic;

public class FriendAttackManager : MonoBehaviour {

	public GameObject guiJunk;
	public GameObject player;
	public GameObject[] jakeVariations;
	public GameObject[] friendAttacks;

	public List< int > availableFriendAttacks{ get; set; }

	void Awake(){
		EventRouter.Subscribe( Globals.eventTypes.RESET, ResetMe );
		availableFriendAttacks = new List< int >();
	}

	void Update(){
	}

	public void AddFriend( int friendex ){
		availableFriendAttacks.Add( friendex );
	}

	/// <summary>
	/// Needs at least three entries. It passes the first three to the GUI and then drops the oldest
	/// one.
	/// </summary>
	public void OverfillFriendList(){
		guiJunk.GetComponent< GUIManager >().ShiftFriends( availableFriendAttacks[ 0 ], availableFriendAttacks[ 1 ], availableFriendAttacks[ 2 ] );
		availableFriendAttacks.RemoveAt( 0 );
	}

	public void UseAttack(){
		if( availableFriendAttacks.Count > 0 ){
			// The most recently added friend is used first.
			int friendex = availableFriendAttacks[ availableFriendAttacks.Count - 1 ];
			if( friendex == 0 ){
				int heartsCount = guiJunk.GetComponent< GUIManager >().heartsCount;
				// With exactly one heart left, friend 0 switches the player into the Jakesuit
				// instead of enabling a variation.
				if( heartsCount == 1 ){
					player.GetComponent< PlayerMove >().SwitchToJakesuit();
				}
				else if( Globals.gameMode == Globals.gameModes.HERO && Globals.questPhase == 2 ||
				         Globals.gameMode == Globals.gameModes.SHOWDOWN && Globals.questPhase == 3 ){
					// Variation 1 is used in HERO mode quest phase 2 or SHOWDOWN mode quest phase
					// 3. Because && binds tighter than ||, each pair is tested on its own.
					jakeVariations[ 1 ].SetActive( true );
				}
				else {
					jakeVariations[ 0 ].SetActive( true );
				}
			}
			else{
				friendAttacks[ friendex ].SetActive( true );
			}
			guiJunk.GetComponent< GUIManager >().RemoveFriendAbility( friendex );
			guiJunk.GetComponent< GUIManager >().DisableFriendAbilities();
			availableFriendAttacks.RemoveAt( availableFriendAttacks.Count - 1 );
		}
	}

	void ResetMe( EventRouter.Event evt ){
		while( availableFriendAttacks.Count > 0 ){
			int friendex = availableFriendAttacks[ availableFriendAttacks.Count - 1 ];
			guiJunk.GetComponent< GUIManager >().RemoveFriendAbility( friendex );
			availableFriendAttacks.RemoveAt( availableFriendAttacks.Count - 1 );
		}
	}

	/// <summary>
	/// Linear scan that returns true if any entry equals friendex. The list may contain duplicates.
	/// </summary>
	public bool CheckFriendExists( int friendex ){
		bool exists = false;
		foreach( int fx in availableFriendAttacks ){
			if( fx == friendex ){
				exists = true;
			}
		}
		return exists;
	}
}
