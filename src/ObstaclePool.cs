using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Picks the next lane obstacle from four rotating lists: 0 standard, 1 big, 2 charge, 3 juggle.
/// </summary>
public class ObstaclePool : MonoBehaviour {

    public GameObject ground;
    public GameObject[] obstaclesStandard;
    public GameObject[] obstaclesBig;
    public GameObject[] obstaclesCharge;
    public GameObject[] obstaclesJuggle;

    public int limitObstacles {get;set;}

    private List<GameObject> listStandard;
    private List<GameObject> listBig;
    private List<GameObject> listCharge;
    private List<GameObject> listJuggle;
    
    private int lastXPos = -99;
    private int bigObstacleCounter;
    private int juggleObstacleCounter;
    private int chaseCombo;
    private int noChase;
    private bool forceChargeEnemy;

	void Awake()
    {
  	    listStandard = new List<GameObject>();
        listBig = new List<GameObject>();
        listCharge = new List<GameObject>();
        listJuggle = new List<GameObject>();
        EventRouter.Subscribe(Globals.eventTypes.QUESTCOMPLETED, RemoveItemsFromPool);
        EventRouter.Subscribe(Globals.eventTypes.RESET, RemoveItemsFromPool);
    }

    void Start()
    {
        ShuffleLists();
    }

    /// <summary>
    /// An inside-out shuffle: each element goes at a random index from 0 to Count, which yields a
    /// uniform permutation and drops any collectibles or boost pads added earlier.
    /// </summary>
    void ShuffleLists()
    {
        // store the objects in the pool temporarily, so we can select them on a random basis
        listStandard.Clear();
        listBig.Clear();
        listCharge.Clear();
        listJuggle.Clear();

        // clone the arrays from the editor into the lists, but restructure them along the way
        for (int i = 0; i < obstaclesStandard.Length; i++) {
            listStandard.Insert(Random.Range(0, listStandard.Count + 1), obstaclesStandard[i]);
        }
        for (int i = 0; i < obstaclesBig.Length; i++) {
            listBig.Insert(Random.Range(0, listBig.Count + 1), obstaclesBig[i]);
        }
        for (int i = 0; i < obstaclesCharge.Length; i++) {
            listCharge.Insert(Random.Range(0, listCharge.Count + 1), obstaclesCharge[i]);
        }
        for (int i = 0; i < obstaclesJuggle.Length; i++) {
            listJuggle.Insert(Random.Range(0, listJuggle.Count + 1), obstaclesJuggle[i]);
        }
    }

	void Update()
    {

    }

    /// <summary>
    /// Keeps drawing types until one passes its spacing rule; some branches instead hand the spawn
    /// to SpawnBaddies and return null, which callers must handle.
    /// </summary>
    public GameObject CreateObstacle()
    {
        bool looksGood = false;
        int randomType = -1;
        int howClose = 0;
        int juggleDelay = 8;
        int generalDelay = 4;

        GameObject nextObstacle = null;

        // Choose a type of monster
        while (!looksGood) {

            // Pick one of the four obstacle lists at random
            randomType = Random.Range(0, 4);

            // Force a charge-type monster if there hasn't been one for a while
            int idleTimeBase = 4;

            if (Globals.portalDifficulty == 2) {
                idleTimeBase = 3;
                juggleDelay = Random.Range(1, 6);
            }

            // After more than four non-charge spawns (three on difficulty 2) a charge enemy is
            // forced.
            if (noChase > idleTimeBase) {
                randomType = 2;
                noChase = 0;
            }

            // Go easy on the player during the intro - no enemies for the first jump, then only one-punch enemies
            if (Globals.gameMode == Globals.gameModes.INTRO) {
                if (limitObstacles == 0) {
                    randomType = 0;
                } else if (limitObstacles == 1) {
                    // 50% chance for another type if we're only allowing stumpy monsters
                    if (Random.Range(0, 2) == 0) {
                        randomType = 1;
                    } else {
                        randomType = Random.Range(0, 2);
                    }
                } else if (limitObstacles == 2) {

                    // Don't throw multi-punch obstacles at the player until its needed
                    int teaser = Random.Range(0, 2);
                    if (teaser == 0) {
                        randomType = 2;
                    }
             
                    // Otherwise, both one and multi-punch monsters
                    if (randomType == 3) {
                        randomType = 2;
                    }
                }
            }

            // This is primarily used for allowing just enough space between the lavaboulder and rocket spawn
            if (forceChargeEnemy) {
                forceChargeEnemy = false;
                randomType = 2;
            }

            // If the randomized type is zero, it was a stumpy monster, and we can go ahead and create it
            if (randomType == 0) {
                // Take from the front and push to the back, so the shuffled list repeats in order
                // instead of drawing at random again.
                looksGood = true;
                nextObstacle = listStandard[0];
                listStandard.RemoveAt(0);
                listStandard.Add(nextObstacle);
                howClose = SetObstacleXPos();
                chaseCombo = 0;
            }

            // Set the bigObstacle counter so we won't have many big types back to back
            if (randomType == 1 && bigObstacleCounter <= 0 && listBig.Count > 0) {
                looksGood = true;

                bigObstacleCounter = generalDelay;
                nextObstacle = listBig[0];
                listBig.RemoveAt(0);
                listBig.Add(nextObstacle);
                chaseCombo = 0;
            }

            // Don't create two punch types in quick succession. We're going easy on the player, these should be surprises.
            if (randomType == 2 && bigObstacleCounter <= generalDelay - 3 && chaseCombo < 2) {
                if (listCharge.Count > 0) {
                    looksGood = true;
                    
                    nextObstacle = listCharge[0];
                    listCharge.RemoveAt(0);
                    listCharge.Add(nextObstacle);
                    howClose = SetObstacleXPos();
                    chaseCombo++;
                    noChase = 0;
                } else if (Globals.portalDifficulty > 0 && Random.Range(0.25f, 0.99f) < 0.5f) {
                    chaseCombo++;
                    noChase = 0;
                    ground.GetComponent<SpawnBaddies>().CreateAlternateEnemy(randomType);
                    return null;
                }
            }

            // Don't allow juggle enemies to appear too close to each other or our speedy punches will eat 'em
            if (randomType == 3 && juggleObstacleCounter <= 0 && bigObstacleCounter <= generalDelay - 2) {
                if (listJuggle.Count > 0) {
                    looksGood = true;

                    juggleObstacleCounter = juggleDelay;
                    nextObstacle = listJuggle[0];
                    listJuggle.RemoveAt(0);
                    listJuggle.Add(nextObstacle);
                    howClose = SetObstacleXPos();
                    chaseCombo = 0;

                    // Crazy enemies let juggle enemies come back much sooner
                    if (Globals.crazyEnemies) {
                        juggleObstacleCounter = 2;
                    }
                } else if (Globals.portalDifficulty > 0 && Random.Range(0.00f, 0.99f) < 0.25f) {
                    juggleObstacleCounter = juggleDelay;
                    chaseCombo = 0;
                    ground.GetComponent<SpawnBaddies>().CreateAlternateEnemy(randomType);
                    return null;
                }
            }
        }

        // Keep track of how long it's been since we made them jump
        if (randomType != 2) {
            noChase++;
        }

        // Decrement the counter for how long it's been since we generated large obstacles
        if (bigObstacleCounter > 0) {
            bigObstacleCounter -= 1;
        }

        if (juggleObstacleCounter > 0) {
            juggleObstacleCounter -= 1;
        }

        // Ignore enemy types entirely if we're testing a monster in the editor
        if (Globals.createChickensOnly) {
            if (randomType == 2 || randomType == 3 || nextObstacle.name.StartsWith("partybear") || nextObstacle.name.StartsWith("jellycube")) {
                ground.GetComponent<SpawnBaddies>().ForceChicken();
                return null;
            }
        }
    
        // If we're in Chase mode, regenerate the obstacle if it is the upcoming chase monster
        if (Globals.gameMode == Globals.gameModes.CHASE) {

            // Check if the chicken is already in the queue...
            if (PreventChaseEnemyDupes(nextObstacle.name)) {
                // Recursion with all counters already updated; it ends only once a different name
                // is drawn.
                return CreateObstacle();
            }
           
            // boost pads need a bigger delay since they can't be hit and take up more space
            if (nextObstacle.name == "boostpad") {
                bigObstacleCounter = 4;
            }     
        }

        // If we're in a slightly tougher play mode, create something different than normal every once in a while
        if (Globals.portalDifficulty >= 1) {
            if (randomType == 2 || randomType == 3) {
                float chanceForAlt = Random.Range(0.00f, 0.99f);
                float difficultyForAlt = 0.25f;
                if (Globals.portalDifficulty == 2) {
                    difficultyForAlt = 0.50f;
                }
                if (chanceForAlt <= difficultyForAlt) {
                    ground.GetComponent<SpawnBaddies>().CreateAlternateEnemy(randomType);
                    return null;
                }
            }
        }

        // Tougher portal, often create an alternate enemy...
        if (Globals.portalDifficulty == 2 && Globals.altEnvObstacles == true) {
            float chanceFromAlt = Random.Range(0.00f, 0.99f);
            if(chanceFromAlt <= 0.75f) { 
                ground.GetComponent<SpawnBaddies>().CreateAlternateEnemy(randomType);
                return null;
            }
        }

        // Place obstacles that aren't always centered into their lane
        if (nextObstacle.GetComponent<Obstacle>().alwaysCenter == false) {
            // The lane index of -1, 0 or 1 is spread 1.1 units apart on x.
            nextObstacle.transform.position = Vector3.zero + Vector3.right * howClose * 1.1f;
        }

        return nextObstacle;
    }

    bool PreventChaseEnemyDupes(string enemyname)
    {
        if (Globals.createChickensOnly) {
            return false;
        }

        // if nothing is overruling the order, ignore
        if (Globals.gameMode == Globals.gameModes.CHASE) {

            // don't create the monster that is next in the chase queue
            if (Globals.nextChaseMob == 0 && enemyname == "chicken") {
                return true;
            }

            if (Globals.nextChaseMob == 1 && enemyname == "goat") {
                return true;
            }

            if (Globals.nextChaseMob == 2 && enemyname == "bat") {
                return true;
            }

            if (Globals.nextChaseMob == 3 && enemyname == "evileye") {
                return true;
            }

            if(Globals.nextChaseMob == 5 && enemyname == "bananaguard") {
                Debug.Log("restrict chase enemy " + enemyname);
                return true;
            }
        }

        return false;
    }

    public GameObject CreateObstacleOfType(int type)
    {
        GameObject nextObstacle = null;
        int howClose = 0;

        // mimics portions of the above, but you're fed the type of obstacle to create
        // 0 - standard, 1 - large, 2 - charge, 3 - juggle
        if (type == 0) {
            nextObstacle = listStandard[0];
            listStandard.RemoveAt(0);
            listStandard.Add(nextObstacle);
            howClose = SetObstacleXPos();
            chaseCombo = 0;
        } else if (type == 1) {
            bigObstacleCounter = 3;
            nextObstacle = listBig[0];
            listBig.RemoveAt(0);
            listBig.Add(nextObstacle);
            chaseCombo = 0;
        } else if (type == 2) {

            // if this chase theme doesn't have charge enemies, create a jump one instead
            if (listCharge.Count == 0) {
                // When both charge and juggle lists are empty, a standard one is created instead.
                return CreateObstacleOfType(listJuggle.Count > 0 ? 3 : 0);
            }

            nextObstacle = listCharge[0];
            listCharge.RemoveAt(0);
            listCharge.Add(nextObstacle);
            howClose = SetObstacleXPos();
            chaseCombo += 1;
        } else if (type == 3) {

            // if this chase theme doesn't have juggle enemies, create a charge one instead
            if (listJuggle.Count == 0) {
                return CreateObstacleOfType(2);
            }

            juggleObstacleCounter = 8;
            nextObstacle = listJuggle[0];
            listJuggle.RemoveAt(0);
            listJuggle.Add(nextObstacle);
            howClose = SetObstacleXPos();
            chaseCombo = 0;
        }

        // If the enemy is the upcoming chase monster, create a random charge or juggle enemy instead
        if (Globals.gameMode == Globals.gameModes.CHASE) {
            if (PreventChaseEnemyDupes(nextObstacle.name)) {
                type = Random.Range(2,4);
                return CreateObstacleOfType(type);
            }
        }

        // If it's not always centered, place it in its lane
        if (!nextObstacle.GetComponent<Obstacle>().alwaysCenter) {
            nextObstacle.transform.position = Vector3.zero + Vector3.right * howClose * 1.1f;
        }

        return nextObstacle;
    }

    // Set the X-axis position of the obstacle. This should be independent of its y-position
    int SetObstacleXPos()
    {
        int xPos = lastXPos;
        while(xPos == lastXPos) {
            xPos = Random.Range(-1, 2);
        }
        lastXPos = xPos;
        return xPos;
    }

    // Collectibles appear every so often in the lane and represent the various potions,
    // presents, or power-ups that appear in levels for Quest Mode
    public void AddCollectablesToPool(GameObject cPool)
    {
        // Puts one item at every second index from the end backwards, so with 6 standard entries
        // items go in at 6, 4 and 2; the pool needs at least that many children.
        int total = Mathf.FloorToInt(listStandard.Count / 2);
        for (int i = 0; i < total; i++) {
            listStandard.Insert((total * 2) - (i * 2), cPool.transform.GetChild(i).gameObject);
        }
    }

    // Boostpads work exactly like collectibles, but give the player a temporary charge boost instead
    public void AddBoostpadsToPool(GameObject bPool)
    {
        int total = Mathf.FloorToInt(listStandard.Count / 2);
        for (int i = 0; i < total; i++) {
            listStandard.Insert((total * 2) - (i * 2), bPool.transform.GetChild(i).gameObject);
        }
    }

    void RemoveItemsFromPool(EventRouter.Event evt)
    {
        ShuffleLists();
    }

    /// <summary>
    /// Clears the big spacing and forces the next random pick to be a charge enemy.
    /// </summary>
    public void SetLargeObstacleBuffer()
    {
        bigObstacleCounter = 0;
        forceChargeEnemy = true;
    }
}
