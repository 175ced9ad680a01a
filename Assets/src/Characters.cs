/*
 * Holds one dictionary from string keys to CharacterData, so each key maps to at most one entry.
 */
using System.Collections.Generic;
using Il2CppDummyDll;

[TokenAttribute(Token = "0x20000B5")]
public class Characters 
{
    // Fields
    [FieldOffsetAttribute(Offset = "0x10")]
    [TokenAttribute(Token = "0x4000594")]
    public Dictionary<string, CharacterData> characters;
}
