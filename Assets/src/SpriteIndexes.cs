/// <summary>
/// The frames of a sprite sheet: its name and how many.
/// </summary>
public struct SpriteIndexes
{
    public string name;
    public int count;

    public SpriteIndexes(string name, int count)
    {
        this.name = name;
        this.count = count;
    }
}
