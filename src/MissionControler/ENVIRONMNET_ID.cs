namespace MissionControler
{
	public enum ENVIRONMNET_ID
	{
		// Compared with UserPrefs.currentEnvironmentNo (MissionStartMenuManager).
		DUST_DAY = 0
	}
}
