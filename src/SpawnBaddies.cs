/*
 * Spawns obstacles from the pool that matches the current environment. A gap counter is reduced by
 * Globals.deltaMove each LateUpdate, and when it runs out an obstacle spawns and the counter
 * resets to a random gap between the current min and max. Each spawned object is put at a fixed
 * spawn point in its own lane. It may be made crazy, with a flame and a one-hit kill, at a chance
 * that grows with quests cleared. Jake and totem friends replace a regular obstacle after a short
 * countdown, scheduled through SetNextJakeAppearance and PotentiallyCreateJake. SetActivePool must
 * run before spawning, because activePool is null until then.
 */
using UnityEngine;

public class SpawnBaddies : MonoBehaviour {
	
	public bool activelySpawn {get; set;}
	
	//pools
	public GameObject forestPool;
	public GameObject tombPool;
	public GameObject candyPool;
	public GameObject gutsPool;
	public GameObject dungeonPool;
	public GameObject swampPool;
	
	public GameObject emptyTestPool;

	public GameObject ground;

	public GameObject boostPool;

	public GameObject jake;

	public GameObject friendsManager;


	public GameObject totem;


	public GameObject crazyflamePool;
	public GameObject crazyGleam;

	public Texture crazyTex;
	
	//collectables
	public GameObject[] collectablesPools;
	//========
	
	
	GameObject activePool;
	
	//spawn info
	Vector3 spawnPoint;
	Vector3 startRotation;
	float lastRotationSpawn;
	
	float nextObstacleCounter = 0f;
	float minObstacleDistance = 7.5f;
	float maxObstacleDistance = 25f;
	
	int jakeCountdown = 0;
	int nextJakeAppearance = 0;
	int nextJakeAppearance2 = -1;
	int totemCountdown = 0;
	int nextTotemAppearance = -1;

	bool debugNoEnemies = false;
	
	void Awake()
	{

		EventRouter.Subscribe (Globals.eventTypes.CLEARALLENEMIES, DeactivateEnemies);
		
		// Together with startRotation, this is the pose SetBaddie gives every spawned object; only
		// the object's own x lane is kept.
		spawnPoint = new Vector3(0f, -13.8f, 13.8f);
		startRotation = new Vector3(270f, 180f, 0f);
	}
	
	void OnEnable()
	{
		activelySpawn = false;
	
		ChangeDifficulty();
		nextJakeAppearance2 = -1;
		nextTotemAppearance = -1;
	}
	
	public void ChangeDifficulty()
	{

		// Intro gives gaps of 20–30, portal difficulty 0 gives 15–30 and higher difficulties give
		// 7.5–20. A negative difficulty keeps the previous range.
		if(Globals.gameMode == Globals.gameModes.INTRO)
		{
			ChangeObstacleSpawnMinMax (20f, 30f);
		}
		else if(Globals.portalDifficulty == 0)
		{
			ChangeObstacleSpawnMinMax (15f, 30f);
		}
		else if(Globals.portalDifficulty > 0)
		{
			ChangeObstacleSpawnMinMax (7.5f, 20f);
		}

	}
	
	public void SetActivePool()
	{
		activelySpawn = true;

		// Zeroing the counter makes the first obstacle spawn on the next LateUpdate.
		nextObstacleCounter = 0f;
	
		switch(Globals.environment)
		{
			case Globals.environments.FOREST:	activePool = forestPool;
				break;
			case Globals.environments.TOMB:		activePool = tombPool;
				break;
			case Globals.environments.CANDY:	activePool = candyPool;
				break;
			case Globals.environments.GUTS:		activePool = gutsPool;
				break;
			case Globals.environments.DUNGEON:	activePool = dungeonPool;
				break;
			case Globals.environments.SWAMP:	activePool = swampPool;
				break;
				//USE FOR TESTING--------
			case Globals.environments.TEST:		activePool = emptyTestPool;
				break;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void LateUpdate()
	{
		// The counter keeps decreasing even while spawning is off; it is only reset when a spawn
		// happens or SetActivePool runs.
		nextObstacleCounter -= Globals.deltaMove;
	
		if(activelySpawn && nextObstacleCounter <= 0f && !debugNoEnemies)
		{
			GenerateBaddie();
			nextObstacleCounter = Random.Range(minObstacleDistance, maxObstacleDistance);
		}
	}
	
	void GenerateBaddie()
	{
		GameObject tempObstacle = activePool.GetComponent<ObstaclePool>().CreateObstacle();

		// When the pool yields no object, nothing spawns in this slot and the Jake and totem
		// countdowns do not tick.
		if(!tempObstacle){
			return;
		}

		if(Globals.gameMode != Globals.gameModes.CHASE && Globals.gameMode != Globals.gameModes.INTRO && !Globals.forceBossBattle){
			// Jake's countdown takes priority; the totem countdown only ticks while Jake's is
			// zero. On the tick that reaches zero, the friend is placed instead of the pooled
			// obstacle.
			if(jakeCountdown > 0){
				jakeCountdown--;
				if(jakeCountdown == 0){
					tempObstacle = jake;
					// The lane x is -1.2, 0 or 1.2, and SetBaddie keeps only this x.
					tempObstacle.transform.position = Vector3.zero + Vector3.right * Random.Range(-1,2) *1.2f;
				}
			}
			else if(totemCountdown > 0){
				totemCountdown--;
				if(totemCountdown == 0){
					tempObstacle = totem;
					tempObstacle.transform.position = Vector3.zero + Vector3.right * Random.Range(-1,2) *1.2f;
				}
			}
		}
		SetBaddie(tempObstacle);
	}

	void SetBaddie(GameObject baddie){
		// Deactivating before the move and reactivating afterwards makes the object's OnEnable
		// handlers run again with it already at the spawn pose, which is how pooled enemies reset
		// their state.
		baddie.SetActive(false);
		float lane = baddie.transform.position.x;
		baddie.transform.eulerAngles = startRotation;
		baddie.transform.position = spawnPoint + Vector3.right * lane;
		baddie.SetActive(true);

		MakeBaddieCrazy(baddie);
	}

	void MakeBaddieCrazy(GameObject baddie){

		int perC = 0;
		int scalar = 3;
		if(Globals.levelType == 3){
			scalar = 1;
		}

		if(Globals.portalDifficulty == 0 && Globals.questsCleared >= 8){
			// Example: portal difficulty 0 with 12 quests cleared and scalar 3 gives 10 + 4 × 3 =
			// 22 percent. With levelType 3 the scalar is 1, giving 14. The result is capped at 50.
			perC = 10 + (Globals.questsCleared -8) * scalar;
		}
		else if(Globals.portalDifficulty == 1 && Globals.questsCleared >= 4){
			perC = 10 + (Globals.questsCleared -4) * scalar;
		}
		else if(Globals.portalDifficulty == 2){
			perC = 10 + Globals.questsCleared * scalar;
		}
		if(perC > 50){
			perC = 50;
		}
		if(perC <= 0){
			return;
		}

		bool canBeCrazy = false;
		if(baddie.GetComponent<CrazyEffect>()){
			canBeCrazy = true;
		}
		
		// Random.Range(0,100) yields 0–99, so the chance is exactly perC percent.
		if(canBeCrazy && Random.Range(0,100) < perC){
			baddie.GetComponent<Obstacle>().SetOneHitKill();
			GameObject crazyFlame = crazyflamePool.GetComponent<PoofParticles>().Poof();
			crazyFlame.transform.parent = baddie.transform;
			crazyFlame.transform.localPosition = Vector3.zero;
			crazyFlame.transform.localEulerAngles = new Vector3(270,0,0);
			baddie.GetComponent<CrazyEffect>().SetCrazy(crazyTex, crazyFlame,crazyGleam);
		}
	}

	public void ForceChicken(){
		//chicken foes per environment only
		GameObject tempObstacle = forestPool.GetComponent<ObstaclePool>().CreateObstacleOfType(2);
		
		SetBaddie(tempObstacle);
	}

	public void CreateAlternateEnemy(int type){
		GameObject pool = null;
		if(type < 2){
			// Types below 2 pick one of the six pools with equal odds.
			int randomFoe = Random.Range(0,6);
			if(randomFoe == 0){
				pool = candyPool;
			}
			else if(randomFoe == 1){
				pool = gutsPool;
			}
			else if(randomFoe == 2){
				pool = forestPool;
			}
			else if(randomFoe == 3){
				pool = dungeonPool;
			}
			else if(randomFoe == 4){
				pool = swampPool;
			}
			else if(randomFoe == 5){
				pool = tombPool;
			}
		}
		else if(type == 2){
			// Values 0–80 give weights out of 81: candy 21, guts 10, forest 10, dungeon 15, swamp
			// 5, tomb 20.
			int randomFoe = Random.Range(0,81);
			if(randomFoe <= 20){
				pool = candyPool;
			}
			else if(randomFoe <= 30){
				pool = gutsPool;
			}
			else if(randomFoe <= 40){
				pool = forestPool;
			}
			else if(randomFoe <= 55){
				pool = dungeonPool;
			}
			else if(randomFoe <= 60){
				pool = swampPool;
			}
			else if(randomFoe <= 80){
				pool = tombPool;
			}
		}
		else if(type == 3){
			// Values 0–75 give weights out of 76: candy 16, guts 5, forest 15, dungeon 5, swamp
			// 30, tomb 5.
			int randomFoe = Random.Range(0,76);
			if(randomFoe <= 15){
				pool = candyPool;
			}
			else if(randomFoe <= 20){
				pool = gutsPool;
			}
			else if(randomFoe <= 35){
				pool = forestPool;
			}
			else if(randomFoe <= 40){
				pool = dungeonPool;
			}
			else if(randomFoe <= 70){
				pool = swampPool;
			}
			else if(randomFoe <= 75){
				pool = tombPool;
			}
		}


		GameObject tempObstacle = pool.GetComponent<ObstaclePool>().CreateObstacleOfType(type);

		
		SetBaddie(tempObstacle);
	}

	public void PrepQuestSpecificObjects()
	{
		if(Globals.gameMode == Globals.gameModes.COLLECT)
		{
			activePool.GetComponent<ObstaclePool>().AddCollectablesToPool(collectablesPools[0]);
		}
		else if(Globals.gameMode == Globals.gameModes.CHASE)
		{
			activePool.GetComponent<ObstaclePool>().AddBoostpadsToPool(boostPool);
		}
	}
	//Disables enemy spawning
	void DeactivateEnemies(EventRouter.Event evt)
	{
		activelySpawn = false;
	}
	
	public void ChangeObstacleSpawnMinMax(float min, float max)
	{
		minObstacleDistance = min;
		maxObstacleDistance = max;
	}
	
	public void SetObstacleRestrictions(int restrictionValue)
	{
		activePool.GetComponent<ObstaclePool>().limitObstacles = restrictionValue;
	}
	
	public void SetNextJakeAppearance()
	{
		// Each slot 0–2 counts the PotentiallyCreateJake calls to pass before Jake's countdown
		// starts. With the bonus, a second, different slot is drawn.
		nextJakeAppearance = Random.Range(0,3);
		if(Globals.bonusJakeAppearance)
		{
			nextJakeAppearance2 = nextJakeAppearance;
			while(nextJakeAppearance2 == nextJakeAppearance)
			{
				nextJakeAppearance2 = Random.Range(0,3);
			}
		}

		SetNextTotemAppearance();
	}
	
	//Adds Jake to the countdown timer if a fake player friend doesn't already exist
	public void PotentiallyCreateJake()
	{
		//dont make friends when already in a boss battle
		if(Globals.gameMode == Globals.gameModes.CHASE)
		{
			return;
		}


		
		// Every call lowers all three slots by one, so a friend starts on the call where its slot
		// is 0. For example, slot 2 starts on the third call. Slots then go negative and cannot
		// match again until they are reset.
		if(nextJakeAppearance == 0 || nextJakeAppearance2 == 0)
		{
			if(!friendsManager.GetComponent<FriendAttackManager>().CheckFriendExists(0))
			{
				// Jake replaces the 3rd, 4th or 5th obstacle spawned after this point.
				jakeCountdown = Random.Range(3,6);
			}
		}
		else if(nextTotemAppearance == 0 && !friendsManager.GetComponent<FriendAttackManager>().CheckFriendExists(8))
		{
			totemCountdown = Random.Range(3,6);
		}
		
		nextJakeAppearance--;
		nextJakeAppearance2--;
		nextTotemAppearance--;
	}
	
	public void CreateJakeNextQuest()
	{
		if(!friendsManager.GetComponent<FriendAttackManager>().CheckFriendExists(0))
		{
			// Forcing slot 0 and calling straight away starts Jake's countdown in this quest,
			// unless a Jake friend already exists.
			nextJakeAppearance2 = 0;
		}
		PotentiallyCreateJake();
	}

	//Only allow totem to spawn if you beat the time level at least 1 time. Check to see if you would be spawning it on the same spawn as Jake
	void SetNextTotemAppearance(){

		// Below milestone 4, nextTotemAppearance is left unchanged, which is -1 after OnEnable.
		if(Globals.sawMilestone < 4){
			return;
		}
		nextTotemAppearance = nextJakeAppearance;
		// Draws a slot 0–2 that differs from both Jake slots; with the bonus active, only one slot
		// remains.
		while(nextTotemAppearance == nextJakeAppearance || nextTotemAppearance == nextJakeAppearance2)
		{
			nextTotemAppearance = Random.Range(0,3);
		}
	}
	
}
