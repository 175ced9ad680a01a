using System;

/// <summary>
/// The callback a button passes for an ad when every ad has failed, so the ad is shown for no placement.
/// </summary>
public static class UIButton
{
    public static readonly Action<bool> ALL_FAILED = result => { };
}
