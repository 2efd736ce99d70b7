using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AutoGRAPHShell.UI;
using RennoNo.UI.Module.Form.Settings;
using Tests.Hosting;
using Xunit;

namespace Tests.Loader
{
    /// <summary>
    /// The device data loader's server file explorer, its sheet in the options window of the shell's scheme with the
    /// loader (DeviceDataLoaderTests' scheme: the stand-in server's account "operator", devices 1001 and 1002 with a data
    /// file each): it lists the server's accounts, an account's devices and a device's files, edits a server in the
    /// server form, and opens the download form of the chosen devices, whose presets set the period.
    /// </summary>
    public class ExplorerTests : IDisposable
    {
        readonly DeviceDataLoaderTests scheme = new DeviceDataLoaderTests();
        readonly Form host = new Form();
        OptionsForm options;

        public void Dispose()
        {
            host.Dispose();
            options?.Dispose();
            scheme.Dispose();
        }

        static object Call(object target, string name, params object[] args) =>
            target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                .Single(m => m.Name == name && m.GetParameters().Length == args.Length).Invoke(target, args);

        static T Field<T>(object owner, string name) => ModuleJobsHostingTests.Field<T>(owner, name);

        static object Value(object item, string property) => item.GetType().GetProperty(property).GetValue(item);

        /// <summary>The explorer sheet of the loader's own settings in the options window, shown.</summary>
        ExplorerForm Explorer()
        {
            var added = scheme.Opened("operator", "pw");
            options = ModuleJobsHostingTests.OptionsWindowOn(added, out RennoNo.UI.Module.Form.Settings.LoadingSettingsForm _);
            // the explorer's page, made (and given its settings) when it is chosen; shown in a window of its own
            var pages = Field<DevExpress.XtraTab.XtraTabControl>(options, "xtcPages");
            var page = pages.TabPages.Cast<DevExpress.XtraTab.XtraTabPage>().Single(p => Field<object>(p.Tag, "Module") is ExplorerForm);
            pages.SelectedTabPage = page;
            if (page.Controls.Count == 0)
                ModuleJobsHostingTests.Invoke(options, "buildParameter");
            var explorer = Field<ExplorerForm>(page.Tag, "Module");
            explorer.Parent = host;
            host.Show();
            Assert.True(ModuleJobsHostingTests.Pump(() => Field<DevExpress.XtraGrid.GridControl>(explorer, "gridControl").DataSource != null));
            return explorer;
        }

        /// <summary>Goes into the folder of the row whose property has the value by a double click on its row and waits for it to be loaded.</summary>
        static IList Open(ExplorerForm explorer, string property, object value)
        {
            var grid = Field<DevExpress.XtraGrid.GridControl>(explorer, "gridControl");
            var folder = ((IList)grid.DataSource).Cast<object>().Single(item => Equals(Value(item, property), value));
            var table = grid.Controls.OfType<DataGridView>().Single();
            var cell = table.GetCellDisplayRectangle(0, ((IList)grid.DataSource).IndexOf(folder), false);
            Call(table, "OnDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, cell.X + 2, cell.Y + 2, 0));
            Assert.True(ModuleJobsHostingTests.Pump(() => grid.DataSource == folder && Value(folder, "State").ToString() == "Loaded"));
            return (IList)folder;
        }

        /// <summary>Answers the dialog of the type the action opens (on the first idle moment it is shown) with the handler.</summary>
        internal static void Answering<TForm>(Action action, Action<TForm> answer) where TForm : Form
        {
            EventHandler idle = null;
            idle = (s, e) =>
            {
                var form = Application.OpenForms.OfType<TForm>().FirstOrDefault();
                if (form == null || !form.Visible)
                    return;
                Application.Idle -= idle;
                answer(form);
            };
            Application.Idle += idle;
            try
            {
                action();
            }
            finally
            {
                Application.Idle -= idle;
            }
        }

        [Fact]
        public void ExplorerListsTheServersAccountsTheirDevicesAndADevicesFiles()
        {
            var explorer = Explorer();
            var grid = Field<DevExpress.XtraGrid.GridControl>(explorer, "gridControl");
            Assert.Equal(new object[] { "Stand-in" }, ((IList)grid.DataSource).Cast<object>().Select(s => Value(s, "Name")));

            Assert.Equal(new object[] { "operator" }, Open(explorer, "Name", "Stand-in").Cast<object>().Select(a => Value(a, "Name")));
            var devices = Open(explorer, "Name", "operator");
            Assert.Equal(new object[] { 1001, 1002 }, devices.Cast<object>().Select(d => Value(d, "SerialNumber")).OrderBy(n => n));
            var file = Assert.Single(Open(explorer, "SerialNumber", 1001).Cast<object>());
            Assert.Equal("0001001-" + DeviceDataLoaderTests.Day.ToString("yyMMdd") + ".bin", Value(file, "Name"));
            Assert.Equal(64, Value(file, "SizeOnServer"));
            Assert.Single(grid.DisplayedRows);
        }

        /// <summary>The path bar shows an opened device by its name, as it does once the device is renamed, not by its unique name.</summary>
        [Fact]
        public void PathBarShowsTheOpenedDeviceByItsName()
        {
            var explorer = Explorer();
            Open(explorer, "Name", "Stand-in");
            Open(explorer, "Name", "operator");
            var device = Open(explorer, "SerialNumber", 1001);
            Assert.Equal(Value(device, "Name"), Field<DevExpress.XtraEditors.BreadCrumbEdit>(explorer, "breadCrumb").SelectedNode.Caption);
        }

        /// <summary>A right click on the grid's row opens the explorer's context menu at the pointer.</summary>
        [Fact]
        public void GridsContextMenuOpensAtThePointer()
        {
            var explorer = Explorer();
            var table = Field<DevExpress.XtraGrid.GridControl>(explorer, "gridControl").Controls.OfType<DataGridView>().Single();
            var cell = table.GetCellDisplayRectangle(0, 0, false);
            var point = new System.Drawing.Point(cell.X + 20, cell.Y + 5);
            var menu = Field<DevExpress.XtraBars.PopupMenu>(explorer, "contextMenu");
            Call(table, "OnMouseUp", new MouseEventArgs(MouseButtons.Right, 1, point.X, point.Y, 0));
            try
            {
                Assert.Equal(table.PointToScreen(point), Field<ContextMenuStrip>(menu, "strip").Location);
            }
            finally
            {
                menu.HidePopup();
            }
        }

        /// <summary>The server's settings edited in the server form (the explorer's edit on the chosen server) are the server node's.</summary>
        [Fact]
        public void ServerEditedInTheServerFormKeepsItsNewNameAndAddressAndItsAccounts()
        {
            var explorer = Explorer();
            Field<DevExpress.XtraGrid.Views.Grid.GridView>(explorer, "gridView").SelectRow(0);
            Answering<RennoNo.UI.Module.Form.SetupServerForm>(() => Call(explorer, "OnEditItem", null, null), form =>
            {
                Field<DevExpress.XtraEditors.TextEdit>(form, "tbx_Name").EditValue = "renamed";
                Field<DevExpress.XtraEditors.TextEdit>(form, "tbx_NetHost").EditValue = "localhost";
                Call(form, "btn_Ok_Click", form, EventArgs.Empty);
            });

            var server = ((IList)Field<DevExpress.XtraGrid.GridControl>(explorer, "gridControl").DataSource)[0];
            Assert.Equal("renamed", Value(server, "Name"));
            Assert.Equal("localhost:2225", Value(server, "Address").ToString());
            Assert.Equal(new object[] { "operator" }, ((IList)server).Cast<object>().Select(a => Value(a, "Name")));
        }

        /// <summary>A server added in the explorer beside the one it lists (the explorer's add on its server list) is listed with it.</summary>
        [Fact]
        public void ServerAddedBesideAListedOneIsListedWithIt()
        {
            var explorer = Explorer();
            var boxes = new System.Collections.Generic.List<string>();
            EventHandler answerBoxes = (s, e) => { foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.GetType().Name == "MessageBoxForm").ToList()) { boxes.Add(box.Text); box.DialogResult = DialogResult.OK; } };
            Application.Idle += answerBoxes;
            try
            {
                Answering<RennoNo.UI.Module.Form.SetupServerForm>(() => Call(explorer, "OnAddServer", null, null), form =>
                {
                    Field<DevExpress.XtraEditors.TextEdit>(form, "tbx_Name").EditValue = "Depot";
                    Field<DevExpress.XtraEditors.TextEdit>(form, "tbx_NetHost").EditValue = "localhost";
                    Call(form, "btn_Ok_Click", form, EventArgs.Empty);
                });
            }
            finally
            {
                Application.Idle -= answerBoxes;
            }

            Assert.Empty(boxes);
            var listed = ((IList)Field<DevExpress.XtraGrid.GridControl>(explorer, "gridControl").DataSource).Cast<object>().Select(s => Value(s, "Name"));
            Assert.Equal(new object[] { "Depot", "Stand-in" }, listed.OrderBy(n => n));
        }

        /// <summary>
        /// The download form the explorer opens for the devices chosen sets the period by its presets: the current month
        /// is its first day to its last moment (UTC, as the form's selector counts).
        /// </summary>
        [Fact]
        public void DownloadFormOfTheChosenDevicesSetsThePeriodByItsPreset()
        {
            var explorer = Explorer();
            Open(explorer, "Name", "Stand-in");
            Open(explorer, "Name", "operator");
            Field<DevExpress.XtraGrid.Views.Grid.GridView>(explorer, "gridView").SelectAll();
            DateTime from = default(DateTime), to = default(DateTime);
            Answering<RennoNo.UI.Module.Form.DownloadSettingsForm>(() => Call(explorer, "OnDownloadClick", null, null), form =>
            {
                var selector = Field<RennoNo.UI.Controls.DateTimeIntervalSelector>(form, "dtiSelector");
                selector.CurrentPresetIndex = 2; // the current month, in the order the form adds its presets
                from = selector.DateTimeFrom;
                to = selector.DateTimeTo;
                form.Close();
            });

            var month = new DateTime(DateTime.UtcNow.Year, DateTime.UtcNow.Month, 1);
            Assert.Equal(month, from);
            Assert.Equal(month.AddMonths(1).AddMilliseconds(-1), to);
        }

        /// <summary>The download form's device list shows each chosen device by its name and serial.</summary>
        [Fact]
        public void DownloadFormListsTheChosenDevicesByNameAndSerial()
        {
            object[] shown = null;
            var devices = InDownloadForm(form =>
            {
                var list = Field<DevExpress.XtraEditors.ListBoxControl>(form, "lbcDevices");
                shown = list.Items.Cast<object>().Select(list.GetItemText).ToArray();
            });
            Assert.Equal(devices, shown);
        }

        /// <summary>A right click on one of the chosen devices keeps them all chosen: the context menu's download lists each.</summary>
        [Fact]
        public void RightClickKeepsTheChosenDevicesForTheMenusDownload()
        {
            object[] shown = null;
            var devices = InDownloadForm(form =>
            {
                var list = Field<DevExpress.XtraEditors.ListBoxControl>(form, "lbcDevices");
                shown = list.Items.Cast<object>().Select(list.GetItemText).ToArray();
            }, explorer =>
            {
                var table = Field<DevExpress.XtraGrid.GridControl>(explorer, "gridControl").Controls.OfType<DataGridView>().Single();
                var cell = table.GetCellDisplayRectangle(0, 1, false);
                var press = new MouseEventArgs(MouseButtons.Right, 1, cell.X + 2, cell.Y + 2, 0);
                Call(table, "OnMouseDown", press);
                Call(table, "OnMouseUp", press);
                var download = Field<DevExpress.XtraBars.BarItem>(explorer, "largeIconsItem");
                Field<ContextMenuStrip>(Field<DevExpress.XtraBars.PopupMenu>(explorer, "contextMenu"), "strip").Items
                    .Cast<ToolStripItem>().Single(item => item.Text == download.Caption).PerformClick();
            });
            Assert.Equal(devices, shown);
        }

        /// <summary>The download form, opened at its stored size, is at least its minimum size scaled with its layout, so its Cancel
        /// button shows its whole caption, and it keeps no width for a scroll bar that does not show: Cancel ends at the layout's right edge.</summary>
        [Fact]
        public void DownloadFormShowsCancelWholeAndKeepsNoWidthForAScrollBarNotShown()
        {
            Control cancel = null;
            InDownloadForm(form =>
            {
                var layout = Field<DevExpress.XtraLayout.LayoutControl>(form, "layoutControl1");
                cancel = Field<Control>(form, "simpleButton1");
                Assert.False(layout.VerticalScroll.Visible);
                Assert.InRange(layout.ClientSize.Width - cancel.Right, 0, 2); // the item's padding
                Assert.True(cancel.Width >= TextRenderer.MeasureText(cancel.Text, cancel.Font).Width, cancel.Width + " px for " + cancel.Text);
            });
            Assert.NotNull(cancel);
        }

        /// <summary>
        /// The download form's download button reads the module's own loading settings (threads, block size) and makes the
        /// loading tasks, whose ids take a hidden-string format: the download stops there (FormatException).
        /// </summary>
        [Fact]
        public void DownloadReadsTheModulesLoadingSettingsAndStopsAtTheTaskIdsHiddenFormat()
        {
            Exception thrown = null;
            InDownloadForm(form => thrown = Record.Exception(() => Field<DevExpress.XtraEditors.SimpleButton>(form, "bttnDownload").PerformClick()));
            Assert.IsType<FormatException>(thrown);
        }

        /// <summary>The download form as the explorer opens it (by its download, or by the given action) on all the devices of the
        /// stand-in server's operator, handed to the test and then closed; returns the devices' names.</summary>
        object[] InDownloadForm(Action<RennoNo.UI.Module.Form.DownloadSettingsForm> test, Action<ExplorerForm> download = null)
        {
            var explorer = Explorer();
            Open(explorer, "Name", "Stand-in");
            var devices = Open(explorer, "Name", "operator").Cast<object>().Select(d => Value(d, "UniqueName")).ToArray();
            Field<DevExpress.XtraGrid.Views.Grid.GridView>(explorer, "gridView").SelectAll();
            Answering<RennoNo.UI.Module.Form.DownloadSettingsForm>(() => (download ?? (e => Call(e, "OnDownloadClick", null, null)))(explorer), form =>
            {
                test(form);
                form.Close();
            });
            return devices;
        }
    }
}
