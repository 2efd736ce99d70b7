using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using AGInterfaces;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.UI.Classes;
using GlobalSettings = AutoGRAPHShell.Classes.GlobalSettings;
using Xunit;

namespace Tests.Shell
{
    /// <summary>
    /// The shell provider each module gets (the base without windows): the module's settings on the element tree,
    /// the element tree itself, and the changes handed on to the modules.
    /// </summary>
    public class ShellProviderTests
    {
        private class TestSettings : IAutoGRAPHSettings
        {
            public string[] Descriptions => new string[0];
        }

        /// <summary>Not marked with [ModuleInfo], so module discovery does not list it.</summary>
        private class RecordingModule : global::AGInterfaces.UI.IAutoGRAPHModule
        {
            public readonly List<Tuple<SettingsType, ElementType, PrevSettingsDelegates>> Changes = new List<Tuple<SettingsType, ElementType, PrevSettingsDelegates>>();

            public void Initialize(IAutoGRAPHShell shellProvider) { }
            public void Close(IAutoGRAPHShell shellProvider) { }
            public IAutoGRAPHSettings[] GetSettingsObject(IAutoGRAPHShell shellProvider, SettingsType type, ElementType element) => new IAutoGRAPHSettings[] { new TestSettings() };
            public void FireChanges(IAutoGRAPHShell shellProvider, SettingsType types, ElementType element, PrevSettingsDelegates previousSettings, Guid senderGuid)
            {
                Changes.Add(Tuple.Create(types, element, previousSettings));
            }
            public SettingsValidateResult SettingsObjectValidate(IAutoGRAPHShell shellProvider, object settings, List<string> messages, Guid senderGuid) => null;
            public void ImportSettings(ElementType element, string source, Dictionary<string, string> values, object first, object second,
                ref object third, ref object fourth, ref object fifth, ref object sixth, int version) { }
            public IEnumerable<IAutoGRAPHSettings> GetAffectCalculationSettings(IAutoGRAPHShell shellProvider, Guid senderGuid) => null;
            public Tuple<string, string> RecommendedClassName(Type selectorType) => null;
            public global::AGInterfaces.UI.ModuleControl[] GetModuleControls(global::AGInterfaces.UI.IAutoGRAPHShell shellProvider, SettingsType type, ElementType element,
                global::AGInterfaces.UI.ModuleControlsFlags flags, object modCom, object modInd, object grpCom, object elmCom) => null;
            public void ServerLog(global::AGInterfaces.UI.IAutoGRAPHShell shellProvider, global::AGInterfaces.UI.ServerLog serverLog, HostSetting hostSetting, Guid senderGuid) { }
        }

        private static AutoGRAPHShell.InstalledModule Install(GlobalSettings settings, RecordingModule module)
        {
            var info = new ModuleClassInfo(new ModuleInfoAttribute("Recording", "Tests", "Records changes", "Recording", false),
                ModuleType.Normal, typeof(RecordingModule), null, null);
            var installed = new AutoGRAPHShell.InstalledModule("Recording", Guid.NewGuid(), module, info, null, null, settings);
            installed.ShellProvider = installed.CreateShellProvider();
            settings.installedModules.Add(installed);
            return installed;
        }

        [Fact]
        public void ElementTreeIsBuiltAndCutThroughTheShell()
        {
            var settings = new GlobalSettings();
            var module = new RecordingModule();
            var installed = Install(settings, module);
            AGInterfaces.IAutoGRAPHShell shell = installed.ShellProvider;

            var group = new GroupOrElementInfo(GroupNodeType.Group, "Trucks", null);
            var truck = new GroupOrElementInfo(GroupNodeType.Element, "Truck 1", group) { SerialNo = 1234 };
            var sub = new GroupOrElementInfo(GroupNodeType.Group, "Spare", group);
            var spare = new GroupOrElementInfo(GroupNodeType.Element, "Truck 2", sub);

            Assert.True(shell.SetElementNodes(ElementType.Devices, new[] { group, truck, sub, spare }));

            var stored = shell.GetElementNodeInfo(ElementType.Devices, group.GUID);
            Assert.Equal(new[] { "Truck 1", "Spare" }, stored.Children.Select(c => c.Name));
            Assert.Equal(new[] { truck.GUID, sub.GUID }, shell.GetElementNodes(ElementType.Devices, group.GUID, false).Select(n => n.GUID));
            Assert.Equal(3, shell.GetElementNodes(ElementType.Devices, group.GUID, true).Length);
            Assert.Equal(1234, shell.GetSerialNumber(truck.GUID));
            // New nodes get each module's default settings (an element its own sheets'), and the modules hear of the new structure.
            Assert.NotNull(((AutoGRAPHShell.ElementNode)settings.Devices.ElementGuids[truck.GUID]).ElmComSettings.getSettings(installed));
            Assert.Contains(module.Changes, c => c.Item1 == SettingsType.Structure && c.Item2 == ElementType.Devices);

            Assert.True(shell.DeleteElementNodes(ElementType.Devices, new[] { sub.GUID }));
            Assert.Equal(new[] { group.GUID, truck.GUID }, shell.GetElementGuids(ElementType.Devices).Keys);
            Assert.Equal(new[] { "Truck 1" }, shell.GetElementNodeInfo(ElementType.Devices, group.GUID).Children.Select(c => c.Name));
            Assert.False(shell.DeleteElementNodes(ElementType.Devices, new[] { sub.GUID }));
        }

        [Fact]
        public void GroupCommonSettingsReachTheElementsBelowAndChangesCarryThePreviousOnes()
        {
            var settings = new GlobalSettings();
            var module = new RecordingModule();
            AGInterfaces.IAutoGRAPHShell shell = Install(settings, module).ShellProvider;
            var group = new AutoGRAPHShell.ElementNode { GUID = Guid.NewGuid(), Type = GroupNodeType.Group, Name = "Group" };
            var element = new AutoGRAPHShell.ElementNode { GUID = Guid.NewGuid(), Type = GroupNodeType.Element, Name = "Element", Parent = group };
            settings.GeoFences.Set(new[] { group, element });

            var groupSettings = new IAutoGRAPHSettings[] { new TestSettings() };
            shell.SetMySettings(groupSettings, SettingsType.Common, ElementType.GeoFences, group.GUID);

            Assert.Same(groupSettings, shell.GetMySettings(SettingsType.Common, ElementType.GeoFences, element.GUID));
            Assert.Null(shell.GetMySettings(SettingsType.Common, ElementType.GeoFences, element.GUID, InheritType.NoInheritance));
            Assert.Null(shell.GetMySettings(SettingsType.Individual, ElementType.GeoFences, element.GUID));

            var own = new IAutoGRAPHSettings[] { new TestSettings() };
            shell.SetMySettings(own, SettingsType.Common, ElementType.GeoFences, element.GUID);
            Assert.Same(own, shell.GetMySettings(SettingsType.Common, ElementType.GeoFences, element.GUID));
            var change = module.Changes.Last();
            Assert.Equal(SettingsType.Common, change.Item1);
            Assert.Null(change.Item3.getMyPrevSettings(SettingsType.Common, ElementType.GeoFences, element.GUID, InheritType.Default));
            Assert.Same(groupSettings, change.Item3.getMyPrevSettings(SettingsType.Common, ElementType.GeoFences, group.GUID, InheritType.Default));
        }

        [Fact]
        public void FileNamesInsideTheFolderAreKeptRelative()
        {
            AGInterfaces.IAutoGRAPHShell shell = new AutoGRAPHShell.ShellProvider();
            var folder = Path.Combine(Path.GetTempPath(), "sp-folder");
            var inside = Path.Combine(folder, "maps", "a.kml");
            var outside = Path.Combine(Path.GetTempPath(), "b.kml");

            Assert.Equal(Path.Combine("maps", "a.kml"), shell.GetRelativeFileName(folder, inside, true));
            Assert.Equal(inside, shell.GetRelativeFileName(folder, inside, false));
            Assert.Equal(outside, shell.GetRelativeFileName(folder, outside, true));
            Assert.Equal(inside, shell.GetAbsoluteFileName(folder, Path.Combine("maps", "a.kml"), true));
        }

        /// <summary>The user's network settings: use the system proxy, with a login given for the program's own proxy.</summary>
        private class SystemProxyChosen : AutoGRAPHShell.UI.Classes.ModuleProviders.ProxyProvider
        {
            public SystemProxyChosen() : base(new Moq.Mock<ILoggerProvider>().Object) { }

            public override global::AGInterfaces.UI.GetProxyResult GetProxy(ProxyTarget channel) => new global::AGInterfaces.UI.GetProxyResult(
                new NetworkSetting { UseProxy = true, UseSystemProxy = true }, new NetworkLoginPasswordCredential { Login = "settingsuser", Password = "pw" });
        }

        /// <summary>
        /// With the system proxy chosen, the system proxy (here a loopback one asking for a login) is reached with the credentials
        /// stored for it (none here: the user's own sign-in), not with the login given for the program's own proxy.
        /// </summary>
        [Fact]
        public void SystemProxyIsReachedWithTheSystemProxysCredentials()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var requests = new List<string>();
            new Thread(() =>
            {
                try
                {
                    while (true)
                        using (TcpClient client = listener.AcceptTcpClient())
                        {
                            client.ReceiveTimeout = 10000;
                            var reader = new StreamReader(client.GetStream());
                            string request = "", line;
                            while (!string.IsNullOrEmpty(line = reader.ReadLine()))
                                request += line + "\n";
                            lock (requests)
                                requests.Add(request);
                            byte[] answer = System.Text.Encoding.ASCII.GetBytes("HTTP/1.1 407 Proxy Authentication Required\r\nProxy-Authenticate: Basic realm=\"proxy\"\r\nContent-Length: 0\r\nConnection: close\r\n\r\n");
                            client.GetStream().Write(answer, 0, answer.Length);
                        }
                }
                catch (Exception) { } // the listener stopped
            }) { IsBackground = true }.Start();
            string systemProxy = Environment.GetEnvironmentVariable("http_proxy");
            Environment.SetEnvironmentVariable("http_proxy", "http://localhost:" + ((IPEndPoint)listener.LocalEndpoint).Port);
            try
            {
                var provider = new SystemProxyChosen();
                Assert.True(provider.CreateProxyClient(ProxyTarget.Server).Credential.WinAuth);
                Assert.Throws<WebException>(() => provider.CreateSocket(ProxyTarget.Server, "example.invalid", 5000));
                lock (requests)
                {
                    Assert.NotEmpty(requests);
                    Assert.DoesNotContain(requests, r => r.Contains("Proxy-Authorization"));
                }
            }
            finally
            {
                Environment.SetEnvironmentVariable("http_proxy", systemProxy);
                listener.Stop();
            }
        }

        /// <summary>A module's progress notice shown with a button text offers that button; pressing it asks the work to stop.</summary>
        [Fact]
        public void ProgressNoticeShownWithAButtonTextLetsTheUserCancel()
        {
            _ = Tests.Hosting.ModuleHostingTests.MainWindow().Handle; // the notice is shown through the main window
            AGInterfaces.IAsyncProgressPopup popup = new AutoGRAPHShell.UI.Classes.ShellProvider().CreateAsyncPopup();
            Assert.True(popup.Show("Downloading", "file.bin", "Cancel"));
            var alert = System.Windows.Forms.Application.OpenForms.OfType<DevExpress.XtraBars.Alerter.AlertForm>().Last();
            try
            {
                alert.Controls.OfType<DevExpress.XtraEditors.SimpleButton>().Single(b => b.Text == "Cancel").PerformClick();
                Assert.True(popup.CancelRequested);
            }
            finally
            {
                if (!alert.IsDisposed)
                    alert.Close();
            }
        }
    }
}
