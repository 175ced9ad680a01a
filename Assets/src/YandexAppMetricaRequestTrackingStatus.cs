/*
 * Tracking permission states with explicit values from -1 to 3; the default, zero, is
 * NotDetermined, not Unavailable.
 */
#nullable disable
using Il2CppDummyDll;

[Token(Token = "0x20001B7")]
public enum YandexAppMetricaRequestTrackingStatus
{
	[Token(Token = "0x4000C25")]
	Unavailable = -1,
	[Token(Token = "0x4000C26")]
	NotDetermined = 0,
	[Token(Token = "0x4000C27")]
	Restricted = 1,
	[Token(Token = "0x4000C28")]
	Denied = 2,
	[Token(Token = "0x4000C29")]
	Authorized = 3
}
