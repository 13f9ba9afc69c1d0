/*
 * Fills the mission-complete screen once, in Start. It computes accuracy, xp and cash from
 * MissionManager counters, records the mission as played, stores stars, unlocks the next mission,
 * adds totals to UserPrefs and then pauses the game. The order matters: setMissionsStatus reads
 * accuracy, and saveTotalValues reads cash and xp, all set earlier in Start. onClickFunction later
 * restores time scale and shows the rate prompt, returns to the menus scene or reloads the level.
 */
using UnityEngine;


public class MissionCompleteMenuManager : IMenuManager {

	private int xp;
	private int accuracy;
	private int skils;
	private int cash;

	public GameObject accuracyLabel;
	public GameObject cashLabel;
	public GameObject headShotsLabel;
	public GameObject hitsLabel;

	void Start () 
	{
        // Mission 1 gets fixed 10-of-10 counters. Later in Start its accuracy is forced to 100 and
        // its stars to 3, so it always earns the full rating.
        if (UserPrefs.currentMissionNo == 1)
        {
            MissionManager.totalHits = 10;
            MissionManager.totalShots = 10;
        }
		if(MissionManager.totalHits != 0)
		{
            // Each hit scores 75 if it was a headshot and 50 otherwise, averaged over all hits.
            // For example, 10 hits with 4 headshots give 30 + 30 = 60.
            accuracy = Mathf.RoundToInt((float)(MissionManager.headShots * 75) / (float)MissionManager.totalHits
                        + ((float)(MissionManager.totalHits - MissionManager.headShots) * 50f) / (float)MissionManager.totalHits);

            if (accuracy > 100 || UserPrefs.currentMissionNo == 1)
            {
                accuracy = 100;
            }

            // With accuracy 60 and 4 headshots, xp = 60 + 10 + 8 = 78, and cash adds that to the
            // mission's cashToEarn.
            xp = Mathf.RoundToInt((float)accuracy + 10 + (float)MissionManager.headShots * 2.0f);
            cash = MissionManager.mission[UserPrefs.currentMissionNo - 1].cashToEarn + xp;
        }
		else 
		{
			// With no hits, accuracy and xp stay 0 and only the base mission cash is awarded.
			cash = MissionManager.mission[UserPrefs.currentMissionNo-1].cashToEarn;
		}
		
		// Only skils, shown on the hits label, is a random value; accuracy, xp and cash keep their
		// computed values.
		skils = Random.Range (0, 100);

		// Any equipped shield type is refilled to 100 after a completed mission.
		if(UserPrefs.currentShieldType != 0)
		{
			UserPrefs.shield = 100;
			UserPrefs.Save();
		}

		startLabelCounter(accuracyLabel,accuracy);
		startLabelCounter(cashLabel,cash);
		// The headshots label is given the mission's base cashToEarn, not a headshot count.
		startLabelCounter(headShotsLabel,MissionManager.mission[UserPrefs.currentMissionNo-1].cashToEarn);
		startLabelCounter(hitsLabel,skils);

		setMissionsStatus();
		saveTotalValues();
		sendReferenceToMenuManager();
		SingeltonBase<MenuManager>.Instance.DisablePlayerControls(false);
		// Invoke with zero delay defers the pause until after Start has finished, instead of
		// setting it inline.
		this.Invoke("setTimeScale",0.0f);
		
   }
	void setTimeScale(){
		//when this screen shown timeScale should be zero
		Time.timeScale = 0.0f;
	}
   private void sendReferenceToMenuManager() 
   {
		SingeltonBase<MenuManager>.Instance.register(MenuManagerEnums.MenuManager.MissionCompleteMenuManager, this.gameObject);
  }
  public override void onClickFunction(ButtonNames.ButtonName btnName,GameObject btn)
   {
         switch(btnName) 
         {
            case ButtonNames.ButtonName.OK:
                Time.timeScale = 1;
				UserPrefs.isMissionCompleted=true;
				 SingeltonBase<GameManager>.Instance.RateUsCount++;
				 // RateUsCount counts OK presses. The rate prompt shows on every fourth press (4,
				 // 8, 12…) unless the player has already rated.
				 if(SingeltonBase<GameManager>.Instance.RateUsCount%4==0 && !UserPrefs.isRatesUS)
				 {
					SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.RATEUS);
				 }
				 else 
				 {
					  // Mission 2 also destroys the current screen before the menus scene loads
					  // asynchronously.
					  if(UserPrefs.currentMissionNo ==2)
						  SingeltonBase<MenuManager>.Instance.destroyScreen( SingeltonBase<GameManager>.Instance.GetCurrentGameState());
					  Application.LoadLevelAsync ("MenusScene");
					  Resources.UnloadUnusedAssets ();
					  setTutorialStatus();
				 }
			
				    break;
			case ButtonNames.ButtonName.RETRY:
				SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.GAMEPLAY);
				Application.LoadLevel(Application.loadedLevel);
            	Time.timeScale = 1;
				break;
         }
   }

	public void setTutorialStatus()
	{

	}
   public void setMissionsStatus()
   {
	   	if(MissionScreenStatus.LevelIsPlayed(UserPrefs.currentMissionNo,UserPrefs.currentEnvironmentNo) == false)
	   	{
		  	// playedLevels holds a row per environment, filled in order, and playedLevelsCount is
		  	// the next free slot in that row. The LevelIsPlayed check makes sure each mission is
		  	// appended only once.
		  	UserPrefs.playedLevels[UserPrefs.currentEnvironmentNo ,UserPrefs.playedLevelsCount[UserPrefs.currentEnvironmentNo]] = UserPrefs.currentMissionNo;
		    UserPrefs.playedLevelsCount[UserPrefs.currentEnvironmentNo] ++;
		    UserPrefs.totalLevelsPlayed ++;
	   	}
        // Stars come from accuracy in steps of 25, clamped to 1..3: 60 gives 2, 100 gives 3 and 20
        // gives 1, and mission 1 always gets 3. The stored value is replaced only by a better
        // score.
        int stars = accuracy / 25;
		stars = stars >= 4 ? 3 : stars;
		stars = stars <= 0 ? 1 : stars;
		stars = UserPrefs.currentMissionNo == 1 ? 3 : stars;
        UserPrefs.starsOnMissions[UserPrefs.currentMissionNo - 1] = UserPrefs.starsOnMissions[UserPrefs.currentMissionNo - 1] < stars ? stars : UserPrefs.starsOnMissions[UserPrefs.currentMissionNo - 1];
		// The next mission is appended to unlockedLevels unless it is already unlocked or this is
		// the environment's last mission.
		if(MissionScreenStatus.LevelIsUnlocked(UserPrefs.currentMissionNo + 1, UserPrefs.currentEnvironmentNo) == false 
							&& UserPrefs.currentMissionNo != UserPrefs.totalMissions[UserPrefs.currentEnvironmentNo])
		{
			UserPrefs.unlockedLevels[UserPrefs.currentEnvironmentNo ,UserPrefs.unlockedLevelsCount[UserPrefs.currentEnvironmentNo]] = UserPrefs.currentMissionNo + 1;
			UserPrefs.unlockedLevelsCount[UserPrefs.currentEnvironmentNo]++;
		}
   }

	void startLabelCounter(GameObject label,float value)
    {

    }
	void saveTotalValues()
	{
		UserPrefs.totalCash += cash;
		UserPrefs.totalXp += xp;
		// Skulls are half the headshots, rounded down: 5 headshots give 2.
		UserPrefs.totalSkulls += Mathf.FloorToInt((float)MissionManager.headShots / 2);
		UserPrefs.Save();

	}

}
