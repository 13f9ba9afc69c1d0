/*
 * Shop entry for a consumable item that holds the count, price and picture name. On Start it
 * writes "+count" and the price into whichever labels are assigned.
 */
using UnityEngine;

public class PlayerItem : MonoBehaviour {

    public int itemCount;
    public int itemPrice;
    public string spriteName;
    public bool isGernadeItem=false;
    public UILabel countLabel;
    public UILabel priceLabel;
    // Use this for initialization
    void Start () {
        if (countLabel)
        {
            countLabel.text = "+" + itemCount.ToString();
        }
        if (priceLabel)
        {
            priceLabel.text = "" + itemPrice;
        }
    }

}
