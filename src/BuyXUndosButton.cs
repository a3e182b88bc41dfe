using UnityEngine;
using Soomla.Store;

/// <summary>
/// Button used to buy a pack of undos.
/// </summary>
public class BuyXUndosButton : MonoBehaviour{

    /// <summary>
    /// Contains the prefix of the item id.
    /// </summary>
    private static readonly string undosPrefix = "undos_";

    /// <summary>
    /// Number of undos associated with this button.
    /// </summary>
    public int numberOfUndos;

    /// <summary>
    /// When the button is clicked, this is executed.
    /// </summary>
    public void onClick()
    {
        if (StoreEventHandlers._isInitialized)
        {
            StoreInventory.BuyItem(undosPrefix + numberOfUndos);
        }
    }
}
