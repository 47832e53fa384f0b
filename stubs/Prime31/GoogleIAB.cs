// Stand-in for the Google Play billing plugin (Prime31's GoogleIAB, GoogleIABManager,
// GooglePurchase, GoogleSkuInfo, Prime31.Utils). Billing answers supported; the store holds the
// purchases it was paid for, and a purchase is refused (unpaid) unless a test itself has told
// the store to pay. Each call and answer is printed; answers arrive as GoogleIABManager events
// on the next frame.
using System;
using System.Collections.Generic;
using UnityEngine;

public class GooglePurchase
{
	public string productId;
}

public class GoogleSkuInfo
{
	public string productId;
}

public static class GoogleIABManager
{
	public static event Action billingSupportedEvent;
	public static event Action<string> billingNotSupportedEvent;
	public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
	public static event Action<string> queryInventoryFailedEvent;
	public static event Action<string, string> purchaseCompleteAwaitingVerificationEvent;
	public static event Action<GooglePurchase> purchaseSucceededEvent;
	public static event Action<string> purchaseFailedEvent;
	public static event Action<GooglePurchase> consumePurchaseSucceededEvent;
	public static event Action<string> consumePurchaseFailedEvent;

	internal static void BillingSupported() { if (billingSupportedEvent != null) billingSupportedEvent(); }
	internal static void QueryInventorySucceeded(List<GooglePurchase> p, List<GoogleSkuInfo> s) { if (queryInventorySucceededEvent != null) queryInventorySucceededEvent(p, s); }
	internal static void PurchaseSucceeded(GooglePurchase p) { if (purchaseSucceededEvent != null) purchaseSucceededEvent(p); }
	internal static void PurchaseFailed(string e) { if (purchaseFailedEvent != null) purchaseFailedEvent(e); }
	internal static void ConsumeSucceeded(GooglePurchase p) { if (consumePurchaseSucceededEvent != null) consumePurchaseSucceededEvent(p); }
	internal static void ConsumeFailed(string e) { if (consumePurchaseFailedEvent != null) consumePurchaseFailedEvent(e); }

	/// <summary>Drops every handler, as a fresh start of the app does.</summary>
	public static void Reset()
	{
		billingSupportedEvent = null; billingNotSupportedEvent = null; queryInventorySucceededEvent = null;
		queryInventoryFailedEvent = null; purchaseCompleteAwaitingVerificationEvent = null; purchaseSucceededEvent = null;
		purchaseFailedEvent = null; consumePurchaseSucceededEvent = null; consumePurchaseFailedEvent = null;
	}
}

public static class GoogleIAB
{
	/// <summary>Products the store was paid for and that are not consumed yet.</summary>
	static readonly List<string> owned = new List<string>();
	static bool pays;

	/// <summary>Only a test's own call: the store takes payment for the next purchase.</summary>
	public static void PayNextPurchase() { pays = true; }

	public static void Reset() { owned.Clear(); pays = false; }

	static void Answer(string what, Action answer)
	{
		Engine.Later(() => { Engine.Print("billing answer " + what); answer(); });
	}

	public static void init(string publicKey)
	{
		Engine.Print("billing init");
		Answer("billingSupported", GoogleIABManager.BillingSupported);
	}

	public static void queryInventory(string[] skus)
	{
		Engine.Print("billing queryInventory");
		List<GooglePurchase> purchases = owned.ConvertAll(id => new GooglePurchase { productId = id });
		List<GoogleSkuInfo> infos = new List<string>(skus).ConvertAll(id => new GoogleSkuInfo { productId = id });
		Answer("queryInventorySucceeded " + purchases.Count, () => GoogleIABManager.QueryInventorySucceeded(purchases, infos));
	}

	public static void purchaseProduct(string sku)
	{
		Engine.Print("billing purchaseProduct " + sku);
		if (pays)
		{
			pays = false;
			owned.Add(sku);
			Answer("purchaseSucceeded " + sku, () => GoogleIABManager.PurchaseSucceeded(new GooglePurchase { productId = sku }));
		}
		else
		{
			Answer("purchaseFailed " + sku, () => GoogleIABManager.PurchaseFailed("Purchase failed: unpaid"));
		}
	}

	public static void consumeProduct(string sku)
	{
		Engine.Print("billing consumeProduct " + sku);
		if (owned.Remove(sku)) Answer("consumePurchaseSucceeded " + sku, () => GoogleIABManager.ConsumeSucceeded(new GooglePurchase { productId = sku }));
		else Answer("consumePurchaseFailed " + sku, () => GoogleIABManager.ConsumeFailed("item not owned"));
	}

	public static void unbindService() { Engine.Print("billing unbindService"); }
}

namespace Prime31
{
	public static class Utils
	{
		public static void logObject(object obj) { }
	}
}
