/*
 * Fills the level-select grid for the current environment with each mission's first enemy sprite,
 * its padded number, a lock state and a marker on the current mission. On first start it also
 * seeds level 1 and the first weapon as unlocked. The static helpers search the played and
 * unlocked level lists.
 */
using UnityEngine;

public class MainScreenStatus : MonoBehaviour {
	
	public GameObject[] levels;
	/// <summary>
	/// Indexed by the ordinal of a mission's first enemy name, so this order must match that enum.
	/// </summary>
	string[] dinosSprites = {"compsognathus_","diplodocus_","parasaurolophus_","spinosaurus_","stegosaurus_","tyrannosaurus_","velociraptor_",
		"elephant","wolf","lion","tiger","bear","stag","cheetah","honeybadger","buffalo","hare","fox","zebra","rhino","rabbit"};

	void Start () {
		
		// The first level is recorded as level number 1, which fills slot 0 of both lists.
		if(UserPrefs.unlockedLevelsCount[UserPrefs.currentEnvironmentNo] == 0)
		{
			UserPrefs.playedLevels[UserPrefs.currentEnvironmentNo, 0] = 1;
			UserPrefs.playedLevelsCount[UserPrefs.currentEnvironmentNo]++;
			UserPrefs.unlockedLevels[UserPrefs.currentEnvironmentNo, 0] = 1;
			UserPrefs.unlockedLevelsCount[UserPrefs.currentEnvironmentNo]++;
			UserPrefs.Save();
		}

		if(UserPrefs.unlockedWeaponsCount == 0)
		{
			UserPrefs.unlockedWeapons[0] = 1; // unlock sharps 9mm
			UserPrefs.unlockedWeaponsCount = 1;
			UserPrefs.selectedWeapons = new int[]{1};
			UserPrefs.Save();
		}

		setMissionDetails ();
	}

	public void setMissionDetails()
	{
		// mission details
		for(int i = 0; i<levels.Length;i++)
		{
			MissionControler.MissionInfo missionInfo=MissionManager.mission[i];			
			EnemyEnums.Name dinoName=MissionManager.mission[i].DinoNames[0];
			int dinoInt = dinoName.GetHashCode();
			// MissionManager.mission needs at least as many entries as levels, or this index
			// fails.
			levels[i].transform.FindChild("dino").GetComponent<UISprite>().spriteName = dinosSprites [MissionManager.mission[i].DinoNames[0].GetHashCode()];
			levels[i].transform.FindChild("dino").GetComponent<UISprite>().MakePixelPerfect();

			// Pads to two digits: i=0 shows "01" and i=9 shows "10".
			if(i<9)
			{
				levels[i].transform.FindChild("levelNo").GetComponent<UILabel>().text = "0"+(i+1);
			}
			else{
				levels[i].transform.FindChild("levelNo").GetComponent<UILabel>().text = ""+(i+1);
			}
			
			if(LevelIsUnlocked(i+1,UserPrefs.currentEnvironmentNo)==true)
			{
				// A lock sprite is only ever hidden here and never re-enabled.
				levels[i].transform.FindChild("lock (1)").GetComponent<UISprite>().enabled=false;
			}
			
			if((i+1)==UserPrefs.currentMissionNo)
			{
				levels[i].transform.FindChild("select").GetComponent<UISprite>().enabled=true;
			}
			else
			{
				levels[i].transform.FindChild("select").GetComponent<UISprite>().enabled=false;
			}
		}
	}
	
	
	public static bool LevelIsPlayed(int levelNo,int environmentNo)
	{
		// Only the first playedLevelsCount entries of this environment's row are searched.
		for(int i = 0; i< UserPrefs.playedLevelsCount[environmentNo] ; i++)
		{
			if(UserPrefs.playedLevels[environmentNo,i] == levelNo)
			{
				return true;
			}
		}
		return false;

	}
	
	public static bool LevelIsUnlocked(int levelNo,int environmentNo)
	{
		if(levelNo==1)
		{
			return true;
		}
		
		// Level 1 is always unlocked.
		for(int i = 0; i< UserPrefs.unlockedLevelsCount[environmentNo] ; i++)
		{
			if(UserPrefs.unlockedLevels[environmentNo,i] == levelNo)
			{
				return true;
			}
		}
		return false;
	}
}
