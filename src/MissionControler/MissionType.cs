namespace MissionControler
{
	/// <summary>
	/// The two mission kinds, SURVIVAL and BOSS.
	/// </summary>
	public enum MissionType
	{
		SURVIVAL,
		BOSS
	}
}
