// Stand-in for Firebase (Firebase, Firebase.Analytics, Firebase.Crashlytics), with no account: the dependency check answers
// available, analytics events and crash context are kept in lists the tests read.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Firebase
{
    public enum DependencyStatus
    {
        Available,
        UnavailableOther
    }

    public static class FirebaseApp
    {
        /// <summary>
        /// Always answers Available at once, without checking anything, unlike Firebase, which
        /// checks the device's Google Play services and can answer an unavailable status.
        /// </summary>
        public static Task<DependencyStatus> CheckAndFixDependenciesAsync() => Task.FromResult(DependencyStatus.Available);
    }
}

namespace Firebase.Analytics
{
    public class Parameter
    {
        public string Name { get; }
        public object Value { get; }

        public Parameter(string name, string value) { Name = name; Value = value; }
        public Parameter(string name, long value) { Name = name; Value = value; }
        public Parameter(string name, double value) { Name = name; Value = value; }
    }

    public static class FirebaseAnalytics
    {
        /// <summary>The events logged, in order.</summary>
        public static readonly List<(string Name, Parameter[] Parameters)> Events = new List<(string, Parameter[])>();

        public static void LogEvent(string name, params Parameter[] parameters)
        {
            Events.Add((name, parameters));
            UnityEngine.Debug.Log("Firebase event: " + name + " " + string.Join(", ", Array.ConvertAll(parameters, p => p.Name + "=" + p.Value)));
        }
    }
}

namespace Firebase.Crashlytics
{
    public static class Crashlytics
    {
        public static readonly Dictionary<string, string> Keys = new Dictionary<string, string>();
        public static readonly List<string> Logs = new List<string>();

        public static void SetCustomKey(string key, string value) => Keys[key] = value;
        public static void Log(string message) => Logs.Add(message);
        public static void LogException(Exception exception) => Logs.Add(exception.ToString());
    }
}
