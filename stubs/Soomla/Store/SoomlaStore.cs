// Stands in for Soomla.Store.SoomlaStore (SOOMLA Store for Unity).
// A plain stand-in: registers the game's assets, restores what the market reports owned, and holds
// the market purchases go to (UnpaidMarket unless a test sets another).
using UnityEngine;

namespace Soomla.Store
{
	public static class SoomlaStore
	{
		public static IMarket Market = new UnpaidMarket();

		/// <summary>
		/// Registers the assets in StoreInfo and raises OnSoomlaStoreInitialized.
		/// </summary>
		public static void Initialize(IStoreAssets storeAssets)
		{
			StoreInfo.setStoreAssets(storeAssets);
			Debug.Log("Soomla Store: initialized with " + StoreInfo.count() + " items");
			StoreEvents.invokeSoomlaStoreInitialized();
		}

		/// <summary>
		/// Raises OnMarketPurchase for each registered item the market reports owned.
		/// </summary>
		public static void RestoreTransactions()
		{
			int restored = 0;
			foreach (string productId in Market.OwnedProductIds()) {
				PurchasableVirtualItem item = StoreInfo.GetPurchasableItemWithProductId(productId);
				if (item != null) {
					StoreEvents.invokeMarketPurchase(item, string.Empty);
					restored++;
				}
			}
			Debug.Log("Soomla Store: restored " + restored + " purchases");
		}
	}
}
