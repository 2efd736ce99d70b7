/*
 * Hosts two PhotoLoaderUC instances, one for the server and one for the device, each docked in its
 * own tab page. The loaders aren't created until the Load event, so Shell, ServerInfo and the
 * saved grouping and info flags are first kept in fields and then passed in through the
 * initializers. ApplySettings (wired to GetControlSettings) selects the tab at once, but its flags
 * only take effect if it runs before Load. StoreSettings (wired to SetControlSettings) reads the
 * current state back from the loaders.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AG.CommonGUI;
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.Modules.OnlineDeviceProvider;
using AutoGRAPHShell.UI.Modules.DeviceDataHandler;
using DevExpress.XtraTab;

namespace AutoGRAPHShell.UI.Modules.OnlineDeviceProvider
{
    public class PhotoLoaderPanel : ModuleControl
    {
        private IAutoGRAPHShell shell;
        private IServerInfo serverInfo;
        private bool serverPanelIsGrouped;
        private bool devicePanelIsGrouped;
        private bool isInfoSelected;
        private PhotoLoaderUC serverLoader;
        private PhotoLoaderUC deviceLoader;

        private IContainer components;
        private XtraTabControl tabControl;
        private XtraTabPage tabServer;
        private XtraTabPage tabDevice;

        public PhotoLoaderPanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Before Load this only stores the value; after Load it also pushes it to both loaders.
        /// </summary>
        internal IAutoGRAPHShell Shell
        {
            set
            {
                shell = value;
                if (serverLoader != null)
                    serverLoader.AutoGraphShell = shell;
                if (deviceLoader != null)
                    deviceLoader.AutoGraphShell = shell;
            }
        }

        internal IServerInfo ServerInfo
        {
            set
            {
                serverInfo = value;
                if (serverLoader != null)
                    serverLoader.ServerInfo = serverInfo;
                if (deviceLoader != null)
                    deviceLoader.ServerInfo = serverInfo;
            }
        }

        /// <summary>
        /// shell must already be set here, because TranslateForm is called on it for each new
        /// loader.
        /// </summary>
        private void PhotoLoaderPanel_Load(object sender, EventArgs e)
        {
            serverLoader = new PhotoLoaderUC(PhotoLoaderKind.Server)
            {
                AutoGraphShell = shell,
                ServerInfo = serverInfo,
                isGrouped = serverPanelIsGrouped
            };
            serverLoader.Dock = DockStyle.Fill;
            shell.TranslateForm(serverLoader);
            tabServer.Controls.Add(serverLoader);

            deviceLoader = new PhotoLoaderUC(PhotoLoaderKind.Device)
            {
                AutoGraphShell = shell,
                ServerInfo = serverInfo,
                isGrouped = devicePanelIsGrouped,
                IsInfoSelected = isInfoSelected
            };
            deviceLoader.Dock = DockStyle.Fill;
            shell.TranslateForm(deviceLoader);
            tabDevice.Controls.Add(deviceLoader);
        }

        private void ApplySettings(object sender, ControlSettingsEventArgs e)
        {
            ModIndViewSettings settings = e.SettingsObject as ModIndViewSettings;
            if (settings == null)
                return;

            // The tab choice applies at once, while the three flags are only stored for use when
            // the loaders are created.
            tabControl.SelectedTabPage = settings.ServerPanelSelected ? tabServer : tabDevice;
            serverPanelIsGrouped = settings.ServerPanelIsGrouped;
            devicePanelIsGrouped = settings.DevicePanelIsGrouped;
            isInfoSelected = settings.IsInfoSelected;
        }

        /// <summary>
        /// Keys for loaders that don't exist yet are left unchanged in the settings object, so
        /// values read earlier are written back unchanged.
        /// </summary>
        private void StoreSettings(object sender, ControlSettingsEventArgs e)
        {
            ModIndViewSettings settings = e.SettingsObject as ModIndViewSettings;
            if (settings == null)
                return;

            settings.ServerPanelSelected = tabControl.SelectedTabPage == tabServer;
            if (serverLoader != null)
                settings.ServerPanelIsGrouped = serverLoader.isGrouped;
            if (deviceLoader != null)
                settings.DevicePanelIsGrouped = deviceLoader.isGrouped;
            if (deviceLoader != null)
                settings.IsInfoSelected = deviceLoader.IsInfoSelected;
        }

        /// <summary>
        /// Only the device loader holds photo requests; before Load this does nothing.
        /// </summary>
        public void ClearRequests()
        {
            if (deviceLoader != null)
                deviceLoader.ReleasePhotoRequests();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Besides layout, this wires the settings events and Load, which is what makes
        /// ApplySettings, StoreSettings and loader creation run at all.
        /// </summary>
        private void InitializeComponent()
        {
            tabControl = new XtraTabControl();
            tabServer = new XtraTabPage();
            tabDevice = new XtraTabPage();
            ((ISupportInitialize)this).BeginInit();
            ((ISupportInitialize)tabControl).BeginInit();
            tabControl.SuspendLayout();
            SuspendLayout();
            // 
            // tabControl
            // 
            tabControl.Dock = DockStyle.Fill;
            tabControl.Location = new Point(0, 0);
            tabControl.Name = StringResolver.Decode("", 59377);
            tabControl.SelectedTabPage = tabServer;
            tabControl.Size = new Size(446, 352);
            tabControl.TabIndex = 0;
            tabControl.TabPages.AddRange(new XtraTabPage[] { tabServer, tabDevice });
            // 
            // tabServer
            // 
            tabServer.Name = StringResolver.Decode("", 61100);
            tabServer.Size = new Size(440, 324);
            tabServer.Text = StringResolver.Decode("", 62108);
            // 
            // tabDevice
            // 
            tabDevice.Name = StringResolver.Decode("", 61666);
            tabDevice.Size = new Size(440, 324);
            tabDevice.Text = StringResolver.Decode("", 57828);
            // 
            // PhotoLoaderPanel
            // 
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tabControl);
            DefaultVisible = false;
            Name = StringResolver.Decode("", 58654);
            Size = new Size(446, 352);
            Text = StringResolver.Decode("", 59262);
            SetControlSettings += new ControlSettingsEventHandler(StoreSettings);
            GetControlSettings += new ControlSettingsEventHandler(ApplySettings);
            Load += new EventHandler(PhotoLoaderPanel_Load);
            ((ISupportInitialize)this).EndInit();
            ((ISupportInitialize)tabControl).EndInit();
            tabControl.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
