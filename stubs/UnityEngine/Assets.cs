// Stand-in for the Unity engine's assets and scene components (UnityEngine): sprites, materials, meshes, canvas renderers, lights and
// the render settings are plain holders of what the code sets on them (a mesh's uv, as in Unity, only as many as its vertices); nothing
// is drawn.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Sprite : Object
    {
        public Vector2[] uv { get; set; } = { new Vector2(0, 1), new Vector2(1, 1), new Vector2(1, 0), new Vector2(0, 0) };
        Texture2D blank;
        /// <summary>
        /// Unity returns the texture the sprite was cut from; this stub makes one blank texture per
        /// sprite, named after it.
        /// </summary>
        public Texture2D texture => blank ??= new Texture2D { name = name };
    }

    public class Material : Object
    {
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
        readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
        public Material() { }
        /// <summary>
        /// Unlike Unity, where color is the _Color property, this is kept apart from SetColor and
        /// GetColor, so SetColor("_Color", c) leaves it unchanged.
        /// </summary>
        public Color color { get; set; } = Color.white;
        public void SetColor(string name, Color value) => colors[name] = value;
        public Color GetColor(string name) => colors.TryGetValue(name, out var value) ? value : default;
        public void SetTexture(string name, Texture value) => textures[name] = value;
        public Texture GetTexture(string name) => textures.TryGetValue(name, out var value) ? value : null;
        readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>(), scales = new Dictionary<string, Vector2>();
        public Vector2 GetTextureOffset(string name) => offsets.TryGetValue(name, out var value) ? value : default;
        public void SetTextureOffset(string name, Vector2 value) => offsets[name] = value;
        public Vector2 GetTextureScale(string name) => scales.TryGetValue(name, out var value) ? value : new Vector2(1, 1);
        public void SetTextureScale(string name, Vector2 value) => scales[name] = value;
    }

    public class Mesh : Object
    {
        List<Vector3> vertexList = new List<Vector3>();
        List<Vector2> uvList = new List<Vector2>();
        public Vector3[] vertices { get => vertexList.ToArray(); set => vertexList = new List<Vector3>(value ?? new Vector3[0]); }
        public int subMeshCount { get; set; } = 1;
        public int[] triangles { get; set; } = new int[0];
        public void SetVertices(Vector3[] inVertices) => vertexList = new List<Vector3>(inVertices);
        public void SetUVs(int channel, List<Vector2> uvs) => SetUVs(channel, uvs.ToArray());
        public void SetUVs(int channel, Vector2[] uvs)
        {
            if (uvs.Length == vertexList.Count)
                uvList = new List<Vector2>(uvs);
            else
                Debug.LogError("Mesh.uv is out of bounds. The supplied array needs to be the same size as the Mesh.vertices array.");
        }
        public void GetUVs(int channel, List<Vector2> uvs) { uvs.Clear(); uvs.AddRange(uvList); }
        public void MarkDynamic() { }
    }

    public class CanvasRenderer : Component
    {
        public Mesh mesh { get; private set; }
        public int materialCount { get; set; } = 1;
        public void SetMesh(Mesh mesh) => this.mesh = mesh;
        Color color = Color.white;
        public Color GetColor() => color;
        public void SetColor(Color color) => this.color = color;
        public float GetAlpha() => color.a;
        public void SetAlpha(float alpha) => color.a = alpha;
    }

    public class CanvasGroup : Behaviour
    {
    }

    public partial class Animation : Behaviour
    {
    }

    public class Light : Behaviour
    {
        public Color color { get; set; } = Color.white;
    }

    public partial class ParticleSystem : Component
    {
    }

    public static class RenderSettings
    {
        public static Color ambientLight { get; set; }
    }
}
