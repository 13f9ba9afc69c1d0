/*
 * Runs the end-of-mission overlay for failure, success and revive. Each OnEnable reads the game
 * state and hides every panel. It then starts the fail or complete panel through a short real-time
 * coroutine, or shows the revive menu. It also pauses the game and dims the watch-video and gold
 * buttons when they cannot be used. The complete and fail coroutines restore time scale, show
 * their panels and award cash and gold through PlayerDataController, animating labels with
 * CounterAnimation. From the revive menu the player can watch an ad, spend gold or give up through
 * Die, while Continue, Retry and RateUs leave the screen.
 */
using UnityEngine;
using System.Collections;

public class MissionEndMenuManager : IMenuManager {
    /// <summary>
    /// Multiplier for kill and headshot rewards. OnEnable sets it to 2 when player data has double
    /// cash and never sets it back to 1 on this instance.
    /// </summary>
    private int doubleCash = 1;
    /// <summary>
    /// Raised when a revive starts, by ad or by gold, and cleared on every OnEnable.
    /// </summary>
    public static bool isRevivePlayer=false;
    public static bool IS_REVIEW_PLAYER_SHOWN;
	/// <summary>
	/// True only from the completion coroutine until Continue shows the prompt. It limits the
	/// rate-us prompt to wins.
	/// </summary>
	private bool isGameCompleted;
	public GameObject zombieKilled;
	public GameObject headShot;
	public GameObject missionCompleteBonus;
	public GameObject totalGold;
	public GameObject totalCash;
    public UILabel goldvalue;
	//mission end gameobjects
	public GameObject MissionEnd;
	public GameObject MissionComplete;
	public GameObject MissionFail;
	public GameObject MissionCompleteLoading;
	public GameObject MissionFailLoading;
	public GameObject ReviveMenu;
	public GameObject RateUsMenu_1; 
	public GameObject RateUsMenu_2; 
	public GameObject BG; 
	public GameObject bloodParticles;
	public GameObject fire;
	public UISprite watchVideo;
	public UISprite GoldSprite;

	private int zombieKilledNumber;
	private int totalHeadShot;
	private int comboKillNumber;
	private int cash;
	private int gold;
	private int accuracy;
	private bool iscounter;
	void Start () {
	}
    void OnEnable()
    {
        if (SingeltonBase<PlayerDataController>.Instance.playerData.isDoubleCash)
        {
            doubleCash = 2;
        }
        // Accuracy is the percentage of shots that hit; with no shot fired it is 0.
        accuracy = MissionManager.totalShots > 0 ? (int)(MissionManager.totalHits * 100 / MissionManager.totalShots) : 0;
        isGameCompleted = false;
        if (SingeltonBase<GameManager>.Instance.GetCurrentGameState() == GameManager.GameState.LEVELFAIL)
        {
            deactiveAllScreens();
            // setFailActive waits in real time because timeScale is set to 0 later in this method,
            // and a scaled wait would stall.
            StartCoroutine(setFailActive(0.01f));

            // Failing mission 1 before the tutorial is done sends the tutorial back to its
            // main-menu play step and stores that step in player data.
            if (UserPrefs.currentMissionNo == 1 && TutorialController.instance.currentState != TutorialController.TutorialState.DONE)
            {
                TutorialController.instance.currentState = TutorialController.TutorialState.MAIN_MENU_PLAY;
                SingeltonBase<PlayerDataController>.Instance.playerData.tutorialState = (int)TutorialController.instance.currentState;
            }
			SingeltonBase<GAManager>.Instance.LogDesignEvent("MissionFail:Mission" + UserPrefs.currentMissionNo);
        }
        else if (SingeltonBase<GameManager>.Instance.GetCurrentGameState() == GameManager.GameState.LEVELCOMPLETE)
        {
            deactiveAllScreens();
            StartCoroutine(setCompleteActive(0.01f));
            // Completion increments lastCompletedLevel, stores tutorial progress, adds experience
            // from accuracy and headshots, checks for a rank-up and saves, all before the delayed
            // panel awards the cash and gold.
            SingeltonBase<PlayerDataController>.Instance.playerData.lastCompletedLevel++;
            SingeltonBase<PlayerDataController>.Instance.playerData.tutorialState = (int)TutorialController.instance.currentState;
            SingeltonBase<PlayerRankController>.Instance.calculatePlayerExperiencePoints(accuracy, MissionManager.headShots);
            SingeltonBase<PlayerRankController>.Instance.RankUpCheck();
            SingeltonBase<PlayerDataController>.Instance.Save();
			SingeltonBase<GAManager>.Instance.LogDesignEvent("MissionSuccess:Mission" + UserPrefs.currentMissionNo);

		}
		
        else if (SingeltonBase<GameManager>.Instance.GetCurrentGameState() == GameManager.GameState.REVIVE)
        {
            deactiveAllScreens();
            ReviveMenu.SetActive(true);
            fire.SetActive(true);
        }
        // Set on every entry, including REVIVE; UseGoldToRevive clears it again.
        GameManager.isGameOver = true;
        isRevivePlayer = false;
        goldvalue.text = Constants.goldToRevive + " GOLD \n TO REVIVE";




        sendReferenceToMenuManager();
		SingeltonBase<MenuManager>.Instance.DisablePlayerControls(false);
		// Pauses the game; the complete and fail coroutines set timeScale back to 1 after their
		// 0.01 s real-time wait.
		Time.timeScale = 0;

        // A revive option that can't be used is shown at half alpha with its collider disabled.
        // GetComponent is checked first because a button may have no BoxCollider.
        if (UnityAdsHelper.IsReady("rewardedVideoZone"))
        {
            watchVideo.alpha = 1f;
            if (watchVideo.gameObject.GetComponent<BoxCollider>())
                watchVideo.gameObject.GetComponent<BoxCollider>().enabled = true;
        }
        else
        {
			if (watchVideo.gameObject.GetComponent<BoxCollider>())
				watchVideo.gameObject.GetComponent<BoxCollider>().enabled = false;	
            watchVideo.alpha = 0.5f;
        }

        if (SingeltonBase<PlayerDataController>.Instance.playerData.getPlayerGold() >= Constants.goldToRevive)
        {
            GoldSprite.alpha = 1f;
            if (GoldSprite.gameObject.GetComponent<BoxCollider>())
                GoldSprite.gameObject.GetComponent<BoxCollider>().enabled = true;
        }
        else
        {
			if (GoldSprite.gameObject.GetComponent<BoxCollider>())
				GoldSprite.gameObject.GetComponent<BoxCollider>().enabled = false;
            GoldSprite.alpha = 0.5f;
        }
	}

	public void setFinalValues()
	{
		headShot.GetComponent<UILabel>().text = string.Empty + MissionManager.headShots;
		zombieKilled.GetComponent<UILabel>().text = string.Empty + MissionManager.totalKills;
	}
	public void setMissionCompleteRewards()
	{
        startLabelCounter(zombieKilled, MissionManager.totalKills*doubleCash);
        startLabelCounter(headShot, MissionManager.headShots * doubleCash);
        // Total cash is kills plus headshots plus the mission bonus, times doubleCash. For
        // example, 12 kills, 3 headshots and a bonus of 50 give 65, or 130 when doubled. Gold and
        // the bonus label are never doubled.
        startLabelCounter(totalCash, (MissionManager.totalKills + MissionManager.headShots + MissionManager.mission[UserPrefs.currentMissionNo - 1].cashToEarn) * doubleCash);
        startLabelCounter(totalGold, MissionManager.mission[UserPrefs.currentMissionNo - 1].gold);
		startLabelCounter(missionCompleteBonus,MissionManager.mission[UserPrefs.currentMissionNo - 1].cashToEarn);
		// The amount passed to setPlayerCash is the same one shown on the total cash label; gold
		// follows, and then everything is saved.
		SingeltonBase<PlayerDataController>.Instance.playerData.setPlayerCash((MissionManager.totalKills + MissionManager.headShots + MissionManager.mission[UserPrefs.currentMissionNo - 1].cashToEarn) * doubleCash);
		SingeltonBase<PlayerDataController>.Instance.playerData.setPlayerGold(MissionManager.mission[UserPrefs.currentMissionNo - 1].gold);
		SingeltonBase<PlayerDataController>.Instance.Save();
	}
	public void setMissionFailRewards()
	{
        startLabelCounter(zombieKilled, MissionManager.totalKills * doubleCash);
        startLabelCounter(headShot, MissionManager.headShots * doubleCash);
        // A failed mission pays only kills and headshots. The bonus and gold labels count to 0 and
        // no gold is granted.
        startLabelCounter(totalCash, (MissionManager.totalKills + MissionManager.headShots) * doubleCash);
        startLabelCounter(missionCompleteBonus, 0);
        startLabelCounter(totalGold, 0);
		SingeltonBase<PlayerDataController>.Instance.playerData.setPlayerCash((MissionManager.totalKills + MissionManager.headShots) * doubleCash);
		SingeltonBase<PlayerDataController>.Instance.Save();
	}
    public IEnumerator setReviveActive(GameObject ob)
    {
        // WaitForSeconds runs on scaled time, so this wait stalls while timeScale is 0.
        yield return new WaitForSeconds(1f);
        BG.SetActive(true);
        ob.SetActive(true);
    }

	private void saveTotalValues()
	{
		UserPrefs.totalCash += cash;
		UserPrefs.totalSkulls += Mathf.FloorToInt((float)MissionManager.headShots / 2);
		UserPrefs.Save();
	}
	private void startLabelCounter(GameObject label,long target)
    {
        // Counts the label up to target. The label object must carry a CounterAnimation, or
        // GetComponent returns null and this throws.
        label.GetComponent<CounterAnimation>().StartCounter(target, 0);
    }
	private void sendReferenceToMenuManager() 
  	{
			SingeltonBase<MenuManager>.Instance.register(MenuManagerEnums.MenuManager.MissionFailMenuManager, this.gameObject);
  	}

  public void playButtonSound()
  {
	  SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
  }
    public void Continue()
    {
        SingeltonBase<GameManager>.Instance.RateUsCount++;
        // The prompt needs three things: RateUsCount a multiple of 4, no earlier rating, and a won
        // mission. Clearing isGameCompleted afterwards makes the next Continue load the menus.
        if (SingeltonBase<GameManager>.Instance.RateUsCount % 4 == 0 && !UserPrefs.isRatesUS && isGameCompleted)
        {
           
            deactiveAllScreens();
            RateUsMenu_1.SetActive(true);
            isGameCompleted = false;
        }
        else
        {
            SingeltonBase<MenuManager>.Instance.ShowLoading();
            Application.LoadLevelAsync("MenusScene");
            // Time scale is restored here as well, alongside starting the menus scene load.
            Time.timeScale = 1;
        }
    }
	public void rateNo()
	{
		// Declining also marks the game as rated, so the prompt is not offered again, and then
		// leaves as a normal Continue.
		UserPrefs.isRatesUS=true;
		UserPrefs.Save();
		Continue();
	}
	void deactiveAllScreens()
	{
		BG.SetActive(false);
        fire.SetActive(false);
		MissionEnd.SetActive (false);
		ReviveMenu.SetActive(false);
		MissionFail.SetActive (false);
		RateUsMenu_1.SetActive (false);
		RateUsMenu_2.SetActive (false);
		bloodParticles.SetActive(false);
		MissionComplete.SetActive (false);
		MissionFailLoading.SetActive (false);
		MissionCompleteLoading.SetActive (false);
}
	public void Enjoying()
	{
		// Swaps the first rate-us panel for the second.
		deactiveAllScreens();
		RateUsMenu_2.SetActive(true);
	}
   public override void onClickFunction(ButtonNames.ButtonName btnName,GameObject btn)
   {
		var tmpBtnName = btnName;
		switch(tmpBtnName)
		{
			case ButtonNames.ButtonName.NEXT:
				break;
		}
   }
   public void WatchVideoToRevive()
   {
        // The ad is shown only when it is ready; otherwise the button is just dimmed again.
        if (UnityAdsHelper.IsReady("rewardedVideoZone"))
        {
            UnityAdsHelper.ShowAd("rewardedVideoZone");
            isRevivePlayer = true;
			// Time resumes as soon as the ad is requested, which lets waitToHideSubScreen's scaled
			// 0.2 s wait complete.
			Time.timeScale = 1;
			MissionManager.LastBullet = false;
			StartCoroutine(waitToHideSubScreen());
        }
        else
        {
            watchVideo.alpha = 0.5f;
        }
   }
   public void UseGoldToRevive()
   {
       if (SingeltonBase<PlayerDataController>.Instance.playerData.getPlayerGold() >= Constants.goldToRevive)
        {
            
            // Spending passes a negative amount to setPlayerGold, and only when the balance covers
            // goldToRevive.
            SingeltonBase<PlayerDataController>.Instance.playerData.setPlayerGold(-Constants.goldToRevive);
            isRevivePlayer = true;
            Time.timeScale = 1;
            MissionManager.LastBullet = false;
            GameManager.isGameOver = false;
            StartCoroutine(waitToHideSubScreen());
            SingeltonBase<MenuManager>.Instance.Revive();
          
        }
   }

   public void Die()
   {
       // Giving up from the revive menu resumes time, shows the fail panel and leaves story mode.
       // It repeats the tutorial reset and analytics event of the LEVELFAIL path in OnEnable.
       Time.timeScale = 1;
       deactiveAllScreens();
       StartCoroutine(setFailActive(0.01f));
       GameManager.isGameOver = true;

       ModeController.isStoryModeActive = false;
       if (UserPrefs.currentMissionNo == 1 && TutorialController.instance.currentState != TutorialController.TutorialState.DONE)
       {
           TutorialController.instance.currentState = TutorialController.TutorialState.MAIN_MENU_PLAY;
           SingeltonBase<PlayerDataController>.Instance.playerData.tutorialState = (int)TutorialController.instance.currentState;
       }
		SingeltonBase<GAManager>.Instance.LogDesignEvent("MissionFail:Mission" + UserPrefs.currentMissionNo);
   }

   private IEnumerator waitToHideSubScreen()
   {
	   yield return new WaitForSeconds(0.2f);
	   // Returns the game to the state it was in before the revive screen, then brings the HUD
	   // back.
	   SingeltonBase<GameManager>.Instance.SetCurrentGameState(SingeltonBase<GameManager>.Instance.GetPreviousGameState());
	   SingeltonBase<MenuManager>.Instance.showHUDOnRevive();
   }
   public void RateUs()
   {
		// isAmazonBuild selects which store page opens. Rating then marks the game as rated,
		// destroys this overlay and loads the menus scene.
		if(UserPrefs.isAmazonBuild)
			 Application.OpenURL("amzn://apps/android?p=com.brilaro.zombies.rivalry");
		else 
		{
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.brilaro.zombies.rivalry");
		}
		UserPrefs.isRatesUS=true;
		SingeltonBase<GameManager>.Instance.SubmitAchievement();
		Destroy (this.gameObject);
		SingeltonBase<MenuManager>.Instance.ShowLoading();
		Resources.UnloadUnusedAssets ();
		Application.LoadLevelAsync("MenusScene");
   }
   private void sendRateUsCall()
   {
   }
   public void Retry()
   {
        // Retrying the tutorial's first mission restarts the tutorial at its look-around step.
        if (UserPrefs.currentMissionNo == 1 && TutorialController.instance.currentState != TutorialController.TutorialState.DONE)
        {
            TutorialController.instance.currentState = TutorialController.TutorialState.GAME_PLAY_LOOK_AROUND;
            SingeltonBase<PlayerDataController>.Instance.playerData.tutorialState = (int)TutorialController.instance.currentState;
        }
	   SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.LOADING);
       Time.timeScale = 1;
   }
   public IEnumerator setCompleteActive(float time)
   {
	   // Uses realtimeSinceStartup rather than scaled time because OnEnable pauses the game right
	   // after starting this coroutine.
	   float start = Time.realtimeSinceStartup;
        while (Time.realtimeSinceStartup < start + time)
        {
            yield return null;
        }
        Time.timeScale = 1;
        // Records the win for Continue's rate-us check before the rewards are handed out.
        isGameCompleted = true;
        BG.SetActive(true);
		MissionCompleteLoading.SetActive(false);
		MissionComplete.SetActive (true);
		MissionEnd.SetActive (true);
		bloodParticles.SetActive(true);
		fire.SetActive(true);
		setMissionCompleteRewards();
   }
      public IEnumerator setFailActive(float time)
   {
	   float start = Time.realtimeSinceStartup;
		while (Time.realtimeSinceStartup < start + time)
		{
			yield return null;
		}
		Time.timeScale = 1;
		BG.SetActive(true);
		MissionFailLoading.SetActive (false);
		MissionFail.SetActive (true);
		MissionEnd.SetActive (true);
		bloodParticles.SetActive(true);
		fire.SetActive(true);
		setMissionFailRewards();
   }
}
