/*
 * Declares the store catalogue for Soomla: two currency packs granting undos and three
 * non-consumables, each bought through the market with its own product ID and price.
 */
using Soomla.Store;

/// <summary>
/// The store's items: undo packs and the non-consumables, each bought with the market.
/// </summary>
public class GameAssets : IStoreAssets {

    /// <summary>
    /// These are the store's item IDs; the market product IDs passed to PurchaseWithMarket are
    /// separate strings, so a change to one does not change the other.
    /// </summary>
    public const string UNDOS_20_ITEM_ID = "undos_20";
    public const string UNDOS_50_ITEM_ID = "undos_50";
    public const string PREMIUM_LICENSE_ITEM_ID = "premium_license";
    public const string NO_ADS_ITEM_ID = "no_ads";
    public const string LEVEL_PACK_1_ITEM_ID = "level_pack_1";

    /// <summary>
    /// The amount argument (20 or 50) is how much currency one purchase grants.
    /// </summary>
    public VirtualCurrencyPack[] GetCurrencyPacks(){
        return new VirtualCurrencyPack[] {
            new VirtualCurrencyPack("20 Undos", "Pack of 20 undos", UNDOS_20_ITEM_ID, 20,
                new PurchaseWithMarket("com.teldenor.20undos", 0.99)),
            new VirtualCurrencyPack("50 Undos", "Pack of 50 undos", UNDOS_50_ITEM_ID, 50,
                new PurchaseWithMarket("com.teldenor.50undos", 1.99))
        };
    }

    /// <summary>
    /// Each of these items is owned once bought, unlike the currency packs.
    /// </summary>
    public NonConsumableItem[] GetNonConsumableItems(){
        return new NonConsumableItem[] {
            new NonConsumableItem("Premium License", "Unlocks all premium levels", PREMIUM_LICENSE_ITEM_ID,
                new PurchaseWithMarket("com.teldenor.premium", 2.99)),
            new NonConsumableItem("No Ads", "Removes ads", NO_ADS_ITEM_ID,
                new PurchaseWithMarket("com.teldenor.noads", 0.99)),
            new NonConsumableItem("Level Pack 1", "Unlocks level pack 1", LEVEL_PACK_1_ITEM_ID,
                new PurchaseWithMarket("com.teldenor.levelpack1", 0.99))
        };
    }
}
