/*
 * Date and time split into six int fields, year through second, with no time zone and no range
 * checks.
 */
using Il2CppDummyDll;

/// <summary>
/// Building a DateTime from these fields throws ArgumentOutOfRangeException if any part is out of
/// range, for example a month of 13.
/// </summary>
[TokenAttribute(Token = "0x20000C2")]
public class ServerTime 
{
    // Fields
    [FieldOffsetAttribute(Offset = "0x10")]
    [TokenAttribute(Token = "0x40005DC")]
    public int year;
    [FieldOffsetAttribute(Offset = "0x14")]
    [TokenAttribute(Token = "0x40005DD")]
    public int month;
    [FieldOffsetAttribute(Offset = "0x18")]
    [TokenAttribute(Token = "0x40005DE")]
    public int day;
    [FieldOffsetAttribute(Offset = "0x1C")]
    [TokenAttribute(Token = "0x40005DF")]
    public int hour;
    [FieldOffsetAttribute(Offset = "0x20")]
    [TokenAttribute(Token = "0x40005E0")]
    public int minute;
    [FieldOffsetAttribute(Offset = "0x24")]
    [TokenAttribute(Token = "0x40005E1")]
    public int second;
}
