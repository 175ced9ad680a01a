/*
 * One shared camera target; GameRoot sets it to its own transform.
 */
using UnityEngine;

public static class CameraController
{
    public static Transform target;
}
