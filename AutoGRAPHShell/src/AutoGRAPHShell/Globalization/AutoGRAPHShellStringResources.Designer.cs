// Strongly typed access to the resources of AutoGRAPHShell.Globalization.AutoGRAPHShellStringResources (the .resx beside
// this file): strings are their own names.
namespace AutoGRAPHShell.Globalization
{
    using System.Globalization;
    using System.Resources;

    internal static class AutoGRAPHShellStringResources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("AutoGRAPHShell.Globalization.AutoGRAPHShellStringResources", typeof(AutoGRAPHShellStringResources).Assembly);
                return resourceMan;
            }
        }

        internal static CultureInfo Culture { get; set; }

        internal static string Autograph => ResourceManager.GetString("Autograph", Culture);

        internal static string DefaultWorkStation => ResourceManager.GetString("DefaultWorkStation", Culture);
    }
}
