/*
 * Gives the game its currencies, purchase flags, level progress and store prices, built over
 * DataManager.instance and CloudDataStore. The first instance subscribes to cloud load completion
 * and starts initialize, which loads purchase values and level data, waits for any sign-in in
 * progress, requests cloud data if signed in, then raises initialized without waiting for that
 * load. When cloud data arrives, onCloudDataLoaded first reads the matching local values, lets
 * CloudDataListener.decideDataToUse choose the map, installs it with setMap and raises the level
 * and balance events again. Give and take methods update the map, raise events and usually queue a
 * cloud save for the end of the frame.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DataStore : MonoBehaviour {
    public static DataStore instance;

    /// <summary>
    /// loadPrice looks up each of these product ids in the Soomla store, in this order.
    /// </summary>
    private static string[] productIds = {"com.teldenor.50undos", "com.teldenor.20undos", "com.teldenor.premium", "com.teldenor.noads","com.teldenor.levelpack1"};
    public Dictionary<string, string> idToPrice = new Dictionary<string, string>();
    public bool isWriting = false;
    public bool isCloudSaving = false;

    public delegate void Initialized();
    public delegate void StoreEventTrigger();
    public delegate void LevelDataChanged(string levelID);
    public static event Initialized initialized;
    public static event Initialized pricesInitialized;
    public static event StoreEventTrigger balancesChanged;
    public static event LevelDataChanged levelDataChanged; 

    void Awake(){
        if (instance == null) {
            instance = this;
            CloudDataStore.onDataLoaded += onCloudDataLoaded;
            StartCoroutine(initialize ());
        }
    }

    private IEnumerator initialize(){
        initializeLevelDataMap ();
        initializePurchasesMap ();

        if (!CloudDataStore.signedIn)
        {
            // Polls every 0.3 s; once sign-in ends, signedIn decides whether a cloud load is
            // requested.
            while (CloudDataStore.isAuthenticating) { yield return new WaitForSeconds(0.3f); }
        }
        if (CloudDataStore.signedIn)
        {
            loadCloudData();
        }

        // Raised before any cloud load returns, so listeners that need merged values must also
        // follow balancesChanged and levelDataChanged.
        invokeInitialized();
    }

    private void onCloudDataLoaded(IDictionary cloudData)
    {
        foreach (string key in cloudData.Keys)
        {
            // Reads local values first so the merge below sees both the disk and the cloud
            // versions of each key.
            loadStoredValue(key, cloudData[key]);
        }
        DataManager.instance.setMap(CloudDataListener.decideDataToUse(cloudData, DataManager.instance.getMap()));
        initializeLevelDataMap();
        invokeBalanceChangedTrigger();
    }

    /// <summary>
    /// A key stored on disk but not yet in memory is read as the type of the cloud's value, so that
    /// the merge compares the two.
    /// </summary>
    private void loadStoredValue(string key, object cloudValue)
    {
        // Storage is probed with addMap false; a null result means the key has no stored value, so
        // there is nothing to load.
        if (DataManager.instance.getMap().Contains(key) || DataManager.instance.loadStringData(key, false) == null)
        {
            return;
        }
        // Only these four cloud types trigger a read; for int, float or string cloud values the
        // local value is not loaded here.
        if (cloudValue is bool)
        {
            DataManager.instance.loadBoolData(key);
        }
        else if (cloudValue is long)
        {
            DataManager.instance.loadLongData(key);
        }
        else if (cloudValue is double)
        {
            DataManager.instance.loadDoubleData(key);
        }
        else if (cloudValue is IDictionary)
        {
            DataManager.instance.loadDictionaryData(key);
        }
    }

    private void initializeLevelDataMap (){
        IDictionary defaultData;

        foreach (string levelNumber in GenericLevel.getLevelKeys()) {
            defaultData = DataManager.instance.loadDictionaryData(Constants.levelPrefix + levelNumber);

            // Raised once for every level key, so listeners refresh even for levels whose data did
            // not change.
            invokeLevelDataChangedTrigger(levelNumber);
        }
    }

    public void loadCloudData()
    {
        CloudDataStore.instance.loadData();
    }

    private void initializePurchasesMap(){
        loadPrice();
        DataManager.instance.loadLongData (DataKey.POINTS_CURRENCY_ID);
        DataManager.instance.loadLongData(DataKey.UNDOS_CURRENCY_ID);
        DataManager.instance.loadLongData(DataKey.UNDOS_SPENT_ID);
        DataManager.instance.loadLongData (DataKey.STARS_CURRENCY_ID);

        DataManager.instance.loadBoolData(DataKey.PREMIUM_LICENSE_NONCONS_PRODUCT_ID);
        DataManager.instance.loadBoolData(DataKey.NO_ADS_NONCONS_PRODUCT_ID);
        DataManager.instance.loadBoolData(DataKey.LEVEL_PACK_1_NONCONS_PRODUCT_ID);
    }

    public void loadPrice(){
        // Prices are read only after the store has initialized; pricesInitialized fires in either
        // case, and getPrice returns an empty string for missing ids.
        if (StoreEventHandlers._isInitialized) {
            foreach (string productId in productIds) {
                Soomla.Store.PurchasableVirtualItem purchasable = Soomla.Store.StoreInfo.GetPurchasableItemWithProductId (productId);
                if (purchasable == null) {
                    Debug.LogError ("Invalid itemId: " + productId);
                    // Returning here ends the method, so later products get no price and
                    // pricesInitialized is not raised.
                    return;
                }
                // Each listed product must be bought through the market; any other purchase type
                // makes this cast throw.
                Soomla.Store.MarketItem mi = ((Soomla.Store.PurchaseWithMarket)purchasable.PurchaseType).MarketItem;
                idToPrice [productId] = mi.MarketPriceAndCurrency;
            }
        }
        if (pricesInitialized != null) {
            pricesInitialized();
        }
    }

    public string getPrice(string productId){
        if (idToPrice == null || !idToPrice.ContainsKey (productId)) {
            return string.Empty;
        }
        return idToPrice[productId];
    }

    public IDictionary getPlayerProgressData(string levelID){
        IDictionary data= DataManager.instance.getData<IDictionary>(Constants.levelPrefix + levelID);
        if (data != null) {
            return data;
        }
        else {
            // The empty map is not stored; progress persists only through savePlayerProgressData.
            return new Dictionary<string,long>(3);
        }
    }

    public void savePlayerProgressData(string levelID, IDictionary map){
        writeSingleLevelKey (levelID, map);
        invokeLevelDataChangedTrigger (levelID);
        saveMapToCloud();
    }

    private void writeSingleLevelKey(string levelNumber, IDictionary map){
        DataManager.instance.saveData(Constants.levelPrefix + levelNumber, map, true);
    }

    private void saveMapToCloud(){
        StartCoroutine (writeMapToCloud());
    }

    private IEnumerator writeMapToCloud(){
        // A request that comes while a save is pending is dropped, yet its change still goes out
        // because the map is read only at the end of the frame.
        if (CloudDataStore.signedIn && !isCloudSaving) {
            isCloudSaving = true;
            // Waiting to the end of the frame lets several changes in one frame go out in one
            // save.
            yield return new WaitForEndOfFrame();
            CloudDataStore.instance.saveState(DataManager.instance.getMap());
            isCloudSaving = false;
        }
    }

    public void giveItem(DataKey productId, int numberOfItems = 1){
        long ownedAmount = getItem(productId);
        // Example: owning 3 and being given 2 stores 5.
        long newAmount = ownedAmount + numberOfItems;
        
        DataManager.instance.saveData(productId, newAmount, true);
        invokeBalanceChangedTrigger();
        onCurrencyBalanceChanged(productId);
        saveMapToCloud();
    }

    public long takeItem(DataKey productId, int numberOfItems = 1,bool withCloudSave=true){
        long ownedAmount = getItem(productId);
        // Example: owning 1 and taking 3 stores 0 but returns -2, so the caller can see the
        // shortfall.
        long newAmount = ownedAmount - numberOfItems > 0 ? ownedAmount - numberOfItems : 0;

        DataManager.instance.saveData(productId, newAmount, true);
        invokeBalanceChangedTrigger();
        onCurrencyBalanceChanged(productId);
        if (withCloudSave) {
            saveMapToCloud();
        }

        return ownedAmount - numberOfItems;
    }

    public void giveNonConsItem(DataKey productId, bool withCloudSave = true){
        DataManager.instance.saveData(productId, true, true);
        invokeBalanceChangedTrigger();
        if (withCloudSave) {
            saveMapToCloud();
        }
    }

    public long getItem(DataKey productId){
        return DataManager.instance.getData<long>(productId);
    }

    public bool getNonConsItem(DataKey productId){
        return DataManager.instance.getData<bool>(productId);
    }

    public void takeNonConsItem(DataKey productId, bool withCloudSave = true){
        DataManager.instance.saveData(productId, false, true);
        invokeBalanceChangedTrigger();
        if (withCloudSave) {
            saveMapToCloud();
        }
    }

    public bool nonConsExists(DataKey productId){
        return getNonConsItem (productId);
    }

    public static void invokeBalanceChangedTrigger(){
        if (balancesChanged != null) {
            balancesChanged ();
        }
    }

    public static void invokeLevelDataChangedTrigger(string levelID){
        if (levelDataChanged != null) {
            levelDataChanged (levelID);
        }
    }

    private void invokeInitialized(){
        if (initialized != null) {
            initialized ();
        }
    }

    public void onCurrencyBalanceChanged(DataKey productId){
        if (productId.Equals( DataKey.STARS_CURRENCY_ID))
        {
            // Cast to int before the achievement checks; the stored value is a long.
            int stars = (int)getItem(DataKey.STARS_CURRENCY_ID);
            ProgressMonitor.instance.checkAndFinishAchievement (ProgressConstant.STARSTRUCK, stars);
            ProgressMonitor.instance.checkAndFinishAchievement (ProgressConstant.STARLORD, stars);
        }else if(productId.Equals( DataKey.POINTS_CURRENCY_ID)){
            int points=(int)getItem (DataKey.POINTS_CURRENCY_ID);
            ProgressMonitor.instance.checkAndFinishAchievement (ProgressConstant.OVER_9000, points);
            // Points also go to the leaderboard score on every change, not only when an
            // achievement is reached.
            ProgressMonitor.instance.reportScore (points);
        }
    }
}
