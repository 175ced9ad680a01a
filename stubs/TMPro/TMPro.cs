// Stand-in for TextMeshPro (TMPro): text components that hold what the code sets on them; the player driver prints their text.
using UnityEngine;
using UnityEngine.UI;

namespace TMPro
{
    public enum TextAlignmentOptions
    {
        TopLeft = 257,
        Top = 258,
        Center = 514,
        Left = 513,
        Right = 516,
        Midline = 4610
    }

    public enum FontStyles
    {
        Normal = 0,
        Bold = 1,
        Italic = 2,
        Underline = 4,
        UpperCase = 16
    }

    public class TMP_FontAsset : Object
    {
    }

    public class TMP_Text : MaskableGraphic
    {
        string value = "";

        public virtual string text { get => value; set => this.value = value ?? ""; }
        public TMP_FontAsset font { get; set; }
        public float fontSize { get; set; } = 36f;
        public bool enableAutoSizing { get; set; }
        public FontStyles fontStyle { get; set; }
        public TextAlignmentOptions alignment { get; set; }
        public Material fontMaterial { get; set; }
        public Material fontSharedMaterial { get; set; }
        public float alpha { get => color.a; set => color = new Color(color.r, color.g, color.b, value); }
        public Color faceColor { get => color; set => color = value; }
        public float characterSpacing { get; set; }
        public bool richText { get; set; } = true;
        public int maxVisibleCharacters { get; set; } = 99999;
        public float preferredWidth => value.Length * fontSize * 0.5f;
        public float preferredHeight => fontSize;
        public int textInfo => value.Length;

        public void SetText(string text) => this.text = text;
        public void SetText(string format, float arg0) => text = Format(format, arg0);
        public void SetText(string format, float arg0, float arg1) => text = Format(Format(format, arg0), arg1, 1);
        public void SetText(System.Text.StringBuilder text) => this.text = text.ToString();
        public void ForceMeshUpdate() { }

        static string Format(string format, float arg, int index = 0)
        {
            var marker = "{" + index;
            int start = format.IndexOf(marker, System.StringComparison.Ordinal);
            if (start < 0)
                return format;
            int end = format.IndexOf('}', start);
            int digits = 0;
            var spec = format.Substring(start + marker.Length, end - start - marker.Length);
            if (spec.StartsWith(":"))
                int.TryParse(spec.Substring(1), out digits);
            return format.Substring(0, start) + arg.ToString("F" + digits, System.Globalization.CultureInfo.InvariantCulture) + format.Substring(end + 1);
        }
    }

    public class TextMeshProUGUI : TMP_Text
    {
    }

    public class TextMeshPro : TMP_Text
    {
    }

    public class TMP_InputField : Selectable
    {
        public string text { get; set; } = "";
    }
}
