namespace AutoGRAPHShell.UI.Classes.ModuleProviders
{
    // The UI shell provider makes this provider for its UI module: here both are the UI classes.
    public partial class TripsSelectorProvider
    {
        private new InstalledModule InstalledModule => (InstalledModule)base.InstalledModule;

        private new ShellProvider Shell => (ShellProvider)base.Shell;
    }
}
