/*
 * Checks the store. The default market shows prices but completes no purchase, while a
 * PayingMarket set on SoomlaStore before the first command makes each purchase pay out. The unpaid
 * test taps every buy button and checks that undos and the three non-consumable items are
 * unchanged. The paid test follows each purchase to its effect on the menus and the level locks.
 */
using System.Collections.Generic;
using Soomla.Store;
using Xunit;

/// <summary>Store prices and purchases: unpaid from the start, paid through a market of the tests.</summary>
public class StoreTests : GameTest
{
	[Fact]
	public void theStoreShowsThePricesAndUnpaidPurchasesGiveNothing()
	{
		Run("tap English");
		// The undo count is read before the purchases so it can be compared after them.
		long undos = DataStore.instance.getItem(DataKey.UNDOS_CURRENCY_ID);
		Run("tap GoPremiumButton");
		string store = Run("show");
		Assert.Contains("StorePopUp/BuyPremiumButton/Price = $2.99", store);
		Assert.Contains("StorePopUp/Buy20UndosButton/Price = $0.99", store);
		Assert.Contains("StorePopUp/Buy50UndosButton/Price = $1.99", store);
		Assert.Contains("StorePopUp/NoAdsButton/Price = $0.99", store);
		Run("tap BuyPremiumButton");
		Run("tap Buy20UndosButton");
		Run("tap Buy50UndosButton");
		Run("tap NoAdsButton");
		// Restoring finds no purchases, since none were paid.
		Assert.Contains("restored 0 purchases", Run("tap RestorePurchasesButton"));
		Run("tap ReturnButton");
		Run("tap PlayButton");
		Assert.Contains("PackSelect/LevelPackBuyButton/Price = $0.99", Run("show"));
		Run("tap LevelPackBuyButton");

		// Nothing changed: the undos are as before and none of the three items is owned.
		Assert.Equal(undos, DataStore.instance.getItem(DataKey.UNDOS_CURRENCY_ID));
		Assert.False(DataStore.instance.getNonConsItem(DataKey.PREMIUM_LICENSE_NONCONS_PRODUCT_ID));
		Assert.False(DataStore.instance.getNonConsItem(DataKey.NO_ADS_NONCONS_PRODUCT_ID));
		Assert.False(DataStore.instance.getNonConsItem(DataKey.LEVEL_PACK_1_NONCONS_PRODUCT_ID));
		string select = Run("show");
		Assert.Contains("[PackSelect/Pack1Button] (off)", select);
		Assert.Contains("PackSelect/LevelPackBuyButton/BuyText = Buy", select);
	}

	[Fact]
	public void paidPurchasesGiveUndosPremiumAndLevelPackOne()
	{
		SoomlaStore.Market = new PayingMarket();
		Run("tap English");
		long undos = DataStore.instance.getItem(DataKey.UNDOS_CURRENCY_ID);
		Assert.Contains("MainMenu/GoPremiumButton/BeforePremium = Go premium", Run("show"));
		// Standard level 6 is locked by premium before the purchase.
		Assert.True(GenericLevel.IsLockedPremium("FREE_6"));

		Run("tap GoPremiumButton");
		Run("tap Buy20UndosButton");
		// Buying 20 undos adds exactly 20.
		Assert.Equal(undos + 20, DataStore.instance.getItem(DataKey.UNDOS_CURRENCY_ID));
		Run("tap BuyPremiumButton");
		Run("tap ReturnButton");
		Assert.Contains("MainMenu/GoPremiumButton/AfterPremium = Premium", Run("show"));
		Assert.False(GenericLevel.IsLockedPremium("FREE_6"));
		Run("tap PlayButton");
		Assert.Contains("[PackSelect/Pack1Button] (off)", Run("show"));
		Run("tap LevelPackBuyButton");
		string select = Run("show");
		Assert.DoesNotContain("[PackSelect/Pack1Button] (off)", select);
		// Once pack 1 is bought its button turns on and the buy button no longer shows a price.
		Assert.DoesNotContain("PackSelect/LevelPackBuyButton/Price", select);
		Run("tap Pack1Button");
		Assert.Contains("screen: LEVELPACK1", Run("show"));

		Run("tap LevelPackReturnButton");
		Run("tap StandardPackButton");
		string standard = Run("show");
		// The premium license also unlocks level 6 on the map.
		Assert.Contains("[StandardPage0/Level6]", standard);
		Assert.DoesNotContain("StandardPage0/Level6/LockedPremium", standard);
	}
}
