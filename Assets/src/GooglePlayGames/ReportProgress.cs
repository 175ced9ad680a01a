/*
 * Delegate taking an id, a double progress value and a callback that receives a bool.
 */
#nullable disable
using System;
using Il2CppDummyDll;

namespace GooglePlayGames
{
	[Token(Token = "0x20001C3")]
	internal delegate void ReportProgress(string id, double progress, Action<bool> callback);
}
