/*
 * Keeps an in-memory, string-keyed map of game data and defines the load and save calls behind
 * IDataManager. Awake makes a new SoomlaDataManager, not this component, the shared instance. In
 * this class the load calls return defaults, the DataKey saveData is empty, getData with a DataKey
 * forwards to the string version, and saveData with a string writes only to the map. setMap
 * replaces the map and passes every entry back through saveData with addToMap false, so a
 * subclass's saveData decides how the data is persisted. getData turns a missing key or a wrong
 * type into default(T).
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DataManager : MonoBehaviour, IDataManager
{
    public static IDataManager instance;
    private IDictionary dataMap;
    void Awake()
    {
        if (instance == null)
        {
            // 63 is only the starting capacity; the map grows past it.
            dataMap = new Dictionary<string, object>(63);
            instance = new SoomlaDataManager();
        }
    }

    public virtual IDictionary getMap()
    {
        if (dataMap == null)
        {
            dataMap = new Dictionary<string, object>(63);
        }
        return dataMap;
    }

    public virtual void setMap(IDictionary map)
    {
        if (map == null)
        {
            Debug.LogError("Map to be set is null");
            return;
        }
        dataMap = map;
        saveToDatabase();
    }

    private void saveToDatabase()
    {
        foreach (string key in dataMap.Keys)
        {
            object value = dataMap[key];
            if (value is IDictionary)
            {
                // addToMap is false because these values already sit in dataMap and need only to
                // reach storage.
                saveData<IDictionary>(key, (IDictionary)value, false);
            }
            else if (value is long)
            {
                saveData<long>(key, (long)value, false);
            }
            else if (value is bool)
            {
                saveData<bool>(key, (bool)value, false);
            }
            else if (value is float)
            {
                saveData<float>(key, (float)value, false);
            }
            else if (value is double)
            {
                saveData<double>(key, (double)value, false);
            }
            else if (value is string)
            {
                saveData<string>(key, (string)value, false);
            }
            else if (value is int)
            {
                saveData<int>(key, (int)value, false);
            }
            else
            {
                // Only the seven types above are written; a value of any other type is logged and
                // left out.
                Debug.LogError("saveToDatabase type error " + value.GetType());
            }
        }
    }

    public virtual void saveData<T>(DataKey key, T value, bool addToMap)
    {
    }

    public virtual string loadStringData(DataKey key, bool addMap = true){return null;}

    public virtual bool loadBoolData(DataKey key){return false;}

    public virtual int loadIntData(DataKey key){return 0;}

    public virtual long loadLongData(DataKey key) { return 0;}

    public virtual float loadFloatData(DataKey key) { return 0; }

    public virtual double loadDoubleData(DataKey key) { return 0; }

    public virtual IDictionary loadDictionaryData(DataKey key) { return null; }

    public virtual T getData<T>(DataKey key)
    {
        // GetStringValue supplies the string key, so both overloads read the same map entry.
        return getData<T>(key.GetStringValue());
    }

    public virtual bool deleteData(DataKey key)
    {
        return true;
    }

    public virtual void saveData<T>(string key, T value, bool addToMap=true)
    {
        if (addToMap)
        {
            addDataToMap(key, value);
        }
    }

    public virtual string loadStringData(string key, bool addMap = true) { return null; }

    public virtual bool loadBoolData(string key) { return false; }

    public virtual int loadIntData(string key) { return 0; }

    public virtual long loadLongData(string key) { return 0; }

    public virtual float loadFloatData(string key) { return 0; }

    public virtual double loadDoubleData(string key) { return 0; }

    public virtual IDictionary loadDictionaryData(string key) { return null; }

    public virtual bool deleteData(string key)
    {
        return true;
    }

    public virtual T getData<T>(string key)
    {
        try
        {
            // The non-generic indexer gives null for a missing key, so a value-type T throws
            // NullReferenceException and a reference T returns null. Example: a stored long 5 read
            // as int fails to unbox, is logged below and returns 0.
            return (T)dataMap[key];
        }
        catch (ArgumentNullException)
        {
            return default(T);
        }
        catch (NullReferenceException)
        {
            return default(T);
        }
        catch(KeyNotFoundException)
        {
            return default(T);
        }
        catch (InvalidCastException)
        {
            Debug.LogError("InvalidCastException for key: " + key + " source type: " + dataMap[key].GetType() + " castType: "+typeof(T));
            return default(T);
        }
    }

    protected virtual void addDataToMap(string key, object value)
    {
        if(dataMap == null)
        {
            dataMap = new Dictionary<string, object>(63);
        }
        // The indexer adds a new key or overwrites the old value, so duplicate saves keep only the
        // latest.
        dataMap[key] = value;
    }

    protected virtual void removeFromMap(string key)
    {
        if(dataMap != null && dataMap.Contains(key))
        {
            dataMap.Remove(key);
        }
    }
}
