// Stands in for Soomla.Store.NonConsumableItem (SOOMLA Store for Unity).
// A plain stand-in: an item bought once and kept.
namespace Soomla.Store
{
	public class NonConsumableItem : PurchasableVirtualItem
	{
		public NonConsumableItem(string name, string description, string itemId, PurchaseType purchaseType)
			: base(name, description, itemId, purchaseType)
		{
		}
	}
}
