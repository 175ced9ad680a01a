using UnityEngine;

/// <summary>
/// What the player chose in the offline earnings popup (the rest of the class is in OfflineProgress.cs).
/// </summary>
public partial class OfflineProgress : MonoBehaviour
{
    public enum ClickAction
    {
        AD,
        GEMS,
        NOTHING
    }
}
