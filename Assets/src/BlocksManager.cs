using UnityEngine;

/// <summary>
/// The platform skin of each level and the number of surprise blocks.
/// </summary>
public static class BlocksManager
{
    public static readonly string[] levels = { "P1", "P2", "P3", "P4" };
    public static int SurprisesCount = 3;

    public static string GetPlatformAtlas(int level)
    {
        return levels[Mathf.Min(level, levels.Length - 1)];
    }
}
