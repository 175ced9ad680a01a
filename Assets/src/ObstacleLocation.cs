/// <summary>
/// An obstacle of a location: its side, its offset along the way and its number of blocks.
/// </summary>
public class ObstacleLocation
{
    public string leftRight;
    public int offset;
    public int count;
}
