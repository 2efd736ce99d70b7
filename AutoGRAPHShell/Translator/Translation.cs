// Strongly typed access to the texts of scheme import and export (Translation.resx beside this file): strings are
// their own names, except the file filter, which is the other copy's (030 MainForm.FullScreenAndExport) literal filter.
namespace AutoGRAPHShell.Translator
{
    using System.Globalization;
    using System.Resources;

    internal static class Translation
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("AutoGRAPHShell.Translator.Translation", typeof(Translation).Assembly);
                return resourceMan;
            }
        }

        internal static CultureInfo Culture { get; set; }

        /// <summary>File filter of the scheme export and import dialogs.</summary>
        internal static string Export => ResourceManager.GetString("Export", Culture);

        internal static string ImportError_SchemeFileIsNotCorrect => ResourceManager.GetString("ImportError_SchemeFileIsNotCorrect", Culture);

        internal static string ImportError_PossibleReason => ResourceManager.GetString("ImportError_PossibleReason", Culture);

        internal static string ExportError_NoErrorDescription => ResourceManager.GetString("ExportError_NoErrorDescription", Culture);
    }
}
