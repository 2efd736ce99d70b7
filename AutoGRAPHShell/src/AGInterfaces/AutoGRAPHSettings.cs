namespace AGInterfaces
{
    /// <summary>
    /// A module's settings object as the scheme stores it: the stores keep arrays of these, and loading a
    /// scheme hands each module the Settings inside.
    /// </summary>
    public class AutoGRAPHSettings
    {
        public AutoGRAPHSettings()
        {
        }

        public AutoGRAPHSettings(IAutoGRAPHSettings settings)
        {
            Settings = settings;
        }

        public IAutoGRAPHSettings Settings { get; set; }
    }
}
