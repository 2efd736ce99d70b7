using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.UI.Controls;
using AutoGRAPHShell.UI.Extenders;
using AutoGRAPHShell.UI.SchemesSynchronization;
using DevExpress.XtraEditors;
using DryIoc;
using ServerProtocol.Structure;
using ServerProtocol.Universal;
using ServerProtocol.Universal.DataLoaders;
using Xunit;
using GlobalSettings = AutoGRAPHShell.Classes.GlobalSettings;

namespace Tests.Shell
{
    /// <summary>
    /// The start form's sign-in and what it keeps on disk: the connections made recently and the server a scheme
    /// was taken from.
    /// </summary>
    public class StartFormTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "ag-start-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
        private readonly string previousUserDataFolder = GlobalSettings.userDataFolder;
        private readonly string previousCommonDataFolder = GlobalSettings.commonDataFolder;
        private readonly Container previousContainer = GlobalSettings.Container;
        private static readonly FieldInfo AppSettingsField = typeof(AuthControl).Assembly.GetType("AppState", true).GetField("AppSettings", BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);
        private readonly object previousAppSettings = AppSettingsField.GetValue(null);

        public StartFormTests()
        {
            Directory.CreateDirectory(folder);
            GlobalSettings.userDataFolder = folder;
            GlobalSettings.commonDataFolder = folder;
            var container = new Container();
            container.RegisterInstance<NLog.ILogger>(NLog.LogManager.GetLogger("test"));
            GlobalSettings.Container = container;
            // the program's settings, which the sign-in asks for the proxy to the server
            AppSettingsField.SetValue(null, new AutoGRAPHShell.UI.Classes.GlobalSettings());
        }

        public void Dispose()
        {
            GlobalSettings.userDataFolder = previousUserDataFolder;
            GlobalSettings.commonDataFolder = previousCommonDataFolder;
            GlobalSettings.Container = previousContainer;
            AppSettingsField.SetValue(null, previousAppSettings);
            Directory.Delete(folder, true);
        }

        private static RecentConnectionInfo Connection(string host, string login, DateTime created)
        {
            return new RecentConnectionInfo { Host = host, Login = login, Password = "secret", Created = created };
        }

        [Fact]
        public void RecentConnectionsAreKeptNewestFirstWithoutRepeatsOrExpiredOnes()
        {
            string file = Path.Combine(folder, "recent.xml");
            const string collection = "AutoGRAPHShell.UI.Controls.AuthControl";

            RecentStorage storage = RecentStorageExtenders.Load(file);
            storage.SetValues(collection, Connection("old.example", "driver", DateTime.UtcNow.AddDays(-40)));
            storage.SetValues(collection, Connection("server.example", "operator", DateTime.UtcNow.AddMinutes(-5)));
            storage.SetValues(collection, Connection("other.example", "operator", DateTime.UtcNow.AddMinutes(-2)));
            storage.SetValues(collection, Connection("SERVER.example", "operator", DateTime.UtcNow));

            Assert.DoesNotContain("secret", File.ReadAllText(file));

            RecentStorage loaded = RecentStorageExtenders.Load(file);
            var hosts = loaded.GetValues(collection).Select(c => c.Host).ToArray();
            Assert.Equal(new[] { "SERVER.example", "other.example" }, hosts);
            Assert.Equal("secret", loaded.GetValues(collection).First().Password);
            Assert.Empty(loaded.GetValues("another window"));

            loaded.RemoveValues(collection, Connection("other.example", "operator", DateTime.UtcNow));
            Assert.Equal(new[] { "SERVER.example" }, RecentStorageExtenders.Load(file).GetValues(collection).Select(c => c.Host));
        }

        [Fact]
        public void WheelDownOverASchemeAtTheBottomOfTheServerListKeepsItAtTheBottom()
        {
            using (var form = new Form { Width = 200, Height = 200 })
            {
                var list = new AutoGRAPHShell.UI.StartForm.CustomXtraScrollableControl { Dock = DockStyle.Fill };
                var scheme = new Panel { Height = 1000, Dock = DockStyle.Top };
                list.Controls.Add(scheme);
                form.Controls.Add(list);
                list.EnableScrollOnMouseWheel();
                form.Show();
                list.VerticalScroll.Value = list.VerticalScroll.Maximum - 10;

                typeof(Control).GetMethod("OnMouseWheel", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(scheme, new object[] { new MouseEventArgs(MouseButtons.None, 0, 10, 10, -120) });

                Assert.Equal(list.VerticalScroll.Maximum, list.VerticalScroll.Value);
            }
        }

        [Fact]
        public void DamagedRecentFileGivesAnEmptyStorageThatSavesAgain()
        {
            string file = Path.Combine(folder, "recent.xml");
            File.WriteAllBytes(file, new byte[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16 });

            RecentStorage storage = RecentStorageExtenders.Load(file);
            Assert.Empty(storage.GetValues("window"));

            storage.SetValues("window", Connection("server.example", "operator", DateTime.UtcNow));
            Assert.Single(RecentStorageExtenders.Load(file).GetValues("window"));
        }

        [Fact]
        public void SchemeServerIsRememberedEncryptedPerScheme()
        {
            Guid scheme = Guid.NewGuid();
            var connection = new RecentConnectionInfo { Host = "127.0.0.1", Port = 2231, Login = "operator", Password = "pa55word" };

            SchemeServerInfoCrypt.SaveDataToFile(scheme, connection);

            string saved = Directory.GetFiles(folder, "*.pwd", SearchOption.AllDirectories).Single();
            Assert.DoesNotContain("pa55word", File.ReadAllText(saved));
            RecentConnectionInfo loaded = SchemeServerInfoCrypt.LoadDataFromFile(scheme);
            Assert.Equal(connection, loaded);
            Assert.Equal("pa55word", loaded.Password);

            Assert.Null(SchemeServerInfoCrypt.LoadDataFromFile(Guid.NewGuid()));
            File.WriteAllBytes(saved, new byte[] { 9, 9, 9 });
            Assert.Null(SchemeServerInfoCrypt.LoadDataFromFile(scheme));
        }

        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        /// <summary>
        /// Signs in on the start form's sign-in control and waits (pumping messages) for its answer and for the sign-in's task to
        /// unlock the layout after it (invoked on this thread: left unpumped, the task waits forever and the test domain never unloads).
        /// </summary>
        private static object SignIn(string host, string login)
        {
            using (var form = new Form())
            using (var auth = new AuthControl(new DataLoaderCreator(new AccessTokenRepository())))
            {
                object answer = null;
                auth.Authenticated += (s, e) => answer = e.DataLoader;
                auth.Error += (s, e) => answer = e.Message;
                form.Controls.Add(auth);
                form.Show();
                Application.DoEvents();

                Field<ComboBoxEdit>(auth, "ledtNetAddress").Text = host;
                Field<ComboBoxEdit>(auth, "txtLogin").Text = login;
                Field<TextEdit>(auth, "txtPassword").Text = "pa55word";
                Field<CheckEdit>(auth, "chRemember").Checked = true;
                Field<SimpleButton>(auth, "btnConnect").PerformClick();

                var clock = Stopwatch.StartNew();
                while ((answer == null || !Field<Control>(auth, "layoutControl").Enabled) && clock.Elapsed < TimeSpan.FromSeconds(10))
                    Application.DoEvents();
                return answer;
            }
        }

        [Fact]
        public void SignInReachesTheStandInServerOnThisMachineOnly()
        {
            var loader = Assert.IsAssignableFrom<IDataLoader>(SignIn("127.0.0.1", "operator"));
            Assert.Equal("127.0.0.1", loader.Host);
            Assert.Equal("operator", loader.Username);
            Assert.Equal(SchemeAccessResult.OK, loader.GetSchemeLoader().GetSchemeList(null).Result);

            // remembered for the next time, where the main window's server connection reads it
            var recent = RecentStorageExtenders.Load(GlobalSettings.userDataFolder + @"\recent.xml").GetValues(typeof(AuthControl).FullName);
            Assert.Contains(recent, c => c.Host == "127.0.0.1" && c.Login == "operator");

            Assert.Equal(ServerErrorCode.NetworkError.ToString(), SignIn("elsewhere.invalid", "operator"));
        }

        [Fact]
        public void NetworkSettingsWindowKeepsNoProxyWithoutHostOnOk()
        {
            var settingsChanged = 0;
            var appSettings = (AutoGRAPHShell.UI.Classes.GlobalSettings)AppSettingsField.GetValue(null);
            appSettings.OnNetworkSettingsChanged += () => settingsChanged++;
            using (var settings = new AutoGRAPHShell.UI.NetworkSettings())
            {
                settings.Show();
                Field<CheckEdit>(settings, "checkEditProxyUse").Checked = true;
                Field<TextEdit>(settings, "textEditProxyHost").Text = "";
                Field<SimpleButton>(settings, "simpleButtonOK").PerformClick();
            }
            Assert.Equal(0, settingsChanged);
            Assert.False(File.Exists(AutoGRAPHShell.Classes.GlobalSettings.settingsFilePerSystem));
        }

        [Fact]
        public void SignInTakesTheProxySetInTheNetworkSettingsWindow()
        {
            int echo = Tests.SocksPart.SocksTests.StartEcho(), proxy = Tests.SocksPart.SocksTests.Serve(Tests.SocksPart.SocksTests.HttpConnectProxy);
            using (var settings = new AutoGRAPHShell.UI.NetworkSettings())
            {
                settings.Show();
                Field<CheckEdit>(settings, "checkEditProxyUse").Checked = true;
                Field<TextEdit>(settings, "textEditProxyHost").Text = "127.0.0.1";
                Field<SpinEdit>(settings, "spinEditProxyPort").Value = proxy;
                Field<LookUpEdit>(settings, "lookUpEditProxyVersion").EditValue = AGInterfaces.ProxyVersion.GWTProxy;
                Field<SimpleButton>(settings, "simpleButtonOK").PerformClick();
            }
            var clock = Stopwatch.StartNew();
            var load = typeof(AutoGRAPHShell.UI.Classes.GlobalSettings).GetMethod("LoadNetworkSetting", BindingFlags.Static | BindingFlags.NonPublic);
            while (((AGInterfaces.NetworkSetting)load.Invoke(null, null)).ProxyPort != proxy && clock.Elapsed < TimeSpan.FromSeconds(5))
                System.Threading.Thread.Sleep(50);

            var loader = Assert.IsAssignableFrom<IDataLoader>(SignIn("127.0.0.1", "operator"));
            using (var tunnel = loader.ProxyClient.Connect(Tests.SocksPart.SocksTests.EchoHost, echo))
                Assert.Equal("hello", Tests.SocksPart.SocksTests.RoundTrip(tunnel.Stream));
        }
}
}
