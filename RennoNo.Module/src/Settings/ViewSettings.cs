/*
 * Groups the loader's view state: the layouts of the explorer, the setup windows, the download
 * settings dialog, the server form and the photo form, plus the last tacho loading time. Each
 * nested settings object is created when the object is built, so these properties read non-null
 * until a caller assigns null. Descriptions and Image return null rather than empty values, so
 * code that reads them must allow for that.
 */
using System.Drawing;
using System.Reflection;
using AGInterfaces;

namespace RennoNo.Module.Settings
{
    /// <summary>
    /// Loader's view settings
    /// </summary>
    public class ViewSettings : IAutoGRAPHSettings
    {
        /// <summary>
        /// Empty
        /// </summary>
        public string[] Descriptions => null;

        /// <summary>
        /// Empty
        /// </summary>
        public Image Image => null;

        private ExplorerViewSettings explorerViewSettings = new ExplorerViewSettings();
        /// <summary>
        /// Loader's explorer view settings
        /// </summary>
        public ExplorerViewSettings ExplorerViewSettings { get => explorerViewSettings;
            set => explorerViewSettings = value; }

        private SetupWindowsSettings setupWindowsSettings = new SetupWindowsSettings();
        /// <summary>
        /// Window settings
        /// </summary>
        public SetupWindowsSettings SetupWindowsSettings { get => setupWindowsSettings;
            set => setupWindowsSettings = value; }

        private DownloadSettingsFormSettings downloadSettingsFormSettings = new DownloadSettingsFormSettings();
        /// <summary>
        /// Download settings (dialog window) display settings
        /// </summary>
        public DownloadSettingsFormSettings DownloadSettingsFormSettings { get => downloadSettingsFormSettings;
            set => downloadSettingsFormSettings = value; }

        private ServerFormSettings serverFormSettings = new ServerFormSettings();
        /// <summary>
        /// Loaded (by fact) server settings
        /// </summary>
        public ServerFormSettings ServerFormSettings { get => serverFormSettings;
            set => serverFormSettings = value; }

        /// <summary>
        /// This is a separate ServerFormSettings instance from serverFormSettings, so the photo
        /// form's state is stored apart from the server form's.
        /// </summary>
        private ServerFormSettings photoFormSettings = new ServerFormSettings();
        public ServerFormSettings PhotoFormSettings {
            get => photoFormSettings;
            set => photoFormSettings = value;
        }

        /// <summary>
        /// Reads back as DateTime.MinValue until a caller stores a loading time here.
        /// </summary>
        private System.DateTime lastTachoLoadingDateTime = System.DateTime.MinValue;
        public System.DateTime LastTachoLoadingDateTime {
            get => lastTachoLoadingDateTime;
            set => lastTachoLoadingDateTime = value;
        }
    }
}
