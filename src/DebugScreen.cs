/*
 * Clicking a named collider sets Globals for a mode, chapter, quest or save state and then loads a
 * scene. Most buttons go through LoadLevel to the next scene in build order, the quest buttons go
 * through JumpIntoGame to the AdventureTime scene, and a few load named scenes directly. Start
 * clears the quest type and game mode, so a button that sets neither leaves them at these
 * defaults.
 */
using UnityEngine;

public class DebugScreen : MonoBehaviour 
{
	public Material white;
	public Material yellow;

	void Start () 
	{
		Globals.debugQuestType = 0;
		Globals.gameMode = Globals.gameModes.NOTHING;
	}
	
	void Update () 
	{
		if(Input.GetMouseButtonDown(0))
		{							
			Ray castPoint = Camera.main.ScreenPointToRay(Input.mousePosition);	
			RaycastHit hit;
			// The ray has no distance or layer limit, so the nearest collider of any kind decides
			// the branch, and only the first matching name acts.
			if(Physics.Raycast(castPoint, out hit))
			{
				if(hit.collider.name == "button11")
				{		
					// button11 and buttonaccel differ only in the movement flag they leave behind.
					Globals.accelMovement = false;
					LoadLevel();
				}
				
				else if(hit.collider.name == "buttonaccel")
				{						
					Globals.accelMovement = true;
					LoadLevel();
				}
				
				else if(hit.collider.name == "buttonHero")
				{						
					Globals.gameMode = Globals.gameModes.HERO;
					LoadLevel();
				}		
				
				else if(hit.collider.name == "buttonShow1")
				{						
					Globals.gameMode = Globals.gameModes.SHOWDOWN;
					// The two showdown buttons differ only in showdownBoss, 0 or 1.
					Globals.showdownBoss = 0;
					LoadLevel();
				}											
				
				else if(hit.collider.name == "buttonShow2")
				{						
					Globals.gameMode = Globals.gameModes.SHOWDOWN;
					Globals.showdownBoss = 1;
					LoadLevel();
				}
				
				else if(hit.collider.name == "buttonCollect")
				{						
					Globals.gameMode = Globals.gameModes.COLLECT;
					LoadLevel();
				}											
				
				else if(hit.collider.name == "buttonPage")
				{						
					Globals.gameMode = Globals.gameModes.COLLECT;
					// LoadingScreen loads whichever scene index nextSceneToLoad holds.
					Globals.nextSceneToLoad = 4;
					LoadLevel();
				}												
												
				//tutorial
				else if(hit.collider.name == "buttonTutorial")
				{						
					Globals.gameMode = Globals.gameModes.INTRO;		
					LoadLevel();
				}	
				
				//no tutorial
				else if(hit.collider.name == "buttonNoTutorial")
				{		
					LoadLevel();
				}	
				
				//jump to goo
				else if(hit.collider.name == "buttonGoo")
				{
					// Each quest button sets its own debugQuestType, from 1 to 6, before the jump.
					Globals.debugQuestType = 1;
					JumpIntoGame();
				}
				
				//jump to gumball
				else if(hit.collider.name == "buttonGumball")
				{
					Globals.debugQuestType = 2;
					JumpIntoGame();
				}
				
				//jump to beast
				else if(hit.collider.name == "buttonBeast")
				{
					Globals.debugQuestType = 3;
					JumpIntoGame();
				}
				
				//jump to finn wizard
				else if(hit.collider.name == "buttonFWizard")
				{
					Globals.debugQuestType = 4;
					JumpIntoGame();
				}
				
				else if(hit.collider.name == "buttonEarl")
				{
					Globals.debugQuestType = 5;
					JumpIntoGame();
				}
				
				//jump to maja
				else if(hit.collider.name == "buttonMaja")
				{
					Globals.debugQuestType = 6;
					JumpIntoGame();
				}
				
				//chapter 1
				else if(hit.collider.name == "buttonChap1")
				{
					Globals.gameMode = Globals.gameModes.INTRO;			
					Globals.gameCycle = 0;		
					Globals.obstacleDifficulty = 0;	
					LoadLevel();
				}				
				
				//chapter 2
				else if(hit.collider.name == "buttonChap2")
				{
					// Unlike chapter 1, chapters 2 to 4 leave gameMode as Start set it, and
					// chapters 3 and 4 also keep whatever obstacleDifficulty was last set.
					Globals.gameCycle = 2;	
					Globals.obstacleDifficulty = 1;	
					LoadLevel();
				}		
				
				//chapter 3
				else if(hit.collider.name == "buttonChap3")
				{
					Globals.gameCycle = 3;		
					LoadLevel();
				}		
				
				//chapter 4
				else if(hit.collider.name == "buttonChap4")
				{
					Globals.gameCycle = 4;					
					LoadLevel();
				}									
				
				else if(hit.collider.name == "buttonClear")
				{
					// DeleteAll only wipes stored preferences; the in-memory Globals below are
					// reset separately so the running session also starts fresh.
					PlayerPrefs.DeleteAll();				
					
					Globals.sawMapDialog = 0;
					Globals.sawMilestone = 0;
					Globals.sawMashupUnlock = 0;
					
					Globals.timeShardsNormal = new int[3];
					Globals.timeShardsHard = new int[3];
					Globals.timeShardsCrazy = new int[3];
					
					Globals.unlockProgressNormal = 0;	
					Globals.unlockProgressHard = 0;	
					Globals.unlockProgressCrazy = 0;	
					
					Globals.normalScores = new int[4];
					Globals.hardScores = new int[4];
					Globals.crazyScores = new int[4];
					
					// The same index walks galleryViewed, so it must be at least as long as
					// galleryUnlocked.
					for(int i = 0; i < Globals.galleryUnlocked.Length; i++)
					{
						Globals.galleryUnlocked[i] = 0;	
						Globals.galleryViewed[i] = 0;	
					}
					
					LoadLevel();
				}		
				
				else if(hit.collider.name == "buttonFull")
				{
					Globals.unlockProgressNormal = 6;					
					Globals.unlockProgressHard = 6;
					Globals.unlockProgressCrazy = 6;
					
					Globals.sawMapDialog = 4;
					Globals.sawMilestone = 4;	
					Globals.sawMashupUnlock = 3;		
					
					// The loop length comes from timeShardsNormal, so the hard and crazy arrays
					// and all three quota arrays must be at least as long; with three entries
					// each, every slot is filled to its quota.
					for(int i = 0; i < Globals.timeShardsNormal.Length; i++)
					{
						Globals.timeShardsNormal[i] = Globals.timeShardQuotaNormal[i];
						Globals.timeShardsHard[i] = Globals.timeShardQuotaHard[i];
						Globals.timeShardsCrazy[i] = Globals.timeShardQuotaCrazy[i];
					}
					
					for(int i = 0; i < Globals.galleryUnlocked.Length; i++)
					{
						Globals.galleryUnlocked[i] = 1;
						Globals.galleryViewed[i] = 1;
					}	
					
					for(int i = 0; i < Globals.hintViewed.Length; i++)
					{
						Globals.hintViewed[i] = 1;		
					}	
					
					for(int i = 0; i < Globals.hintContextViewed.Length; i++)
					{
						Globals.hintContextViewed[i] = 1;				
					}
					
					LoadLevel();
				}
				
				else if(hit.collider.name == "buttonNormal")
				{
					LoadLevel();
				}
				
				else if(hit.collider.name == "buttonStress")
				{	
					transform.Translate(0f,100f,0f);
					Application.LoadLevel("AdventureTimeStressTest");
				}							
				
				else if(hit.collider.name == "buttonMap1")
				{					
					// Map buttons preset partial progress and go straight to the MapTest2 scene
					// instead of the next one in build order; for example, buttonMap2 fills the
					// first two normal shards and the first hard shard.
					Globals.unlockProgressNormal = 2;		
					Globals.timeShardsNormal[0] = Globals.timeShardQuotaNormal[0];
					Globals.unlockProgressHard = 0;
					Globals.unlockProgressCrazy = 0;					
					Application.LoadLevel("MapTest2");	
				}	
				
				else if(hit.collider.name == "buttonMap2")
				{					
					Globals.unlockProgressNormal = 4;		
					Globals.timeShardsNormal[0] = Globals.timeShardQuotaNormal[0];
					Globals.timeShardsNormal[1] = Globals.timeShardQuotaNormal[1];
					Globals.unlockProgressHard = 2;	
					Globals.timeShardsHard[0] = Globals.timeShardQuotaHard[0];
					Globals.unlockProgressCrazy = 0;					
					Application.LoadLevel("MapTest2");	
				}	
				
				else if(hit.collider.name == "buttonMap3")
				{					
					Globals.unlockProgressNormal = 6;		
					Globals.unlockProgressHard = 6;		
					Globals.unlockProgressCrazy = 6;		
					for(int i = 0; i < Globals.timeShardsNormal.Length; i++)
					{
						Globals.timeShardsNormal[i] = Globals.timeShardQuotaNormal[i];
						Globals.timeShardsHard[i] = Globals.timeShardQuotaHard[i];
						Globals.timeShardsCrazy[i] = Globals.timeShardQuotaCrazy[i];
					}
					Application.LoadLevel("MapTest2");	
				}		
				
				else if (hit.collider.name == "buttonFast") 
				{					
					Globals.unlockProgressNormal = 1;	
					Globals.unlockProgressHard = 0;
					Globals.unlockProgressCrazy = 0;					
					Globals.sawMapDialog = 0;
					Globals.sawMilestone = 0;
					Globals.sawMashupUnlock = 0;
					Globals.timeShardsNormal = new int[3];
					Globals.timeShardsHard = new int[3];
					Globals.timeShardsCrazy = new int[3];
					// The quotas themselves are replaced, not just the counts, so a later Full or
					// Map button in the same session fills shards only to 1.
					Globals.timeShardQuotaNormal = new int[] {1,1,1};
					Globals.timeShardQuotaHard = new int[] {1,1,1};
					Globals.timeShardQuotaCrazy = new int[] {1,1,1}; 
					LoadLevel();
				}
			}
		}
	}
	
	void LoadLevel()
	{		
		// Shifts this object 100 units along its local up axis before the load; JumpIntoGame and
		// buttonStress do the same.
		transform.Translate(0f,100f,0f);
		Application.LoadLevel(Application.loadedLevel + 1);
	}
	
	void JumpIntoGame()
	{		
		transform.Translate(0f,100f,0f);
		// Every quest jump forces cycle 4, whatever a chapter button set before.
		Globals.gameCycle = 4;
		Application.LoadLevel("AdventureTime");
	}
}
