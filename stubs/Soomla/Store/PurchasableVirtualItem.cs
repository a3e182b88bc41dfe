// Stands in for Soomla.Store.PurchasableVirtualItem (SOOMLA Store for Unity).
// A plain stand-in: a store item and the way it is paid for.
namespace Soomla.Store
{
	public abstract class PurchasableVirtualItem
	{
		public string Name;
		public string ItemId;
		public PurchaseType PurchaseType;

		protected PurchasableVirtualItem(string name, string description, string itemId, PurchaseType purchaseType)
		{
			Name = name;
			ItemId = itemId;
			PurchaseType = purchaseType;
		}
	}
}
