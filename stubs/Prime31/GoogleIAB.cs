// Stand-in for the GoogleIAB billing plug-in: no payment service here, so purchases fail unless a test allows them; events come on the next frame.
using System;
using System.Collections.Generic;
using UnityEngine;
namespace Prime31;

public static class GoogleIAB {
	public static bool paymentsAllowed;
	public static List<string> owned = new List<string>();
	static bool ready;

	internal static void ResetStub() { paymentsAllowed = false; owned.Clear(); ready = false; }

	public static void init(string publicKey) {
		// Billing is always reported supported, whatever the key.
		ready = true;
		EngineHost.Print("[Billing] init: billing supported");
		EngineHost.Post(GoogleIABManager.BillingSupported);
	}

	public static void queryInventory(string[] skus) {
		if (!ready) {
			EngineHost.Print("[Billing] queryInventory failed: billing is not initialized");
			EngineHost.Post(() => GoogleIABManager.QueryFailed("billing is not initialized"));
			return;
		}
		var purchases = owned.ConvertAll(id => new GooglePurchase { productId = id });
		var infos = new List<GoogleSkuInfo>();
		// Each title is the text after the SKU's last dot, and every price is the fixed string
		// "0.99", not a store listing.
		foreach (var sku in skus) infos.Add(new GoogleSkuInfo { productId = sku, title = sku.Substring(sku.LastIndexOf('.') + 1), price = "0.99" });
		EngineHost.Print($"[Billing] queryInventory: {skus.Length} products, {purchases.Count} owned");
		EngineHost.Post(() => GoogleIABManager.QuerySucceeded(purchases, infos));
	}

	public static void purchaseProduct(string sku) {
		// No purchase screen is shown. A purchase fails with response 6 unless a test sets
		// paymentsAllowed; an owned SKU fails with 7.
		var (error, code) = !ready ? ("billing is not initialized", 3) : owned.Contains(sku) ? ("item already owned", 7)
			: paymentsAllowed ? (null, 0) : ("payment not completed: no payment service", 6);
		EngineHost.Print("[Billing] purchase " + sku + ": " + (error ?? "paid (test payment)"));
		if (error != null) { EngineHost.Post(() => GoogleIABManager.PurchaseFailed(error, code)); return; }
		owned.Add(sku);
		var purchase = new GooglePurchase { productId = sku };
		EngineHost.Post(() => GoogleIABManager.PurchaseSucceeded(purchase));
	}
}

public static class GoogleIABManager {
	public static event Action billingSupportedEvent;
	public static event Action<GooglePurchase> purchaseSucceededEvent;
	public static event Action<string, int> purchaseFailedEvent;
	public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
	public static event Action<string> queryInventoryFailedEvent;

	internal static void ResetStub() { billingSupportedEvent = null; purchaseSucceededEvent = null; purchaseFailedEvent = null; queryInventorySucceededEvent = null; queryInventoryFailedEvent = null; }
	internal static void BillingSupported() => billingSupportedEvent?.Invoke();
	internal static void PurchaseSucceeded(GooglePurchase p) => purchaseSucceededEvent?.Invoke(p);
	internal static void PurchaseFailed(string error, int response) => purchaseFailedEvent?.Invoke(error, response);
	internal static void QuerySucceeded(List<GooglePurchase> p, List<GoogleSkuInfo> s) => queryInventorySucceededEvent?.Invoke(p, s);
	internal static void QueryFailed(string error) => queryInventoryFailedEvent?.Invoke(error);
}

public class GooglePurchase {
	public string productId;
	public override string ToString() => "GooglePurchase " + productId;
}

public class GoogleSkuInfo {
	public string productId, title, price;
	public override string ToString() => $"GoogleSkuInfo {productId} \"{title}\" {price}";
}
