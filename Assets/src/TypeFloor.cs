/// <summary>
/// A floor type: its index in the content's layout order (layouts.json), the type the tower builds a floor of. SuperRobot, the
/// one the code names, is the last of nine types, past the ones the content has now.
/// </summary>
public enum TypeFloor
{
    SuperRobot = 8
}
