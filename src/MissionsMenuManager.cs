/*
 * Drives the mission-select screen. Every frame it shows or hides the back and forward buttons for
 * the current mission, and once after a completed mission it starts the slide animation. Clicks
 * are handled only while the game state is MISSIONSSCREEN. PLAY equips the selected weapon, checks
 * the unlock and spends energy before loading. BUYGUN either equips a recommended weapon or passes
 * a purchase to a buy state, leaving the details in ParameterValues for getValues to return.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MissionsMenuManager : IMenuManager
{
    /// <summary>
    /// Holds the previous game state. It is stored only when a shield purchase starts.
    /// </summary>
    public static GameManager.GameState state;
    public GameObject MissionScreenPanel;

    public GameObject backwardButton;
    public GameObject forwardButton;
    /// <summary>
    /// Set when PLAY cannot spend the mission's energy. This class only ever sets it to true.
    /// </summary>
    public static bool refillEnergy = false;

    /// <summary>
    /// Reset in Start, and set when BUYGUN begins a purchase from this screen.
    /// </summary>
    public static bool isMissionScreenBuy;

    public List<System.Object> ParameterValues;

    void Start()
    {
        Time.timeScale = 1f;
        isMissionScreenBuy = false;
        sendReferenceToMenuManager();
    }

    void Update ()
    {
        disableFirstLastButton();
	    // Clearing the flag straight away keeps the coroutine from being started again on the next
	    // frame.
	    if(UserPrefs.animateMissionScreen)
        {
            StartCoroutine(AnimateToNextMissionAfterMissionComplete());
            UserPrefs.animateMissionScreen = false;
            UserPrefs.isMissionCompleted = false;
        }
	}

    private void sendReferenceToMenuManager()
    {
        SingeltonBase<MenuManager>.Instance.register(MenuManagerEnums.MenuManager.MissionsMenuManager, gameObject);
    }

    public override void onClickFunction(ButtonNames.ButtonName btnName, GameObject btn)
    {
       // Clicks that arrive while any other game state is current are dropped.
       if(SingeltonBase<GameManager>.Instance.GetCurrentGameState() == GameManager.GameState.MISSIONSSCREEN)
       { 
        switch (btnName)
        {
            case ButtonNames.ButtonName.HOME:
                SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.MAINMENU);
                break;
            case ButtonNames.ButtonName.ADDCASH:
                SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.BANKSCREEN);
                break;
            case ButtonNames.ButtonName.MOVEBACKWARD:
                SlideLeft();
                break;
            case ButtonNames.ButtonName.MOVEFORWARD:
                SlideRight();
                break;
            case ButtonNames.ButtonName.PLAY:
                // selectedWeapons[0] holds a 1-based weapon id. For example, id 3 makes index 2
                // current, and the loop below activates weaponsList[2] and deactivates every other
                // entry.
                WeaponController.currentWeaponId = UserPrefs.selectedWeapons[0] - 1;
                for (int i = 0; i < WeaponController.weaponsList.Length; i++)
                {
                    if (i+1 == UserPrefs.selectedWeapons[0])
                    {
                        WeaponController.weaponsList[i].Active = true;
                    }
                    else
                    {
                        WeaponController.weaponsList[i].Active = false;
                    }
                }

                // A locked level goes to the unlock screen. An unlocked level starts only if
                // SubtractEnergy succeeds for the mission's energy cost; otherwise refillEnergy is
                // raised and nothing loads.
                if (MissionScreenStatus.LevelIsUnlocked(UserPrefs.currentMissionNo, UserPrefs.currentEnvironmentNo))
                {
                    if (SingeltonBase<GameManager>.Instance.SubtractEnergy(MissionManager.mission[UserPrefs.currentMissionNo - 1].energyToConsume))
                    {
                        // Stats are reset before switching to LOADING, and the mission number is
                        // then recorded as the last played level.
                        MissionManager.ResetCurrentMissionStats();
                        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.LOADING);
                        UserPrefs.lastPlayedLevel = UserPrefs.currentMissionNo;
                    }
                    else
                    {
                        refillEnergy = true;
                    }
                }
                else
                {
                    SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.UNLOCKMISSION);

                }
                break;
            case ButtonNames.ButtonName.STORE:
                SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.STORE);
                break;
            case ButtonNames.ButtonName.BUYGUN:
                // Clicking an item whose label reads EQUIPPED does nothing.
                if (btn.transform.GetComponentInChildren<UILabel>().text == "EQUIPPED")
                {
                    return;
                }
                isMissionScreenBuy = true;

                // The mission number is read from the name of the button's great-grandparent
                // object. Everything from the eighth character on must parse as an integer, or
                // int.Parse throws.
                int currentmissionIndex = int.Parse(btn.transform.parent.parent.parent.name.Substring(7));
                int index = 0;
                
                    // The recommended item depends on both the mission and the current
                    // environment. It is a 1-based id that runs through weapons, then health kits,
                    // then items cast to Shield.
                    index = MissionManager.mission[currentmissionIndex - 1].recommendedItems[UserPrefs.currentEnvironmentNo];
                
                
               
                // The id's range picks the branch. With, say, 6 weapons and 3 health kits, ids 1
                // to 6 are weapons, 7 to 9 are equipment, and 10 upward are shields.
                if (index<=WeaponController.weaponsCount)
                {
                    // A weapon that is neither unlocked nor selected goes to BUYWEAPON with its
                    // id. Otherwise the weapon is equipped at once, saved, and the gun status is
                    // refreshed.
                    if (!StoreMenuStatus.IsWeaponUnlocked(index) && !StoreMenuStatus.IsWeaponSelected(index))
                    {
                        ParameterValues = new List<System.Object>();
                        ParameterValues.Add(index);
                        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.BUYWEAPON);
                    }
                    else
                    {
                        UserPrefs.selectedWeapons[0] = index;
                        UserPrefs.Save();
                        gameObject.GetComponent<MissionScreenStatus>().SetGunsStatus();
                    }
                }
                else if (index<=WeaponController.weaponsCount + WeaponController.healthKitCount)
                {
                    UISprite _awardSprite = btn.GetComponentInChildren<UISprite>();
                    ParameterValues = new List<System.Object>();
                    // An equipment purchase passes the 0-based item index, the button, its sprite,
                    // and a fixed 1 in the slot where shields pass their strength.
                    ParameterValues.Add(index-1);
                    ParameterValues.Add(btn);
                    ParameterValues.Add(_awardSprite);
                    ParameterValues.Add(1);
                    SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.BUYEQUIPMENT);
                }
                else
                {
                    UILabel _offerInfo = btn.GetComponentInChildren<UILabel>();
                    UISprite _offerSprite = btn.GetComponentInChildren<UISprite>();
                    // The shield's strength is the Damage of the item at the 0-based index.
                    int shieldStrength = ((Shield)WeaponController.itemsList[index - 1]).Damage;
                    state = SingeltonBase<GameManager>.Instance.GetPreviousGameState();

                    ParameterValues = new List<System.Object>();
                    ParameterValues.Add(index - 1 );
                    ParameterValues.Add(btn);
                    ParameterValues.Add(_offerSprite);
                    ParameterValues.Add(shieldStrength);
                    SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.BUYEQUIPMENT);
                }

                break;
            case ButtonNames.ButtonName.FREECASH:
                // The ad is flagged as rewarded before it is shown.
                UnityAdsHelper.isRewardedAd = true;
                UnityAdsHelper.ShowAd("rewardedVideoZone");
                break;
        }
       }
    }

    public void BackActionListner()
    {
        SingeltonBase<MenuManager>.Instance.SwitchPreviousMenu();
    }

    public void SlideRight()
    {
    }

    public void SlideLeft()
    {

    }

    IEnumerator AnimateToNextMissionAfterMissionComplete()
    {
        // Waits 1.5 s of scaled time, which advances because Start set the time scale to 1. It
        // then slides to the next mission and tweens the panel in from x = -1 over 0.8 s.
        yield return new WaitForSeconds(1.5f);
        SlideRight();
        iTween.MoveFrom(MissionScreenPanel, iTween.Hash("x", -1f, "time", .8f));

    }
    public void disableFirstLastButton()
    {
        // Forward is hidden on the last mission of the current environment and back is hidden on
        // mission 1, so neither end offers a slide past it.
        if (UserPrefs.currentMissionNo == UserPrefs.totalMissions[UserPrefs.currentEnvironmentNo])
        {
            forwardButton.SetActive(false);
        }
        else
        {
            forwardButton.SetActive(true);
        }
        if (UserPrefs.currentMissionNo == 1 )
        {
            backwardButton.SetActive(false);
        }
        else
        {
            backwardButton.SetActive(true);
        }
    }

    public void updateStatus()
    {
        gameObject.GetComponent<MissionScreenStatus>().SetGunsStatus();
    }

    /// <summary>
    /// Returns the list built by the most recent BUYGUN purchase click.
    /// </summary>
    public List<System.Object> getValues()
    {
        return ParameterValues;
    }

}
