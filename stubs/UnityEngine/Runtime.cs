// Stand-in for the Unity engine's runtime services (UnityEngine): Time, Debug (to standard output), Random, Input (driven by the
// player driver), coroutines and their yields, and the attributes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Simulates the engine's runtime services on a stepped clock. Time moves only by the step each
    /// frame is given. Input holds the pointer state the player driver sets, and EndFrame clears it
    /// a frame later. Each Coroutine keeps a stack of nested enumerators and resumes when the yield
    /// it last returned is over.
    /// </summary>
    public static class Time
    {
        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static float unscaledTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float timeScale { get; set; } = 1f;
        public static int frameCount { get; private set; }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        /// <summary>
        /// Unlike Unity, where this reads the real clock, this is the simulated unscaled time, so
        /// it does not move between frames.
        /// </summary>
        public static float realtimeSinceStartup => unscaledTime;

        internal static void Advance(float dt)
        {
            frameCount++;
            unscaledDeltaTime = dt;
            unscaledTime += dt;
            deltaTime = dt * timeScale;
            time += deltaTime;
        }

        internal static void Reset()
        {
            time = deltaTime = unscaledTime = unscaledDeltaTime = 0;
            timeScale = 1f;
            frameCount = 0;
        }
    }

    public enum LogType
    {
        Error,
        Log,
        Exception
    }

    public static class Debug
    {
        static void Write(LogType type, string message)
        {
            Console.WriteLine(type == LogType.Log ? message : type + ": " + message);
        }

        public static void Log(object message) => Write(LogType.Log, message?.ToString() ?? "Null");
        public static void Assert(bool condition)
        {
            if (!condition)
                Write(LogType.Error, "Assertion failed");
        }
        /// <summary>
        /// The context argument is ignored here, while Unity uses it to point at the object in its
        /// console.
        /// </summary>
        public static void Assert(bool condition, object message, Object context)
        {
            if (!condition)
                Write(LogType.Error, message?.ToString());
        }
        public static void LogError(object message) => Write(LogType.Error, message?.ToString());
        public static void LogFormat(string format, params object[] args) => Write(LogType.Log, string.Format(format, args));
        public static void LogErrorFormat(string format, params object[] args) => Write(LogType.Error, string.Format(format, args));
        public static void LogException(Exception exception) => Write(LogType.Exception, exception.ToString());
    }

    public static class Random
    {
        static System.Random random = new System.Random();

        public static void InitState(int seed) => random = new System.Random(seed);

        /// <summary>
        /// Never returns max, since NextDouble stays below 1, whereas Unity's float Range and value
        /// include both ends.
        /// </summary>
        public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
        public static int Range(int min, int max) => max <= min ? min : random.Next(min, max);
        public static float value => (float)random.NextDouble();
    }

    public static partial class Input
    {
        static bool down, held, up;

        public static Vector3 mousePosition { get; private set; }

        /// <summary>
        /// Only button 0 is tracked, so any other button always reads false here, unlike Unity.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => button == 0 && down;

        /// <summary>Puts the pointer down at x,y (held until Release).</summary>
        public static void Press(float x, float y)
        {
            mousePosition = new Vector3(x, y, 0);
            down = held = true;
        }

        public static void Release()
        {
            held = false;
            up = true;
        }

        internal static void EndFrame()
        {
            if (down)
                down = false;
            else if (up)
                up = false;
        }

        internal static void Reset()
        {
            down = held = up = false;
            mousePosition = Vector3.zero;
            SetTouches();
        }
    }

    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForSecondsRealtime : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSecondsRealtime(float time) { seconds = time; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    public sealed class WaitForFixedUpdate : YieldInstruction
    {
    }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current => null;
        public bool MoveNext() => keepWaiting;
        public virtual void Reset() { }
    }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; } = true;
    }

    /// <summary>A running coroutine: a stack of enumerators, stepped by the frame loop when what it waits for is over.</summary>
    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        internal readonly IEnumerator root;
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        object waiting;
        float until;
        int frame;
        internal bool done;

        internal Coroutine(MonoBehaviour owner, IEnumerator root)
        {
            this.owner = owner;
            this.root = root;
            stack.Push(root);
        }

        internal bool Ready(bool endOfFrame)
        {
            switch (waiting)
            {
                case WaitForEndOfFrame _:
                    return endOfFrame;
                case WaitForSeconds _:
                    return !endOfFrame && Time.time >= until;
                case WaitForSecondsRealtime _:
                    return !endOfFrame && Time.unscaledTime >= until;
                case Coroutine c:
                    return !endOfFrame && c.done;
                case AsyncOperation a:
                    return !endOfFrame && a.isDone;
                default:
                    return !endOfFrame && Time.frameCount > frame;
            }
        }

        internal void Step()
        {
            while (!done)
            {
                var top = stack.Peek();
                bool moved;
                try
                {
                    moved = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    Finish();
                    return;
                }
                if (!moved)
                {
                    stack.Pop();
                    if (stack.Count == 0)
                    {
                        Finish();
                        return;
                    }
                    continue;
                }
                var current = top.Current;
                if (current is IEnumerator nested && !(current is CustomYieldInstruction))
                {
                    stack.Push(nested);
                    continue;
                }
                if (current is CustomYieldInstruction custom)
                {
                    if (!custom.keepWaiting)
                        continue;
                    stack.Push(custom);
                    current = null;
                }
                waiting = current;
                frame = Time.frameCount;
                if (current is WaitForSeconds w)
                    until = Time.time + w.seconds;
                if (current is WaitForSecondsRealtime real)
                    until = Time.unscaledTime + real.seconds;
                return;
            }
        }

        void Finish()
        {
            done = true;
            owner.coroutines.Remove(this);
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class RangeAttribute : Attribute
    {
        /// <summary>
        /// The limits are dropped here, while Unity keeps them in the attribute's min and max
        /// fields.
        /// </summary>
        public RangeAttribute(float min, float max) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class ColorUsageAttribute : Attribute
    {
        public ColorUsageAttribute(bool showAlpha) { }
        public ColorUsageAttribute(bool showAlpha, bool hdr) { }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class ExecuteInEditMode : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public Type m_Type0;
        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
    }
}

