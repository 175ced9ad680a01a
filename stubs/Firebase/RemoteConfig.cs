// Stand-in for Firebase Remote Config (Firebase.RemoteConfig), with no account: it answers with the defaults the code sets; a
// fetch brings the values published on the console (none unless a test's own call publishes one) and activates them.
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Firebase.RemoteConfig
{
    public enum ValueSource
    {
        StaticValue,
        DefaultValue,
        RemoteValue
    }

    public struct ConfigValue
    {
        public string StringValue { get; internal set; }
        public ValueSource Source { get; internal set; }
    }

    public class FirebaseRemoteConfig
    {
        public static FirebaseRemoteConfig DefaultInstance { get; } = new FirebaseRemoteConfig();

        readonly Dictionary<string, string> defaults = new Dictionary<string, string>();
        readonly Dictionary<string, string> published = new Dictionary<string, string>();
        Dictionary<string, string> active = new Dictionary<string, string>();

        /// <summary>A test's own call: publishes a value on the console (null takes it off); the next fetch brings it.</summary>
        public void Publish(string key, string value)
        {
            if (value == null)
                published.Remove(key);
            else
                published[key] = value;
        }

        public Task SetDefaultsAsync(IDictionary<string, object> values)
        {
            foreach (var pair in values)
                defaults[pair.Key] = pair.Value.ToString();
            return Task.CompletedTask;
        }

        public Task<bool> FetchAndActivateAsync()
        {
            active = new Dictionary<string, string>(published);
            return Task.FromResult(active.Count > 0);
        }

        public ConfigValue GetValue(string key)
        {
            if (active.TryGetValue(key, out var remote))
                return new ConfigValue { StringValue = remote, Source = ValueSource.RemoteValue };
            if (defaults.TryGetValue(key, out var value))
                return new ConfigValue { StringValue = value, Source = ValueSource.DefaultValue };
            return new ConfigValue { StringValue = "", Source = ValueSource.StaticValue };
        }
    }
}
