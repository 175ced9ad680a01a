// Stand-in for the Unity engine's skinned meshes and animation (UnityEngine, UnityEngine.Rendering): SkinnedMeshRenderer (a plain holder
// of its mesh), Animator (the state last played), Texture2D (a blank texture) and the shadow casting modes.
namespace UnityEngine
{
    public class SkinnedMeshRenderer : Renderer
    {
        public Mesh sharedMesh;
    }

    public partial class Animator : Behaviour
    {
        /// <summary>The state last played.</summary>
        public string state;

        public void Play(string stateName) => state = stateName;
    }

    public class Texture2D : Texture
    {
        public int width { get; set; } = 1;
        public int height { get; set; } = 1;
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
