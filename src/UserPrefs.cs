/*
 * Keeps game-wide settings and progress in static fields shared across scenes, initialised once
 * when the type is first used. Save and Load persist a subset through CryptoPlayerPrefs under
 * fixed string keys; all other fields last only for the session. Load should run before the
 * persisted fields are read: when dataSaved reads false, it flags the tutorial to show and saves
 * the current defaults instead of reading.
 */
using UnityEngine;
using System;

public class UserPrefs : MonoBehaviour {

	public static bool isGameStart = true;
	public static int welcomeBackRewardLevel = 0; 
	public static int totalPriceOfAllWeapons = 17650;
	public static bool dataSaved = false;
	public static bool isRestoreTransaction = false;
	
	public static bool transitionFromBuyGun = false;
	public static string lastPlayDateTime = "0";
	public static string adLastTime = "0";
	public static bool isAmazonBuild = false;
	public static bool isIgnoreAds = false;
	public static bool isBackKeyPressed = false;
	
	public static bool isBinocolarZoomEnabled = false;
	
	/// <summary>
	/// Both zoom defaults feed the binocular code, where BinocoluarZoomController subtracts
	/// slider-driven amounts from BinocolarDefaultZoomValue.
	/// </summary>
	public static float PlayerDefaultZoomValue = 40.0f;
	public static float BinocolarDefaultZoomValue = 15.0f;
	
	public static bool isPlayerMovementDisabled = false;
	
	/// <summary>
	/// Static initialisers run in textual order, so this copies the 15 set above; later changes to
	/// the default are not followed.
	/// </summary>
	public static float BinocolarZoomValue = BinocolarDefaultZoomValue;
	
	public static int EquipedBinocolar = 0;
	public static int EquipedRadar = 0;
	public static bool isCrouched = false;
	public static float CrouchedFactor = 0f;
	public static bool isAutoFire = false;
	public static float TriggerStatusValue = 0f;
	
	public static float aimSensitivity = 3.0f;

	//Energy 
	public static float health = 100.0f;
	public static int MAX_HEALTH_VALUE = 100;

	public static int totalHealthKits = 0;

	public static float totalShieldValue = 100.0f;
	public static int currentShieldType = 0;

	
	public static int totalEnvironments = 4;
	public static int currentEnvironmentNo = 0;
	public static int[] UnlockEnvLevelsCount = new int[] { 0, 6, 12, 18  };
	public static int totalLevelsPlayed = 0;
	public static bool isUnlockAll = false;
	
	public static string[] environments = new string[]{"Dust Day", "Fort", "Dust Night", "Green Land" };

	public static int totalLevels = 40;
	public static int currentMissionNo = 1;
	/// <summary>
	/// One entry per environment, matching totalEnvironments of 4.
	/// </summary>
	public static int[] lastMissionSelected = {1,1,1,1};
	public static int previousMission = 1;
	public static int[] totalMissions = { 20, 20, 20, 20 };
	/// <summary>
	/// Both grids are sized 4 by 20 from totalEnvironments and the first environment's mission
	/// count at type initialisation; later edits to those fields do not resize them.
	/// </summary>
	public static int[,] unlockedLevels = new int[totalEnvironments, totalMissions[0]];
	public static int[,]  playedLevels = new int[totalEnvironments, totalMissions[0]];
	public static int lastPlayedLevel = 1;
	/// <summary>
	/// Per-environment counters, four entries each.
	/// </summary>
	public static int[] playedLevelsCount = new int[totalEnvironments];
	public static int[] unlockedLevelsCount = new int[totalEnvironments];
	public static int levelNo = 1;
	public static bool isMissionCompleted = false;
	public static bool animateMissionScreen = false;
	public static string levelTitle = "Novice";
	/// <summary>
	/// Sized 20, matching one environment's mission count.
	/// </summary>
	public static int[] starsOnMissions = new int[20];
	public static int totalCash = 15000;

	
	public static int totalXp = 0;
	public static int totalSkulls = 0;
	public static float userEnergy = 1000000.0f;
	public static int zombiesHeadShot = 0;
	
	//Weapons 
	public static int[] selectedWeapons = { 1 };
	public static int[] unlockedWeapons = new int[9];
	public static int unlockedWeaponsCount = 0;
	public static int currentWeaponId = 0;
	
	// tutorial
	public static int TutorialFlowState = 1;
	public static bool isTutorialShow = false;
	public static bool isFirstTutorialCompleted = false;
	
	// Sounds
	public static bool isSoundEnabled = true;
	public static bool isMusicEnabled = true;
	public static bool isNotificationEnabled = true;
	
	/// <summary>
	/// Holds DateTime.ToBinary as text, readable back with long.Parse and DateTime.FromBinary;
	/// lastPlayDateTime uses the same form.
	/// </summary>
	public static string lastPausedTime = System.DateTime.Now.ToBinary().ToString();
	public static int totalGernades = 3;

	/// <summary>
	/// Evaluated once after userEnergy: (100 - 1000000) * 120 = -119988000; it is not recomputed
	/// when userEnergy changes.
	/// </summary>
	public static float timeToRefill = ((100-userEnergy)*120);
	public static int loadingRandomNo = 0;
	
	public static int timeFreezers = 2;
	public static bool isRatesUS = false;
	public static bool isFbFan = false;
	public static bool isTwitterAnnouncer = false;
	

	public static bool isCoinsPurchsed = false;

	//Game Play Analytics
	public static int totalEnemiesKilled = 0;
	public static int totalEnemiesKilledWithSniper = 0;
	public static int totalEnemiesKilledWithAssult = 0;
	public static int energyRefillCount = 0;
	public static int enemiesHeadShotCount = 0;
	public static int totalGernadeUsed = 0;
	public static bool isTutorialCompleted = false;
	public static int shieldFactor = 0;
	public static float shield;
	public static int coinsCollected = 0;
	public static int masterSlayer =0;
	public static bool isGoogleSignedIn = false;
	public static Vector3 hitRaycastPoint;
    

	// Save method for save values in PlayerPrefs
	public static void Save()
	{
		// Writes health, settings, time stamps and mission position; lastPlayDateTime is refreshed
		// to now first, and dataSaved is set so the next Load restores instead of seeding.
		CryptoPlayerPrefs.SetFloat("health", health);

		CryptoPlayerPrefs.SetString("adLastTime", UserPrefs.adLastTime);
		UserPrefs.lastPlayDateTime = System.DateTime.Now.ToBinary().ToString();
		CryptoPlayerPrefs.SetString("lastPlayDateTime", UserPrefs.lastPlayDateTime);
		CryptoPlayerPrefs.SetBool("dataSaved", true);
		CryptoPlayerPrefs.SetBool("isIgnoreAds", UserPrefs.isIgnoreAds);
		CryptoPlayerPrefs.SetBool("isRatesUS", UserPrefs.isRatesUS);
		CryptoPlayerPrefs.SetBool("isSoundEnabled", isSoundEnabled);
		CryptoPlayerPrefs.SetBool("isMusicEnabled", isMusicEnabled);
		CryptoPlayerPrefs.SetInt("welcomeBackRewardLevel", welcomeBackRewardLevel);
		CryptoPlayerPrefs.SetFloat("aimSensitivity", aimSensitivity);
		CryptoPlayerPrefs.SetInt("totalEnemiesKilled", totalEnemiesKilled);
		
		CryptoPlayerPrefs.SetInt("lastPlayedLevel", lastPlayedLevel);
		CryptoPlayerPrefs.SetInt("currentMissionNo", currentMissionNo);
		CryptoPlayerPrefs.SetInt("levelNo", levelNo);
		CryptoPlayerPrefs.Save();
		
	}
	
	// load methdo to load values from playerPrefs
	public static void Load()
	{
		
		dataSaved = CryptoPlayerPrefs.GetBool("dataSaved");
		if(!dataSaved)
		{
			isTutorialShow = true;
			// Seeds the store with the current values, such as health 100 and aimSensitivity 3, so
			// the next launch restores them.
			Save();
		}
		else
		{
			isFbFan = CryptoPlayerPrefs.GetBool("isFbFan");
			isRatesUS = CryptoPlayerPrefs.GetBool("isRatesUS");
			
            
			isIgnoreAds = CryptoPlayerPrefs.GetBool("isIgnoreAds");
			isSoundEnabled = CryptoPlayerPrefs.GetBool("isSoundEnabled");
			isMusicEnabled = CryptoPlayerPrefs.GetBool("isMusicEnabled");
			health = CryptoPlayerPrefs.GetFloat("health");
			// The current values are passed as fallbacks, so an absent key keeps the static value;
			// adLastTime stays "0", for instance.
			UserPrefs.adLastTime = CryptoPlayerPrefs.GetString("adLastTime", adLastTime);
			UserPrefs.lastPlayDateTime = CryptoPlayerPrefs.GetString("lastPlayDateTime", lastPlayDateTime);
			aimSensitivity = CryptoPlayerPrefs.GetFloat("aimSensitivity");
			levelNo = CryptoPlayerPrefs.GetInt("levelNo");
			welcomeBackRewardLevel = CryptoPlayerPrefs.GetInt("welcomeBackRewardLevel");
			totalEnemiesKilled = CryptoPlayerPrefs.GetInt("totalEnemiesKilled");
			lastPlayedLevel = CryptoPlayerPrefs.GetInt("lastPlayedLevel");
			// The restored currentMissionNo drives mission checks such as the radar shown from
			// mission 2 on.
			currentMissionNo = CryptoPlayerPrefs.GetInt("currentMissionNo");
		}
	}


}
