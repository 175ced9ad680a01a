/*
 * Three reasons a device ID request can fail; UNKNOWN is zero and the default.
 */
#nullable disable
using Il2CppDummyDll;

[Token(Token = "0x20001B1")]
public enum YandexAppMetricaRequestDeviceIDError
{
	[Token(Token = "0x4000C0D")]
	UNKNOWN,
	[Token(Token = "0x4000C0E")]
	NETWORK,
	[Token(Token = "0x4000C0F")]
	INVALID_RESPONSE
}
