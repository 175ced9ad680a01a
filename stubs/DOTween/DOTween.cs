// Stand-in for DOTween (DG.Tweening): a small working replacement whose tweens and sequences are advanced by the engine's frame
// loop (Engine.Updated), with delays, loops, relative values, eases by their formulas, callbacks, Kill/Complete and WaitForCompletion.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);

    /// <summary>A tween of a value of type T1 toward a T2, with its plugin options.</summary>
    public class TweenerCore<T1, T2, TPlugOptions> : Tweener where TPlugOptions : struct
    {
    }
}

namespace DG.Tweening.Plugins.Options
{
    public struct FloatOptions
    {
    }
}

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum LoopType
    {
        Restart, Yoyo, Incremental
    }

    /// <summary>A tween or sequence. Times are in seconds; position is the time played so far, delay excluded, across loops.</summary>
    public abstract class Tween
    {
        public TweenCallback onComplete;
        internal TweenCallback onStart, onStepComplete;
        internal object id, target;
        internal float duration, delay, delayElapsed, position;
        internal int loops = 1;
        internal LoopType loopType;
        internal Ease ease = Ease.OutQuad;
        internal bool active = true, isPlaying = true, autoKill = true, independent, relative, backwards;
        internal bool started, complete, delayDone, locked, fresh = true;
        internal Sequence parent;

        internal float Full => duration <= 0 ? 0 : loops < 0 ? float.PositiveInfinity : duration * loops;

        int LoopOf(float t) => duration <= 0 ? 0 : loops >= 0 && t >= Full ? loops - 1 : (int)(t / duration);

        internal virtual void Startup() { }

        /// <summary>Plays part of loop k, from local time a to b (either direction); enter is set when the loop starts afresh.</summary>
        internal abstract void RenderLoop(int k, float a, float b, bool enter, bool silent);

        /// <summary>Runs a callback; an exception is logged and reported as false.</summary>
        internal static bool Call(TweenCallback callback)
        {
            try
            {
                callback?.Invoke();
                return true;
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                return false;
            }
        }

        /// <summary>Moves to a time, firing the start, step and complete callbacks (and, unless silent, a sequence's own callbacks).</summary>
        internal void Render(float to, bool silent)
        {
            if (!active)
                return;
            if (!started)
            {
                started = locked = true;
                Startup();
                Call(onStart);
                if (!active)
                    return;
            }
            float d = duration, from = position;
            to = Math.Max(0, Math.Min(to, Full));
            if (to == from && !fresh)
                return;
            position = to;
            bool wasComplete = complete;
            complete = d <= 0 || loops >= 0 && to >= Full;
            if (d <= 0)
            {
                RenderLoop(0, 0, 0, fresh, silent);
                fresh = false;
                if (complete && !wasComplete)
                    Call(onStepComplete);
            }
            else if (to >= from)
            {
                int k0 = LoopOf(from), k1 = LoopOf(to);
                for (int k = k0; k <= k1 && active; k++)
                {
                    float a = k == k0 ? from - k * d : 0, b = k == k1 ? to - k * d : d;
                    RenderLoop(k, a, b, fresh || k != k0, silent);
                    fresh = false;
                    if (b >= d && a < d && active)
                        Call(onStepComplete);
                }
            }
            else
            {
                int k0 = LoopOf(from), k1 = LoopOf(to);
                for (int k = k0; k >= k1 && active; k--)
                    RenderLoop(k, k == k0 ? from - k * d : d, k == k1 ? to - k * d : 0, false, silent);
                fresh = to <= 0;
            }
            if (complete && !wasComplete && active)
                Call(onComplete);
        }

        /// <summary>One frame of a playing top-level tween.</summary>
        internal void Update(float dt)
        {
            if (!isPlaying)
                return;
            if (!delayDone)
            {
                delayElapsed += dt;
                if (delayElapsed < delay)
                    return;
                delayDone = true;
                dt = delayElapsed - delay;
            }
            Render(backwards ? position - dt : position + dt, false);
            if (!active || !isPlaying)
                return;
            if (backwards ? position <= 0 : complete)
            {
                isPlaying = false;
                if (!backwards && autoKill)
                    DoKill();
            }
        }

        internal void GotoTime(float to, bool andPlay)
        {
            delayDone = true;
            Render(to, true);
            isPlaying = andPlay && active && !complete;
            if (complete && autoKill)
                DoKill();
        }

        internal bool Free => active && parent == null;

        internal void DoComplete()
        {
            if (Free && loops >= 0 && !complete)
                GotoTime(Full, false);
        }

        internal virtual void DoKill()
        {
            if (!active)
                return;
            active = isPlaying = false;
            TweenManager.tweens.Remove(this);
        }
    }

    /// <summary>A tween of one value: startup reads the start value, apply sets the value at an eased fraction.</summary>
    public class Tweener : Tween
    {
        internal Action startup;
        internal Action<float> apply;
        internal bool snapping, raw;

        internal override void Startup() => Guard(() => startup?.Invoke());

        internal override void RenderLoop(int k, float a, float b, bool enter, bool silent)
        {
            float d = duration, p = loopType == LoopType.Yoyo && k % 2 == 1 ? d - b : b, f = d > 0 ? p / d : 1;
            if (!raw)
                f = EaseCurve.Evaluate(ease, f) + (loopType == LoopType.Incremental ? k : 0);
            Guard(() => apply(f));
        }

        /// <summary>A value that cannot be read or set (an exception) kills the tween, after logging it.</summary>
        void Guard(TweenCallback action)
        {
            if (!Call(action))
                DoKill();
        }
    }

    public sealed class Sequence : Tween
    {
        internal readonly List<(float at, Tween tween, TweenCallback callback)> items = new List<(float, Tween, TweenCallback)>();
        internal float lastStart;

        internal Sequence() { ease = Ease.Linear; }

        internal override void RenderLoop(int k, float a, float b, bool enter, bool silent)
        {
            float d = duration;
            if (loopType == LoopType.Yoyo && k % 2 == 1)
            {
                a = d - a;
                b = d - b;
            }
            else if (enter && k > 0)
                for (int i = items.Count - 1; i >= 0; i--)
                    if (items[i].tween != null && items[i].tween.started)
                        items[i].tween.Render(0, true);
            if (ease != Ease.Linear && d > 0)
            {
                a = d * EaseCurve.Evaluate(ease, a / d);
                b = d * EaseCurve.Evaluate(ease, b / d);
            }
            if (b >= a)
            {
                foreach (var (at, tween, callback) in items.ToArray())
                {
                    if (!active)
                        return;
                    if (at > b || tween != null && at + tween.Full < a)
                        continue;
                    if (tween != null)
                        tween.Render(b - at, silent);
                    else if (!silent && (enter ? at >= a : at > a))
                        Call(callback);
                }
            }
            else
                for (int i = items.Count - 1; i >= 0 && active; i--)
                {
                    var (at, tween, _) = items[i];
                    if (tween != null && at <= a && at + tween.Full >= b)
                        tween.Render(b - at, silent);
                }
        }

        internal Sequence Add(float at, Tween tween, TweenCallback callback)
        {
            if (!active || locked)
                return this;
            if (tween != null)
            {
                if (!tween.active || tween.parent != null)
                    return this;
                TweenManager.tweens.Remove(tween);
                tween.parent = this;
                tween.locked = true;
                if (tween.loops < 0)
                    tween.loops = 1;
                at += tween.delay;
            }
            lastStart = at;
            items.Insert(items.FindLastIndex(i => i.at <= at) + 1, (at, tween, callback));
            duration = Math.Max(duration, at + (tween?.Full ?? 0));
            return this;
        }

        internal override void DoKill()
        {
            base.DoKill();
            foreach (var item in items)
                item.tween?.DoKill();
        }
    }

    /// <summary>Keeps the top-level tweens and advances them once per frame, after Update and the coroutines.</summary>
    internal static class TweenManager
    {
        internal static readonly List<Tween> tweens = new List<Tween>();
        static int lastFrame;

        /// <summary>Registers a new tween. After Engine.Reset (the frame count went back) the old run's tweens are dropped silently.</summary>
        internal static T Add<T>(T tween) where T : Tween
        {
            if (Time.frameCount < lastFrame)
            {
                foreach (var t in tweens)
                    t.active = t.isPlaying = false;
                tweens.Clear();
            }
            lastFrame = Time.frameCount;
            tweens.Add(tween);
            Engine.Updated -= Tick;
            Engine.Updated += Tick;
            return tween;
        }

        static void Tick()
        {
            lastFrame = Time.frameCount;
            foreach (var t in tweens.ToArray())
            {
                if (!t.active)
                    continue;
                if (t.target is UnityEngine.Object o && o == null)
                    t.DoKill();
                else
                    t.Update(t.independent ? Time.unscaledDeltaTime : Time.deltaTime);
            }
        }

        internal static IEnumerable<Tween> Matching(object targetOrId) =>
            targetOrId == null ? Enumerable.Empty<Tween>() : tweens.Where(t => t.active && (ReferenceEquals(t.target, targetOrId) || Equals(t.id, targetOrId))).ToArray();
    }

    public static class DOVirtual
    {
        public static Tween DelayedCall(float delay, TweenCallback callback) => DOTween.Sequence().InsertCallback(delay, callback);
    }

    public static partial class DOTween
    {
        public static Sequence Sequence() => TweenManager.Add(new Sequence());

        public static Core.TweenerCore<float, float, Plugins.Options.FloatOptions> To(Core.DOGetter<float> getter, Core.DOSetter<float> setter, float endValue, float duration) =>
            Tweens.Make(new Core.TweenerCore<float, float, Plugins.Options.FloatOptions>(), getter, setter, endValue, duration, null, Tweens.Lerp, (a, b) => a + b);

        static int Each(object targetOrId, Func<Tween, bool> filter, Action<Tween> action)
        {
            var found = TweenManager.Matching(targetOrId).Where(filter).ToArray();
            foreach (var t in found)
                action(t);
            return found.Length;
        }

        /// <summary>The live tweens with this id, or null when there is none, as in DOTween.</summary>
        public static List<Tween> TweensById(object id) => TweenManager.tweens.Any(t => t.active && Equals(t.id, id)) ? TweenManager.tweens.Where(t => t.active && Equals(t.id, id)).ToList() : null;

        public static bool IsTweening(object targetOrId) => TweenManager.Matching(targetOrId).Any(t => t.isPlaying);

        /// <summary>Kills the tweens whose target or id is targetOrId; a tween passed here is neither, as in DOTween.</summary>
        public static int Kill(object targetOrId, bool complete = false) => Each(targetOrId, t => true, t => t.Kill(complete));
    }

    /// <summary>The chained settings. Each returns the tween; null and killed tweens pass through unchanged, and the settings that
    /// shape the timing are ignored once the tween has started or is nested in a sequence, as in DOTween.</summary>
    public static class TweenSettingsExtensions
    {
        static T Set<T>(T t, Action<T> set, bool whenLocked = false) where T : Tween
        {
            if (t != null && t.active && (whenLocked || !t.locked))
                set(t);
            return t;
        }

        public static T SetEase<T>(this T t, Ease ease) where T : Tween => Set(t, x => x.ease = ease, true);
        public static T SetDelay<T>(this T t, float delay) where T : Tween => Set(t, x => x.delay = delay);

        public static T SetLoops<T>(this T t, int loops, LoopType loopType = LoopType.Restart) where T : Tween => Set(t, x =>
        {
            x.loops = loops < -1 ? -1 : loops == 0 ? 1 : loops;
            x.loopType = loopType;
        });

        public static T SetId<T>(this T t, object id) where T : Tween => Set(t, x => x.id = id, true);
        public static T SetRelative<T>(this T t) where T : Tween => Set(t, x => x.relative = true);

        /// <summary>An independent tween runs on unscaled time.</summary>
        public static T SetUpdate<T>(this T t, UpdateType updateType, bool isIndependentUpdate) where T : Tween => Set(t, x => x.independent = isIndependentUpdate);

        public static T OnStart<T>(this T t, TweenCallback action) where T : Tween => Set(t, x => x.onStart = action, true);
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween => Set(t, x => x.onComplete = action, true);
        public static T SetTarget<T>(this T t, object target) where T : Tween => Set(t, x => x.target = target, true);

        /// <summary>With snapping, the value moves in whole numbers.</summary>
        public static Core.TweenerCore<float, float, Plugins.Options.FloatOptions> SetOptions(this Core.TweenerCore<float, float, Plugins.Options.FloatOptions> t, bool snapping) =>
            Set(t, x => x.snapping = snapping);

        public static Sequence Append(this Sequence s, Tween t) => s?.Add(s.duration, t, null);
        public static Sequence Join(this Sequence s, Tween t) => s?.Add(s.lastStart, t, null);
        public static Sequence InsertCallback(this Sequence s, float atPosition, TweenCallback callback) => s?.Add(atPosition, null, callback);
        public static Sequence Insert(this Sequence s, float atPosition, Tween t) => s?.Add(atPosition, t, null);
        public static Sequence AppendInterval(this Sequence s, float interval) => s?.Add(s.duration + interval, null, null);
    }

    /// <summary>The controls of a running tween. Null and killed tweens are ignored, and so are nested ones (their sequence drives them).</summary>
    public static class TweenExtensions
    {
        static T Do<T>(T t, Action<T> action) where T : Tween
        {
            if (t != null && t.Free)
                action(t);
            return t;
        }

        public static T Pause<T>(this T t) where T : Tween => Do(t, x => x.isPlaying = false);

        /// <summary>Waits in a coroutine until the tween completes or is killed.</summary>
        public static CustomYieldInstruction WaitForCompletion(this Tween t) => new Completion { tween = t };

        sealed class Completion : CustomYieldInstruction
        {
            internal Tween tween;
            public override bool keepWaiting => tween.active && !tween.complete;
        }

        public static void Kill(this Tween t, bool complete = false) => Do(t, x =>
        {
            if (complete)
                x.DoComplete();
            x.DoKill();
        });
    }
}
