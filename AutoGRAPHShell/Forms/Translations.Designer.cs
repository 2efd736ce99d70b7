// Strongly typed access to the translated strings of the shell's forms (Translations.resx beside this file): strings are
// their own names.
namespace AutoGRAPHShell_x86.Forms
{
    using System.Globalization;
    using System.Resources;

    internal static class Translations
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("AutoGRAPHShell_x86.Forms.Translations", typeof(Translations).Assembly);
                return resourceMan;
            }
        }

        internal static CultureInfo Culture { get; set; }

        internal static string DataViewerModComAx => ResourceManager.GetString("DataViewerModComAx", Culture);

        internal static string DataViewerModComBackground => ResourceManager.GetString("DataViewerModComBackground", Culture);

        internal static string DataViewerModComColorAdvisory => ResourceManager.GetString("DataViewerModComColorAdvisory", Culture);

        internal static string DataViewerModComColorOk => ResourceManager.GetString("DataViewerModComColorOk", Culture);

        internal static string DataViewerModComColorRegular => ResourceManager.GetString("DataViewerModComColorRegular", Culture);

        internal static string DataViewerModComFg => ResourceManager.GetString("DataViewerModComFg", Culture);

        internal static string DataViewerModComPattern => ResourceManager.GetString("DataViewerModComPattern", Culture);
    }
}
