/*
 * Handles results of cloud saved-game calls and forwards them to CloudDataStore.instance as loaded
 * data or as a load failure. Loaded bytes are turned into a dictionary through Helpers. On a save
 * conflict, both the local and server blobs are decoded, merged and re-encoded as the bytes to
 * keep. Merging takes every key from either side once: values found on only one side are copied,
 * numbers keep the larger value, booleans are ORed, nested dictionaries are merged entry by entry,
 * and any other type keeps the local value.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CloudDataListener  {

    public void OnStateSaved(bool success, int slot)
    {
        Debug.Log("slot: " + slot + (success ? " saved" : " save failed"));
    }

    public void OnStateLoaded(bool success, int slot, byte[] data)
    {
        // A null payload is reported as a failure whatever the success flag says.
        if (data == null)
        {
            Debug.LogError("Data loaded? " + success + " for slot: " + slot);
            CloudDataStore.instance.invokeDataLoadFail();
        }
        else
        {
            if (success == true)
            {
                // A payload that decodes to null counts as a failure too.
                IDictionary cloudData = Helpers.convertByteArrayToMap(data);
                if (cloudData != null)
                {
                    CloudDataStore.instance.invokeDataLoadedEvent(cloudData);
                }
                else
                {
                    CloudDataStore.instance.invokeDataLoadFail();
                }
            }
            else
            {
                CloudDataStore.instance.invokeDataLoadFail();
            }
        }
    }

    public byte[] OnStateConflict(int slot, byte[] local, byte[] server)
    {
        // Listeners are told the load failed before the merge runs, so this path never hands them
        // the merged data.
        CloudDataStore.instance.invokeDataLoadFail();
        IDictionary localData = Helpers.convertByteArrayToMap(local);
        IDictionary cloudData = Helpers.convertByteArrayToMap(server); 
        // Example: local {coins: 5, done: false} and cloud {coins: 9, done: true} resolve to
        // {coins: 9, done: true}.
        IDictionary dataToSave=decideDataToUse(cloudData, localData);
        return Helpers.convertMapToByteArray(dataToSave);
    }
    public static IDictionary decideDataToUse(IDictionary cloudData, IDictionary localData)
    {
        // An empty or null cloud map returns localData unchanged, even when localData is itself
        // null or empty.
        if (cloudData == null || cloudData.Count == 0)
        {
            //no cloud data available use local data
            return localData;
        }
        else if (localData == null || localData.Count == 0)
        {
            //only cloud data is available 
            return cloudData;
        }
        return mergeData(localData,cloudData);
    }
   

    private static IDictionary mergeData(IDictionary localData,IDictionary cloudData)
    {
        IDictionary mergedData = new Dictionary<string, object>(128);
        // Both key sets are walked, and mergeMaps skips keys already added, so keys present on
        // both sides are merged once, during this first loop.
        foreach (string key in localData.Keys)
        {    
            mergeMaps(cloudData,localData,key,mergedData);
        }
        foreach (string key in cloudData.Keys)
        {
            mergeMaps(cloudData, localData, key, mergedData);
        }
        return mergedData;
    }
    private static void mergeMaps(IDictionary cloudData, IDictionary localData, string key,IDictionary mergedData)
    {
        //there is a possibility when dictionary contains a key twice but this should never happen maps will never have such large data that
        //this is a possibility also there might be a case when value  could have already added in this case we chose to ignore it 
        //saves us from not use a try{} catch{} for a containskey
        if (mergedData.Contains(key))
        {
            return;
        }
        try
        {
            // The cloud value's runtime type picks the merge rule; the local value is then cast to
            // that same type.
            if (cloudData.Contains(key) && localData.Contains(key))
            {
                if (cloudData[key] is IDictionary)
                {
                    try
                    {
                        mergedData.Add(key,getMergedValue((IDictionary)cloudData[key],(IDictionary) localData[key]));
                    }
                    catch (System.InvalidCastException exception)
                    {
                        // A local value of another type makes the cast throw, so the key is logged
                        // and left out of the merged map; this catch also receives cast failures
                        // thrown inside the nested dictionary merge.
                        Debug.LogError("Cast failed for "+key + " to type IDictionary from cloudType "+cloudData[key].GetType() + " localType "+ localData[key].GetType());
                    }
                }
                else if (cloudData[key] is int)
                {
                    try
                    {
                        mergedData.Add(key, getMergedValue((int)cloudData[key], (int)localData[key]));
                    }
                    catch (System.InvalidCastException exception)
                    {
                        Debug.LogError("Cast failed "+key + " to type Int32 from cloudType "+cloudData[key].GetType() + " localType "+ localData[key].GetType());
                    }
                }
                else if (cloudData[key] is long)
                {
                    try
                    {
                        mergedData.Add(key, getMergedValue((long)cloudData[key], (long)localData[key]));
                    }
                    catch (System.InvalidCastException exception)
                    {
                        Debug.LogError("Cast failed for "+key + " to type Int64 from cloudType "+cloudData[key].GetType() + " localType "+ localData[key].GetType());
                    }
                }
                else if (cloudData[key] is float)
                {
                    try
                    {
                        mergedData.Add(key, getMergedValue((float)cloudData[key], (float)localData[key]));
                    }
                    catch (System.InvalidCastException exception)
                    {
                        Debug.LogError("Cast failed for "+key + " to type float from cloudType "+cloudData[key].GetType() + " localType "+ localData[key].GetType());
                    }
                }
                else if (cloudData[key] is double)
                {
                    try
                    {
                        mergedData.Add(key, getMergedValue((double)cloudData[key], (double)localData[key]));
                    }
                    catch (System.InvalidCastException exception)
                    {
                        Debug.LogError("Cast failed for "+key + " to type double from cloudType "+cloudData[key].GetType() + " localType "+ localData[key].GetType());
                    }
                }
                else if (cloudData[key] is bool)
                {
                    try
                    {
                        mergedData.Add(key, getMergedValue((bool)cloudData[key], (bool)localData[key]));
                    }
                    catch (System.InvalidCastException exception)
                    {
                        Debug.LogError("Cast failed for "+key + " to type boolean from cloudType "+cloudData[key].GetType() + " localType "+ localData[key].GetType());
                    }
                }
                else
                {
                    // a string or a list is not compared: this device's value is kept
                    mergedData.Add(key, localData[key]);
                }
            }
            else if (cloudData.Contains(key))
            {
                mergedData.Add(key, cloudData[key]);
            }
            else if (localData.Contains(key))
            {
                mergedData.Add(key,localData[key]);
            }
        }
        catch (System.NullReferenceException exception)
        {
            // Unboxing a null value into a numeric or bool type throws here, and the key is logged
            // and omitted; a null cloud value fails every is test and falls through to keeping the
            // local value instead.
            Debug.LogError("NullReferenceException for key "+key+ " cloudValue = "+cloudData[key]+ " localValue = "+localData[key]);
        }
    
    }
    /// <summary>
    /// When both maps have entries, the result is localValue itself, so the local nested dictionary
    /// gains missing cloud keys and takes the cloud value wherever it is larger. Values must be
    /// boxed longs or the cast throws InvalidCastException. Example: local {a: 3} and cloud {a: 5,
    /// b: 1} give {a: 5, b: 1}.
    /// </summary>
    private static IDictionary getMergedValue(IDictionary cloudValue,IDictionary localValue)
    {
        IDictionary mergedValue=new Dictionary<string,long>();
        if (cloudValue.Count == 0)
        {
            mergedValue = localValue;
        }
        else if (localValue.Count == 0)
        {
            mergedValue = cloudValue;
        }
        else
        {
            mergedValue = localValue;
            foreach (string key in cloudValue.Keys)
            {
                if (!mergedValue.Contains(key))
                {
                    mergedValue.Add(key, cloudValue[key]);
                }
                else
                {
                    if ((long)mergedValue[key] < (long)cloudValue[key])
                    {
                        mergedValue[key] = cloudValue[key];
                    }
                }
            }
        }
        return mergedValue;

    }
    /// <summary>
    /// Each numeric overload keeps the larger of the two values; on a tie the local value is
    /// returned.
    /// </summary>
    private static int getMergedValue(int cloudValue, int localValue)
    {
        return (cloudValue > localValue ? cloudValue : localValue);
    }
    private static long getMergedValue(long cloudValue, long localValue)
    {
        return (cloudValue > localValue ? cloudValue : localValue);
    }
    private static float getMergedValue(float cloudValue, float localValue)
    {
        return (cloudValue > localValue ? cloudValue : localValue);
    }
    private static double getMergedValue(double cloudValue, double localValue)
    {
       return (cloudValue > localValue ? cloudValue : localValue);
    }
    private static bool getMergedValue(bool cloudValue, bool localValue)
    {
        // A flag set on either side stays set.
        return cloudValue || localValue;
    }

}
