// Strongly typed access to the resources of AutoGRAPHShell.Properties (the .resx beside this file): strings are their own
// names, pictures are blank placeholders.
namespace AutoGRAPHShell.Properties
{
    using System;
    using System.Drawing;
    using System.IO;
    using System.Resources;
    using System.Globalization;

    internal static class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("AutoGRAPHShell.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static CultureInfo Culture { get; set; }

        internal static string AutoUpdaterChangeSetLoadingError_Message => ResourceManager.GetString("AutoUpdaterChangeSetLoadingError_Message", Culture);

        internal static string AutoUpdate_UpdatePackageNotFoundError_Message => ResourceManager.GetString("AutoUpdate_UpdatePackageNotFoundError_Message", Culture);

        internal static Bitmap Add_ListUp_16x16 => (Bitmap)ResourceManager.GetObject("Add_ListUp_16x16", Culture);

        internal static string CommonDataFolders_SchemeBinaryDescriptions_Folder => ResourceManager.GetString("CommonDataFolders_SchemeBinaryDescriptions_Folder", Culture);

        internal static string FullSchemeFileName => ResourceManager.GetString("FullSchemeFileName", Culture);

        internal static string MainForm_OnInstalledModuleDisplayNameChanged_ => ResourceManager.GetString("MainForm_OnInstalledModuleDisplayNameChanged_", Culture);

        internal static Bitmap MoveDown_ListUp_16x16 => (Bitmap)ResourceManager.GetObject("MoveDown_ListUp_16x16", Culture);

        internal static Bitmap MoveUp_ListUp_16x16 => (Bitmap)ResourceManager.GetObject("MoveUp_ListUp_16x16", Culture);

        internal static Bitmap RemoveListElement_16x16 => (Bitmap)ResourceManager.GetObject("RemoveListElement_16x16", Culture);

        internal static string schemeabort => ResourceManager.GetString("schemeabort", Culture);

        internal static string SchemeIsPreparing => ResourceManager.GetString("SchemeIsPreparing", Culture);

        internal static string SchemeIsEmpty => ResourceManager.GetString("SchemeIsEmpty", Culture);

        internal static string SchemeUploadError => ResourceManager.GetString("SchemeUploadError", Culture);

        internal static string SchemeSavingResponseCode => ResourceManager.GetString("SchemeSavingResponseCode", Culture);

        internal static string SchemeSendingError => ResourceManager.GetString("SchemeSendingError", Culture);

        internal static string AbstractSchemaPrimitive => ResourceManager.GetString("AbstractSchemaPrimitive", Culture);

        internal static string dopI0 => ResourceManager.GetString("dopI0", Culture);

        internal static string Group => ResourceManager.GetString("Group", Culture);
    }
}
