/*
 * Subscribes to Soomla store events when constructed. Each market purchase is routed by item id to
 * DataStore, tagged for the user in OneSignal and logged to Google Analytics. Undo packs are
 * credited with the pack's own CurrencyAmount. The premium license, no-ads and level pack are
 * given as non-consumables.
 */
using Soomla.Store;

/// <summary>
/// Listens to the store's events. Once the store is up the prices are loaded; each paid (or
/// restored) purchase is given through DataStore. A cancelled purchase changes nothing.
/// </summary>
public class StoreEventHandlers {

    /// <summary>
    /// Set once the store reports it is ready; nothing here sets it back to false.
    /// </summary>
    public static bool _isInitialized = false;

    /// <summary>
    /// Each instance adds its own handlers, so every instance constructed hands out each purchase
    /// once more.
    /// </summary>
    public StoreEventHandlers(){
        StoreEvents.OnSoomlaStoreInitialized += onSoomlaStoreInitialized;
        StoreEvents.OnMarketPurchaseStarted += onMarketPurchaseStarted;
        StoreEvents.OnMarketPurchase += onMarketPurchase;
    }

    private void onSoomlaStoreInitialized(){
        _isInitialized = true;
        DataStore.instance.loadPrice();
    }

    private void onMarketPurchaseStarted(PurchasableVirtualItem pvi){
        OneSignal.SendTag(Constants.purchaseStartedTag, "true");
    }

    private void onMarketPurchase(PurchasableVirtualItem pvi, string payload){
        switch (pvi.ItemId) {
        case GameAssets.UNDOS_20_ITEM_ID:
            DataStore.instance.giveItem(DataKey.UNDOS_CURRENCY_ID, ((VirtualCurrencyPack)pvi).CurrencyAmount);
            OneSignal.SendTag(Constants.hints20Tag, "true");
            break;
        case GameAssets.UNDOS_50_ITEM_ID:
            DataStore.instance.giveItem(DataKey.UNDOS_CURRENCY_ID, ((VirtualCurrencyPack)pvi).CurrencyAmount);
            OneSignal.SendTag(Constants.hints50Tag, "true");
            break;
        case GameAssets.PREMIUM_LICENSE_ITEM_ID:
            DataStore.instance.giveNonConsItem(DataKey.PREMIUM_LICENSE_NONCONS_PRODUCT_ID);
            OneSignal.SendTag(Constants.premiumTag, "true");
            break;
        case GameAssets.NO_ADS_ITEM_ID:
            DataStore.instance.giveNonConsItem(DataKey.NO_ADS_NONCONS_PRODUCT_ID);
            break;
        case GameAssets.LEVEL_PACK_1_ITEM_ID:
            DataStore.instance.giveNonConsItem(DataKey.LEVEL_PACK_1_NONCONS_PRODUCT_ID);
            OneSignal.SendTag(Constants.levelPack1Tag, "true");
            break;
        }
        // Runs for every purchase, whether or not the switch matched its id; the cast requires an
        // item bought through the market.
        GoogleAnalytics.Client.SendEventHit(GAConstants.categoryIAPPurchase, GAConstants.eventItemPurchasePrefix + pvi.ItemId,
            ((PurchaseWithMarket)pvi.PurchaseType).MarketItem.ProductId, 1, true);
    }
}
