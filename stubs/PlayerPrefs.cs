// Stand-in for Unity's UnityEngine.PlayerPrefs, outside Unity: kept in memory for the run.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Player preferences by key.
    /// </summary>
    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, int> Ints = new();

        public static int GetInt(string key) => Ints.GetValueOrDefault(key);

        public static void SetInt(string key, int value) => Ints[key] = value;
    }
}
