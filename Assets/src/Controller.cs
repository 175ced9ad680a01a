/*
 * Gathers the mesh creator, map generator, sequence, UI, levels, tutorial, sound, ambient music,
 * skins, resources, localization, notifications, light and game objects into static fields of one
 * class. Any code can reach them as Controller.mesh, Controller.game and so on without holding its
 * own references. Being static, each field is a single shared slot for the whole program, so
 * assigning one replaces the object every later reader gets.
 */
using Il2CppDummyDll;

/// <summary>
/// Every field is static, so an instance of Controller carries no data of its own and all access
/// goes through the type name.
/// </summary>
[TokenAttribute(Token = "0x2000034")]
public class Controller 
{
    // Fields
    [FieldOffsetAttribute(Offset = "0x0")]
    [TokenAttribute(Token = "0x4000162")]
    public static MeshCreator mesh;
    [FieldOffsetAttribute(Offset = "0x8")]
    [TokenAttribute(Token = "0x4000163")]
    public static MapGenerator map;
    [FieldOffsetAttribute(Offset = "0x10")]
    [TokenAttribute(Token = "0x4000164")]
    public static Sequence sequence;
    [FieldOffsetAttribute(Offset = "0x18")]
    [TokenAttribute(Token = "0x4000165")]
    public static UIController ui;
    [FieldOffsetAttribute(Offset = "0x20")]
    [TokenAttribute(Token = "0x4000166")]
    public static LevelsController levels;
    [FieldOffsetAttribute(Offset = "0x28")]
    [TokenAttribute(Token = "0x4000167")]
    public static TutorialController tutorial;
    [FieldOffsetAttribute(Offset = "0x30")]
    [TokenAttribute(Token = "0x4000168")]
    public static SoundController sound;
    [FieldOffsetAttribute(Offset = "0x38")]
    [TokenAttribute(Token = "0x4000169")]
    public static AmbientMusic ambient;
    [FieldOffsetAttribute(Offset = "0x40")]
    [TokenAttribute(Token = "0x400016A")]
    public static SkinsController skins;
    [FieldOffsetAttribute(Offset = "0x48")]
    [TokenAttribute(Token = "0x400016B")]
    public static ResourcesController resources;
    [FieldOffsetAttribute(Offset = "0x50")]
    [TokenAttribute(Token = "0x400016C")]
    public static Localization localization;
    [FieldOffsetAttribute(Offset = "0x58")]
    [TokenAttribute(Token = "0x400016D")]
    public static NotificationController notifications;
    [FieldOffsetAttribute(Offset = "0x60")]
    [TokenAttribute(Token = "0x400016E")]
    public static LightController light;
    [FieldOffsetAttribute(Offset = "0x68")]
    [TokenAttribute(Token = "0x400016F")]
    public static GameController game;
}
