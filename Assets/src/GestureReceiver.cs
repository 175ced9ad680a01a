using System;
using UnityEngine;

/// <summary>
/// Reports each tap on the screen as a gesture while enabled.
/// </summary>
public class GestureReceiver : MonoBehaviour
{
    public Action<GestureEventArgs> OnNewGesture;

    private void Update()
    {
        if (Input.GetMouseButtonDown(0))
            OnNewGesture?.Invoke(new GestureEventArgs(Input.mousePosition));
    }
}
