/*
 * Declares the store assets handed to SOOMLA: three coin currency packs, each priced through a
 * market product, with no categories, currencies or goods and asset version 0. The item ID
 * constants are the same strings as the market product IDs, and PheonixBilling.onItemPurchased
 * matches on these strings to credit coins.
 */
using Soomla.Store;

public class PheonixIAP : IStoreAssets
{
	/** Virtual Currency Packs **/

	public static VirtualCurrencyPack COINS_250_FOR_5 =new VirtualCurrencyPack(
		"Get 250 coins for 5 dollars",                            
		"250 coins for 5 dollars",                                
		COINS_250_ID,                              
		250,                											
		"coin_currency_ID",                                                  
		new PurchaseWithMarket ("250_coins_for_5", 5)             
		);
	
	public static VirtualCurrencyPack COINS_750_FOR_15 = new VirtualCurrencyPack(
		"750 Coins",                            
		"750 coins for 15 dollars",                                    
		COINS_750_ID,                         
		750,                        
		"coin_currency_ID",                                                  
		new PurchaseWithMarket ("750_coins_for_15", 15)       
		);
	
	/// <summary>
	/// Despite its field name, this pack grants 1000 coins and charges 35 through market product
	/// "1500_coins_for_35".
	/// </summary>
	public static VirtualCurrencyPack COINS_1500_FOR_24 = new VirtualCurrencyPack(
		"1000 Coins",                            
		"1000 coins for 24 dollars",                                     
		COINS_1000_ID,                         
		1000,                                      
		"coin_currency_ID",                                                 
		new PurchaseWithMarket("1500_coins_for_35", 35)            
		);
	
	/** IDs **/
	
	// note: IDs must be unique per Virtual Item (including currency packs)
	public const string COINS_250_ID = "250_coins_for_5";
	/// <summary>
	/// These IDs are const, so the static pack fields above can use them in their initializers even
	/// though the declarations come later.
	/// </summary>
	public const string COINS_750_ID = "750_coins_for_15";
	public const string COINS_1000_ID = "1500_coins_for_35";

	/** IStoreAssets implementation **/
	public VirtualCategory[] GetCategories(){
		VirtualCategory[] categories = new VirtualCategory[0]; 
		
		
		return categories;

	}
	
	public VirtualCurrency[] GetCurrencies(){
		VirtualCurrency[] currencies = new VirtualCurrency[0];
		

		return currencies;
	}

	public VirtualCurrencyPack[] GetCurrencyPacks(){
		// Packs are listed in ascending price order: 5, 15, 35.
		VirtualCurrencyPack[] packs = new VirtualCurrencyPack[] { COINS_250_FOR_5,COINS_750_FOR_15,COINS_1500_FOR_24};

		return packs;
	}
	
	public VirtualGood[] GetGoods() {
		VirtualGood[] goods = new VirtualGood[0];
		
		
		
		return goods;
	}

	public int GetVersion() {
		return 0;
	}

}
