// Stand-in for the Unity engine (UnityEngine.dll): PlayerPrefs, kept in a JSON file in Application.persistentDataPath.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    // 값을 바꿀 때마다 파일에 쓴다 (PlayerPrefs.json). Save 는 그래서 할 일이 없다.
    public static class PlayerPrefs
    {
        static Dictionary<string, JsonElement> values;

        static string FilePath
        {
            get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); }
        }

        static Dictionary<string, JsonElement> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, JsonElement>();
                    try
                    {
                        if (File.Exists(FilePath))
                            values = JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(FilePath)) ?? values;
                    }
                    catch (JsonException e)
                    {
                        Debug.LogWarning("PlayerPrefs: " + e.Message);
                    }
                }
                return values;
            }
        }

        static void Set(string key, object value)
        {
            Values[key] = JsonSerializer.SerializeToElement(value);
            Save();
        }

        public static void SetInt(string key, int value)
        {
            Set(key, value);
        }

        public static void SetString(string key, string value)
        {
            Set(key, value ?? "");
        }

        public static int GetInt(string key)
        {
            return GetInt(key, 0);
        }

        public static int GetInt(string key, int defaultValue)
        {
            return Values.TryGetValue(key, out JsonElement e) && e.ValueKind == JsonValueKind.Number && e.TryGetInt32(out int v) ? v : defaultValue;
        }

        public static float GetFloat(string key)
        {
            return GetFloat(key, 0f);
        }

        /// <summary>
        /// This overload is private here, while Unity's PlayerPrefs.GetFloat(string, float) is
        /// public, so callers outside this class can only use the form that defaults to 0.
        /// </summary>
        static float GetFloat(string key, float defaultValue)
        {
            return Values.TryGetValue(key, out JsonElement e) && e.ValueKind == JsonValueKind.Number ? e.GetSingle() : defaultValue;
        }

        public static string GetString(string key)
        {
            return GetString(key, "");
        }

        /// <summary>
        /// As with GetFloat, this overload is private here, while Unity's
        /// PlayerPrefs.GetString(string, string) is public, so callers outside this class only get
        /// the empty-string default.
        /// </summary>
        static string GetString(string key, string defaultValue)
        {
            return Values.TryGetValue(key, out JsonElement e) && e.ValueKind == JsonValueKind.String ? e.GetString() : defaultValue;
        }

        public static bool HasKey(string key)
        {
            return Values.ContainsKey(key);
        }

        public static void DeleteKey(string key)
        {
            if (Values.Remove(key))
                Save();
        }

        public static void Save()
        {
            if (values != null)
                File.WriteAllText(FilePath, JsonSerializer.Serialize(values));
        }

        // 캐시를 버린다: 다음 읽기는 (바뀌었을지 모르는) persistentDataPath 의 파일에서
        internal static void Reset()
        {
            values = null;
        }
    }
}
