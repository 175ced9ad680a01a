using Newtonsoft.Json;

/// <summary>
/// Height milestones, each with a start, end, id and reward, kept in a jagged table.
/// </summary>
public class Milestones
{
    public static int CLOUDS;
    public static int SPACE;
    public static int MOON;
    public static int MOON_ATMOSPHERE;
    public static int MOON_ORBIT;
    public static int MARS;
    
    public static Milestone[][] milestones;

    public class Milestone
    {
        public int start;
        public int end;
        public int id;
        public int reward;
        public string name;
    }
}
