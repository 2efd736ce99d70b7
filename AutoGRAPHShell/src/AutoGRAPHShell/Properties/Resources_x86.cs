// The shell's resource strings under the name the stages control reads them by (AutoGRAPHShell_x86.Properties): they are
// AutoGRAPHShell.Properties.Resources' (Resources.resx beside this file), strings as their own names.
namespace AutoGRAPHShell_x86.Properties
{
    using System.Globalization;
    using System.Resources;

    internal static class Resources
    {
        internal static ResourceManager ResourceManager => AutoGRAPHShell.Properties.Resources.ResourceManager;

        internal static CultureInfo Culture { get; set; }

        internal static string SelectExAllSortInterval => ResourceManager.GetString("SelectExAllSortInterval", Culture);
    }
}
