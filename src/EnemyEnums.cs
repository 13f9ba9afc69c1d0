public class EnemyEnums {

	// The number indexes the 21 sprite names of MainScreenStatus and MissionStatsController, and the
	// text is the Resources name of the enemy prefab (EnemySelfCreator).
	public enum Name
	{
		GREEN_ZOMBIE_5,
		BOSS_REPTILE
	}

	// NORMAL: an enemy that is neither EXPLODER nor BURSTERS gets BulletHit's death bookkeeping.
	public enum Type
	{
		NORMAL,
		EXPLODER,
		BURSTERS
	}

	public enum MoveType
	{
		RUNNER,
		SLOW,
		CRAWLER
	}

	public enum States
	{
		IDLE,
		WALK,
		RUN,
		ATTACK,
		BULLETHIT,
		LEGSHOT,
		CRAWL,
		DEAD,
		GROWL,
		WANDER,
		ESCAPE
	}

	public enum Damage
	{
	}

	public enum Health
	{
		SINGLE_SHOT,
		LOWEST,
		LOW,
		MEDIUM,
		HIGH,
		VERYHIGH,
		SUPER_HIGH,
		HULK,
		BOSS
	}

	public enum HitType
	{
		NORMAL,
		ROAR,
		STEP_BACK
	}

	public enum HitIndicatorType
	{
	}

	// Normal: EnemyController.animType is never set, so its default must not be Elite (MoveAround).
	public enum AnimationType
	{
		Normal,
		Elite
	}

	public enum AlertRange
	{
		VERYSHORT,
		SHORT,
		MEDIUM,
		LONG
	}

	public enum BulletAlertRange
	{
		SHORT,
		MEDIUM,
		LONG
	}
}
