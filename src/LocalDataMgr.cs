/*
 * Local key-value store of the player's settings and account (volumes, quality level, saved
 * login, share time ...). Values are kept as text in LocalData.json under
 * Application.persistentDataPath; the file is read on first use and written on every Set.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;
using UnityEngine;

public static class LocalDataMgr
{
    private static Dictionary<string, string> _data;
    private static string _filePath;

    private static Dictionary<string, string> Data
    {
        get
        {
            // Loaded lazily on the first access; _filePath is set only here, and every Set passes
            // through Data first, so Save always has a path.
            if (_data == null)
            {
                _filePath = Path.Combine(Application.persistentDataPath, "LocalData.json");
                // A missing file starts an empty store; nothing is written until the first Set.
                _data = File.Exists(_filePath)
                    ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(_filePath))
                    : new Dictionary<string, string>();
            }

            return _data;
        }
    }

    public static bool HasKey(string key)
    {
        return Data.ContainsKey(key);
    }

    public static string GetStr(string key, string defaultValue = "")
    {
        return Data.TryGetValue(key, out string value) ? value : defaultValue;
    }

    public static int GetInt(string key, int defaultValue = 0)
    {
        // A missing key or text that does not parse as an integer, such as "abc" or "1.5", gives
        // defaultValue.
        return Data.TryGetValue(key, out string value) && int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out int num)
            ? num
            : defaultValue;
    }

    public static float GetFloat(string key, float defaultValue = 0f)
    {
        return Data.TryGetValue(key, out string value) && float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out float num)
            ? num
            : defaultValue;
    }

    public static void SetStr(string key, string value)
    {
        Data[key] = value;
        Save();
    }

    public static void SetInt(string key, int value)
    {
        // Numbers are written with the invariant culture, matching the parse in GetInt and
        // GetFloat, so 0.5 is stored as "0.5" on any device locale.
        SetStr(key, value.ToString(CultureInfo.InvariantCulture));
    }

    public static void SetFloat(string key, float value)
    {
        SetStr(key, value.ToString(CultureInfo.InvariantCulture));
    }

    private static void Save()
    {
        Directory.CreateDirectory(Path.GetDirectoryName(_filePath));
        // The whole store is rewritten on each Set, so a change is on disk before SetStr returns.
        File.WriteAllText(_filePath, JsonSerializer.Serialize(_data));
    }
}
