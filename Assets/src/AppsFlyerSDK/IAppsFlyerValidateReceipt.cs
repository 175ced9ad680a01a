/*
 * Receives the outcome of a receipt validation, with the result or the error passed as a string to
 * one of two methods.
 */
#nullable disable
using Il2CppDummyDll;

namespace AppsFlyerSDK
{
	[Token(Token = "0x20002DA")]
	public interface IAppsFlyerValidateReceipt
	{
		[Token(Token = "0x600122B")]
		void didFinishValidateReceipt(string result);

		[Token(Token = "0x600122C")]
		void didFinishValidateReceiptWithError(string error);
	}
}
