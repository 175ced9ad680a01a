/// <summary>
/// Calls Load with the given name and the cat NPC type.
/// </summary>
public class Character_Cat : Character
{
    public Character_Cat(string name)
    {
        Load(name, Npc.NpcType.CAT);
    }
}
