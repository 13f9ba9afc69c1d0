/*
 * Confirms the purchase of one weapon whose number, button and in-app button come from
 * MenuManager.getValues(). Awake registers the object and then reads those values at once, so
 * MenuManager must hold them before this object wakes. Clicks only act while GameManager is in the
 * BUYWEAPON state. On OK, GameManager.SubtractCash is tried with the weapon's price. On success
 * the weapon is unlocked and selected, its button visuals change, the in-app button is repriced,
 * the data is saved and the game moves to LOADING. On failure the game moves to UNLOCKALLWEAPONS.
 */
using UnityEngine;
using System.Collections.Generic;

public class BuyWeaponMenuManager : IMenuManager
{
    private int weaponNo;
    /// <summary>
    /// This is the button of the weapon being bought; its "use", "glow" and "dollar" children are
    /// changed after a successful purchase.
    /// </summary>
    private GameObject weaponBtn;
    /// <summary>
    /// This is the in-app offer button; its "cashLabel" child shows a price tier, and the button is
    /// hidden once six weapons are unlocked.
    /// </summary>
    GameObject inAppBtn;

    private void Awake()
    {
        sendReferenceToMenuManager();
        setValues();
    }

    private void Update()
    {

    }

    private void sendReferenceToMenuManager()
    {
        SingeltonBase<MenuManager>.Instance.register(MenuManagerEnums.MenuManager.BuyWeaponMenuManager, this.gameObject);
    }

    public override void onClickFunction(ButtonNames.ButtonName btnName, GameObject btn)
    {
        // Any click that arrives outside the BUYWEAPON state is ignored.
        if (SingeltonBase<GameManager>.Instance.GetCurrentGameState() == GameManager.GameState.BUYWEAPON)
        {
            switch (btnName)
            {
                case ButtonNames.ButtonName.CANCEL:
                    {
                        // CANCEL returns to whatever state was active before this menu.
                        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, SingeltonBase<GameManager>.Instance.GetPreviousGameState());
                        break;
                    }
                case ButtonNames.ButtonName.OK:
                    {
                        GameManager.GameState tempState = SingeltonBase<GameManager>.Instance.GetPreviousGameState();
                        // weaponNo is 1-based and indexes weaponsList as weaponNo - 1; numbers
                        // above 9 make OK do nothing.
                        if (weaponNo <=9)
                        {
                            // The purchase only goes ahead when SubtractCash returns true. Weapon
                            // 1 reads weaponsList[0], and weapon 3 reads weaponsList[2].
                            if (SingeltonBase<GameManager>.Instance.SubtractCash(WeaponController.weaponsList[(weaponNo - 1)].Price))
                            {
                                UserPrefs.unlockedWeapons[UserPrefs.unlockedWeaponsCount] = weaponNo;
                                UserPrefs.unlockedWeaponsCount++;
                                // Lowering the remaining total by the price feeds the tier
                                // thresholds in setInAppValues.
                                UserPrefs.totalPriceOfAllWeapons -= WeaponController.weaponsList[(weaponNo - 1)].Price;
                                UserPrefs.selectedWeapons[0] = weaponNo;
                                weaponBtn.transform.FindChild("use").GetComponent<UILabel>().text = "Use";

                                weaponBtn.transform.FindChild("glow").transform.gameObject.SetActive(true);

                                weaponBtn.transform.FindChild("dollar").GetComponent<UISprite>().enabled = false;
                                setInAppValues();

                                UserPrefs.Save();
                                // The data is saved before the switch to LOADING, and
                                // lastPlayedLevel is updated after it.
                                SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.LOADING);
                                UserPrefs.lastPlayedLevel = UserPrefs.currentMissionNo;
                            }

                            else
                            {
                               
                                SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.UNLOCKALLWEAPONS);

                            }
                        }
                        break;
                    }
            }
        }
    }

    public void setValues()
    {
        List<object> values = SingeltonBase<MenuManager>.Instance.getValues();
        // The list must hold an int, then a GameObject, then a GameObject in that order; other
        // types make the casts throw InvalidCastException.
        weaponNo = (int)values[0];
        weaponBtn = (GameObject)values[1];
        inAppBtn = (GameObject)values[2];
    }

    private void setInAppValues()
    {
        // The tiers work as follows: above 9000 the label shows $2.99, from 5001 to 9000 it shows
        // $1.99, and at 5000 or below it shows $0.99. For example, a remaining total of 7000 gives
        // $1.99.
        if (UserPrefs.totalPriceOfAllWeapons > 9000)
        {
            inAppBtn.transform.FindChild("cashLabel").GetComponent<UILabel>().text = "$2.99";
        }
        else if (UserPrefs.totalPriceOfAllWeapons <= 9000 && UserPrefs.totalPriceOfAllWeapons > 5000)
        {
            inAppBtn.transform.FindChild("cashLabel").GetComponent<UILabel>().text = "$1.99";
        }
        else if (UserPrefs.totalPriceOfAllWeapons <= 5000)
        {
            inAppBtn.transform.FindChild("cashLabel").GetComponent<UILabel>().text = "$0.99";
        }

        // The button is hidden only when the count is exactly 6.
        if (UserPrefs.unlockedWeaponsCount == 6)
        {
            inAppBtn.SetActive(false);
        }
    }
}
