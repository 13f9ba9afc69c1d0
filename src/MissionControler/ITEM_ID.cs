namespace MissionControler
{
	public enum ITEM_ID
	{
		// The value + 1 is a gun id, GunsList[id - 1] (MissionManager); the order after ScorpionVz61
		// is the one in which the missions first recommend each gun.
		ScorpionVz61 = 0,
		SMGV6,
		Ak74,
		SHOT_GUN_ADVANCE,
		Colt_M4,
		Shotgun_SciFi,
		Rail_Gun,
		SciFi_Rifle,
		M_240_LMG
	}
}
