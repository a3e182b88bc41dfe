using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ObjectPooler : MonoBehaviour {
    public static ObjectPooler instance;
    private static object queueLock;

    /// <summary>
    /// This Collection holds a key mapped to GameObjects list, which is the pool which is used to store back GameObjects that are not currently active
    /// </summary>
    Dictionary<string, Stack<GameObject>> nameVsInActiveGameObjectMap = new Dictionary<string, Stack<GameObject>>(63);

    /// <summary>
    /// This Collection holds a key mapped to GameObjects list, which is the pool which is used to store back GameObjects that are currently active.
    /// This is used to know what GameObjects are currently active
    /// </summary>
    Dictionary<string, Dictionary<int, GameObject>> nameVsActiveGameObjectMap = new Dictionary<string, Dictionary<int, GameObject>>(63);
    
    
    /// <summary>
    /// Awake callback
    /// </summary>
    void Awake() {
        if (instance == null) {
            instance = this;
            queueLock = new object();

            //get All Serializable GameObjects
            List<SerializableGO> allSerializbleObjects = SerializableGO.getAllInstances();
            if (allSerializbleObjects == null) {
               Debug.Log("No serializable objects found");
                return;
            }

            for (int i = 0, iMax = allSerializbleObjects.Count; i < iMax; i++) {
                SerializableGO serializableGO = allSerializbleObjects[i];

                //Get the ResourceObject for the GameObject to be loaded
                UnityEngine.Object resource = loadResource(serializableGO.name);

                //Create One GameObject, that is needed at all time if the GameObject is for use all the time
                GameObject firstObject = getGameObject(serializableGO.name, resource);

                //Create Pool to store individual copies of the loaded resources
                Stack<GameObject> stack = new Stack<GameObject>(serializableGO.numberOfInstances);
                Dictionary<int, GameObject> activeStack = new Dictionary<int, GameObject>(serializableGO.numberOfInstances);

                //Store key mapped vs pool for inactive and active instances of the GameObject
                nameVsInActiveGameObjectMap.Add(serializableGO.name, stack);
                nameVsActiveGameObjectMap.Add(serializableGO.name, activeStack);

                //If its always active (i.e. the object is for use all times), add it to the active pool
                if (serializableGO.timeToDeactivate != 0f) {
                    activeStack[firstObject.GetInstanceID()] = firstObject;
                    firstObject.SetActive(true);
                }
                else {//Else add it directly to the InActive queue
                    firstObject.SetActive(false);
                    stack.Push(firstObject);
                }

                //store the rest of the object in the InActive queue after instantiating from resource
                for (int j = 0; j < serializableGO.numberOfInstances - 1; j++) {
                    GameObject extraObject = getGameObject(serializableGO.name, resource);
                    if (serializableGO.timeToDeactivate != 0f) {
                        activeStack[extraObject.GetInstanceID()] = extraObject;
                        extraObject.SetActive(true);
                    }
                    else {
                        extraObject.SetActive(false);
                        nameVsInActiveGameObjectMap[serializableGO.name].Push(extraObject);
                    }
                }
            }
            DontDestroyOnLoad(gameObject);
        }
    }

    /// <summary>
    /// To instantiate the desired GameObject
    /// </summary>
    /// <param name="gameObjectName">GameObject to be instantiated</param>
    /// <param name="autoActivate">will the go be directly set active?(false, if you don't want go to be set to active automatically)</param>
    /// <returns>Instance of GameObject</returns>
    public GameObject requestGameObject(string gameObjectName, bool autoActivate = true) {
        lock (queueLock) {
            try {
                //Get From the InActive queue
                if (nameVsInActiveGameObjectMap[gameObjectName].Count != 0) {
                    GameObject go = nameVsInActiveGameObjectMap[gameObjectName].Pop();
                    if (autoActivate) {
                        go.SetActive(true);
                    }

                    nameVsActiveGameObjectMap[gameObjectName].Add(go.GetInstanceID(), go);
                    return go;
                }
                else//instantiate a fresh copy if pool is empty
                {
                    GameObject go = getGameObject(gameObjectName);
                    if (!autoActivate) {
                        go.SetActive(false);
                    }

                    nameVsActiveGameObjectMap[gameObjectName].Add(go.GetInstanceID(), go);
                    return go;
                }
            }
            catch (KeyNotFoundException) {
                Debug.LogError("requestGameObject:" + gameObjectName);
                return null;
            }
        }
    }


    /// <summary>
    /// Gets the active GameObject from the pool specified by the instance id
    /// </summary>
    public GameObject requestGameObject(string gameObjectName, int instanceID)
    {
        lock (queueLock)
        {
            //If active gameobject found, return it.
            if (nameVsActiveGameObjectMap.ContainsKey(gameObjectName))
            {
                if (nameVsActiveGameObjectMap[gameObjectName].ContainsKey(instanceID))
                    return nameVsActiveGameObjectMap[gameObjectName][instanceID];
                else
                {
                    Debug.LogError("Instance ID not found");
                    return null;
                }
            }
            else
            {
                Debug.LogError("GameObject " + gameObjectName + " not found");
                return null;
            }
        }
    }

    /// <summary>
    /// This is used to remove GameObject instance from the scene.
    /// Instead of destroying, it is returned back to the pool
    /// </summary>
    /// <param name="gameObjectName">Name of the GameObject to be removed</param>
    /// <param name="instanceID">Instance id of the GameObject to be removed</param>
    public void deactivateGameObject(string gameObjectName, int instanceID) {
        lock (queueLock) {
            try {
                if (!nameVsActiveGameObjectMap.ContainsKey(gameObjectName) ||
                    !nameVsActiveGameObjectMap[gameObjectName].ContainsKey(instanceID)) {
                    Debug.LogError("Removing " + gameObjectName + " with instanceId " + instanceID + " failed");
                    return;
                }

                GameObject pooledObject = nameVsActiveGameObjectMap[gameObjectName][instanceID];
                pooledObject.transform.SetParent(null);

                Rigidbody rd = pooledObject.GetComponent(typeof(Rigidbody)) as Rigidbody;
                if (rd != null && !rd.isKinematic)
                {
                    rd.velocity = new Vector3(0, 0, 0);
                }
                pooledObject.SetActive(false);

                nameVsActiveGameObjectMap[gameObjectName].Remove(instanceID);
                nameVsInActiveGameObjectMap[gameObjectName].Push(pooledObject);

            }
            catch (KeyNotFoundException) {
                Debug.LogError("Removing "+ gameObjectName+" with instanceId "+instanceID+" failed");
            }
        }
    }

    /// <summary>
    /// Loading Resources
    /// </summary>
    /// <param name="gameObjectName"> gameObject to be loaded</param>
    /// <returns> Resource Object</returns>
    private UnityEngine.Object loadResource(string gameObjectName) {
        return Resources.Load(Constants.PREFABPATH + gameObjectName);
    }

    /// <summary>
    /// Creates a copy of object from the Prefab
    /// </summary>
    /// <param name="gameObjectName"> Name of GameObject</param>
    /// <returns></returns>
    private GameObject getGameObject(string gameObjectName, UnityEngine.Object resource = null) {
        try {
            GameObject go = (resource == null)
         ? Instantiate(Resources.Load(Constants.PREFABPATH + gameObjectName)) as GameObject
         : Instantiate(resource) as GameObject;
            go.name = go.name.Replace("(Clone)", string.Empty);

            if (go == null) {
                Debug.LogError("No prefab found: " + gameObjectName);
            }

            return go;
        }
        catch (ArgumentException) {
            Debug.LogError("No prefab found: " + gameObjectName);
            throw new NullReferenceException("Prefab Not found");
        }
        catch (NullReferenceException) {
            Debug.LogError("No prefab found: " + gameObjectName);
            throw new NullReferenceException("Prefab Not found");
        }
    }
}
