/*
 * Handles taps on the missions screen. Start registers this GameObject with the MenuManager
 * singleton and restores the mission last chosen in the current environment. onClickFunction acts
 * only while GameManager reports MISSIONSSCREEN. Level buttons record and save the chosen mission.
 * Play equips the first selected weapon and starts loading only when the mission is unlocked and
 * its energy cost is accepted. The buy-gun button fills ParameterValues and then switches to a buy
 * state, so the list is complete before ChangeState runs; getValues returns that list as last
 * built.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelsMenuManager : IMenuManager {

	/// <summary>
	/// Set when Play is pressed on an unlocked mission but SubtractEnergy returns false; nothing in
	/// this class clears it.
	/// </summary>
	public static bool refillEnergy = false;
	/// <summary>
	/// Set to true each time the buy-gun button gets past the EQUIPPED check; this class never
	/// resets it.
	/// </summary>
	public static bool isMissionScreenBuy;
	/// <summary>
	/// Holds GameManager's previous state, captured only in the shield branch of the buy-gun button
	/// just before switching to BUYEQUIPMENT.
	/// </summary>
	public static GameManager.GameState state;
	/// <summary>
	/// Rebuilt for each purchase popup, with a layout that depends on the item kind. A weapon gives
	/// one-based index, button, button. A health kit or shield gives zero-based index, button, icon
	/// sprite, then 1 or the shield's Damage.
	/// </summary>
	public List<object> ParameterValues;

	void Start ()
	{
		sendReferenceToMenuManager();
		// lastMissionSelected is indexed by environment number, so reopening an environment
		// reselects the mission last tapped there.
		UserPrefs.currentMissionNo = UserPrefs.lastMissionSelected[UserPrefs.currentEnvironmentNo];

	}
	void Update ()
	{

	    
    }
   private void sendReferenceToMenuManager() 
   {
		SingeltonBase<MenuManager>.Instance.register(MenuManagerEnums.MenuManager.MissionsMenuManager, this.gameObject);
  	}
	
	public override void onClickFunction(ButtonNames.ButtonName btnName,GameObject btn) 
	{
		// Clicks arriving in any other game state fall through with no effect.
		if(SingeltonBase<GameManager>.Instance.GetCurrentGameState()== GameManager.GameState.MISSIONSSCREEN)
		{
			switch(btnName) {
			case  ButtonNames.ButtonName.LEVEL:
                // The level button's GameObject name must be a plain integer mission number, since
                // int.Parse throws on anything else.
                UserPrefs.currentMissionNo = int.Parse(btn.transform.name);
                UserPrefs.lastMissionSelected[UserPrefs.currentEnvironmentNo] = UserPrefs.currentMissionNo;
                // Saved at once so the choice is what Start restores the next time this screen
                // opens.
                UserPrefs.Save();
				SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
				break ;
			case ButtonNames.ButtonName.BACK:
				SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND,GameManager.GameState.ENVIRONEMNTS);
				break;
            case ButtonNames.ButtonName.ADDCASH:
                SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.BANKSCREEN);
                break;
			case ButtonNames.ButtonName.PLAY:

                    // selectedWeapons holds one-based weapon numbers, while currentWeaponId and
                    // weaponsList are zero-based. For example, selected weapon 3 gives
                    // currentWeaponId 2 and leaves only weaponsList[2] active.
                    WeaponController.currentWeaponId = UserPrefs.selectedWeapons[0] - 1;
                    for (int i = 0; i < WeaponController.weaponsList.Length; i++)
                    {
                        if (i + 1 == UserPrefs.selectedWeapons[0])
                        {
                            WeaponController.weaponsList[i].Active = true;
                        }
                        else
                        {
                            WeaponController.weaponsList[i].Active = false;
                        }

                    }

                    // A locked mission goes to UNLOCKMISSION. An unlocked one still has to pay its
                    // energy cost, read from the zero-based mission array at currentMissionNo - 1.
                    if (MissionScreenStatus.LevelIsUnlocked(UserPrefs.currentMissionNo, UserPrefs.currentEnvironmentNo))
                    {
                        // When SubtractEnergy returns false, no state change happens here and only
                        // refillEnergy is raised.
                        if (SingeltonBase<GameManager>.Instance.SubtractEnergy(MissionManager.mission[UserPrefs.currentMissionNo-1].energyToConsume))
                        {
                            // Stats are reset before entering LOADING, so counters from an earlier
                            // run are cleared before the new one starts.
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
			case  ButtonNames.ButtonName.STORE:
				SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND,GameManager.GameState.STORE);
				break;

			case ButtonNames.ButtonName.BUYGUN:
                       

                    // A button whose label reads EQUIPPED does nothing, and this check runs before
                    // any flag or list is touched.
                    if (btn.transform.GetComponentInChildren<UILabel>().text == "EQUIPPED")
                        return;
                    isMissionScreenBuy = true;
              
                    int currentMission = UserPrefs.currentMissionNo;


                    // Only the mission's first recommended item is offered. Its one-based index
                    // falls into consecutive ranges: weapons first, then health kits, then
                    // shields.
                    int itemIndex = MissionManager.mission[currentMission - 1].recommendedItems[0];


                         

                    // With, say, 5 weapons and 2 health kits, index 4 is a weapon, 6 is a health
                    // kit and 8 is a shield.
                    if (itemIndex <= WeaponController.weaponsCount)
                    {
                        //Item is weapon
                        if (!StoreMenuStatus.IsWeaponUnlocked(itemIndex) && !StoreMenuStatus.IsWeaponSelected(itemIndex))
                        {
							// A weapon that is neither unlocked nor selected opens the BUYWEAPON
							// popup. Here the index stays one-based, unlike the equipment branches
							// below.
							ParameterValues = new List<object>();
                     		ParameterValues.Add(itemIndex);
							// The buy popup also updates the weapon button and an in-app button; the
							// list has no in-app button, so the tapped button stands for both.
							ParameterValues.Add(btn);
							ParameterValues.Add(btn);
                        	SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.BUYWEAPON); 

                        }
                        else 
                        {
                            // An owned or selected weapon is equipped directly as the first
                            // selected weapon and saved. The gun display on this GameObject's
                            // MissionScreenStatus is then refreshed.
                            UserPrefs.selectedWeapons[0] = itemIndex;
                            UserPrefs.Save();
                            this.gameObject.GetComponent<MissionScreenStatus>().SetGunsStatus();
                        }
                    }

                    else if (itemIndex <= WeaponController.weaponsCount + WeaponController.healthKitCount)
                    {
                        //Item is HealthKit
						var itemIcon = btn.GetComponentInChildren<UISprite>(); 
						

						ParameterValues = new List<object>();
                     	// Equipment indices are passed zero-based, the same offset the shield
                     	// branch uses for itemsList. The trailing 1 fills the slot where a shield
                     	// passes its damage.
                     	ParameterValues.Add(itemIndex-1);
						ParameterValues.Add(btn);
					 	ParameterValues.Add(itemIcon);
						ParameterValues.Add(1);
						SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.BUYEQUIPMENT);
                    }

                    else
                    {
                        //Item is SHIELD
						var itemName = btn.GetComponentInChildren<UILabel>(); 
						var itemIcon = btn.GetComponentInChildren<UISprite>(); 
						// The cast uses as, so an itemsList entry that is not a Shield gives null
						// and reading Damage throws.
						int damage = (WeaponController.itemsList[itemIndex - 1] as Shield).Damage;

						state = SingeltonBase<GameManager>.Instance.GetPreviousGameState();
                        
						ParameterValues = new List<object>();
                     	ParameterValues.Add(itemIndex - 1);
						ParameterValues.Add(btn);
						ParameterValues.Add(itemIcon);
						ParameterValues.Add(damage);
						SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.BUYEQUIPMENT);
                    }

				break;
			case ButtonNames.ButtonName.FREECASH:
				UnityAdsHelper.isRewardedAd = true;
				UnityAdsHelper.ShowAd("rewardedVideoZone");
				break;
			}
		}
	}
	//call this function for updating status on back
	public void updateStatus()
	{
		// Needs a MissionScreenStatus on the same GameObject; GetComponent returns null without
		// one and the call throws.
		this.gameObject.GetComponent<MissionScreenStatus>().SetGunsStatus();
	}

    public List<object> getValues()
    {
        // Returns the list itself, not a copy. It is null until the first purchase popup is built
        // on this instance.
        return ParameterValues;
    }
}
