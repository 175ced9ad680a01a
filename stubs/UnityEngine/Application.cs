// Stand-in for the Unity engine's application services and renderers (UnityEngine): Application (not the editor; URLs it is asked to
// open are kept in a list), Renderer and SkinnedMeshRenderer (plain holders of their materials and mesh), Animator (the state last
// played), and the render option types.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Application
    {
        public static bool isEditor => false;

        /// <summary>The URLs asked to open, oldest first.</summary>
        public static readonly List<string> openedURLs = new List<string>();

        public static void OpenURL(string url) => openedURLs.Add(url);
    }

    public class Renderer : Component
    {
        public Material[] sharedMaterials = { null };
        public bool enabled { get; set; } = true;
        public Rendering.ShadowCastingMode shadowCastingMode { get; set; } = Rendering.ShadowCastingMode.On;
        public Material sharedMaterial { get => sharedMaterials[0]; set => sharedMaterials[0] = value; }
        public Material material { get => sharedMaterial; set => sharedMaterial = value; }
        public Material[] materials { get => (Material[])sharedMaterials.Clone(); set => sharedMaterials = (Material[])value.Clone(); }
    }

    public class SkinnedMeshRenderer : Renderer
    {
        public Mesh sharedMesh;
    }

    public class Animator : Behaviour
    {
        /// <summary>The state last played.</summary>
        public string state;

        public void Play(string stateName) => state = stateName;
    }

    public class Texture2D : Object
    {
    }
}

namespace UnityEngine.Rendering
{
    public enum ShadowCastingMode
    {
        Off,
        On
    }
}
