/*
 * Where a mission places the player; MAP is the only value.
 */
namespace MissionControler
{
	public enum PlayerPosition
	{
		MAP
	}
}
