// Stand-in for the Unity engine's textures and shaders (UnityEngine): blank assets named by their path, holding their wrap mode; nothing is drawn.
namespace UnityEngine
{
    public enum TextureWrapMode
    {
        Repeat,
        Clamp
    }

    public class Texture : Object
    {
        public TextureWrapMode wrapMode { get; set; } = TextureWrapMode.Clamp;
    }

    public class RenderTexture : Texture
    {
    }

    public class Shader : Object
    {
    }
}
