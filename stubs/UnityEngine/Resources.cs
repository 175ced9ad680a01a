// Stand-in for the Unity engine's Resources (UnityEngine): text assets are read from the game's Resources folder, prefabs are built from
// Resources/NAME.json (components and the serialized values the jobs use), a mesh from its JSON (vertices, triangles, uv) where one is
// written, and other art comes back as a blank placeholder named by its path.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Loads assets by path from the Resources folder under the data path, using the first file
    /// found among the tried extensions. Prefab and component requests build the prefab from its
    /// JSON once and reuse the cached template. Text and untyped requests give a TextAsset, and a
    /// mesh file is read into a Mesh. Other concrete types get a fresh blank instance named by the
    /// path.
    /// </summary>
    public static class Resources
    {
        static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

        /// <summary>The folder that Resources reads: Resources in the data path.</summary>
        static string Root => Path.Combine(Application.dataPath, "Resources");

        static string Find(string path) =>
            new[] { ".json", ".txt", ".bytes", ".csv", ".xml", "" }.Select(ext => Path.Combine(Root, path + ext)).FirstOrDefault(File.Exists);

        public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));

        public static Object Load(string path) => Load(path, typeof(Object));

        public static Object Load(string path, Type type)
        {
            var file = Find(path);
            if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
            {
                if (file == null)
                    return null;
                if (!prefabs.TryGetValue(file, out var prefab))
                    prefabs[file] = prefab = Prefab.Build(JObject.Parse(File.ReadAllText(file)));
                return type == typeof(GameObject) ? prefab : prefab.GetComponent(type);
            }
            if (type == typeof(TextAsset) || (type == typeof(Object) && file != null))
                return file == null ? null : new TextAsset(File.ReadAllBytes(file)) { name = Path.GetFileName(path) };
            if (type == typeof(Mesh) && file != null)
            {
                var data = JObject.Parse(File.ReadAllText(file));
                var mesh = new Mesh { name = path, vertices = data["vertices"].Select(v => new Vector3((float)v[0], (float)v[1], (float)v[2])).ToArray(), triangles = data["triangles"].Select(v => (int)v).ToArray() };
                mesh.SetUVs(0, data["uv"].Select(v => new Vector2((float)v[0], (float)v[1])).ToArray());
                return mesh;
            }
            if (type.IsAbstract)
                return null;
            // Unlike Unity, which gives null when no asset is at the path, this stub gives a new
            // blank instance of any concrete type here, whether or not a file exists.
            var asset = (Object)Activator.CreateInstance(type, true);
            asset.name = path;
            return asset;
        }
    }

    public class TextAsset : Object
    {
        readonly byte[] data;

        public TextAsset() : this(new byte[0]) { }
        internal TextAsset(byte[] data) { this.data = data; }
        public string text => System.Text.Encoding.UTF8.GetString(data);
        public byte[] bytes => data;
    }

    /// <summary>Builds a prefab template from its JSON: {"name", "active", "components": {"Type": {"field": value}}, "children": [...]}.
    /// A string value of a field that holds an object names a child path ("#Child/Path") or a Resources path.</summary>
    public static class Prefab
    {
        public static GameObject Build(JObject json)
        {
            Engine.BeginBuild();
            var fixups = new List<Action<GameObject>>();
            var root = BuildObject(json, null, fixups);
            root.isTemplate = true;
            Engine.roots.Remove(root);
            foreach (var fix in fixups)
                fix(root);
            Engine.EndBuild(true);
            return root;
        }

        static GameObject BuildObject(JObject json, Transform parent, List<Action<GameObject>> fixups)
        {
            var go = new GameObject((string)json["name"] ?? "GameObject");
            if (json["rect"]?.Value<bool>() == true)
                go.AddComponent<RectTransform>();
            if (parent != null)
                go.transform.SetParent(parent, false);
            go.active = json["active"]?.Value<bool>() ?? true;
            if (json["position"] is JArray p)
                go.transform.localPosition = new Vector3((float)p[0], (float)p[1], (float)p[2]);
            if (json["components"] is JObject components)
                foreach (var property in components.Properties())
                {
                    var type = FindType(property.Name) ?? throw new InvalidOperationException("No component type " + property.Name);
                    var component = go.GetComponent(type) ?? go.AddComponent(type);
                    if (property.Value is JObject values)
                        foreach (var value in values.Properties())
                            Set(component, value.Name, value.Value, fixups);
                }
            if (json["children"] is JArray children)
                foreach (JObject child in children)
                    BuildObject(child, go.transform, fixups);
            return go;
        }

        internal static Type FindType(string name) =>
            AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(name)).FirstOrDefault(t => t != null)
            ?? AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => { try { return a.GetTypes(); } catch { return new Type[0]; } }).FirstOrDefault(t => t.Name == name && typeof(Component).IsAssignableFrom(t));

        /// <summary>The fields a prefab names, which keep the prefab's value even when it is null (Unity's None).</summary>
        internal static readonly HashSet<(Component, string)> named = new HashSet<(Component, string)>();

        static void Set(Component component, string name, JToken value, List<Action<GameObject>> fixups)
        {
            named.Add((component, name));
            var field = component.GetType().GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
            for (var t = component.GetType().BaseType; field == null && t != null; t = t.BaseType)
                field = t.GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            if (field == null)
            {
                var property = component.GetType().GetProperty(name) ?? throw new InvalidOperationException("No field " + name + " on " + component.GetType().Name);
                if (typeof(Object).IsAssignableFrom(property.PropertyType))
                    fixups.Add(root => property.SetValue(component, Resolve((string)value, property.PropertyType, root)));
                else
                    property.SetValue(component, value.ToObject(property.PropertyType));
                return;
            }
            var type = field.FieldType;
            var element = type.IsArray ? type.GetElementType() : null;
            if (typeof(Object).IsAssignableFrom(type))
                fixups.Add(root => field.SetValue(component, Resolve((string)value, type, root)));
            else if (element != null && typeof(Object).IsAssignableFrom(element))
                fixups.Add(root =>
                {
                    var array = Array.CreateInstance(element, value.Count());
                    int i = 0;
                    foreach (var item in value)
                        array.SetValue(Resolve((string)item, element, root), i++);
                    field.SetValue(component, array);
                });
            else
                field.SetValue(component, value.ToObject(type));
        }

        static Object Resolve(string reference, Type type, GameObject root)
        {
            if (reference == null)
                return null;
            if (!reference.StartsWith("#"))
                return Resources.Load(reference, type);
            var path = reference.Substring(1);
            var t = path.Length == 0 ? root.transform : root.transform.Find(path);
            if (t == null)
                throw new InvalidOperationException("No child " + path + " in prefab " + root.name);
            return type == typeof(GameObject) ? t.gameObject : (Object)t.gameObject.GetComponent(type);
        }
    }
}
