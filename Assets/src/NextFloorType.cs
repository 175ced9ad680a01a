/*
 * Serializable enum of ten floor kinds numbered 0 to 9; RANDOM and RANDOM_BONUS come first, then
 * eight specific floors.
 */
using System;
using Il2CppDummyDll;

/// <summary>
/// The values are explicit, so a stored integer keeps its meaning only while these numbers stay
/// fixed; a number outside 0 to 9 still casts to this enum without error.
/// </summary>
[Serializable]
[TokenAttribute(Token = "0x20000BD")]
public enum NextFloorType
{
    [TokenAttribute(Token = "0x40005C6")]
    RANDOM = 0,
    [TokenAttribute(Token = "0x40005C7")]
    RANDOM_BONUS = 1,
    [TokenAttribute(Token = "0x40005C8")]
    VIEWPOINT = 2,
    [TokenAttribute(Token = "0x40005C9")]
    CAKE = 3,
    [TokenAttribute(Token = "0x40005CA")]
    MUSHROOM = 4,
    [TokenAttribute(Token = "0x40005CB")]
    PIGEON = 5,
    [TokenAttribute(Token = "0x40005CC")]
    HELICOPTER = 6,
    [TokenAttribute(Token = "0x40005CD")]
    NYANCAT = 7,
    [TokenAttribute(Token = "0x40005CE")]
    PIZZA = 8,
    [TokenAttribute(Token = "0x40005CF")]
    IMPOSTER = 9
}
