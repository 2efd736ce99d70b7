namespace AGInterfaces
{
    /// <summary>
    /// Marks a settings object a module keeps only to read old schemes: the settings windows don't offer it.
    /// </summary>
    public interface IAutoGRAPHSettingsObsolete : IAutoGRAPHSettings
    {
    }
}
