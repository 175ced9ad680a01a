/// <summary>
/// The state of the current level: which fortune the wheel gave (0: one gift, 1: all gifts of a list).
/// </summary>
public class Level
{
    public class State
    {
        public int fortuneType;
    }

    public readonly State state = new State();
}
