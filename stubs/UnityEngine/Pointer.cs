// Stand-in for the Unity engine's Input (UnityEngine), the pointer part: the button state and the "Mouse X"/"Mouse Y" axes (the
// pointer's move in the frame, at the default sensitivity 0.1), as the player driver presses, moves and releases it.
namespace UnityEngine
{
    public static partial class Input
    {
        static Vector3 moved;
        static int movedFrame = -1;

        public static bool GetMouseButton(int button) => button == 0 && held;

        public static bool GetMouseButtonUp(int button) => button == 0 && up;

        public static float GetAxis(string axisName) =>
            Time.frameCount != movedFrame ? 0f : axisName == "Mouse X" ? moved.x * 0.1f : axisName == "Mouse Y" ? moved.y * 0.1f : 0f;

        /// <summary>Moves the held pointer to x,y; the axes give the move during the next frame.</summary>
        public static void Move(float x, float y)
        {
            moved = new Vector3(x, y, 0) - mousePosition;
            movedFrame = Time.frameCount + 1;
            mousePosition = new Vector3(x, y, 0);
        }
    }
}
