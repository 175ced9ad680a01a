/*
 * Callbacks for invite link creation: a generated link or an error message arrives as a string,
 * and a third method receives a generated store link.
 */
#nullable disable
using Il2CppDummyDll;

namespace AppsFlyerSDK
{
	[Token(Token = "0x20002D9")]
	public interface IAppsFlyerUserInvite
	{
		[Token(Token = "0x6001228")]
		void onInviteLinkGenerated(string link);

		[Token(Token = "0x6001229")]
		void onInviteLinkGeneratedFailure(string error);

		[Token(Token = "0x600122A")]
		void onOpenStoreLinkGenerated(string link);
	}
}
