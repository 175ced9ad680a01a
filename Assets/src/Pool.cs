/*
 * Keeps a list of hidden copies of one prefab under a container and hands them out in turn.
 * PrepopulateBlockPool must run first, because GetCubeFromPool reads the list by index and an
 * empty list throws.
 */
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

    public Pool(GameObject origin, Transform container)
    {
        this.origin = origin;
        this.container = container;
    }

    public void PrepopulateBlockPool(int count)
    {
        for (int i = 0; i < count; i++)
        {
            var obj = CreatePoolObject();
            pool.Add(obj);
        }
    }

    /// <summary>
    /// A hidden copy of origin under container.
    /// </summary>
    private GameObject CreatePoolObject()
    {
        var obj = UnityEngine.Object.Instantiate(origin, container);
        obj.SetActive(false);
        return obj;
    }

    public GameObject GetCubeFromPool()
    {
        // The index moves before the read. With three objects, the first call returns index 1,
        // then 2, then 0, and so on.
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
        // Works on a copy of the list, so every entry is hidden, whether it was handed out or not.
        Array.ForEach(pool.ToArray(), cube => cube.SetActive(false));
    }

    public List<GameObject> AsList()
    {
        return pool;
    }
}
