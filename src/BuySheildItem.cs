/*
 * Fills and animates a purchase popup for the armour item held by the inventory manager. Each time
 * the popup is enabled, it plays its scale and rotation tweens forward and copies the item's
 * price, level picture, message and currency icon. playHideAnimation runs the same tweens
 * backwards.
 */
using UnityEngine;

public class BuySheildItem : MonoBehaviour {

    public UILabel PriceLabel;
    public UILabel messageLabel;
    public UISprite boostSprite;
    public UISprite cashGoldSprite;
    public InventoryManager inventoryManager;
    public TweenScale tweenScale;
    public TweenRotation tweenrootation;
	
    void OnEnable ()
    {
        tweenScale.Play();
        tweenrootation.Play();

        if (inventoryManager.sheildItem)
        {
            PriceLabel.text = inventoryManager.sheildItem.price.ToString();

            if (inventoryManager.sheildItem.level < 4)
            {
                // The picture shows the next level, so level 2 gives "03". Level 4 or higher
                // always shows "04".
                boostSprite.spriteName = "0"+ (inventoryManager.sheildItem.level + 1);
            }
            else
            {
                boostSprite.spriteName = "04";
            }

            messageLabel.text = inventoryManager.sheildItem.message;

        }
        // With no armour item the cash icon is used.
        if (inventoryManager.sheildItem && inventoryManager.sheildItem.isUpgarde)
        {
            cashGoldSprite.spriteName = "confirm_gold";
        }
        else
        {
            cashGoldSprite.spriteName = "cash_1";
        }
    }

    public void playHideAnimation()
    {
        tweenScale.PlayReverse();
        tweenrootation.PlayReverse();
    }
}
