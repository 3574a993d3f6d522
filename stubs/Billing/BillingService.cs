// Stand-in for the store's billing service used by the diamond shop: every purchase answers unpaid.
using System;
using UnityEngine;

public static class BillingService
{
	public static void Init(string publicKey)
	{
	}

	public static void Purchase(string productId, Action<bool> onResult)
	{
		Debug.Log("Billing: " + productId + " not paid");
		if (onResult != null)
		{
			onResult(false);
		}
	}
}
