using UnityEngine;

/// <summary>
/// A HUD button that skips a loot scene, and where it stands.
/// </summary>
public class SkipButton
{
    public GameObject button;
    public Vector3 position;

    public SkipButton(GameObject button, Vector3 position)
    {
        this.button = button;
        this.position = position;
    }
}
