using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AutoGRAPHShell.UI;
using DevExpress.XtraBars;
using DryIoc;
using Xunit;
using UIGlobalSettings = AutoGRAPHShell.UI.Classes.GlobalSettings;

namespace Tests.Shell
{
    /// <summary>
    /// The main window's jobs (desktops, view toggles, full screen, languages, shell settings, recovery, updates), each
    /// through the handler its menu item calls, on the main window as Main builds it with a new scheme open.
    /// </summary>
    public partial class MainWindowViewJobsTests : IClassFixture<MainWindowViewJobsTests.Cleanup>
    {
        /// <summary>After the class: the window goes and the program's state is left as the other tests find it (no main window, the settings they had): a later scheme load whose modules report an error would show it in a message box no one closes.</summary>
        public sealed class Cleanup : IDisposable
        {
            static readonly string[] Names = { "MainWindow", "FullScreenWindow", "SplashWindow", "AppCore", "AppSettings" };
            readonly object[] before = Names.Select(n => AppState.GetField(n, Any).GetValue(null)).ToArray();
            readonly Container container = AutoGRAPHShell.Classes.GlobalSettings.Container;
            readonly object constructor = typeof(AutoGRAPHShell.Classes.GlobalSettingsConstructor).GetField("instance", Any).GetValue(null);
            readonly string languages = AutoGRAPHShell.Classes.GlobalSettings.intLanguagesFolder;

            public void Dispose()
            {
                if (main == null)
                    return;
                // only the windows of this thread: hiding one made on another (an earlier test's) waits on X for ever under Mono
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => !f.InvokeRequired).ToList())
                    form.Hide();
                for (int i = 0; i < Names.Length; i++)
                    AppState.GetField(Names[i], Any).SetValue(null, before[i]);
                AutoGRAPHShell.Classes.GlobalSettings.Container = container;
                typeof(AutoGRAPHShell.Classes.GlobalSettingsConstructor).GetField("instance", Any).SetValue(null, constructor);
                AutoGRAPHShell.Classes.GlobalSettings.intLanguagesFolder = languages;
                Application.ThreadException -= OnThreadException;
                main = null;
            }
        }

        static void OnThreadException(object sender, System.Threading.ThreadExceptionEventArgs e) => Errors.Add(e.Exception);

        const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance;
        static readonly Assembly Shell = typeof(MainForm).Assembly;
        static readonly Type AppState = Shell.GetType("AppState", true);
        static MainForm main;

        /// <summary>What the window's handlers threw (Main hands these to the settings' runtime-event handler, which logs them).</summary>
        static readonly System.Collections.Generic.List<Exception> Errors = new System.Collections.Generic.List<Exception>();

        static object State(string name) => AppState.GetField(name, Any)?.GetValue(null) ?? AppState.GetProperty(name, Any).GetValue(null);

        static void SetState(string name, object value) => AppState.GetField(name, Any).SetValue(null, value);

        static object Call(Type type, string name, params object[] args) =>
            type.GetMethods(Any).Single(m => m.Name == name && m.GetParameters().Length == args.Length).Invoke(null, args);

        static T Field<T>(object target, string name) => (T)target.GetType().GetField(name, Any).GetValue(target);

        /// <summary>Main's steps up to Application.Run (030 AppStartup.Main.cs), then a new scheme opened as the start form opens it.</summary>
        static MainForm MainWindow()
        {
            if (main != null)
                return main;
            Tests.Hosting.ModuleHostingTests.GiveTheDomainAnEntryAssembly();
            Application.ThreadException += OnThreadException;
            var container = new Container();
            AutoGRAPHShell.Classes.GlobalSettings.Container = container;
            container.RegisterInstance(typeof(NLog.ILogger), NLog.LogManager.GetLogger("Tests"));
            Call(typeof(UIGlobalSettings), "InitializeEnvironment", null, null);
            Call(typeof(UIGlobalSettings), "InitializeFolders");
            var config = new BrariNo.SystemConfiguration.SystemConfiguration(null, Shell.GetName().Version);
            SetState("SystemConfig", config);
            var settings = new UIGlobalSettings();
            SetState("AppSettings", settings);
            Call(typeof(UIGlobalSettings), "LoadSettings");
            // the program's constructor is the UI one (other test classes may have made the base one first)
            var instance = typeof(AutoGRAPHShell.Classes.GlobalSettingsConstructor).GetField("instance", Any);
            if (!(instance.GetValue(null) is AutoGRAPHShell.UI.Classes.GlobalSettingsConstructor))
                instance.SetValue(null, null);
            var constructor = AutoGRAPHShell.Classes.GlobalSettingsConstructor.GetInstance<AutoGRAPHShell.UI.Classes.GlobalSettingsConstructor>();
            SetState("SettingsConstructor", constructor);
            Call(AppState, "RegisterServices");
            main = new MainForm();
            SetState("MainWindow", main);
            container.RegisterInstance(typeof(AGInterfaces.IStorage), Call(AppState, "CreateStorage"), IfAlreadyRegistered.Replace);
            SetState("SplashWindow", new SplashForm { Owner = main });
            var fullScreen = new FullScreenForm();
            SetState("FullScreenWindow", fullScreen);
            SetState("AppCore", Activator.CreateInstance(Shell.GetType("SchemeShellController", true), config, settings, constructor,
                new AutoGRAPHShell.Classes.LoggerProvider(null), main, fullScreen));
            // one language pack beside the program's own (the program ships none)
            string languages = Path.Combine(Path.GetTempPath(), "jobs-tests-languages-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(languages);
            File.WriteAllText(Path.Combine(languages, "AutoGRAPHShell.DE.info.xml"),
                "<autographLanguage Name=\"Deutsch\"><context><languageName value=\"German\" /></context></autographLanguage>");
            AutoGRAPHShell.Classes.GlobalSettings.intLanguagesFolder = languages + Path.DirectorySeparatorChar;
            // the user's choice not to see the start form at startup (read in Load): the window opens a new scheme itself
            main.Load += (s, e) => AutoGRAPHShell.UI.StartForm.StartForm.ShowAtStartup = false;
            main.Show();
            for (var until = DateTime.Now.AddSeconds(30); State("AppSettings") is UIGlobalSettings open && open.CurrentScheme == null && DateTime.Now < until;)
                Application.DoEvents();
            Unchanged();
            return main;
        }

        /// <summary>The new scheme taken as unchanged, so that no question whether to save it waits on a click.</summary>
        static void Unchanged() => ((AutoGRAPHShell.UI.Classes.GlobalSettings)State("AppSettings")).CurrentScheme.WasModified = false;

        static void Click(string item)
        {
            Unchanged();
            Errors.Clear();
            Field<BarItem>(main, item).PerformClick();
            Application.DoEvents();
            Assert.Empty(Errors);
        }

        /// <summary>Clicks the item; each window it opens meanwhile is handed to <paramref name="answer"/> (which closes it).</summary>
        static System.Collections.Generic.List<string> ClickAnswering(string item, Action<Form> answer) => Answering(() => Click(item), answer);

        /// <summary>Does the step; each window it opens meanwhile is handed to <paramref name="answer"/> (which closes it).</summary>
        static System.Collections.Generic.List<string> Answering(Action step, Action<Form> answer)
        {
            var seen = new System.Collections.Generic.List<string>();
            var before = Application.OpenForms.Cast<Form>().ToList();
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Visible && !before.Contains(f)).ToList())
                {
                    seen.Add(form.GetType().Name);
                    before.Add(form);
                    answer(form);
                }
            };
            timer.Start();
            try
            {
                step();
            }
            finally
            {
                timer.Stop();
            }
            return seen;
        }

        static System.Collections.Generic.List<AutoGRAPHShell.Layout> Layouts => (System.Collections.Generic.List<AutoGRAPHShell.Layout>)State("Layouts");

        static string Desktop(MainForm window) => ((AGInterfaces.StoreMultiCaption)typeof(CustomMainForm).GetProperty("CurrentDesktopName", Any).GetValue(window)).IndividualCaption;

        static void SaveDesktopAs(string name) => ClickAnswering("addSchemeItem", form =>
        {
            Field<DevExpress.XtraEditors.TextEdit>(form, "captionTextEdit").Text = name;
            Field<DevExpress.XtraEditors.SimpleButton>(form, "okButton").PerformClick();
        });

        /// <summary>File > save; a scheme not stored yet is named (as offered).</summary>
        static void Save() => ClickAnswering("saveDesktopItem", form => Field<DevExpress.XtraEditors.SimpleButton>(form, "saveBtn").PerformClick());

        /// <summary>The desktop list as the Desktops menu shows it (the look-up editor of its first sub-menu) handed to <paramref name="use"/>; the menu closes after.</summary>
        static void InDesktopList(MainForm window, Action<DevExpress.XtraEditors.LookUpEdit> use)
        {
            var desktops = Tests.Start.StartupTests.Descendants(window).OfType<ToolStrip>().SelectMany(s => s.Items.OfType<ToolStripDropDownItem>())
                .First(i => i.Text == Field<BarItem>(window, "desktopsMenuItem").Caption);
            desktops.ShowDropDown();
            var sub = desktops.DropDownItems.OfType<ToolStripDropDownItem>().First(i => i.Text == Field<BarItem>(window, "updatesMenuItem").Caption);
            sub.ShowDropDown();
            use(sub.DropDownItems.OfType<ToolStripControlHost>().Select(h => h.Control).OfType<DevExpress.XtraEditors.LookUpEdit>().Single());
            desktops.HideDropDown();
        }

        [Fact]
        public void DesktopsAreSavedAndSwitched()
        {
            MainForm window = MainWindow();
            SaveDesktopAs("Desk A");
            SaveDesktopAs("Desk B");
            Assert.Contains(Layouts, l => l.Caption == "Desk A");
            Assert.Equal("Desk B", Desktop(window));

            // the desktop list (Desktops menu > its first sub-menu) of the saved scheme drops down its desktops, the current one
            // selected and as many rows as its QueryPopUp handler sets; the desktop picked there is shown, and is the current one
            // once the scheme is saved and opened again (File > the scheme's item)
            Save();
            InDesktopList(window, list =>
            {
                list.ShowPopup();
                var rows = (ListBox)((Form)typeof(DevExpress.XtraEditors.PopupBaseEdit).GetProperty("PopupForm", Any).GetValue(list)).Controls[0];
                Assert.Equal(Layouts.Count, rows.Items.Count);
                Assert.Equal(Layouts.Count, list.Properties.DropDownRows);
                Assert.Equal(Layouts.FindIndex(l => l.Caption == "Desk B"), rows.SelectedIndex);
                rows.SelectedIndex = Layouts.FindIndex(l => l.Caption == "Desk A");
                typeof(Control).GetMethod("OnClick", Any).Invoke(rows, new object[] { EventArgs.Empty });
                Application.DoEvents();
            });
            Assert.Equal("Desk A", Desktop(window));
            Save();
            var scheme = ((UIGlobalSettings)State("AppSettings")).CurrentScheme;
            Field<BarSubItem>(window, "helpMenuItem").ItemLinks.Select(l => l.Item).First(i => i.Tag == scheme).PerformClick();
            Application.DoEvents();
            Assert.Equal("Desk A", Desktop(window));

            // Desktops > delete: the current desktop goes, another of the scheme's is shown
            Click("deleteSchemeItem");
            Assert.DoesNotContain(Layouts, l => l.Caption == "Desk A");
            Assert.Contains(Layouts, l => l.Caption == Desktop(window));

            // a scheme opened again names its desktop by a caption read back from its file: the same desktop is current
            typeof(CustomMainForm).GetProperty("CurrentDesktopName", Any).SetValue(window, new AGInterfaces.StoreMultiCaption(Layouts.First(l => l.Caption == "Desk B").LayoutCaption));
            Assert.Equal("Desk B", Desktop(window));

            // the classic desktop: the scheme is shown again with it
            Click("autoSaveItem2");
            Assert.True((bool)typeof(CustomMainForm).GetProperty("ClassicDesktopIsOn", Any).GetValue(window));
        }

        /// <summary>Desktops > save desktop on the current desktop, a translation added, the resave box's OK: the desktop stays current and keeps it.</summary>
        [Fact]
        public void CurrentDesktopSavedAgainKeepsItsNewTranslation()
        {
            MainForm window = MainWindow();
            SaveDesktopAs("Desk T");
            var seen = ClickAnswering("addSchemeItem", form =>
            {
                if (form is DesktopEditCaptionForm)
                {
                    Field<BindingSource>(form, "translationsBindingSource").Add(new AutoGRAPHShell.Classes.LngItem("DE", "Bureau"));
                    Field<DevExpress.XtraEditors.SimpleButton>(form, "okButton").PerformClick();
                }
                else
                    form.DialogResult = DialogResult.OK; // the resave box
            });
            Assert.Equal(new[] { "DesktopEditCaptionForm", "MessageBoxForm" }, seen);
            var current = (AGInterfaces.StoreMultiCaption)typeof(CustomMainForm).GetProperty("CurrentDesktopName", Any).GetValue(window);
            Assert.Equal("Desk T", current?.IndividualCaption);
            Assert.Equal("Bureau", current.TranslateTable["DE"]);
        }

        /// <summary>Tools > shell settings: the window opens at its designed size with OK and Cancel below its layout; the log level,
        /// the statistics check and the calculation threads set in it and OK'd are taken by the shell and kept in the program's config
        /// under the names the shell and the window read them by (an emptied threads box keeps its number); Cancel keeps them; a
        /// number typed above the box's maximum shows as the maximum once the focus leaves the box.</summary>
        [Fact]
        public void ShellSettingsAreTakenAndKept()
        {
            MainWindow();
            System.Drawing.Rectangle client = default, layout = default, ok = default, cancel = default;
            object kept = null;
            var seen = ClickAnswering("configureDeviceItem", form =>
            {
                client = form.ClientRectangle;
                layout = Field<Control>(form, "_layoutControl").Bounds;
                ok = Field<Control>(form, "_cmdOk").Bounds;
                cancel = Field<Control>(form, "_cmdCancel").Bounds;
                Field<DevExpress.XtraEditors.ComboBoxEdit>(form, "_cbeLogLevel").EditValue = Field<string>(form, "str_LogLevelWarn");
                Field<DevExpress.XtraEditors.CheckEdit>(form, "_ceCollectPluginsStatisticInfo").Checked = true;
                var threads = Field<DevExpress.XtraEditors.SpinEdit>(form, "_sprThreadsCount");
                threads.EditValue = 1m;
                threads.Focus();
                threads.MaskBox.Text = ""; // emptied (Ctrl+A, Delete): the box keeps its number (with none OK threw and the window stayed open)
                kept = threads.EditValue;
                Field<DevExpress.XtraEditors.SimpleButton>(form, kept == null ? "_cmdCancel" : "_cmdOk").PerformClick();
            });

            Assert.Equal(new[] { "ShellSettingsForm" }, seen);
            Assert.Equal(1m, kept);
            Assert.True(client.Width >= 617 && client.Height >= 444, "client " + client);
            Assert.True(client.Contains(ok) && client.Contains(cancel) && !layout.IntersectsWith(ok) && !layout.IntersectsWith(cancel), "layout " + layout + ", OK " + ok + ", Cancel " + cancel);
            Assert.Equal(1, ((AutoGRAPHShell.UI.Classes.GlobalSettings)State("AppSettings")).CalculationThreadsCount);
            var path = Assembly.GetEntryAssembly().Location;
            Func<string, string> saved = name => System.Configuration.ConfigurationManager.OpenExeConfiguration(path).AppSettings.Settings[name]?.Value;
            Func<int, string> hidden = id => (string)Call(Shell.GetType("StringDecoder", true), "DecodeString", "", id);
            Assert.Equal("Warn", saved((string)typeof(UIGlobalSettings).GetField("LogLevelKey", Any).GetValue(null)));
            Assert.Equal("True", saved(hidden(60792)));
            Assert.Equal("1", saved(hidden(60850)));

            string shown = null;
            ClickAnswering("configureDeviceItem", form =>
            {
                Field<DevExpress.XtraEditors.CheckEdit>(form, "_ceCollectPluginsStatisticInfo").Checked = false;
                var threads = Field<DevExpress.XtraEditors.SpinEdit>(form, "_sprThreadsCount");
                threads.Focus();
                threads.MaskBox.Text = "1000"; // above the maximum (the processor count), then the focus leaves
                Field<DevExpress.XtraEditors.SimpleButton>(form, "_cmdCancel").Focus();
                shown = threads.MaskBox.Text;
                Field<DevExpress.XtraEditors.SimpleButton>(form, "_cmdCancel").PerformClick();
            });
            Assert.Equal(Environment.ProcessorCount.ToString(), shown);
            Assert.Equal("True", saved(hidden(60792)));
        }

        /// <summary>The shell settings' OLE registration: the registry tool (a stand-in on the PATH that keeps what it is given) imports the registration from a file.</summary>
        [Fact]
        public void OleRegistrationIsImportedFromAFile()
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N")), path = Environment.GetEnvironmentVariable("PATH");
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "regedit.exe"), "#!/bin/sh\necho \"$1\" > " + dir + "/args\ncp \"$2\" " + dir + "/imported\n");
            System.Diagnostics.Process.Start("chmod", "+x " + dir + "/regedit.exe").WaitForExit();
            Environment.SetEnvironmentVariable("PATH", dir + ":" + path);
            try
            {
                Type registrar = Shell.GetType("ShellExtensionRegistrar", true);
                Call(registrar, "RegisterIfNeeded");
                Assert.Equal("/s", File.ReadAllText(Path.Combine(dir, "args")).Trim());
                Assert.Equal(Call(registrar, "CreateRegistryFile", Shell.Location), File.ReadAllText(Path.Combine(dir, "imported")));
            }
            finally
            {
                Environment.SetEnvironmentVariable("PATH", path);
                Directory.Delete(dir, true);
            }
        }

        /// <summary>The language menu lists the language packs; choosing one makes it the interface language and asks to restart.</summary>
        [Fact]
        public void InterfaceLanguageIsSwitched()
        {
            MainForm window = MainWindow();
            var menu = Field<BarSubItem>(window, "languageMenu");
            var german = menu.ItemLinks.Cast<BarItemLink>().Select(l => l.Item).OfType<BarCheckItem>().Single(i => i.Caption.StartsWith("DE"));
            Errors.Clear();
            var seen = new System.Collections.Generic.List<string>();
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.GetType().Name == "MessageBoxForm").ToList())
                {
                    seen.Add(box.GetType().Name);
                    box.DialogResult = DialogResult.Cancel; // restart later
                }
            };
            timer.Start();
            german.PerformClick();
            timer.Stop();

            Assert.Empty(Errors);
            Assert.Equal(new[] { "MessageBoxForm" }, seen);
            Assert.True(german.Checked);
            Assert.Equal("DE", ((AutoGRAPHShell.UI.Classes.GlobalSettings)State("AppSettings")).SelectedLang);
            Assert.Equal("DE", menu.Caption);
        }

        /// <summary>Help > about: the window shows its picture (a blank placeholder) with its texts drawn on it, the program's version first.</summary>
        [Fact]
        public void AboutWindowShowsTheVersionOnItsPicture()
        {
            MainWindow();
            var version = default(System.Collections.Generic.KeyValuePair<string, System.Drawing.Rectangle>);
            var picture = System.Drawing.Rectangle.Empty;
            Errors.Clear();
            var seen = Answering(() => Field<BarItem>(main, "exportSchemeItem").PerformClick(), form =>
            {
                try { (version, picture) = (Field<System.Collections.Generic.Dictionary<string, System.Drawing.Rectangle>>(form, "_currentText").First(), new System.Drawing.Rectangle(System.Drawing.Point.Empty, form.BackgroundImage.Size)); }
                finally { form.Close(); }
            });

            Assert.Equal(new[] { "About" }, seen);
            // Mono has no layered windows (user32's SetWindowLong, as for the splash): the window's Load reports that alone
            Assert.All(Errors, e => Assert.IsType<EntryPointNotFoundException>(e));
            Assert.Contains(typeof(MainForm).Assembly.GetName().Version.ToString(), version.Key);
            Assert.True(picture.Contains(version.Value), version.Value + " outside " + picture);
        }

        /// <summary>Help > remote support: the window lists the vendor's support contacts; a download whose host is not reached
        /// (the remote support proxy set to a closed local port) ends in the window's own error message, its buttons usable again.</summary>
        [Fact]
        public void RemoteSupportWindowShowsTheContactsAndItsDownloadError()
        {
            MainWindow();
            var settings = (UIGlobalSettings)State("AppSettings");
            typeof(UIGlobalSettings).GetField("_settings", Any).SetValue(settings, new AGInterfaces.NetworkSetting { UseProxy = true, ProxyHost = "127.0.0.1",
                ProxyPort = Tests.SocksPart.SocksTests.ClosedPort(), UseProxyFor = AGInterfaces.ProxyTarget.RemoteSupport });
            typeof(UIGlobalSettings).GetField("cacheRefreshed", Any).SetValue(settings, true);
            Form panel = null;
            string[] contacts = null;
            string box = null;
            try
            {
                var seen = ClickAnswering("cascadeWindowsItem", form =>
                {
                    if (panel != null)
                    {
                        box = form.Text;
                        form.Close();
                        panel.Close();
                        return;
                    }
                    panel = form;
                    var view = Field<DevExpress.XtraGrid.Views.Grid.GridView>(form, "gridView");
                    contacts = Enumerable.Range(0, view.RowCount).Select(i => view.GetRowCellValue(i, Field<DevExpress.XtraGrid.Columns.GridColumn>(form, "gridColumnValue")) as string).ToArray();
                    Field<DevExpress.XtraEditors.SimpleButton>(form, "simpleButtonTvDownload").PerformClick();
                });

                Assert.Equal(new[] { "RemoteSupportPanel", "MessageBoxForm" }, seen);
                Assert.Contains("tel:+70000000000", contacts);
                Assert.Contains("https://www.vendor.example", contacts);
                Assert.Equal(Field<string>(panel, "StrDownloadingError"), box);
                Assert.True(Field<DevExpress.XtraEditors.SimpleButton>(panel, "simpleButtonTvDownload").Enabled);
            }
            finally
            {
                typeof(UIGlobalSettings).GetField("cacheRefreshed", Any).SetValue(settings, false);
            }
        }

        /// <summary>Help > updates: the window (shown modally; its source, set beside the program, on this machine) closed as the
        /// window manager closes it gives the main window back, and opens again from the menu.</summary>
        [Fact]
        public void UpdatesWindowClosedByTheWindowManagerEnablesTheMainWindow()
        {
            MainWindow();
            for (int i = 0; i < 2; i++)
            {
                Assert.Equal(new[] { "UpdaterForm" }, ClickAnswering("openFileItem", form => form.Close()));
                Assert.True(main.Enabled);
            }
        }

        /// <summary>The updates check made at startup with "check at startup" on (its default) shows the updates window.</summary>
        [Fact]
        public void UpdatesCheckAtStartupShowsTheWindowWhenItIsOn()
        {
            MainWindow();
            Assert.True(UpdaterForm.CheckAtStartup);
            Assert.Equal(new[] { "UpdaterForm" }, Answering(() => typeof(MainForm).GetMethod("CheckForUpdates", Any).Invoke(main, new object[] { true }), form => form.Close()));
        }

        [Fact]
        public void ViewTogglesAndFullScreen()
        {
            MainForm window = MainWindow();
            var panels = Field<AutoGRAPHShell.PanelsSettings>(window, "panelsSettings");

            // View > panels: captions off (drag-and-drop follows them); the status bar on and off
            Click("autoRefreshItem");
            Assert.False(panels.showCaptions);
            Assert.False(Field<BarItem>(window, "dragAndDropItem").Enabled);
            bool statusBar = panels.showStatusBar;
            Click("fullScreenItem");
            Assert.NotEqual(statusBar, panels.showStatusBar);
            Assert.Equal(panels.showStatusBar, Field<Bar>(window, "statusBar").Visible);

            // Desktops > full screen: the full-screen window shows, and goes again

            Click("snapToGridItem");
            Assert.True(((Form)State("FullScreenWindow")).Visible);
            Click("snapToGridItem");
            Assert.False(((Form)State("FullScreenWindow")).Visible);
        }
    }
}
