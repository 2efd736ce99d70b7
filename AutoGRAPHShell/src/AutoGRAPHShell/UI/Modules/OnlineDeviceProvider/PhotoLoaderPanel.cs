/*
 * A module panel with two tabs, one for server data and one for the device file list, each tied to
 * a PhotoLoaderUC field. The shell and server setters store their value and pass it on to
 * whichever of those controls exists. The settings handlers move a ModIndViewSettings object both
 * ways: loading picks the tab and caches the grouping and info flags, and saving writes the
 * current tab and the controls' state back. ClearRequests lets the device control finish its
 * pending requests.
 */
using System;
using System.Windows.Forms;

namespace AutoGRAPHShell.UI.Modules.OnlineDeviceProvider
{
    public partial class PhotoLoaderPanel : AGInterfaces.UI.ModuleControl
    {
        private AGInterfaces.UI.IAutoGRAPHShell _shell;
        internal AGInterfaces.UI.IAutoGRAPHShell AutoGraphShell
        {
            set
            {
                _shell = value;
                if (serverAGEUC != null) serverAGEUC.Shell = _shell;
                if (deviceAGEUC != null) deviceAGEUC.Shell = _shell;
            }
        }

        private AGInterfaces.UI.IServerInfo _server;
        internal AGInterfaces.UI.IServerInfo ServerInfo
        {
            set
            {
                _server = value;
                if (serverAGEUC != null) serverAGEUC.ServerInfo = _server;
                if (deviceAGEUC != null) deviceAGEUC.ServerInfo = _server;
            }
        }

        #region GroupSetByIndependent

        /// <summary>
        /// Filled from loaded settings in PhotoLoaderPanel_GetControlSettings.
        /// </summary>
        private bool fServerPanelIsGrouped;
        private bool fDevicePanelIsGrouped;

        private bool fIsInfoSelected;

        #endregion

        private PhotoLoaderUC serverAGEUC;
        private PhotoLoaderUC deviceAGEUC;

        public PhotoLoaderPanel()
        {
            InitializeComponent();
        }

        private void PhotoLoaderPanel_GetControlSettings(object sender, AGInterfaces.UI.ControlSettingsEventArgs e)
        {
            var settings = e.SettingsObject as AutoGRAPHShell.Modules.OnlineDeviceProvider.ModIndViewSettings;
            // Any other kind of settings object is ignored.
            if (settings == null) return;

            // When ServerPanelSelected is false, the device tab is shown.
            xtraTabControl1.SelectedTabPage = settings.ServerPanelSelected ? xtraTabPageServer : xtraTabPageDevice;

            fServerPanelIsGrouped = settings.ServerPanelIsGrouped;
            fDevicePanelIsGrouped = settings.DevicePanelIsGrouped;

            fIsInfoSelected = settings.IsInfoSelected;
        }

        private void PhotoLoaderPanel_SetControlSettings(object sender, AGInterfaces.UI.ControlSettingsEventArgs e)
        {
            var settings = e.SettingsObject as AutoGRAPHShell.Modules.OnlineDeviceProvider.ModIndViewSettings;
            if (settings == null) return;

            //Настройки для этой панели
            var setById = settings;
            setById.ServerPanelSelected = (xtraTabControl1.SelectedTabPage == xtraTabPageServer);

            // When a control is absent, the value already in settings stays as it was.
            if (serverAGEUC != null)
                settings.ServerPanelIsGrouped = serverAGEUC.isGrouped;
            if (deviceAGEUC != null)
                settings.DevicePanelIsGrouped = deviceAGEUC.isGrouped;

            if (deviceAGEUC != null)
                settings.IsInfoSelected = deviceAGEUC.IsInfoSelected;
        }

        private void PhotoLoaderPanel_Load(object sender, EventArgs e)
        {

        }

        public void ClearRequests()
        {
            // Only the device control is asked; nothing happens if it does not exist.
            if (deviceAGEUC != null)
                deviceAGEUC.FinishPendingRequests();
        }
    }
}
