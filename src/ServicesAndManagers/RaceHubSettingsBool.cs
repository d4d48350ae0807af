namespace ServicesAndManagers
{
    /// <summary>
    /// The general on/off settings; each name is its key in PlayerPrefs.
    /// </summary>
    public enum RaceHubSettingsBool
    {
        SOUNDEFFECTS,
        NOTIFICATIONS
    }
}
