/*
 * Enemy starting stance for missions; the enum declares no values.
 */
namespace MissionControler
{
	public enum EnemyStartingStance
	{
	}
}
