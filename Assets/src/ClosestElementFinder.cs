using UnityEngine;

/// <summary>
/// The map content's search for the element nearest the view; endIndex is how many paths it covers.
/// </summary>
public class ClosestElementFinder : MonoBehaviour
{
    public int endIndex;
}
