/*
 * Edits the settings of one data source: the source mode chosen by three radio buttons, a grid of
 * host endpoints, and a user data folder. GetControlSettings copies a DataSourceSettings object
 * into the controls and into curPorts, which the grid edits through bindingSource once Load has
 * bound it. SetControlSettings writes the controls back, strips any scheme prefix from host names
 * and stores the folder relative to the shell's user data folder. The key and validation handlers
 * keep the port column numeric and within 1 to 65535, and let Delete and Insert manage rows.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using AutoGRAPHShell.Modules.OnlineDeviceProvider;
using AutoGRAPHShell.UI.Extenders;
using AGInterfaces;
using AGInterfaces.Classes;
using AGInterfaces.UI;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace AutoGRAPHShell.UI.Modules.OnlineDeviceProvider
{
    public partial class OnlineDeviceProviderGrpIndOptSheet : ModuleControl
    {
        /// <summary>
        /// Port assigned to new rows
        /// </summary>
        internal int DefaultPort;

        /// <summary>
        /// These texts serve as grid error messages and as captions in the security look-up list.
        /// </summary>
        [Translatable] public string str_InvalidValue = "Invalid value";
        [Translatable] public string str_OutOfRange = "Port is out of range";
        [Translatable] public string str_AuthAnonymous = "Anonymous";
        [Translatable] public string str_AuthBasic = "Basic";
        [Translatable] public string str_AuthNTLM = "NTLM";
        [Translatable] public string str_AuthSC = "Security Certificate";

        /// <summary>
        /// Current ports
        /// </summary>
        private readonly List<HostEndPoint> curPorts = new List<HostEndPoint>();

        /// <summary>
        /// Current user data folder
        /// </summary>
        private string curDataFolder;

        /// <summary>
        /// Shell host
        /// </summary>
        internal IAutoGRAPHShell ShellHost;

        private const string SchemeSeparator = "://";

        /// <summary>
        /// Base constructor
        /// </summary>
        public OnlineDeviceProviderGrpIndOptSheet()
        {
            InitializeComponent();
        }

        private void OnlineDeviceProviderModuleSettingsPage_Load(object e, EventArgs f)
        {
            if (DesignMode)
                return;

            // The grid edits curPorts directly, so Get and Set only need to fill or read this
            // list.
            bindingSource.DataSource = curPorts;

            // The grid column stores the Value codes, not the captions. The captions are built
            // once, here, so a later change to the str_Auth fields does not show until the page
            // loads again.
            editPopupAuthMethod.DataSource = new[]
            {
                new NameItem(0, "Default"),
                new NameItem(1, "SSO"),
                new NameItem(2, "(no SSL) " + str_AuthAnonymous + ""),
                new NameItem(3, "(no SSL) " + str_AuthBasic + ""),
                new NameItem(4, "(no SSL) " + str_AuthNTLM + ""),
                new NameItem(20, "(SSL) " + str_AuthAnonymous + ""),
                new NameItem(30, "(SSL) " + str_AuthBasic + ""),
                new NameItem(1000, str_AuthSC)
            };
        }

        /// <summary>
        /// All three radio buttons share this handler. With Online checked, the grid, folder editor
        /// and manual CDR box are all disabled. With in1btn checked, the grid and the checkbox are
        /// enabled. With in2btn checked, the folder editor and the checkbox are enabled.
        /// </summary>
        private void in1btn_CheckedChanged(object e, EventArgs f)
        {
            gridControl1.Enabled = in1btn.Checked;
            userDataFolder.Enabled = in2btn.Checked;
            inManCDRs.Enabled = in1btn.Checked | in2btn.Checked;
        }

        private void OnlineDeviceProviderModuleSettingsPage_SetControlSettings(object e, ControlSettingsEventArgs f)
        {
            // Settings objects of any other type are ignored.
            if (!(f.SettingsObject is DataSourceSettings settings))
                return;

            var dataFolder = f.ShellProvider.UserDataFolder;

            // If no radio button is checked, the existing dataSource value is left unchanged.
            if (online1btn.Checked)
                settings.dataSource = DataSource.Online;
            else if (in1btn.Checked)
                settings.dataSource = DataSource.Ln2Dp;
            else if(in2btn.Checked)
                settings.dataSource = DataSource.In2Dp;

            // An empty list is stored as null, and Get treats null and empty alike.
            settings.remotePoints = curPorts.Count > 0 ? curPorts.ToArray() : null;

            if (settings.remotePoints != null)
            {
                var ports = settings.remotePoints;
                for (var i = 0; i < ports.Length; ++i)
                {
                    var port = ports[i];
                    // Hosts with no name are skipped. All other names are trimmed even when they
                    // have no scheme.
                    if (port.hostName == null) continue;
                    var hostName = port.hostName.Trim();
                    if (hostName.Contains(SchemeSeparator))
                        hostName = hostName.Substring(hostName.IndexOf(SchemeSeparator) + SchemeSeparator.Length);
                    port.hostName = hostName;
                }
            }

            this.curDataFolder = dataFolder;
            // The folder is saved relative to the shell's user data folder, and Get reverses this
            // with GetAbsoluteFileName.
            settings.dataFolder = f.ShellProvider.GetRelativeFileName(curDataFolder, userDataFolder.Text, true);
        }

        private void OnlineDeviceProviderModuleSettingsPage_GetControlSettings(object e, ControlSettingsEventArgs f)
        {
            if (!(f.SettingsObject is DataSourceSettings settings))
                return;

            // Kept as the base for path conversion and as the folder dialog's fallback start
            // folder.
            curDataFolder = f.ShellProvider.UserDataFolder;

            if (settings.dataSource == DataSource.Online)
                online1btn.Checked = true;
            else if (settings.dataSource == DataSource.Ln2Dp)
                in1btn.Checked = true;
            else if (settings.dataSource == DataSource.In2Dp)
                in2btn.Checked = true;
            
            // The list is cleared first so that loading twice does not duplicate rows.
            curPorts.Clear();
            if (settings.remotePoints != null && settings.remotePoints.Length > 0)
                foreach (var port in settings.remotePoints)
                    curPorts.Add(port);

            userDataFolder.Text = f.ShellProvider.GetAbsoluteFileName(curDataFolder, settings.dataFolder, false);
        }

        /// <summary>
        /// Rows added through the grid's new item row start with DefaultPort. The cast assumes
        /// every row is a HostEndPoint.
        /// </summary>
        private void gridView_InitNewRow(object e, InitNewRowEventArgs f)
        {
            ((HostEndPoint)gridView.GetRow(f.RowHandle)).port = DefaultPort;
        }

        private void userDataFolder_ButtonClick(object e, ButtonPressedEventArgs f)
        {
            // Environment variables are expanded so the dialog can open at the real folder.
            var fullPath = Environment.ExpandEnvironmentVariables(((ButtonEdit)e).Text);

            folder.SelectedPath = fullPath;

            // An empty editor starts the dialog at the user data folder.
            if (string.IsNullOrWhiteSpace(folder.SelectedPath))
                folder.SelectedPath = curDataFolder;

            try
            {
                if (folder.ShowDialog(this) != DialogResult.OK) 
                    return;
                // If the same folder is picked (case-insensitive), the text is not replaced. This
                // keeps an unexpanded form such as one holding %VAR%.
                if (string.Compare(fullPath, folder.SelectedPath, true) == 0)
                    return;

                ((ButtonEdit)e).Text = folder.SelectedPath;
            }
            catch
            {
                // ignored
            }
        }

        private void repositoryItemButtonEdit_ButtonPressed(object e, ButtonPressedEventArgs f)
        {
            // The delete button in a host cell is passed to the shared extender together with the
            // grid's focused view.
            GridViewExtenders.processDeleteButton((GridView)((GridControl)((ButtonEdit)e).Parent).FocusedView, f.Button.Kind, null);
        }

        private void gridView_KeyDown(object e, KeyEventArgs f)
        {
            var keyCode = f.KeyCode;
            switch (keyCode)
            {
                case Keys.Delete:
                    // This tracks where focus should land after deletion. Example: focus is at
                    // visible index 3 and rows 1 and 3 are selected. Row 3 is deleted first with
                    // no shift, then row 1 is deleted and the index drops to 2.
                    var visibleRowHandle = gridView.GetVisibleIndex(gridView.FocusedRowHandle);
                    gridView.BeginUpdate();

                    var rowHandles = gridView.GetSelectedRows();
                    var i = rowHandles.Length - 1;
                    // Deleting from the last selected row backwards keeps the earlier handles in
                    // the array pointing at their rows.
                    for (; i >= 0; i--)
                    {
                        var rowHandle = rowHandles[i];
                        if (gridView.GetVisibleIndex(rowHandle) < visibleRowHandle)
                            --visibleRowHandle;
                        gridView.DeleteRow(rowHandle);
                    }

                    // The index is clamped to the last remaining row. It becomes -1 when the list
                    // is now empty.
                    if (visibleRowHandle >= curPorts.Count)
                        visibleRowHandle = curPorts.Count - 1;
                    gridView.FocusedRowHandle = gridView.GetVisibleRowHandle(visibleRowHandle);
                    gridView.SelectRow(gridView.FocusedRowHandle);

                    gridView.EndUpdate();
                    f.Handled = true;
                    break;

                case Keys.Insert:
                    gridView.ClearSelection();
                    // Index Count is just past the last data row, where the new item row sits at
                    // the bottom.
                    gridView.FocusedRowHandle = gridView.GetVisibleRowHandle(curPorts.Count);
                    f.Handled = true;
                    break;
            }
        }

        private void gridView_KeyPress(object e, KeyPressEventArgs f)
        {
            var focusedColumn = gridView.FocusedColumn;

            if (focusedColumn != portColumn)
                return;

            // In the port column only digits and Backspace get through. Any other key is blanked
            // and marked handled. The grid's EditorKeyPress event also routes here.
            if (char.IsDigit(f.KeyChar))
                return;

            if (f.KeyChar == (char)Keys.Back)
                return;

            f.KeyChar = '\0';

            f.Handled = true;
        }

        private void gridView_ValidatingEditor(object e, BaseContainerValidateEditorEventArgs f)
        {
            var focusedColumn = gridView.FocusedColumn;

            if (focusedColumn != portColumn) 
                return;

            // The port must parse and fall within 1 to 65535. For example, "70000" is out of
            // range, "0" is out of range, and "8a" gives str_InvalidValue.
            if (int.TryParse(f.Value.ToString(), out var port))
            {
                if (port <= 0 || port > 0xFFFF)
                {
                    f.Valid = false;
                    f.ErrorText = str_OutOfRange;
                }
            }
            else
            {
                f.Valid = false;
                f.ErrorText = str_InvalidValue;
            }
        }
    }
}
