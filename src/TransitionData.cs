/*
 * Bundles the settings for one transition: the value to move toward, the object to act on with its
 * instance id, the turn-back behaviour, a mutex name, forward and turn-back speeds, and a curve.
 * Each constructor passes its arguments to init and then sets type from the target kind. A Color
 * gives COLOR, a long count gives COUNTER, and a string gives TEXTREAD, while Vector3 targets take
 * the caller's newType. All fields stay public and can be changed after construction.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class TransitionData
{
    public TransitionType type;
    /// <summary>
    /// Typed as object, so Color, Vector3 and long targets are held as boxed copies; changing the
    /// caller's variable later does not change this target.
    /// </summary>
    public object target;
    public object actionObject;
    public int actionObjectId;
    public TransitionTurnBackType  turnBackType;
    public string mutexName;
    public float speed;
    public float turnBackSpeed;
    public TransitionCurve curve;
    /// <summary>
    /// The parameterless constructor leaves every field at its default; the other constructors
    /// chain to it before calling init.
    /// </summary>
    public TransitionData() { }
    /// <summary>
    /// Default speeds are 20 forward and 10 for the turn back, with a Smooth curve.
    /// </summary>
    public TransitionData(Color targetColor, GameObject gameObject, int instanceId, TransitionTurnBackType turnBackType, string mutexName, float speed=20,float turnBackSpeed=10,TransitionCurve curve=TransitionCurve.Smooth) : this()
    {
        init(targetColor, gameObject, instanceId, turnBackType, mutexName, speed, turnBackSpeed,curve);	
        this.type = TransitionType.COLOR;
    }
   public TransitionData(Color targetColor,SpriteRenderer  spriteRenderer, int instanceId, TransitionTurnBackType turnBackType, string mutexName,float speed=20,float turnBackSpeed=10,TransitionCurve curve=TransitionCurve.Smooth) : this()
    {
            init(targetColor, spriteRenderer, instanceId, turnBackType, mutexName, speed, turnBackSpeed,curve);
            this.type = TransitionType.COLOR;
    }
    public TransitionData(Color targetColor,TextMesh textMesh, int instanceId, TransitionTurnBackType turnBackType, string mutexName,float speed=20,float turnBackSpeed=10,TransitionCurve curve=TransitionCurve.Smooth) : this()
    {
        init(targetColor, textMesh, instanceId, turnBackType, mutexName, speed, turnBackSpeed,curve);
        this.type = TransitionType.COLOR;
    }
    public TransitionData(Color targetColor, Image image, int instanceId, TransitionTurnBackType turnBackType, string mutexName,float speed=20,float turnBackSpeed=10,TransitionCurve curve=TransitionCurve.Smooth) : this()
    {
        init(targetColor, image, instanceId, turnBackType, mutexName, speed, turnBackSpeed, curve);
        this.type = TransitionType.COLOR;
    }
    public TransitionData(Color targetColor, Text text, int instanceId, TransitionTurnBackType turnBackType, string mutexName,float speed=20,float turnBackSpeed=10,TransitionCurve curve=TransitionCurve.Smooth) : this()
    {
        init(targetColor, text, instanceId, turnBackType, mutexName, speed, turnBackSpeed,curve);
        this.type = TransitionType.COLOR;
    }
    public TransitionData(Vector3 target, GameObject gameObject, int instanceId, TransitionTurnBackType turnBackType, string mutexName, TransitionType newType,float speed=20,float turnBackSpeed=10,TransitionCurve curve=TransitionCurve.Smooth) : this()
    {
            init(target, gameObject, instanceId, turnBackType, mutexName, speed, turnBackSpeed, curve);
            this.type = newType;
    }

    /// <summary>
    /// Passing the vector by ref keeps no link to it: init receives it as object, which boxes a
    /// copy at this moment.
    /// </summary>
    public TransitionData(ref Vector3 target, GameObject gameObject, int instanceId, TransitionTurnBackType turnBackType, string mutexName, TransitionType newType, float speed = 20, float turnBackSpeed = 10, TransitionCurve curve = TransitionCurve.Smooth) : this()
    {
        init(target, gameObject, instanceId, turnBackType, mutexName, speed, turnBackSpeed, curve);
        this.type = newType;
    }
    public TransitionData(Vector3 target, Transform transform, int instanceId, TransitionTurnBackType turnBackType, string mutexName, TransitionType newType,float speed=20,float turnBackSpeed=10,TransitionCurve curve=TransitionCurve.Smooth) : this()
    {
         init(target, transform, instanceId, turnBackType, mutexName, speed, turnBackSpeed, curve);
         this.type = newType;
    }

    public TransitionData(ref Vector3 target, Transform transform, int instanceId, TransitionTurnBackType turnBackType, string mutexName, TransitionType newType, float speed = 20, float turnBackSpeed = 10, TransitionCurve curve = TransitionCurve.Smooth) : this()
    {
        init(target, transform, instanceId, turnBackType, mutexName, speed, turnBackSpeed,curve);
        this.type = newType;
    }


    public TransitionData(long finalCount, TextMesh textMesh, int instanceId, TransitionTurnBackType turnBackType, string mutexName,float speed=20,float turnBackSpeed=10,TransitionCurve curve=TransitionCurve.Smooth) : this()
    {
        init(finalCount, textMesh, instanceId, turnBackType, mutexName, speed, turnBackSpeed,curve);
        this.type = TransitionType.COUNTER;
    }
    public TransitionData(long finalCount, Text textMesh, int instanceId, TransitionTurnBackType turnBackType, string mutexName,float speed=20,float turnBackSpeed=10,TransitionCurve curve=TransitionCurve.Smooth) : this()
    {
        init(finalCount, textMesh, instanceId, turnBackType, mutexName, speed, turnBackSpeed,curve);
        this.type = TransitionType.COUNTER;
    }
    /// <summary>
    /// TEXTREAD pairs a final string with a UI Text component as the action object.
    /// </summary>
    public TransitionData(string finalText, Text textMesh, int instanceId, TransitionTurnBackType turnBackType, string mutexName,float speed=20,float turnBackSpeed=10,TransitionCurve curve=TransitionCurve.Smooth) : this()
    {
        init(finalText, textMesh, instanceId, turnBackType, mutexName, speed, turnBackSpeed, curve);
        this.type = TransitionType.TEXTREAD;
    }

    /// <summary>
    /// Replaces only target and leaves type unchanged; a value-type argument is boxed.
    /// </summary>
    public void setTarget<T>(T target)
    {
        this.target = target;
    }
    public void setSpeed(float speed)
    {
        this.speed = speed;
    }
    /// <summary>
    /// Shared by every constructor; type is not set here, so each constructor sets it afterwards.
    /// </summary>
    private void init(object targetObject, object newActionObject, int instanceId, TransitionTurnBackType newTurnBackType, string newMutexName, float newSpeed = 20, float newTurnBackSpeed = 10, TransitionCurve curve = TransitionCurve.Smooth)
    {
        this.target = targetObject;
        this.actionObject = newActionObject;
        this.actionObjectId = instanceId;
        this.turnBackType = newTurnBackType;
        this.mutexName = newMutexName;
        this.speed = newSpeed;
        this.turnBackSpeed = newTurnBackSpeed;
        this.curve = curve;
    }
    /// <summary>
    /// Copies each element into a new List&lt;object&gt; of the same size, keeping order;
    /// value-type elements are boxed.
    /// </summary>
    private static List<object> convertToGenericList<T>(List<T> TObjectList)
    {
        List<object> objectList = new List<object>(TObjectList.Count);
        foreach (T targetObject in TObjectList)
        {
            objectList.Add(targetObject);
        }
        return objectList;
    
    }
}
