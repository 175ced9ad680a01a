/// <summary>
/// The id shared by the UI's tweens.
/// </summary>
public static class UIConstants
{
    public const string TWEEN_ID = "UI";
}
