// Stand-in for the Unity engine's Camera (UnityEngine): a component whose transform the code moves; Camera.main is the first active one.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public static Camera main => Object.FindObjectOfType<Camera>();
    }
}
