/// <summary>
/// The names of the events CharacterManager tells.
/// </summary>
public static class ManagerEvents
{
	public const string CHOOSED_CHARACTER = "choosed_character";
	public const string COLLECTED_CHARACTER = "collected_character";
}
