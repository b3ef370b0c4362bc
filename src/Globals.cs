using UnityEngine;

public class Globals {

	/// <summary>
	/// Selects which Android store build the game behaves as.
	/// </summary>
	public enum androidTypes {GOOGLE, AMAZON};
	public static androidTypes androidType = androidTypes.GOOGLE;
	public static bool firstTimeOnTitlescreen;
	public static bool accelMovement = true;
	public static bool jabFirstCharging = true;
	public static float xRange = 1.3f;
	public static string instantLoadLevelName;
	
	public static bool forceBossBattle;
	public static bool startWithPowerup;
	
	public static bool restrictEnvironments; //For demo
	public static int env1; //For demo
	public static int env2; //For demo
	
	public static bool restrictMobileBosses; //For demo
	public static int mboss1; //For demo
	public static int mboss2; //For demo
	
	
	public static bool restrictPowerups;
	public static bool allowShowdown;
	public static bool restrictShowdown; //To prevent restricted show man from appearing
	public static bool noTreasureMeter;
	public static bool singleHealth; //Only one hit
	public static bool restrictChaseEnemies;
	public static bool playingEndless; //Causes hero boss appearance at 50 treasures
	
	public static int unlockNewPortal; //set to -1 if no new portal is to be unlocked
	public static int unlockNewBoss;	//set to -1 if no new boss is to be unlocked
	
	public static int showMapscreenDialog; //0, 1, 2, 3, 4, 5 during intro cinematic, -1 once intro cinematic is done
	
	public static bool menuSkipToGallery;


	//These variables are filled at random
	public static int[] powerups = new int[3];
	/// <summary>
	/// One slot per chase enemy, filled at random.
	/// </summary>
	public static int[] chaseEnemies = new int[4];

	//These are filled by a method in initIsland.cs to pass on information to the generation script and setEnvironment scripts
	public static int levelType;
	public static int levelIndex;

	//The numbers below determine how many timeshards are needed to access a boss at a certain index in the array
	//Array is size 3
	public static int[] timeShardQuotaNormal = {5, 15, 30};
	public static int[] timeShardQuotaHard = {25, 35, 45};
	public static int[] timeShardQuotaCrazy = {22, 33, 44};
	
	
	public static int playingPortal = 1; //MAIN SWITCH, Determines Game Modes, Background generation, and possible quest spokenTexts
	public static int portalDifficulty = 0; //MAIN SWITCH, Sets the difficulty of enemies
	
	/// <summary>
	/// ScreenGrabber restores this scale when stepping a single frame out of a pause.
	/// </summary>
	public static float workingTimeScale = 1.0f;
	public static float monsterMoveScalar = 1.0f;
	//giving this a value > 0 causes bushes to have a 1:(value) chance of generating a treasure
	public static int bonusTreasureCreate = 0;
	
	public static int gameCycle = 4; //Idle, Game, In Between, Boss?, Game Over
	
	public enum environments {FOREST, TOMB, CANDY, GUTS, DUNGEON, SWAMP, TEST};
	public static environments environment = environments.DUNGEON;
	
	public enum gameModes {SHOWDOWN, HERO, COLLECT, CHASE, DELIVER, INTRO, NOTHING, CLASSIC};
	public static gameModes gameMode = gameModes.NOTHING;
	
	public static float hitPointDamage = 1.0f;
	public static float offensiveEnemyOdds = 1.0f;
	public static int tutorialTriggers = 0;
	public static int obstacleDifficulty = 0;
	public static int setContexualHint = -1;
	/// <summary>
	/// GroundRotate writes this every frame. It is zero on four frames out of five and carries the
	/// pitch change on the fifth.
	/// </summary>
	public static float deltaMove;
	/// <summary>
	/// Toggled by GroundRotate.ReverseRotation and cleared by its Reset.
	/// </summary>
	public static bool rotateReverse;
	public static float showdownGroundRotation;
	public static int originalScreenWidth;
	public static int originalScreenHeight;
	
	
	
	//QUEST VARIABLES
	
	public static int questPhase;
	public static int questsCleared;
	
	//New index, correct at this time
	public static int showdownBoss = 0;
	
	//New variables created - 9/24/13
	public static int collectType = 0;
	public static int collectAmount = 10;
	public static int nextWeapon = 2;
	public static int nextFriend = 1;
	public static int deliverToFriend = 2;	//2 index for Mr. Mint, tied to the chasesprites and attributes array
	public static int nextChaseMob = 1; //1 index for Jelly Monster, tied to the friendssprites and attributes array, although P Blob not used in Demo version
	public static int nextMobileBoss = 0; //tied to the mobilebosssprites and attributes array - 0 is Jelly Monster
	
	
	//END QUEST VARIABLES
	
	
	//TIMESHARDS
	public static int[] timeShardsNormal = new int[3];
	/// <summary>
	/// Each array holds three entries, loaded from the keys timeShardsHard0..2 and so on.
	/// </summary>
	public static int[] timeShardsHard = new int[3];
	public static int[] timeShardsCrazy = new int[3];
	
	public static int shardsCollectedThisSession = 0;
	
	
	//SCORES
	public static int[] normalScores = new int[4];
	/// <summary>
	/// Four score slots per difficulty, loaded from keys such as hardScores0..3 in Init.
	/// </summary>
	public static int[] hardScores = new int[4];
	public static int[] crazyScores = new int[4];
	
	//Something to track
	public static bool timeFrozen;
	public static int speedupCount;
	
	//TRACKING FOR QUESTS containing Hero and Collect modes
	//States that jake or another character has executed, this variable is checked when milestones and progress deetmue winning.
	//HERO ONLY at this time - 9/24/13
	public static bool inBetweenScene; //When jake shows goodbye signs, transitioning sets this to true.
	public static bool createChickensOnly = false; //Becomes true 20% of the time, will ONLY make chicken
	public static bool createdHeartThisQuest = false;
	public static bool createTimeshards = false;
	public static int enemiesPunched = 0;
	public static bool fightingBoss = false;
	public static bool resumeSuspended;
	public static int altEnvironment = 0;  //switches 0 or 1 for environment switching during boss battles
	public static bool crazyEnemies; //sets crazy enemies or not
	public static bool randomBoss; //Infuses boss battle with extra fun
	public static bool reversedMusic;
	public static bool crazySFXPitch;
	public static bool firstPerson; //Makes a camera into the 3rd person.
	public static bool bossIsCrazy;
	public static bool altEnvObstacles;
	
	public static bool suckCollectables; //Set on card, makes collectables suck up to the PlayerProxy of length 10
	public static bool disableCoinGeneration; //Set on card, prevents generation of coinbags from happening.
	public static bool boostFriendAttacks; //Set on card, lowers the time it takes before friends fly across.
	public static bool bonusJakeAppearance;
	public static bool disableFootsteps; //Set on card, removes footstep sounds from rock
	
	//End Variables tied to cards
	
	
	public enum languages {ENGLISH, ARABIC, CHINESE, FRENCH, ITALIAN, KOREAN, TURKISH, RUSSIAN, SPANISH, PORTUGUESE, JAPANESE};
	public static languages language = languages.ENGLISH;
	
	
	//CINEMATIC
	//0 == first cinematic - the evil diabetus character appears at the end to beg for an answer about repairing the time shards, Jake's reward celebration also begins
	//1 == Jake's reward celbration and the end sign sequence        //obsolete as of 1.1, mashup replaced this milestone
	//2 == hoot owl goes about his business
	//3 == words travel from castle to castle then off screen
	//4 == Castle disappears from mapscreen
	//5 == 2nd Cinematic - The monster that gave Jake 3 MILESTONEABCD badges now collects the time shards, he promises Jake to keep the time shards safe for him during the holidays
	public static int showMilestoneCinematic;
	
	//new variable introduced 3.9.14
	//Waits for gift to flit across, then makes a transition back to the title screen
	public static bool cinematicReturnsToTitle;
	
	//General Significant data
	public static int[] galleryUnlocked = new int[81];
	/// <summary>
	/// Holds 81 entries, indices 0..80. Init loads every one from PlayerPrefs, and
	/// GalleryUnlockManager indexes the unlock array without bounds checks.
	/// </summary>
	public static int[] galleryViewed = new int[81];
	public static float playTimeThisSession;
	public static bool newGalleryItemThisSession;
	public static int unlockedGalleryItem;
	/// <summary>
	/// Sized from the string tables, so the view flags grow with them. Init loads one prefs key per
	/// entry.
	/// </summary>
	public static int[] hintViewed = new int[StringsEN.randomHints.Length];
	public static int[] hintContextViewed = new int[StringsEN.contexualHints.Length];
	public static bool paused;

	/// <summary>
	/// Init loads this from PlayerPrefs, and a missing key gives 0, the button control.
	/// </summary>
	public static int controlType = 0; //Button = 0, Joystick = 1

	/// <summary>
	/// Matches the 0.5 defaults Init uses when no volume has been saved.
	/// </summary>
	public static float musicVolume = 0.5f;
	public static float sfxVolume = 0.5f;
	/// <summary>
	/// Saved as an int: 0 means off, and anything else or a missing key means on.
	/// </summary>
	public static bool playVoices = true; //whether to play voice and subtitles - jake's perspective over the island
	public static bool createParticles = true; //Whether particle effects are used (for performance)
	public static bool connectedToGameCenter = false;
	public static int nextSceneToLoad;
	public static bool importantTransition;
	
	public static int sawMapDialog;
	public static int sawMilestone;
	public static int sawMashupUnlock;
	
	public static int debugQuestType = 0;
	
	public static int unlockProgressNormal;
	public static int unlockProgressHard;
	public static int unlockProgressCrazy;
	
	public enum eventTypes
	{
		PUNCHMOBILEBOSS,
		COMPLETEPUNCHJUGGLE,
		STARTMOBILEBOSSFIGHT,
		RUNFROMMOBILEBOSS,
		ESCAPEFROMMOBILEBOSS,
		SHOWDOWNBOSSDEFEATED,
		FRIENDATTACK,
		FRIENDATTACKFINISHED,
		USEDUMBDUST,
		RESTORETIME,
		SURPRISEBOSSAPPEAR,
		SURPRISEBOSSGOAWAY,
		
		GALLERYUNLOCK,
		GALLERYCOMMIT,
		GALLERYIMMEDIATECOMMIT,
		
		PLAYMUSIC,
		PLAYMUSICINSTANT,
		SWAPMUSICCHANNEL,
		STOPMUSIC,
		RESTOREMUSIC,
		SLOWMUSIC,
		SPEEDMUSIC,
		RESTOREMUSICPITCH,
		CHANGEMUSICVOLUME,
		CHANGEMUSICVOLUMEINSTANT,
		REVERSEMUSIC,
		PLAYSFX,
		STOPSFX,
		PLAYSFXATPITCH,
		PLAYSFXATVOLUME,
		
		CANCELPUNCHJUGGLE,
		CLEARALLENEMIES,
		CLEARALLENEMIESINSTANT,
		ADDTREASUREJUICE,
		
		COINSPLOSION,
		PLAYERLOST,
		DISABLEBOSSES,
		GETTIMESHARD,
		INSTANTDEATHED,
		PREPARENEWEVENT,
		ENABLEQUESTHUD,
		QUESTCOMPLETED,
		BUTTONPRESSED,
		DISABLEBUTTONS,
		ENABLEBUTTONS,
		CHANGELANGUAGE,
		RESET
	}
	

	//////***********SPONSORED VARIABLES
	
	//Used for testing
	public static int playDemoVersion = 0;
		
	//Used for each level, set the optimal aspect ratio for the level
	public static float aspectRatio = 1.33f; //Default value
	
	//Used for Quality Changes, affects the jumpiness of movement
	public static int qualityLevel = 2;
	/// <summary>
	/// Init turns this off on Android.
	/// </summary>
	public static bool showOverlay = true;
	public static bool showVignette = true;
	
	public static int mashupScore = 0;
	/// <summary>
	/// Init sets this to false at startup, overriding the default here.
	/// </summary>
	public static bool loadAsync = true;
	
	public static int totalQuestsComplete;
	public static int totalStepsTaken;
	public static int totalSecondsPlayed;
	
}
