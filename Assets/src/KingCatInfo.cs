/// <summary>
/// A king cat's character.
/// </summary>
public class KingCatInfo : CharacterInfo
{
}
