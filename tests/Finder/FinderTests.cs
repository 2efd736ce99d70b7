using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using AutoGRAPHFinder;
using AutoGRAPHFinder.UI;
using AutoGRAPHShell.Classes;
using Moq;
using Xunit;
using BaseModule = AGInterfaces.IAutoGRAPHModule;
using BaseShell = AGInterfaces.IAutoGRAPHShell;
using DataArrays = AGInterfaces.DataArrays;
using ElementType = AGInterfaces.ElementType;
using ReportTimeSpan = AGInterfaces.ReportTimeSpan;
using SettingsType = AGInterfaces.SettingsType;
using SourceType = AGInterfaces.SourceType;
using UIModule = AGInterfaces.UI.IAutoGRAPHModule;
using UIShell = AGInterfaces.UI.IAutoGRAPHShell;
using ViewerProvider = AGInterfaces.ModuleProviders.IViewerProvider;

namespace Tests.Finder
{
    /// <summary>
    /// The finder module as the shell drives it: found among the modules beside the shell, added to a
    /// scheme, asked for its panel, which is shown in a form over a fake shell whose viewer reports
    /// geofence statuses for some devices.
    /// </summary>
    internal sealed class FinderHost : IDisposable
    {
        internal readonly Mock<UIShell> Shell = new Mock<UIShell> { DefaultValue = DefaultValue.Mock };
        internal readonly Mock<ViewerProvider> Viewer = new Mock<ViewerProvider>();
        internal readonly UIModule Module;
        internal readonly ucFinderViewer Panel;
        /// <summary>Devices whose report holds geofence statuses.</summary>
        internal readonly HashSet<Guid> InGeoFence = new HashSet<Guid>();
        internal readonly List<Tuple<Guid, ReportTimeSpan, Guid[]>> Reports = new List<Tuple<Guid, ReportTimeSpan, Guid[]>>();
        private readonly Form form = new Form();

        internal FinderHost()
        {
            var constructor = GlobalSettingsConstructor.GetInstance<GlobalSettingsConstructor>();
            var info = GlobalSettingsConstructor.availableModules.Single(m => m.Type.Name == "FinderModule");
            var errors = new Dictionary<AutoGRAPHShell.InstalledModule, string>();
            var installed = constructor.CreateSchemeModule(new GlobalSettings(), info, errors, null, null, null);
            Assert.Empty(errors);
            Module = Assert.IsAssignableFrom<UIModule>(installed.Module);

            Shell.Setup(s => s.Viewer).Returns(Viewer.Object);
            Shell.Setup(s => s.TwoLetterLang).Returns("en");
            Viewer.Setup(v => v.GetReportInfo(It.IsAny<Guid>(), It.IsAny<SourceType>(), It.IsAny<Dictionary<Guid, global::AGInterfaces.OnlineInfo>>(),
                    It.IsAny<Dictionary<Guid, DataArrays>>(), It.IsAny<bool>(), It.IsAny<ReportTimeSpan>(), It.IsAny<global::AGInterfaces.ImagesSize>(), It.IsAny<global::AGInterfaces.ImagesSize>(),
                    It.IsAny<TimeZoneInfo>(), It.IsAny<Guid[]>(), It.IsAny<Guid[]>(), It.IsAny<Guid[]>(), It.IsAny<CancellationToken>(), It.IsAny<global::AGInterfaces.ReportProgress>(), It.IsAny<bool>()))
                .Returns((Guid m, SourceType st, Dictionary<Guid, global::AGInterfaces.OnlineInfo> oi, Dictionary<Guid, DataArrays> arrays, bool c, ReportTimeSpan rts,
                    global::AGInterfaces.ImagesSize a, global::AGInterfaces.ImagesSize b, TimeZoneInfo tz, Guid[] slaves, Guid[] geoFences, Guid[] areas, CancellationToken token,
                    global::AGInterfaces.ReportProgress progress, bool f) =>
                {
                    foreach (var pair in arrays)
                    {
                        lock (Reports)
                            Reports.Add(Tuple.Create(pair.Key, rts, geoFences));
                        var statuses = new Dictionary<Guid, global::AGInterfaces.DevSwitchPrmStatusInfo>();
                        if (InGeoFence.Contains(pair.Key))
                            statuses.Add(geoFences[0], new global::AGInterfaces.DevSwitchPrmStatusInfo("in", 0, global::AGInterfaces.StatusesDefinedType.Defined));
                        pair.Value.computeInfo = new global::AGInterfaces.ComputeInfo { initInfo = new global::AGInterfaces.InitInfo { gfStatuses = statuses } };
                        progress?.Invoke(100, null);
                    }
                    return new Dictionary<Guid, global::AGInterfaces.OnlineInfo>();
                });

            var controls = Module.GetModuleControls(Shell.Object, SettingsType.SystemStartup, ElementType.None, default(global::AGInterfaces.UI.ModuleControlsFlags), null, null, null, null);
            Panel = Assert.IsType<ucFinderViewer>(Assert.Single(controls));
            Panel.Dock = DockStyle.Fill;
            form.Controls.Add(Panel);
            form.Show();
            Application.DoEvents();
        }

        internal T Field<T>(string name)
        {
            return (T)typeof(ucFinderViewer).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(Panel);
        }

        /// <summary>A device of the tree, under the group "Fleet".</summary>
        internal Guid AddDevice(string name)
        {
            var id = Guid.NewGuid();
            var fleet = new global::AGInterfaces.GroupOrElementInfo { Name = "Fleet" };
            Shell.Setup(s => s.GetElementNodeInfo(ElementType.DeviceArray, id)).Returns(new global::AGInterfaces.GroupOrElementInfo { GUID = id, Name = name, Parent = fleet });
            return id;
        }

        internal void Select(Guid[] devices, Guid[] geoFences)
        {
            Viewer.Setup(v => v.GetSelectedDSDevices(true)).Returns(devices);
            Viewer.Setup(v => v.GetSelectedGeoFences(true)).Returns(geoFences);
        }

        /// <summary>Clicks the start button and waits (pumping messages) until every search request is done.</summary>
        internal void Search()
        {
            var previous = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(new ControlSynchronizationContext(Panel));
            try
            {
                var start = Field<DevExpress.XtraBars.BarButtonItem>("start");
                start.PerformClick();
                var watch = Stopwatch.StartNew();
                while (Field<object>("currentRequests") != null && watch.ElapsedMilliseconds < 10000)
                {
                    Application.DoEvents();
                    Thread.Sleep(10);
                }
                Assert.Null(Field<object>("currentRequests"));
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(previous);
            }
        }

        public void Dispose()
        {
            form.Dispose();
        }
    }

    public class FinderTests
    {
        [Fact]
        public void FinderModuleIsFoundAndItsPanelListsDevicesThatMetTheGeoFences()
        {
            using (var host = new FinderHost())
            {
                Guid truck1 = host.AddDevice("Truck 1"), truck2 = host.AddDevice("Truck 2"), truck3 = host.AddDevice("Truck 3");
                Guid geoFence = Guid.NewGuid();
                host.InGeoFence.Add(truck1);
                host.InGeoFence.Add(truck3);
                host.Select(new[] { truck1, truck2, truck3 }, new[] { geoFence });
                host.Field<DevExpress.XtraEditors.DateEdit>("am_StartDate").EditValue = new DateTime(2024, 3, 1);
                host.Field<DevExpress.XtraEditors.TimeEdit>("am_StartTime").EditValue = new DateTime(1, 1, 1, 6, 30, 0);
                host.Field<DevExpress.XtraEditors.DateEdit>("am_EndDate").EditValue = new DateTime(2024, 3, 2);
                host.Field<DevExpress.XtraEditors.TimeEdit>("am_EndTime").EditValue = new DateTime(1, 1, 1, 18, 0, 0);

                host.Search();

                // Every device is asked once, with the typed period and the selected geofences.
                Assert.Equal(3, host.Reports.Count);
                Assert.All(host.Reports, r =>
                {
                    Assert.Equal(new DateTime(2024, 3, 1, 6, 30, 0), r.Item2.startDateTime);
                    Assert.Equal(new DateTime(2024, 3, 2, 18, 0, 0), r.Item2.endDateTime);
                    Assert.Equal(new[] { geoFence }, r.Item3);
                });
                var found = (List<FindResult>)host.Field<DevExpress.XtraGrid.GridControl>("gridControl1").DataSource;
                Assert.Equal(new[] { truck1, truck3 }, found.Select(f => f.findId).OrderBy(g => g == truck3));
                Assert.Contains("Fleet" + System.IO.Path.AltDirectorySeparatorChar + "Truck 1 (", found.Single(f => f.findId == truck1).findLabel);
                Assert.Equal(host.Panel.strStartFind, host.Field<DevExpress.XtraBars.BarButtonItem>("start").Caption);

                // The result's button shows it in the other modules: its period in the time span
                // selectors, its device in the device selectors.
                // As the shell's selectors, each implements the core and the UI interface.
                var timeSpanSelector = new Mock<global::AGInterfaces.UI.ITimeSpanSelector>();
                timeSpanSelector.As<global::AGInterfaces.ITimeSpanSelector>();
                var deviceSelector = new Mock<global::AGInterfaces.UI.IDeviceSelector>();
                deviceSelector.As<global::AGInterfaces.IDeviceSelector>();
                var modules = new Dictionary<Guid, BaseModule> { { Guid.NewGuid(), timeSpanSelector.Object }, { Guid.NewGuid(), deviceSelector.Object } };
                host.Shell.Setup(s => s.GetModulesGuidArray(It.IsAny<Func<BaseModule, bool>>()))
                    .Returns((Func<BaseModule, bool> match) => modules.Where(m => match(m.Value)).Select(m => m.Key).ToArray());
                host.Shell.Setup(s => s.ExecuteByAnotherProvider(It.IsAny<Func<BaseShell, object>>(), It.IsAny<Guid>()))
                    .Returns((Func<BaseShell, object> run, Guid id) =>
                    {
                        var other = new Mock<UIShell>();
                        other.Setup(o => o.module).Returns(modules[id]);
                        return run(other.Object);
                    });
                var grid = host.Field<DevExpress.XtraGrid.Views.Grid.GridView>("gridView1");
                grid.FocusedRowHandle = found.FindIndex(f => f.findId == truck3);
                var drawButton = host.Field<DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit>("DrawButton");
                drawButton.RaiseButtonClick(grid.GridControl, drawButton.Buttons[0]);

                var shown = found.Single(f => f.findId == truck3);
                timeSpanSelector.Verify(t => t.SetTimeSpan(It.IsAny<UIShell>(), shown.reportTimeSpan), Times.Once);
                deviceSelector.Verify(d => d.SetCurrentGroupOrDevice(It.IsAny<UIShell>(), truck3, shown.sourceType), Times.Once);
            }
        }

        [Fact]
        public void SearchNeedsSelectedDevicesAndGeoFences()
        {
            using (var host = new FinderHost())
            {
                var message = host.Field<DevExpress.XtraBars.BarStaticItem>("am_messageLabel");

                host.Select(new Guid[0], new[] { Guid.NewGuid() });
                host.Search();
                Assert.Equal(host.Panel.errorDevices, message.Caption);

                host.Select(new[] { host.AddDevice("Truck") }, new Guid[0]);
                host.Search();
                Assert.Equal(host.Panel.errorGeoFences, message.Caption);
                Assert.Empty(host.Reports);
            }
        }

        [Fact]
        public void ChosenModeShowsItsPeriodAndTypingSwitchesToCustom()
        {
            using (var host = new FinderHost())
            {
                var mode = host.Field<DevExpress.XtraEditors.LookUpEdit>("timeSpanModeComboBox");
                var startDate = host.Field<DevExpress.XtraEditors.DateEdit>("am_StartDate");
                var endDate = host.Field<DevExpress.XtraEditors.DateEdit>("am_EndDate");

                // Chosen from the list: the row of "Yesterday" gives its mode as the value.
                mode.ItemIndex = Array.FindIndex(host.Panel.timeSpanComboBoxItems, i => TimeSpanModeFinder.Yesterday.Equals(i.Value));
                Assert.Equal(DateTime.Today.AddDays(-1), startDate.DateTime);
                Assert.Equal(DateTime.Today, endDate.DateTime);
                Assert.Equal(TimeSpanModeFinder.Yesterday, mode.EditValue);

                mode.EditValue = TimeSpanModeFinder.Month;
                var monthStart = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
                Assert.Equal(monthStart.AddMonths(-1), startDate.DateTime);
                Assert.Equal(monthStart, endDate.DateTime);

                startDate.EditValue = new DateTime(2020, 5, 5);
                Assert.Equal(TimeSpanModeFinder.Custom, mode.EditValue);
                Assert.Equal(monthStart, endDate.DateTime);
            }
        }

        [Fact]
        public void SettingsKeepTheCustomPeriodAndTheSplitter()
        {
            using (var host = new FinderHost())
            {
                var settings = Assert.IsType<setModulFinder>(Assert.Single(host.Module.GetSettingsObject(host.Shell.Object, SettingsType.ModuleSettings, ElementType.None)));
                Assert.Equal(TimeSpanModeFinder.SinceWeekStarting, settings.timeSpanModeFinder);
                host.Field<DevExpress.XtraEditors.DateEdit>("am_StartDate").EditValue = new DateTime(2024, 1, 10);
                host.Field<DevExpress.XtraEditors.TimeEdit>("am_EndTime").EditValue = new DateTime(1, 1, 1, 12, 0, 0);
                host.Field<DevExpress.XtraEditors.SplitContainerControl>("splitContainerControl1").SplitterPosition = 300;

                host.Panel.SetSettings(host.Shell.Object, settings, ElementType.None, Guid.Empty);
                Assert.Equal(TimeSpanModeFinder.Custom, settings.timeSpanModeFinder);
                Assert.Equal(new DateTime(2024, 1, 10), settings.startDateTime);
                Assert.Equal(12, settings.endDateTime.Hour);
                Assert.Equal(300, settings.SplitterPosition);

                using (var other = new FinderHost())
                {
                    other.Panel.GetSettings(other.Shell.Object, settings, ElementType.None, Guid.Empty);
                    Assert.Equal(new DateTime(2024, 1, 10), other.Field<DevExpress.XtraEditors.DateEdit>("am_StartDate").DateTime);
                    Assert.Equal(settings.endDateTime, other.Field<DevExpress.XtraEditors.DateEdit>("am_EndDate").DateTime.Add(other.Field<DevExpress.XtraEditors.TimeEdit>("am_EndTime").Time.TimeOfDay));
                    Assert.Equal(300, other.Field<DevExpress.XtraEditors.SplitContainerControl>("splitContainerControl1").SplitterPosition);
                }
            }
        }

        [Fact]
        public void DevicesAreSplitAmongAtMostFourRequestsTheLastTakingTheRest()
        {
            var create = typeof(ucFinderViewer).GetMethod("CreateRequestsParameters", BindingFlags.Static | BindingFlags.NonPublic);
            Func<int, int[]> sizes = count =>
            {
                var devices = Enumerable.Range(0, count).Select(i => Guid.NewGuid()).ToArray();
                var items = (Array)create.Invoke(null, new object[] { 4, null, devices, new Guid[0], DateTime.MinValue, DateTime.MaxValue });
                var chunks = items.Cast<object>().Select(i => (Guid[])i.GetType().GetField("devices", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(i)).ToArray();
                Assert.Equal(devices, chunks.SelectMany(c => c));
                return chunks.Select(c => c.Length).ToArray();
            };

            Assert.Equal(new[] { 2, 2, 2, 4 }, sizes(10));
            Assert.Equal(new[] { 1, 1, 1 }, sizes(3));
        }
    }
}
