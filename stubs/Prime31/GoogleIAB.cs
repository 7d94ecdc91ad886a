// Stand-in for Prime31's Google in-app billing plugin: it answers unpaid, so every purchase fails through
// purchaseFailedEvent. Only a test may hand it a store that answers otherwise.
using System;
using UnityEngine;

public static class GoogleIAB
{
	// Answers whether a purchase of the product went through.
	public static Func<string, bool> store = sku => false;

	public static event Action<string> purchaseSucceededEvent;
	public static event Action<string, int> purchaseFailedEvent;

	public static void init(string publicKey) { Host.Record("GoogleIAB init"); }
	public static void queryInventory(string[] skus) { Host.Record("GoogleIAB queryInventory " + string.Join(",", skus)); }

	public static void purchaseProduct(string sku)
	{
		Host.Record("GoogleIAB purchaseProduct " + sku);
		if (store(sku))
		{
			if (purchaseSucceededEvent != null) purchaseSucceededEvent(sku);
		}
		else if (purchaseFailedEvent != null) purchaseFailedEvent("unpaid: " + sku, 6);
	}

	internal static void Reset() { store = sku => false; purchaseSucceededEvent = null; purchaseFailedEvent = null; }
}
