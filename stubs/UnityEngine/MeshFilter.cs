// Stand-in for the Unity engine's MeshFilter (UnityEngine): holds the mesh the code gives it; nothing is drawn.
namespace UnityEngine
{
    public class MeshFilter : Component
    {
        public Mesh mesh { get; set; }
    }
}
