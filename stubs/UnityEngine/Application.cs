// Stand-in for the Unity engine: the application, PlayerPrefs kept in a JSON file, JsonUtility and
// WWW for files and http.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net.Http;
using System.Text.Json;

namespace UnityEngine
{
    public static class Application
    {
        public static SystemLanguage systemLanguage
        {
            get
            {
                string culture = CultureInfo.CurrentUICulture.Name;
                string language = culture.Split('-')[0];
                switch (language)
                {
                    case "zh":
                        return culture.Contains("Hant") || culture.EndsWith("TW") || culture.EndsWith("HK") ? SystemLanguage.ChineseTraditional : SystemLanguage.ChineseSimplified;
                    case "ja": return SystemLanguage.Japanese;
                    case "en": return SystemLanguage.English;
                    case "de": return SystemLanguage.German;
                    case "fr": return SystemLanguage.French;
                    case "ko": return SystemLanguage.Korean;
                    case "ru": return SystemLanguage.Russian;
                    default: return SystemLanguage.Unknown;
                }
            }
        }

        public static string streamingAssetsPath
        {
            get { return Path.Combine(AppContext.BaseDirectory, "StreamingAssets"); }
        }

        /// <summary>
        /// No browser here: the address is printed.
        /// </summary>
        public static void OpenURL(string url)
        {
            Console.WriteLine("OpenURL: " + url);
        }
    }

    public static class SystemInfo
    {
        public static string deviceName
        {
            get { return Environment.MachineName; }
        }
    }

    public static class PlayerPrefs
    {
        class Store
        {
            public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int>();
            public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>();
        }

        static Store store;

        static string FilePath
        {
            get { return Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.json"); }
        }

        static Store Data
        {
            get
            {
                if (store == null)
                {
                    store = File.Exists(FilePath) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(FilePath)) : new Store();
                }
                return store;
            }
        }

        static void Save()
        {
            File.WriteAllText(FilePath, JsonSerializer.Serialize(Data));
        }

        public static int GetInt(string key)
        {
            return Data.ints.TryGetValue(key, out int value) ? value : 0;
        }

        public static void SetInt(string key, int value)
        {
            Data.ints[key] = value;
            // Each set rewrites the whole file at once; Unity keeps prefs in memory and writes
            // them only on quit or PlayerPrefs.Save.
            Save();
        }

        public static string GetString(string key)
        {
            return Data.strings.TryGetValue(key, out string value) ? value : string.Empty;
        }

        public static void SetString(string key, string value)
        {
            Data.strings[key] = value;
            Save();
        }

        public static void DeleteAll()
        {
            store = new Store();
            Save();
        }
    }

    public static class JsonUtility
    {
        /// <summary>
        /// Here public fields and public properties are read and written, while Unity's JsonUtility
        /// takes only serialized fields, private ones marked SerializeField included, and no
        /// properties.
        /// </summary>
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

        public static T FromJson<T>(string json)
        {
            return JsonSerializer.Deserialize<T>(json, options);
        }

        public static string ToJson(object obj)
        {
            return JsonSerializer.Serialize(obj, obj.GetType(), options);
        }
    }

    /// <summary>
    /// A file path or file:// URL is read from disk; http:// is fetched.
    /// </summary>
    public class WWW : CustomYieldInstruction
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };

        public WWW(string url)
        {
            // The request finishes inside the constructor and blocks the caller, so isDone is
            // already true when it returns; Unity's WWW downloads in the background.
            try
            {
                if (url.StartsWith("http://") || url.StartsWith("https://"))
                {
                    HttpResponseMessage response = client.GetAsync(url).GetAwaiter().GetResult();
                    text = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                    if (!response.IsSuccessStatusCode)
                    {
                        error = (int)response.StatusCode + " " + response.ReasonPhrase;
                    }
                }
                else
                {
                    text = File.ReadAllText(url.StartsWith("file://") ? new Uri(url).LocalPath : url);
                }
            }
            catch (Exception e)
            {
                error = e.GetBaseException().Message;
            }
            isDone = true;
        }

        public bool isDone { get; }
        public string text { get; } = string.Empty;
        public string error { get; }

        public override bool keepWaiting
        {
            get { return !isDone; }
        }
    }
}
