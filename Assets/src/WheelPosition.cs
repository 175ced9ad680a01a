/// <summary>
/// Where the wheel of fortune stands on the screen.
/// </summary>
public struct WheelPosition
{
    public enum PositionType
    {
        Free,
        Center
    }

    public PositionType type;

    public WheelPosition(PositionType type)
    {
        this.type = type;
    }
}
