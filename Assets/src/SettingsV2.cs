using System.Collections.Generic;
using Il2CppDummyDll;

/// <summary>
/// Save format in which progress is split by location.
/// </summary>
[TokenAttribute(Token = "0x20000D1")]
public class SettingsV2 
{
    // Fields
    [FieldOffsetAttribute(Offset = "0x10")]
    [TokenAttribute(Token = "0x4000622")]
    public int version;
    [FieldOffsetAttribute(Offset = "0x14")]
    [TokenAttribute(Token = "0x4000623")]
    public int hard;
    [FieldOffsetAttribute(Offset = "0x18")]
    [TokenAttribute(Token = "0x4000624")]
    public int tutorialSteps;
    /// <summary>
    /// Holds booster settings at the top level, shared by all locations.
    /// </summary>
    [FieldOffsetAttribute(Offset = "0x20")]
    [TokenAttribute(Token = "0x4000625")]
    public BoosterSettings[] boosters;
    [FieldOffsetAttribute(Offset = "0x28")]
    [TokenAttribute(Token = "0x4000626")]
    public LocationSettings[] locations;
    /// <summary>
    /// As a set, it cannot hold the same purchase twice.
    /// </summary>
    [FieldOffsetAttribute(Offset = "0x30")]
    [TokenAttribute(Token = "0x4000627")]
    public HashSet<string> purchases;
    /// <summary>
    /// Index of the location that was active last.
    /// </summary>
    [FieldOffsetAttribute(Offset = "0x38")]
    [TokenAttribute(Token = "0x4000628")]
    public int lastLocation;
    public bool quality => qualityLevel < 2;
    public bool soundEnabled = true;
    public bool vibrationEnabled = true;
    public bool musicEnabled = true;
    public int qualityLevel;
    public bool noAdsBought;
    public bool consentAccepted;
    public bool rated;
    /// <summary>
    /// The current location, counted from 1.
    /// </summary>
    public int indexLocation = 1;
    public int level;
    public string[] platformSkins = new string[BlocksManager.levels.Length];
    public int[] animateSkins = new int[BlocksManager.levels.Length];
    public string background;
    public Movement[] movementPoints;
    /// <summary>
    /// The type of each built floor; 0 stands for an empty one.
    /// </summary>
    public List<int> floors = new List<int>();
    /// <summary>
    /// The running double money timer, or null.
    /// </summary>
    public FeatureTimeSerializable doubleMoney;

    public int levelsCount => BlocksManager.levels.Length;
    public bool FirstTimeForMap = true;
    /// <summary>
    /// The ids of the milestones and landmarks whose reward is paid.
    /// </summary>
    public HashSet<int> milestones = new HashSet<int>();
    public HashSet<int> landmarks = new HashSet<int>();

    /// <summary>
    /// The milestone worked towards, counted from 1; the last one stays once all are paid.
    /// </summary>
    public int NextMilestoneIndex => System.Math.Min(milestones.Count, GameController.Instance.milestones.Length - 1) + 1;
    /// <summary>
    /// How far the map's journey has come: the floors built.
    /// </summary>
    public int Distance => GameController.Instance.GetGlobalProgress().Item1;

    public void SetCurrentLocation(int index)
    {
        lastLocation = index;
        indexLocation = index + 1;
    }

    public bool IsAllTutorials() => tutorialSteps == (1 << GameController.Instance.tutorialStepsAll) - 1;
}
