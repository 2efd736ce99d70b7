// Strongly typed access to the shell window's local resources (LocalResources.resx beside this file): strings are their
// own names.
namespace AutoGRAPHShell.UI
{
    using System.Globalization;
    using System.Resources;

    internal static class LocalResources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("AutoGRAPHShell.UI.LocalResources", typeof(LocalResources).Assembly);
                return resourceMan;
            }
        }

        internal static CultureInfo Culture { get; set; }

        /// <summary>Format of a caption and its value in a window ({0}, {1}).</summary>
        internal static string WinFormColon => ResourceManager.GetString("WinFormColon", Culture);
    }
}
