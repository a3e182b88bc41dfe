// Stands in for the billing service behind SOOMLA Store (Google Play billing).
// A plain stand-in: there is no billing, so every purchase is cancelled and nothing is owned.
using System.Collections.Generic;
using UnityEngine;

namespace Soomla.Store
{
	public class UnpaidMarket : IMarket
	{
		public bool Purchase(MarketItem item)
		{
			Debug.Log("Market: no billing, purchase of " + item.ProductId + " (" + item.MarketPriceAndCurrency + ") cancelled");
			return false;
		}

		public IEnumerable<string> OwnedProductIds()
		{
			return new string[0];
		}
	}
}
