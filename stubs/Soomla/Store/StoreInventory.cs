// Stands in for Soomla.Store.StoreInventory (SOOMLA Store for Unity).
// A plain stand-in: buying an item goes through the item's purchase type to the market.
using UnityEngine;

namespace Soomla.Store
{
	public static class StoreInventory
	{
		public static void BuyItem(string itemId)
		{
			PurchasableVirtualItem item = StoreInfo.getItem(itemId);
			if (item == null) {
				Debug.LogError("Soomla Store: no item with id " + itemId);
				return;
			}
			item.PurchaseType.Buy(item);
		}
	}
}
