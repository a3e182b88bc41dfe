// Stands in for Soomla.Store.PurchaseType (SOOMLA Store for Unity).
// A plain stand-in: how an item is paid for.
namespace Soomla.Store
{
	public abstract class PurchaseType
	{
		internal abstract void Buy(PurchasableVirtualItem item);
	}
}
