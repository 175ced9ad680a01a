/*
 * Wraps caller-supplied callbacks. create makes an object, onRelease puts it in its idle state,
 * and onGet readies it when it is handed out. The pool list keeps every object ever made, so Clear
 * can destroy them all. The free stack holds only those not yet taken through Get.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Pool<T> where T : Component
{
    private List<T> pool = new List<T>();
    
    private GameObject origin;
    
    public Transform container;

    private int lastIndex;

    private bool fast;

    private readonly Func<T> create;
    private readonly Action<T> onRelease;
    private readonly Action<T> onGet;
    private readonly Stack<T> free = new Stack<T>();

    public Pool(Func<T> create, Action<T> onRelease, Action<T> onGet)
    {
        this.create = create;
        this.onRelease = onRelease;
        this.onGet = onGet;
    }

    public void PrepopulateBlockPool(int count)
    {
        for (int i = 0; i < count; i++)
        {
            var obj = CreatePoolObject();
            pool.Add(obj);
        }
    }

    private T CreatePoolObject()
    {
        var obj = create();
        // A new object runs onRelease before it is pushed, so free objects all start in the same
        // released state.
        onRelease?.Invoke(obj);
        free.Push(obj);
        return obj;
    }

    /// <summary>
    /// Hands out a free object, making a new one when none is left.
    /// </summary>
    public T Get()
    {
        // When the stack is empty, Get makes a new object, so the pool grows without a limit.
        if (free.Count == 0)
            pool.Add(CreatePoolObject());
        var obj = free.Pop();
        onGet?.Invoke(obj);
        return obj;
    }

    /// <summary>
    /// Destroys every object the pool made and empties it.
    /// </summary>
    public void Clear()
    {
        foreach (var obj in pool)
            UnityEngine.Object.Destroy(obj.gameObject);
        pool.Clear();
        free.Clear();
        // Resets the turn order so it starts again on an emptied list.
        lastIndex = 0;
    }

    public T GetCubeFromPool()
    {
        // The round-robin walks the whole list and ignores the free stack. It can therefore return
        // an object that Get has already handed out.
        lastIndex++;
        if (lastIndex >= pool.Count) lastIndex = 0;
        return pool[lastIndex];
    }

    public List<T> AsList()
    {
        return pool;
    }

    public void HideAll()
    {
        Array.ForEach(pool.ToArray(), cube => cube.gameObject.SetActive(false));
    }

    public void TurnFast(bool enabled)
    {
        fast = enabled;
    }
}
