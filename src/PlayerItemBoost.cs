/*
 * Shop button for one boost. On enable it shows its highlight sprite only when its type is the one
 * currently selected in the main menu manager. Then, if it has a collider, it marks itself taken
 * when the player already owns that boost.
 */
using UnityEngine;

public class PlayerItemBoost : MonoBehaviour {


    public int itemPrice;
    public InventoryManager.BOOST_TYPES boostType;
    public UILabel priceLabel;
    public UISprite selectedBoost;
    public BoxCollider boostCollider;
    public string PermanentMessage;
    public string message;
    public string priteName;
    public string BoostName;
    
    void Start () {

        if (priceLabel)
        {
            priceLabel.text = "" + itemPrice;
        }
    }

    void OnEnable()
    {
        if (selectedBoost && MainMManager.boostSelectedType == boostType)
        {
            selectedBoost.enabled = (true);
        }
        else if (selectedBoost)
        {
            selectedBoost.enabled =(false);
        }
        if (boostCollider)
        {
            setBoostType(boostType);
        }
    }

    /// <summary>
    /// Checks the owned flag that belongs to the given type; types without a matching case leave
    /// the button as it is.
    /// </summary>
    public void setBoostType(InventoryManager.BOOST_TYPES id)
    {

        if (id == InventoryManager.BOOST_TYPES.UNLIMITED_AMMO && SingeltonBase<PlayerDataController>.Instance.playerData.isInfiniteBullets)
        {
            disable();
        }
        else if (id == InventoryManager.BOOST_TYPES.AUTO_AIM && SingeltonBase<PlayerDataController>.Instance.playerData.isAutoAim)
        {
            disable();
        }
        else if (id == InventoryManager.BOOST_TYPES.DOUBLE_CASH && SingeltonBase<PlayerDataController>.Instance.playerData.isDoubleCash)
        {
            disable();
        }
        else if (id == InventoryManager.BOOST_TYPES.FIFTY_DAMAGE && SingeltonBase<PlayerDataController>.Instance.playerData.isfiftyPercentDamage)
        {
            disable();
        }
        else if (id == InventoryManager.BOOST_TYPES.NO_RELOAD && SingeltonBase<PlayerDataController>.Instance.playerData.isNoReload)
        {
            disable();
        }
        else if (id == InventoryManager.BOOST_TYPES.THIRTY_FIRE_RATE && SingeltonBase<PlayerDataController>.Instance.playerData.isFireRatethirty)
        {
            disable();
        }

    }

    /// <summary>
    /// Turning off the collider stops further taps. The highlight sprite is then reused as the
    /// taken background, which overrides the selection state set in OnEnable.
    /// </summary>
    void disable()
    {
        boostCollider.enabled = false;
        selectedBoost.enabled =true ;
        selectedBoost.spriteName = "Boost_taken_bg";
    }

}
