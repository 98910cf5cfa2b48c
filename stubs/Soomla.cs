// A plain stand-in for the SOOMLA store, a billing service that is not on these machines: only the members
// that PheonixBilling and PheonixIAP call. No market is reached, so every purchase answers unpaid;
// only a test's own call may set paid.
using System;
using System.Linq;

namespace Soomla.Store {
	public interface IStoreAssets {
		int GetVersion ();
		VirtualCurrency[] GetCurrencies ();
		VirtualGood[] GetGoods ();
		VirtualCurrencyPack[] GetCurrencyPacks ();
		VirtualCategory[] GetCategories ();
	}

	public class VirtualCategory { }

	public class VirtualCurrency { }

	public class VirtualGood { }

	public class PurchaseWithMarket {
		public string productId;
		public double price;

		public PurchaseWithMarket (string productId, double price)
		{
			this.productId = productId;
			this.price = price;
		}
	}

	public class PurchasableVirtualItem {
		public string Name, Description, ID;
		public PurchaseWithMarket PurchaseType;
	}

	public class VirtualCurrencyPack : PurchasableVirtualItem {
		public int CurrencyAmount;
		public string CurrencyItemId;

		public VirtualCurrencyPack (string name, string description, string itemId, int currencyAmount, string currencyItemId, PurchaseWithMarket purchaseType)
		{
			Name = name;
			Description = description;
			ID = itemId;
			CurrencyAmount = currencyAmount;
			CurrencyItemId = currencyItemId;
			PurchaseType = purchaseType;
		}
	}

	public static class StoreEvents {
		public static Action OnSoomlaStoreInitialized;
		public static Action<PurchasableVirtualItem> OnMarketPurchaseStarted;
		public static Action<PurchasableVirtualItem> OnMarketPurchaseCancelled;
		public static Action OnRestoreTransactionsStarted;
		public static Action<bool> OnRestoreTransactionsFinished;
		public static Action<PurchasableVirtualItem> OnItemPurchaseStarted;
		public static Action<PurchasableVirtualItem, string> OnItemPurchased;
	}

	public static class SoomlaStore {
		static IStoreAssets assets;
		// Whether the market answers paid; false unless a test sets it.
		public static bool paid;

		public static void Initialize (IStoreAssets storeAssets) { assets = storeAssets; }

		public static void BuyMarketItem (string productId, string payload)
		{
			VirtualCurrencyPack pack = assets.GetCurrencyPacks ().FirstOrDefault (p => p.PurchaseType.productId == productId);
			if (pack == null)
				throw new ArgumentException ("no market item with product id " + productId);
			StoreEvents.OnMarketPurchaseStarted?.Invoke (pack);
			if (paid)
				StoreEvents.OnItemPurchased?.Invoke (pack, payload);
			else
				StoreEvents.OnMarketPurchaseCancelled?.Invoke (pack);
		}
	}
}
