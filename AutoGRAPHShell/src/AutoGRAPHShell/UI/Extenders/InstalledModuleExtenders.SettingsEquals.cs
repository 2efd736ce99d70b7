using AutoGRAPHShell.Extenders;

namespace AutoGRAPHShell.UI.Extenders
{
    public static partial class InstalledModuleExtenders
    {
        /// <summary>Whether two settings (arrays of settings objects or single ones) hold the same values.</summary>
        public static bool settingsEquals(object settings, object other)
        {
            return SettingsEqualsExtenders.settingsEquals(settings, other);
        }
    }
}
