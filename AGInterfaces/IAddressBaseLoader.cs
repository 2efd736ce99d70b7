namespace AGInterfaces
{
    /// <summary>Loads the address databases the settings name (again when they changed).</summary>
    public interface IAddressBaseLoader
    {
        void Load(IAutoGRAPHShell shellProvider, PrevSettingsDelegates previousSettings);
    }
}
