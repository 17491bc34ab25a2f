// Stands in for PlayerPrefsX, an outside helper that keeps arrays in PlayerPrefs. Each array is
// saved as one string of its values joined by ';' and read back as it was set.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class PlayerPrefsX
{
    public static float[] GetFloatArray(string key) => Read(key, s => float.Parse(s, CultureInfo.InvariantCulture));

    /// <summary>A missing key reads the given size filled with the default value.</summary>
    public static float[] GetFloatArray(string key, float defaultValue, int defaultSize) =>
        PlayerPrefs.HasKey(key) ? GetFloatArray(key) : Enumerable.Repeat(defaultValue, defaultSize).ToArray();

    public static void SetFloatArray(string key, float[] floatArray) =>
        PlayerPrefs.SetString(key, string.Join(";", floatArray.Select(f => f.ToString(CultureInfo.InvariantCulture))));

    public static int[] GetIntArray(string key) => Read(key, s => int.Parse(s, CultureInfo.InvariantCulture));

    public static void SetIntArray(string key, int[] intArray) => PlayerPrefs.SetString(key, string.Join(";", intArray));

    static T[] Read<T>(string key, Func<string, T> parse) =>
        PlayerPrefs.GetString(key).Split(';', StringSplitOptions.RemoveEmptyEntries).Select(parse).ToArray();
}
