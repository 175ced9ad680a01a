/*
 * Wraps one gesture's position, such as a tap's screen pixels.
 */
using UnityEngine;

public class GestureEventArgs
{
    public Vector3 position;

    public GestureEventArgs(Vector3 position)
    {
        this.position = position;
    }
}
