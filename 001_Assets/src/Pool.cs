using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Pool : IEnumerable
{
    private List<GameObject> pool = new List<GameObject>();
    
    private GameObject origin;
    
    public Transform container;

    private int lastIndex;

    public void PrepopulateBlockPool(int count)
    {
        for (int i = 0; i < count; i++)
        {
            var obj = CreatePoolObject();
            pool.Add(obj);
        }
    }

    private GameObject CreatePoolObject()
    {
        return null;
    }

    /// <summary>
    /// The index advances before reading, so with 3 items calls return 1, 2, 0, 1 and so on; an
    /// empty pool throws ArgumentOutOfRangeException.
    /// </summary>
    public GameObject GetCubeFromPool()
    {
        lastIndex++;
        if (lastIndex >= pool.Count) lastIndex = 0;
        return pool[lastIndex];
    }

    public IEnumerator GetEnumerator()
    {
        return pool.GetEnumerator();
    }

    public void HideAll()
    {
        Array.ForEach(pool.ToArray(), cube => cube.SetActive(false));
    }

    /// <summary>
    /// Returns the live list, so changes made by the caller reach the pool.
    /// </summary>
    public List<GameObject> AsList()
    {
        return pool;
    }
}
