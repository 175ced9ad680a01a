// Stand-in for the Unity engine's animated models (UnityEngine): SkinnedMeshRenderer (a renderer holding its mesh) and Animator (its
// bool parameters and the state last played); nothing is drawn or animated.
using System.Collections.Generic;

namespace UnityEngine
{
    public class SkinnedMeshRenderer : Renderer
    {
        public Mesh sharedMesh;
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out var value) && value;
    }
}
