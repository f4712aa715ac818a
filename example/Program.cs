// Does Unity's part for InAppPurchaseManager: argument i is the store's price of InAppPurchaseManager.allSkus[i].
using System.Reflection;
using System.Threading;

for (int i = 0; i < args.Length; i++)
	GoogleIAB.skuPrices[InAppPurchaseManager.allSkus[i]] = args[i];

InAppPurchaseManager manager = new InAppPurchaseManager();
typeof(InAppPurchaseManager).GetMethod("Start", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(manager, null);
Thread.Sleep(6000);
