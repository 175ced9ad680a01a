// Stand-in for Unity's UI ScrollRect (UnityEngine.UI): holds the content and the normalized scroll position the code sets.
namespace UnityEngine.UI
{
    public class ScrollRect : EventSystems.UIBehaviour
    {
        public RectTransform content { get; set; }
        public float verticalNormalizedPosition { get; set; } = 1f;
    }
}
