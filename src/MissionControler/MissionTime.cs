/*
 * Time of day a mission is set in; DAY is the only value.
 */
namespace MissionControler
{
	public enum MissionTime
	{
		DAY
	}
}
