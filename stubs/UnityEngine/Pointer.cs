// Stand-in for the Unity engine's Input (UnityEngine), the pointer part: the button state and the "Mouse X"/"Mouse Y" axes (the
// pointer's move in the frame, at the default sensitivity 0.1), as the player driver presses, moves and releases it; the touches
// (position, and the move during the frame) as the player driver puts fingers down and moves them.
namespace UnityEngine
{
    public struct Touch
    {
        public Vector2 position { get; internal set; }
        public Vector2 deltaPosition { get; internal set; }
    }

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

        static Touch[] touches = new Touch[0];
        static int touchedFrame = -1;

        public static int touchCount => touches.Length;

        public static Touch GetTouch(int index) =>
            Time.frameCount == touchedFrame ? touches[index] : new Touch { position = touches[index].position };

        /// <summary>Puts the fingers at the points (none lifts them); a finger's move from its last point shows during the next frame.</summary>
        public static void SetTouches(params Vector2[] points)
        {
            var next = new Touch[points.Length];
            for (int i = 0; i < points.Length; i++)
                next[i] = new Touch { position = points[i], deltaPosition = i < touches.Length ? points[i] - touches[i].position : new Vector2(0, 0) };
            touches = next;
            touchedFrame = Time.frameCount + 1;
        }
    }
}
