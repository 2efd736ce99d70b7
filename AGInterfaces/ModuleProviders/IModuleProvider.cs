namespace AGInterfaces.ModuleProviders
{
    /// <summary>
    /// A module reached through the shell rather than by reference; callers cast it to the
    /// provider interface they need.
    /// </summary>
    public interface IModuleProvider
    {
    }
}
