/// <summary>
/// Two-member int enum whose default, 0, is PROPOSAL; USER is 1.
/// </summary>
[Il2CppDummyDll.Token(Token = "0x20000CB")]
public enum CakeSource : int
{
	// Fields
	[Il2CppDummyDll.Token(Token = "0x4000616")]
	PROPOSAL = 0,
	[Il2CppDummyDll.Token(Token = "0x4000617")]
	USER = 1,
}
