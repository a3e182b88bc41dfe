// Stands in for the billing service behind SOOMLA Store (Google Play billing).
// A plain stand-in: SoomlaStore.Market answers purchases and restores; the game ships with
// UnpaidMarket, and a test may plug in a market of its own.
using System.Collections.Generic;

namespace Soomla.Store
{
	public interface IMarket
	{
		/// <summary>
		/// True when the buyer paid for the product, false when the purchase was cancelled.
		/// </summary>
		bool Purchase(MarketItem item);

		/// <summary>
		/// The product ids the buyer owns, given back by SoomlaStore.RestoreTransactions.
		/// </summary>
		IEnumerable<string> OwnedProductIds();
	}
}
