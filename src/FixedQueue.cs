/*
 * A queue whose own Enqueue adds an item, then drops the oldest items until Count is at most Size.
 */
using System.Collections.Generic;

public class FixedQueue<T> : Queue<T>
{
    public int Size { get; private set; }

    public FixedQueue(int size)
    {
        Size = size;
    }

    public new void Enqueue(T obj)
    {
        base.Enqueue(obj);
        lock (this)
        {
            while (base.Count > Size)
            {
                base.Dequeue();
            }
        }
    }
}
