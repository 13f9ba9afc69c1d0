// Stands in for the store's in-app billing SDK: every purchase answers unpaid (failed) at once, and restoring finds
// nothing. Only a test's own call to Billing.SucceedNextPurchase() makes the next purchase succeed; no setting can.
// Each request and result is recorded and printed. No money changes hands.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Billing
{
	/// <summary>The answer to a purchase: product id, whether it was paid, and the store's receipt data and signature ("" when unpaid).</summary>
	public delegate void PurchaseCallback(string productId, bool success, string purchaseData, string signature);

	static bool s_SucceedNext;
	static int s_Orders;

	/// <summary>The product id of each purchase asked for, in order.</summary>
	public static readonly List<string> requests = new List<string>();
	/// <summary>The product id of each purchase that was paid, in order.</summary>
	public static readonly List<string> purchased = new List<string>();
	public static int restoreRequests;

	/// <summary>Asks to buy a product; the callback answers at once (unpaid unless a test called SucceedNextPurchase).</summary>
	public static void Purchase(string productId, PurchaseCallback callback)
	{
		requests.Add(productId);
		bool paid = s_SucceedNext;
		s_SucceedNext = false;
		string data = "", signature = "";
		if (paid)
		{
			purchased.Add(productId);
			s_Orders++;
			data = "{\"orderId\":\"TEST." + s_Orders + "\",\"productId\":\"" + productId + "\"}";
			signature = "test-signature";
		}
		Debug.Log("Billing: purchase " + productId + (paid ? " paid" : " failed (unpaid)"));
		if (callback != null) callback(productId, paid, data, signature);
	}

	/// <summary>Asks for the player's earlier purchases; the callback gets none.</summary>
	public static void RestoreCompletedTransactions(Action<string[]> callback)
	{
		restoreRequests++;
		Debug.Log("Billing: restore found no purchases");
		if (callback != null) callback(new string[0]);
	}

	/// <summary>For tests only: the next purchase is paid.</summary>
	public static void SucceedNextPurchase() { s_SucceedNext = true; }

	/// <summary>Nothing asked for or bought, as at a program start.</summary>
	public static void Reset()
	{
		s_SucceedNext = false;
		requests.Clear();
		purchased.Clear();
		restoreRequests = 0;
	}
}
