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

        /// <summary>
        /// This milestone as the table of the given level holds it; itself where the table has none.
        /// </summary>
        public Milestone GetMilestone(int level)
        {
            if (milestones == null || level >= milestones.Length)
                return this;
            return System.Array.Find(milestones[level], m => m.id == id) ?? this;
        }

        /// <summary>
        /// Its reward is paid.
        /// </summary>
        public bool Completed => GameController.Instance.settings.milestones.Contains(id);

        /// <summary>
        /// The share of the way from start to end that the built floors have covered, 0 to 1.
        /// </summary>
        public float CurrentProgress()
        {
            int built = GameController.Instance.settings.floors.FindAll(floor => floor > 0).Count;
            return UnityEngine.Mathf.Clamp01((built - start) / (float)(end - start));
        }
    }
}
