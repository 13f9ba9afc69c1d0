/*
 * A singleton that keeps the current and previous game state and the current sound state, and
 * passes each state change on to MenuManager, AdsManager and SoundManager. ChangeState(GameState)
 * clears screens, records the new state, shows an ad and switches menus. When it moves between two
 * non-major screens, it restores the previous state, so popups do not change where a return leads.
 * Sound changes set currentSoundState before calling SoundManager.PlaySound, which takes no
 * argument. Currency, energy and item helpers write to UserPrefs or PlayerDataController, and
 * store results map product ids to gold or coin grants after logging a price.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class GameManager : SingeltonBase<GameManager>
{
    /* #region Fields*/
    public Package[] Packages;
    /// <summary>
    /// Static, so these are read without the singleton instance and are shared by every GameManager
    /// copy.
    /// </summary>
    public static bool isGameOver = false; 
    public static bool isGameComplete = false; 

    /// <summary>
    /// Holds whichever package InitializePackage built last, which is Packages[1] once
    /// selectionOfPackages finishes.
    /// </summary>
    public Package currentPackage;

    /// <summary>
    /// previousGameState is what screens go back to; ChangeState may put its old value back after a
    /// switch.
    /// </summary>
    private GameState previousGameState;
    private GameState currentGameState;
    private SoundState currentSoundState;

	public int RateUsCount;
    //#endregion

    /* #region Events and Listners*/
    public enum GameState
    {
        MAINMENU,
        PAUSED,
        GAMEPLAY,
        RATEUS,
        STORE,
        LEVELCOMPLETE,
        LEVELFAIL,
        LEVELSETTINGS,
        LEVELEXIT,
        THANKYOU,
        LOADING,
        MISSIONSSCREEN,
        WEAPONSCREEN,
        MISSIONDETAILSCREEN,
        REFILLENERGY,
        UNLOCKMISSION,
        OUTOFSKULLS,
        OUTOFCASH,
        BUYWEAPON,
        LASTBULLETANIMATION,
        LASTGERNADEANIMATION,
        UNLOCKALLMISSIONS,
        UNLOCKALLWEAPONS,
        LEVELUP,
        BANKSCREEN,
        INVENTORYSCREEN,
        LOCKEDMISSION,
        RESURRECT,
        BUYEQUIPMENT,
        SETTINGS,
        MISSIONSTART,
        BUYPACKAGE,
        BUYCASH,
        REWARDEDVIDEO,
        NOREWARD,
        ENVIRONEMNTS,
        UNLOCK_EPISODE,
        GAMECOMPLETE,
        QUERY_INVENTRY,
        UNLOCK_ALL_EPISODES,
        REVIVE,
        INTRO
    }

    public enum SoundState
    {
        BUTTONCLICKSOUND,
        LEVELFAILSOUND,
        LEVELSUCCESSSOUND,
        POPUPSOUND,
        MUTESOUND,
        UNMUTESOUND,
        MUTEMUSIC,
        UNMUTEMUSIC,
        IAPSUCCESSSOUND,
        ENEMYHITSOUND,
        FEMALEZOMBIEHITSOUND,
        ENEMYDEATHSOUND,
        FEMALEZOMBIEDEATHSOUND,
        PLAYERDEATHSOUND,
        CIVILIANSHOUTSOUND,
        EXPLOSIONSOUND,
        SNIPERFIRESOUND,
        RIFLEFIRESOUND,
        GUNRELOADSOUND,
        LEVELLOADINGCOMPLETE,
        MAINMENU,
        TIMEENDING,
        HELICOPTERSOUND,
        GAMEPLAYSOUND,
        MENUSSOUND,
        AMBULANCESOUND,
        REFILLENERGY,
        ALARM,
        LEVELUP,
        ENEMYSNIPERFIRE,
        ENEMYASSUALTFIRE1,
        ENEMYASSUALTFIRE2,
        NONE,
        HEARTBEAT,
        TYPEWRITERSHORT,
        TYPEWRITERLONG,
        SLOW_WALK,
        WALK,
        RUN,
        IDLE,
        OBJECTIVE_COMPLETE,
        ARROW_BLINK,
        GLASS_BREAKING_SOUND,
        LAST_ENEMY_DEATH_SOUND,
        BEEP_SOUND,
        PLAYER_HIT,
        COINS_PICK,
        SHOT_GUN_RELOAD_SOUND,
        DOOR_OPEN,
        HEADSHOT
    }
    
    public delegate void StateHandler(GameState state); 
    public event StateHandler OnStateChange; 
    /// <summary>
    /// Static, so it stays false across scene loads and later GameManager copies; only the first
    /// Start in the process loads prefs and logs the launch.
    /// </summary>
    static bool gameLaunch = true;
     
    void Start()
    {
		if(gameLaunch)
		{
			gameLaunch = false;
			// A failing load is swallowed so startup still reaches the main menu.
			try
			{
				UserPrefs.Load();
			}
			catch(Exception)
			{
			}

			// Inside the gameLaunch guard, so this analytics event is sent once per launch.
			SingeltonBase<GAManager>.Instance.LogDesignEvent("GameLaunch:Splash");
		}
		// The package offers read by the package and cash screens.
		selectionOfPackages();

        // Back from a level this runs on the menus scene's copy, which SingeltonBase destroys; the state
        // that counts is the kept instance's.
        SingeltonBase<GameManager>.Instance.ChangeState(GameState.MAINMENU);
    }

    /// <summary>
    /// Waits 0.01 seconds before loading, so it has to be run with StartCoroutine.
    /// </summary>
    IEnumerator loadUserPrefs()
	{
		yield return new WaitForSeconds(0.01f);
		UserPrefs.Load();
	}
	void Update () 
    {
    }


    public GameState GetCurrentGameState()
    {
        return currentGameState;
    }

    public GameState GetPreviousGameState()
    {
        return previousGameState;
    }
    public void SetPreviousGameState(GameState state)
    {
        previousGameState = state;
    }

    public SoundState GetSoundState()
    {
        return currentSoundState;
    }
    /// <summary>
    /// Records the state without closing screens, showing an ad or switching menus; SubtarctSkulls
    /// and SubtractEnergy use this and then instantiate their own screen.
    /// </summary>
    public void SetCurrentGameState(GameState state)
    {
        previousGameState = currentGameState;
        currentGameState = state;
    }

    // Private
    private void SetGameState(GameState state)
    {
        previousGameState = currentGameState;
        currentGameState = state;
    }

    /// <summary>
    /// The old previous and current states are captured before anything changes, because
    /// SetGameState overwrites both.
    /// </summary>
    public void ChangeState(GameState state)
    {
        GameState tempPreviousGameState = previousGameState;

        GameState tempCurGameState = currentGameState;

        // Screens are cleared before the new state is stored and before SwitchMenu opens the next
        // screen.
        SingeltonBase<MenuManager>.Instance.destroysAllScreensIfMajor(state);

        SetGameState(state);

        SingeltonBase<AdsManager>.Instance.DisplayAd();

        // Entering the missions screen sets sound NONE and plays it through the sound overload of
        // ChangeState.
        if(currentGameState == GameState.MISSIONSSCREEN)
        {
            ChangeState(SoundState.NONE);
        }

        SingeltonBase<MenuManager>.Instance.SwitchMenu(state);

        // Example: previous is MAINMENU and current is a non-major popup X; changing to non-major
        // popup Y first makes previous X, then this step puts MAINMENU back, so leaving Y still
        // returns to MAINMENU.
        if(!SingeltonBase<MenuManager>.Instance.isMajorScreen(tempCurGameState) && ( !SingeltonBase<MenuManager>.Instance.isMajorScreen(state) ) )
        {
            previousGameState = tempPreviousGameState;
        }
    }

    private void SetSoundState(SoundState state)
    {
        currentSoundState = state;
    }
    public void ChangeState(SoundState soundState)
    {
        SetSoundState(soundState);
        SingeltonBase<SoundManager>.Instance.PlaySound();
    }

    /// <summary>
    /// While ModeController.levelCompleteMenu is set, a LEVELCOMPLETE request is dropped whole,
    /// sound included. If gameState is MISSIONSSCREEN, the inner ChangeState replaces soundState
    /// with NONE, so the PlaySound below plays NONE.
    /// </summary>
    public void ChangeState(SoundState soundState, GameState gameState)
    {
        if(ModeController.levelCompleteMenu && gameState==GameState.LEVELCOMPLETE )
        {
            return;
        }
        SetSoundState(soundState);
        ChangeState(gameState);
        SingeltonBase<SoundManager>.Instance.PlaySound();
    }

    /// <summary>
    /// These only forward to StoreManager; nothing is granted here, and grants are made in
    /// PurchaseProductResult.
    /// </summary>
    public void PurchasePackage(string packageName)
    {
        SingeltonBase<StoreManager>.Instance.PurchasePackage(packageName);
    }

    public void PurchasePackage(int packageNo)
    {
        SingeltonBase<StoreManager>.Instance.PurchasePackage(packageNo);
    }

    public void Restore()
    {
        SingeltonBase<StoreManager>.Instance.RestoreCompletedTransactions();
    }

    // gameservices ...
    public void ShowLeaderBoard()
    {
    }

    public void GoogleSignIn()
    {
    }

    public void ShowAchievements()
    {
    }

    public void SubmitScore(long experiencePoints)
    {
    }

    public void SubmitAchievement()
    {
        // Each social flag set is its achievement done; Play Games signs in as LeaderBoardManager does.
        GooglePlayGames.PlayGamesPlatform.Activate();
        // The reports run in the authentication callback; on a failed sign-in none are sent.
        Social.localUser.Authenticate((bool success) =>
        {
            if (!success) return;
            // Progress 100 marks the achievement as complete; AchievementPosted only logs the
            // outcome.
            if (UserPrefs.isFbFan) Social.ReportProgress("YOUR_FB_FAN_ACHIEVEMENT_ID", 100.0, AchievementPosted);
            if (UserPrefs.isTwitterAnnouncer) Social.ReportProgress("YOUR_TWITTER_ANNOUNCER_ACHIEVEMENT_ID", 100.0, AchievementPosted);
            if (UserPrefs.isRatesUS) Social.ReportProgress("YOUR_RATE_US_ACHIEVEMENT_ID", 100.0, AchievementPosted);
        });
    }

    void AchievementPosted(bool success)
    {
        Debug.Log(success ? "Achievement Post Success" : "Unable to post achievement");
    }

   // Add coins
    public void AddCoins(int coins)
    {
        // Coins and gold are written through PlayerDataController and saved at once. The subtract
        // methods below change UserPrefs instead.
        SingeltonBase<PlayerDataController>.Instance.playerData.setPlayerCash(coins);
        SingeltonBase<PlayerDataController>.Instance.Save();
    }

    // Add gold
    public void AddGold(int gold)
    {
        SingeltonBase<PlayerDataController>.Instance.playerData.setPlayerGold(gold);
        SingeltonBase<PlayerDataController>.Instance.Save();
    }
    // Subract Cash
    public void SubtractCoins(int coins)
    {
        // No balance check here; SubtractCash is the checked variant.
        UserPrefs.totalCash -= coins;
        
        UserPrefs.Save();
    }

    // Add skulls
    public void AddSkulls(int skulls)
    {
        UserPrefs.totalSkulls += skulls;
		UserPrefs.Save();
    }

    // Subtract skulls
    public bool SubtarctSkulls(int skulls)
    {
        // An amount equal to the balance passes and leaves 0. When the amount is too high, the
        // balance is not touched, the state is recorded and the screen prefab is loaded from
        // Resources and instantiated.
        if (skulls > UserPrefs.totalSkulls)
        {
			SingeltonBase<GameManager>.Instance.SetCurrentGameState(GameManager.GameState.OUTOFSKULLS);
			UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("Menus_/OutOfSkullsScreen"));
            return false;
        }

        UserPrefs.totalSkulls -= skulls;
        UserPrefs.Save();
        return true;
    }

    public bool SubtractEnergy(int energy)
    {
        // Same check-and-screen pattern as skulls, using the refill-energy screen.
        if (energy > UserPrefs.userEnergy)
        {
			SingeltonBase<GameManager>.Instance.SetCurrentGameState(GameManager.GameState.REFILLENERGY);
			UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("Menus_/RefillEnergyScreen"));
            return false;
        }

        UserPrefs.userEnergy -= energy;

        //make it full after no of 120 mins
        UserPrefs.timeToRefill = (100f - UserPrefs.userEnergy) * 120f;

        UserPrefs.Save();
        return true;
    }

    public bool SubtractCash(int cash)
    {
        if (cash > UserPrefs.totalCash)
        {
			// If there is not enough cash, a click sound plays, the game goes back to the previous
			// state through the full ChangeState, and false is returned.
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND,SingeltonBase<GameManager>.Instance.GetPreviousGameState());
            return false;
        }

        UserPrefs.totalCash -= cash;
        UserPrefs.Save();
        return true;
    }
    
    public void AddWeapon(int weaponNo)
    {
        // The weapon is added at the next free slot only if it is not already unlocked, so the
        // list gets no duplicates; this method does not save.
        if (!StoreMenuStatus.IsWeaponUnlocked(weaponNo))
        {
            UserPrefs.unlockedWeapons[UserPrefs.unlockedWeaponsCount] = weaponNo;
            UserPrefs.unlockedWeaponsCount++;
        }
    }

    public void SetArmor(int armorNo)
    {
        // This and the three Add methods below change UserPrefs without saving; a later
        // UserPrefs.Save call makes them persist.
        UserPrefs.currentShieldType = armorNo;
    }

    public void AddGrenades(int grenades)
    {
        UserPrefs.totalGernades += grenades;
    }

    public void AddHealthKits(int healthKits)
    {
        UserPrefs.totalHealthKits += healthKits;
    }

    public void AddFreezers(int freezers)
    {
        UserPrefs.timeFreezers += freezers;
    }

    public void PurchaseProductResult(string package, bool result, string purchaseData, string signature)
    {
        // Logging runs before any grant, and for both results. A failed purchase goes no further,
        // so MenuManager is only told about successes.
        LogGAEvent(package, result, purchaseData, signature);
        if(result)
        {
            SetSoundState(SoundState.IAPSUCCESSSOUND);
            SingeltonBase<SoundManager>.Instance.PlaySound();

            // These flags are set for any successful product, including ids that match no grant
            // branch below.
            UserPrefs.isCoinsPurchsed = true;
            UserPrefs.isIgnoreAds = true;
            UserPrefs.Save();

            // Each product id grants the amount in its name; the same amounts appear in
            // GetPackageAmount for package numbers 1 to 12.
            if(package == "com.brilaro.zombies.rivalry.100gold")
            {
                AddGold(100);
            }
            else if(package == "com.brilaro.zombies.rivalry.250gold")
            {
                AddGold(250);
            }
            else if(package == "com.brilaro.zombies.rivalry.650gold")
            {
                AddGold(650);
            }
            else if(package == "com.brilaro.zombies.rivalry.3000gold")
            {
                AddGold(3000);
            }
            else if(package == "com.brilaro.zombies.rivalry.9000gold")
            {
                AddGold(9000);
            }
            else if(package == "com.brilaro.zombies.rivalry.20000gold")
            {
                AddGold(20000);
            }
            else if(package == "com.brilaro.zombies.rivalry.100000coins")
            {
                AddCoins(100000);
            }
            else if(package == "com.brilaro.zombies.rivalry.250000coins")
            {
                AddCoins(250000);
            }
            else if(package == "com.brilaro.zombies.rivalry.650000coins")
            {
                AddCoins(650000);
            }
            else if(package == "com.brilaro.zombies.rivalry.2700000coins")
            {
                AddCoins(2700000);
            }
            else if(package == "com.brilaro.zombies.rivalry.8100000coins")
            {
                AddCoins(8100000);
            }
            else if(package == "com.brilaro.zombies.rivalry.18000000coins")
            {
                AddCoins(18000000);
            }

            Debug.Log("menu purchase prodcut result " + result);
            // MenuManager is notified after the grant and save, so screens it refreshes can see
            // the new balance.
            SingeltonBase<MenuManager>.Instance.PurchaseProductResult(package, result);



        }
    }

    private void LogGAEvent(string package, bool result, string purchaseData, string signature)
    {
        // Exceptions are swallowed so an analytics error cannot stop the grant that follows in
        // PurchaseProductResult.
        try
        {
            if (result)
            {
                // The integer price from GetPackagePrice is sent with the currency code USD; an
                // unknown id sends 0.
                SingeltonBase<GAManager>.Instance.LogBusinessEvent(GetPackagePrice(package), "USD", package, purchaseData, signature);
            }
            else
            {
            }
        }
        catch(Exception)
        {
        }
    }

    private void LogTapStreamEvent(string package, bool result)
    {
    }

    /// <summary>
    /// Unknown ids return 0. Gold and coin tiers share prices in pairs, e.g. the 100 gold and
    /// 100000 coin products are both 99.
    /// </summary>
    public int GetPackagePrice(string package)
    {
        int price = 0;

        if(package == "com.brilaro.zombies.rivalry.100gold")
        {
            price = 99;
        }
        else if(package == "com.brilaro.zombies.rivalry.250gold")
        {
            price = 199;
        }
        else if(package == "com.brilaro.zombies.rivalry.650gold")
        {
            price = 499;
        }
        else if(package == "com.brilaro.zombies.rivalry.3000gold")
        {
            price = 1999;
        }
        else if(package == "com.brilaro.zombies.rivalry.9000gold")
        {
            price = 4599;
        }
        else if(package == "com.brilaro.zombies.rivalry.20000gold")
        {
            price = 8499;
        }
        else if(package == "com.brilaro.zombies.rivalry.100000coins")
        {
            price = 99;
        }
        else if(package == "com.brilaro.zombies.rivalry.250000coins")
        {
            price = 199;
        }
        else if(package == "com.brilaro.zombies.rivalry.650000coins")
        {
            price = 499;
        }
        else if(package == "com.brilaro.zombies.rivalry.2700000coins")
        {
            price = 1999;
        }
        else if(package == "com.brilaro.zombies.rivalry.8100000coins")
        {
            price = 4599;
        }
        else if(package == "com.brilaro.zombies.rivalry.18000000coins")
        {
            price = 8499;
        }
        else if(package == "com.mos.vgp8.cashgoldbundle")
        {
            price = 999;
        }
        else if(package == "com.mos.vgp1.weaponbundle1")
        {
            price = 499;
        }
        else if(package == "com.mos.vgp2.weaponbundle2")
        {
            price = 699;
        }
        else if(package == "com.mos.vgp3.weaponbundle3")
        {
            price = 199;
        }
        else if(package == "com.mos.vgp4.weaponbundle4")
        {
            price = 199;
        }
        else if(package == "com.mos.vgp5.weaponbundle5")
        {
            price = 99;
        }
        
        return price;
    }

    /// <summary>
    /// Numbers 1 to 6 price the gold tiers and 7 to 12 the coin tiers, in the same order as the
    /// string overload; any other number gives 0.
    /// </summary>
    public int GetPackagePrice(int packageNo)
    {
        int price = 0;

        if(packageNo == 1)
        {
            price = 99;
        }
        else if(packageNo == 2)
        {
            price = 199;
        }
        else if(packageNo == 3)
        {
            price = 499;
        }
        else if(packageNo == 4)
        {
            price = 1999;
        }
        else if(packageNo == 5)
        {
            price = 4599;
        }
        else if(packageNo == 6)
        {
            price = 8499;
        }
        else if(packageNo == 7)
        {
            price = 99;
        }
        else if(packageNo == 8)
        {
            price = 199;
        }
        else if(packageNo == 9)
        {
            price = 499;
        }
        else if(packageNo == 10)
        {
            price = 1999;
        }
        else if(packageNo == 11)
        {
            price = 4599;
        }
        else if(packageNo == 12)
        {
            price = 8499;
        }
        
        return price;
    }

    /// <summary>
    /// Pairs with GetPackagePrice(int) by number: 9 gives 650000 at price 499, and 4 gives 3000 at
    /// price 1999. Out-of-range numbers give 0.
    /// </summary>
    public int GetPackageAmount(int packageNo)
    {
        int amount = 0;

        if(packageNo == 1)
        {
            amount = 100;
        }
        else if(packageNo == 2)
        {
            amount = 250;
        }
        else if(packageNo == 3)
        {
            amount = 650;
        }
        else if(packageNo == 4)
        {
            amount = 3000;
        }
        else if(packageNo == 5)
        {
            amount = 9000;
        }
        else if(packageNo == 6)
        {
            amount = 20000;
        }
        else if(packageNo == 7)
        {
            amount = 100000;
        }
        else if(packageNo == 8)
        {
            amount = 250000;
        }
        else if(packageNo == 9)
        {
            amount = 650000;
        }
        else if(packageNo == 10)
        {
            amount = 2700000;
        }
        else if(packageNo == 11)
        {
            amount = 8100000;
        }
        else if(packageNo == 12)
        {
            amount = 18000000;
        }
        
        return amount;
    }

    #region Timer Functions

    public void AddTime(float time)
    {
        // Needs an object tagged Thumb in the scene; FindGameObjectWithTag returns null when none
        // exists, and the SendMessage call would then throw.
        GameObject timeThumb = GameObject.FindGameObjectWithTag("Thumb");
        timeThumb.SendMessage("AddTime", time);
    }

    public void ShowTime(int price)
    {
        // The value is sent by name to a ScaledTimerText method on the object tagged TimerText,
        // which must exist in the scene.
        GameObject timeTrigger = GameObject.FindGameObjectWithTag("TimerText");
        timeTrigger.SendMessage("ScaledTimerText", price);
    }

    #endregion
    
    private int getRandomNumber(int minValue, int maxValue)
    {
        int randomNo;
        
        // maxValue is included, as the package lists pass their last index.
        randomNo = (int) Mathf.Floor(UnityEngine.Random.Range(minValue, maxValue + 1));
        
        return randomNo;
    }

    /// <summary>
    /// The index is 1-based, so Packages needs at least index slots; an itemsList entry of the
    /// wrong type becomes null through the as casts.
    /// </summary>
    public void InitializePackage(int index, int weaponNo, int medicalKitNo, int shieldNo, PackageNames.package packageName, int percentOff)
    {
        // weaponNo, medicalKitNo and shieldNo are used as indices into WeaponController.itemsList.
        Packages[index - 1] = new Package( WeaponController.itemsList[weaponNo] as Weapon, WeaponController.itemsList[medicalKitNo] as HealthKit, WeaponController.itemsList[shieldNo] as Shield, percentOff, packageName);

        currentPackage = Packages[index - 1];
    }

    /// <summary>
    /// Each call replaces Packages with a fresh two-slot array, so earlier offers are discarded.
    /// Package 1 draws from weapons 3 to 4, kits 1 to 2 and shields 1 to 2. Package 2 draws from
    /// weapons 3 to 5, kits 2 to 3 and shields 2 to 3. Both are 20 percent off.
    /// </summary>
    public void selectionOfPackages()
    {
        Packages = new Package[ 2 ];

        ArrayList packageOfWeapon = new ArrayList();
        ArrayList packageOfMedicalKit = new ArrayList();
        ArrayList packageOfShield = new ArrayList();
        
        // ArrayList boxes the returned values, and the (int) unboxing below needs them to be ints.
        packageOfWeapon.Add(WeaponController.getWeapon(3));
        packageOfWeapon.Add(WeaponController.getWeapon(4));
        // Count - 1 gives the last index, e.g. getRandomNumber(0, 1) for two entries.
        int randomNumberWeaponPackage = getRandomNumber(0, packageOfWeapon.Count - 1 );

        packageOfMedicalKit.Add(WeaponController.getMedKit(1));
        packageOfMedicalKit.Add(WeaponController.getMedKit(2));
        int randomNumberMedKitPackage = getRandomNumber(0, packageOfMedicalKit.Count - 1 );

        packageOfShield.Add(WeaponController.getShield(1));
        packageOfShield.Add(WeaponController.getShield(2));
        int randomNumberShieldPackage = getRandomNumber(0, packageOfShield.Count - 1 );

        InitializePackage(1, (int)packageOfWeapon[randomNumberWeaponPackage], (int)packageOfMedicalKit[randomNumberMedKitPackage], (int)packageOfShield[randomNumberShieldPackage], PackageNames.package.PACKAGE1, 20);

        // The same lists are cleared and reused for the second package's candidates.
        packageOfWeapon.Clear();
        packageOfMedicalKit.Clear();
        packageOfShield.Clear();
        packageOfWeapon.Add(WeaponController.getWeapon(3));
        packageOfWeapon.Add(WeaponController.getWeapon(4));
        packageOfWeapon.Add(WeaponController.getWeapon(5));
        randomNumberWeaponPackage = getRandomNumber(0, packageOfWeapon.Count - 1 );
        
        packageOfMedicalKit.Add(WeaponController.getMedKit(2));
        packageOfMedicalKit.Add(WeaponController.getMedKit(3));
        randomNumberMedKitPackage = getRandomNumber(0, packageOfMedicalKit.Count - 1 );

        packageOfShield.Add(WeaponController.getShield(2));
        packageOfShield.Add(WeaponController.getShield(3));
        randomNumberShieldPackage = getRandomNumber(0, packageOfShield.Count - 1 );

        InitializePackage(2, (int)packageOfWeapon[randomNumberWeaponPackage], (int)packageOfMedicalKit[randomNumberMedKitPackage], (int)packageOfShield[randomNumberShieldPackage], PackageNames.package.PACKAGE2, 20);

    }

    /// <summary>
    /// A simpler state switch that skips screen teardown and previous-state restoring, and calls
    /// MenuManager.StartMenu before switching menus.
    /// </summary>
    public void ChangeState_(GameState state)
    {
        SetGameState(state);

        SingeltonBase<AdsManager>.Instance.DisplayAd();

        SingeltonBase<MenuManager>.Instance.StartMenu();

        switch(currentGameState)
        {
            case GameManager.GameState.MAINMENU:
                break;
            case GameManager.GameState.PAUSED:
                break;
            case GameManager.GameState.LEVELCOMPLETE:
                break;
            case GameManager.GameState.GAMEPLAY:
                break;
            case GameManager.GameState.MISSIONSSCREEN:
                ChangeState(SoundState.NONE);
                break;
            case GameManager.GameState.LOADING:
			
				// MenuManager's LoadScene coroutine runs on this GameManager, with 0.5 passed as
				// its argument.
				StartCoroutine(SingeltonBase<MenuManager>.Instance.LoadScene(0.5f));
			
				// Missions 0 to 2 mark the tutorial as not completed and 3 or more mark it
				// completed; e.g. currentMissionNo 2 sets false.
				if(UserPrefs.currentMissionNo < 3)
				{
					UserPrefs.isTutorialCompleted = false;
				}
				else
				{
					UserPrefs.isTutorialCompleted = true;
				}

                break;
            case GameManager.GameState.LEVELFAIL:
                break;
        }
		
		SingeltonBase<MenuManager>.Instance.SwitchMenu(state);
        
    }

    /// <summary>
    /// Returns true when rewarded ads are off or the last ad was at least 5 minutes ago. For
    /// example, 3 minutes since the last ad gives false, and exactly 5 gives true.
    /// </summary>
    public static bool ShowVideoAdToUser()
    {
        if(UnityAdsHelper.isRewardedAd)
        {
            try
            {
                DateTime curDate = DateTime.Now;
                DateTime adLastDate;
                // adLastTime is read as a DateTime.ToBinary value; if the conversion throws, the
                // catch below allows the video.
                long temp = Convert.ToInt64(UserPrefs.adLastTime);
                
                adLastDate = DateTime.FromBinary(temp);
                
                TimeSpan ts = curDate.Subtract(adLastDate);
                
                if (ts.TotalMinutes >= 5)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                return true;
            }
        }
        else
        {
            return true;
        }
       
    }
}
