using System.Collections.Generic;
using Soomla.Store;

/// <summary>A market of the tests alone that takes the payment for every product and owns nothing to restore.</summary>
class PayingMarket : IMarket
{
	public bool Purchase(MarketItem item) => true;

	public IEnumerable<string> OwnedProductIds() => new string[0];
}
