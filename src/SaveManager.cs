/*
 * Keeps the current level and one unlock flag per level in static fields, and moves them to and
 * from PlayerPrefs. The flags are stored as one comma-joined string.
 */
using System.Collections.Generic;
using UnityEngine;

public static class SaveManager
{
    /// <summary>
    /// -1 when nothing is saved.
    /// </summary>
    public static int currentLevel = -1;
    /// <summary>
    /// One entry a level, 1 for unlocked.
    /// </summary>
    public static List<int> levelUnlockStatus = new List<int>();

    public static void LoadAllData()
    {
        currentLevel = PlayerPrefs.GetInt("currentLevel", -1);
        levelUnlockStatus = new List<int>();
        // Empty pieces are dropped, so "1,,0" loads as [1, 0] and a key that was never saved loads
        // as an empty list.
        foreach (string status in PlayerPrefs.GetString("levelUnlockStatus", "").Split(',', System.StringSplitOptions.RemoveEmptyEntries))
        {
            levelUnlockStatus.Add(int.Parse(status));
        }
    }

    public static void SaveLevelData()
    {
        PlayerPrefs.SetInt("currentLevel", currentLevel);
        // Join writes [1, 1, 0] as "1,1,0", the form LoadAllData splits.
        PlayerPrefs.SetString("levelUnlockStatus", string.Join(",", levelUnlockStatus));
    }
}
