// Stand-in for the Unity engine: PlayerPrefs, kept in memory.
using System.Collections.Generic;

namespace UnityEngine;

public static class PlayerPrefs
{
    internal static Dictionary<string, string> saved = new Dictionary<string, string>();

    /// <summary>
    /// Unlike Unity, this reads strings saved by SetString; Unity returns the default for them.
    /// </summary>
    public static int GetInt(string key, int defaultValue) => saved.TryGetValue(key, out string value) ? int.Parse(value) : defaultValue;

    public static void SetInt(string key, int value) => saved[key] = value.ToString();

    public static string GetString(string key, string defaultValue) => saved.GetValueOrDefault(key, defaultValue);

    public static void SetString(string key, string value) => saved[key] = value;
}
