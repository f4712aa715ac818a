// Stand-in for the Google Play in-app billing plugin: an in-memory store that answers unpaid.
// Nothing is owned unless a test's own call adds it; no key is checked.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

public class GooglePurchase
{
	public string productId;
}

public class GoogleSkuInfo
{
	public string productId;
	public string price;
}

public class GoogleIABManager
{
	public static Action billingSupportedEvent;
	public static Action<string> billingNotSupportedEvent;
	public static Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
	public static Action<string> queryInventoryFailedEvent;
	public static Action<GooglePurchase> purchaseSucceededEvent;
	public static Action<string, int> purchaseFailedEvent;
	public static Action<GooglePurchase> consumePurchaseSucceededEvent;
	public static Action<string> consumePurchaseFailedEvent;
}

public class GoogleIAB
{
	public static Dictionary<string, string> skuPrices = new Dictionary<string, string>();
	public static List<GooglePurchase> ownedPurchases = new List<GooglePurchase>();

	public static void init(string publicKey)
	{
		// Ignores the key and always reports billing supported, while the plugin can report it
		// unsupported.
		Task.Delay(100).ContinueWith(_ => GoogleIABManager.billingSupportedEvent());
	}

	public static void queryInventory(string[] skus)
	{
		List<GoogleSkuInfo> skuInfos = new List<GoogleSkuInfo>();
		foreach (string sku in skus)
		{
			if (skuPrices.ContainsKey(sku))
				skuInfos.Add(new GoogleSkuInfo { productId = sku, price = skuPrices[sku] });
		}
		GoogleIABManager.queryInventorySucceededEvent(new List<GooglePurchase>(ownedPurchases), skuInfos);
	}

	public static void consumeProduct(string sku)
	{
		GooglePurchase purchase = ownedPurchases.Find(p => p.productId == sku);
		if (purchase == null)
		{
			GoogleIABManager.consumePurchaseFailedEvent("not owned: " + sku);
			return;
		}
		ownedPurchases.Remove(purchase);
		GoogleIABManager.consumePurchaseSucceededEvent(purchase);
	}
}
