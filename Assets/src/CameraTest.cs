/// <summary>
/// Three camera modes backed by long values 0 to 2; the default value is CAMERA_OLD.
/// </summary>
[Il2CppDummyDll.Token(Token = "0x20000DF")]
public enum CameraTest : long
{
	// Fields
	[Il2CppDummyDll.Token(Token = "0x4000682")]
	CAMERA_OLD = 0L,
	[Il2CppDummyDll.Token(Token = "0x4000683")]
	CAMERA_NEW = 1L,
	[Il2CppDummyDll.Token(Token = "0x4000684")]
	CAMERA_ONLY_ROTATE = 2L,
}
