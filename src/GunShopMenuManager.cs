/*
 * Gun shop screen for the WEAPONSCREEN state, registered with MenuManager as GunShopMenuManager.
 * Its play button starts the mission with the first selected weapon. Other buttons, or play in any
 * other state, go to StoreMenuManager's handling.
 */
using UnityEngine;

/// <summary>
/// Gun shop (WEAPONSCREEN state), reached from the main menu's play and buy-gun buttons: the store's
/// weapon buttons, and play.
/// </summary>
public class GunShopMenuManager : StoreMenuManager
{
	protected override void sendReferenceToMenuManager()
	{
		SingeltonBase<MenuManager>.Instance.register(MenuManagerEnums.MenuManager.GunShopMenuManager, this.gameObject);
	}

	protected override GameManager.GameState screenState
	{
		get { return GameManager.GameState.WEAPONSCREEN; }
	}

	public override void onClickFunction(ButtonNames.ButtonName btnName, GameObject btn)
	{
		if (btnName == ButtonNames.ButtonName.PLAY && SingeltonBase<GameManager>.Instance.GetCurrentGameState() == GameManager.GameState.WEAPONSCREEN)
		{
			// selectedWeapons holds 1-based gun ids: id 3 becomes weapon index 2, and only
			// weaponsList[2] is left active.
			WeaponController.currentWeaponId = UserPrefs.selectedWeapons[0] - 1;
			for (int i = 0; i < WeaponController.weaponsList.Length; i++)
			{
				WeaponController.weaponsList[i].Active = (i + 1 == UserPrefs.selectedWeapons[0]);
			}
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.LOADING);
			UserPrefs.lastPlayedLevel = UserPrefs.currentMissionNo;
			return;
		}
		base.onClickFunction(btnName, btn);
	}
}
