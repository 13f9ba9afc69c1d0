/*
 * Drives the main menu by swapping full screens from ScreenList and overlay sub-menus from
 * SubMenusList, each indexed by the ordinal of a SCREEN_NAMES or SUB_SCREEN_NAMES member. Forward
 * screen moves push onto mainScreensBackStack, and BackHandling pops it, quitting the app on a
 * second back press at the main menu. An open overlay is tracked by currentSubMenu and
 * isSubmenuVisible, so back closes it before touching the screen stack. Rank, gold and cash labels
 * are filled on Start and later animated by RefreshPlayerData after rewards change the saved
 * player data.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Collections;

public class MainMManager : IMenuManager {
	
		
	/// <summary>
	/// Read by showCahOrGoldScreen to pick the gold tab instead of the cash tab when leaving the
	/// out-of-cash sub-menu.
	/// </summary>
	public static bool isOutOfGoldScenero=false;
	
	//Screen Id's according to position in array  ScreenList
	public enum SCREEN_NAMES
	{
		MAIN_MENU,
		MISSIONS,
		INVENTORY,
		INVENTORY_BOOST,
		WEAPON_SCREEN,
		
	}
	
	
	/// <summary>
	/// GetHashCode of each member gives its ordinal, which is used as the index into SubMenusList,
	/// so this order must match that array.
	/// </summary>
	public enum SUB_SCREEN_NAMES
	{
		CONFIRM_BOOST,
		CONFIRM_BUY_ITEM,
		WEL_COME_BACK,
		RANK_UP,
		CONFIRM_BUY_WEAPON,
		OUT_OF_CASH,
		SETTINGS,
		PURCHASE_SUCCESSFUL,
		CONFIRM_BUY_SHEILD,
		VIDEO_REWARD,
		NO_VIDEO_REWARD,
		CHANGE_EQUIPED_GUNS,
		DAILY_BONUS,
		GAME_COMEPLETE
	}

	/// <summary>
	/// Passed to tabController.SwitchTab to choose which tab the shared INVENTORY_BOOST screen
	/// opens on.
	/// </summary>
	public enum INVENTORY_TABS
	{
		GOLD_GOLD,
		CASH_TAB,
		ITEMS_TAB,
		BOOST_TAB
	}

	public UILabel rewardedGoldLabel;
	/// <summary>
	/// Static, so the boost chosen in showBoostScreen outlives this menu instance; it keeps its
	/// previous value when the clicked object has no PlayerItemBoost.
	/// </summary>
	public static InventoryManager.BOOST_TYPES boostSelectedType = InventoryManager.BOOST_TYPES.AMMO;
	
	public GameObject changeCash;
	public UILabel playerRank;
	public UILabel playerGold;
	public UILabel playerCash;
	
	public GameObject MainMenuBg;
	public GameObject DimeBg;
	public GameObject currentSubMenu;
	public GameObject currentActiveScreen;
	public GameObject[] ScreenList;
	public GameObject[] SubMenusList;
	public ToggleTabsController tabController;
	
	/// <summary>
	/// Holds every screen id reached through switchToMissionScreen. Start leaves it as [MAIN_MENU,
	/// MAIN_MENU], because both switchToMissionScreen and Start add an entry.
	/// </summary>
	public List<int> mainScreensBackStack = new List<int>();

	// level difficulties
	public int lastMainScreenId;
	public int currentMainScreenId;
	public GameObject[] difficultyLevels;

	// UILabels
	public UILabel[] MissionLabels;
	/// <summary>
	/// Counts back presses that land on the main menu. switchToMissionScreen resets it and
	/// switchBackScreen does not, so two back presses in a row at the main menu reach 2 and quit.
	/// </summary>
	int countBack = 0;
	/// <summary>
	/// When true, BackHandling closes currentSubMenu instead of moving between screens.
	/// </summary>
	public bool isSubmenuVisible = false;
	
	// floating
	public GameObject floatingCahObject;
	public UILabel floatingCashLabel;
	public GameObject floatingGoldObject;
	public UILabel floatingGoldhLabel;

	// slider
	public UISlider slider;

	void Start () {
		// currentActiveScreen must already reference a screen object, because
		// switchToMissionScreen deactivates it before activating the new one.
		switchToMissionScreen(SCREEN_NAMES.MAIN_MENU.GetHashCode());
		lastMainScreenId = (SCREEN_NAMES.MAIN_MENU).GetHashCode();
		currentMainScreenId = (SCREEN_NAMES.MAIN_MENU).GetHashCode();
		
		mainScreensBackStack.Add(lastMainScreenId);
		
		// register with manageers for mission controller.
		SingeltonBase<MenuManager>.Instance.register(MenuManagerEnums.MenuManager.MainMenuManager,base.gameObject);
		
		// set the last mission selected in user prefs
		UserPrefs.currentMissionNo = UserPrefs.lastMissionSelected[UserPrefs.currentEnvironmentNo];
		
		// Example: rank 3 gives a slider value of 0.3, and rank 0 is raised to the 0.1 floor.
		rankSliderValue();
		// playerdata
		playerRank.text = SingeltonBase<PlayerDataController>.Instance.playerData.getPlayerRank().ToString();
		playerGold.text = SingeltonBase<PlayerDataController>.Instance.playerData.getPlayerGold().ToString();
		playerCash.text = SingeltonBase<PlayerDataController>.Instance.playerData.getPlayerCash().ToString();
		
		// The rank-up popup appears on every Start until giveRankUpRewardsToPlayer clears
		// isRankUp.
		if(SingeltonBase<PlayerRankController>.Instance.isRankUp){
			ShowSubScreen(SUB_SCREEN_NAMES.RANK_UP.GetHashCode());
		}
		
		// for welcome back
		if(UserPrefs.isGameStart)
		{
			WelcomeBack();
		}
		
	}

	void rankSliderValue()
	{
		slider.sliderValue = (SingeltonBase<PlayerDataController>.Instance.playerData.getPlayerRank()) / 10f;
		if(slider.sliderValue < 0.1f)
		{
			slider.sliderValue = 0.1f;
		}
	}
	
	void OnEnable()
	{
	
		try{
			// For a lastCompletedLevel from 1 to 18, only the difficultyLevels entry whose index
			// equals that mission's difficulty ordinal is activated. Any other value resets
			// progress to mission 1 and shows the game-complete popup.
			if(MissionManager.mission != null && MissionManager.mission.Length > 0){
				if(SingeltonBase<PlayerDataController>.Instance.playerData.lastCompletedLevel > 0 && SingeltonBase<PlayerDataController>.Instance.playerData.lastCompletedLevel < 19)
				{
					// lastCompletedLevel is 1-based while the mission array is 0-based, so level 5
					// reads mission[4].
					MissionControler.MISSION_DIFFICULTY dif = MissionManager.mission[SingeltonBase<PlayerDataController>.Instance.playerData.lastCompletedLevel-1].mission_difficulty;
					for(int i=0;i<difficultyLevels.Length;i++)
					{
						
						if(dif.GetHashCode() == i)
						{
							difficultyLevels[i].SetActive(true);
						}
						else
						{
							difficultyLevels[i].SetActive(false);
						}
						
					}
				}
				else
				{
					// set game completed
					SingeltonBase<PlayerDataController>.Instance.playerData.lastCompletedLevel = 1;
					UserPrefs.currentMissionNo = 1;
					ShowSubScreen(SUB_SCREEN_NAMES.GAME_COMEPLETE.GetHashCode());
					
					// lastCompletedLevel was just set to 1, so this always reads mission[0].
					MissionControler.MISSION_DIFFICULTY dif = MissionManager.mission[SingeltonBase<PlayerDataController>.Instance.playerData.lastCompletedLevel-1].mission_difficulty;
					for(int i=0;i<difficultyLevels.Length;i++)
					{
						
						if(dif.GetHashCode() == i)
						{
							difficultyLevels[i].SetActive(true);
						}
						else
						{
							difficultyLevels[i].SetActive(false);
						}
						
					}
					
				}
			}
		
		}catch(UnityException){
		}
		
		// show DailyBonus
		if(SubMenusList[SUB_SCREEN_NAMES.DAILY_BONUS.GetHashCode()].GetComponent<DailyRewardMenuData>().isRewardAvailable()==true){
			SubMenusList[SUB_SCREEN_NAMES.DAILY_BONUS.GetHashCode()].SetActive(true);
		}
		
		for(int i=0;i<MissionLabels.Length;i++)
		{
			MissionLabels[i].text = "Mission "+SingeltonBase<PlayerDataController>.Instance.playerData.lastCompletedLevel;
			
		}
		
	}
	
	public void WelcomeBack()
	{
		DateTime now = DateTime.Now;
        DateTime LastPlayedtime;
		// The stored value is a DateTime binary form, which DateTime.FromBinary turns back into a
		// time.
		long temp= Convert.ToInt64( UserPrefs.lastPlayDateTime);
        LastPlayedtime = DateTime.FromBinary(temp);
			
		// 1440 minutes is one full day since the last session; a stored value of zero skips the
		// popup.
		if (now.Subtract(LastPlayedtime).TotalMinutes >= 1440 && temp != 0) 
		{
			ShowSubScreen(SUB_SCREEN_NAMES.WEL_COME_BACK.GetHashCode());
		}
		// Cleared so the check runs only once per game start.
		UserPrefs.isGameStart = false;
		
	}

	public void RefreshPlayerData()
	{
		playerRank.text = SingeltonBase<PlayerDataController>.Instance.playerData.getPlayerRank().ToString();

		// The label text is the previous value, so it must be plain integer text; Start and
		// CountTo only ever write integers there.
		int prevGold = (int)int.Parse(playerGold.text);
		long diffGold = SingeltonBase<PlayerDataController>.Instance.playerData.getPlayerGold() - prevGold;
		StartCoroutine(CountTo(playerGold, SingeltonBase<PlayerDataController>.Instance.playerData.getPlayerGold(), prevGold));

		int prevCash =(int)int.Parse(playerCash.text);
		long diffCash = (SingeltonBase<PlayerDataController>.Instance.playerData.getPlayerCash() - prevCash);
		StartCoroutine(CountTo(playerCash, SingeltonBase<PlayerDataController>.Instance.playerData.getPlayerCash(), prevCash));
		
		// Example: cash label 100 and saved cash 150 give a diff of 50, so the label counts up
		// from 100 to 150 and "+50" floats. A diff of -30 shows "-30", and no change shows
		// nothing.
		if(diffCash>0)
			showFloatingCash("+"+diffCash);
		else if(diffCash <0)
			showFloatingCash("-"+(-diffCash));
		
		if(diffGold>0)
			showFloatingGold("+"+diffGold);
		else if(diffGold < 0)
			showFloatingGold("-"+(-diffGold));	
		
	}
	
	/// <summary>
	/// The label animates to the saved cash, but the floating text shows the caller's Value rather
	/// than the computed difference.
	/// </summary>
	public void PlayerBulletsCase(int Value)
	{
			
			int prevCash=(int)int.Parse(playerCash.text);
			StartCoroutine(CountTo(playerCash, SingeltonBase<PlayerDataController>.Instance.playerData.getPlayerCash(),prevCash));

			showFloatingCash("-"+Value);
	}
	
	IEnumerator CountTo(UILabel label, long target, int startingValue )
	{
		// Counting starts after 1.4 seconds and lasts 0.7 seconds.
		yield return new WaitForSeconds(1.4f); // delay to show updated rank
		
		float duration = 0.7f; // how many seconds to spend counting
     	int start = startingValue;
     	float timer = 0.0f;
 
     	while(timer < duration)
     	{
        	float progress = timer / duration;
          
        	// Example: from 100 toward 150, with the timer at 0.35 seconds, progress is 0.5 and
        	// the label shows 125.
        	startingValue = (int) Mathf.Lerp(start, target, progress);
        	label.text = startingValue.ToString();
        	yield return null;
        	timer += Time.deltaTime;
     	}

     	// The loop exits before progress reaches 1, so the exact target is written here.
     	label.text = target.ToString();
	}
	
	public void showFloatingCash(string cashLabel)
	{
		floatingCahObject.SetActive(true);
		floatingCashLabel.text = cashLabel;
	}
	
	public void showFloatingGold(string cashLabel)
	{
		floatingGoldObject.SetActive(true);
		floatingGoldhLabel.text = cashLabel;
	}
	
	public void loadtest()
	{
		LoadLevel(9);
	}
	
	public void loadEasyLevel()
	{
		LoadLevel(SingeltonBase<PlayerDataController>.Instance.playerData.lastCompletedLevel);
	}
	public void loadMediumLevel()
	{
		LoadLevel(SingeltonBase<PlayerDataController>.Instance.playerData.lastCompletedLevel);
	}
	public void loadHardLevel()
	{
		LoadLevel(SingeltonBase<PlayerDataController>.Instance.playerData.lastCompletedLevel);
	}
	public void loadBossLevel()
	{
		LoadLevel(SingeltonBase<PlayerDataController>.Instance.playerData.lastCompletedLevel);
	}
	public void loadBonusLevel()
	{
		LoadLevel(SingeltonBase<PlayerDataController>.Instance.playerData.lastCompletedLevel);
	}



	/// <summary>
	/// During the MAIN_MENU_PLAY tutorial step, player data is saved and loading starts at once.
	/// Otherwise, the choice is saved, mission stats are filled and the missions screen opens.
	/// </summary>
	public void LoadLevel(int levelNo)
	{
		if(TutorialController.instance.currentState==TutorialController.TutorialState.MAIN_MENU_PLAY)
		{
			SingeltonBase<PlayerDataController>.Instance.Save();
			UserPrefs.currentMissionNo = levelNo;
			// Remembered per environment, so Start restores this mission the next time the menu
			// opens in the same environment.
			UserPrefs.lastMissionSelected[UserPrefs.currentEnvironmentNo] = UserPrefs.currentMissionNo;
			UserPrefs.Save();
			playLevel();
		}
		else
		{
			UserPrefs.currentMissionNo = levelNo;			
			UserPrefs.lastMissionSelected[UserPrefs.currentEnvironmentNo] = UserPrefs.currentMissionNo;
			UserPrefs.Save();
			setStats();
			switchToMissionScreen(SCREEN_NAMES.MISSIONS.GetHashCode());
		}	
	}

	
	// switching screens
	void switchToMissionScreen(int id)
	{
		SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND);
		
		// update last and current main screen id's
		lastMainScreenId = currentMainScreenId;
		currentMainScreenId = id;
		currentActiveScreen.SetActive(false);
		ScreenList[id].SetActive(true);
		currentActiveScreen = ScreenList[id];
		
		countBack=0;
		if(id == (SCREEN_NAMES.MAIN_MENU).GetHashCode() )
		{
			MainMenuBg.SetActive(true);
			DimeBg.SetActive(false);
		}
		else
		{
			MainMenuBg.SetActive(false);
			DimeBg.SetActive(true);
		}
		// Every forward switch is pushed, including a switch to a screen that is already showing.
		mainScreensBackStack.Add(currentMainScreenId);
		logGAEvent(id);
	}
	
	/// <summary>
	/// Shows a screen without pushing to the back stack or resetting countBack, since BackHandling
	/// has already popped the stack.
	/// </summary>
	void switchBackScreen(int id)
	{
		SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND);
		
		currentActiveScreen.SetActive(false);
		ScreenList[id].SetActive(true);
		currentActiveScreen = ScreenList[id];
		
		if(id == (SCREEN_NAMES.MAIN_MENU).GetHashCode() )
		{
			MainMenuBg.SetActive(true);
			DimeBg.SetActive(false);
		}
		else
		{
			MainMenuBg.SetActive(false);
			DimeBg.SetActive(true);
		}
		logGAEvent(id);
	}
	
	public void BackHandling()
	{
		if(isSubmenuVisible){
			hideSubScreenByBack();
			return;
		} else if(mainScreensBackStack.Count>2){
			currentMainScreenId = mainScreensBackStack[mainScreensBackStack.Count-2];
			lastMainScreenId = mainScreensBackStack[mainScreensBackStack.Count-3];
			mainScreensBackStack.RemoveAt(mainScreensBackStack.Count-1);
			
		} else if(mainScreensBackStack.Count>1){
			currentMainScreenId = mainScreensBackStack[mainScreensBackStack.Count-2];
			lastMainScreenId = mainScreensBackStack[mainScreensBackStack.Count-2];
			mainScreensBackStack.RemoveAt(mainScreensBackStack.Count-1);
		}
		// Example: from [0,0], back pops to [0] and raises countBack to 1; a second back raises it
		// to 2 and quits.
		if(currentMainScreenId == (SCREEN_NAMES.MAIN_MENU).GetHashCode())
		{
			countBack++;
		}
		if(countBack >=2)
		{
			Application.Quit();
			return;
		}
		switchBackScreen(currentMainScreenId);
	}
	
	public void showWeaponScreen()
	{
		switchToMissionScreen(SCREEN_NAMES.WEAPON_SCREEN.GetHashCode());
	}
	
	/// <summary>
	/// Only one overlay is tracked, so showing a second overlay makes back close just the newest
	/// one.
	/// </summary>
	public void ShowSubScreen(int id)
	{
		currentSubMenu = SubMenusList[id];
		isSubmenuVisible = true;
		SubMenusList[id].SetActive(true);
	}

	public void hideSubScreen(int id)
	{
		SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND);
		isSubmenuVisible = false;
		// SendMessage starts the overlay's hide animation. The object is deactivated 0.5 seconds
		// later so the animation can play.
		SubMenusList[id].SendMessage("playHideAnimation");
		StartCoroutine(waitToHideSubScreen(id));
		
	}


	public void hideSubScreenByBack()
	{
		// The Unity object check skips the hide when no overlay was ever shown or when it has been
		// destroyed. currentSubMenu is not cleared afterwards.
		if(currentSubMenu)
		{
			isSubmenuVisible = false;
			currentSubMenu.SendMessage("playHideAnimation");
			StartCoroutine(waitToHideSubScreenByBack(currentSubMenu));
		}
	}

	IEnumerator waitToHideSubScreen(int id)
	{
		yield return new WaitForSeconds(0.5f);
		SubMenusList[id].SetActive(false);
	}

	/// <summary>
	/// Takes the object as a parameter, so changing currentSubMenu during the delay does not change
	/// which overlay is deactivated.
	/// </summary>
	IEnumerator waitToHideSubScreenByBack(GameObject currentSubMenu)
	{
		yield return new WaitForSeconds(0.5f);
		currentSubMenu.SetActive(false);
	}
	
	public override void onClickFunction(ButtonNames.ButtonName btnName, GameObject btn)
	{
		switch(btnName)
		{
		case ButtonNames.ButtonName.LEVEL: //this is deprecated
			break;
		case ButtonNames.ButtonName.ADDCASH:
			SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND,GameManager.GameState.BANKSCREEN);
			break;
		// PLAY and BUYGUN both open the weapon screen and differ only in the transitionFromBuyGun
		// flag they set first.
		case ButtonNames.ButtonName.PLAY:            
            UserPrefs.transitionFromBuyGun = false;
			SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND,GameManager.GameState.WEAPONSCREEN);
			break;
		case ButtonNames.ButtonName.BUYGUN:
			UserPrefs.transitionFromBuyGun = true;
			SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND,GameManager.GameState.WEAPONSCREEN);
			break;
		
		case ButtonNames.ButtonName.FREECASH: //this is Free Gold
			// Same ad request as freeGold; the flag marks the ad as one that pays a reward.
			UnityAdsHelper.isRewardedAd = true;
			UnityAdsHelper.ShowAd("rewardedVideoZone");
			break;
		
		case ButtonNames.ButtonName.FACEBOOK: 
			ShowFacebook();
			break;
		case ButtonNames.ButtonName.MOREGAMES:
			MoreGames();
			break;
		case ButtonNames.ButtonName.TWITTER: 
			ShowTwitter();
			break;
		case ButtonNames.ButtonName.SETTINGS:
			SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND,GameManager.GameState.SETTINGS);
			break;
		case ButtonNames.ButtonName.NEXT:
			SlideRight();
			break;
		case ButtonNames.ButtonName.PREV:
			SlideLeft();
			break;
		
		
		}
	}
	
	void showSetting()
	{
	}


	public void SwitchToInventory()
	{
		switchToMissionScreen(SCREEN_NAMES.INVENTORY.GetHashCode());
	}
	
	public void SwitchToMainMenuScreen()
	{
		switchToMissionScreen(SCREEN_NAMES.MAIN_MENU.GetHashCode());
	}

	
	/// <summary>
	/// The four store entry points all open the single INVENTORY_BOOST screen and differ only in
	/// the tab they select first.
	/// </summary>
	public void showBoostScreen(GameObject go)
	{
		PlayerItemBoost pb = go.GetComponent<PlayerItemBoost>();
		if(pb) {
			boostSelectedType = pb.boostType;
		}
		tabController.SwitchTab(INVENTORY_TABS.BOOST_TAB);
		switchToMissionScreen(SCREEN_NAMES.INVENTORY_BOOST.GetHashCode());
	}

	public void showItemsScreen(GameObject go)
	{
		tabController.SwitchTab(INVENTORY_TABS.ITEMS_TAB);
		switchToMissionScreen(SCREEN_NAMES.INVENTORY_BOOST.GetHashCode());
	}
	
	public void showGoldScreen(GameObject go)
	{
		tabController.SwitchTab(INVENTORY_TABS.GOLD_GOLD);
		switchToMissionScreen(SCREEN_NAMES.INVENTORY_BOOST.GetHashCode());
	}

	public void showCashScreen(GameObject go)
	{
		tabController.SwitchTab(INVENTORY_TABS.CASH_TAB);
		switchToMissionScreen(SCREEN_NAMES.INVENTORY_BOOST.GetHashCode());
	}
	
	public void showCahOrGoldScreen()
	{
		// Passing null is acceptable because these screen methods do not read their argument.
		if(isOutOfGoldScenero)
		{
			showGoldScreen(null);
		}
		else
		{
			showCashScreen(null);
		}
		hideSubScreen(SUB_SCREEN_NAMES.OUT_OF_CASH.GetHashCode());
	}
	
	public void hideCahOrGoldScreen()
	{
		hideSubScreen(SUB_SCREEN_NAMES.OUT_OF_CASH.GetHashCode());
	}
	
	public void playLevel()
	{
		SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND,GameManager.GameState.LOADING);
		// The tutorial is marked done once the mission-accept step is reached or any mission after
		// the first is played, and that state is saved as its ordinal.
		if(TutorialController.instance.currentState==TutorialController.TutorialState.MISSION_ACCEPT||UserPrefs.currentMissionNo>1)
		{
			TutorialController.instance.currentState = TutorialController.TutorialState.DONE;
			SingeltonBase<PlayerDataController>.Instance.playerData.tutorialState = TutorialController.TutorialState.DONE.GetHashCode();
			SingeltonBase<PlayerDataController>.Instance.Save();
		}
	}
	
	public void ShowFacebook()
	{
		SingeltonBase<GAManager>.Instance.LogDesignEvent("MainMenu:Facebook");
		SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND);
        UserPrefs.isFbFan = true;
        SingeltonBase<GameManager>.Instance.SubmitAchievement();
		Application.OpenURL("http://www.facebook.com/100000000000000");
	}

    public void playButtonSound()
    {
        SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND);
    }
	
	public void ShowTwitter()
	{
		SingeltonBase<GAManager>.Instance.LogDesignEvent("MainMenu:Twitter");
		SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND);
        UserPrefs.isTwitterAnnouncer = true;
        SingeltonBase<GameManager>.Instance.SubmitAchievement();
		Application.OpenURL("http://www.twitter.com/Brilaro");
	}
	
    public void MoreGames()
    {
        SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND);
		SingeltonBase<GAManager>.Instance.LogDesignEvent("MainMenu:MoreGames");
        // Picks the store link scheme that matches the build's store.
        if(UserPrefs.isAmazonBuild)
			Application.OpenURL("amzn://apps/android?s=com.brilaro");
		else
			Application.OpenURL("market://search?q=brilaro");

    }
	
	void setStats()
	{
		gameObject.GetComponent<MissionStatsController>().setStats();
	}
	
	public void SlideRight()
	{
	}
	
	public void SlideLeft()
	{
	}
	
	public void getRewardNotification()
	{
		ScreenList[1].SetActive(false);
	}
	
	public void Settings()
	{
		SingeltonBase<GAManager>.Instance.LogDesignEvent("MainMenu:Settings");
		ShowSubScreen(SUB_SCREEN_NAMES.SETTINGS.GetHashCode()); 

	}
	
	public void HideSettings()
	{
		hideSubScreen(SUB_SCREEN_NAMES.SETTINGS.GetHashCode());
	}
	
	public void HidePurchaseSucessfullMenu()
	{
		hideSubScreen(SUB_SCREEN_NAMES.PURCHASE_SUCCESSFUL.GetHashCode());
	}

	public void showPurchaseSucessfullMenu()
	{
		ShowSubScreen(SUB_SCREEN_NAMES.PURCHASE_SUCCESSFUL.GetHashCode());	
	}

	public void hideSubmenu(GameObject go)
	{
		SubMenuInfo i = go.GetComponent<SubMenuInfo>();
		if(i)
		{
			// SubMenuInfo.screenName is turned into a SubMenusList index by its ordinal; objects
			// without that component are ignored.
			hideSubScreen(i.screenName.GetHashCode());	
		}
	}
	
	void updatePanelAlpha(float alpha)
	{
		changeCash.GetComponent<UIPanel>().alpha = alpha;
	}

	public void ShowVideoRewardMenu()
	{
		rewardedGoldLabel.text = Constants.rewardedGoldAmount.ToString();
		ShowSubScreen(SUB_SCREEN_NAMES.VIDEO_REWARD.GetHashCode()); 
	}

	public void HideVideoRewardMenu()
	{
		hideSubScreen(SUB_SCREEN_NAMES.VIDEO_REWARD.GetHashCode()); 
		// Saved before refreshing so that RefreshPlayerData reads the new gold and floats the
		// difference from the old label value.
		SingeltonBase<PlayerDataController>.Instance.playerData.setPlayerGold(Constants.rewardedGoldAmount);
		SingeltonBase<PlayerDataController>.Instance.Save();
		RefreshPlayerData();
	}
	
	public void ShowNoVideoRewardMenu()
	{
		ShowSubScreen(SUB_SCREEN_NAMES.NO_VIDEO_REWARD.GetHashCode()); 
	}
	
	public void HideNoVideoRewardMenu()
	{
		hideSubScreen(SUB_SCREEN_NAMES.NO_VIDEO_REWARD.GetHashCode()); 
	}

	public void freeGold()
	{
		UnityAdsHelper.isRewardedAd = true;
		UnityAdsHelper.ShowAd("rewardedVideoZone");	
	}
	
	public void giveRankUpRewardsToPlayer()
	{
		SingeltonBase<PlayerRankController>.Instance.isRankUp = false;
		// rankData is 0-based while rank is 1-based, so rank 2 reads rankData[1]. Cash, gold and
		// bullets all come from that entry, and bullets are added only to the first gun.
		SingeltonBase<PlayerDataController>.Instance.playerData.setPlayerCash(SingeltonBase<PlayerRankController>.Instance.rankData[SingeltonBase<PlayerDataController>.Instance.playerData.getPlayerRank()-1].Cash);
		SingeltonBase<PlayerDataController>.Instance.playerData.setPlayerGold(SingeltonBase<PlayerRankController>.Instance.rankData[SingeltonBase<PlayerDataController>.Instance.playerData.getPlayerRank()-1].Gold);
		SingeltonBase<PlayerDataController>.Instance.playerData.GunsList[0].totalBullets = SingeltonBase<PlayerDataController>.Instance.playerData.GunsList[0].totalBullets + SingeltonBase<PlayerRankController>.Instance.rankData[SingeltonBase<PlayerDataController>.Instance.playerData.getPlayerRank()-1].bullets;
		SingeltonBase<PlayerDataController>.Instance.Save();
		RefreshPlayerData();
	}
	
	public void logGAEvent(int id)
	{
		// MAIN_MENU has no case, so returning to the main menu logs nothing.
		SCREEN_NAMES screenName = (SCREEN_NAMES) id;
		switch(screenName)
		{
		case SCREEN_NAMES.INVENTORY_BOOST:
			SingeltonBase<GAManager>.Instance.LogDesignEvent("MainMenu:Store");
			break;
		case SCREEN_NAMES.MISSIONS:
			SingeltonBase<GAManager>.Instance.LogDesignEvent("MainMenu:Mission");
			break;
		case SCREEN_NAMES.WEAPON_SCREEN:
			SingeltonBase<GAManager>.Instance.LogDesignEvent("MainMenu:Weapons");
			break;
		case SCREEN_NAMES.INVENTORY:
			SingeltonBase<GAManager>.Instance.LogDesignEvent("MainMenu:Inventory");
			break;
		}
	}
	
	
}
