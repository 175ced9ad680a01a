using System;
using UnityEngine;

/// <summary>
/// A door that NPCs open as they walk into its cell: it swings a quarter turn about y.
/// </summary>
public class Door : MonoBehaviour
{
    public bool isOpen;

    public void Open(Action onOpened)
    {
        if (!isOpen)
        {
            isOpen = true;
            transform.localRotation = transform.localRotation * Quaternion.Euler(0, 90, 0);
        }
        onOpened?.Invoke();
    }
}
