/*
 * Converts a health tier into a starting health that grows with the mission number. Each
 * subtractHealth call then lowers it by the shared last-hit damage. EnemyController creates one in
 * Awake.
 */
using UnityEngine;

public class EnemyHealthManager
{
    private EnemyEnums.Health HealthType;
	public float health;
	public float MAX_HEALTH;

	public EnemyHealthManager ()
	{
	}

	/// <summary>
	/// LOW on mission 4 gives 100 plus (4 − 1) × 30, so 190. BOSS on mission 3 gives 7000 plus 7000
	/// × 4.5 / 100 = 315, then plus 60, so 7375.
	/// </summary>
	public void setHealth(EnemyEnums.Health HealthParam)
	{
		HealthType = HealthParam;
		if (HealthType == EnemyEnums.Health.SINGLE_SHOT)
			health = 40;
		else if (HealthType == EnemyEnums.Health.LOWEST)
			health = 80;
		else if (HealthType == EnemyEnums.Health.LOW)
			health = 100;
		else if (HealthType == EnemyEnums.Health.MEDIUM)
			health = 140;
		else if (HealthType == EnemyEnums.Health.HIGH)
			health = 180;
		else if (HealthType == EnemyEnums.Health.VERYHIGH)
			health = 260;
		else if (HealthType == EnemyEnums.Health.SUPER_HIGH)
			health = 300;
		else if (HealthType == EnemyEnums.Health.HULK)
			health = 1800;
		else if (HealthType == EnemyEnums.Health.BOSS){
			if (UserPrefs.currentMissionNo <= 5) {
				health = 7000f;
			} else {
				health = 10000f;
			}

			float factor = (health * (UserPrefs.currentMissionNo * 1.5f)) / 100;
			health += factor;
		}

		MAX_HEALTH = adjustHealthAccLevels (health);
		health = MAX_HEALTH;
	}

	public float adjustHealthAccLevels(float Health)
	{
		Health += (UserPrefs.currentMissionNo - 1) * 30;

		return Health;
	}

	public float getCurrentHealth()
	{
		return health;
	}

	public void subtractHealth()
	{
		if (SingeltonBase<PlayerDataController>.Instance.playerData.isfiftyPercentDamage) {
			// The 50% boost is written back into the static, so 20 becomes 30 and that value stays
			// for later readers.
			EnemyController.DISTANCE_BASE_GUN_DAMAGE += EnemyController.DISTANCE_BASE_GUN_DAMAGE / 2;
			health = health - EnemyController.DISTANCE_BASE_GUN_DAMAGE;
		} else {
			health = health - EnemyController.DISTANCE_BASE_GUN_DAMAGE;
		}
	}
}
