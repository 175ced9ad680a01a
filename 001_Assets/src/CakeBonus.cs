using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class CakeBonus : BaseBonus
{
    [SerializeField]
    private Image cake;
    /// <summary>
    /// Returns null. A caller that yields it gets a single frame's wait.
    /// </summary>
    public IEnumerator Execute(OddFloor floor, Action<bool> confirm)
    {
        return null;
    }
}
