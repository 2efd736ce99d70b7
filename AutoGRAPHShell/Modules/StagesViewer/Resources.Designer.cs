// Strongly typed access to the stages viewer's resources (Resources.resx beside this file): strings are their own names.
namespace AutoGRAPHShell.UI.Modules.StagesViewer
{
    using System.Globalization;
    using System.Resources;

    internal static class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("AutoGRAPHShell.UI.Modules.StagesViewer.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static CultureInfo Culture { get; set; }

        internal static string Add3 => ResourceManager.GetString("Add3", Culture);

        internal static string AppIcon16 => ResourceManager.GetString("AppIcon16", Culture);

        internal static string AscendingSlope => ResourceManager.GetString("AscendingSlope", Culture);

        internal static string Center => ResourceManager.GetString("Center", Culture);

        internal static string EmpiricalFormula => ResourceManager.GetString("EmpiricalFormula", Culture);

        internal static string Left => ResourceManager.GetString("Left", Culture);

        internal static string Multiplication => ResourceManager.GetString("Multiplication", Culture);

        internal static string Right => ResourceManager.GetString("Right", Culture);

        internal static string _10_10 => ResourceManager.GetString("_10_10", Culture);

        internal static string _120_30 => ResourceManager.GetString("_120_30", Culture);
    }
}
