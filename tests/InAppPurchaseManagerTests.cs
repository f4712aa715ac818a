/*
 * Drives InAppPurchaseManager through the stub billing events and checks what it writes to
 * PlayerPrefs. The static constructor seeds a price and an owned purchase, runs the private Start
 * once and waits; all tests then share that static state, so coins accumulate across them.
 */
using System;
using System.Reflection;
using System.Threading;
using UnityEngine;
using Xunit;

public class InAppPurchaseManagerTests
{
	static string[] allSkus = InAppPurchaseManager.allSkus;
	static int coinsAfterStart;

	static InAppPurchaseManagerTests()
	{
		GoogleIAB.skuPrices[allSkus[0]] = "1.49";
		GoogleIAB.ownedPurchases.Add(new GooglePurchase { productId = allSkus[2] });
		InAppPurchaseManager manager = new InAppPurchaseManager();
		typeof(InAppPurchaseManager).GetMethod("Start", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(manager, null);
		// Gives the stub's 100 ms billing callback and any delayed Invoke calls time to finish
		// before state is read.
		Thread.Sleep(6000);
		coinsAfterStart = PlayerPrefs.GetInt("Coins");
	}

	[Fact]
	public void startSavesPricesAndConsumesOwnedPurchases()
	{
		Assert.Equal("1.49", PlayerPrefs.GetString(allSkus[0]));
		Assert.Contains(InAppPurchaseManager.storeProducts, sku => sku.productId == allSkus[0] && sku.price == "1.49");
		// Coins start at 0 because GetInt gives 0 for a missing key; consuming the owned
		// allSkus[2] at start then adds coins[1] = 50.
		Assert.Equal(50, coinsAfterStart);
		Assert.DoesNotContain(GoogleIAB.ownedPurchases, purchase => purchase.productId == allSkus[2]);
	}

	[Fact]
	public void purchaseSucceededGrantsBySku()
	{
		grantsBySku(purchase => GoogleIABManager.purchaseSucceededEvent(purchase));
	}

	[Fact]
	public void consumePurchaseSucceededGrantsBySku()
	{
		grantsBySku(purchase => GoogleIABManager.consumePurchaseSucceededEvent(purchase));
	}

	[Fact]
	public void purchaseFailedQueriesInventoryAgain()
	{
		GoogleIAB.skuPrices[allSkus[3]] = "4.99";
		// The stub queries inventory synchronously, so the new price must already be saved when
		// the next line reads it.
		GoogleIABManager.purchaseFailedEvent("cancelled", 1);
		Assert.Equal("4.99", PlayerPrefs.GetString(allSkus[3]));
	}

	static void grantsBySku(Action<GooglePurchase> store)
	{
		PlayerPrefs.SetString(gameConfigs.NoAdsDone, "");
		store(new GooglePurchase { productId = allSkus[0] });
		Assert.Equal("true", PlayerPrefs.GetString(gameConfigs.NoAdsDone));

		int[] coins = { 20, 50, 100, 300, 500 };
		for (int i = 1; i <= 5; i++)
		{
			// Coins also grow at startup and in the other grant test, so only the difference is
			// checked.
			int before = PlayerPrefs.GetInt("Coins");
			store(new GooglePurchase { productId = allSkus[i] });
			Assert.Equal(before + coins[i - 1], PlayerPrefs.GetInt("Coins"));
		}

		for (int i = 1; i <= 12; i++)
			PlayerPrefs.SetInt("Player" + i, 0);
		store(new GooglePurchase { productId = allSkus[6] });
		for (int i = 1; i <= 12; i++)
			Assert.Equal(1, PlayerPrefs.GetInt("Player" + i));

		// Passes only if handling allSkus[7] consumes it and the startup purchase was already
		// consumed.
		GoogleIAB.ownedPurchases.Add(new GooglePurchase { productId = allSkus[7] });
		store(new GooglePurchase { productId = allSkus[7] });
		Assert.Empty(GoogleIAB.ownedPurchases);
	}
}
