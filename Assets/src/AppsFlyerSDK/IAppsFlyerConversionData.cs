/*
 * Callback contract for attribution results, with one method for success and one for failure on
 * both conversion data and app-open attribution; data and errors all arrive as plain strings.
 */
#nullable disable
using Il2CppDummyDll;

namespace AppsFlyerSDK
{
	[Token(Token = "0x20002D8")]
	public interface IAppsFlyerConversionData
	{
		[Token(Token = "0x6001224")]
		void onConversionDataSuccess(string conversionData);

		[Token(Token = "0x6001225")]
		void onConversionDataFail(string error);

		[Token(Token = "0x6001226")]
		void onAppOpenAttribution(string attributionData);

		[Token(Token = "0x6001227")]
		void onAppOpenAttributionFailure(string error);
	}
}
