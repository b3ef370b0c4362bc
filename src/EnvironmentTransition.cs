/*
 * Runs the ground's environment sets: it picks and switches between forest, candy and swamp on one
 * side and tomb, guts and dungeon on the other. Each set brings its own ground chunks, sky,
 * overlay effect and music, and the switch between sets is covered by fog and fade transitions.
 * Between switches it tracks how far the ground has turned, re-toggling four chunks of the active
 * set every 10 units, and counts down an event distance that places boss or weapon triggers when
 * it runs out. For the showdown it builds a boss room into one of the active chunks and plays a
 * camera sequence chained by iTween oncomplete callbacks. Much of its state lives in Globals, and
 * Invoke and iTween call methods by string name, so renaming those methods silently breaks the
 * chain.
 */
using UnityEngine;
using System;

public class EnvironmentTransition : MonoBehaviour
{
		
	public GameObject player;
	public GameObject vortexCam;
	public GameObject outdoorTransitionObject;
	public GameObject sky;
	public GameObject candySky;
	public GameObject forestSky;
	public GameObject swampSky;
	public GameObject bossTriggers;
	public GameObject questGenerator;
	public GameObject chaseMob;
	public GameObject weaponTriggers;
	public GameObject tutorialRoot;
	public GameObject portalRoot;
	public GameObject fadeManager;
	public GameObject powerupRoot;
	public GameObject bossRoot;
	public GameObject root;
		
	public GameObject[] indoorTransitionObjects;
	
	public GameObject[] bossCams; // 0: pan to boss backwards, 1: pan to boss forwards, 2: boss breakthrough cam
	public GameObject[] bosses; // 0: armored whale, 1: 8-bit cloud, 2: cloud prince
	public GameObject[] tombParts; // cornerLeft, cornerRight, middle, middle2, weaponTrigger
	/// <summary>
	/// In each environment's part array, entries 0 to 3 are the chunks toggled by
	/// SetImportantChunksActive and searched by PrepBoss, and entry 4 becomes the boss chunk; the
	/// parent of entry 0 is the container attached and detached as a whole.
	/// </summary>
	public GameObject[] forestParts;
	public GameObject[] candyParts;
	public GameObject[] gutsParts;
	public GameObject[] dungeonParts;
	public GameObject[] swampParts;
	
	/// <summary>
	/// Indexed as set offset (forest 0, candy 1, swamp 2) plus three times the alternate variant,
	/// so candy with altEnvironment 1 reads index 4, and nine entries are read.
	/// </summary>
	public Texture[] skyTextures;	
	public Material originalSkyMaterial;

	float envTransition = 0f;
	/// <summary>
	/// Duration in seconds of every vortex angle and centre tween.
	/// </summary>
	float curveSpeed = 2f;
	float checkCurve = 0f;
	float curveFrequency = 2.1f;
	float transitionFadeAmount = 0.3f;
	/// <summary>
	/// Remaining ground movement before the next boss or weapon event; LateUpdate only acts on it
	/// while it is positive.
	/// </summary>
	float eventCounter = 0f;
	float lastChunkToggleRotation;
	/// <summary>
	/// Accumulated ground movement; rotationTick counts the 10-unit steps already applied to the
	/// chunks.
	/// </summary>
	float rotationTotal;
	int rotationTick;

	/// <summary>
	/// True while a tomb, guts or dungeon set is shown and false for forest, candy or swamp,
	/// because the disableAll methods set it and each switch calls both in a fixed order.
	/// </summary>
	bool indoors;
	
	Vector3[] indoorTransitionBeginPos;
	Vector3 indoorTransitionBeginAngle;
	Vector3 outdoorTransitionBeginAngle;
	Vector3 outdoorTransitionBeginPos;
	Vector3 tempBossCamPos;
	Vector3 tempBossCamRot;
	Vector3 bossTriggersOriginalPos;
	Vector3 bossTriggersOriginalRot;

	/// <summary>
	/// Kept after PrepBoss so ResetBossChunk can detach the boss chunk and show the hidden ground
	/// again.
	/// </summary>
	GameObject bossChunkRoot;
	GameObject bossChunk;
	GameObject activeBoss;
	GameObject undrawnGround;
	GameObject[] activeParts;

	Globals.environments nextEnvironment;
	
	public Texture2D forestOverlay, vignetteTexture, candyOverlay, swampOverlay, gutsOverlay, tombOverlay, dungeonOverlay;
	
	EchoPFX candyPFX, forestPFX, swampPFX, tombPFX, gutsPFX, dungeonPFX, vignettePFX;
	
	void Awake()
	{
		// PREPARENEWEVENT carries the next event distance in its data; RESET cancels pending
		// Invoke calls.
		EventRouter.Subscribe(Globals.eventTypes.PREPARENEWEVENT, SetEventCounter);
		EventRouter.Subscribe (Globals.eventTypes.RESET, CancelProcesses);
		
		// Only index 0 is filled and read; it is the start pose for every indoor transition
		// object.
		indoorTransitionBeginPos = new Vector3[5];
		indoorTransitionBeginPos[0] = new Vector3(0, -27.3f, 0);
		indoorTransitionBeginAngle = new Vector3(0, 0, 180f);

		outdoorTransitionBeginPos = new Vector3(0, -13.8f, 15f);
		outdoorTransitionBeginAngle = new Vector3(270, -180, 0);
		
		// Saved once so PrepBossMobile and RemoveWeaponTriggers can return triggers to this world
		// pose.
		bossTriggersOriginalPos = bossTriggers.transform.position;
		bossTriggersOriginalRot = bossTriggers.transform.eulerAngles;
		
		activeBoss = bosses[Globals.showdownBoss];
		// Default set so chunk toggling has parts before the first environment switch.
		activeParts = tombParts;

		candyPFX = new EchoPFX("RenderGroup:0", "OverlayCandy");
		forestPFX = new EchoPFX("RenderGroup:0", "OverlayForest");
		swampPFX = new EchoPFX("RenderGroup:0", "OverlaySwamp");
		tombPFX = new EchoPFX("RenderGroup:0", "OverlayVault");
		gutsPFX = new EchoPFX("RenderGroup:0", "OverlayMonster");
		dungeonPFX = new EchoPFX("RenderGroup:0", "OverlayDungeon");
		vignettePFX = new EchoPFX("RenderGroup:0", "Vignette");
	}

	void OnEnable()
	{
		EventRouter.Publish(Globals.eventTypes.CLEARALLENEMIESINSTANT, this);

        
		iTween.Stop(gameObject);
		CancelInvoke();


		// Both groups are detached and hidden first, so SetInitialEnvironment attaches exactly one
		// chunk container.
		disableAllIndoors();
		disableAllOutdoors();
		
		SetInitialEnvironment();

		RemoveBossTriggers();
		RemoveWeaponTriggers();
		
		player.SetActive(true);
		
		// During a boss fight the boss chunk, rotation counters, music and quest timers are left
		// as they are.
		if(!Globals.fightingBoss)
		{
			ResetBossChunk();
			
			// With the total at 360 and the tick at 0, LateUpdate raises the tick by one per frame
			// until tick times 10 passes the total, refreshing the chunks at each step.
			rotationTotal = 360f;
			rotationTick = 0;
		
			eventCounter = 0f;			
			Invoke("PlayNewTune", 0.1f);
		}
	
		if(Globals.gameMode != Globals.gameModes.INTRO)
		{
			if(!Globals.fightingBoss)
			{		
				// The portal appears first; the powerup root or the quest generator follows later,
				// and only one of the two is scheduled.
				Invoke("EnablePortal", 0.5f);
				
				if(Globals.startWithPowerup)
				{
					Invoke("EnablePowerupRoot", 2f);
				}
				else
				{
					Invoke("InitQuestGenerator", 4.0f);
				}
			}
		}
		else
		{
			// The intro always starts at portal difficulty 0 in the forest, with the tutorial
			// after two seconds.
			Globals.portalDifficulty = 0;
			Invoke("EnableTutorial", 2f);
		}

		for(int i = 0; i < indoorTransitionObjects.Length; i++)
		{
			indoorTransitionObjects[i].SetActive(false);
		}
	}

	void OnDisable()
	{
		// Only runs while the GameObject still exists, so the overlay effects are stopped on a
		// normal disable.
		if(gameObject)
		{
			CancelInvoke();
			candyPFX.Stop();
			forestPFX.Stop();
			swampPFX.Stop();
			tombPFX.Stop();
			gutsPFX.Stop();
			dungeonPFX.Stop();
			vignettePFX.Stop();
		}
	}
	
	void EnablePortal()
	{
		portalRoot.SetActive(true);
	}
	
	void InitQuestGenerator()
	{
		questGenerator.SetActive(true);
	}

	void SetInitialEnvironment()
	{
		// A boss fight keeps the current Globals.environment and only rebuilds its scene objects.
		if(Globals.fightingBoss)
		{
			SetEnvironment();
			return;
		}
		if(Globals.gameMode != Globals.gameModes.INTRO)
		{
			// When indoors comes out true, RandomizeNextEnvironment picks from candy, forest and
			// swamp, and SetEnvironment then resets the flag to match the set actually shown.
			RandomizeEnvironmentType();
			RandomizeNextEnvironment();
			Globals.environment = nextEnvironment;
		}
		else
		{
			Globals.environment = Globals.environments.FOREST;
		}
		SetEnvironment();
	}
	
	public bool GetIndoors(){ return indoors; }

	// Update is called once per frame
	void Update () 
	{

		// Keys run the showdown boss setup, log quest state, publish a completed quest and restart
		// the overlay effects.
		if(Input.GetKeyDown(KeyCode.B))
		{
			PrepBoss();
		}
		if(Input.GetKeyDown(KeyCode.Slash))
		{
			Debug.Log("QuestPhase: " + Globals.questPhase + " Event Counter: " + eventCounter + " gameCycle: " + Globals.gameCycle + " completed quests: " + Globals.questsCleared);
		}

		if(Input.GetKeyDown(KeyCode.Q))
		{
			EventRouter.Publish(Globals.eventTypes.QUESTCOMPLETED, this);
		}

		if(Input.GetKeyDown(KeyCode.O))
		{
			candyPFX.Stop();
			forestPFX.Stop();
			swampPFX.Stop();
			tombPFX.Stop();
			gutsPFX.Stop();
			dungeonPFX.Stop();
			vignettePFX.Stop();
			SetOverlay();
		}
	}

	void LateUpdate()
	{
		if(eventCounter > 0)
		{
			if(!Globals.rotateReverse)
			{
				// Counts down with ground movement and up while rotation is reversed, so reversing
				// can never bring it to zero.
				eventCounter -= Globals.deltaMove;
			}
			else
			{
				eventCounter += Globals.deltaMove;
			}
			
			// Fires once, on the frame the counter crosses from positive to zero or below;
			// showdown phases after 1 build the boss room, and earlier phases place weapon
			// triggers.
			if(eventCounter <= 0)
			{
				if(Globals.gameMode == Globals.gameModes.SHOWDOWN)
				{
					if(Globals.questPhase > 1)
					{
						PrepBoss();
					}
					else
					{
						PrepWeapon();
					}
				}
				else if(Globals.gameMode == Globals.gameModes.HERO || Globals.gameMode == Globals.gameModes.INTRO || Globals.gameMode == Globals.gameModes.DELIVER)
				{
					PrepBossMobile();
				}
				
			}
		}

		// Each time the total crosses a multiple of 10 the tick moves one step and the chunks are
		// refreshed; for example, going from 29 to 31 with tick 3 moves the tick to 4.
		rotationTotal += Globals.deltaMove;
		if(rotationTotal > rotationTick*10)
		{
			rotationTick ++;
			SetImportantChunksActive(false);
		}
		else if(rotationTotal < (rotationTick-1)*10)
		{
			rotationTick --;
			SetImportantChunksActive(true);
		}
	}
	
	void SetImportantChunksActive(bool backwards)
	{
		// Each chunk is visible across a 210-unit window, and the windows are offset by 90: at rot
		// 200 chunks 2 and 3 are on and chunks 0 and 1 are off.
		float rot = rotationTotal%360;

		if(rot >= 250 || rot <= 100)
		{
			activeParts[0].SetActive(true);
		}
		else
		{
			activeParts[0].SetActive(false);
		}
		
		if(rot >= 340 || rot <= 190)
		{
			activeParts[1].SetActive(true);
		}
		else
		{
			activeParts[1].SetActive(false);
		}
		
		if(rot >= 70 && rot <= 280)
		{
			activeParts[2].SetActive(true);
		}
		else
		{
			activeParts[2].SetActive(false);
		}
		
		if(rot >= 160 || rot <= 10)
		{
			activeParts[3].SetActive(true);
		}
		else
		{
			activeParts[3].SetActive(false);
		}
	}

	void RandomizeEnvironmentType()
	{
		// Even odds between the two groups.
		if(UnityEngine.Random.Range(0,2) == 0)
		{
			indoors = true;
		}
		else
		{
			indoors = false;
		}
	}
	
	void RandomizeNextEnvironment()
	{
		int rand = 0;
		rand = UnityEngine.Random.Range(0, 3);
		// With restricted environments the random roll is replaced by env1 or env2, which must be
		// 0 to 2 or nextEnvironment stays unchanged.
		if(Globals.restrictEnvironments)
		{
			if(indoors)
			{
				rand = Globals.env1;
			}
			else
			{
				rand = Globals.env2;
			}
		}

		if(!indoors)
		{
			if(rand == 0)
				nextEnvironment = Globals.environments.GUTS;
			else if(rand == 1)
				nextEnvironment = Globals.environments.DUNGEON;
			else if(rand == 2)
				nextEnvironment = Globals.environments.TOMB;
		}
		else
		{
			if(rand == 0)
				nextEnvironment = Globals.environments.CANDY;
			else if(rand == 1)
				nextEnvironment = Globals.environments.FOREST;
			else if(rand == 2)
				nextEnvironment = Globals.environments.SWAMP;
		}
	}
	
	public void SetEnvironment()
	{
		// TEST uses the forest setup.
		switch(Globals.environment)
		{
			case Globals.environments.FOREST:
				SwitchToForest();
				break;
			case Globals.environments.TOMB:
				SwitchToTomb();
				break;
			case Globals.environments.CANDY:
				SwitchToCandy();
				break;
			case Globals.environments.GUTS:
				SwitchToGuts();
				break;
			case Globals.environments.DUNGEON:
				SwitchToDungeon();
				break;
			case Globals.environments.SWAMP:
				SwitchToSwamp();
				break;
			case Globals.environments.TEST:
				SwitchToForest();
				break;
		}
		
		// The overlay starts a short moment after the switch rather than inside it.
		Invoke("SetOverlay", 0.01f);
	}

	void SetRandomEnvironmentSet()
	{}
	
	public void SwitchEnvironment()
	{
		// Spawning stops until ExtendEventTriggers turns it back on.
		nextEnvironment = questGenerator.GetComponent<QuestGenerator>().GetNextEnvironment();
		GetComponent<SpawnBaddies>().activelySpawn = false;
		
			
		if(indoors)
		{
			// Leaving a tomb, guts or dungeon set shows the single outdoor transition object at
			// its start pose.
			outdoorTransitionObject.transform.position = outdoorTransitionBeginPos;
			outdoorTransitionObject.transform.eulerAngles = outdoorTransitionBeginAngle;
			outdoorTransitionObject.SetActive(true);
		}
		else
		{
			// The indoor transition object is picked by destination: guts 1, dungeon 2, anything
			// else 0 (tomb), matching the index each SwitchTo method later hides.
			int index = 0;
			if(nextEnvironment == Globals.environments.GUTS)
			{
				index = 1;
			}
			else if(nextEnvironment == Globals.environments.DUNGEON)
			{
				index = 2;
			}
			indoorTransitionObjects[index].SetActive(true);
			indoorTransitionObjects[index].transform.position = indoorTransitionBeginPos[0];
			indoorTransitionObjects[index].transform.eulerAngles = indoorTransitionBeginAngle;
		}

	}
	
	private void TweenFog(float f)
	{
		RenderSettings.fogDensity = f;
	}
	
	public void TransitionToOutdoors()
	{
		RenderSettings.fogColor = Color.white;
		// Fog density ramps from 0 to 1 over 0.75 seconds through TweenFog while the screen fades;
		// the switch itself happens one second later.
		iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to",1, "onupdate", "TweenFog", "easetype", iTween.EaseType.easeInSine, "time", 0.75f));

		fadeManager.GetComponent<FadeManager>().FadeToWhite(1.0f, transitionFadeAmount);
		Invoke("TransitionToOutdoors2", 1);
	}
	
	void TransitionToOutdoors2()
	{
		TransitionComplete();
	}
	
	public void TransitionToIndoors()
	{
		RenderSettings.fogColor = Color.black;
		// Here the switch waits for the fog tween's oncomplete instead of a timer.
		iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to",1, "onupdate", "TweenFog", "easetype", iTween.EaseType.easeInSine, "oncomplete", "TransitionToIndoors2", "time", 0.75f));

		fadeManager.GetComponent<FadeManager>().FadeToBlack(0.75f, transitionFadeAmount);
	}
	
	void TransitionToIndoors2()
	{
		player.GetComponent<PlayerMove>().MoveCamFar();
		TransitionComplete();
	}
	
	void TransitionComplete()
	{
		// Garbage is collected, then every tween is stopped and all iTween components under root
		// are destroyed before the new set is built.
		GC.Collect();
		player.GetComponent<PlayerMove>().ResetFinnStuff();
		// Stopping all tweens must come before the closing fog tween below, which would otherwise
		// be cancelled too.
		iTween.Stop();
		
		foreach(iTween it in root.GetComponentsInChildren<iTween>(true))
		{
			Destroy(it);
		}

		if(Globals.levelType == 3)
		{
			gameObject.GetComponent<DifficultyColorChanger>().AlterDifficultyEffects();
			gameObject.GetComponent<SpawnBaddies>().ChangeDifficulty();
		}
		// The quest phase advances on every completed transition, before the new environment is
		// applied.
		Globals.questPhase ++;
		Globals.environment = nextEnvironment;
		SetEnvironment();
		Invoke("PlayNewTune", 0.2f);
		
		
		if(Globals.importantTransition)
		{
			Globals.importantTransition = false;
			gameObject.GetComponent<SpawnBaddies>().PrepQuestSpecificObjects();
			
			if(Globals.gameMode == Globals.gameModes.CHASE)
			{
				chaseMob.SetActive(true);
			}
		}

		if(Globals.gameMode == Globals.gameModes.SHOWDOWN || Globals.gameMode == Globals.gameModes.DELIVER || Globals.gameMode == Globals.gameModes.HERO)
		{
			// Event distance is 300, or 400 at portal difficulty 2, where a short next quest
			// lowers it to 10; the value reaches eventCounter through the PREPARENEWEVENT
			// subscription.
			float newEventCounter = 300f;
			if(Globals.portalDifficulty == 2)
			{
				newEventCounter = 400f;
			}
			if(Globals.portalDifficulty == 2)
			{
				bool isShortQuest = gameObject.GetComponent<DifficultyColorChanger>().NextQuestIsShort();
				if(isShortQuest)
				{
					newEventCounter = 10f;
				}
			}
			EventRouter.Publish(Globals.eventTypes.PREPARENEWEVENT, this, newEventCounter);
		}
		
		EventRouter.Publish(Globals.eventTypes.ENABLEQUESTHUD, this);
		if(weaponTriggers.activeSelf)
		{
			RemoveWeaponTriggers();
		}
		Invoke("CheckPlayerUseBoostJuice", 2f);
		// The punch count from Globals is added to the stored total and then cleared, so each
		// enemy is counted once.
		PlayerPrefs.SetInt("enemiesPunched", PlayerPrefs.GetInt("enemiesPunched") + Globals.enemiesPunched);
		Globals.enemiesPunched = 0;
		if(Globals.portalDifficulty == 2)
		{
			gameObject.GetComponent<DifficultyColorChanger>().SetCrazy();
		}

		// Every boss returns under bossRoot and is hidden, so a boss left parented in a detached
		// chunk is recovered.
		foreach(GameObject boss in bosses)
		{
			boss.transform.parent = bossRoot.transform;
			boss.SetActive(false);
		}

		// Fog jumps to full density and eases back to 0, hiding the set change.
		RenderSettings.fogDensity = 1;
		iTween.ValueTo(gameObject, iTween.Hash("from", 1, "to",0, "onupdate", "TweenFog", "easetype", iTween.EaseType.easeInSine, "time", 0.75f));

		fadeManager.GetComponent<FadeManager>().FadeBackToNormal(0.75f);
	}
	
	void CheckPlayerUseBoostJuice()
	{
		// Chicken-only play checks the spray, and other modes outside chase and collect check the
		// boost juice.
		if(Globals.createChickensOnly)
			player.GetComponent<PlayerMove>().CheckChickenSpray();
		else if(Globals.gameMode != Globals.gameModes.CHASE && Globals.gameMode != Globals.gameModes.COLLECT)
			player.GetComponent<PlayerMove>().CheckBoostJuice();
	}

	void SetEventCounter(EventRouter.Event evt)
	{
		// The first event datum must be a float, since the unboxing cast accepts no other type.
		eventCounter = (float)(evt.Data[0]);
	}
	
	void AttachActivePartsToGround()
	{
		// The container is reparented under this transform with zero local rotation, so it follows
		// the ground, and the chunks are then refreshed for the current rotation.
		activeParts[0].transform.parent.parent = transform;
		activeParts[0].transform.parent.localRotation = Quaternion.identity;
		activeParts[0].transform.parent.gameObject.SetActive(true);
		SetImportantChunksActive(false);
	}
	void SwitchToTomb()
	{
		disableAllIndoors();
		disableAllOutdoors();
		// The transition object that led here is hidden; guts and dungeon hide index 1 and 2.
		indoorTransitionObjects[0].SetActive(false);
		GetComponent<SpawnBaddies>().SetActivePool();
		activeParts = tombParts;
		AttachActivePartsToGround();
	}
	void SwitchToGuts()
	{	
		disableAllIndoors();
		disableAllOutdoors();
		indoorTransitionObjects[1].SetActive(false);
		GetComponent<SpawnBaddies>().SetActivePool();
		activeParts = gutsParts;
		AttachActivePartsToGround();
	}

	void SwitchToForest()
	{
		disableAllOutdoors();
		disableAllIndoors();
		forestSky.SetActive(true);
		// The shared sky material is restored first, then its texture is chosen by altEnvironment,
		// with any value other than 0 or 1 taking the third variant.
		sky.renderer.material = originalSkyMaterial;
		if(Globals.altEnvironment == 0)
		{
			sky.renderer.material.mainTexture = skyTextures[0];
		}
		else if(Globals.altEnvironment == 1)
		{
			sky.renderer.material.mainTexture = skyTextures[3];
		}
		else
		{
			sky.renderer.material.mainTexture = skyTextures[6];
		}
		GetComponent<SpawnBaddies>().SetActivePool();
		activeParts = forestParts;
		AttachActivePartsToGround();
	}
	void SwitchToCandy()
	{		
		disableAllOutdoors();
		disableAllIndoors();
		candySky.SetActive(true);
		sky.renderer.material = originalSkyMaterial;
		if(Globals.altEnvironment == 0)
		{
			sky.renderer.material.mainTexture = skyTextures[1];
		}
		else if(Globals.altEnvironment == 1)
		{
			sky.renderer.material.mainTexture = skyTextures[4];
		}
		else
		{
			sky.renderer.material.mainTexture = skyTextures[7];
		}
		GetComponent<SpawnBaddies>().SetActivePool();
		activeParts = candyParts;
		AttachActivePartsToGround();
	}
	void SwitchToDungeon()
	{	
		disableAllIndoors();
		disableAllOutdoors();
		indoorTransitionObjects[2].SetActive(false);
		GetComponent<SpawnBaddies>().SetActivePool();
		activeParts = dungeonParts;
		AttachActivePartsToGround();
	}
	void SwitchToSwamp()
	{		
		disableAllOutdoors();
		disableAllIndoors();
		swampSky.SetActive(true);	
		sky.renderer.material = originalSkyMaterial;
		if(Globals.altEnvironment == 0)
		{
			sky.renderer.material.mainTexture = skyTextures[2];
		}
		else if(Globals.altEnvironment == 1)
		{
			sky.renderer.material.mainTexture = skyTextures[5];
		}
		else
		{
			sky.renderer.material.mainTexture = skyTextures[8];
		}

		GetComponent<SpawnBaddies>().SetActivePool();
		activeParts = swampParts;
		AttachActivePartsToGround();
	}
	
	/// <summary>
	/// The vignette is always stopped first and is restarted only for dungeon, guts and tomb when
	/// showVignette is set.
	/// </summary>
	void SetOverlay()
	{
		vignettePFX.Stop();
		if(!Globals.showOverlay)
		{

			candyPFX.Stop();
			forestPFX.Stop();
			swampPFX.Stop();
			tombPFX.Stop();
			gutsPFX.Stop();
			dungeonPFX.Stop();
			return;

		}

		if(Globals.environment == Globals.environments.CANDY)
		{
			candyPFX.Start();
		}
		else if(Globals.environment == Globals.environments.DUNGEON)
		{
			dungeonPFX.Start();
			if(Globals.showVignette)
			{
				vignettePFX.Start();
			}
		}
		else if(Globals.environment == Globals.environments.FOREST)
		{
			forestPFX.Start();
		}
		else if(Globals.environment == Globals.environments.GUTS)
		{
			gutsPFX.Start();
			if(Globals.showVignette)
			{
				vignettePFX.Start();
			}
		}
		else if(Globals.environment == Globals.environments.SWAMP)
		{
			swampPFX.Start();
		}
		else if(Globals.environment == Globals.environments.TOMB)
		{
			tombPFX.Start();
			if(Globals.showVignette)
			{
				vignettePFX.Start();
			}
		}
	}
	
	public void PlayNewTune()
	{
	
		// Forest is the fallback for any environment not listed below.
		MusicManager.musics chosenMusic = MusicManager.musics.FOREST;
		
		if(Globals.gameMode == Globals.gameModes.CHASE)
		{
			// Chase music follows the next chase mob: up to 1 gives the first theme, 2 or 3 the
			// second, and higher the third.
			if(Globals.nextChaseMob <= 1)
			{
				chosenMusic = MusicManager.musics.CHASEQUEST;
			}
			else if(Globals.nextChaseMob <= 3)
			{
				chosenMusic = MusicManager.musics.CHASEQUEST2;
			}
			else
			{
				chosenMusic = MusicManager.musics.CHASEQUEST3;
			}
		}
		else if(Globals.environment == Globals.environments.TOMB)
		{
			chosenMusic = MusicManager.musics.TOMB;
		}
		else if(Globals.environment == Globals.environments.CANDY)
		{
			chosenMusic = MusicManager.musics.CANDY;
		}
		else if(Globals.environment == Globals.environments.SWAMP)
		{
			chosenMusic = MusicManager.musics.SWAMP;
		}
		else if(Globals.environment == Globals.environments.DUNGEON)
		{
			chosenMusic = MusicManager.musics.DUNGEON;
		}
		else if(Globals.environment == Globals.environments.FOREST)
		{
			chosenMusic = MusicManager.musics.FOREST;
		}
		else if(Globals.environment == Globals.environments.GUTS)
		{
			chosenMusic = MusicManager.musics.GUTS;
		}

		EventRouter.Publish(Globals.eventTypes.PLAYMUSIC, this, new PlayMusicEvent(chosenMusic, 1f, true));
	}

	void disableAllOutdoors()
	{
		sky.SetActive(false);
		candySky.SetActive(false);
		forestSky.SetActive(false);
		swampSky.SetActive(false);
		
		// Detaching the containers means AttachActivePartsToGround can later reattach exactly one.
		forestParts[0].transform.parent.gameObject.SetActive(false);
		forestParts[0].transform.parent.parent = null;
		candyParts[0].transform.parent.gameObject.SetActive(false);
		candyParts[0].transform.parent.parent = null;
		swampParts[0].transform.parent.gameObject.SetActive(false);
		swampParts[0].transform.parent.parent = null;
		
		indoors = true;
		outdoorTransitionObject.SetActive(false);
		

		candyPFX.Stop();
		forestPFX.Stop();
		swampPFX.Stop();
	}
	
	void disableAllIndoors()
	{
		
		tombParts[0].transform.parent.gameObject.SetActive(false);
		tombParts[0].transform.parent.parent = null;
		gutsParts[0].transform.parent.gameObject.SetActive(false);
		gutsParts[0].transform.parent.parent = null;
		dungeonParts[0].transform.parent.gameObject.SetActive(false);
		dungeonParts[0].transform.parent.parent = null;

		sky.SetActive(true);
		outdoorTransitionObject.SetActive(false);

		indoors = false;
		
		tombPFX.Stop();
		gutsPFX.Stop();
		dungeonPFX.Stop();
		vignettePFX.Stop();
	}
	
	/// <summary>
	/// Vortex tweens run from the camera effect's current value, so a new bend starts smoothly from
	/// wherever the last one stopped.
	/// </summary>
	void CornerLeft()
	{
		float angleVal = vortexCam.GetComponent<VortexEffect>().angle;
		iTween.ValueTo(gameObject, iTween.Hash("from", angleVal, "to",-25, "time", curveSpeed, "easetype", iTween.EaseType.easeInOutSine, "onupdate", "VortexAngle"));
	}
	
	void CornerRight()
	{
		float angleVal = vortexCam.GetComponent<VortexEffect>().angle;
		iTween.ValueTo(gameObject, iTween.Hash("from", angleVal, "to",25, "time", curveSpeed, "easetype", iTween.EaseType.easeInOutSine, "onupdate", "VortexAngle"));
	}
	
	void CornerStraighten()
	{
		float angleVal = vortexCam.GetComponent<VortexEffect>().angle;
		iTween.ValueTo(gameObject, iTween.Hash("from", angleVal, "to",0, "time", curveSpeed, "easetype", iTween.EaseType.easeInOutSine, "onupdate", "VortexAngle"));
	}
	
	/// <summary>
	/// Bumps move the angle and the horizontal centre together; BumpRestore returns only the
	/// centre.
	/// </summary>
	void Bump1()
	{
		float angleVal = vortexCam.GetComponent<VortexEffect>().angle;
		float xVal = vortexCam.GetComponent<VortexEffect>().center.x;
		iTween.ValueTo(gameObject, iTween.Hash("from", angleVal, "to",15, "time", curveSpeed, "easetype", iTween.EaseType.easeInOutSine, "onupdate", "VortexAngle"));
		iTween.ValueTo(gameObject, iTween.Hash("from", xVal, "to",0.75f, "time", curveSpeed, "easetype", iTween.EaseType.easeInOutSine, "onupdate", "VortexX"));
	}
	
	void Bump2()
	{
		float angleVal = vortexCam.GetComponent<VortexEffect>().angle;
		float xVal = vortexCam.GetComponent<VortexEffect>().center.x;
		iTween.ValueTo(gameObject, iTween.Hash("from", angleVal, "to",-15, "time", curveSpeed, "easetype", iTween.EaseType.easeInOutSine, "onupdate", "VortexAngle"));
		iTween.ValueTo(gameObject, iTween.Hash("from", xVal, "to",-0.75f, "time", curveSpeed, "easetype", iTween.EaseType.easeInOutSine, "onupdate", "VortexX"));
	}

	void BumpRestore()
	{
		float xVal = vortexCam.GetComponent<VortexEffect>().center.x;
		iTween.ValueTo(gameObject, iTween.Hash("from", xVal, "to",0f, "time", curveSpeed, "easetype", iTween.EaseType.easeInOutSine, "onupdate", "VortexX"));
	}
	
	/// <summary>
	/// iTween onupdate callbacks write the tweened value into the effect each frame.
	/// </summary>
	void VortexAngle(float a)
	{
		vortexCam.GetComponent<VortexEffect>().angle = a;
	}
	void VortexX(float x)
	{
		vortexCam.GetComponent<VortexEffect>().center.x = x;
	}

	void PrepBoss()
	{
		// The boss is re-read from Globals here because the showdown choice may have changed since
		// Awake.
		activeBoss = bosses[Globals.showdownBoss];

		//find active chunk
		for(int i = 0; i < 4; i ++)
		{
			// The first of chunks 0 to 3 found at y no higher than -13.7 and z no higher than 0.1
			// becomes the boss chunk root; if none matches, the previous root is reused.
			if(activeParts[i].transform.position.y <= -13.7f)
			{
				if(activeParts[i].transform.position.z <= 0.1f)
				{
					bossChunkRoot = activeParts[i];
					break;
				}
			}
		}
		
		bossChunk = activeParts[4];

		// The root's first child is hidden so the boss chunk takes its place, and it is kept for
		// ResetBossChunk.
		undrawnGround = bossChunkRoot.transform.GetChild(0).gameObject;
		undrawnGround.SetActive(false);
		
		bossChunk.transform.parent = bossChunkRoot.transform;
		bossChunk.transform.localPosition = Vector3.zero;
		bossChunk.transform.localRotation = Quaternion.identity;
		
		// The triggers are aligned to the boss chunk at zero offset, then reparented to this
		// transform at the end, which keeps that world pose.
		bossTriggers.transform.parent = bossChunk.transform;
		bossTriggers.transform.localPosition = Vector3.zero;
		bossTriggers.transform.localEulerAngles = Vector3.zero;
		
		// The grandparent of the triggers is the chunk root, whose name must parse as a number of
		// quarter turns: a root named 2 gives 180.
		Globals.showdownGroundRotation = float.Parse(bossTriggers.transform.parent.parent.name.ToString());
		Globals.showdownGroundRotation *= 90;
		
		activeBoss.transform.parent = bossChunk.transform;
		activeBoss.transform.localPosition = Vector3.zero;
		activeBoss.transform.localRotation = Quaternion.identity;
	
		bossChunk.GetComponent<BossRoom>().boss = activeBoss;
		// Toggling the chunk off and on runs its components' OnDisable and OnEnable with the new
		// boss assigned.
		bossChunk.SetActive(false);
		bossChunk.SetActive(true);
		bossTriggers.SetActive(true);
		bossTriggers.transform.parent = transform;
	}
	
	public void ResetBossChunk()
	{
		// Both steps are skipped when no boss room was built yet.
		if(bossChunk)
		{
			bossChunk.transform.parent = null;
			bossChunk.SetActive(false);
		}
		if(undrawnGround)
		{
			undrawnGround.SetActive(true);
			undrawnGround = null;
		}
	}
	
	/// <summary>
	/// Outside the showdown the boss triggers go back to their saved world pose under this
	/// transform rather than into a chunk.
	/// </summary>
	void PrepBossMobile()
	{
		bossTriggers.transform.position = bossTriggersOriginalPos;
		bossTriggers.transform.eulerAngles = bossTriggersOriginalRot;
		bossTriggers.transform.parent = transform;
		bossTriggers.SetActive(true);
	}
	
	void PrepWeapon()
	{
		weaponTriggers.transform.parent = transform;
		weaponTriggers.SetActive(true);
	}
	
	public void BossRoomCrack()
	{
		bossChunk.GetComponent<BossRoom>().Crack();
	}
	
	public void BossRoomBreak()
	{
		bossChunk.GetComponent<BossRoom>().Break();
		
		MusicManager.musics bossMusic = MusicManager.musics.BOSS;
		if(Globals.showdownBoss == 1)
		{
			bossMusic = MusicManager.musics.BOSS2;
		}
		else if(Globals.showdownBoss == 2)
		{
			bossMusic = MusicManager.musics.BOSS3;	
		}
		
		EventRouter.Publish(Globals.eventTypes.PLAYMUSIC, this, new PlayMusicEvent(bossMusic, 0.1f));
		
		EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.groundBreak, bossChunk.transform.position));
	}
	
	public void BossAppear()//called when crac completes
	{
		// No offset is passed, so the move only supplies a one-second wait before BossAppear2.
		iTween.MoveBy(gameObject, iTween.Hash("time", 1, "oncomplete", "BossAppear2"));
	}
	
	void BossAppear2()
	{
		bossChunk.GetComponent<BossRoom>().Crack();
		iTween.MoveBy(gameObject, iTween.Hash("time", 0.75f, "oncomplete", "BossAppear2b"));
		iTween.ShakePosition(Camera.main.gameObject, iTween.Hash("amount", Vector3.one*0.2f, "time", 0.4f));

	}
	
	void BossAppear2b()
	{
		// The breakthrough camera starts at the main camera's pose and tweens back to its own
		// saved pose, so the view cuts without a jump.
		tempBossCamPos = bossCams[2].transform.position;
		tempBossCamRot = bossCams[2].transform.eulerAngles;
		
		bossCams[2].transform.position = Camera.main.transform.position;
		bossCams[2].transform.eulerAngles = Camera.main.transform.eulerAngles;
		
		bossCams[2].SetActive(true);//set pan cam for dramatic zoom
		iTween.MoveTo(bossCams[2], iTween.Hash("position", tempBossCamPos, "time", 0.75f));
		// oncompletetarget routes the callback to this object, since the tween runs on the camera.
		iTween.RotateTo(bossCams[2], iTween.Hash("rotation", tempBossCamRot, "time", 0.75f, "oncomplete", "BossAppear3", "oncompletetarget", gameObject));
		
	}
	
	void BossAppear3()
	{
		bossChunk.GetComponent<BossRoom>().Break();
		iTween.ShakePosition(bossCams[2], iTween.Hash("amount", Vector3.one*0.4f, "time", 2.25f, "oncomplete", "BossAppear4", "oncompletetarget", gameObject));
		MusicManager.musics bossMusic = MusicManager.musics.BOSS;
		if(Globals.showdownBoss == 1)
		{
			bossMusic = MusicManager.musics.BOSS2;
		}
		else if(Globals.showdownBoss == 2)
		{
			bossMusic = MusicManager.musics.BOSS3;	
		}
		
		EventRouter.Publish(Globals.eventTypes.PLAYMUSIC, this, new PlayMusicEvent(bossMusic, 0.1f));
		
		EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new PlaySFXEvent(SFXManager.SFX.groundBreak, bossChunk.transform.position));
	}
	void BossAppear4()
	{
		bossCams[2].SetActive(false);
		
		// Each pan camera's child is reset to zero, then slides 1.5 along x over 2.25 seconds
		// before the next step.
		GameObject ob = bossCams[0].transform.GetChild(0).gameObject;
		ob.transform.localPosition = Vector3.zero;
		
		bossCams[0].SetActive(true);
		iTween.MoveBy(ob, iTween.Hash("oncompletetarget", gameObject, "oncomplete", "BossAppear5", "x", 1.5F, "time", 2.25f, "easetype", iTween.EaseType.linear));
	}
	
	void BossAppear5()
	{
		bossCams[0].SetActive(false);
		
		GameObject ob = bossCams[1].transform.GetChild(0).gameObject;
		ob.transform.localPosition = Vector3.zero;

		bossCams[1].SetActive(true);//swap to forwards cam
		iTween.MoveBy(ob, iTween.Hash("oncompletetarget", gameObject, "oncomplete", "BossAppear6", "x", 1.5F, "time", 2.25f, "easetype", iTween.EaseType.linear));
	}
	
	void BossAppear6()
	{
		bossCams[1].SetActive(false);
		EventRouter.Publish(Globals.eventTypes.ENABLEQUESTHUD, this);
		player.GetComponent<PlayerMove>().BossStart();
	}
	
	public void RemoveBossTriggers()
	{
		bossTriggers.transform.parent = null;
		bossTriggers.SetActive(false);
	}
	
	public void RemoveWeaponTriggers()
	{
		weaponTriggers.transform.parent = null;
		// Weapon triggers are parked at the boss triggers' saved world pose.
		weaponTriggers.transform.eulerAngles = bossTriggersOriginalRot;
		weaponTriggers.transform.position = bossTriggersOriginalPos;
		weaponTriggers.SetActive(false);
	}
	
	public void DeactivateChaseMob()
	{
		chaseMob.SetActive(false);
	}
	
	void EnableTutorial()
	{
		tutorialRoot.SetActive(true);
	}
	
	public void ExtendEventTriggers()
	{
		RemoveBossTriggers();
		// A fresh distance of 100 lets LateUpdate fire another event after that much movement.
		eventCounter = 100;
		GetComponent<SpawnBaddies>().activelySpawn = true;
	}
	
	void EnablePowerupRoot()
	{
		powerupRoot.SetActive(true);
	}
	
	void CancelProcesses(EventRouter.Event evt)
	{
		// Pending Invoke calls such as PlayNewTune, EnablePortal and InitQuestGenerator are
		// dropped.
		CancelInvoke();
		StopAllCoroutines();
	}
}
