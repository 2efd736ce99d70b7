namespace AutoGRAPHShell.Classes.ModuleProviders
{
    /// <summary>Provider of a trips selector module; the UI provider adds its calls.</summary>
    public class TripsSelectorProvider : ModuleProvider
    {
        public TripsSelectorProvider(ShellProvider shell, InstalledModule installedModule) : base(shell, installedModule)
        {
        }
    }
}
