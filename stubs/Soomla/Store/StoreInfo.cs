// Stands in for Soomla.Store.StoreInfo (SOOMLA Store for Unity).
// A plain stand-in: the items registered by SoomlaStore.Initialize, by item id and product id.
using System.Collections.Generic;

namespace Soomla.Store
{
	public static class StoreInfo
	{
		private static Dictionary<string, PurchasableVirtualItem> itemsById = new Dictionary<string, PurchasableVirtualItem>();
		private static Dictionary<string, PurchasableVirtualItem> itemsByProductId = new Dictionary<string, PurchasableVirtualItem>();

		internal static void setStoreAssets(IStoreAssets assets)
		{
			itemsById.Clear();
			itemsByProductId.Clear();
			foreach (PurchasableVirtualItem item in assets.GetCurrencyPacks()) {
				add(item);
			}
			foreach (PurchasableVirtualItem item in assets.GetNonConsumableItems()) {
				add(item);
			}
		}

		private static void add(PurchasableVirtualItem item)
		{
			itemsById[item.ItemId] = item;
			PurchaseWithMarket market = item.PurchaseType as PurchaseWithMarket;
			if (market != null) {
				itemsByProductId[market.MarketItem.ProductId] = item;
			}
		}

		internal static int count()
		{
			return itemsById.Count;
		}

		/// <summary>
		/// The item sold under that market product id, or null when there is none.
		/// </summary>
		public static PurchasableVirtualItem GetPurchasableItemWithProductId(string productId)
		{
			PurchasableVirtualItem item;
			return itemsByProductId.TryGetValue(productId, out item) ? item : null;
		}

		internal static PurchasableVirtualItem getItem(string itemId)
		{
			PurchasableVirtualItem item;
			return itemsById.TryGetValue(itemId, out item) ? item : null;
		}
	}
}
