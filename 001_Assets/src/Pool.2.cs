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
        return null;
    }

    /// <summary>
    /// Round-robin that starts at index 1; with 2 items calls return 1, 0, 1; an empty pool throws.
    /// </summary>
    public T GetCubeFromPool()
    {
        lastIndex++;
        if (lastIndex >= pool.Count) lastIndex = 0;
        return pool[lastIndex];
    }

    /// <summary>
    /// Returns the live list, not a copy.
    /// </summary>
    public List<T> AsList()
    {
        return pool;
    }

    /// <summary>
    /// Deactivates each component's GameObject, not just the component.
    /// </summary>
    public void HideAll()
    {
        Array.ForEach(pool.ToArray(), cube => cube.gameObject.SetActive(false));
    }

    public void TurnFast(bool enabled)
    {
        fast = enabled;
    }
}
