/// <summary>
/// Calls Load with the given name and the cow NPC type.
/// </summary>
public class Character_Cow : Character
{
    public Character_Cow(string name)
    {
        Load(name, Npc.NpcType.COW);
    }
}
