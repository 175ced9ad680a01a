using UnityEngine;

/// <summary>
/// A character at one level: its model, its sex and the name of its other-sex variant, if any.
/// </summary>
public class CharacterLevelInfo
{
    public GameObject gameObject;
    public Gender MainSex;
    public string SecondName;
}
