// Stand-in for the Unity engine's player loop (UnityEngine): the scene's objects, the life cycle messages, coroutines,
// Destroy, Instantiate (copying serialized fields and remapping references) and the blank placeholders that stand in for the scene's data.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        static readonly List<(Object obj, float at)> pendingDestroy = new List<(Object, float)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static int building;
        static int fillDepth;
        static readonly List<Component> deferred = new List<Component>();

        /// <summary>Runs after Update and the coroutines of each frame, before LateUpdate (tweens use it).</summary>
        public static event Action Updated;

        internal static IEnumerable<GameObject> AllObjects() => roots.ToArray().SelectMany(r => r.transform.SelfAndDescendants()).Select(t => t.gameObject).Where(g => !g.destroyed);

        static IEnumerable<MonoBehaviour> Live() => AllObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>().ToArray()).ToArray();

        /// <summary>Clears the scene and the clock, for a new start.</summary>
        public static void Reset()
        {
            foreach (var g in roots.ToArray())
                DestroyNow(g);
            roots.Clear();
            pendingDestroy.Clear();
            Updated = null;
            Time.Reset();
            Input.Reset();
            Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
            Application.targetFrameRate = -1;
        }

        /// <summary>Runs one frame of deltaTime seconds.</summary>
        public static void Step(float deltaTime)
        {
            Time.Advance(deltaTime);
            foreach (var b in Live())
                if (b.isActiveAndEnabled && b.awoken && !b.started)
                {
                    b.started = true;
                    Call(b, "Start", null);
                }
            // FixedUpdate runs exactly once per Step whatever deltaTime is; Unity runs it zero or
            // more times a frame, once per fixed timestep.
            foreach (var b in Live())
                if (b.isActiveAndEnabled && b.started)
                    Call(b, "FixedUpdate", null);
            foreach (var b in Live())
                if (b.isActiveAndEnabled && b.started)
                    Call(b, "Update", null);
            StepCoroutines(false);
            Updated?.Invoke();
            foreach (var b in Live())
                if (b.isActiveAndEnabled && b.started)
                    Call(b, "LateUpdate", null);
            StepCoroutines(true);
            foreach (var d in pendingDestroy.ToArray())
                if (d.at <= Time.time)
                {
                    pendingDestroy.Remove(d);
                    DestroyNow(d.obj);
                }
            Input.EndFrame();
        }

        static void StepCoroutines(bool endOfFrame)
        {
            foreach (var b in Live())
                foreach (var c in b.coroutines.ToArray())
                    if (!c.done && c.Ready(endOfFrame))
                        c.Step();
        }

        internal static object Call(MonoBehaviour target, string method, object arg)
        {
            var type = target.GetType();
            if (!methods.TryGetValue((type, method), out var info))
            {
                for (var t = type; info == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                    info = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .Where(m => m.Name == method && m.GetParameters().Length <= 1).OrderBy(m => m.GetParameters().Length == (arg == null ? 0 : 1) ? 0 : 1).FirstOrDefault();
                methods[(type, method)] = info;
            }
            if (info == null)
                return null;
            try
            {
                var result = info.Invoke(target, info.GetParameters().Length == 0 ? null : new[] { arg });
                // An IEnumerator returned from Awake or OnEnable is run as a coroutine here too,
                // though Unity lets only Start of these three be a coroutine.
                if (result is IEnumerator routine && method != "StartCoroutine" && (method == "Start" || method == "Awake" || method == "OnEnable"))
                    return target.StartCoroutine(routine);
                return result;
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
                return null;
            }
        }

        internal static void Added(Component component)
        {
            if (building > 0)
            {
                deferred.Add(component);
                return;
            }
            if (component is Behaviour b && component.gameObject.activeInHierarchy)
                EnableOne(b);
        }

        internal static void EnableOne(Behaviour b)
        {
            if (!b.awoken)
            {
                b.awoken = true;
                if (b is MonoBehaviour m)
                    Call(m, "Awake", null);
            }
            if (b.enabled && !b.enabledSent && b.gameObject.activeInHierarchy && !b.destroyed)
            {
                b.enabledSent = true;
                if (b is MonoBehaviour m)
                    Call(m, "OnEnable", null);
            }
        }

        internal static void DisableOne(Behaviour b)
        {
            if (!b.enabledSent)
                return;
            b.enabledSent = false;
            if (b is MonoBehaviour m)
                Call(m, "OnDisable", null);
        }

        internal static void SendEnable(GameObject go)
        {
            foreach (var t in go.transform.SelfAndDescendants())
                if (t.gameObject.activeInHierarchy)
                    foreach (var b in t.gameObject.components.OfType<Behaviour>().ToArray())
                        EnableOne(b);
        }

        internal static void SendDisable(GameObject go)
        {
            foreach (var t in go.transform.SelfAndDescendants())
                if (t.gameObject.activeInHierarchy)
                    foreach (var b in t.gameObject.components.OfType<Behaviour>().ToArray())
                    {
                        DisableOne(b);
                        if (b is MonoBehaviour m)
                            m.StopAllCoroutines();
                    }
        }

        internal static void Destroy(Object obj, float delay)
        {
            if (obj is null)
                return;
            pendingDestroy.Add((obj, Time.time + delay));
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj is null || obj.destroyed)
                return;
            if (obj is GameObject go)
            {
                if (go.activeInHierarchy)
                    SendDisable(go);
                foreach (var t in go.transform.SelfAndDescendants().ToArray())
                    foreach (var c in t.gameObject.components.ToArray())
                        DestroyComponent(c);
                foreach (var t in go.transform.SelfAndDescendants().ToArray())
                    t.gameObject.destroyed = true;
                if (go.transform.parent != null)
                    go.transform.parent.children.Remove(go.transform);
                else
                    roots.Remove(go);
            }
            else if (obj is Component c)
            {
                // Destroying a Transform destroys its whole GameObject here; Unity refuses and
                // logs an error instead.
                if (c is Transform)
                    DestroyNow(c.gameObject);
                else
                {
                    DestroyComponent(c);
                    c.gameObject.components.Remove(c);
                }
            }
            else
                obj.destroyed = true;
        }

        static void DestroyComponent(Component c)
        {
            if (c is Behaviour b)
            {
                DisableOne(b);
                if (b is MonoBehaviour m)
                {
                    m.StopAllCoroutines();
                    if (b.awoken)
                        Call(m, "OnDestroy", null);
                }
            }
            c.destroyed = true;
        }

        static bool IsStub(Type t) => t.Assembly == typeof(Engine).Assembly;

        static bool IsSerialized(FieldInfo f) =>
            !f.IsStatic && !f.IsInitOnly && !f.IsLiteral && !f.IsDefined(typeof(NonSerializedAttribute)) && (f.IsPublic || f.IsDefined(typeof(SerializeField)));

        static IEnumerable<FieldInfo> Fields(Type type, bool all)
        {
            for (var t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Object) && t != typeof(object); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (all && !f.IsStatic ? (IsStub(t) || IsSerialized(f)) : IsSerialized(f))
                        yield return f;
        }

        /// <summary>Gives each serialized field that the scene would fill, and that is still empty, a blank placeholder.</summary>
        internal static void FillSerializedFields(Component component)
        {
            if (IsStub(component.GetType()) || building > 0)
                return;
            fillDepth++;
            try
            {
                foreach (var f in Fields(component.GetType(), false))
                    if (f.GetValue(component) == null && !Prefab.named.Contains((component, f.Name)))
                        f.SetValue(component, Placeholder(f.FieldType, f.Name, component.transform));
            }
            finally
            {
                fillDepth--;
            }
        }

        static object Placeholder(Type type, string name, Transform owner)
        {
            if (type == typeof(string))
                return "";
            if (type.IsArray)
                return Array.CreateInstance(type.GetElementType(), 0);
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
                return Activator.CreateInstance(type);
            // Unlike Unity, where an unassigned reference stays null, a GameObject or Component
            // field gets a new child of the owner named after the field, and any other concrete
            // Object type a blank asset; an abstract type, or a fill nested three levels deep,
            // stays null.
            if (typeof(Object).IsAssignableFrom(type))
            {
                if (type.IsAbstract || fillDepth > 2)
                    return null;
                if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
                {
                    var go = new GameObject(name);
                    go.transform.SetParent(owner, false);
                    return type == typeof(GameObject) ? go : (object)go.AddComponent(type);
                }
                var asset = (Object)Activator.CreateInstance(type, true);
                asset.name = name;
                return asset;
            }
            if (type.IsClass && type.IsDefined(typeof(SerializableAttribute)) && type.GetConstructor(Type.EmptyTypes) != null && !type.IsGenericType)
                return Activator.CreateInstance(type);
            return null;
        }

        /// <summary>Builds objects without waking them, then wakes them together (for prefabs and clones).</summary>
        internal static void BeginBuild() => building++;

        internal static void EndBuild(bool fill)
        {
            if (--building > 0)
                return;
            var added = deferred.ToArray();
            deferred.Clear();
            if (fill)
                foreach (var c in added)
                    FillSerializedFields(c);
            foreach (var c in added)
                if (c is Behaviour b && c.gameObject.activeInHierarchy)
                    EnableOne(b);
        }

        internal static Object Clone(Object original, Transform parent, bool worldPositionStays)
        {
            if (original == null)
                throw new ArgumentException("The Object you want to instantiate is null.");
            if (original is Component component)
            {
                var go = (GameObject)Clone(component.gameObject, parent, worldPositionStays);
                return go.components[component.gameObject.components.IndexOf(component)];
            }
            if (!(original is GameObject source))
            {
                // Unity's copy of an asset is independent, but here each field is copied as it
                // stands, so reference-typed fields such as a Material's dictionaries are shared
                // and a colour set on the copy shows on the original too.
                var copy = (Object)Activator.CreateInstance(original.GetType(), true);
                foreach (var f in AllFields(original.GetType()))
                    f.SetValue(copy, f.GetValue(original));
                copy.name = original.name;
                return copy;
            }
            BeginBuild();
            var map = new Dictionary<Object, Object>();
            var result = CloneTree(source, map);
            result.name = source.name + "(Clone)";
            foreach (var pair in map)
                if (pair.Key is Component from && !(from is Transform))
                    foreach (var f in Fields(from.GetType(), true))
                        f.SetValue(pair.Value, CopyValue(f.GetValue(from), map));
            if (parent != null)
                result.transform.SetParent(parent, worldPositionStays);
            EndBuild(false);
            return result;
        }

        static IEnumerable<FieldInfo> AllFields(Type type)
        {
            for (var t = type; t != null && t != typeof(Object); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    yield return f;
        }

        static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            var go = new GameObject(source.name) { active = source.active };
            map[source] = go;
            if (source.transform is RectTransform rect)
                go.AddComponent<RectTransform>().sizeDelta = rect.sizeDelta;
            var t = go.transform;
            t.localPosition = source.transform.localPosition;
            t.localRotation = source.transform.localRotation;
            t.localScale = source.transform.localScale;
            map[source.transform] = t;
            foreach (var c in source.components)
            {
                if (c is Transform)
                    continue;
                var copy = (Component)Activator.CreateInstance(c.GetType(), true);
                copy.gameObject = go;
                if (c is Behaviour b)
                    ((Behaviour)copy).enabled = b.enabled;
                go.components.Add(copy);
                map[c] = copy;
                Added(copy);
            }
            foreach (var child in source.transform.children.ToArray())
                CloneTree(child.gameObject, map).transform.SetParent(t, false);
            return go;
        }

        static object CopyValue(object value, Dictionary<Object, Object> map)
        {
            switch (value)
            {
                case null:
                    return null;
                case Object o:
                    return map.TryGetValue(o, out var mapped) ? mapped : o;
                case string _:
                    return value;
                case Events.UnityEventBase _:
                    return Activator.CreateInstance(value.GetType());
                case Array array:
                    var copy = (Array)array.Clone();
                    for (int i = 0; i < copy.Length; i++)
                        copy.SetValue(CopyValue(copy.GetValue(i), map), i);
                    return copy;
                case IList list when value.GetType().IsGenericType && value.GetType().GetGenericTypeDefinition() == typeof(List<>):
                    var newList = (IList)Activator.CreateInstance(value.GetType());
                    foreach (var item in list)
                        newList.Add(CopyValue(item, map));
                    return newList;
            }
            var type = value.GetType();
            if (type.IsClass && type.IsDefined(typeof(SerializableAttribute)) && !IsStub(type) && type.Namespace?.StartsWith("System") != true && type.GetConstructor(Type.EmptyTypes) != null)
            {
                var copy = Activator.CreateInstance(type);
                foreach (var f in AllFields(type).Where(IsSerialized))
                    f.SetValue(copy, CopyValue(f.GetValue(value), map));
                return copy;
            }
            return value;
        }
    }
}
