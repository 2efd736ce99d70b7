using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using AGInterfaces;
using AutoGRAPHShell.UI;
using RennoNo.Module.Settings;
using RennoNo.UI.Module;
using RennoNo.UI.Module.Form;
using ServerProtocol.Structure;
using ServerProtocol.Structure.Version5;
using Xunit;
using BaseConstructor = AutoGRAPHShell.Classes.GlobalSettingsConstructor;
using static Tests.Hosting.ModuleJobsHostingTests;

namespace Tests.Loader
{
    /// <summary>
    /// The device data loader (008/009) in the running shell: a scheme holding it beside the shell's device data base (linked
    /// as the constructor links them), its server the stand-in on this machine, whose device files folder (the tests' config)
    /// holds two devices' files.
    /// </summary>
    public class DeviceDataLoaderTests : IDisposable
    {
        internal static readonly DateTime Day = DateTime.Today.AddDays(-2);
        readonly string served = Path.GetFullPath(ConfigurationManager.AppSettings["ServerProtocol.DeviceFilesFolder"]);

        /// <summary>The stand-in server's folder: devices 1001 and 1002, a data file of two days ago each.</summary>
        void FillDeviceFiles()
        {
            if (Directory.Exists(served))
                Directory.Delete(served, true);
            foreach (int serial in new[] { 1001, 1002 })
            {
                string file = Path.Combine(Directory.CreateDirectory(Path.Combine(served, serial.ToString())).FullName, "day.bin");
                File.WriteAllBytes(file, Enumerable.Range(0, 64).Select(i => (byte)(serial + i)).ToArray());
                File.SetLastWriteTime(file, Day.AddHours(12));
            }
        }

        public void Dispose()
        {
            if (Directory.Exists(served))
                Directory.Delete(served, true);
        }

        /// <summary>The scheme opened by the shell with the loader signing in to the stand-in server as the login given, its devices 1001 and 1002.</summary>
        internal AutoGRAPHShell.InstalledModule Opened(string login, string password)
        {
            FillDeviceFiles();
            Assert.NotEqual(IntPtr.Zero, Hosting.ModuleHostingTests.MainWindow().Handle); // the module's requests run on the main window's thread
            BaseConstructor.GetInstance<BaseConstructor>();
            var server = new ServerV5 { Name = "Stand-in", Address = new NetServerAddress("127.0.0.1", 2225) };
            server.Users.Add(new User { IsActive = true, UserCredentials = UserCredentialsCreator.CreateUserCredentials(false, login, password, false) });
            var settings = new AutoGRAPHShell.UI.Classes.GlobalSettings();
            var dataBase = BaseConstructor.availableModules.Single(m => m.Type == typeof(AutoGRAPHShell.UI.Modules.DeviceDataBase.DeviceDataBase));
            var images = BaseConstructor.availableModules.Single(m => m.Type == typeof(AutoGRAPHShell.UI.Modules.MainImageSelector.MainImageSelector));
            var loader = ModuleClass("RennoNo.UI");
            var stored = new ModIndSettings { ServersOnly = new List<Server> { server } };
            Hosting.ModuleHostingTests.LoadScheme(settings, new AutoGRAPHShell.SchemeOpeningResult
            {
                SchemeStore = new AutoGRAPHShell.SchemeStore
                {
                    Modules = new[] { images, dataBase, loader }.Select(m => new AutoGRAPHShell.CustomStoreModule
                    {
                        ClassName = m.TypeFullName, ModuleName = m.ModuleName, ModuleGuid = Guid.NewGuid(),
                        NewSettings = m == loader ? new[] { new AGInterfaces.AutoGRAPHSettings(stored) } : null,
                    }).ToArray(),
                },
            });
            var added = settings.installedModules.Single(m => m.ModuleInfo == loader);
            added.LinkedModules = new[] { settings.installedModules.Single(m => m.ModuleInfo == dataBase) };
            State("AppSettings", settings);
            var root = settings.Devices.Nodes.Single();
            var devices = new[] { 1001, 1002 }.Select(serial => new AutoGRAPHShell.ElementNode("Truck " + serial)
                { GUID = Guid.NewGuid(), Type = GroupNodeType.Element, Parent = root, SerialNo = serial }).ToArray();
            Assert.True(((IAutoGRAPHShell)added.ShellProvider).SetElementNodes(ElementType.Device, devices));
            return added;
        }

        static T Panel<T>(AutoGRAPHShell.InstalledModule added) =>
            ((AGInterfaces.UI.IAutoGRAPHShell)added.ShellProvider).GetMyPanels().OfType<T>().Single();

        /// <summary>
        /// The panel shows the server it signed in to with the scheme's two devices that the server lists: on screen, what lies
        /// on top of the panel's middle holds the server's group.
        /// </summary>
        [Fact]
        public void OnlinePanelListsTheServersTwoDevices()
        {
            var added = Opened("operator", "pw");
            var panel = Panel<OnlineDeviceProviderPanel>(added);
            Assert.True(Pump(() => panel.CurrentServers.SelectMany(s => s.GetItems()).Count() == 2));
            var items = panel.CurrentServers.Single().GetItems();
            Assert.Equal(new[] { 1001, 1002 }, items.Select(i => i.Serial).OrderBy(s => s));
            using (var host = new System.Windows.Forms.Form())
            {
                var shownIn = panel.Parent;
                panel.Parent = host;
                host.Show();
                var top = panel.GetChildAtPoint(new System.Drawing.Point(panel.Width / 2, panel.Height / 2), System.Windows.Forms.GetChildAtPointSkip.Invisible);
                panel.Parent = shownIn;
                Assert.True(top != null && top.Contains(panel.CurrentServers.Single()));
            }
        }

        /// <summary>The devices the server lists once the loader signed in reach the device data base: it grants them.</summary>
        [Fact]
        public void ServersDevicesAreGrantedByTheDeviceDataBase()
        {
            var added = Opened("operator", "pw");
            var dataBase = (AGInterfaces.IDeviceDataBase)added.LinkedModules.Single().Module;
            Assert.True(Pump(() => dataBase.CheckDeviceAccess(1001) && dataBase.CheckDeviceAccess(1002)));
            Assert.False(dataBase.CheckDeviceAccess(1003));
        }

        /// <summary>
        /// The panel's login opens the module's credentials dialog on the server; a user the server keeps, checked with a
        /// wrong password, is refused with the dialog's message for wrong credentials.
        /// </summary>
        [Fact]
        public void WrongPasswordIsRefusedWithTheModulesMessage()
        {
            new DataLoader.DataLoaderClient(DataLoader.ServerVersion.Current, "127.0.0.1", 2225, "operator", "pw", false).AddUser(new[]
                { new DataLoader.ResponseUser { Login = "keeper", Hash = DataLoader.ResponseUser.MakeHash("right") } });
            var added = Opened("keeper", "right");
            var panel = Panel<OnlineDeviceProviderPanel>(added);
            Assert.True(Pump(() => panel.CurrentServers.Any()));
            string shown = null, refused = null;
            var answer = new System.Windows.Forms.Timer { Interval = 100 };
            answer.Tick += (o, e) =>
            {
                var form = System.Windows.Forms.Application.OpenForms.OfType<SetupUserForm>().FirstOrDefault(f => f.Visible);
                if (form == null)
                    return;
                answer.Dispose();
                Field<DevExpress.XtraEditors.ComboBoxEdit>(form, "cmbUserName").Text = "keeper";
                Field<DevExpress.XtraEditors.TextEdit>(form, "txbPassword").Text = "wrong";
                refused = form.str_InvalidCredentials;
                Field<DevExpress.XtraEditors.SimpleButton>(form, "btnApply").PerformClick();
                Pump(() => Field<DevExpress.XtraEditors.ButtonEdit>(form, "btxUserName").Text == refused);
                shown = Field<DevExpress.XtraEditors.ButtonEdit>(form, "btxUserName").Text;
                form.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            };
            answer.Start();
            try
            {
                Field<DevExpress.XtraBars.BarButtonItem>(panel, "loginButton").PerformClick();
                Assert.True(Pump(() => shown != null));
            }
            finally
            {
                answer.Dispose();
            }
            Assert.Equal(refused, shown);
        }

        /// <summary>
        /// The panel's settings window (the explorer over the module's servers): a server renamed in it is the module's own
        /// settings after OK, which a save of the scheme keeps, and the scheme is changed; after Cancel nothing is kept.
        /// </summary>
        [Fact]
        public void ServerEditedInThePanelsSettingsWindowIsTheModulesOwnAfterOK()
        {
            var added = Opened("operator", "pw");
            added.Settings.CurrentScheme = new AutoGRAPHShell.AGScheme("Loader", Guid.NewGuid());
            var panel = Panel<OnlineDeviceProviderPanel>(added);
            foreach (bool ok in new[] { false, true })
            {
                ExplorerTests.Answering<RennoNo.UI.Module.Form.Settings.DialogExplorerForm>(() => Field<DevExpress.XtraBars.BarButtonItem>(panel, "settingsButton").PerformClick(), dialog =>
                {
                    Assert.True(Pump(() => Field<DevExpress.XtraGrid.GridControl>(dialog.Explorer, "gridControl").DataSource != null));
                    Field<DevExpress.XtraGrid.Views.Grid.GridView>(dialog.Explorer, "gridView").SelectRow(0);
                    ExplorerTests.Answering<SetupServerForm>(() => Invoke(dialog.Explorer, "OnEditItem", null, null), form =>
                    {
                        Field<DevExpress.XtraEditors.TextEdit>(form, "tbx_Name").EditValue = "Renamed";
                        Invoke(form, "btn_Ok_Click", form, EventArgs.Empty);
                    });
                    (ok ? dialog.AcceptButton : dialog.CancelButton).PerformClick();
                });
                var own = added.IndividualSettings.OfType<ModIndSettings>().Single();
                Assert.Equal(ok ? "Renamed" : "Stand-in", own.ServersOnly.Single().Name);
                Assert.Equal(ok, added.Settings.CurrentScheme.WasModified);
            }
        }

        /// <summary>The downloads queue panel lists a task queued in its provider by the task's name.</summary>
        [Fact]
        public void DownloadsQueueShowsTheQueuedTasksName()
        {
            var queue = Panel<DownloadsQueueForm>(Opened("operator", "pw"));
            using (var host = new System.Windows.Forms.Form())
            {
                var shownIn = queue.Parent;
                queue.Parent = host;
                host.Show();
                // the module's own tasks can't be made here (their ids take a hidden-string format): a task as the queue reads it
                var task = new Moq.Mock<RennoNo.UI.Module.Loading.LoadingTask.IFileLoadingTask>();
                task.Setup(t => t.Name).Returns("Night loading");
                queue.FileLoadingTaskProvider.Add(task.Object);
                var grid = Field<DevExpress.XtraGrid.GridControl>(queue, "fileLoadingTaskGrid");
                Assert.True(Pump(() => grid.DisplayedRows.Length == 1));
                Assert.Equal("Night loading", grid.DisplayedRows[0][1]);
                queue.Parent = shownIn;
            }
        }

        /// <summary>A monthly loading on day 10 and on the last day: after the 15th it runs on that month's last day.</summary>
        [Fact]
        public void MonthlyLoadingOnTheLastDayRunsAtTheEndOfTheCurrentMonth()
        {
            var period = new MonthlyPeriodSetting { MonthDays = new uint[] { 10 }, LastDay = true, Time = TimeSpan.FromHours(3) };
            Assert.Equal(new DateTime(2024, 1, 31, 3, 0, 0), period.CalcNextRunDateTime(new DateTime(2024, 1, 15, 8, 0, 0)));
        }
    }
}
