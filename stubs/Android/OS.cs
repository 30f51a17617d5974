/*
 * Stand-in for Android.OS (Mono.Android), not the real host: just the members this app calls.
 * A Bundle's getters give the default when a key is missing or holds another type, as Android's do.
 */
using System.Collections.Generic;

namespace Android.OS
{
    public class Bundle : Java.Lang.Object
    {
        readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public void PutInt(string key, int value) => values[key] = value;
        public void PutDouble(string key, double value) => values[key] = value;
        public void PutString(string key, string value) => values[key] = value;

        public int GetInt(string key, int defaultValue) => values.TryGetValue(key, out var value) && value is int number ? number : defaultValue;
        public double GetDouble(string key) => values.TryGetValue(key, out var value) && value is double number ? number : 0;
        public string GetString(string key) => values.TryGetValue(key, out var value) ? value as string : null;
    }

    public interface IBinder { }

    public class Binder : Java.Lang.Object, IBinder { }
}
