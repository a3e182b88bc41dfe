// Stands in for Soomla.Store.PurchaseWithMarket (SOOMLA Store for Unity).
// A plain stand-in: an item paid for through the market (SoomlaStore.Market).
namespace Soomla.Store
{
	public class PurchaseWithMarket : PurchaseType
	{
		public MarketItem MarketItem;

		public PurchaseWithMarket(string productId, double price)
		{
			MarketItem = new MarketItem(productId, price);
		}

		/// <summary>
		/// Raises OnMarketPurchaseStarted, asks the market, then raises OnMarketPurchase when it was paid.
		/// </summary>
		internal override void Buy(PurchasableVirtualItem item)
		{
			StoreEvents.invokeMarketPurchaseStarted(item);
			if (SoomlaStore.Market.Purchase(MarketItem)) {
				StoreEvents.invokeMarketPurchase(item, string.Empty);
			}
		}
	}
}
