/*
 * Records a name, an instance count and a deactivation delay, and each construction appends a copy
 * of the struct to one static list shared by all instances.
 */
using System.Collections.Generic;
using UnityEngine;

public struct SerializableGO
{
    private static List<SerializableGO> allInstances;
    public readonly string name;
    public readonly int numberOfInstances;
    public readonly float timeToDeactivate;
    public SerializableGO(string name, int numberOfInstances, float timeToDeactivate=0)
    {
        this.name = name;
        this.numberOfInstances = numberOfInstances;
        this.timeToDeactivate = timeToDeactivate;
        if (allInstances == null)
        {
            allInstances = new List<SerializableGO>(31);
        }
        allInstances.Add(this);
    }
    public static List<SerializableGO> getAllInstances()
    {
        return allInstances;
    }
    public static List<string> getPopUpInstanceNames()
    {
        if (allInstances == null)
        {
            Debug.LogError("instances are null");
            return null;
        }
        List<string> instanceNames = new List<string>(allInstances.Count);
        foreach (SerializableGO instance in allInstances)
        {
            // Only names ending in Constants.popUpPostFix are kept; Replace removes every
            // occurrence of the postfix, not just the trailing one.
            if (instance.name.EndsWith(Constants.popUpPostFix))
            {
                instanceNames.Add(instance.name.Replace(Constants.popUpPostFix,string.Empty));
            }
        }
        return instanceNames;
    }


}
