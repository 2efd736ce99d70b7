using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using AGInterfaces;
using AutoGRAPHShell;
using Xunit;
using static Tests.Hosting.ModuleJobsHostingTests;
using BaseConstructor = AutoGRAPHShell.Classes.GlobalSettingsConstructor;

namespace Tests.Shell
{
    /// <summary>The shell's viewers player in an opened scheme: its panel docks in the main window and plays over the time spans.</summary>
    public class ViewersPlayerTests
    {
        /// <summary>
        /// With the viewers' time spans a trips selector hands it (an hour each), the play button moves the position forward
        /// within the longest span, and each step is told on (to the module, which moves the other viewers); stop ends it.
        /// </summary>
        [Fact]
        public void PlayMovesThePositionOverTheSpansAndTellsEachStep()
        {
            var window = Tests.Hosting.ModuleHostingTests.MainWindow();
            BaseConstructor.GetInstance<BaseConstructor>();
            var info = BaseConstructor.availableModules.Single(m => m.Type == typeof(AutoGRAPHShell.UI.Modules.ViewersPlayer.ViewersPlayer));
            var settings = new AutoGRAPHShell.UI.Classes.GlobalSettings();
            Tests.Hosting.ModuleHostingTests.LoadScheme(settings, new SchemeOpeningResult
            {
                SchemeStore = new SchemeStore { Modules = new[] { new CustomStoreModule { ClassName = info.TypeFullName, ModuleName = "Player", ModuleGuid = Guid.NewGuid() } } },
            });
            State("AppSettings", settings); // the program's scheme (its panels paint their borders from it)
            var player = settings.installedModules.Single(m => m.Name == "Player");
            var panel = Assert.IsType<AutoGRAPHShell.UI.Modules.ViewersPlayer.ViewersPlayerPanel>(
                Assert.Single(((AGInterfaces.UI.IAutoGRAPHShell)player.ShellProvider).GetMyPanels()));
            Assert.Same(window, Assert.IsAssignableFrom<DevExpress.XtraBars.Docking.DockPanel>(panel.Parent.Parent).DockManager.Form);
            Assert.NotEqual(IntPtr.Zero, panel.Handle); // shown
            // the click comes on the window's thread, to which the player's worker reports each step and its end, as in the program
            SynchronizationContext.SetSynchronizationContext(new ControlSynchronizationContext(panel));

            var start = new DateTime(2026, 1, 1, 10, 0, 0, DateTimeKind.Utc);
            Invoke(panel, "SetTripZones", new Dictionary<Guid, ReportTimeSpanAndZone>
            {
                { Guid.NewGuid(), new ReportTimeSpanAndZone(start, start.AddHours(1), null) { zone = TimeZoneInfo.Utc } },
                { Guid.NewGuid(), new ReportTimeSpanAndZone(start.AddHours(2), start.AddHours(3), null) { zone = TimeZoneInfo.Utc } },
            }); // as the module hands them on
            var told = new List<TimeSpan>();
            var changed = panel.GetType().GetField("PositionChanged", BindingFlags.Instance | BindingFlags.NonPublic);
            var module = (Action<AGInterfaces.UI.IAutoGRAPHShell, TimeSpan, Guid, bool, bool, Tuple<Guid, ReportTimeSpanAndType>>)changed.GetValue(panel);
            changed.SetValue(panel, new Action<AGInterfaces.UI.IAutoGRAPHShell, TimeSpan, Guid, bool, bool, Tuple<Guid, ReportTimeSpanAndType>>(
                (shell, position, guid, trips, playing, skipped) => { told.Add(position); module(shell, position, guid, trips, playing, skipped); }));
            var worker = Field<AGInterfaces.UI.BackgroundWorkerWithToken>(panel, "playbackWorker");

            Invoke(panel, "buttonPlay_Click", Field<DevExpress.XtraEditors.SimpleButton>(panel, "buttonPlay"), EventArgs.Empty); // its click
            Assert.True(Pump(() => told.Count >= 3));
            Invoke(panel, "StopPlayback");
            Assert.True(Pump(() => !worker.IsBusy)); // the worker's last step and its end are handled on this thread

            Assert.False(Field<bool>(panel, "isPlaying"));
            TimeSpan[] steps = told.ToArray();
            Assert.True(steps.Length >= 3);
            Assert.True(steps[0] > TimeSpan.Zero && steps.Last() < TimeSpan.FromHours(1));
            Assert.Equal(steps.OrderBy(p => p), steps);
        }

        /// <summary>
        /// The options window, as the main window opens it, shows the player's own sheet (with a language pack naming the
        /// module's individual settings): its auto-play check shows the module's own setting, which the player reads on play.
        /// </summary>
        [Fact]
        public void OptionsWindowShowsThePlayersOwnSheetWithItsSetting()
        {
            Tests.Hosting.ModuleHostingTests.MainWindow();
            BaseConstructor.GetInstance<BaseConstructor>();
            var info = BaseConstructor.availableModules.Single(m => m.Type == typeof(AutoGRAPHShell.UI.Modules.ViewersPlayer.ViewersPlayer));
            var pack = new System.Xml.XmlDocument();
            string settingsEntry = ElementType.Settings.ToString() + SettingsType.Individual.ToString(); // the entry the window reads
            pack.LoadXml("<ViewersPlayer><" + settingsEntry + " Description=\"Player\" /></ViewersPlayer>");
            info.translate(pack.DocumentElement); // as a language pack names the module's settings
            var player = Tests.Hosting.ModuleHostingTests.OpenSchemeWith(info, null);
            var own = Assert.IsType<AutoGRAPHShell.Modules.ViewersPlayer.ModIndSettings>(Assert.Single(
                ((AGInterfaces.IAutoGRAPHShell)player.ShellProvider).GetMySettings(SettingsType.ModuleIndividual, ElementType.TimeSpan)));
            own.startPlaying = true;
            var appSettings = typeof(AutoGRAPHShell.UI.MainForm).Assembly.GetType("AppState").GetField("AppSettings", BindingFlags.NonPublic | BindingFlags.Static);
            object before = appSettings.GetValue(null);
            appSettings.SetValue(null, player.Settings);
            try
            {
                using (var form = new AutoGRAPHShell.UI.OptionsForm { OptionsStore = new AutoGRAPHShell.OptionsFormStore { selectedModuleName = player.Name }, SelectedElementType = ElementType.Options })
                {
                    form.Show();
                    var pages = Field<DevExpress.XtraTab.XtraTabControl>(form, "xtcPages");
                    for (var wait = DateTime.Now.AddSeconds(5); pages.TabPages.Count == 0 && DateTime.Now < wait;)
                        Application.DoEvents();

                    var sheet = Assert.IsType<AutoGRAPHShell.UI.Modules.ViewersPlayer.ViewersPlayerModIndOptSheet>(Assert.Single(pages.TabPages[0].Controls.Cast<Control>()));
                    Assert.True(Field<DevExpress.XtraEditors.CheckEdit>(sheet, "checkAutoPlay").Checked);
                }
            }
            finally
            {
                appSettings.SetValue(null, before);
                info.translate(null);
            }
        }
    }
}
