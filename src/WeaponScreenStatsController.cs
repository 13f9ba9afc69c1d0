using UnityEngine;

/// <summary>
/// Prices on the weapon screen. A locked gun is bought for its cash or gold price; an owned gun is
/// upgraded with cash, one level at a time.
/// </summary>
public class WeaponScreenStatsController : MonoBehaviour {

	public int getGunCashPrice(PlayerGunSerialized playerGun)
	{
		return playerGun.priceCash;
	}

	/// <summary>
	/// BuyGunConfirm shows this price for a locked gun bought with gold, so a locked gun gives its
	/// gold price. For an owned gun the next level costs half its cash price for each level it
	/// already has: a 1000 cash gun at level 2 costs 1000 to reach level 3.
	/// </summary>
	public int getGunUpgradePrice(PlayerGunSerialized playerGun)
	{
		if(playerGun.gunState == PlayerDataController.GUN_STATE.LOCKED)
		{
			return playerGun.priceGold;
		}
		return playerGun.priceCash * playerGun.gunLevel / 2;
	}
}
