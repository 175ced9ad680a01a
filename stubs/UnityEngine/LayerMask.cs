// Stand-in for the Unity engine's LayerMask (UnityEngine): a bit mask of layers, one bit a layer.
namespace UnityEngine
{
    public struct LayerMask
    {
        public int value { get; set; }

        public static implicit operator int(LayerMask mask) => mask.value;

        public static implicit operator LayerMask(int value) => new LayerMask { value = value };
    }
}
