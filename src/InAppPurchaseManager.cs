using UnityEngine;

public class InAppPurchaseManager : MonoBehaviour
{

	/// <summary>
	/// PlayerPrefs key under which Start saves a string array through PlayerPrefsX.
	/// </summary>
	public static string pricesArrayKey = "pricesArrayKey";


	/// <summary>
	/// Set to the SKU details returned by the store in queryInventorySucceededEvent; it stays null
	/// until that callback has run.
	/// </summary>
	public static System.Collections.Generic.List<GoogleSkuInfo> storeProducts;


	/// <summary>
	/// Both purchase handlers match product IDs by index 0 to 6, so reordering this array changes
	/// which reward each product grants. Index 7 has no branch of its own and falls through to
	/// consumption.
	/// </summary>
	public static string[] allSkus = {
			"com.freegames.motohighwayride.noads",
			"com.freegames.motohighwayride.25kcash",
			"com.freegames.motohighwayride.50kcash",
			"com.freegames.motohighwayride.100kcash",
			"com.freegames.motohighwayride.200kcash",
			"com.freegames.motohighwayride.500kcash",
			"com.freegames.motohighwayride.unlockallbikes",
			"com.freegames.motohighwayride.unlockalllevels",
		 };//---------------La liste des items à ne pas oublier   ---------------

	public static System.Collections.Generic.List<string> prices = new System.Collections.Generic.List<string> ();

	// Use this for initialization
	void Start()
	{
		// Start overwrites the stored array with these same three values every time it runs.
		string[] pricesArray = { "1", "2", "3" };
		PlayerPrefsX.SetStringArray (pricesArrayKey, pricesArray);

		string key = "your public key from the Android developer portal here";

		key = "YOUR_GOOGLE_PLAY_LICENSE_PUBLIC_KEY";

		// Billing is initialised before the event handlers are attached. The inventory query is
		// delayed by five seconds.
		GoogleIAB.init( key );

		// Listen to all events for illustration purposes
		GoogleIABManager.billingSupportedEvent += billingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent += billingNotSupportedEvent;
		GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
		GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
		GoogleIABManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
		GoogleIABManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;

		// Invoke finds the method by its string name, so this text must match initQueryInventory
		// if that method is renamed.
		Invoke ("initQueryInventory", 5f);
	}

	void initQueryInventory()
	{
		// Queries every SKU at once. The reply comes back through queryInventorySucceededEvent or
		// queryInventoryFailedEvent.
		GoogleIAB.queryInventory( allSkus );
	}

	void billingSupportedEvent()
	{
		Debug.Log( "Renlatia billingSupportedEvent" );
	}

	void billingNotSupportedEvent( string error )
	{
		Debug.Log( "Renlatia billingNotSupportedEvent: " + error );
	}

	/// <summary>
	/// Grants the reward by comparing the product ID with allSkus. For example, allSkus[3] adds 100
	/// to "Coins", so 250 becomes 350. GetInt returns 0 when the key is absent, so a first purchase
	/// starts from 0.
	/// </summary>
	void purchaseSucceededEvent( GooglePurchase purchase )
	{
		Debug.Log("Renlatia purchased Item=" + purchase.productId);
		if (purchase.productId == allSkus [0]) {
			PlayerPrefs.SetString (gameConfigs.NoAdsDone, "true");			
		}
		else if (purchase.productId == allSkus [1])
		{
			PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") + 20);
		}
		else if (purchase.productId == allSkus [2])
		{
			PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") + 50);
		}
		else if (purchase.productId == allSkus [3])
		{
			PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") + 100);
		}
		else if (purchase.productId == allSkus [4])
		{
			PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") + 300);
		}
		else if (purchase.productId == allSkus [5])
		{
			PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") + 500);
		}
		else if (purchase.productId == allSkus [6])
		{
			// Sets Player1 through Player12 to 1; the loop's upper bound fixes that count at
			// twelve.
			for (int i = 0; i < 12; i++) {
				string itemIndex = "Player" + (i + 1).ToString ();
				PlayerPrefs.SetInt (itemIndex, 1);
			}

		}
		else
		{
			//Player Items 
			GoogleIAB.consumeProduct( purchase.productId );
		}

	}

	void purchaseFailedEvent( string error, int response )
	{
		Debug.Log( "purchaseFailedEvent: " + error + ", response: " + response );
		// Queries inventory again after a failed purchase, so that items the store still lists as
		// owned reach queryInventorySucceededEvent and get consumed there.
		GoogleIAB.queryInventory( allSkus );

	}

	void queryInventoryFailedEvent( string error )
	{
	}

	void queryInventorySucceededEvent( System.Collections.Generic.List<GooglePurchase> purchases, System.Collections.Generic.List<GoogleSkuInfo> skus)
	{
		storeProducts = skus;
		// Each owned purchase is consumed here. Any reward is granted later, when the consume
		// succeeds.
		foreach (var purchase in purchases) {
			Debug.Log( "Renlatia found owned Item Warning..###" + purchase.productId);
			GoogleIAB.consumeProduct( purchase.productId );
		}
		foreach(var sku in skus)
		{
			// Caches each price string under its product ID, where it can be read back with
			// PlayerPrefs.GetString.
			PlayerPrefs.SetString (sku.productId, sku.price);
			Debug.Log ("-- Found items prices " + PlayerPrefs.GetString (sku.productId) + " " + sku.productId);
		}
	}

	/// <summary>
	/// Mirrors the mapping in purchaseSucceededEvent, so a change to any reward must be made in
	/// both handlers.
	/// </summary>
	void consumePurchaseSucceededEvent( GooglePurchase purchase )
	{
		Debug.Log( "Renlatia purchased Item=" + purchase.productId);
		if (purchase.productId == allSkus [0]) {
			PlayerPrefs.SetString (gameConfigs.NoAdsDone, "true");			
		}
		else if (purchase.productId == allSkus [1])
		{
			PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") + 20);
		}
		else if (purchase.productId == allSkus [2])
		{
			PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") + 50);
		}
		else if (purchase.productId == allSkus [3])
		{
			PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") + 100);
		}
		else if (purchase.productId == allSkus [4])
		{
			PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") + 300);
		}
		else if (purchase.productId == allSkus [5])
		{
			PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") + 500);
		}
		else if (purchase.productId == allSkus [6])
		{
			for (int i = 0; i < 12; i++) {
				string itemIndex = "Player" + (i + 1).ToString ();
				PlayerPrefs.SetInt (itemIndex, 1);
			}

		}
		else
		{
			//Player Items 
			GoogleIAB.consumeProduct( purchase.productId );
		}
	}

	void consumePurchaseFailedEvent( string error )
	{
		// A failed consume only logs here. The purchase stays owned until a later inventory query
		// consumes it again.
		Debug.Log( "consumePurchaseFailedEvent: " + error );
	}
	//End of Class
}
