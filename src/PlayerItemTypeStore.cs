/*
 * Labels a store package with its amount and price, both read from the game manager by package id.
 */
using UnityEngine;

public class PlayerItemTypeStore : MonoBehaviour
{
    public int packageId;
    public UILabel countLabel;
    public UILabel priceLabel;
    void Start()
    {
        if (countLabel)
        {
            // "n0" adds group separators and no decimals, e.g. 10000 shows as "10,000" in an
            // English culture.
            countLabel.text = "+" + SingeltonBase<GameManager>.Instance.GetPackageAmount(packageId).ToString("n0");
        }
        if (priceLabel)
        {
            float price = SingeltonBase<GameManager>.Instance.GetPackagePrice(packageId);
            // The price is held in hundredths, so 199 shows as "1.99".
            priceLabel.text = "" + ((float)price/(float)100);
        }
    }
}
