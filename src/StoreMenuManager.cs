using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Store screen (STORE state): a locked weapon opens the buy popup, an owned one is selected.
/// </summary>
public class StoreMenuManager : IMenuManager
{
	// Unlock-all-weapons button; the buy popup reprices or hides it after a purchase.
	public GameObject inAppBtn;

	/// <summary>
	/// Weapon number, weapon button and in-app button for the buy popup, which reads them through
	/// getValues.
	/// </summary>
	public List<object> ParameterValues;

	void Start()
	{
		sendReferenceToMenuManager();
	}

	protected virtual void sendReferenceToMenuManager()
	{
		SingeltonBase<MenuManager>.Instance.register(MenuManagerEnums.MenuManager.StoreMenuManager, this.gameObject);
	}

	// The state whose screen this is: its buttons act only while it is current.
	protected virtual GameManager.GameState screenState
	{
		get { return GameManager.GameState.STORE; }
	}

	public override void onClickFunction(ButtonNames.ButtonName btnName, GameObject btn)
	{
		if (SingeltonBase<GameManager>.Instance.GetCurrentGameState() == screenState)
		{
			switch (btnName)
			{
				case ButtonNames.ButtonName.BUYGUN:
					// The weapon button's GameObject name is its weapon number.
					int weaponNo = int.Parse(btn.transform.name);
					if (!StoreMenuStatus.IsWeaponUnlocked(weaponNo) && !StoreMenuStatus.IsWeaponSelected(weaponNo))
					{
						ParameterValues = new List<object>();
						ParameterValues.Add(weaponNo);
						ParameterValues.Add(btn);
						ParameterValues.Add(inAppBtn);
						SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.BUYWEAPON);
					}
					else
					{
						UserPrefs.selectedWeapons[0] = weaponNo;
						UserPrefs.Save();
						gameObject.GetComponent<StoreMenuStatus>().SetStatusOfWeapons();
					}
					break;
				case ButtonNames.ButtonName.INAPP:
					SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.UNLOCKALLWEAPONS);
					break;
				case ButtonNames.ButtonName.ADDCASH:
					SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.BANKSCREEN);
					break;
				case ButtonNames.ButtonName.BACK:
					SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.MAINMENU);
					break;
			}
		}
	}

	public List<object> getValues()
	{
		return ParameterValues;
	}
}
