/*
 * Serializable settings for one floor: which layout and palette it uses and how it is rotated,
 * flipped and offset.
 */
using System;

[Serializable]
public class FloorSettings
{
    public string layoutName;
    public string paletteName;
    public int deg;
    public bool flipX;
    public bool flipZ;
    public int deltaX;
    public int deltaZ;
    public bool isRandDelta;
    public bool isFixedRotation;

    /// <summary>
    /// Text form of the settings.
    /// </summary>
    public override string ToString()
    {
        // Leaves out the deltas and other flags; a flip shows only when set, e.g. "a/b 90 flipZ".
        return layoutName + "/" + paletteName + " " + deg + (flipX ? " flipX" : "") + (flipZ ? " flipZ" : "");
    }
}
