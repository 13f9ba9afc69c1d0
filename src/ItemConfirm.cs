/*
 * Fills and animates a confirmation popup for the item held by the inventory manager. Enabling it
 * plays the scale and rotation tweens and shows the item's price, "+count" and picture;
 * playHideAnimation runs the tweens backwards.
 */
using UnityEngine;

public class ItemConfirm : MonoBehaviour {

    public UILabel PriceLabel;
    public UILabel BoostNameLabel;
    public UISprite boostSprite;
    public InventoryManager inventoryManager;
    public TweenScale tweenScale;
    public TweenRotation tweenrootation;
	
    void OnEnable ()
    {
        tweenScale.Play();
        tweenrootation.Play();

        if (inventoryManager.playerItem)
        {
            PriceLabel.text = inventoryManager.playerItem.itemPrice.ToString();
            BoostNameLabel.text = "+"+inventoryManager.playerItem.itemCount.ToString();

            boostSprite.spriteName = inventoryManager.playerItem.spriteName;

        }
    }

    public void playHideAnimation()
    {
        tweenScale.PlayReverse();
        tweenrootation.PlayReverse();
    }
}
