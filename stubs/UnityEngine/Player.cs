// The player driver of the engine stand-in: runs frames, clicks buttons, presses and releases objects, taps the screen and prints
// the active scene. The host and the tests both use it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Player
    {
        public const float FrameTime = 1f / 30f;

        public static void Frames(int count, float deltaTime = FrameTime)
        {
            for (int i = 0; i < count; i++)
                Engine.Step(deltaTime);
        }

        public static void Wait(float seconds)
        {
            for (float t = 0; t < seconds - 1e-4f; t += FrameTime)
                Engine.Step(FrameTime);
        }

        /// <summary>The active objects named so, or whose path is or ends in the name.</summary>
        static IEnumerable<GameObject> Named(string name) =>
            Engine.AllObjects().Where(g => g.activeInHierarchy && (g.name == name || g.transform.Path() == name || g.transform.Path().EndsWith("/" + name)));

        public static GameObject Find(string name) => Named(name).FirstOrDefault();

        public static bool Click(string name)
        {
            var button = Named(name).Select(g => g.GetComponent<Button>()).FirstOrDefault(b => b != null);
            if (button == null ? !Send<IPointerClickHandler>(name, (h, e) => h.OnPointerClick(e)) : !button.interactable)
                return false;
            button?.OnPointerClick(new PointerEventData { pointerPress = button.gameObject });
            Frames(1);
            return true;
        }

        public static bool Press(string name) => Send<IPointerDownHandler>(name, (h, e) => h.OnPointerDown(e));

        public static bool Release(string name) => Send<IPointerUpHandler>(name, (h, e) => h.OnPointerUp(e));

        static bool Send<T>(string name, Action<T, PointerEventData> send)
        {
            var go = Find(name);
            if (go == null)
                return false;
            foreach (var h in go.GetComponents<T>())
                send(h, new PointerEventData { pointerPress = go });
            return true;
        }

        public static bool Hold(string name, float seconds)
        {
            if (!Press(name))
                return false;
            Wait(seconds);
            Release(name);
            Frames(1);
            return true;
        }

        /// <summary>The app goes to the background (true) or comes back (false): OnApplicationPause to each active behaviour.</summary>
        public static void Pause(bool paused) => SendToActive("OnApplicationPause", paused);

        /// <summary>The app quits: OnApplicationQuit to each active behaviour.</summary>
        public static void Quit() => SendToActive("OnApplicationQuit", null);

        static void SendToActive(string message, object argument)
        {
            foreach (var b in Engine.AllObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>().ToArray()).ToArray())
                Engine.Call(b, message, argument);
        }

        public static void Tap(float x, float y)
        {
            Input.Press(x, y);
            Frames(1);
            Input.Release();
            Frames(1);
        }

        /// <summary>Presses the screen at x1,y1, moves the pointer to x2,y2 over S seconds, then releases it.</summary>
        public static void Drag(float x1, float y1, float x2, float y2, float seconds)
        {
            Input.Press(x1, y1);
            Frames(1);
            int n = Math.Max(1, (int)Math.Round(seconds / FrameTime));
            for (int i = 1; i <= n; i++)
            {
                Input.Move(x1 + (x2 - x1) * i / n, y1 + (y2 - y1) * i / n);
                Frames(1);
            }
            Input.Release();
            Frames(1);
        }

        /// <summary>Puts two fingers down D1 apart across x,y, spreads or closes them to D2 over S seconds, then lifts them.</summary>
        public static void Pinch(float x, float y, float d1, float d2, float seconds)
        {
            Input.SetTouches(new Vector2(x - d1 / 2, y), new Vector2(x + d1 / 2, y));
            Frames(1);
            int n = Math.Max(1, (int)Math.Round(seconds / FrameTime));
            for (int i = 1; i <= n; i++)
            {
                float d = d1 + (d2 - d1) * i / n;
                Input.SetTouches(new Vector2(x - d / 2, y), new Vector2(x + d / 2, y));
                Frames(1);
            }
            Input.SetTouches();
            Frames(1);
        }

        /// <summary>The screen: each active object's path, with its text, its image's sprite and material, its button's interactable flag, its audio clip, a camera's field of view and yaw, a turned UI object's roll, a drawn mesh's colour, a light's colour; then the ambient light and the frame rate.</summary>
        public static string Scene()
        {
            var sb = new StringBuilder();
            foreach (var go in Engine.AllObjects().Where(g => g.activeInHierarchy))
            {
                sb.Append(go.transform.Path());
                var text = go.GetComponent<TMPro.TMP_Text>();
                if (text != null)
                    sb.Append(" text=\"").Append(text.text.Replace("\n", "\\n")).Append('"');
                var label = go.GetComponent<Text>();
                if (label != null)
                    sb.Append(" text=\"").Append(label.text.Replace("\n", "\\n")).Append('"');
                var image = go.GetComponent<Image>();
                if (image != null)
                    sb.Append(" sprite=").Append(image.sprite == null ? "none" : image.sprite.name);
                if (image != null && image.material != null)
                    sb.Append(" material=").Append(image.material.name);
                var button = go.GetComponent<Button>();
                if (button != null)
                    sb.Append(button.interactable ? " [button]" : " [button, not interactable]");
                var camera = go.GetComponent<Camera>();
                if (camera != null)
                    sb.Append(" fov=").Append(camera.fieldOfView.ToString("0.0", CultureInfo.InvariantCulture)).Append(" yaw=").Append(go.transform.rotation.eulerAngles.y.ToString("0.0", CultureInfo.InvariantCulture));
                float roll = go.transform.rotation.eulerAngles.z;
                if (go.transform is RectTransform && Math.Abs(roll) > 0.05f && Math.Abs(roll - 360f) > 0.05f)
                    sb.Append(" roll=").Append(roll.ToString("0.0", CultureInfo.InvariantCulture));
                var canvas = go.GetComponent<CanvasRenderer>();
                if (canvas != null && go.GetComponent<Image>() == null && !canvas.GetColor().Equals(Color.white))
                    sb.Append(" color=").Append(canvas.GetColor());
                var light = go.GetComponent<Light>();
                if (light != null)
                    sb.Append(" light=").Append(light.color);
                var audio = go.GetComponent<AudioSource>();
                if (audio != null && audio.clip != null)
                    sb.Append(" audio=").Append(audio.clip.name).Append(audio.isPlaying ? " [playing]" : "");
                sb.AppendLine();
            }
            sb.Append("RenderSettings ambient=").Append(RenderSettings.ambientLight).AppendLine();
            sb.Append("Application targetFrameRate=").Append(Application.targetFrameRate).AppendLine();
            return sb.ToString();
        }

        /// <summary>Runs one command: frames N, wait S, click NAME, press NAME, release NAME, hold NAME S, tap X Y, drag X1 Y1 X2 Y2 S, pinch X Y D1 D2 S, slide NAME V, pause on|off, network on|off, scene.</summary>
        public static string Run(string line)
        {
            var words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
                return "";
            float Number(int i) => float.Parse(words[i], CultureInfo.InvariantCulture);
            string Name(int from, int tail) => string.Join(" ", words.Skip(from).Take(words.Length - from - tail));
            switch (words[0])
            {
                case "frames":
                    Frames((int)Number(1));
                    return "";
                case "wait":
                    Wait(Number(1));
                    return "";
                case "click":
                    return Click(Name(1, 0)) ? "" : "no active button " + Name(1, 0) + "\n";
                case "press":
                    return Press(Name(1, 0)) ? "" : "no active object " + Name(1, 0) + "\n";
                case "release":
                    return Release(Name(1, 0)) ? "" : "no active object " + Name(1, 0) + "\n";
                case "hold":
                    return Hold(Name(1, 1), Number(words.Length - 1)) ? "" : "no active object " + Name(1, 1) + "\n";
                case "tap":
                    Tap(Number(1), Number(2));
                    return "";
                case "slide":
                    var slider = Find(Name(1, 1))?.GetComponent<UI.Slider>();
                    if (slider == null)
                        return "no active slider " + Name(1, 1) + "\n";
                    slider.value = Number(words.Length - 1);
                    return "";
                case "drag":
                    Drag(Number(1), Number(2), Number(3), Number(4), Number(5));
                    return "";
                case "pinch":
                    Pinch(Number(1), Number(2), Number(3), Number(4), Number(5));
                    return "";
                case "pause":
                    Pause(words[1] == "on");
                    return "";
                case "network":
                    Application.internetReachability = words[1] == "off" ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork;
                    return "";
                case "scene":
                    return Scene();
                default:
                    return "unknown command " + words[0] + "\n";
            }
        }
    }
}
