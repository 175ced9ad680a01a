// Stand-in for the Unity engine's textures and shaders (UnityEngine): blank assets named by their path; nothing is drawn.
namespace UnityEngine
{
    public class Texture : Object
    {
    }

    public class Shader : Object
    {
    }
}
