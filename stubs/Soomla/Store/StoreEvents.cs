// Stands in for Soomla.Store.StoreEvents (SOOMLA Store for Unity).
// A plain stand-in: the store's events, raised synchronously by the stand-in.
using System;

namespace Soomla.Store
{
	public static class StoreEvents
	{
		public static event Action OnSoomlaStoreInitialized;
		public static event Action<PurchasableVirtualItem> OnMarketPurchaseStarted;
		/// <summary>A paid (or restored) market purchase: the item and the payload.</summary>
		public static event Action<PurchasableVirtualItem, string> OnMarketPurchase;

		internal static void invokeSoomlaStoreInitialized()
		{
			if (OnSoomlaStoreInitialized != null) {
				OnSoomlaStoreInitialized();
			}
		}

		internal static void invokeMarketPurchaseStarted(PurchasableVirtualItem item)
		{
			if (OnMarketPurchaseStarted != null) {
				OnMarketPurchaseStarted(item);
			}
		}

		internal static void invokeMarketPurchase(PurchasableVirtualItem item, string payload)
		{
			if (OnMarketPurchase != null) {
				OnMarketPurchase(item, payload);
			}
		}
	}
}
