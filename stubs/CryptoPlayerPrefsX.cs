// Stand-in for CryptoPlayerPrefsX (encrypted bools and arrays on PlayerPrefs): a bool is kept as 0/1, a bool array as a string of 0s and 1s.
using UnityEngine;

public static class CryptoPlayerPrefsX
{
    public static bool GetBool(string key, bool defaultValue = false)
    {
        return PlayerPrefs.GetInt(key, defaultValue ? 1 : 0) == 1;
    }

    public static void SetBool(string key, bool value)
    {
        PlayerPrefs.SetInt(key, value ? 1 : 0);
    }

    // Entries past the stored ones (or all, when nothing is stored) take defaultValue.
    public static bool[] GetBoolArray(string key, bool defaultValue, int length)
    {
        string stored = PlayerPrefs.GetString(key, "");
        bool[] values = new bool[length];
        for (int i = 0; i < length; i++) values[i] = i < stored.Length ? stored[i] == '1' : defaultValue;
        return values;
    }

    public static void SetBoolArray(string key, bool[] values)
    {
        char[] digits = new char[values.Length];
        for (int i = 0; i < values.Length; i++) digits[i] = values[i] ? '1' : '0';
        PlayerPrefs.SetString(key, new string(digits));
    }
}
