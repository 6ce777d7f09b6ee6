// Stand-in for Xamarin.Essentials.Preferences: key/value settings kept as a JSON file in the
// device's data folder, so they outlive a restart of the app.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace Xamarin.Essentials
{
    public static class Preferences
    {
        static readonly object gate = new object();
        static string loadedPath;
        static Dictionary<string, string> values;

        static string FilePath => Path.Combine(StandInDevice.DataFolder, "preferences.json");

        // Reloads only when the data folder has changed since the last call.
        static Dictionary<string, string> Values()
        {
            var path = FilePath;
            if (path != loadedPath)
            {
                values = File.Exists(path)
                    ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path))
                    : new Dictionary<string, string>();
                loadedPath = path;
            }
            return values;
        }

        static void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(loadedPath));
            File.WriteAllText(loadedPath, JsonSerializer.Serialize(values));
        }

        public static bool ContainsKey(string key)
        {
            lock (gate)
                return Values().ContainsKey(key);
        }

        public static string Get(string key, string defaultValue)
        {
            lock (gate)
                return Values().TryGetValue(key, out var value) ? value : defaultValue;
        }

        public static bool Get(string key, bool defaultValue) =>
            bool.TryParse(Get(key, null), out var value) ? value : defaultValue;

        /// <summary>A null value removes the key.</summary>
        public static void Set(string key, string value)
        {
            lock (gate)
            {
                if (value == null)
                    Values().Remove(key);
                else
                    Values()[key] = value;
                Save();
            }
        }

        public static void Set(string key, bool value) => Set(key, value.ToString());
    }
}
