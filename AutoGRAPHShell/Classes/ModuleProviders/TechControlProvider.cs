using AGInterfaces.ModuleProviders;

namespace AutoGRAPHShell.Classes.ModuleProviders
{
    /// <summary>Provider of a technical control module; the UI provider adds its calls.</summary>
    public class TechControlProvider : ModuleProvider, ITechControlProvider
    {
        public TechControlProvider(ShellProvider shell, InstalledModule installedModule) : base(shell, installedModule)
        {
        }
    }
}
