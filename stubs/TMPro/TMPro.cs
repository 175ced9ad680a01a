// Stand-in for TextMeshPro (TMPro): text components that hold what the code sets on them; the player driver prints their text.
using UnityEngine;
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

        public void SetText(string text) => this.text = text;
    }

    public class TextMeshProUGUI : TMP_Text
    {
        /// <summary>Text is laid out on one line: 10 units a character, 20 high.</summary>
        public Vector2 GetPreferredValues() => new Vector2(text.Length * 10f, 20f);
        public void ForceMeshUpdate() { }
        public void SetMaterialDirty() { }
        public void SetLayoutDirty() { }
        public void SetVerticesDirty() { }
    }

    public class TMP_FontAsset : UnityEngine.Object
    {
    }
}
