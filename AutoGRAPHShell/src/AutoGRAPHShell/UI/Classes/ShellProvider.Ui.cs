namespace AutoGRAPHShell.UI.Classes
{
    // The UI shell provider belongs to a module of the windowed shell.
    public sealed partial class ShellProvider
    {
        private new InstalledModule iModule => (InstalledModule)base.iModule;
    }
}
