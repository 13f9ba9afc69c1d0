using UnityEngine;

/// <summary>
/// The game's analytics: design events (menu taps, missions, settings) and purchases go to the
/// analytics service.
/// </summary>
public class GAManager : SingeltonBase<GAManager>
{
	public void LogDesignEvent(string eventName)
	{
		Analytics.DesignEvent(eventName);
	}

	/// <summary>
	/// A paid purchase (GameManager.PurchaseProductResult): price in cents (GetPackagePrice), the
	/// product id and the store's receipt and signature.
	/// </summary>
	public void LogBusinessEvent(int price, string currency, string package, string purchaseData, string signature)
	{
		Analytics.BusinessEvent(currency, price, "IAP", package, "Store", purchaseData, signature);
	}
}
