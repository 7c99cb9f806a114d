using UnityEngine;

/// <summary>
/// PlayerPrefs for the types it lacks; a bool is kept as 1 or 0.
/// </summary>
public static class CPlayerPrefs
{
    public static bool GetBool(string key, bool defaultValue)
    {
        return PlayerPrefs.GetInt(key, defaultValue ? 1 : 0) != 0;
    }
}
