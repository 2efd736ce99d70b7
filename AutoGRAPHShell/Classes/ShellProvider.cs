using AGInterfaces;

namespace AutoGRAPHShell
{
    /// <summary>
    /// The shell as one module sees it: tied to that module, to the element type being set up
    /// (when the module's settings are edited for one element type) and to the provider of the
    /// module that created this one. AutoGRAPHShell.UI.Classes.ShellProvider adds the interface
    /// the modules call (AGInterfaces(.UI).IAutoGRAPHShell).
    /// </summary>
    public partial class ShellProvider
    {
        public ShellProvider()
        {
        }

        public ShellProvider(InstalledModule iModule)
        {
            this.iModule = iModule;
            InitializeModuleProviders();
        }

        public ShellProvider(InstalledModule iModule, ElementType setupMode)
            : this(iModule)
        {
            this.setupMode = setupMode;
        }

        public ShellProvider(InstalledModule iModule, ShellProvider parent)
            : this(iModule)
        {
            this.parent = parent;
            setupMode = parent == null ? default(ElementType) : parent.setupMode;
        }

        /// <summary>The module this provider belongs to.</summary>
        public InstalledModule iModule;

        /// <summary>Element type whose settings are being set up, or the default outside the setup.</summary>
        public ElementType setupMode;

        /// <summary>Provider this one was made from, or null.</summary>
        public ShellProvider parent;
    }
}
