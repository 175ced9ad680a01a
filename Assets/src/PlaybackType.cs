/// <summary>
/// A one-shot effect is removed once played; a looped one stays.
/// </summary>
public enum PlaybackType
{
    OneShot,
    Loop
}
