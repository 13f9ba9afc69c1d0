/*
 * Fills a confirmation popup from the boost the InventoryManager currently holds and plays its
 * scale and rotation tweens, which playHideAnimation plays backward.
 */
using UnityEngine;

public class BoostConfirm : MonoBehaviour {

	public UILabel PMessageLabel;
	public UILabel MessageLabel;
	public UILabel PriceLabel;
	public UILabel BoostNameLabel;
	public UISprite boostSprite;
	public InventoryManager inventoryManager;

	public TweenScale tweenScale;
	public TweenRotation tweenrootation;

	void OnEnable()
	{
		tweenScale.Play();
		tweenrootation.Play();
		// With no boost set, the tweens still play and the labels keep whatever text they last
		// had.
		if(inventoryManager.playerItemBoost)
		{
			PMessageLabel.text = inventoryManager.playerItemBoost.PermanentMessage;
			MessageLabel.text = inventoryManager.playerItemBoost.message;
			PriceLabel.text = inventoryManager.playerItemBoost.itemPrice.ToString();
			BoostNameLabel.text = inventoryManager.playerItemBoost.BoostName;
			boostSprite.spriteName = inventoryManager.playerItemBoost.priteName;
		}
	}
	
	public void playHideAnimation()
	{
		tweenScale.PlayReverse();
		tweenrootation.PlayReverse();
	}
}
