// Stand-in for the Unity engine's Camera (UnityEngine): the field of view and aspect the code sets, the main camera (the first active
// one) and the perspective projection of a world point to the viewport.
using System;

namespace UnityEngine
{
    public partial class Camera : Behaviour
    {
        public float fieldOfView { get; set; } = 60f;
        public float aspect { get; set; } = 9f / 16f;

        public static Camera main => FindObjectOfType<Camera>();

        /// <summary>(0,0) is the bottom left of the view, (1,1) the top right; z is the depth in front of the camera.</summary>
        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            var local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float h = local.z * (float)Math.Tan(fieldOfView * Mathf.Deg2Rad * 0.5f);
            return new Vector3(0.5f + 0.5f * local.x / (h * aspect), 0.5f + 0.5f * local.y / h, local.z);
        }
    }
}
