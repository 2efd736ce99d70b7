namespace AGInterfaces
{
    /// <summary>
    /// Result of IAutoGRAPHModule.SettingsObjectValidate: whether the calculations must be
    /// redone, and the settings object to keep (the one checked, or its replacement).
    /// </summary>
    public class SettingsValidateResult
    {
        public readonly bool needRecompile;
        public readonly object settingsArray;

        public SettingsValidateResult(bool needRecompile, object settingsArray)
        {
            this.needRecompile = needRecompile;
            this.settingsArray = settingsArray;
        }
    }
}
