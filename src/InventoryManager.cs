using UnityEngine;

/// <summary>
/// Inventory screen of the main menu. A tapped boost, item or armour tile is kept in playerItemBoost,
/// playerItem or sheildItem, which its confirm popup (BoostConfirm, ItemConfirm, BuySheildItem) shows;
/// the popup's yes button calls BuyBoost, BuyItem or BuySheild. Cash and gold packs go to the store.
/// </summary>
public class InventoryManager : MonoBehaviour {

	public enum BOOST_TYPES
	{
		AMMO,
		UNLIMITED_AMMO,
		AUTO_AIM,
		DOUBLE_CASH,
		FIFTY_DAMAGE,
		NO_RELOAD,
		THIRTY_FIRE_RATE
	}

	public MainMManager mainMManager;
	[HideInInspector]
	public PlayerItemBoost playerItemBoost;
	[HideInInspector]
	public PlayerItem playerItem;
	[HideInInspector]
	public SheildItem sheildItem;

	public void OnBoostSelected(GameObject go)
	{
		playerItemBoost = go.GetComponent<PlayerItemBoost>();
		mainMManager.ShowSubScreen(MainMManager.SUB_SCREEN_NAMES.CONFIRM_BOOST.GetHashCode());
	}

	public void OnItemSelected(GameObject go)
	{
		playerItem = go.GetComponent<PlayerItem>();
		mainMManager.ShowSubScreen(MainMManager.SUB_SCREEN_NAMES.CONFIRM_BUY_ITEM.GetHashCode());
	}

	public void OnSheildSelected(GameObject go)
	{
		sheildItem = go.GetComponent<SheildItem>();
		mainMManager.ShowSubScreen(MainMManager.SUB_SCREEN_NAMES.CONFIRM_BUY_SHEILD.GetHashCode());
	}

	/// <summary>
	/// Boosts are paid in cash (MainMManager.PlayerBulletsCase shows the ammo price as cash). AMMO
	/// can be bought again; every other boost sets its save flag for good and its tile greys out.
	/// </summary>
	public void BuyBoost()
	{
		mainMManager.hideSubScreen(MainMManager.SUB_SCREEN_NAMES.CONFIRM_BOOST.GetHashCode());
		PlayerData playerData = SingeltonBase<PlayerDataController>.Instance.playerData;
		if(playerData.getPlayerCash() < playerItemBoost.itemPrice)
		{
			showOutOfMoney(false);
			return;
		}
		playerData.setPlayerCash(-playerItemBoost.itemPrice);

		switch(playerItemBoost.boostType)
		{
		case BOOST_TYPES.AMMO:
			// Each equipped gun gets its starting stock of bullets (its PlayerGun template) again.
			for(int i=0;i<playerData.GunsList.Length;i++)
			{
				if(playerData.GunsList[i].gunState == PlayerDataController.GUN_STATE.EQUIPED)
				{
					playerData.GunsList[i].totalBullets += SingeltonBase<PlayerDataController>.Instance.GunsList[i].totalBullets;
				}
			}
			break;
		case BOOST_TYPES.UNLIMITED_AMMO:
			playerData.isInfiniteBullets = true;
			break;
		case BOOST_TYPES.AUTO_AIM:
			playerData.isAutoAim = true;
			break;
		case BOOST_TYPES.DOUBLE_CASH:
			playerData.isDoubleCash = true;
			break;
		case BOOST_TYPES.FIFTY_DAMAGE:
			playerData.isfiftyPercentDamage = true;
			break;
		case BOOST_TYPES.NO_RELOAD:
			playerData.isNoReload = true;
			break;
		case BOOST_TYPES.THIRTY_FIRE_RATE:
			playerData.isFireRatethirty = true;
			break;
		}
		SingeltonBase<PlayerDataController>.Instance.Save();

		if(playerItemBoost.boostType == BOOST_TYPES.AMMO)
		{
			mainMManager.PlayerBulletsCase(playerItemBoost.itemPrice);
		}
		else
		{
			mainMManager.RefreshPlayerData();
		}
		// As PlayerItemBoost.OnEnable: only a tile with a collider is greyed when owned.
		if(playerItemBoost.boostCollider)
		{
			playerItemBoost.setBoostType(playerItemBoost.boostType);
		}
	}

	/// <summary>
	/// Med kits and grenades are paid in cash; the item adds itemCount of them.
	/// </summary>
	public void BuyItem()
	{
		mainMManager.hideSubScreen(MainMManager.SUB_SCREEN_NAMES.CONFIRM_BUY_ITEM.GetHashCode());
		PlayerData playerData = SingeltonBase<PlayerDataController>.Instance.playerData;
		if(playerData.getPlayerCash() < playerItem.itemPrice)
		{
			showOutOfMoney(false);
			return;
		}
		playerData.setPlayerCash(-playerItem.itemPrice);
		if(playerItem.isGernadeItem)
		{
			playerData.setPlayerGernades(playerItem.itemCount);
		}
		else
		{
			playerData.setPlayerMedKits(playerItem.itemCount);
		}
		SingeltonBase<PlayerDataController>.Instance.Save();
		mainMManager.RefreshPlayerData();
	}

	/// <summary>
	/// An upgrade is paid in gold and raises the armour level; a refill is paid in cash (the icons of
	/// BuySheildItem). Both leave the armour full for its level: MAX_SHIELD_VALUE a level, the
	/// limit SheildItem refills up to.
	/// </summary>
	public void BuySheild()
	{
		mainMManager.hideSubScreen(MainMManager.SUB_SCREEN_NAMES.CONFIRM_BUY_SHEILD.GetHashCode());
		PlayerData playerData = SingeltonBase<PlayerDataController>.Instance.playerData;
		if(sheildItem.isUpgarde)
		{
			if(playerData.getPlayerGold() < sheildItem.price)
			{
				showOutOfMoney(true);
				return;
			}
			playerData.setPlayerGold(-sheildItem.price);
			playerData.PlayerSheildLevel++;
		}
		else
		{
			if(playerData.getPlayerCash() < sheildItem.price)
			{
				showOutOfMoney(false);
				return;
			}
			playerData.setPlayerCash(-sheildItem.price);
		}
		playerData.PlayerSheildValue = playerData.PlayerSheildLevel * playerData.MAX_SHIELD_VALUE;
		SingeltonBase<PlayerDataController>.Instance.Save();
		mainMManager.RefreshPlayerData();
		// Both armour tiles follow the new level and value.
		SheildItem[] sheildItems = GetComponentsInChildren<SheildItem>();
		for(int i=0;i<sheildItems.Length;i++)
		{
			sheildItems[i].refresh();
		}
	}

	/// <summary>
	/// A cash or gold pack tile: the store buys its package; GameManager.PurchaseProductResult adds
	/// the amount when the purchase succeeds.
	/// </summary>
	public void BuyPackage(GameObject go)
	{
		PlayerItemTypeStore store = go.GetComponent<PlayerItemTypeStore>();
		SingeltonBase<GameManager>.Instance.PurchasePackage(store.packageId);
	}

	void showOutOfMoney(bool isGold)
	{
		// OutOfCash reads this when it opens, and MainMManager.showCahOrGoldScreen picks the tab.
		MainMManager.isOutOfGoldScenero = isGold;
		mainMManager.ShowSubScreen(MainMManager.SUB_SCREEN_NAMES.OUT_OF_CASH.GetHashCode());
	}
}
