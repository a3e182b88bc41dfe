/*
 * Declares a store for saved values that can be addressed either by DataKey or by a raw string
 * key. It has typed loaders, a generic save and get, deletion, and read and replace access to the
 * whole backing map as an IDictionary.
 */
using System.Collections;

public interface IDataManager
{
	//Map
	IDictionary getMap ();

	void setMap (IDictionary map);

	//SaveData
	void saveData<T> (DataKey key, T value, bool addToMap = true);

	void saveData<T> (string key, T value, bool addToMap = true);
	
	//LoadData
	string loadStringData (DataKey key, bool addMap = true);

	bool loadBoolData (DataKey key);

	int loadIntData (DataKey key);

	long loadLongData(DataKey key);

	float loadFloatData (DataKey key);

	double loadDoubleData (DataKey key);

	IDictionary loadDictionaryData (DataKey key);

	/// <summary>
	/// Generic alternative to the typed loaders above.
	/// </summary>
	T getData<T> (DataKey key);
	
	//deleteData
	bool deleteData (DataKey key);

	/// <summary>
	/// String-key twins of the DataKey methods above.
	/// </summary>
	string loadStringData (string key, bool addMap = true);

	bool loadBoolData (string key);

	int loadIntData (string key);

	long loadLongData(string key);

	float loadFloatData (string key);

	double loadDoubleData (string key);

	IDictionary loadDictionaryData (string key);

	bool deleteData (string key);

	T getData<T> (string key);
}
