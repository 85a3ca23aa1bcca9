// Stand-in for the Game Data Editor runtime: loads the JSON data file from Resources, saves field values in PlayerPrefs.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.Json;
using UnityEngine;

namespace GameDataEditor
{
    public static class GDEDataManager
    {
        const string SchemaField = "_gdeSchema";

        public static Dictionary<string, object> DataDictionary { get; private set; } = new Dictionary<string, object>();

        /// <summary>
        /// encrypted is ignored here and the file is always parsed as plain JSON, while the Game
        /// Data Editor runtime decrypts the file when it is true.
        /// </summary>
        public static bool Init(string dataFilePath, bool encrypted)
        {
            TextAsset asset = Resources.Load(dataFilePath) as TextAsset;
            if (asset == null)
            {
                Debug.Log("GDEDataManager: no data file " + dataFilePath);
                return false;
            }
            using (JsonDocument doc = JsonDocument.Parse(asset.text))
            {
                DataDictionary = (Dictionary<string, object>)Convert(doc.RootElement);
            }
            return true;
        }

        static object Convert(JsonElement e)
        {
            switch (e.ValueKind)
            {
                case JsonValueKind.Object:
                    return e.EnumerateObject().ToDictionary(p => p.Name, p => Convert(p.Value));
                case JsonValueKind.Array:
                    return e.EnumerateArray().Select(Convert).ToList();
                case JsonValueKind.Number:
                    int i;
                    return e.TryGetInt32(out i) ? i : (object)e.GetSingle();
                case JsonValueKind.True:
                case JsonValueKind.False:
                    return e.GetBoolean();
                case JsonValueKind.String:
                    return e.GetString();
                default:
                    return null;
            }
        }

        public static bool Get(string key, out Dictionary<string, object> data)
        {
            data = null;
            object o;
            if (key != null && DataDictionary.TryGetValue(key, out o))
            {
                data = o as Dictionary<string, object>;
            }
            return data != null;
        }

        public static bool GetAllDataKeysBySchema(string schema, out List<string> keys)
        {
            keys = new List<string>();
            foreach (KeyValuePair<string, object> pair in DataDictionary)
            {
                Dictionary<string, object> entry = pair.Value as Dictionary<string, object>;
                string s;
                if (entry != null && entry.TryGetString(SchemaField, out s) && s == schema)
                {
                    keys.Add(pair.Key);
                }
            }
            return keys.Count > 0;
        }

        public static void ResetToDefault(string entryKey, string fieldKey)
        {
            PlayerPrefs.DeleteKey(entryKey + "_" + fieldKey);
        }

        public static void SetInt(string key, int value) { PlayerPrefs.SetInt(key, value); }
        public static int GetInt(string key, int defaultVal) { return PlayerPrefs.HasKey(key) ? PlayerPrefs.GetInt(key) : defaultVal; }
        public static void SetBool(string key, bool value) { PlayerPrefs.SetInt(key, value ? 1 : 0); }
        public static bool GetBool(string key, bool defaultVal) { return PlayerPrefs.HasKey(key) ? PlayerPrefs.GetInt(key) != 0 : defaultVal; }
        public static void SetFloat(string key, float value) { PlayerPrefs.SetFloat(key, value); }
        public static float GetFloat(string key, float defaultVal) { return PlayerPrefs.HasKey(key) ? PlayerPrefs.GetFloat(key) : defaultVal; }
        public static void SetString(string key, string value) { PlayerPrefs.SetString(key, value); }
        public static string GetString(string key, string defaultVal) { return PlayerPrefs.HasKey(key) ? PlayerPrefs.GetString(key) : defaultVal; }

        public static void SetColor(string key, Color c)
        {
            PlayerPrefs.SetString(key, string.Join(",", new[] { c.r, c.g, c.b, c.a }.Select(f => f.ToString(CultureInfo.InvariantCulture))));
        }

        public static Color GetColor(string key, Color defaultVal)
        {
            if (!PlayerPrefs.HasKey(key))
            {
                return defaultVal;
            }
            float[] f = PlayerPrefs.GetString(key).Split(',').Select(s => float.Parse(s, CultureInfo.InvariantCulture)).ToArray();
            return new Color(f[0], f[1], f[2], f[3]);
        }

        // Assets are saved by name only; nothing maps a name back to an asset, so the getters return the default.
        static void SetAsset(string key, UnityEngine.Object o) { PlayerPrefs.SetString(key, o == null ? "" : o.name); }
        public static void SetGameObject(string key, GameObject o) { SetAsset(key, o); }
        public static GameObject GetGameObject(string key, GameObject defaultVal) { return defaultVal; }
        public static void SetTexture2D(string key, Texture2D o) { SetAsset(key, o); }
        public static Texture2D GetTexture2D(string key, Texture2D defaultVal) { return defaultVal; }
        public static void SetMaterial(string key, Material o) { SetAsset(key, o); }
        public static Material GetMaterial(string key, Material defaultVal) { return defaultVal; }
        public static void SetAudioClip(string key, AudioClip o) { SetAsset(key, o); }
        public static AudioClip GetAudioClip(string key, AudioClip defaultVal) { return defaultVal; }

        // Records are the game's IGDEData classes, which live in the game assembly: reached by their public Key and LoadFromDict.
        internal static string KeyOf(object record) { return ((dynamic)record).Key; }

        public static void SetCustom<T>(string key, T value) where T : class
        {
            PlayerPrefs.SetString(key, value == null ? "" : KeyOf(value));
        }

        public static T GetCustom<T>(string key, T defaultVal) where T : class, new()
        {
            T result;
            return PlayerPrefs.HasKey(key) && DataDictionary.TryGetCustom(PlayerPrefs.GetString(key), out result) ? result : defaultVal;
        }

        public static void SetCustomList<T>(string key, List<T> value) where T : class
        {
            PlayerPrefs.SetString(key, JsonSerializer.Serialize(value.Select(KeyOf).ToList()));
        }

        public static List<T> GetCustomList<T>(string key, List<T> defaultVal) where T : class, new()
        {
            if (!PlayerPrefs.HasKey(key))
            {
                return defaultVal;
            }
            return JsonSerializer.Deserialize<List<string>>(PlayerPrefs.GetString(key)).Select(k =>
            {
                T item;
                DataDictionary.TryGetCustom(k, out item);
                return item;
            }).ToList();
        }
    }

    public static class GDEDictionaryExtensions
    {
        static bool TryGet<T>(Dictionary<string, object> dict, string key, out T value, Func<object, T> conv)
        {
            value = default(T);
            object o;
            if (dict == null || key == null || !dict.TryGetValue(key, out o) || o == null)
            {
                return false;
            }
            value = conv(o);
            return true;
        }

        public static bool TryGetInt(this Dictionary<string, object> dict, string key, out int value)
        {
            return TryGet(dict, key, out value, o => System.Convert.ToInt32(o, CultureInfo.InvariantCulture));
        }

        public static bool TryGetBool(this Dictionary<string, object> dict, string key, out bool value)
        {
            return TryGet(dict, key, out value, o => System.Convert.ToBoolean(o, CultureInfo.InvariantCulture));
        }

        public static bool TryGetFloat(this Dictionary<string, object> dict, string key, out float value)
        {
            return TryGet(dict, key, out value, o => System.Convert.ToSingle(o, CultureInfo.InvariantCulture));
        }

        public static bool TryGetString(this Dictionary<string, object> dict, string key, out string value)
        {
            return TryGet(dict, key, out value, o => System.Convert.ToString(o, CultureInfo.InvariantCulture));
        }

        // A color is written in the data file as {"r":..,"g":..,"b":..,"a":..}.
        public static bool TryGetColor(this Dictionary<string, object> dict, string key, out Color value)
        {
            return TryGet(dict, key, out value, o =>
            {
                Dictionary<string, object> c = (Dictionary<string, object>)o;
                float r, g, b, a;
                c.TryGetFloat("r", out r);
                c.TryGetFloat("g", out g);
                c.TryGetFloat("b", out b);
                if (!c.TryGetFloat("a", out a))
                {
                    a = 1f;
                }
                return new Color(r, g, b, a);
            });
        }

        // An asset is written in the data file as its Resources path.
        static bool TryGetAsset<T>(Dictionary<string, object> dict, string key, out T value) where T : UnityEngine.Object
        {
            return TryGet(dict, key, out value, o => Resources.Load((string)o) as T);
        }

        public static bool TryGetGameObject(this Dictionary<string, object> dict, string key, out GameObject value) { return TryGetAsset(dict, key, out value); }
        public static bool TryGetTexture2D(this Dictionary<string, object> dict, string key, out Texture2D value) { return TryGetAsset(dict, key, out value); }
        public static bool TryGetMaterial(this Dictionary<string, object> dict, string key, out Material value) { return TryGetAsset(dict, key, out value); }
        public static bool TryGetAudioClip(this Dictionary<string, object> dict, string key, out AudioClip value) { return TryGetAsset(dict, key, out value); }

        public static bool TryGetCustom<T>(this Dictionary<string, object> dict, string key, out T value) where T : class, new()
        {
            value = null;
            object o;
            Dictionary<string, object> entry;
            if (dict == null || key == null || !dict.TryGetValue(key, out o) || (entry = o as Dictionary<string, object>) == null)
            {
                return false;
            }
            value = new T();
            ((dynamic)value).LoadFromDict(key, entry);
            return true;
        }

        // A custom list is written in the data file as a list of entry keys.
        public static bool TryGetCustomList<T>(this Dictionary<string, object> dict, string key, out List<T> value) where T : class, new()
        {
            return TryGet(dict, key, out value, o => ((List<object>)o).Select(k =>
            {
                T item;
                GDEDataManager.DataDictionary.TryGetCustom((string)k, out item);
                return item;
            }).ToList());
        }
    }
}
