// Stand-in for Xam.Plugins.Settings (Plugin.Settings): a key-value store kept in a JSON file, so values survive a restart; the file is ELMERO_SETTINGS when set, else ElmeRo/settings.json under the local application data folder.
using System;
using System.IO;
using Newtonsoft.Json.Linq;
using Plugin.Settings.Abstractions;

namespace Plugin.Settings.Abstractions
{
    public interface ISettings
    {
        void AddOrUpdateValue(string key, string value);
        void AddOrUpdateValue(string key, bool value);
        string GetValueOrDefault(string key, string defaultValue);
        bool GetValueOrDefault(string key, bool defaultValue);
    }
}

namespace Plugin.Settings
{
    public static class CrossSettings
    {
        public static ISettings Current { get; } = new JsonFileSettings();

        private class JsonFileSettings : ISettings
        {
            private readonly object _lock = new object();

            /// <summary>
            /// Read on each access, so a test can point ELMERO_SETTINGS at a file of its own.
            /// </summary>
            private static string FilePath =>
                Environment.GetEnvironmentVariable("ELMERO_SETTINGS")
                ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "ElmeRo", "settings.json");

            public void AddOrUpdateValue(string key, string value) => Save(key, value);

            public void AddOrUpdateValue(string key, bool value) => Save(key, value);

            public string GetValueOrDefault(string key, string defaultValue) => Read(key, defaultValue);

            public bool GetValueOrDefault(string key, bool defaultValue) => Read(key, defaultValue);

            private JObject Load()
            {
                var path = FilePath;
                return File.Exists(path) ? JObject.Parse(File.ReadAllText(path)) : new JObject();
            }

            private void Save(string key, JToken value)
            {
                lock (_lock)
                {
                    var values = Load();
                    values[key] = value;
                    var path = FilePath;
                    Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
                    File.WriteAllText(path, values.ToString());
                }
            }

            private T Read<T>(string key, T defaultValue)
            {
                lock (_lock)
                {
                    var value = Load()[key];
                    return value == null ? defaultValue : value.ToObject<T>();
                }
            }
        }
    }
}
