// Stand-in for the Unity engine's parts the bonus scenes use (UnityEngine): 2D colliders, canvases, mesh renderers,
// the audio listener, animators, animations and particle systems as plain holders of what the code sets; the vibrations asked for are
// counted; Euler angles, looking at a point and the rotation blends (Slerp, Angle, LookRotation) computed for real.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
    }

    public class Canvas : Behaviour
    {
        /// <summary>
        /// Does nothing here; Unity makes every canvas update its content at once.
        /// </summary>
        public static void ForceUpdateCanvases() { }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class AudioListener : Behaviour
    {
        public static float volume { get; set; } = 1f;
    }

    public static class Handheld
    {
        public static int vibrations;

        /// <summary>
        /// Counts the call instead of vibrating the device.
        /// </summary>
        public static void Vibrate() => vibrations++;
    }
}

namespace UnityEngine
{
    public partial class Transform
    {
        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler(value); }
        public void LookAt(Transform target) => LookAt(target.position);
        public void LookAt(Vector3 worldPosition) => rotation = Quaternion.LookRotation(worldPosition - position);
        public void Rotate(Vector3 eulers) => Rotate(eulers, Space.Self);
        public Vector3 TransformPoint(float x, float y, float z) => TransformPoint(new Vector3(x, y, z));
    }

    public partial struct Quaternion
    {
        /// <summary>
        /// Interpolates spherically, while Unity's Lerp blends linearly and normalizes, so
        /// in-between results differ slightly for far-apart rotations.
        /// </summary>
        public static Quaternion Lerp(Quaternion a, Quaternion b, float t) => Slerp(a, b, t);

        public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
        {
            t = Mathf.Clamp01(t);
            float d = Dot(a, b), s = d < 0 ? -1 : 1;
            d = Math.Min(1f, Math.Abs(d));
            double angle = Math.Acos(d), sin = Math.Sin(angle);
            float wa = sin < 1e-5 ? 1 - t : (float)(Math.Sin((1 - t) * angle) / sin), wb = (sin < 1e-5 ? t : (float)(Math.Sin(t * angle) / sin)) * s;
            return new Quaternion(a.x * wa + b.x * wb, a.y * wa + b.y * wb, a.z * wa + b.z * wb, a.w * wa + b.w * wb);
        }

        /// <summary>The angle in degrees between two rotations.</summary>
        public static float Angle(Quaternion a, Quaternion b) => (float)(Math.Acos(Math.Min(1f, Math.Abs(Dot(a, b)))) * 2 / Mathf.Deg2Rad);

        /// <summary>The rotation whose forward is the direction, upright; a zero direction gives no turn.</summary>
        public static Quaternion LookRotation(Vector3 forward)
        {
            if (forward.magnitude < 1e-6f)
                return identity;
            forward = forward.normalized;
            float yaw = (float)Math.Atan2(forward.x, forward.z) / Mathf.Deg2Rad, pitch = -(float)Math.Asin(Mathf.Clamp(forward.y, -1, 1)) / Mathf.Deg2Rad;
            return Euler(pitch, yaw, 0);
        }
    }

    public static partial class Mathf
    {
        public static float Max(float a, float b) => a > b ? a : b;
        public static float InverseLerp(float a, float b, float value) => a == b ? 0f : Clamp01((value - a) / (b - a));
    }

    public partial class Animator
    {
        public string trigger;
        public float speed { get; set; } = 1f;
        public void SetTrigger(string name) => trigger = name;
    }

    public partial class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        public AnimationClip clip { get; set; } = new AnimationClip { name = "clip" };
        public bool isPlaying { get; private set; }
        /// <summary>
        /// Once played, isPlaying stays true; nothing here ends the clip as Unity would.
        /// </summary>
        public bool Play() => isPlaying = clip != null;
        /// <summary>
        /// An unknown name makes a new state here, where Unity returns null.
        /// </summary>
        public AnimationState this[string name] => states.TryGetValue(name, out var state) ? state : states[name] = new AnimationState();
    }

    public class AnimationClip : Object
    {
    }

    public class AnimationState
    {
        public float time { get; set; }
    }

    public partial class ParticleSystem
    {
        public struct MainModule
        {
            internal ParticleSystem system;
            public Color startColor { get => system.color; set => system.color = value; }
        }

        public struct ShapeModule
        {
            internal ParticleSystem system;
            public Vector3 rotation { get => system.shapeRotation; set => system.shapeRotation = value; }
        }

        Color color = Color.white;
        Vector3 shapeRotation;
        public bool isPlaying { get; private set; } = true;
        public MainModule main => new MainModule { system = this };
        public ShapeModule shape => new ShapeModule { system = this };
        public void Stop() => isPlaying = false;
    }

    public partial class Renderer
    {
        public bool receiveShadows { get; set; } = true;
    }
}
