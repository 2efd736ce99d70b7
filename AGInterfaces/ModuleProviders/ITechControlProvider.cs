namespace AGInterfaces.ModuleProviders
{
    /// <summary>
    /// Non-UI part of the technical control provider.
    /// </summary>
    public interface ITechControlProvider : IModuleProvider
    {
    }
}
