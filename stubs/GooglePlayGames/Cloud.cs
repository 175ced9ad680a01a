// Stand-in for Google Play Games saved games (the cloud save): not signed in until a test's own call signs in; once signed in,
// Init hands the saved game it holds to its callback.
using System;
using Newtonsoft.Json;

public static class Cloud
{
    static string savedGame;

    public static bool IsSignedIn { get; private set; }

    /// <summary>A test's own call: signs in with the saved game (JSON) that the cloud holds.</summary>
    public static void SignIn(string saved)
    {
        IsSignedIn = true;
        savedGame = saved;
    }

    public static void SignOut()
    {
        IsSignedIn = false;
        savedGame = null;
    }

    /// <summary>Hands the saved game, read as the callback's parameter type, to the callback when signed in.</summary>
    public static void Init(Delegate loaded)
    {
        if (IsSignedIn && savedGame != null)
            loaded.DynamicInvoke(JsonConvert.DeserializeObject(savedGame, loaded.Method.GetParameters()[0].ParameterType));
    }
}
