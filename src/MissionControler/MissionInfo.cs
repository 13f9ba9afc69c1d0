using UnityEngine;

namespace MissionControler
{
    /// <summary>
    /// Each mission class contains an object of this class
    /// 
    /// It contains information about a mission
    /// 
    /// </summary>
    public class MissionInfo
    {

        //total enemies to kill in this mission
        public int totalEnemiesToKill;

        //total enemies points to kill in this mission, points earned by killing all enemies

        public int totalEnemiesPointsToKill;

        //total enemies in the whole mission
        public int totalEnemiesOnMap;

        //total enemies which should remain active at a time
        public int maxEnemiesActive;

        /// <summary>
        /// No constructor parameter sets this; it keeps its default of 0 unless it is assigned
        /// later.
        /// </summary>
        public int totalStandaloneEnemies;

        //type of this mission
        public MissionType missionType;

        /// <summary>
        /// Set from the constructor and not read by Mission.
        /// </summary>
        public MISSION_DIFFICULTY mission_difficulty;

        //total amount of time to complete this mission
        public int totalTime;

        //name of the mission
        public string name;

        public string missionImage;

        //flag to enable or disable navigation
        public bool isNavigationActive;

        //whether to start timer from 0 or total time
        //used for reach destination missions
        public MissionTime time;

        //whether to give successfull end to mission if time gets over
        public bool successUponTimeEnd;

        //initial player position
        public PlayerPosition position;

        //skull to earn
        public int gold;
        //cash to earn
        public int cashToEarn;
        //energy to consume
        public int energyToConsume;
        //xp to earn
        public int xpToEarn;
        public MissionControler.GunType guntype;

        //recommended weapons used by mission info window
        public int[] recommendedItems;

        //use to set the fire rate level of the enemies
        public EnemyFireRateLevel fireRate;

        //use to set the Starting Stance of the enemies
        public EnemyStartingStance enemyStartingStance;

        //use to tell if the Mission is objective or not
        public bool isObjective;

        public bool isBombDiffusionMission;

        public bool isCivilianRescueLevel;

        public string missionDescription;

        /// <summary>
        /// Filled from the constructor parameter GunSpriteName.
        /// </summary>
        public EnemyEnums.Name[] DinoNames;

        public string[] Targets;

        /// <summary>
        /// The kill, point, map and active enemy counts, gun type and stance are not constructor
        /// parameters and keep their defaults of 0 or the first enum value until they are assigned.
        /// </summary>
        public MissionInfo(string name, int totalTime, MissionType type, EnemyFireRateLevel fireRateLevel, bool isNavigationActive,
            MissionTime time, bool successUponTimeEnd, int gold, int cashToEarn, int energyToConsume, int[] recommendedWeapons,
            int xpToEarn, string image, bool isObjective, string missionDescription, MISSION_DIFFICULTY mission_difficulty, EnemyEnums.Name[] GunSpriteName, string[] targets)
        {
            this.name = name;
            this.totalTime = totalTime;
            this.missionType = type;
            this.time = time;
            // No position parameter exists, so this assigns the field to itself and leaves it at
            // its default.
            this.position = position;
            this.successUponTimeEnd = successUponTimeEnd;

            this.gold = gold;
            this.cashToEarn = cashToEarn;
            this.energyToConsume = energyToConsume;
            this.recommendedItems = recommendedWeapons;
            this.xpToEarn = xpToEarn;
            this.missionImage = image;
            this.fireRate = fireRateLevel;
            this.missionDescription = missionDescription;
            this.mission_difficulty = mission_difficulty;
            this.isObjective = isObjective;
            this.DinoNames = GunSpriteName;
            this.Targets = targets;
        }
    }
}
