/*
 * Skin data: a jagged string array of types, a dictionary from strings to string arrays for
 * layouts, and a bonus string array.
 */
using System.Collections.Generic;
using Il2CppDummyDll;

[TokenAttribute(Token = "0x20000C9")]
public class Skins 
{
    // Fields
    [FieldOffsetAttribute(Offset = "0x10")]
    [TokenAttribute(Token = "0x4000610")]
    public string[][] types;
    /// <summary>
    /// Indexing with a missing key throws KeyNotFoundException; TryGetValue avoids that.
    /// </summary>
    [FieldOffsetAttribute(Offset = "0x18")]
    [TokenAttribute(Token = "0x4000611")]
    public Dictionary<string, string[]> layouts;
    [FieldOffsetAttribute(Offset = "0x20")]
    [TokenAttribute(Token = "0x4000612")]
    public string[] bonus;
}
