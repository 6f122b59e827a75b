// Small working replacement for the PlayerPrefsX (ArrayPrefs2) utility: int, float and string arrays kept in
// PlayerPrefs as one string per key. A missing key reads as an empty array, or as `size` copies of the default.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class PlayerPrefsX
{
    const char separator = '\u001f';

    static bool Set<T>(string key, T[] array, Func<T, string> write)
    {
        // This stub keeps the array as readable text, a count and then the values joined by a
        // control character, and always returns true; ArrayPrefs2 stores a Base64 string of the
        // raw bytes and returns false when saving fails.
        PlayerPrefs.SetString(key, array.Length + ":" + string.Join(separator.ToString(), array.Select(write)));
        return true;
    }

    static T[] Get<T>(string key, T defaultValue, int defaultSize, Func<string, T> read)
    {
        if (!PlayerPrefs.HasKey(key)) return Enumerable.Repeat(defaultValue, Math.Max(defaultSize, 0)).ToArray();
        string stored = PlayerPrefs.GetString(key);
        int colon = stored.IndexOf(':');
        int count = int.Parse(stored.Substring(0, colon));
        if (count == 0) return new T[0];
        return stored.Substring(colon + 1).Split(separator).Select(read).ToArray();
    }

    public static bool SetIntArray(string key, int[] intArray) { return Set(key, intArray, v => v.ToString(CultureInfo.InvariantCulture)); }
    public static bool SetFloatArray(string key, float[] floatArray) { return Set(key, floatArray, v => v.ToString("R", CultureInfo.InvariantCulture)); }
    public static bool SetStringArray(string key, string[] stringArray) { return Set(key, stringArray, v => v); }

    public static int[] GetIntArray(string key) { return GetIntArray(key, 0, 0); }
    public static int[] GetIntArray(string key, int defaultValue, int defaultSize)
    {
        return Get(key, defaultValue, defaultSize, s => int.Parse(s, CultureInfo.InvariantCulture));
    }

    public static float[] GetFloatArray(string key) { return GetFloatArray(key, 0f, 0); }
    public static float[] GetFloatArray(string key, float defaultValue, int defaultSize)
    {
        return Get(key, defaultValue, defaultSize, s => float.Parse(s, CultureInfo.InvariantCulture));
    }

    public static string[] GetStringArray(string key) { return GetStringArray(key, "", 0); }
    public static string[] GetStringArray(string key, string defaultValue, int defaultSize)
    {
        return Get(key, defaultValue, defaultSize, s => s);
    }
}
