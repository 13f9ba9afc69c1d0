/*
 * Gun type for missions; the enum declares no values.
 */
namespace MissionControler
{
	public enum GunType
	{
	}
}
