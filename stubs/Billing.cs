// Stand-in for the store's billing plug-in (GoogleIAB, GoogleIABManager and its events,
// GooglePurchase, GoogleSkuInfo). It answers unpaid: billing is supported, the inventory holds no
// purchase and a purchase fails. Only a test's own call to HandPurchaseForTest gives it one; a
// purchase that succeeded is kept, as a store keeps it, and listed in the inventory.
using System;
using System.Collections.Generic;

public class GooglePurchase
{
	public enum GooglePurchaseState { Purchased, Cancelled, Refunded }
	public string productId = string.Empty;
	public GooglePurchaseState purchaseState;
	public override string ToString() { return productId + " " + purchaseState; }
}

public class GoogleSkuInfo
{
	public string productId = string.Empty;
}

public static class GoogleIABManager
{
	public static event Action billingSupportedEvent;
	public static event Action<string> billingNotSupportedEvent;
	public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
	public static event Action<string> queryInventoryFailedEvent;
	public static event Action<GooglePurchase> purchaseSucceededEvent;
	public static event Action<string> purchaseFailedEvent;
	public static event Action<GooglePurchase> consumePurchaseSucceededEvent;

	internal static void BillingSupported() { if (billingSupportedEvent != null) billingSupportedEvent(); }
	internal static void Inventory(List<GooglePurchase> p, List<GoogleSkuInfo> s) { if (queryInventorySucceededEvent != null) queryInventorySucceededEvent(p, s); }
	internal static void PurchaseSucceeded(GooglePurchase p) { if (purchaseSucceededEvent != null) purchaseSucceededEvent(p); }
	internal static void PurchaseFailed(string e) { if (purchaseFailedEvent != null) purchaseFailedEvent(e); }
}

public static class GoogleIAB
{
	static readonly List<GooglePurchase> handed = new List<GooglePurchase>();
	static readonly List<GooglePurchase> owned = new List<GooglePurchase>();

	/// <summary>For tests only: the next purchase of this product succeeds.</summary>
	public static void HandPurchaseForTest(string productId)
	{
		handed.Add(new GooglePurchase { productId = productId, purchaseState = GooglePurchase.GooglePurchaseState.Purchased });
	}
	public static void ClearForTest() { handed.Clear(); owned.Clear(); }

	public static void init(string publicKey) { GoogleIABManager.BillingSupported(); }

	public static void queryInventory(string[] skus)
	{
		List<GoogleSkuInfo> infos = new List<GoogleSkuInfo>();
		foreach (string s in skus) infos.Add(new GoogleSkuInfo { productId = s });
		GoogleIABManager.Inventory(new List<GooglePurchase>(owned), infos);
	}

	public static void purchaseProduct(string sku)
	{
		GooglePurchase p = handed.Find(x => x.productId == sku);
		if (p == null) { GoogleIABManager.PurchaseFailed("unpaid: no purchase was made"); return; }
		handed.Remove(p);
		owned.Add(p);
		GoogleIABManager.PurchaseSucceeded(p);
	}
}
