using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AGInterfaces;
using Moq;
using RennoNo.UI.Module.Form.Settings;
using ServerProtocol.Structure;
using ServerProtocol.Structure.Version4;
using Tests.Hosting;
using Xunit;
using IShell = AGInterfaces.UI.IAutoGRAPHShell;

namespace Tests.Loader
{
    /// <summary>
    /// The device data loader's server file explorer over the stand-in server, whose device files folder the test runner's
    /// config names (ServerProtocol.DeviceFilesFolder; the test makes it and removes it): it lists the server's accounts, an account's devices
    /// and a device's files, and edits a server in the server form.
    /// </summary>
    public class ExplorerTests : IDisposable
    {
        static readonly Assembly Loader = typeof(ExplorerForm).Assembly;
        readonly string served = Path.GetFullPath(ConfigurationManager.AppSettings["ServerProtocol.DeviceFilesFolder"]);
        readonly string dataFolder = Path.Combine(Path.GetTempPath(), "explorer-data-" + Guid.NewGuid().ToString("N"));
        readonly Form host = new Form();

        public ExplorerTests()
        {
            Directory.CreateDirectory(dataFolder);
            if (Directory.Exists(served))
                Directory.Delete(served, true);
            Served(1001, "0001001-261201.bin", new DateTime(2026, 12, 1), new byte[] { 1, 2, 3, 4, 5 });
            Served(1001, "0001001-261202.bin", new DateTime(2026, 12, 2), new byte[] { 6, 7, 8 });
            Served(1002, "0001002-261201.bin", new DateTime(2026, 12, 1), new byte[] { 9 });
        }

        public void Dispose()
        {
            host.Dispose();
            Directory.Delete(served, true);
            Directory.Delete(dataFolder, true);
        }

        void Served(int serial, string name, DateTime day, byte[] content)
        {
            string folder = Path.Combine(served, serial.ToString());
            Directory.CreateDirectory(folder);
            string file = Path.Combine(folder, name);
            File.WriteAllBytes(file, content);
            File.SetLastWriteTimeUtc(file, day.AddHours(12));
        }

        static object New(string type, params object[] args) =>
            Activator.CreateInstance(Loader.GetType(type, true), BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, args, null);

        static object Call(object target, string name, params object[] args) =>
            target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                .Single(m => m.Name == name && m.GetParameters().Length == args.Length).Invoke(target, args);

        static T Field<T>(object owner, string name) => ModuleJobsHostingTests.Field<T>(owner, name);

        /// <summary>The explorer as the module makes it for its settings, over one server with the account "driver".</summary>
        ExplorerForm Explorer()
        {
            var devices = new Mock<AGInterfaces.UI.ModuleProviders.IDevicesProvider>();
            devices.Setup(d => d.IsConnected()).Returns(true);
            devices.Setup(d => d.GetDataFolder()).Returns(dataFolder);
            var shell = new Mock<IShell> { DefaultValue = DefaultValue.Empty };
            shell.Setup(s => s.DevicesProvider).Returns(devices.Object);
            shell.Setup(s => s.InvokeMethod(It.IsAny<Delegate>())).Returns((Delegate d) => d.DynamicInvoke());
            var view = new RennoNo.Module.Settings.ViewSettings();
            shell.Setup(s => s.GetMySettings(It.IsAny<SettingsType>(), It.IsAny<ElementType>(), It.IsAny<Guid>(), It.IsAny<InheritType>()))
                .Returns(new IAutoGRAPHSettings[] { view });

            var fileProvider = New("RennoNo.UI.Module.Loading.LocalFileProvider", New("SortTypeController"), New("WindowsFileCompressor"));
            fileProvider.GetType().GetProperty("ShellProvider").SetValue(fileProvider, shell.Object);
            var proxies = New("ProxyDataLoaderCreator", new ServerProtocol.Universal.DataLoaders.DataLoaderCreator(new AccessTokenRepository(), new RennoNo.UI.Module.IDevicePasswordProvider[0]));
            var taskProvider = New("SynchronizedFileLoadingTaskProvider");
            var serverDevices = New("RennoNo.UI.Module.ServerDeviceProvider", New("RequestQueue"), taskProvider, proxies);
            var server = new ServerV4 { Name = "loopback", Address = new NetServerAddress("127.0.0.1", 2230), IsActive = true };
            server.Users.Add(new User { Name = "driver", UserCredentials = new BasicUserCredentials("driver", "pw", false), IsActive = true });

            var explorer = (ExplorerForm)Activator.CreateInstance(typeof(ExplorerForm), new object[]
            {
                shell.Object, new RennoNo.UI.Module.FileLoadingTaskNameFormats(), taskProvider, fileProvider,
                New("RennoNo.UI.Module.Loading.FileSaver", fileProvider), New("RennoNo.UI.Module.Loading.DeviceDirectoryLocker"),
                New("PhotoFileStore", New("RennoNo.UI.Module.ErrorLogger", "Error: ", (Action<Exception>)(e => { }))), New("DeviceDirectoryManager"),
                serverDevices, new List<Server> { server }, new RennoNo.UI.Module.Form.Settings.LoadingSettingsForm(), proxies
            });
            explorer.GetSettings(shell.Object, new RennoNo.Module.Settings.ModIndSettings(), ElementType.AutoGRAPH, Guid.Empty);
            explorer.Dock = DockStyle.Fill;
            host.Controls.Add(explorer);
            host.Show();
            return explorer;
        }

        static object Value(object item, string property) => item.GetType().GetProperty(property).GetValue(item);

        /// <summary>Goes into the folder of the row whose property has the value (as a double click on it does) and waits for it to be loaded.</summary>
        static IList Open(ExplorerForm explorer, string property, object value)
        {
            var shown = (IList)Field<DevExpress.XtraGrid.GridControl>(explorer, "gridControl").DataSource;
            var folder = shown.Cast<object>().Single(item => Equals(Value(item, property), value));
            Call(explorer, "NavigateToNode", folder);
            var grid = Field<DevExpress.XtraGrid.GridControl>(explorer, "gridControl");
            Assert.True(ModuleJobsHostingTests.Pump(() => grid.DataSource == folder && folder.GetType().GetProperty("State").GetValue(folder).ToString() == "Loaded"));
            return (IList)folder;
        }

        [Fact]
        public void ExplorerListsTheServersAccountsTheirDevicesAndADevicesFiles()
        {
            var explorer = Explorer();
            var grid = Field<DevExpress.XtraGrid.GridControl>(explorer, "gridControl");
            Assert.Equal(new object[] { "loopback" }, ((IList)grid.DataSource).Cast<object>().Select(s => Value(s, "Name")));

            Assert.Equal(new object[] { "driver" }, Open(explorer, "Name", "loopback").Cast<object>().Select(a => Value(a, "Name")));
            var devices = Open(explorer, "Name", "driver");
            Assert.Equal(new object[] { 1001, 1002 }, devices.Cast<object>().Select(d => Value(d, "SerialNumber")).OrderBy(n => n));
            var files = Open(explorer, "SerialNumber", 1001);
            Assert.Equal(new object[] { "0001001-261201.bin", "0001001-261202.bin" }, files.Cast<object>().Select(f => Value(f, "Name")).OrderBy(n => n));
            Assert.Equal(new object[] { 5, 3 }, files.Cast<object>().OrderBy(f => Value(f, "Name")).Select(f => Value(f, "SizeOnServer")));
            Assert.Equal(2, grid.DisplayedRows.Length);
        }

        /// <summary>The server's settings edited in the server form (the explorer's edit on the chosen server) are the server node's.</summary>
        [Fact]
        public void ServerEditedInTheServerFormKeepsItsNewNameAndAddressAndItsAccounts()
        {
            var explorer = Explorer();
            var view = Field<DevExpress.XtraGrid.Views.Grid.GridView>(explorer, "gridView");
            view.SelectRow(0);
            EventHandler edit = null;
            edit = (s, e) =>
            {
                var form = Application.OpenForms.OfType<RennoNo.UI.Module.Form.SetupServerForm>().FirstOrDefault();
                if (form == null || !form.Visible)
                    return;
                Application.Idle -= edit;
                Field<DevExpress.XtraEditors.TextEdit>(form, "tbx_Name").EditValue = "renamed";
                Field<DevExpress.XtraEditors.TextEdit>(form, "tbx_NetHost").EditValue = "localhost";
                Call(form, "btn_Ok_Click", form, EventArgs.Empty);
            };
            Application.Idle += edit;
            try
            {
                Call(explorer, "OnEditItem", null, null);
            }
            finally
            {
                Application.Idle -= edit;
            }

            var server = ((IList)Field<DevExpress.XtraGrid.GridControl>(explorer, "gridControl").DataSource)[0];
            Assert.Equal("renamed", Value(server, "Name"));
            Assert.Equal("localhost:2230", Value(server, "Address").ToString());
            Assert.Equal(new object[] { "driver" }, ((IList)server).Cast<object>().Select(a => Value(a, "Name")));
        }

        /// <summary>
        /// The download form the explorer opens for the devices chosen sets the period by its presets: the current month
        /// is its first day to its last moment (UTC, as the form's selector counts).
        /// </summary>
        [Fact]
        public void DownloadFormOfTheChosenDevicesSetsThePeriodByItsPreset()
        {
            var explorer = Explorer();
            Open(explorer, "Name", "loopback");
            Open(explorer, "Name", "driver");
            Field<DevExpress.XtraGrid.Views.Grid.GridView>(explorer, "gridView").SelectAll();
            DateTime from = default(DateTime), to = default(DateTime);
            EventHandler choose = null;
            choose = (s, e) =>
            {
                var form = Application.OpenForms.OfType<RennoNo.UI.Module.Form.DownloadSettingsForm>().FirstOrDefault();
                if (form == null || !form.Visible)
                    return;
                Application.Idle -= choose;
                var selector = Field<RennoNo.UI.Controls.DateTimeIntervalSelector>(form, "dtiSelector");
                selector.CurrentPresetIndex = 2; // the current month, in the order the form adds its presets
                from = selector.DateTimeFrom;
                to = selector.DateTimeTo;
                form.Close();
            };
            Application.Idle += choose;
            try
            {
                Call(explorer, "OnDownloadClick", null, null);
            }
            finally
            {
                Application.Idle -= choose;
            }

            var month = new DateTime(DateTime.UtcNow.Year, DateTime.UtcNow.Month, 1);
            Assert.Equal(month, from);
            Assert.Equal(month.AddMonths(1).AddMilliseconds(-1), to);
        }
    }
}
