/*
 * Serializable struct bundling three Unity Materials, main, npc and characterAvatar, for one
 * location.
 */
using UnityEngine;
using System;
using Il2CppDummyDll;

/// <summary>
/// Material fields are references, so copies of this struct share the same Material objects.
/// </summary>
[TokenAttribute(Token = "0x20000D7")]
[Serializable]
public struct LocationMaterials 
{
    // Fields
    [FieldOffsetAttribute(Offset = "0x0")]
    [TokenAttribute(Token = "0x400063F")]
    public Material main;
    [FieldOffsetAttribute(Offset = "0x8")]
    [TokenAttribute(Token = "0x4000640")]
    public Material npc;
    [FieldOffsetAttribute(Offset = "0x10")]
    [TokenAttribute(Token = "0x4000641")]
    public Material characterAvatar;
}
