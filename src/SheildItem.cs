/*
 * Shop tile for refilling or upgrading armour, refreshed from the saved player data each time it
 * is enabled. The tile dims to half alpha and turns off its collider when the action is not
 * available.
 */
using UnityEngine;

public class SheildItem : MonoBehaviour
{

    public UILabel SheildLevelInventory;
    public UILabel priceLabel;
    public string message;
    public bool isUpgarde;
    public int price;
    [HideInInspector]
    public int level;

    PlayerData playerData;
    public UISprite bgSprite;
    public UISprite armerSprite;
    public BoxCollider bgCollider;
    void OnEnable()
    {
        // refresh reads this cached data, so it needs OnEnable to have run first.
        playerData = SingeltonBase<PlayerDataController>.Instance.playerData;
        refresh();
    }
    public void refresh()
    {
            level = playerData.PlayerSheildLevel;
            SheildLevelInventory.text = "[b]ARMOUR\nLV." + playerData.PlayerSheildLevel;
            priceLabel.text = "" +price;

            if (!isUpgarde)
            {
                // A refill is offered while the shield is below 20 per level. At level 2 the limit
                // is 40, so a value of 35 allows it and 40 does not.
                if (playerData.PlayerSheildValue < playerData.PlayerSheildLevel * 20)
                {
                    bgSprite.alpha =1;
                    bgCollider.enabled = true;
                }
                else
                {
                    bgSprite.alpha = .5f;
                    bgCollider.enabled = false;
                }
            }
            else
            {
                // Upgrades stop at level 5.
                if (playerData.PlayerSheildLevel >= 5)
                {
                    bgSprite.alpha = .5f;
                    bgCollider.enabled = false;
                }
                else
                {
                    bgSprite.alpha = 1; ;
                    bgCollider.enabled = true;
                }

                // Without braces this check governs the whole if/else below, so the armour picture
                // is set only when a sprite is assigned. Level 2 shows "02", and level 4 and above
                // show "04".
                if(armerSprite)

                if (playerData.PlayerSheildLevel < 4)
                {
                    armerSprite.spriteName = "0" + (playerData.PlayerSheildLevel);
                }
                else
                {
                    armerSprite.spriteName = "04";
                }
                
            }

    }
}
