/*
 * Describes a tracked progress goal (ID, type, target, unit and step size) and keeps a static map
 * of instances by ID, filled by the constructors. A later instance with the same ID replaces the
 * earlier one. The static getters read that map, which stays null until the first instance exists.
 */
using System.Collections.Generic;
using System.Collections;

public class Progress 
{
    private static Dictionary<string, Progress> progressList;
    public readonly string ID;
    public readonly ProgressType type;
    public readonly long target;
    public readonly int increment;
    public ProgressUnit progressUnit;

    /// <summary>
    /// increment stays at its default of 0 with this constructor.
    /// </summary>
    public Progress(string progressID, ProgressType progressType, long target, ProgressUnit progressUnit)
    {
        this.ID = progressID;
        this.type = progressType;
        this.target = target;
        this.progressUnit = progressUnit;
        initialize();
    }
    public Progress(string progressID, ProgressType progressType, long target, ProgressUnit progressUnit,int increment)
    {
        this.ID = progressID;
        this.type = progressType;
        this.target = target;
        this.progressUnit=progressUnit;
        this.increment = increment;
        initialize(); 
    }
    private void initialize()
    {
        if (progressList == null)
        {
            progressList = new Dictionary<string, Progress>();
        }
        progressList[ID] = this;
    }	
    public static ICollection getProgresses()
    {
        return progressList.Values;
    }
    public static Progress getProgress(string id)
    {
        // Returns null for an unknown ID rather than throwing.
        if (progressList.ContainsKey(id))
        {
            return progressList[id];
        }
        return null;
    }
    
   
}
