/*
 * Value-type progress record for a task: a TaskType, start, current and goal numbers held in both
 * int and double form, an extra int, and completed and claimed flags.
 */
#nullable disable
using Il2CppDummyDll;

[Token(Token = "0x20000DD")]
public struct TaskSettings
{
	[Token(Token = "0x400066A")]
	[FieldOffset(Offset = "0x0")]
	public TaskType type;

	/// <summary>
	/// The int and double triples are separate fields, and nothing here keeps them in step.
	/// </summary>
	[Token(Token = "0x400066B")]
	[FieldOffset(Offset = "0x4")]
	public int intStart;

	[Token(Token = "0x400066C")]
	[FieldOffset(Offset = "0x8")]
	public int intCurrent;

	[Token(Token = "0x400066D")]
	[FieldOffset(Offset = "0xC")]
	public int intGoal;

	[Token(Token = "0x400066E")]
	[FieldOffset(Offset = "0x10")]
	public int extra;

	[Token(Token = "0x400066F")]
	[FieldOffset(Offset = "0x18")]
	public double doubleStart;

	[Token(Token = "0x4000670")]
	[FieldOffset(Offset = "0x20")]
	public double doubleCurrent;

	[Token(Token = "0x4000671")]
	[FieldOffset(Offset = "0x28")]
	public double doubleGoal;

	/// <summary>
	/// Both flags default to false, and because this is a struct, a copy changes independently of
	/// the original.
	/// </summary>
	[Token(Token = "0x4000672")]
	[FieldOffset(Offset = "0x30")]
	public bool isCompleted;

	[Token(Token = "0x4000673")]
	[FieldOffset(Offset = "0x31")]
	public bool isClaimed;
}
