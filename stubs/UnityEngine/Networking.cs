// Stand-in for the Unity engine's networking (UnityEngine.Networking): only URL escaping, done as Unity does (spaces become '+').
namespace UnityEngine.Networking
{
    public static class UnityWebRequest
    {
        public static string EscapeURL(string s) => System.Net.WebUtility.UrlEncode(s);
    }
}
