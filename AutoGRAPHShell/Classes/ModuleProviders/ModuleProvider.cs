using AGInterfaces.ModuleProviders;

namespace AutoGRAPHShell.Classes.ModuleProviders
{
    /// <summary>
    /// Base of the shell's module providers: what a module of one kind offers to the other modules,
    /// answered through the module's installed instance (InstalledModule) and the shell provider of
    /// the module that asks (Shell).
    /// </summary>
    public class ModuleProvider : IModuleProvider
    {
        public ModuleProvider(ShellProvider shell, InstalledModule installedModule)
        {
            Shell = shell;
            InstalledModule = installedModule;
        }

        /// <summary>The shell provider of the module that uses this provider.</summary>
        public ShellProvider Shell { get; }

        /// <summary>The installed module whose services this provider offers.</summary>
        public InstalledModule InstalledModule { get; }
    }
}
