// Stands in for Soomla.Store.VirtualCurrencyPack (SOOMLA Store for Unity).
// A plain stand-in: a consumable pack of some amount of a currency.
namespace Soomla.Store
{
	public class VirtualCurrencyPack : PurchasableVirtualItem
	{
		public int CurrencyAmount;

		public VirtualCurrencyPack(string name, string description, string itemId, int currencyAmount, PurchaseType purchaseType)
			: base(name, description, itemId, purchaseType)
		{
			CurrencyAmount = currencyAmount;
		}
	}
}
