using UnityEngine;

/// <summary>
/// In-app purchases through the store's billing; every result goes to
/// GameManager.PurchaseProductResult.
/// </summary>
public class StoreManager : SingeltonBase<StoreManager>
{
	// Package numbers 1-12 in the order of GameManager.GetPackagePrice(int) and
	// GetPackageAmount(int): 1-6 gold, 7-12 coins.
	public string[] products = {
		"com.brilaro.zombies.rivalry.100gold",
		"com.brilaro.zombies.rivalry.250gold",
		"com.brilaro.zombies.rivalry.650gold",
		"com.brilaro.zombies.rivalry.3000gold",
		"com.brilaro.zombies.rivalry.9000gold",
		"com.brilaro.zombies.rivalry.20000gold",
		"com.brilaro.zombies.rivalry.100000coins",
		"com.brilaro.zombies.rivalry.250000coins",
		"com.brilaro.zombies.rivalry.650000coins",
		"com.brilaro.zombies.rivalry.2700000coins",
		"com.brilaro.zombies.rivalry.8100000coins",
		"com.brilaro.zombies.rivalry.18000000coins"
	};

	public void PurchasePackage(string package)
	{
		Billing.Purchase(package, OnPurchaseResult);
	}

	public void PurchasePackage(int packageNo)
	{
		PurchasePackage(products[packageNo - 1]);
	}

	public void RestoreCompletedTransactions()
	{
		Billing.RestoreCompletedTransactions(OnRestoreResult);
	}

	void OnPurchaseResult(string package, bool result, string purchaseData, string signature)
	{
		SingeltonBase<GameManager>.Instance.PurchaseProductResult(package, result, purchaseData, signature);
	}

	// Products the store says were bought before count as purchased again.
	void OnRestoreResult(string[] packages)
	{
		for(int i = 0; i < packages.Length; i++)
		{
			SingeltonBase<GameManager>.Instance.PurchaseProductResult(packages[i], true, "", "");
		}
	}
}
