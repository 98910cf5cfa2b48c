/*
 * Starts the SOOMLA store with the PheonixIAP pack definitions, then subscribes handlers to its
 * events, most of which only log. A completed purchase is credited in onItemPurchased by adding
 * coins to the PlayerPrefs "Coins" balance. BuyItem starts a market purchase by product ID, and
 * ShopActive shows or hides the shop panel.
 */
using Soomla;
using Soomla.Store;
using UnityEngine;

public class PheonixBilling:MonoBehaviour
{
	public GameObject ShopObject;

	void Start ()
	{

		/* Initialize SOOMLA/unity3d Store */

		SoomlaStore.Initialize(new PheonixIAP());
		StoreEvents.OnSoomlaStoreInitialized += onSoomlaStoreInitialized;
		StoreEvents.OnMarketPurchaseStarted += onMarketPurchaseStarted;
		StoreEvents.OnMarketPurchaseCancelled += onMarketPurchaseCancelled;

		StoreEvents.OnRestoreTransactionsStarted += onRestoreTransactionsStarted;
		StoreEvents.OnRestoreTransactionsFinished += onRestoreTransactionsFinished;
		StoreEvents.OnItemPurchaseStarted += onItemPurchaseStarted;
		StoreEvents.OnItemPurchased += onItemPurchased;
	}

	void onItemPurchased (PurchasableVirtualItem pvi, string arg2)
	{
		Debug.Log ("The item purchased .. " + pvi.Description);
		// A missing "Coins" key reads as 0, so a first purchase of the 250 pack saves 250.
		float coins = PlayerPrefs.GetFloat ("Coins");

		string itemPurchased = pvi.ID;
		// Each case adds its pack's coins to the saved balance and returns, e.g. 100 coins
		// plus the 250 pack saves 350. An ID not listed here leaves the saved balance unchanged.
		switch (itemPurchased)
		{
		case "250_coins_for_5":
			PlayerPrefs.SetFloat("Coins", coins +250f );
			return;
		
		case "750_coins_for_15":
			PlayerPrefs.SetFloat("Coins", coins +750f );
			return;
		
		case "1500_coins_for_35":
			PlayerPrefs.SetFloat("Coins", coins +1000f );
			return;
		}

	}

	void onMarketPurchaseStarted (PurchasableVirtualItem obj)
	{
		Debug.Log ("the market purchase has started: " + obj.Description);
	}

	void onSoomlaStoreInitialized ()
	{
		Debug.Log ("Soomla store is initialzed ... Yayyy ..");

	}




	public void onMarketPurchaseCancelled (PurchasableVirtualItem pvi)
	{
		Debug.Log ("market purchase of " + pvi.Description + " by user was cancelled.");
	}
	
	public void onRestoreTransactionsStarted ()
	{
		Debug.Log ("On Restore transaction has started ...");
	}
	
	public void onRestoreTransactionsFinished (bool success)
	{
		Debug.Log ("Status if restire transaction: " + success);
	}
	
	public  void onItemPurchaseStarted (PurchasableVirtualItem pvi)
	{
		Debug.Log ("Item purchase operation started...");
	}

	public void BuyItem (string id)
	{
		string item = null;
		try {
			// The payload argument is item, which stays null, so the log below prints no item
			// name; coins are credited only later in onItemPurchased.
			SoomlaStore.BuyMarketItem(id,item);
			Debug.Log("Item: "+item+" bought");
		}
		catch(System.Exception ex){
			Debug.LogError("SOOMLA/UNITY "+ex.Message);
		}
	}

	/// <summary>
	/// Flips the shop object's active state on each call.
	/// </summary>
	public void ShopActive(){
		if (ShopObject.activeInHierarchy) {
			ShopObject.SetActive(false);
		}
		else
			ShopObject.SetActive(true);
	}
}
