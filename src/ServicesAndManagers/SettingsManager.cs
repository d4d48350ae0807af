using System;
using UnityEngine;

namespace ServicesAndManagers
{
    /// <summary>
    /// Reads and stores the general settings in PlayerPrefs and tells listeners when one changes.
    /// </summary>
    public static class SettingsManager
    {
        public static event EventHandler RaceHubSettingChangedEvent;

        /// <summary>
        /// Off when the setting was never stored.
        /// </summary>
        public static bool GetBoolSetting(RaceHubSettingsBool setting)
        {
            return PlayerPrefs.GetInt(setting.ToString()) == 1;
        }

        public static void SetBoolSetting(RaceHubSettingsBool setting, bool value)
        {
            PlayerPrefs.SetInt(setting.ToString(), value ? 1 : 0);
            RaceHubSettingChangedEvent?.Invoke(null, EventArgs.Empty);
        }
    }
}
