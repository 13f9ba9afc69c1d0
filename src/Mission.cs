/*
 * Mission wraps a MissionInfo record: most properties read or write one of its fields directly,
 * and IsFireFirst forwards to the WeaponController singleton. play clones the level prefab. The
 * kill methods add to counters and, once a target is met, call MenuManager and MissionManager to
 * end the level. enemyReached counts escaping enemies against a two-second window.
 */
using UnityEngine;
using System.Collections;
using System;
using MissionControler;
using System.Collections.Generic;

public class Mission : MonoBehaviour
{
    // Constants
    private const int MAX_RANDOM_ENEMY_VARIATIONS_EASY = 1;
    private const int MAX_RANDOM_ENEMY_VARIATIONS_MEDIUM = 2;
    private const int MAX_RANDOM_ENEMY_VARIATIONS_HARD = 3;

    //if any Enemy is unable to reach its destination point last 10 enemies will be repositioned
    private const int MAX_LIMIT_FOR_REPOSITIONING = 10;
    //if any Enemy is unable to reach its destination point last 20 enemies will be repositioned
    private const int MAX_LIMIT_FOR_REPOSITIONING_FOR_TIMED_LEVELS = 20;


    // configurations
    public MissionControler.MissionInfo missionInfo;
    public Transform playerPositionTransform;
    private MissionManager manager;

    private PlayerPosition playerPosition;
    private MissionControler.GunType gunType;


    //remaining enemies to kill on map
    private int leftToActivate;
    private int leftToSpawnOnMap;
    private int leftToReposition;

    private GameObject[] enemyVisible;
    private GameObject[] enemyInvisible;
    private GameObject[] enemyDestinationPos;
    private Stack<GameObject> standAloneEnemiesStack;
    private Stack<GameObject> enemyInvisibleStack;
    private GameObject[] enemyInvisiblePos;
    private Transform levelPrefab;


    public int gangestar1Count;
    public int gangestarCount;
    
    public int enemyKilled;
    public int enemyKilledPoints;

    public GameObject currentLevelPrefab;

    public int numberOfEnemiesReachedDestination;

    private float timeDelayForEnemyEscape;

    private int LastEnemyId = -1;

    //===================================
    //Start
    //===================================

    public Mission(MissionInfo missionInfo, MissionManager manager)
    {
        this.missionInfo = missionInfo;
        this.manager = manager;

        // Integer Random.Range excludes the upper bound, so this picks 0, 1, 2 or 3.
        gangestar1Count = UnityEngine.Random.Range(0, 4);
        // The argument is only the starting capacity (10); the stack can still grow past it.
        standAloneEnemiesStack = new Stack<GameObject>(MAX_LIMIT_FOR_REPOSITIONING);
        int in1 = 0;

    }


    /// <summary>
    /// Keeps no state of its own; every get and set goes through the WeaponController singleton.
    /// </summary>
    public static bool IsFireFirst
    {
        get
        {
            return SingeltonBase<WeaponController>.Instance.IsFirstFire;
        }
        set
        {
            SingeltonBase<WeaponController>.Instance.IsFirstFire = value;
        }
    }

    public string Name
    {
        get { return missionInfo.name; }
        set { missionInfo.name = value; }
    }

    public int TotalTime
    {
        get { return missionInfo.totalTime; }
        set { missionInfo.totalTime = value; }
    }

    public int TotalEnemiesToKill
    {
        get { return missionInfo.totalEnemiesToKill; }
        set { missionInfo.totalEnemiesToKill = value; }
    }

    public int TotalEnemiesPointsToKill
    {
        get { return missionInfo.totalEnemiesPointsToKill; }
        set { missionInfo.totalEnemiesPointsToKill = value; }
    }

    public int MaxEnemiesActive
    {
        get { return missionInfo.maxEnemiesActive; }
        set { missionInfo.maxEnemiesActive = value; }
    }

    public MissionType MissionType
    {
        get { return missionInfo.missionType; }
        set { missionInfo.missionType = value; }
    }

    /// <summary>
    /// Named for skulls but stored in MissionInfo.gold.
    /// </summary>
    public int SkullsToUnlock
    {
        get { return missionInfo.gold; }
        set { missionInfo.gold = value; }
    }

    public int CashToEarn
    {
        get { return missionInfo.cashToEarn; }
        set { missionInfo.cashToEarn = value; }
    }

    public int EnergyToConsume
    {
        get { return missionInfo.energyToConsume; }
        set { missionInfo.energyToConsume = value; }
    }

    public int[] RecommendedWeapons
    {
        get { return missionInfo.recommendedItems; }
        set { missionInfo.recommendedItems = value; }
    }

    public MissionControler.MissionTime MissionTime
    {
        get { return missionInfo.time; }
        set { missionInfo.time = value; }
    }

    public MissionControler.PlayerPosition PlayerPosition
    {
        get { return missionInfo.position; }
        set { missionInfo.position = value; }
    }

    //this is used to set gun-type while pick up weapons
    public MissionControler.GunType GunType
    {
        get { return missionInfo.guntype; }
        set { missionInfo.guntype = value; }
    }

    public int TotalEnemiesOnMap
    {
        get { return missionInfo.totalEnemiesOnMap; }
        set { missionInfo.totalEnemiesOnMap = value; }
    }

    public bool IsNavigationActive
    {
        get { return missionInfo.isNavigationActive; }
        set { missionInfo.isNavigationActive = value; }
    }

    public bool IsObjectiveAciveDone
    {
        get { return missionInfo.isObjective; }
        set { missionInfo.isObjective = value; }
    }

    public bool IsSuccessUponTimeEnd
    {
        get { return missionInfo.successUponTimeEnd; }
        set { missionInfo.successUponTimeEnd = value; }
    }

    public MissionControler.EnemyFireRateLevel enemyFireRate
    {
        get { return missionInfo.fireRate; }
        set { missionInfo.fireRate = value; }
    }

    public MissionControler.EnemyStartingStance enemyStartingStance
    {
        get { return missionInfo.enemyStartingStance; }
        set { missionInfo.enemyStartingStance = value; }
    }

    public int TotalStandaloneEnemies
    {
        get { return missionInfo.totalStandaloneEnemies; }
        set { missionInfo.totalStandaloneEnemies = value; }
    }
    //==========================================================================================================
    //this is called to load a specific Missions Prefabs.. 
    public void play(string missionToLoad, GameObject levelPrefab)
    {
        // The clone is placed at the world origin with no rotation and kept so getLevelPrefab can
        // return it.
        currentLevelPrefab = (GameObject)Instantiate(levelPrefab, new Vector3(0, 0, 0), Quaternion.identity);
        MissionManager.LastBullet = false;
    }

    //This method is called when user kills an enemy
    public void LevelComplete()
    {


        // Any exception from the singleton calls is logged and swallowed; the kill already counted
        // stays counted.
        try
        {

            enemyKilled++;

            // Uses >=, so the end-of-level calls run on the kill that reaches TotalEnemiesToKill
            // and again on any later kill.
            if (enemyKilled >= TotalEnemiesToKill)
            {
                SingeltonBase<MenuManager>.Instance.deactivateBloodSprites();
                SingeltonBase<MenuManager>.Instance.disableControlsOnLevelEnd();
                MissionManager.LastBulletAnimation();
            }
        }
        catch (Exception e)
        {
            UnityEngine.Debug.Log("Exception caught" + e.ToString());
        }
    }

    // This function is called when enemy killed by Points and not Kill count...
    public void LevelCompleteByPoints(int killPoints)
    {
        try
        {
            // Points add up across calls, e.g. a target of 100 with kills worth 40, 40 and 30 ends
            // the level on the third kill (110).
            enemyKilledPoints += killPoints;

            if (enemyKilledPoints >= TotalEnemiesPointsToKill)
            {
                SingeltonBase<MenuManager>.Instance.deactivateBloodSprites();
                SingeltonBase<MenuManager>.Instance.disableControlsOnLevelEnd();
                MissionManager.LastBulletAnimation();
            }
        }
        catch (Exception e)
        {
            UnityEngine.Debug.Log("Exception caught" + e.ToString());
        }
    }

    //Enemy calls this method when its target object is destroyed Note: it will be called for only last enemy in a group 
    public void respawnRemainingEnemies(GameObject diedEnemy)
    {


        try
        {
            enemyKilled++;
            // The objective check reads isObjective through the static
            // MissionManager.currentMission, not this instance's missionInfo, and it wins over the
            // boss check when both hold.
            if (enemyKilled >= TotalEnemiesToKill && MissionManager.currentMission.missionInfo.isObjective)
            {
                SingeltonBase<MenuManager>.Instance.disableControlsOnLevelEnd();
                // Looks the manager up by the GameObject name "MissionManager" on each call.
                GameObject.Find("MissionManager").GetComponent<MissionManager>().waitBeforeCompleteMission();
            }
            else if (diedEnemy.GetComponent<EnemyController>().isBoss)
            {
                GameManager.isGameComplete = true;
                SingeltonBase<MenuManager>.Instance.disableControlsOnLevelEnd();
                GameObject.Find("MissionManager").GetComponent<MissionManager>().waitForBossLevelCompleteMission();
            }
        }
        catch (Exception e)
        {
            UnityEngine.Debug.Log("Exception caught" + e.ToString());
        }
    }

    private void increaseFieldOfViewLastEnemy()
    {

    }


    private int getRandomNumber(int maxValue)
    {
        // Integer Random.Range excludes its maximum, so maxValue 3 yields 1, 2 or 3; Floor has no
        // effect on an int.
        int random = (int)Mathf.Floor(UnityEngine.Random.Range(1, maxValue + 1));
        return random;
    }

    //this function is called when a single enemy has reached next target point
    public void enemyReached()
    {
        // The first arrival stores its time and counts once; the check below cannot also count it,
        // since Time.time is never two seconds past itself.
        if (numberOfEnemiesReachedDestination == 0)
        {
            timeDelayForEnemyEscape = Time.time;
            numberOfEnemiesReachedDestination++;
        }

        // Only arrivals at least 2 s after the first one count, e.g. first at t=10, then t=11
        // (ignored), t=12.5 (2) and t=13 (3, escape).
        if (Time.time >= timeDelayForEnemyEscape + 2.0f)
        {
            numberOfEnemiesReachedDestination++;
        }

        // Every arrival after the count reaches 3 enters this branch again.
        if (numberOfEnemiesReachedDestination >= 3)
        {
            Debug.Log("=======Enemies have escaped=======");
            // Only records the reason string; nothing here ends the mission.
            MissionManager.missionFailedReason = "Enemies managed to escape";
        }
    }


    //returns the current level prefab
    public GameObject getLevelPrefab()
    {
        // Null until play has run.
        return currentLevelPrefab;
    }

    public void destroyBuilding()
    {
    }
}
