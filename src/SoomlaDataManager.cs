/*
 * Stores game values as strings in Soomla's KeyValueStorage and reads them back, parsing each one
 * to the requested type. The DataKey overloads only turn the key into a string with GetStringValue
 * and forward to the string overloads, which do the storage work. A save also passes its value to
 * the base saveData, and a successful load records the key and value through addDataToMap.
 * deleteData removes the key from that map as well as from storage.
 */
using System;
using Soomla;
using System.Collections;
using System.Collections.Generic;
using GAMiniJSON;

public class SoomlaDataManager : DataManager {

	public SoomlaDataManager() {}
	
	public override void saveData <T> (DataKey key, T value, bool addToMap = true) {
		saveData<T>(key.GetStringValue(), value, addToMap);
	}
	
	public override string loadStringData(DataKey key, bool addMap = true) {
		return loadStringData(key.GetStringValue(), addMap);
	}
	
	public override bool loadBoolData(DataKey key) {
		return loadBoolData(key.GetStringValue());
	}
	
	public override int loadIntData(DataKey key) {
		return loadIntData(key.GetStringValue());
	}
	
	public override long loadLongData(DataKey key) {
		return loadLongData(key.GetStringValue());
	}
	
	public override float loadFloatData(DataKey key) {
		return loadFloatData(key.GetStringValue());
	}
	
	public override double loadDoubleData(DataKey key) {
		return loadDoubleData(key.GetStringValue());
	}
	
	public override bool deleteData(DataKey key) {
		return deleteData(key.GetStringValue());
	}

	public override IDictionary loadDictionaryData(DataKey key) {
		return loadDictionaryData(key.GetStringValue());
	}

	public override void saveData<T>(string key, T value, bool addToMap = true) {

		// JSON is used only when the type argument is exactly IDictionary. Any other T, including
		// a concrete Dictionary type, is stored through ToString; for example, true becomes
		// "True", which bool.Parse reads back.
		if (typeof(T) == typeof(IDictionary)) {
			KeyValueStorage.SetValue(key, Json.Serialize(value));
		} else {
			KeyValueStorage.SetValue(key, value.ToString());
		}

		// The base class gets the original value, not the stored string, along with addToMap.
		base.saveData(key, value, addToMap);
	}

	public override string loadStringData(string key, bool addMap = true) {
		string value = KeyValueStorage.GetValue(key);

		if (addMap) {
			addDataToMap(key, value);
		}

		return value;
	}

	public override bool loadBoolData(string key) {

		// If GetValue gives null, Parse throws ArgumentNullException, and malformed or
		// out-of-range text throws the other two. Each of these returns false without touching the
		// map, so a failed load looks the same as a stored false.
		try {
			bool? value = bool.Parse(KeyValueStorage.GetValue(key));
			
			bool retValue = (value == null) ? false : (bool)value;
			addDataToMap(key, retValue);
			
			return retValue;
		} catch (ArgumentNullException e) {
			return false;
		} catch (FormatException e) {
			return false;
		} catch (OverflowException e) {
			return false;
		}
	}

	public override int loadIntData(string key) {

		// This follows the same pattern as loadBoolData, with 0 as the fallback. For example,
		// "3000000000" overflows int and returns 0, while loadLongData reads it correctly.
		try {
			int? value = int.Parse(KeyValueStorage.GetValue(key));
			
			int retValue = (value == null) ? 0 : (int)value;
			addDataToMap(key, retValue);
			
			return retValue;
		} catch (ArgumentNullException e) {
			return 0;
		} catch (FormatException e) {
			return 0;
		} catch (OverflowException e) {
			return 0;
		}
	}

	public override long loadLongData(string key) {

		try {
			long? value = long.Parse(KeyValueStorage.GetValue(key));
			
			long retValue = (value == null) ? 0 : (long)value;
			addDataToMap(key, retValue);
			
			return retValue;
		} catch (ArgumentNullException e) {
			return 0;
		} catch (FormatException e) {
			return 0;
		} catch (OverflowException e) {
			return 0;
		}
	}

	public override float loadFloatData(string key) {

		try {
			float? value = float.Parse(KeyValueStorage.GetValue(key));
			
			float retValue = (value == null) ? 0.0f : (float)value;
			addDataToMap(key, retValue);
			
			return retValue;
		} catch (ArgumentNullException e) {
			return 0.0f;
		} catch (FormatException e) {
			return 0.0f;
		} catch (OverflowException e) {
			return 0.0f;
		}
	}

	public override double loadDoubleData(string key) {

		try {
			double? value = double.Parse(KeyValueStorage.GetValue(key));
			
			double retValue = (value == null) ? 0.0d : (double)value;
			addDataToMap(key, retValue);
			
			return retValue;
		} catch (ArgumentNullException e) {
			return 0.0d;
		} catch (FormatException e) {
			return 0.0d;
		} catch (OverflowException e) {
			return 0.0d;
		}
	}

	public override IDictionary loadDictionaryData(string key) {

		try {
			string value = KeyValueStorage.GetValue(key);
			
			// Valid JSON that is not an object, such as an array, leaves map null. It is then
			// replaced by an empty Dictionary<string, long>, which is recorded and returned; only
			// the caught exceptions give null.
			IDictionary map = Json.Deserialize(value) as IDictionary;
			IDictionary retValue = (map == null) ? (IDictionary)new Dictionary<string, long>() : map;
			addDataToMap(key, retValue);
			
			return retValue;
		} catch (ArgumentNullException e) {
			return null;
		} catch (FormatException e) {
			return null;
		} catch (OverflowException e) {
			return null;
		}
	}


	public override bool deleteData(string key) {
		// The value is read with addMap false so the lookup does not re-add the key that is about
		// to be removed.
		string value = loadStringData(key, false);
		// The map entry is removed whatever is stored. Storage is deleted, and true returned, only
		// for a non-empty string, so a key holding "" reports false.
		removeFromMap(key);

		if (!string.IsNullOrEmpty(value)) {
			KeyValueStorage.DeleteKeyValue(key);
			return true;
		}

		return false;
	}

}
