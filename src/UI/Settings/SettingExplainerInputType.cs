namespace UI.Settings
{
    /// <summary>
    /// The input a settings row shows.
    /// </summary>
    public enum SettingExplainerInputType
    {
        TOGGLEBUTTON
    }
}
