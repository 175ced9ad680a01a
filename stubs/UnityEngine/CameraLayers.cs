// Stand-in for the Unity engine's Camera (UnityEngine): the layers a camera draws (its culling mask), as the code sets them.
namespace UnityEngine
{
    public partial class Camera
    {
        public int cullingMask { get; set; } = -1;
    }
}
