using AGInterfaces;

namespace LorneDor.UI
{
    /// <summary>Where the module's own settings (ModComSettings) are kept: the communal settings of the system element.</summary>
    internal static class Module
    {
        public static SettingsType SettingsType => SettingsType.Communal;

        public static ElementType ElementType => ElementType.System;
    }
}
