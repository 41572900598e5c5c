/*
 * Wraps Unity's PlayerPrefs so the game's saved values share one set of key names and one encoding
 * per type. Bools are stored as the ints 1 and 0, so any other stored int reads back as false.
 * Doubles are stored as round-trip, invariant-culture strings, so a saved value reads back the
 * same on any device locale.
 */
using UnityEngine;

/// <summary>
/// 本地存档的键与读写
/// </summary>
public class PlayerPrefsTool
{
    public const string Option_Sound = "Option_Sound";      //音效开关
    public const string Option_Music = "Option_Music";      //音乐开关
    /// <summary>
    /// Prefix: each guide step is kept under this plus its id.
    /// </summary>
    public const string UserGuide = "UserGuide_";
    private const string Key_SceneID = "SceneID";

    /// <summary>
    /// The scene the player is in; 1 when none was saved.
    /// </summary>
    public static int SceneID
    {
        get { return PlayerPrefs.GetInt(Key_SceneID, 1); }
        set { PlayerPrefs.SetInt(Key_SceneID, value); }
    }

    public static bool GetDataForBool(string key, bool defaultValue)
    {
        // A missing key falls back to defaultValue encoded as 1 or 0; a stored 2 reads as false.
        return PlayerPrefs.GetInt(key, defaultValue ? 1 : 0) == 1;
    }

    public static int GetDataForInt(string key, int defaultValue)
    {
        return PlayerPrefs.GetInt(key, defaultValue);
    }

    public static double GetDataForDouble(string key, double defaultValue)
    {
        double value;
        // A missing key, or text that is not a number, gives defaultValue.
        return double.TryParse(PlayerPrefs.GetString(key, string.Empty), System.Globalization.NumberStyles.Float,
            System.Globalization.CultureInfo.InvariantCulture, out value) ? value : defaultValue;
    }

    public static void SaveData(string key, bool value)
    {
        PlayerPrefs.SetInt(key, value ? 1 : 0);
    }

    public static void SaveData(string key, int value)
    {
        PlayerPrefs.SetInt(key, value);
    }

    public static void SaveData(string key, double value)
    {
        // "R" keeps every digit so GetDataForDouble parses back the same double, and the invariant
        // culture keeps the decimal separator a dot on every device.
        PlayerPrefs.SetString(key, value.ToString("R", System.Globalization.CultureInfo.InvariantCulture));
    }

    public static void ClearAllData()
    {
        // Removes every PlayerPrefs key, including the quest progress and shop purchase counts
        // other classes save.
        PlayerPrefs.DeleteAll();
    }
}
