/// <summary>
/// A landmark with a height, id, reward and texts. MilestoneHeight places the height within a
/// milestone's start-to-end span, e.g. height 150 in 100..200 gives 0.5; a height outside the span
/// gives a value outside 0..1, and equal start and end give infinity or NaN.
/// </summary>
public class Landmark
{
    public static int PISA;
    public static int BIG_BEN;
    public static int PYRAMID;
    public static int SPACE_NEEDLE;
    public static int EIFFEL;
    public static int EMPIRE;
    public static int WORLD_TRADE_CENTER;
    public static int SHANGHAI;
    public static int BURJ_KHALIFA;

    public int height;
    public int id;
    public int reward;

    public string name;
    public string description;

    public static Landmark[][] all;
    
    /// <summary>
    /// Returns a float height tied to the given milestone.
    /// </summary>
    public float MilestoneHeight(Milestones.Milestone milestone)
    {
        return (height - milestone.start) / (float)(milestone.end - milestone.start);
    }
}
