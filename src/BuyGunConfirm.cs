/*
 * Fills a buy-or-upgrade confirmation popup for the gun the WeaponShopManager has selected,
 * choosing message, price and currency icon from the gun's saved state, and plays its tweens
 * forward on enable and backward in playHideAnimation.
 */
using UnityEngine;

public class BuyGunConfirm : MonoBehaviour {

	public UILabel PriceLabel;
	public UISprite boostSprite;
	public UISprite priceIcon;
	public UILabel messageLabel;
	public WeaponShopManager weaponManager;

	public TweenScale tweenScale;
	public TweenRotation tweenrootation;

	void OnEnable()
	{
		tweenScale.Play();
		tweenrootation.Play();
		if(weaponManager.playerItem)
		{
			// Gun ids start at 1 while GunsList is zero-based, so gun 3 is read from index 2.
			PlayerGunSerialized _playerGun= SingeltonBase<PlayerDataController>.Instance.playerData.GunsList[weaponManager.playerItem.gunId-1];
			// The upgrade price is written first and is replaced only when a locked gun is bought
			// with cash.
			PriceLabel.text = weaponManager.weaponScreenStatsController.getGunUpgradePrice(_playerGun).ToString();
			boostSprite.spriteName = "s_gun_"+_playerGun.id;
			if(messageLabel && _playerGun.gunState == PlayerDataController.GUN_STATE.LOCKED)
			{

				//BUY this gun
				if(weaponManager.playerItem.isBuyByCash)
				{
					PriceLabel.text = weaponManager.weaponScreenStatsController.getGunCashPrice(_playerGun).ToString();
					messageLabel.text = "Buy this Gun?";
					priceIcon.spriteName ="cash_1";
				}
				else
				{
					messageLabel.text = "Buy this Gun?";
					priceIcon.spriteName = "confirm_gold";
				}
			}
			else if(messageLabel)
			{
				//Upgrade this gun
				messageLabel.text = "Upgrade this Gun?";
				priceIcon.spriteName = "cash_1";
			}
		}
	}
	
	public void playHideAnimation()
	{
		tweenScale.PlayReverse();
		tweenrootation.PlayReverse();
	}
}
