// Stand-in for Unity's UI RawImage (UnityEngine.UI): holds the texture the code gives it.
namespace UnityEngine.UI
{
    public class RawImage : MaskableGraphic
    {
        public Texture texture { get; set; }
    }
}
