using System;
using System.Linq;
using AGInterfaces;
using DryIoc;

namespace AutoGRAPHShell.UI.Classes
{
    /// <summary>
    /// Members of the shell's settings that the main window calls and the class doesn't hold.
    /// </summary>
    public partial class GlobalSettings
    {
        /// <summary>The name of the server role that may administer (the administrative form's own role name).</summary>
        public const string ROLE_ADMIN = "admin";

        /// <summary>
        /// The shell's default font as the language files write it (the current language's default font, or the
        /// system's when the language sets none).
        /// </summary>
        public string default_font_str
        {
            get
            {
                System.Drawing.Font font = (Container.Resolve<ILocale>().LocalizationStorage as LocalizationStorage)?.DefaultFont ?? System.Windows.Forms.Control.DefaultFont;
                return new System.Drawing.FontConverter().ConvertToInvariantString(font);
            }
        }

        /// <summary>Whether the current scheme is in the scheme storage (a scheme never saved is not).</summary>
        internal bool IsCurrentSchemeStored()
        {
            return CurrentScheme != null && AppState.SchemeStorage.Exists(CurrentScheme.GUID);
        }

        /// <summary>The element the geofences window opens at: the group or geofence selected in the scheme's geofence selector.</summary>
        internal Guid GetSelectedGeoFenceOrGroup()
        {
            var selector = GetModulesIncludesAutoAdded().FirstOrDefault(e => e.Module is AGInterfaces.IGeoFenceSelector);
            return selector == null ? Guid.Empty : ((AGInterfaces.UI.IGeoFenceSelector)selector.Module).GetCurrentGroupOrGeoFence((AGInterfaces.UI.IAutoGRAPHShell)selector.ShellProvider);
        }
    }
}
