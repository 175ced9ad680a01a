/// <summary>
/// Calls Load with the given name and the human NPC type.
/// </summary>
public class Character_Human : Character
{
    public Character_Human(string name)
    {
        Load(name, Npc.NpcType.HUMAN);
    }
}
