using AGInterfaces;

namespace AutoGRAPHShell
{
    /// <summary>The shell provider the element settings window hands the module's settings pages.</summary>
    public partial class InstalledModule
    {
        /// <summary>The module's setup-time shell provider for the element type (made once per element type).</summary>
        public AGInterfaces.UI.IAutoGRAPHShell GetShellProvider(ElementType elementType)
        {
            if (!setupTimeProviders.TryGetValue(elementType, out var provider))
            {
                provider = CreateShellProvider(elementType);
                setupTimeProviders.Add(elementType, provider);
            }
            return provider as AGInterfaces.UI.IAutoGRAPHShell;
        }
    }
}
