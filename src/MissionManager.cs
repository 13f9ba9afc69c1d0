/*
 * Holds the static table of 24 mission definitions and drives loading, progress tracking and
 * completion of the selected mission. Awake keeps the manager across scene loads and fills the
 * table. initializeCurrentMission then wraps the entry for UserPrefs.currentMissionNo in a Mission
 * object, and LoadMission starts it, places the player at tagged spawn objects and resets per-run
 * stats. Static methods let gameplay code report shots, hits, kills, head shots and hits taken,
 * and forward queries to currentMission, so currentMission must be created before any of them run.
 * Completion goes through a slowed time scale and a delayed CompleteMission call that shows the
 * end menu once.
 */
using UnityEngine;

public class MissionManager : MonoBehaviour
{

    public static bool isMiniMissionComplete = true;
    /// <summary>
    /// Text for the failure screen; set by attackHitReceived or setMissionFailedReason and cleared
    /// to empty by ResetCurrentMissionStats.
    /// </summary>
    public static string missionFailedReason = string.Empty;

    public MissionControler.PlayerPosition playerPosition;
    //Tutorial Level environment
    public GameObject Tutorial1;
    /// <summary>
    /// getEnvironment returns Tutorial1 for mission 1 and DUST_Day for every other mission.
    /// </summary>
    public GameObject Tutorial2;

    //Outdoor World environment 
    public GameObject OW_Green;
    public GameObject OW_Desert1;
    public GameObject OW_Desert2;

    //Dust environment 
    public GameObject DUST_Day;
    public GameObject DUST_Night;

    //Level 
    public GameObject level1;
    /// <summary>
    /// Level objects looked up by name through getLevel, which matches "level1" to level1 and so on
    /// up to level20.
    /// </summary>
    public GameObject level2;
    public GameObject level3;
    public GameObject level4;
    public GameObject level5;
    public GameObject level6;
    public GameObject level7;
    public GameObject level8;
    public GameObject level9;
    public GameObject level10;
    public GameObject level11;
    public GameObject level12;
    public GameObject level13;
    public GameObject level14;
    public GameObject level15;
    public GameObject level16;
    public GameObject level17;
    public GameObject level18;
    public GameObject level19;
    public GameObject level20;
    /// <summary>
    /// The mission being played; null until initializeCurrentMission runs, and every static
    /// accessor below dereferences it.
    /// </summary>
    public static Mission currentMission;
    static int localZombiesCount;
    /// <summary>
    /// Static, so it outlives any one instance and is shared; it is indexed by the 1-based mission
    /// number minus one.
    /// </summary>
    public static MissionControler.MissionInfo[] mission;
  
    void Awake()
    {
        // Passing the component keeps its GameObject alive across scene loads, so the mission
        // table and the static state stay with one manager; the table is built right after.
        DontDestroyOnLoad(this);
        InitializeMissions();
    }

    /// <summary>
    /// Rebuilds the whole table on each call, replacing any earlier array. Every entry uses the
    /// same argument order and the same level string; entries differ in the numeric arguments,
    /// mission type, fire rate, the reward item, a two-digit string, the description, the
    /// difficulty and the enemy lists.
    /// </summary>
    public void InitializeMissions()
    {
        // Size 24 fixes the valid mission numbers at 1 to 24; initializeCurrentMission indexes
        // with currentMissionNo - 1, so any number outside that range throws
        // IndexOutOfRangeException.
        mission = new MissionControler.MissionInfo[24];
        
        
        
        
        // enemyType and enemyCount are built with matching lengths for each mission, and counts
        // are kept as strings; for example, mission[5] has two entries with counts "1" and "2".
        EnemyEnums.Name[] enemyType = { EnemyEnums.Name.GREEN_ZOMBIE_5 };
        string[] enemyCount = { "1" };
        // Computed once from the mission number that is current when this runs, so all 24 entries
        // get the same string; with currentMissionNo 3, every entry receives "level3".
        string level = "level" + UserPrefs.currentMissionNo.ToString();
        // The reward is the enum's hash code plus one, wrapped in a one-element int array; every
        // later entry builds it the same way.
        mission[0] = new MissionControler.MissionInfo(level, 300, MissionControler.MissionType.SURVIVAL,
            MissionControler.EnemyFireRateLevel.SLOW, true, MissionControler.MissionTime.DAY, false,
            15, 3000, 1, new[] { MissionControler.ITEM_ID.ScorpionVz61.GetHashCode() + 1 }, 10, "13", true,
            "Mission 01 : Clear the area.", MissionControler.MISSION_DIFFICULTY.EASY, enemyType, enemyCount);
        // New arrays are created for each entry, so no two entries are handed the same array
        // instance.
        enemyType = new[] { EnemyEnums.Name.GREEN_ZOMBIE_5 };
        enemyCount = new[] { "1" };
        mission[1] = new MissionControler.MissionInfo(level, 300, MissionControler.MissionType.SURVIVAL,
            MissionControler.EnemyFireRateLevel.SLOW, true, MissionControler.MissionTime.DAY, false,
            15, 3000, 1, new[] { MissionControler.ITEM_ID.ScorpionVz61.GetHashCode() + 1 }, 10, "02", true,
            "Mission 02 : Kill all zombies.", MissionControler.MISSION_DIFFICULTY.MEDIUM, enemyType, enemyCount);
        enemyType = new[] { EnemyEnums.Name.GREEN_ZOMBIE_5 };
        enemyCount = new[] { "1" };
        mission[2] = new MissionControler.MissionInfo(level, 600, MissionControler.MissionType.SURVIVAL,
            MissionControler.EnemyFireRateLevel.SLOW, true, MissionControler.MissionTime.DAY, false,
            15, 3000, 1, new[] { MissionControler.ITEM_ID.ScorpionVz61.GetHashCode() + 1 }, 10, "11", true,
            "Mission 03 : Clear the area. Kill all zombies.", MissionControler.MISSION_DIFFICULTY.MEDIUM, enemyType, enemyCount);
        enemyType = new[] { EnemyEnums.Name.GREEN_ZOMBIE_5, EnemyEnums.Name.GREEN_ZOMBIE_5 };
        enemyCount = new[] { "1", "1" };
        mission[3] = new MissionControler.MissionInfo(level, 600, MissionControler.MissionType.SURVIVAL,
            MissionControler.EnemyFireRateLevel.SLOW, true, MissionControler.MissionTime.DAY, false,
            15, 3000, 1, new[] { MissionControler.ITEM_ID.SMGV6.GetHashCode() + 1 }, 10, "03", true,
            "Mission 04 : Clear the area for the survivors.", MissionControler.MISSION_DIFFICULTY.MEDIUM, enemyType, enemyCount);


      

        enemyType = new[] { EnemyEnums.Name.GREEN_ZOMBIE_5 };
        enemyCount = new[] { "2" };
        // MissionType.BOSS with difficulty BOSS appears at indexes 4, 7, 12, 17, 19 and 23
        // (missions 5, 8, 13, 18, 20 and 24); all other entries are SURVIVAL.
        mission[4] = new MissionControler.MissionInfo(level, 300, MissionControler.MissionType.BOSS,
            MissionControler.EnemyFireRateLevel.SLOW, true, MissionControler.MissionTime.DAY, false,
            30, 5000, 1, new[] { MissionControler.ITEM_ID.SMGV6.GetHashCode() + 1 }, 10, "12", true,
            "Mission 05 : Survive! Or appease the Monster Zombie", MissionControler.MISSION_DIFFICULTY.BOSS, enemyType, enemyCount);

        enemyType = new[] { EnemyEnums.Name.GREEN_ZOMBIE_5 , EnemyEnums.Name.GREEN_ZOMBIE_5};
        enemyCount = new[] { "1", "2" };
        mission[5] = new MissionControler.MissionInfo(level, 300, MissionControler.MissionType.SURVIVAL,
            MissionControler.EnemyFireRateLevel.MEDIUM, true, MissionControler.MissionTime.DAY, false,
            20, 3500, 1, new[] { MissionControler.ITEM_ID.SMGV6.GetHashCode() + 1 }, 10, "13", true,
            "Mission 06 : Hunt all zombies.", MissionControler.MISSION_DIFFICULTY.MEDIUM, enemyType, enemyCount);
        enemyType = new[] { EnemyEnums.Name.GREEN_ZOMBIE_5, EnemyEnums.Name.GREEN_ZOMBIE_5 };
        enemyCount = new[] { "2", "2" };
        mission[6] = new MissionControler.MissionInfo(level, 300, MissionControler.MissionType.SURVIVAL,
            MissionControler.EnemyFireRateLevel.MEDIUM, true, MissionControler.MissionTime.DAY, false,
            20, 3500, 1, new[] { MissionControler.ITEM_ID.Ak74.GetHashCode() + 1 }, 10, "07", true,
            "Mission 07 : Everyone is depending on you. Kill all zombies.", MissionControler.MISSION_DIFFICULTY.MEDIUM, enemyType, enemyCount);
        enemyType = new[] { EnemyEnums.Name.GREEN_ZOMBIE_5, EnemyEnums.Name.GREEN_ZOMBIE_5 };
        enemyCount = new[] { "2", "2" };
        mission[7] = new MissionControler.MissionInfo(level, 300, MissionControler.MissionType.BOSS,
            MissionControler.EnemyFireRateLevel.MEDIUM, true, MissionControler.MissionTime.DAY, false,
            30, 3500, 1, new[] { MissionControler.ITEM_ID.Ak74.GetHashCode() + 1 }, 10, "14", true,
            "Mission 08 : BOSS BATTLE .", MissionControler.MISSION_DIFFICULTY.BOSS, enemyType, enemyCount);
        enemyType = new[] { EnemyEnums.Name.GREEN_ZOMBIE_5, EnemyEnums.Name.GREEN_ZOMBIE_5 };
        enemyCount = new[] { "2", "2" };
        mission[8] = new MissionControler.MissionInfo(level, 300, MissionControler.MissionType.SURVIVAL,
            MissionControler.EnemyFireRateLevel.MEDIUM, true, MissionControler.MissionTime.DAY, false,
            25, 3500, 1, new[] { MissionControler.ITEM_ID.Ak74.GetHashCode() + 1 }, 10, "04", true,
            "Mission 09 : Zombies have done enough destruction. Execute them.", MissionControler.MISSION_DIFFICULTY.HARD, enemyType, enemyCount);
        enemyType = new[] { EnemyEnums.Name.GREEN_ZOMBIE_5 };
        enemyCount = new[] { "5" };
        mission[9] = new MissionControler.MissionInfo(level, 300, MissionControler.MissionType.SURVIVAL,
            MissionControler.EnemyFireRateLevel.MEDIUM, true, MissionControler.MissionTime.DAY, false,
            25, 3500, 1, new[] { MissionControler.ITEM_ID.SHOT_GUN_ADVANCE.GetHashCode() + 1 }, 10, "09", true,
            "Mission 10 : Kill all zombies ", MissionControler.MISSION_DIFFICULTY.MEDIUM, enemyType, enemyCount);
        enemyType = new[] { EnemyEnums.Name.GREEN_ZOMBIE_5, EnemyEnums.Name.GREEN_ZOMBIE_5 };
        enemyCount = new[] { "3", "3" };
        // The fire rate is FAST from here through index 15, SLOW for indexes 16 to 19, and FAST
        // again for 20 to 23.
        mission[10] = new MissionControler.MissionInfo(level, 300, MissionControler.MissionType.SURVIVAL,
            MissionControler.EnemyFireRateLevel.FAST, true, MissionControler.MissionTime.DAY, false,
            25, 4000, 1, new[] { MissionControler.ITEM_ID.SHOT_GUN_ADVANCE.GetHashCode() + 1 }, 10, "08", true,
            "Mission 11 : It's time to eradicate all zombies from the face of the earth.", MissionControler.MISSION_DIFFICULTY.HARD, enemyType, enemyCount);
        enemyType = new[] { EnemyEnums.Name.GREEN_ZOMBIE_5, EnemyEnums.Name.GREEN_ZOMBIE_5 };
        enemyCount = new[] { "4", "2" };
        mission[11] = new MissionControler.MissionInfo(level, 300, MissionControler.MissionType.SURVIVAL,
            MissionControler.EnemyFireRateLevel.FAST, true, MissionControler.MissionTime.DAY, false,
            25, 4000, 1, new[] { MissionControler.ITEM_ID.SHOT_GUN_ADVANCE.GetHashCode() + 1 }, 10, "10", true,
            "Mission 12 : Fight your way through the zombies", MissionControler.MISSION_DIFFICULTY.HARD, enemyType, enemyCount);

        

        enemyType = new[] { EnemyEnums.Name.GREEN_ZOMBIE_5 };
        enemyCount = new[] { "5" };
        mission[12] = new MissionControler.MissionInfo(level, 300, MissionControler.MissionType.BOSS,
            MissionControler.EnemyFireRateLevel.FAST, true, MissionControler.MissionTime.DAY, false,
            25, 4000, 1, new[] { MissionControler.ITEM_ID.SHOT_GUN_ADVANCE.GetHashCode() + 1 }, 10, "04", true,
            "Mission 13 : Either kill them or become their prey.", MissionControler.MISSION_DIFFICULTY.BOSS, enemyType, enemyCount);

        enemyType = new[] { EnemyEnums.Name.GREEN_ZOMBIE_5, EnemyEnums.Name.GREEN_ZOMBIE_5 };
        enemyCount = new[] { "4", "3" };
        mission[13] = new MissionControler.MissionInfo(level, 300, MissionControler.MissionType.SURVIVAL,
            MissionControler.EnemyFireRateLevel.FAST, true, MissionControler.MissionTime.DAY, false,
            25, 4000, 1, new[] { MissionControler.ITEM_ID.Ak74.GetHashCode() + 1 }, 10, "14", true,
            "Mission 14 : Massacre all mutants.", MissionControler.MISSION_DIFFICULTY.HARD, enemyType, enemyCount);
        enemyType = new[] { EnemyEnums.Name.GREEN_ZOMBIE_5 };
        enemyCount = new[] { "6" };
        mission[14] = new MissionControler.MissionInfo(level, 300, MissionControler.MissionType.SURVIVAL,
            MissionControler.EnemyFireRateLevel.FAST, true, MissionControler.MissionTime.DAY, false,
            25, 4000, 1, new[] { MissionControler.ITEM_ID.Colt_M4.GetHashCode() + 1 }, 10, "01", true,
            "Mission 15 : Massacre all mutants.", MissionControler.MISSION_DIFFICULTY.HARD, enemyType, enemyCount);
        enemyType = new[] { EnemyEnums.Name.GREEN_ZOMBIE_5, EnemyEnums.Name.GREEN_ZOMBIE_5 };
        enemyCount = new[] { "2", "4" };
        mission[15] = new MissionControler.MissionInfo(level, 300, MissionControler.MissionType.SURVIVAL,
            MissionControler.EnemyFireRateLevel.FAST, true, MissionControler.MissionTime.DAY, false,
            25, 4000, 1, new[] { MissionControler.ITEM_ID.Shotgun_SciFi.GetHashCode() + 1 }, 10, "11", true,
            "Mission 16 : Hunt and slay all zombies", MissionControler.MISSION_DIFFICULTY.HARD, enemyType, enemyCount);

        enemyType = new[] { EnemyEnums.Name.GREEN_ZOMBIE_5 , EnemyEnums.Name.GREEN_ZOMBIE_5};
        enemyCount = new[] { "4", "3" };
        mission[16] = new MissionControler.MissionInfo(level, 300, MissionControler.MissionType.SURVIVAL,
            MissionControler.EnemyFireRateLevel.SLOW, true, MissionControler.MissionTime.DAY, false,
            25, 4000, 1, new[] { MissionControler.ITEM_ID.Shotgun_SciFi.GetHashCode() + 1 }, 10, "06", true,
            "Mission 17 : Get to the secure area. Kill all zombies who get in your way.", MissionControler.MISSION_DIFFICULTY.HARD, enemyType, enemyCount);


        enemyType = new[] { EnemyEnums.Name.GREEN_ZOMBIE_5 };
        enemyCount = new[] { "7" };
        // The first numeric argument is 300 or 600 in all other entries; only this entry (240) and
        // mission[18] (210) differ.
        mission[17] = new MissionControler.MissionInfo(level, 240, MissionControler.MissionType.BOSS,
            MissionControler.EnemyFireRateLevel.SLOW, true, MissionControler.MissionTime.DAY, false,
            25, 4000, 1, new[] { MissionControler.ITEM_ID.Shotgun_SciFi.GetHashCode() + 1 }, 10, "09", true,
            "Mission 18 : Wipe out all zombies.", MissionControler.MISSION_DIFFICULTY.BOSS, enemyType, enemyCount);
        enemyType = new[] { EnemyEnums.Name.GREEN_ZOMBIE_5, EnemyEnums.Name.GREEN_ZOMBIE_5 };
        enemyCount = new[] { "4", "4" };
        mission[18] = new MissionControler.MissionInfo(level, 210, MissionControler.MissionType.SURVIVAL,
            MissionControler.EnemyFireRateLevel.SLOW, true, MissionControler.MissionTime.DAY, false,
            25, 4000, 1, new[] { MissionControler.ITEM_ID.Rail_Gun.GetHashCode() + 1 }, 10, "08", true,
            "Mission 19 : Slaughter them to prevent any more destruction.", MissionControler.MISSION_DIFFICULTY.HARD, enemyType, enemyCount);
        enemyType = new[] { EnemyEnums.Name.GREEN_ZOMBIE_5, EnemyEnums.Name.GREEN_ZOMBIE_5 };
        enemyCount = new[] { "3", "5" };
        // From this entry on, the numeric pair after the flags is much smaller than before, for
        // example 8 and 900 here against 25 and 4000 earlier.
        mission[19] = new MissionControler.MissionInfo(level, 300, MissionControler.MissionType.BOSS,
            MissionControler.EnemyFireRateLevel.SLOW, true, MissionControler.MissionTime.DAY, false,
            8, 900, 1, new[] { MissionControler.ITEM_ID.Rail_Gun.GetHashCode() + 1 }, 10, "13", true,
            "Mission 20 : BOSS BATTLE", MissionControler.MISSION_DIFFICULTY.BOSS, enemyType, enemyCount);
        enemyType = new[] { EnemyEnums.Name.GREEN_ZOMBIE_5, EnemyEnums.Name.GREEN_ZOMBIE_5 };
        enemyCount = new[] { "4", "4" };
        mission[20] = new MissionControler.MissionInfo(level, 300, MissionControler.MissionType.SURVIVAL,
            MissionControler.EnemyFireRateLevel.FAST, true, MissionControler.MissionTime.DAY, false,
            5, 750, 1, new[] { MissionControler.ITEM_ID.SciFi_Rifle.GetHashCode() + 1 }, 10, "08", true,
            "Mission 21 : Show them who is Boss.", MissionControler.MISSION_DIFFICULTY.HARD, enemyType, enemyCount);
        enemyType = new[] { EnemyEnums.Name.GREEN_ZOMBIE_5, EnemyEnums.Name.GREEN_ZOMBIE_5 };
        enemyCount = new[] { "3", "4" };
        mission[21] = new MissionControler.MissionInfo(level, 300, MissionControler.MissionType.SURVIVAL,
            MissionControler.EnemyFireRateLevel.FAST, true, MissionControler.MissionTime.DAY, false,
            6, 760, 1, new[] { MissionControler.ITEM_ID.SciFi_Rifle.GetHashCode() + 1 }, 10, "10", true,
            "Mission 22 : Find them and destroy them.", MissionControler.MISSION_DIFFICULTY.HARD, enemyType, enemyCount);

        enemyType = new[] { EnemyEnums.Name.GREEN_ZOMBIE_5, EnemyEnums.Name.GREEN_ZOMBIE_5 };
        enemyCount = new[] { "4", "3" };
        mission[22] = new MissionControler.MissionInfo(level, 300, MissionControler.MissionType.SURVIVAL,
            MissionControler.EnemyFireRateLevel.FAST, true, MissionControler.MissionTime.DAY, false,
            6, 780, 1, new[] { MissionControler.ITEM_ID.SciFi_Rifle.GetHashCode() + 1 }, 10, "04", true,
            "Mission 23 : Wipe out all zombies to make this world peaceful again.", MissionControler.MISSION_DIFFICULTY.HARD, enemyType, enemyCount);
        enemyType = new[] { EnemyEnums.Name.GREEN_ZOMBIE_5 };
        enemyCount = new[] { "7" };
        mission[23] = new MissionControler.MissionInfo(level, 300, MissionControler.MissionType.BOSS,
            MissionControler.EnemyFireRateLevel.FAST, true, MissionControler.MissionTime.DAY, false,
            10, 1000, 1, new[] { MissionControler.ITEM_ID.M_240_LMG.GetHashCode() + 1 }, 10, "14", true,
            "Mission 24 : BOSS BATTLE", MissionControler.MISSION_DIFFICULTY.BOSS, enemyType, enemyCount);

       
    }
    /// <summary>
    /// A chain of exact, case-sensitive string comparisons; it returns the matching level field, or
    /// null for any other string, for example "level21" or "Level1".
    /// </summary>
    GameObject getLevel(string level)
    {
        if (level == "level1")
            return level1;
        if (level == "level2")
            return level2;
        if (level == "level3")
            return level3;
        if (level == "level4")
            return level4;
        if (level == "level5")
            return level5;
        if (level == "level6")
            return level6;
        if (level == "level7")
            return level7;
        if (level == "level8")
            return level8;
        if (level == "level9")
            return level9;
        if (level == "level10")
            return level10;
        if (level == "level11")
            return level11;
        if (level == "level12")
            return level12;
        if (level == "level13")
            return level13;
        if (level == "level14")
            return level14;
        if (level == "level15")
            return level15;
        if (level == "level16")
            return level16;
        if (level == "level17")
            return level17;
        if (level == "level18")
            return level18;
        if (level == "level19")
            return level19;
        if (level == "level20")
            return level20;
        return null;



    }
    /// <summary>
    /// Chooses by UserPrefs.currentMissionNo: mission 1 gets Tutorial1 and every other mission gets
    /// DUST_Day.
    /// </summary>
    GameObject getEnvironment(int env)
    {
        if (UserPrefs.currentMissionNo == 1)
        {
            return Tutorial1;
        }
        else
        {
            return DUST_Day;
        }
    }

    /// <summary>
    /// Must run after initializeCurrentMission, because it calls into currentMission. It plays the
    /// level named from the mission number minus one (mission 5 plays "level4", mission 1 plays
    /// "level0") with the environment from getEnvironment. It then moves the player to the tagged
    /// spawn point, refreshes the weapon and clears per-run stats.
    /// </summary>
    public void LoadMission()
    {
        currentMission.play("level" + (UserPrefs.currentMissionNo - 1), getEnvironment(UserPrefs.currentEnvironmentNo));
        // The position mode is set to MAP just before the check, so the placement block below is
        // taken.
        currentMission.PlayerPosition = MissionControler.PlayerPosition.MAP;
        if (currentMission.PlayerPosition == MissionControler.PlayerPosition.MAP)
        {
            GameObject playerRef = GameObject.FindGameObjectWithTag("Player");
            // FindGameObjectWithTag returns null when no object has the tag, so the scene must
            // contain an object tagged PlayerPosition or reading .transform throws.
            Transform spawnPoint = GameObject.FindGameObjectWithTag("PlayerPosition").transform;

            GameObject rotationPoint = GameObject.FindGameObjectWithTag("PlayerRotation");
            // The mission keeps a reference to the spawn Transform itself, so later moves of that
            // object are visible through it.
            currentMission.playerPositionTransform = spawnPoint;
            if (playerRef)
            {

                // Rotation is first copied from the spawn point, so startingAngle records the
                // spawn point's yaw. For example, a spawn at 90 degrees stores 90 even if
                // PlayerRotation then turns the player to 180.
                playerRef.transform.rotation = spawnPoint.rotation;
                Constants.startingAngle = playerRef.transform.rotation.eulerAngles.y;

                // The rotation override is optional; without an object tagged PlayerRotation, the
                // player keeps the spawn point's rotation.
                if (rotationPoint)
                {
                    playerRef.transform.rotation = rotationPoint.transform.rotation;
                }
            }
            playerRef.transform.position = spawnPoint.position;
        }
        WeaponController.refreshCurrentWeapon();
        // Clears counters and failure text left from any previous run once the new level has been
        // started.
        ResetCurrentMissionStats();
    }

    /// <summary>
    /// Builds currentMission from the table entry for the 1-based UserPrefs.currentMissionNo, so
    /// mission 1 uses mission[0]. The table is rebuilt only while the static array is null;
    /// otherwise the existing one is reused.
    /// </summary>
    public void initializeCurrentMission()
    {
        if (mission == null)
        {
            InitializeMissions();
        }
        currentMission = new Mission(mission[UserPrefs.currentMissionNo - 1], this);
        // The kill and point counters are zeroed after construction, so the new mission starts
        // from zero whatever the constructor set.
        currentMission.enemyKilled = 0;
        currentMission.TotalEnemiesToKill = 0;
        currentMission.enemyKilledPoints = 0;
        currentMission.TotalEnemiesPointsToKill = 0;
    }

    public static void respawnRemainingEnemies(GameObject enemy)
    {
        // Like the other static entry points, this forwards to currentMission and throws
        // NullReferenceException if no mission has been initialized yet.
        currentMission.respawnRemainingEnemies(enemy);
    }
    public static void displayEnemyKill()
    {
        SingeltonBase<MenuManager>.Instance.displayEnemykillCount();
    }
    /// <summary>
    /// Per-run statistics shared statically. ResetCurrentMissionStats zeroes the counters, and
    /// within this class isHitByZombie is set only by attackHitReceived.
    /// </summary>
    public static bool isHitByZombie;
    public static int headShots, totalKills;
    /// <summary>
    /// Kept as float so a ratio of hits to shots divides without integer truncation; for example, 3
    /// hits over 4 shots gives 0.75.
    /// </summary>
    public static float totalShots, totalHits;

    public static void attackHitReceived()
    {
        Debug.Log("mission failed: Suggestions inline");
        // Marks the run as failed by a hit: it sets the flag, asks GameManager for the player
        // death sound and stores the failure text.
        isHitByZombie = true;
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.PLAYERDEATHSOUND);
        missionFailedReason = "Attacked by enemy";
    }
    public static MissionControler.MissionType getMissionType()
    {
        return currentMission.MissionType;
    }
    public static MissionControler.EnemyFireRateLevel getEnemyFireRateLevel()
    {
        return currentMission.enemyFireRate;
    }
    public void CompleteMission()
    {
        // Guarded so the end sequence runs once. The first call switches to LEVELCOMPLETE, and any
        // later call, or one made while LASTBULLETANIMATION is the current state, does nothing.
        if ((SingeltonBase<GameManager>.Instance.GetCurrentGameState() != GameManager.GameState.LASTBULLETANIMATION) && (SingeltonBase<GameManager>.Instance.GetCurrentGameState() != GameManager.GameState.LEVELCOMPLETE))
        {
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.LEVELSUCCESSSOUND);
            SingeltonBase<GameManager>.Instance.SetCurrentGameState(GameManager.GameState.LEVELCOMPLETE);
            SingeltonBase<MenuManager>.Instance.showMissionEnd();
        }
    }

    public void waitBeforeCompleteMission()
    {
        // Slows the game to half speed and completes after 1.2 seconds. Invoke counts scaled time,
        // so that is about 2.4 real seconds. The call is made by method name, so renaming
        // CompleteMission breaks it without a compile error. The time scale is not restored here.
        Time.timeScale = 0.5f;
        Invoke("CompleteMission", 1.2f);
    }

    public void waitForBossLevelCompleteMission()
    {
        // Boss variant: 70% speed with a 4.5-second scaled delay, about 6.4 real seconds (4.5 /
        // 0.7).
        Time.timeScale = 0.7f;
        Invoke("CompleteMission", 4.5f);

    }

    /// <summary>
    /// Set to true by LastBulletAnimation and by IncrimentTotalKills when the final required kill
    /// is reached; ResetCurrentMissionStats does not clear it.
    /// </summary>
    public static bool LastBullet = false;
    public static void LastBulletAnimation()
    {
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.GameState.LASTBULLETANIMATION);
        LastBullet = true;
    }

    public static void LastGernadeAnimation()
    {
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.GameState.LASTGERNADEANIMATION);
    }
    public static void IncrimentHeadShot()
    {
        // Each head shot is counted twice: once for this run and once in the persistent total on
        // UserPrefs.
        headShots++;
        UserPrefs.enemiesHeadShotCount++;
    }
    public static void IncrimentTotalKills()
    {
        // The run counter and the persistent UserPrefs total rise together on every call.
        totalKills++;
        UserPrefs.totalEnemiesKilled++;
        // The check reads currentMission.enemyKilled, which this method does not change, so that
        // counter must be updated before the call for the final kill to trigger it. For example,
        // with TotalEnemiesToKill at 8, the check passes once enemyKilled reaches 8 and the
        // objective flag is set.
        if (currentMission.enemyKilled == currentMission.TotalEnemiesToKill && currentMission.IsObjectiveAciveDone)
        {

            LastBullet = true;
            // Slow motion at 35% speed for the final kill; nothing here restores the time scale.
            Time.timeScale = 0.35f;
        }

    }
    public static void IncrimentTotalShots()
    {
        totalShots++;
    }
    public static void IncrimentTotalHits()
    {
        totalHits++;
    }
    /// <summary>
    /// Clears the per-run counters and the failure text and marks the game as not over. The
    /// UserPrefs totals, isHitByZombie and LastBullet keep their values.
    /// </summary>
    public static void ResetCurrentMissionStats()
    {
        GameManager.isGameOver = false;
        headShots = 0;
        totalKills = 0;
        totalShots = 0;
        totalHits = 0;
        missionFailedReason = string.Empty;
    }
    public static GameObject getCurrentLevelPrefab()
    {
        // Depends on currentMission being set, like the other static accessors.
        return currentMission.getLevelPrefab();
    }
    public static void setMissionFailedReason()
    {
        // Failure text for not surviving; unlike attackHitReceived, it sets no flag and plays no
        // sound.
        missionFailedReason = "You could not survive";
    }
}
