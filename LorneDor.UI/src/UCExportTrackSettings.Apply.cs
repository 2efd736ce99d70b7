using System.Linq;
using AGInterfaces.Classes;
using AGInterfaces.UI;

namespace LorneDor.UI
{
    public partial class UCExportTrackSettings
    {
        /// <summary>
        /// Shows the settings: the maps the shell offers, the status levels, then the module's export settings.
        /// </summary>
        private void ApplySettings(object sender, ControlSettingsEventArgs e)
        {
            mapOptions = autoGraphShell?.GetArrayExternalMapOptions();
            mapFileName.Properties.DataSource = mapOptions;
            levelBox.Properties.Items.Clear();
            for (int i = 0; i < ExportTrackSettings.levels.Length; i++)
                levelBox.Properties.Items.Add(str_Level + " " + (i + 1));
            TrackSettings = (e.SettingsObject as ModComSettings).ExportTrackSettings;
        }
    }
}
