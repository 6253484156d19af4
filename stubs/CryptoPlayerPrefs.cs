// Stand-in for CryptoPlayerPrefs (encrypted PlayerPrefs): the values are kept plainly in PlayerPrefs, no encryption.
using UnityEngine;

public static class CryptoPlayerPrefs
{
    public static bool HasKey(string key)
    {
        return PlayerPrefs.HasKey(key);
    }

    public static int GetInt(string key, int defaultValue = 0)
    {
        return PlayerPrefs.GetInt(key, defaultValue);
    }

    public static void SetInt(string key, int value)
    {
        PlayerPrefs.SetInt(key, value);
    }

    public static void Save()
    {
        PlayerPrefs.Save();
    }
}
