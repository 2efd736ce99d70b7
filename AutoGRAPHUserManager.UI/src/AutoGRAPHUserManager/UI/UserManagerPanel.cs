/*
 * Shows one tab per server setting, each holding a UserManagerServer viewer that fills the tab.
 * Settings queued in HostSettings before the control loads become tabs on the first Load event,
 * and later calls go straight to AddHostTab. Tabs are matched by their Tag, which holds
 * setting.ToString() and is compared without regard to case in the current culture, so adding a
 * setting with a matching key replaces its tab instead of adding a second one.
 */
namespace AutoGRAPHUserManager.UI
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Globalization;
    using System.Linq;
    using AGInterfaces;
    using AGInterfaces.UI;
    using DataLoader;
    using DevExpress.XtraEditors;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraTab;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraTreeList;
    using DevExpress.XtraTreeList.Nodes;

    /// <summary>
    /// Main module control for the User Manager
    /// </summary>
    public class UserManagerPanel : ModuleControl
    {
        /// <summary>
        /// Handed to every viewer made in AddHostTab and used there to translate it, so it must be
        /// set before any tab is added.
        /// </summary>
        internal AGInterfaces.UI.IAutoGRAPHShell ShellHost;
        private IContainer components;
        private XtraTabControl backgroundColorScheme;
        /// <summary>
        /// Settings queued before Load; OnLoad turns each into a tab and then empties the list.
        /// </summary>
        internal readonly List<HostSetting> HostSettings = new List<HostSetting>();

        public UserManagerPanel()
        {
            this.InitializeComponent();
        }

        internal void ClearTabs()
        {
            try
            {
                // BeginUpdate batches the tab changes, and the finally block ends the update even
                // if a step throws.
                this.backgroundColorScheme.BeginUpdate();
                this.backgroundColorScheme.TabPages.Clear();
            }
            finally
            {
                this.backgroundColorScheme.EndUpdate();
            }
        }

        internal void AddHostTab(HostSetting setting)
        {
            try
            {
                this.backgroundColorScheme.BeginUpdate();
                // Looks for a tab whose Tag equals this setting's key, ignoring case.
                var existing = this.backgroundColorScheme.TabPages.OfType<XtraTabPage>()
                                   .FirstOrDefault(tab => string.Compare(tab.Tag as string, setting.ToString(), true, CultureInfo.CurrentCulture) == 0);

                if (existing != null)
                {
                    // The old tab is removed and the new one is appended, so a replaced server's
                    // tab moves to the end of the strip.
                    this.backgroundColorScheme.TabPages.Remove(existing);
                }

                // The caption joins host and port, so host "srv" with port 1234 gives "srv:1234".
                var page = new XtraTabPage
                {
                    Text = setting.Host + @":" + setting.Port.ToString(CultureInfo.CurrentCulture)
                };

                var viewer = new UserManagerServer
                {
                    Dock = System.Windows.Forms.DockStyle.Fill,
                    Server = setting,
                    shellProvider = this.ShellHost
                };
                this.ShellHost.TranslateForm(viewer);
                page.Controls.Add(viewer);
                this.backgroundColorScheme.TabPages.Add(page);
                // The Tag is the key that later lookups match on; without it the tab could not be
                // found or replaced.
                page.Tag = setting.ToString();
                return;
            }
            finally
            {
                this.backgroundColorScheme.EndUpdate();
            }
        }

        /// <summary>
        /// After a connection test of the server, its tab is made again (with the server's settings as they are now).
        /// </summary>
        internal void FillComboProcess(HostSetting setting)
        {
            // Only rebuilds a tab that already exists; a setting with no tab is ignored rather
            // than added.
            if (this.backgroundColorScheme.TabPages.OfType<XtraTabPage>().Any(tab => string.Compare(tab.Tag as string, setting.ToString(), true, CultureInfo.CurrentCulture) == 0))
                this.AddHostTab(setting);
        }

        private void OnLoad(object sender, EventArgs e)
        {
            // Skips building tabs inside the designer.
            if (this.DesignMode)
            {
                return;
            }

            if (this.HostSettings.Any())
            {
                foreach (var recent in this.HostSettings)
                {
                    this.AddHostTab(recent);
                }
                this.HostSettings.Clear();
            }

            // Each tab's viewer gets ControlState set to false, including tabs added before Load.
            foreach (var page in this.backgroundColorScheme.TabPages.Cast<XtraTabPage>())
            {
                var userManagerViewer = page.Controls.OfType<UserManagerServer>().First();
                userManagerViewer.ControlState = false;
            }

            // Detaching the handler makes this setup run only on the first Load.
            this.Load -= this.OnLoad;
        }

        protected override void Dispose(bool disposing)
        {
            // components is disposed only when managed resources are being released and it was
            // created.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.backgroundColorScheme = new XtraTabControl();
            ((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.backgroundColorScheme)).BeginInit();
            this.SuspendLayout();
            this.backgroundColorScheme.Dock = System.Windows.Forms.DockStyle.Fill;
            this.backgroundColorScheme.Location = new System.Drawing.Point(0, 0);
            this.backgroundColorScheme.Name = "backgroundColorScheme";
            this.backgroundColorScheme.Size = new System.Drawing.Size(687, 405);
            this.backgroundColorScheme.TabIndex = 0;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.backgroundColorScheme);
            this.Name = "UserManagerPanel";
            this.Size = new System.Drawing.Size(687, 405);
            this.Text = "User Manager";
            this.Load += this.OnLoad;
            ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.backgroundColorScheme)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
