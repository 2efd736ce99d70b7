/*
 * Panel that edits a sorting flag and starts manual resorting. The SetControlSettings handler
 * copies the check box into a DataSortSettings object, and the GetControlSettings handler loads
 * the object's flag into the controls. The check box also enables or disables the sort button,
 * whose click opens the ForceResortData dialog.
 */
#region Using directives

using System;
using System.Windows.Forms;
using AGInterfaces.UI;
using AutoGRAPHShell.Modules.OnlineDeviceProvider;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

#endregion

namespace AutoGRAPHShell.UI.Modules.OnlineDeviceProvider
{
    public partial class OnlineDeviceProviderGrpIndOptSortSheet : AGInterfaces.UI.ModuleControl
    {
        internal AGInterfaces.IAutoGRAPHShell shell;

        public OnlineDeviceProviderGrpIndOptSortSheet()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Only a DataSortSettings object is updated; any other settings object is ignored.
        /// </summary>
        private void OnlineDeviceProviderGrpIndOptSortSheet_SetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            DataSortSettings sortSettings = e.SettingsObject as DataSortSettings;

            if (sortSettings == null)

                return;

            sortSettings.sortData = this.checkEditSortData.Checked;
        }

        private void OnlineDeviceProviderGrpIndOptSortSheet_GetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            DataSortSettings sortSettings = e.SettingsObject as DataSortSettings;

            if (sortSettings == null)

                return;

            // The button is enabled only while sorting is on, the same rule the check box handler
            // keeps.
            this.checkEditSortData.Checked = this.simpleButtonForceSort.Enabled = sortSettings.sortData;
        }

        /// <summary>
        /// Runs on the sort button's click, so shell must be set before then.
        /// </summary>
        private void OnlineDeviceProviderGrpIndOptSortSheet_Load(object sender, EventArgs e)
        {
            Form forceSortForm = new ForceResortData() { DataFolderPath = ((AGInterfaces.UI.IAutoGRAPHShell)this.shell).DevicesProvider.GetDataFolder(), ShellHost = this.shell };
            forceSortForm.ShowDialog();
        }

        private void checkEditSortData_CheckedChanged(object sender, EventArgs e)
        {
            this.simpleButtonForceSort.Enabled = this.checkEditSortData.Checked;
        }
    }
}
