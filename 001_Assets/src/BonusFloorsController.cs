using System.Collections.Generic;
using UnityEngine;

public class BonusFloorsController : MonoBehaviour
{
    /// <summary>
    /// Characters set; never filled or read here.
    /// </summary>
    HashSet<string> characters;
    void Start()
    {

    }

    void Update()
    {
       
    }
}
