namespace MissionControler
{
	public enum MISSION_DIFFICULTY
	{
		// The number picks MainMManager.difficultyLevels[i].
		EASY,
		MEDIUM,
		HARD,
		BOSS
	}
}
