// Stand-in for Unibill, the in-app purchase service. Billing is not rebuilt: the biller reports
// ready when the device reaches the network (it can't reach the store otherwise), and every
// purchase is answered unpaid (it fails, nothing is bought). Only a test's own call to
// completePurchase can make one complete; the player has no way to.
using System;
using UnityEngine;

public static class Unibiller
{
	public static event Action<bool> onBillerReady;
	public static event Action<string> onPurchaseComplete;

	public static void Initialise()
	{
		onBillerReady?.Invoke(Application.internetReachability != NetworkReachability.NotReachable);
	}

	public static void initiatePurchase(string productId, string developerPayload)
	{
		Host.Log("unibill: " + productId + " not paid, nothing bought");
	}

	public static void completePurchase(string productId)
	{
		onPurchaseComplete?.Invoke(productId);
	}

	internal static void Reset()
	{
		onBillerReady = null;
		onPurchaseComplete = null;
	}
}
