// Small working replacement for the EncryptedPlayerPrefs utility: each value is stored raw under its own key in
// PlayerPrefs (the game reads some keys back with plain PlayerPrefs.GetInt), with a check value under a second key;
// a value whose check does not match (edited by hand) reads as the default.
using UnityEngine;

public static class EncryptedPlayerPrefs
{
    const string checkSuffix = "__check";
    const string secret = "rally";

    static string Check(string key, string type, string value)
    {
        unchecked
        {
            int h = 17;
            foreach (char c in key + "|" + type + "|" + value + "|" + secret) h = h * 31 + c;
            return h.ToString("x8");
        }
    }

    static bool Valid(string key, string type, string value)
    {
        return PlayerPrefs.HasKey(key) && PlayerPrefs.GetString(key + checkSuffix, null) == Check(key, type, value);
    }

    public static void SetInt(string key, int value)
    {
        PlayerPrefs.SetInt(key, value);
        PlayerPrefs.SetString(key + checkSuffix, Check(key, "int", value.ToString()));
    }

    public static void SetFloat(string key, float value)
    {
        PlayerPrefs.SetFloat(key, value);
        PlayerPrefs.SetString(key + checkSuffix, Check(key, "float", value.ToString("R")));
    }

    public static void SetString(string key, string value)
    {
        PlayerPrefs.SetString(key, value);
        PlayerPrefs.SetString(key + checkSuffix, Check(key, "string", value));
    }

    public static int GetInt(string key) { return GetInt(key, 0); }
    public static int GetInt(string key, int defaultValue)
    {
        int value = PlayerPrefs.GetInt(key, defaultValue);
        return Valid(key, "int", value.ToString()) ? value : defaultValue;
    }

    public static float GetFloat(string key) { return GetFloat(key, 0f); }
    public static float GetFloat(string key, float defaultValue)
    {
        float value = PlayerPrefs.GetFloat(key, defaultValue);
        return Valid(key, "float", value.ToString("R")) ? value : defaultValue;
    }

    public static string GetString(string key, string defaultValue)
    {
        string value = PlayerPrefs.GetString(key, defaultValue);
        return Valid(key, "string", value) ? value : defaultValue;
    }
}
