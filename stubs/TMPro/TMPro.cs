// Stand-in for TextMeshPro (TMPro): text components that hold what the code sets on them; the player driver prints their text.
using UnityEngine.UI;

namespace TMPro
{
    public class TMP_Text : MaskableGraphic
    {
        string value = "";

        public virtual string text { get => value; set => this.value = value ?? ""; }
        public float alpha { get => color.a; set => color = new UnityEngine.Color(color.r, color.g, color.b, value); }
        public TMP_FontAsset font { get; set; } = new TMP_FontAsset();
        public float fontSize { get; set; } = 36f;
    }

    public class TextMeshProUGUI : TMP_Text
    {
    }

    public class TMP_FontAsset : UnityEngine.Object
    {
    }
}
