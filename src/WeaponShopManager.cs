using UnityEngine;

/// <summary>
/// Weapon screen of the main menu. A tapped gun tile becomes the selected gun (playerItem). Buy and
/// upgrade open the confirm popup (BuyGunConfirm) and its yes button calls OnConfirm; equip opens
/// the equipped-guns popup (ChangeEquipedGuns), as MissionsController does for an owned gun.
/// </summary>
public class WeaponShopManager : MonoBehaviour {

	// Guns have five upgrade stars; MissionsController treats level 5 as fully upgraded.
	public const int MAX_GUN_LEVEL = 5;

	public MainMManager mainMManager;
	public WeaponScreenStatsController weaponScreenStatsController;
	[HideInInspector]
	public GunItemStats playerItem;

	/// <summary>
	/// The tile of gun id. Tiles join GunItemStats.gunsStateList on Awake, so the weapon screen
	/// must have been shown once.
	/// </summary>
	public GunItemStats getGunItemStats(int id)
	{
		for(int i=0;i<GunItemStats.gunsStateList.Count;i++)
		{
			// Tiles of a menu destroyed by a scene load stay in the static list as null.
			if(GunItemStats.gunsStateList[i] != null && GunItemStats.gunsStateList[i].gunId == id)
			{
				return GunItemStats.gunsStateList[i];
			}
		}
		return null;
	}

	public void OnGunSelected(GameObject go)
	{
		playerItem = go.GetComponent<GunItemStats>();
		for(int i=0;i<GunItemStats.gunsStateList.Count;i++)
		{
			if(GunItemStats.gunsStateList[i] != null)
			{
				GunItemStats.gunsStateList[i].setSelectedPanel(playerItem.gunId);
			}
		}
	}

	PlayerGunSerialized getSelectedGun()
	{
		// Gun ids start at 1, so gun id n is GunsList[n-1].
		return SingeltonBase<PlayerDataController>.Instance.playerData.GunsList[playerItem.gunId-1];
	}

	public void OnBuyWeapon()
	{
		if(playerItem && getSelectedGun().gunState == PlayerDataController.GUN_STATE.LOCKED)
		{
			mainMManager.ShowSubScreen(MainMManager.SUB_SCREEN_NAMES.CONFIRM_BUY_WEAPON.GetHashCode());
		}
	}

	public void OnUpgrade()
	{
		if(playerItem)
		{
			PlayerGunSerialized playerGun = getSelectedGun();
			if(playerGun.gunState != PlayerDataController.GUN_STATE.LOCKED && playerGun.gunLevel < MAX_GUN_LEVEL)
			{
				mainMManager.ShowSubScreen(MainMManager.SUB_SCREEN_NAMES.CONFIRM_BUY_WEAPON.GetHashCode());
			}
		}
	}

	/// <summary>
	/// An owned gun is equipped in the equipped-guns popup, whose slot taps swap in the owned guns.
	/// </summary>
	public void OnEquip()
	{
		if(playerItem && getSelectedGun().gunState == PlayerDataController.GUN_STATE.UNLOCKED)
		{
			mainMManager.ShowSubScreen(MainMManager.SUB_SCREEN_NAMES.CHANGE_EQUIPED_GUNS.GetHashCode());
		}
	}

	/// <summary>
	/// Yes on the confirm popup. It buys a locked gun and upgrades an owned one, at the price the
	/// popup showed; without the money it opens the out-of-cash or out-of-gold popup instead.
	/// </summary>
	public void OnConfirm()
	{
		mainMManager.hideSubScreen(MainMManager.SUB_SCREEN_NAMES.CONFIRM_BUY_WEAPON.GetHashCode());
		PlayerData playerData = SingeltonBase<PlayerDataController>.Instance.playerData;
		PlayerGunSerialized playerGun = getSelectedGun();

		if(playerGun.gunState == PlayerDataController.GUN_STATE.LOCKED)
		{
			if(playerItem.isBuyByCash)
			{
				int price = weaponScreenStatsController.getGunCashPrice(playerGun);
				if(playerData.getPlayerCash() < price)
				{
					showOutOfMoney(false);
					return;
				}
				playerData.setPlayerCash(-price);
			}
			else
			{
				int price = playerGun.priceGold;
				if(playerData.getPlayerGold() < price)
				{
					showOutOfMoney(true);
					return;
				}
				playerData.setPlayerGold(-price);
			}
			playerGun.gunState = PlayerDataController.GUN_STATE.UNLOCKED;
		}
		else
		{
			int price = weaponScreenStatsController.getGunUpgradePrice(playerGun);
			if(playerData.getPlayerCash() < price)
			{
				showOutOfMoney(false);
				return;
			}
			playerData.setPlayerCash(-price);
			playerGun.gunLevel++;
		}

		SingeltonBase<PlayerDataController>.Instance.Save();
		mainMManager.RefreshPlayerData();
		refreshGunTiles();
	}

	/// <summary>
	/// The tiles show the saved gun states again. The equipped-guns popup's slot calls this too,
	/// so the weapon screen behind it shows the swapped gun as equipped.
	/// </summary>
	public void refreshGunTiles()
	{
		for(int i=0;i<GunItemStats.gunsStateList.Count;i++)
		{
			if(GunItemStats.gunsStateList[i] != null)
			{
				GunItemStats.gunsStateList[i].refreshContents();
			}
		}
	}

	void showOutOfMoney(bool isGold)
	{
		// OutOfCash reads this when it opens, and MainMManager.showCahOrGoldScreen picks the tab.
		MainMManager.isOutOfGoldScenero = isGold;
		mainMManager.ShowSubScreen(MainMManager.SUB_SCREEN_NAMES.OUT_OF_CASH.GetHashCode());
	}
}
