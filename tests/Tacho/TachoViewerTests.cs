using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using AGInterfaces;
using AutoGRAPHTacho.UI;
using DataLoader;
using Moq;
using Tests.Hosting;
using Xunit;

namespace Tests.Tacho
{
    /// <summary>The tachograph viewer's panel in the running shell: driver card files from disk, from the server and from a card reader.</summary>
    public class TachoViewerTests
    {
        static AutoGRAPHShell.InstalledModule added;

        static MainPanel Panel()
        {
            // the main window's window made, as in the program: the progress popup's calls from the fetch's worker run on its thread
            Assert.NotEqual(IntPtr.Zero, ModuleHostingTests.MainWindow().Handle);
            added = ModuleHostingTests.OpenSchemeWith(ModuleJobsHostingTests.ModuleClass("AutoGRAPHTacho.UI"), null);
            var panel = Assert.IsType<MainPanel>(Assert.Single(((AGInterfaces.UI.IAutoGRAPHShell)added.ShellProvider).GetMyPanels()));
            Assert.NotEqual(IntPtr.Zero, panel.Handle);
            return panel;
        }

        static T Field<T>(object owner, string name) => ModuleJobsHostingTests.Field<T>(owner, name);

        static object Call(object owner, string name, params object[] args) =>
            owner.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(owner, args);

        /// <summary>Runs the action while a timer answers each dialog that shows (with its text) by the given handler.</summary>
        static List<string> Answering(Func<Form, bool> answer, Action action) => Answering(answer, seen => action());

        /// <summary>As above; the action is handed the texts seen so far, so it can wait for them.</summary>
        static List<string> Answering(Func<Form, bool> answer, Action<List<string>> action)
        {
            var seen = new List<string>();
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += delegate
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Modal).ToList())
                    {
                        var text = box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                        seen.Add(text != null ? (string)text.GetValue(box) : box.Name);
                        if (!answer(box)) box.Close();
                    }
                };
                timer.Start();
                action(seen);
            }
            return seen;
        }

        [Fact]
        public void DriverCardFilesOpenedFromDiskAreListed()
        {
            var panel = Panel();
            string folder = Path.Combine(Path.GetTempPath(), "ddd-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string first = Path.Combine(folder, "Driver1.ddd"), second = Path.Combine(folder, "Driver2.ddd");
            File.WriteAllBytes(first, new byte[] { 0x76, 0x01, 0x02 });
            File.WriteAllBytes(second, new byte[] { 0x76, 0x06, 0x05, 0x04 });

            var files = Call(panel, "LoadFiles", new[] { first, second, Path.Combine(folder, "missing.ddd") }, null);
            Call(panel, "LoadCompleted", typeof(Task).GetMethod("FromResult").MakeGenericMethod(files.GetType()).Invoke(null, new[] { files }));

            var listed = Assert.IsAssignableFrom<IEnumerable<DFileInfo>>(Field<DevExpress.XtraGrid.GridControl>(panel, "gridControl").DataSource).ToArray();
            Assert.Equal(new[] { "Driver1", "Driver2" }, listed.Select(f => f.DriverName));
            Assert.Equal(new[] { first, second }, listed.Select(f => f.FileName));
            Assert.Equal(listed, (IEnumerable<DFileInfo>)Field<DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit>(panel, "mainLookUpRepository").DataSource);
            Assert.Equal(panel.str_NewFilesArrived + ": 2", Field<DevExpress.XtraBars.BarItem>(panel, "statusStaticItem").Caption);
            Directory.Delete(folder, true);
        }

        [Fact]
        public void FilesThatCanNotBeReadStillEndTheProgress()
        {
            var panel = Panel();
            var progress = Field<DevExpress.XtraBars.BarEditItem>(panel, "marqueeEditItem");
            progress.Visibility = DevExpress.XtraBars.BarItemVisibility.Always; // as while the files are read
            var loaded = Field<System.Threading.ManualResetEvent>(panel, "driverEvent");
            loaded.Reset();

            Call(panel, "LoadCompleted", Task.FromException<DriverCardDDDFiles>(new IOException("The data folder can't be read")));

            Assert.Equal(DevExpress.XtraBars.BarItemVisibility.Never, progress.Visibility);
            Assert.True(loaded.WaitOne(0));
        }

        [Fact]
        public void FileFetchedFromTheDataServerShowsTheRefusedConnection()
        {
            var panel = Panel();
            var server = new Mock<IServerLoader>();
            server.Setup(s => s.GetServerInfo()).Returns(new HostSetting { Host = "127.0.0.1", Port = 2230, Login = "driver", Version = AGInterfaces.ServerVersion.V30 });
            var device = new ENode(new GroupOrElementInfo { GUID = Guid.NewGuid(), Name = "Truck", Type = GroupNodeType.Device }, 1001)
            {
                Files = new ResponseFileItem[] { new ResponseFileItem(null, "card.ddd") { DeviceID = 1001, Source = FileSource.Tacho, Length = 2048 } }
            };

            object previous = ModuleJobsHostingTests.State("AppSettings", added.Settings); // the shell's proxy settings
            List<string> shown;
            try
            {
                shown = Answering(box => false, seen =>
                {
                    Call(panel, "DownloadFiles", new Dictionary<IServerLoader, List<ENode>> { { server.Object, new List<ENode> { device } } });
                    // the message box is answered (closed) as soon as it shows: wait for its text
                    for (int i = 0; i < 400 && seen.Count == 0; i++)
                    {
                        Application.DoEvents();
                        System.Threading.Thread.Sleep(50);
                    }
                    Application.DoEvents();
                });
            }
            finally
            {
                ModuleJobsHostingTests.State("AppSettings", previous);
            }

            Assert.Contains("The server 127.0.0.1:2230 refused the connection.", shown);
        }

        [Fact]
        public void ServerFilesDialogWithNoServerItCanAskIsUsable()
        {
            var panel = Panel();
            var server = new Mock<IServerLoader>(); // a server of an older version: no files can be asked of it
            server.Setup(s => s.GetServerInfo()).Returns(new HostSetting { Host = "127.0.0.1", Port = 2230, Login = "driver", Version = AGInterfaces.ServerVersion.V17 });
            var device = new ENode(new GroupOrElementInfo { GUID = Guid.NewGuid(), Name = "Truck", Type = GroupNodeType.Device }, 1001);

            using (var dialog = new LoadFromServer(added.ShellProvider))
            {
                Call(dialog, "Init", new[] { device }, new[] { server.Object });
                dialog.Show(); // its load asks the servers for the files

                Assert.True(ModuleJobsHostingTests.Pump(() => dialog.tree.Enabled));
            }
        }

        [Fact]
        public void NoCardReaderIsFoundAndThePanelSaysSo()
        {
            var panel = Panel();
            Field<System.Threading.ManualResetEvent>(panel, "_readerWatcher").Set(); // one look, then the watch ends
            // the panel's own watch may have looked first (its caption waits for this thread): this look reports again
            typeof(MainPanel).GetField("_lastReaders", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(panel, new string[] { null });

            Call(panel, "watchReaders");

            Assert.Empty(Field<string[]>(panel, "_lastReaders"));
            var reader = Field<DevExpress.XtraBars.BarItem>(panel, "iconStaticItem");
            Assert.Equal(panel.str_NoReaders, reader.Caption);
            Assert.Equal(DevExpress.XtraBars.BarItemVisibility.Always, reader.Visibility);
            Assert.False(Field<DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit>(panel, "filterLookUpRepository").Enabled);
        }

        [Fact]
        public void CardsPinIsAskedInThePinDialog()
        {
            var panel = Panel();
            string pin = null;
            // the program's settings, as the program has them while its panels paint in the dialog's loop
            object previous = ModuleJobsHostingTests.State("AppSettings", added.Settings);
            try
            {
                Answering(form =>
                {
                    var dialog = form as EnterPinCode;
                    if (dialog == null) return false;
                    dialog.txPIN.Text = "4711";
                    dialog.DialogResult = DialogResult.OK;
                    return true;
                }, () => pin = (string)Call(panel, "getIdFromEf0201", Tachograph.TA_CardType.Driver, "IVANOV IVAN", DateTime.Today, "", "", "", 3));
            }
            finally
            {
                ModuleJobsHostingTests.State("AppSettings", previous);
            }

            Assert.Equal("4711", pin);
        }
    }
}
