using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AGInterfaces;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.Modules.TimeSpanSelector;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Xunit;

namespace Tests.Shell
{
    public class TimeSpanSelectorTests
    {
        private static AutoGRAPHShell.InstalledModule AddToScheme()
        {
            Tests.Hosting.ModuleHostingTests.MainWindow(); // the shell places module panels in its main window
            var constructor = GlobalSettingsConstructor.GetInstance<GlobalSettingsConstructor>();
            var info = Assert.Single(GlobalSettingsConstructor.availableModules, m => m.Type == typeof(AutoGRAPHShell.UI.Modules.TimeSpanSelector.TimeSpanSelector));
            var errors = new Dictionary<AutoGRAPHShell.InstalledModule, string>();
            var added = constructor.installModuleAsync(new GlobalSettings(), info, errors, null, null, null, null, null, null, null).GetAwaiter().GetResult();
            Assert.Empty(errors);
            return added;
        }

        [Fact]
        public void PanelTurnsTheChosenKindOfPeriodIntoDatesAndKeepsACustomPeriod()
        {
            var installed = AddToScheme();
            var module = Assert.IsAssignableFrom<global::AGInterfaces.UI.ITimeSpanSelector>(installed.Module);
            var shell = installed.ShellProvider as global::AGInterfaces.UI.IAutoGRAPHShell;
            Assert.Equal(ReportTimeSpan.Empty, module.GetTimeSpan(shell));

            var view = Assert.IsType<ViewSettings>(Assert.Single(module.GetSettingsObject(shell, SettingsType.Common, ElementType.CommonSetts)));
            var panel = Assert.Single(module.GetModuleControls(shell, SettingsType.Common, ElementType.Common,
                global::AGInterfaces.UI.ModuleControlsFlags.None, null, null, null, null));
            try
            {
                using (var form = new Form())
                {
                    form.Controls.Add(panel);
                    form.Show();

                    view.mode = TimeSpanMode.Yesterday;
                    panel.GetSettings(shell, view, ElementType.Common, Guid.Empty);
                    var today = DateTime.Today;
                    Assert.Equal(new ReportTimeSpan(today.AddDays(-1), today), module.GetTimeSpan(shell));

                    view.mode = TimeSpanMode.LastHour;
                    panel.GetSettings(shell, view, ElementType.Common, Guid.Empty);
                    var hour = DateTime.Now.Date.AddHours(DateTime.Now.Hour);
                    Assert.Equal(new ReportTimeSpan(hour.AddHours(-1), hour), module.GetTimeSpan(shell));

                    var custom = new ReportTimeSpan(new DateTime(2024, 3, 1, 8, 30, 0), new DateTime(2024, 3, 5, 17, 0, 0));
                    module.SetTimeSpan(shell, custom);
                    Assert.Equal(custom, module.GetTimeSpan(shell));

                    var saved = new ViewSettings();
                    panel.SetSettings(shell, saved, ElementType.Common, Guid.Empty);
                    Assert.Equal(TimeSpanMode.Custom, saved.mode);
                    Assert.Equal(custom.startDateTime, saved.startDateTime);
                    Assert.Equal(custom.endDateTime, saved.endDateTime);
                }
            }
            finally
            {
                module.Close(null);
            }
        }

        /// <summary>
        /// The selector added to a new scheme in the constructor: its panel starts with its view settings' period (today's, to the
        /// end of the day), which the module gives; a custom period typed in its date boxes is kept on the desktop saved with the
        /// scheme, and the scheme opened again gives it to the panel and the module.
        /// </summary>
        [Fact]
        public void PanelStartsWithItsSettingsPeriodAndACustomOneIsKeptWhenTheSchemeIsSavedAndOpened()
        {
            ElementsWindowJobsTests.InScheme((window, settings) =>
            {
                GlobalSettingsConstructor.GetInstance<GlobalSettingsConstructor>();
                var info = Assert.Single(GlobalSettingsConstructor.availableModules, m => m.Type == typeof(AutoGRAPHShell.UI.Modules.TimeSpanSelector.TimeSpanSelector));
                var installed = Tests.Hosting.ModuleHostingTests.Loaded(new AutoGRAPHShell.UI.Classes.GlobalSettingsConstructor().installModuleAsync(settings, info,
                    new Dictionary<AutoGRAPHShell.InstalledModule, string>(), null, null, null, null, null, null, null));
                var shell = (global::AGInterfaces.UI.IAutoGRAPHShell)installed.ShellProvider;
                Assert.Equal(DateTime.Today.AddDays(1), ((global::AGInterfaces.UI.ITimeSpanSelector)installed.Module).GetTimeSpan(shell).endDateTime);

                var custom = new ReportTimeSpan(new DateTime(2024, 3, 1), new DateTime(2024, 3, 8, 18, 30, 0));
                var panel = Assert.Single(shell.GetMyPanels());
                foreach (var box in new[] { "startDateEditor", "startTimeEditor" })
                    Tests.Hosting.ModuleJobsHostingTests.Field<BaseEdit>(panel, box).EditValue = custom.startDateTime;
                foreach (var box in new[] { "endDateEditor", "endTimeEditor" })
                    Tests.Hosting.ModuleJobsHostingTests.Field<BaseEdit>(panel, box).EditValue = custom.endDateTime;
                object persisting = Tests.Hosting.ModuleJobsHostingTests.State("IsDesktopPersistenceEnabled", true);
                typeof(AutoGRAPHShell.UI.MainForm).Assembly.GetType("AppState").GetMethod("SaveDesktopLayout", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
                Tests.Hosting.ModuleJobsHostingTests.State("IsDesktopPersistenceEnabled", persisting);

                var opened = Assert.Single(ElementsWindowJobsTests.SavedAndOpened(window, settings).installedModules, m => m.GUID == installed.GUID);
                Assert.Equal(custom, ((global::AGInterfaces.UI.ITimeSpanSelector)opened.Module).GetTimeSpan((global::AGInterfaces.UI.IAutoGRAPHShell)opened.ShellProvider));
            });
        }

        private static IEnumerable<Control> AllControls(Control parent)
        {
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(AllControls(c)));
        }

        [Fact]
        public void ArrowButtonsMoveThePeriodByItsOwnLength()
        {
            var module = Assert.IsAssignableFrom<global::AGInterfaces.UI.ITimeSpanSelector>(AddToScheme().Module);
            var panel = Assert.Single(module.GetModuleControls(null, SettingsType.Common, ElementType.Common,
                global::AGInterfaces.UI.ModuleControlsFlags.None, null, null, null, null));
            try
            {
                using (var form = new Form())
                {
                    form.Controls.Add(panel);
                    form.Show();
                    var start = new DateTime(2024, 3, 1, 8, 0, 0);
                    module.SetTimeSpan(null, new ReportTimeSpan(start, start.AddHours(36)));
                    var period = AllControls(panel).OfType<LookUpEdit>().Single();

                    period.PerformClick(period.Properties.Buttons.Cast<EditorButton>().Single(b => b.Kind == ButtonPredefines.Right));
                    Assert.Equal(new ReportTimeSpan(start.AddHours(36), start.AddHours(72)), module.GetTimeSpan(null));

                    period.PerformClick(period.Properties.Buttons.Cast<EditorButton>().Single(b => b.Kind == ButtonPredefines.Left));
                    period.PerformClick(period.Properties.Buttons.Cast<EditorButton>().Single(b => b.Kind == ButtonPredefines.Left));
                    Assert.Equal(new ReportTimeSpan(start.AddHours(-36), start), module.GetTimeSpan(null));
                }

                // Closing the module drops the pending refresh: nothing reaches the shell afterwards.
                module.Close(null);
                System.Threading.Thread.Sleep(300);
                Application.DoEvents();
            }
            finally
            {
                module.Close(null);
            }
        }
    }
}
