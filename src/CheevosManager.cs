/*
 * Wraps Unity's Social API for achievements and the endless leaderboard, and every call does
 * nothing on Android. Sign-in goes through CheevoConnect, which the leaderboard methods call first
 * when no user is authenticated.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class CheevosManager : MonoBehaviour {

	int cheevoPercent;
	string leaderboardID = "lb_endless";
	int totalCheevosInThisGame = 14;

	

	
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {


	}
	
	public bool CheevoConnect() {
		
		if(Application.platform == RuntimePlatform.Android)
			return false;
		
		
		UnityEngine.SocialPlatforms.GameCenter.GameCenterPlatform.ShowDefaultAchievementCompletionBanner(true);
		UnityEngine.Social.localUser.Authenticate((bool success) => {
			if (success) {
				Globals.connectedToGameCenter = true;

			}
			else {
				Globals.connectedToGameCenter = false;
			}

			
		});
		
		// The callback sets Globals.connectedToGameCenter when authentication reports, so this
		// returns whatever the flag holds at this moment.
		return(Globals.connectedToGameCenter);
	}
	
	public int GetAllCheevoProgress() {
		
		if(Application.platform == RuntimePlatform.Android)
			return 0;
		
		cheevoPercent = 0;
			Social.LoadAchievements (achievements => {
			// Unlocked count as an integer percent of 14: seven loaded achievements give 700/14 =
			// 50.
			cheevoPercent = (achievements.Length*100)/totalCheevosInThisGame;
		});
		

		
		// Holds the callback's result only if it has run by now, otherwise 0.
		return cheevoPercent;
	}
	
	public void CheevoProgress(double percentComplete, string cheevoName) {
		
		if(Application.platform == RuntimePlatform.Android)
			return;
		
		if(!Social.localUser.authenticated)
			return;
		
		
		// The percentage applies to the named achievement; the result is only logged.
		Social.ReportProgress(cheevoName, percentComplete, result => {
			if(result)	Debug.Log("Successfully reported progress on " + cheevoName);
			else Debug.Log("Failed to report progress on " + cheevoName);
		});
		
	}
	
	
	public void OpenCheevoUI() {
		
		if(Application.platform == RuntimePlatform.Android)
			return;
		
		if(Social.localUser.authenticated) {
			Social.ShowAchievementsUI();
		}
		
	}
	
	public void OpenLeaderboardUI() {
		
		if(Application.platform == RuntimePlatform.Android)
			return;
		
		
		if(!Social.localUser.authenticated)
			CheevoConnect();
		
		if(Social.localUser.authenticated) {
			Social.ShowLeaderboardUI();
		}
		
	}
	
	public void LeaderboardProgress(long score) {
		
		if(Application.platform == RuntimePlatform.Android)
			return;
		
		
		if(!Social.localUser.authenticated)
			CheevoConnect();
		
		Social.ReportScore(score, leaderboardID, success => {
			Debug.Log(success ? "Reported score successfully" : "Failed to report score");
		});
	}
	
	
	
}
