/*
 * Serializable struct describing one floor entry: its NextFloorType, a layout string, a
 * translation key, and icon and image sprites.
 */
using System;
using UnityEngine;
using Il2CppDummyDll;

/// <summary>
/// Sprites are references to Unity objects, so copies of this struct point at the same sprites.
/// </summary>
[TokenAttribute(Token = "0x20000D6")]
[Serializable]
public struct OddFloor 
{
    // Fields
    [FieldOffsetAttribute(Offset = "0x0")]
    [TokenAttribute(Token = "0x400063A")]
    public NextFloorType floor;
    [FieldOffsetAttribute(Offset = "0x8")]
    [TokenAttribute(Token = "0x400063B")]
    public string layout;
    [FieldOffsetAttribute(Offset = "0x10")]
    [TokenAttribute(Token = "0x400063C")]
    public string translationKey;
    [FieldOffsetAttribute(Offset = "0x18")]
    [TokenAttribute(Token = "0x400063D")]
    public Sprite iconSprite;
    [FieldOffsetAttribute(Offset = "0x20")]
    [TokenAttribute(Token = "0x400063E")]
    public Sprite imageSprite;
}
