// Stands in for Soomla.Store.MarketItem (SOOMLA Store for Unity).
// A plain stand-in: a product of the market and its price.
using System.Globalization;

namespace Soomla.Store
{
	public class MarketItem
	{
		public string ProductId;
		public double Price;

		public MarketItem(string productId, double price)
		{
			ProductId = productId;
			Price = price;
		}

		/// <summary>
		/// The price as the market shows it, e.g. "$0.99".
		/// </summary>
		public string MarketPriceAndCurrency {
			get { return "$" + Price.ToString("0.00", CultureInfo.InvariantCulture); }
		}
	}
}
