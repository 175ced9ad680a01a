using UnityEngine;

/// <summary>
/// Loads the frames of sprite sheets.
/// </summary>
public class SpriteMap
{
    /// <summary>
    /// The frames "name - i" of the sheet, each shown for time milliseconds.
    /// </summary>
    public Sprite[] Attach(SpriteIndexes indexes, int time, Material material)
    {
        Sprite[] frames = new Sprite[indexes.count];
        for (int i = 0; i < frames.Length; i++)
            frames[i] = Resources.Load<Sprite>("Sprites/" + indexes.name + " - " + i);
        return frames;
    }
}
