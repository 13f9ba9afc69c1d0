/*
 * Enemy fire rate levels, in order from SLOW to FAST.
 */
namespace MissionControler
{
	public enum EnemyFireRateLevel
	{
		SLOW,
		MEDIUM,
		FAST
	}
}
