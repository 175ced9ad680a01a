using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A golden fill that can be moved under another parent.
/// </summary>
public class GoldenBack : Image
{
    public Transform parent
    {
        get => transform.parent;
        set => transform.SetParent(value);
    }
}
