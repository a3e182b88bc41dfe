// Stands in for Soomla.Store.IStoreAssets (SOOMLA Store for Unity).
// A plain stand-in: the game's store items, handed to SoomlaStore.Initialize.
namespace Soomla.Store
{
	public interface IStoreAssets
	{
		VirtualCurrencyPack[] GetCurrencyPacks();
		NonConsumableItem[] GetNonConsumableItems();
	}
}
