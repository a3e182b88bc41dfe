/*
 * Holds a bounded numeric player value that moves in fixed increments, and keeps a static registry
 * of stats by key so any code can fetch or reset them. Every change funnels through setValue,
 * which clamps to the limits, checks the optional terminal value and classifies the change. The
 * resulting state is returned and, unless suppressed, passed with the stat to the static
 * onStatChanged event. Constructing a stat registers it, replacing any earlier stat with the same
 * key.
 */
using UnityEngine;
using System.Collections.Generic;


public class PlayerStat
{
    public enum PlayerStatState
    {
        ValueOutofBounds,
        TerminalValue,
        SameValue,
        ValueDecreased,
        ValueIncreased
    }
    /// <summary>
    /// statState is nullable in the signature, but setValue always passes a non-null state.
    /// </summary>
    public delegate void StatChanged(PlayerStat stat,PlayerStatState? statState);

    private readonly  float? terminalValue;
    
    private readonly float incrementValue;
    private float maximumLimit;
    private   readonly  float minimumLimit;
    private  readonly  PlayerStatKey playerStatKey;
    /// <summary>
    /// Keyed by the integer value of PlayerStatKey and filled only by the constructor.
    /// </summary>
    private static Dictionary<int,PlayerStat> playerStatMap=new Dictionary<int, PlayerStat>();
    private float value;
    public static event StatChanged onStatChanged;
   
    public PlayerStat(PlayerStatKey key,float incrementValue,float? value=null,float? terminalValue=null,float minimumLimit=0,float maximumLimit=float.PositiveInfinity)
    {
        playerStatKey = key;
        // A negative increment is kept after the warning; the step methods then move in reverse.
        if (incrementValue < 0)
        {
            Debug.LogWarning("Increment Value is negative");
        }
        this.incrementValue = incrementValue;
        if (terminalValue.HasValue)
        {
            if(terminalValue.Value<minimumLimit || terminalValue.Value>maximumLimit)
            {
                Debug.LogWarning("Terminal Value out of bounds");
            }
        }
        this.terminalValue = terminalValue;
        this.maximumLimit = maximumLimit;
        this.minimumLimit = minimumLimit;
        // Without an initial value the stat starts at minimumLimit; a given value is stored
        // without clamping.
        if (!value.HasValue)
        {
            this.value = minimumLimit;
        }
        else
        {
            this.value = value.Value;
        }
        playerStatMap [(int)key]= this;
    }

    

    public PlayerStatState? incrementValueSteps(int numberOfSteps,bool invokeListener=true)
    {
        // Zero steps returns SameValue without calling setValue, so listeners are not notified.
        if (numberOfSteps == 0)
        {
            return PlayerStatState.SameValue;
        }
        float factoredValue = value + (incrementValue * numberOfSteps);
        return setValue(factoredValue,invokeListener);
    }
    public PlayerStatState? incrementValueStep(bool invokeListener=true)
    {
        float factoredValue = value + (incrementValue);
        return setValue(factoredValue ,invokeListener);
    }
    public PlayerStatState? decrementValueSteps(int numberOfSteps,bool invokeListener=true)
    {
        if (numberOfSteps == 0)
        {
            return PlayerStatState.SameValue;
        }
        // A negative step count moves the value upward, since the product flips sign.
        float factoredValue = value + ((-incrementValue) * numberOfSteps);
        return setValue(factoredValue,invokeListener);

    }
    public PlayerStatState? decrementValueStep(bool invokeListener=true)
    {
        float factoredValue = value - (incrementValue);
        return setValue(factoredValue,invokeListener);

    }
    public PlayerStatState?  setValueToMax(bool invokeListener=true)
    {
        float factoredValue = getMaximumLimit();
        return setValue(factoredValue,invokeListener);

    }
    public PlayerStatState? setValueToMin(bool invokeListener=true)
    {
        float factoredValue = getMinimumLimit();
        return setValue(factoredValue,invokeListener);

    }
    public PlayerStatState? setValue(float value,bool invokeListener=true)
    {
        PlayerStatState? state = null;
        // Example with limits 0 to 10 and value 8: a target of 11 is stored as 10 and reported as
        // ValueOutofBounds; if the terminal value is 10, the check below turns that into
        // TerminalValue.
        if (value < minimumLimit)
        {
            this.value = value = minimumLimit;
            state = PlayerStatState.ValueOutofBounds;
        }
        else if (value > maximumLimit)
        {
            this.value = value = maximumLimit;
            state = PlayerStatState.ValueOutofBounds;
        }
        // Terminal matching runs after clamping and overrides any state set above.
        if (terminalValue.HasValue)
        {
            if (value == terminalValue.Value)
            {
                this.value = terminalValue.Value;
                state = PlayerStatState.TerminalValue;
            }
        }
        // The comparison uses the old value still held in this.value, which is replaced only after
        // the state is chosen.
        if (!state.HasValue)
        {
            if (value < this.value)
            {
                state = PlayerStatState.ValueDecreased;
            }
            else if (value > this.value)
            {
                state = PlayerStatState.ValueIncreased;
            }
            else
            {
                state = PlayerStatState.SameValue;
            }
            this.value = value;
        }
        if (invokeListener)
        {
            invokeStatChanged(state);
        }
        return state;

    }
    public bool isMinimum()
    {
        return value == minimumLimit;
    }
    public bool isMaximum()
    {
        return value == maximumLimit;
    }
    public float getValue()
    {
        return value;
    }
    public float? getTerminalValue()
    {
        return terminalValue;
    }
    /// <summary>
    /// Changing the maximum leaves the current value as it is until the next setValue clamps it.
    /// </summary>
    public void setMaximumLimit(float maximumLimit)
    {
        this.maximumLimit = maximumLimit;
    }
    public float getMaximumLimit()
    {
        return maximumLimit;
    }
    public float getMinimumLimit()
    {
        return minimumLimit;
    }
    public PlayerStatKey getKey()
    {
        return playerStatKey;
    }
    public void resetStat(bool invokeListener=true)
    {
        setValue(minimumLimit,invokeListener);
    }
    private void invokeStatChanged(PlayerStatState? statState)
    {
        if(onStatChanged!=null)
        {
            onStatChanged(this, statState);
        }

    }

    public static PlayerStat getPlayerStat(PlayerStatKey key)
    {
        // Throws KeyNotFoundException when no stat with that key has been constructed.
        return playerStatMap[(int)key];
    }
    public static PlayerStat getPlayerStat(int key)
    {
        return playerStatMap[key];
    }
    public static void resetStats(bool invokeListener=true)
    {
        // Each registered stat goes through setValue with its minimum, so each raises its own
        // event when invokeListener is true.
        foreach (int key in playerStatMap.Keys)
        {
            resetStat(key,invokeListener);
        }
    }
    public static void resetStat(int key,bool invokeListener=true)
    {
        PlayerStat stat = getPlayerStat(key);
        stat.resetStat(invokeListener);
    }


}
