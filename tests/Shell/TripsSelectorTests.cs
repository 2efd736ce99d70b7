using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using AGInterfaces;
using AutoGRAPHShell.Modules.TripsSelector;
using AutoGRAPHShell.UI.Modules.TripsSelector;
using DevExpress.XtraGrid;
using Moq;
using Xunit;
using BaseConstructor = AutoGRAPHShell.Classes.GlobalSettingsConstructor;
using static Tests.Hosting.ModuleJobsHostingTests;

namespace Tests.Shell
{
    /// <summary>
    /// The shell's trips selector in an opened scheme: its panel docks in the main window and shows the trips of the device and
    /// period its linked device selector hands it, as the device data handler that selector links to computes them; the grid
    /// exports to files.
    /// </summary>
    public class TripsSelectorTests
    {
        static readonly Guid Device = Guid.NewGuid();

        /// <summary>The trips the handler computes for the device: two, with their mileage.</summary>
        static void ComputeTrips(Dictionary<Guid, DataArrays> dataArrays)
        {
            DataArrays arrays = dataArrays[Device];
            var start = new DateTime(2026, 5, 4, 8, 0, 0, DateTimeKind.Utc);
            arrays.computeInfo = new ComputeInfo { initInfo = new InitInfo { timeZoneInfo = TimeZoneInfo.Utc } };
            arrays.udt = new[] { start, start.AddHours(1), start.AddHours(2), start.AddHours(3) };
            arrays.fileID = new[] { 1 << 24, (1 << 24) + 1, (1 << 24) + 2, (1 << 24) + 3 };
            arrays.tripPrmsGroupInfoArray = new DevPrmsGroupInfo[]
            {
                new DevPrmInfo { name = "Mileage", caption = "Mileage", returnType = ReturnType.Double, creationIndex = 0, row = ValueRow.DataRow, columnWidth = 80 }
            };
            arrays.trip = new Array[] { new[] { 12.5, 40.25 } };
            arrays.tripsInfo = new[]
            {
                new SharedTripInfo { startPos = 0, endPos = 1, startFileID = 1 << 24, endFileID = (1 << 24) + 1, timeSpan = new ReportTimeSpan(start, start.AddHours(1)) },
                new SharedTripInfo { startPos = 2, endPos = 3, startFileID = (1 << 24) + 2, endFileID = (1 << 24) + 3, timeSpan = new ReportTimeSpan(start.AddHours(2), start.AddHours(3)) }
            };
        }

        /// <summary>
        /// Links to the trips selector a device selector (on the device, with a source of data) and the device data handler
        /// that selector links to, which computes the device's arrays with compute; gives the handler's mock.
        /// </summary>
        internal static Mock<AGInterfaces.UI.IDeviceDataHandler> LinkDeviceSelectorAndHandler(AutoGRAPHShell.InstalledModule trips, Guid device,
            Action<Dictionary<Guid, DataArrays>> compute)
        {
            var source = new SourceInfo { GUID = Guid.NewGuid(), dataBaseGuid = Guid.NewGuid(), sourceType = SourceType.File, fileName = "trips.bin" };
            var handler = new Mock<AGInterfaces.UI.IDeviceDataHandler>();
            handler.As<AGInterfaces.IDeviceDataHandler>().Setup(h => h.GetSourcesInfo(It.IsAny<AGInterfaces.IAutoGRAPHShell>(), device)).Returns(new[] { source });
            handler.As<AGInterfaces.IDeviceDataHandler>().Setup(h => h.GetReportInfo(It.IsAny<AGInterfaces.IAutoGRAPHShell>(), source.dataBaseGuid, source.sourceType,
                    It.IsAny<Dictionary<Guid, OnlineInfo>>(), It.IsAny<Dictionary<Guid, DataArrays>>(), It.IsAny<bool>(), It.IsAny<ReportTimeSpan>(), It.IsAny<ImagesSize>(),
                    It.IsAny<ImagesSize>(), It.IsAny<TimeZoneInfo>(), It.IsAny<Guid[]>(), It.IsAny<Guid[]>(), It.IsAny<Guid[]>(), It.IsAny<System.Threading.CancellationToken>(),
                    It.IsAny<ReportProgress>(), It.IsAny<bool>()))
                .Returns(new InvocationFunc(call =>
                {
                    compute((Dictionary<Guid, DataArrays>)call.Arguments[4]);
                    return new Dictionary<Guid, OnlineInfo> { { device, new OnlineInfo { sourceInfoArray = new[] { source } } } };
                }));
            var selector = new Mock<AGInterfaces.UI.IDeviceSelector>();
            SourceInfo handed = source;
            selector.Setup(s => s.GetCurrentGroupOrDevice(It.IsAny<AGInterfaces.UI.IAutoGRAPHShell>(), out handed)).Returns(device);

            var handlerModule = new AutoGRAPHShell.UI.Classes.InstalledModule("Handler", Guid.NewGuid(), handler.Object, trips.ModuleInfo, null, null, trips.Settings);
            var selectorModule = new AutoGRAPHShell.UI.Classes.InstalledModule("Devices", Guid.NewGuid(), selector.Object, trips.ModuleInfo, null, null, trips.Settings)
            {
                LinkedModules = new[] { trips, handlerModule }
            };
            trips.Settings.installedModules.Add(handlerModule);
            trips.Settings.installedModules.Add(selectorModule);
            return handler;
        }

        /// <summary>
        /// A scheme with the trips selector, a device selector linked to it (on the device, with a source of data) and the device
        /// data handler that selector links to; the selectors changed, as the shell tells the module.
        /// </summary>
        static TripsSelectorPanel PanelShowingTrips(out AutoGRAPHShell.InstalledModule trips)
        {
            Tests.Hosting.ModuleHostingTests.MainWindow();
            BaseConstructor.GetInstance<BaseConstructor>();
            var info = BaseConstructor.availableModules.Single(m => m.Type == typeof(AutoGRAPHShell.UI.Modules.TripsSelector.TripsSelector));
            trips = Tests.Hosting.ModuleHostingTests.OpenSchemeWith(info, null);
            LinkDeviceSelectorAndHandler(trips, Device, ComputeTrips);

            var panel = Assert.IsType<TripsSelectorPanel>(Assert.Single(((AGInterfaces.UI.IAutoGRAPHShell)trips.ShellProvider).GetMyPanels()));
            var module = (AGInterfaces.IAutoGRAPHModule)trips.Module;
            module.FireChanges(trips.ShellProvider, SettingsType.GroupElementIndependent, ElementType.Module, null, Guid.Empty);
            var grid = Field<GridControl>(panel, "gridControl");
            Assert.True(Pump(() => grid.DisplayedRows.Length == 2), "the trips are not shown");
            return panel;
        }

        /// <summary>
        /// Opening a scheme tells its modules it is loaded: tech control and the device data base note it, and the trips selector
        /// computes from then on (a change of its selectors makes it ask the handler for the trips of its selector's device).
        /// </summary>
        [Fact]
        public void OpenedSchemeIsLoadedForTechControlDataBaseAndTripsSelector()
        {
            Tests.Shell.ElementsWindowJobsTests.InScheme((window, settings) =>
            {
                var trips = Tests.Shell.ElementsWindowJobsTests.LoadedWith(settings, "TripsSelector", "TechControlModule", "DeviceDataBase");
                Assert.True(Field<bool>(settings.installedModules.Single(m => m.Module is AutoGRAPHShell.Modules.TechControl.TechControlModule).Module, "_isSchemeLoaded"));
                Assert.True(Field<bool>(settings.installedModules.Single(m => m.Module is AutoGRAPHShell.Modules.DeviceDataBase.DeviceDataBase).Module, "schemeLoaded"));

                var handler = LinkDeviceSelectorAndHandler(trips, Device, ComputeTrips);
                trips.Module.FireChanges(trips.ShellProvider, SettingsType.GroupElementIndependent, ElementType.Module, null, Guid.Empty);
                Assert.True(Pump(() => handler.Invocations.Any(call => call.Method.Name == "GetReportInfo")), "the handler is not asked");
            });
        }

        /// <summary>
        /// The trips selector hands on the groups and geofences picked in the geofence selector linked to it (the areas its trips
        /// are split by).
        /// </summary>
        [Fact]
        public void GeofencesPickedInTheLinkedGeofenceSelectorAreHandedOn()
        {
            Tests.Hosting.ModuleHostingTests.MainWindow();
            BaseConstructor.GetInstance<BaseConstructor>();
            var info = BaseConstructor.availableModules.Single(m => m.Type == typeof(AutoGRAPHShell.UI.Modules.TripsSelector.TripsSelector));
            var trips = Tests.Hosting.ModuleHostingTests.OpenSchemeWith(info, null);
            Guid group = Guid.NewGuid(), area = Guid.NewGuid();
            var geofences = new Mock<AGInterfaces.UI.IGeoFenceSelector>();
            geofences.Setup(g => g.GetSelectedGroupsOrGeoFences(It.IsAny<AGInterfaces.UI.IAutoGRAPHShell>(), false)).Returns(new[] { group, area });
            trips.Settings.installedModules.Add(new AutoGRAPHShell.UI.Classes.InstalledModule("Geofences", Guid.NewGuid(), geofences.Object, trips.ModuleInfo, null, null, trips.Settings)
            {
                LinkedModules = new[] { trips }
            });

            Guid[] handed = ((AGInterfaces.UI.ITripsSelector)trips.Module).GetSelectedGeoFences((AGInterfaces.UI.IAutoGRAPHShell)trips.ShellProvider);
            Assert.Equal(new[] { group, area }.OrderBy(g => g), handed);
        }

        [Fact]
        public void PanelShowsTheTripsOfTheDeviceItsLinkedSelectorHandsIt()
        {
            var panel = PanelShowingTrips(out AutoGRAPHShell.InstalledModule trips);

            string[][] rows = Field<GridControl>(panel, "gridControl").DisplayedRows;
            Assert.Contains("12.5", rows[0]);
            Assert.Contains("40.25", rows[1]);
        }

        /// <summary>
        /// With a second device selector linked, the panel's selector list (then shown) lists the selectors by name; the one picked
        /// (as a click on its row picks it) is the one the panel follows.
        /// </summary>
        [Fact]
        public void SelectorPickedInThePanelsListIsTheOneItFollows()
        {
            var panel = PanelShowingTrips(out AutoGRAPHShell.InstalledModule trips);
            LinkDeviceSelectorAndHandler(trips, Device, ComputeTrips);
            var vans = trips.Settings.installedModules.Last(m => m.Module is AGInterfaces.UI.IDeviceSelector);
            vans.Name = "Vans";
            trips.Module.FireChanges(trips.ShellProvider, SettingsType.GroupElementIndependent, ElementType.Module, null, Guid.Empty);

            var item = Field<DevExpress.XtraBars.BarEditItem>(panel, "PresetBarItem");
            Assert.Equal(DevExpress.XtraBars.BarItemVisibility.Always, item.Visibility);
            var edit = (DevExpress.XtraEditors.LookUpEdit)typeof(DevExpress.XtraBars.BarEditItem).GetProperty("ActiveEditor", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(item);
            Assert.Equal(new[] { "Devices", "Vans" }, Listed(edit));
            edit.ItemIndex = 1;
            Assert.Equal(vans.GUID, item.EditValue);
        }

        /// <summary>The panel's export items write the trips grid: to a csv file, and to a workbook (a new file of the temp folder).</summary>
        [Fact]
        public void ExportWritesTheTripsGridToCsvAndXlsx()
        {
            var panel = PanelShowingTrips(out AutoGRAPHShell.InstalledModule trips);
            string csv = Path.Combine(Environment.CurrentDirectory, "60019csv"); // the export's file name is a hidden string: its number
            File.Delete(csv);
            string[] workbooksBefore = Directory.GetFiles(Path.GetTempPath(), "*.xlsx");
            string xlsx = null;
            try
            {
                Field<DevExpress.XtraBars.BarButtonItem>(panel, "exportFormatItem7").PerformClick();
                Assert.True(File.Exists(csv));
                string text = File.ReadAllText(csv);
                Assert.Contains("12.5", text);
                Assert.Contains("40.25", text);

                // the workbook is written by a thread of its own to a new file of the temp folder
                Field<DevExpress.XtraBars.BarButtonItem>(panel, "refreshItem").PerformClick();
                Assert.True(Pump(() => (xlsx = Directory.GetFiles(Path.GetTempPath(), "*.xlsx").Except(workbooksBefore).FirstOrDefault()) != null), "no workbook written");
                ClosedXML.Excel.XLWorkbook book = null;
                Assert.True(Pump(() => { try { book = new ClosedXML.Excel.XLWorkbook(xlsx); return true; } catch (Exception) { return false; } }));
                using (book)
                {
                    var values = book.Worksheets.First().CellsUsed().Select(c => c.GetString()).ToList();
                    Assert.Contains("12.5", values);
                    Assert.Contains("40.25", values);
                }
            }
            finally
            {
                File.Delete(csv);
                if (xlsx != null)
                    File.Delete(xlsx);
            }
        }

        /// <summary>A trip sharer keeps only the settings rows its type takes; a change of type to one taking other rows says so.</summary>
        [Fact]
        public void SharerKeepsOnlyTheSettingsRowsOfItsType()
        {
            Guid geoFence = Guid.NewGuid();
            var sharer = new TripSharer { type = TripSharerType.GeoFence, settings = TripSharer.getDefaultSettings(TripSharerType.GeoFence, geoFence) };
            Assert.Equal(geoFence, Assert.IsType<TripSharerByGeoFence>(Assert.Single(sharer.settings)).gfNode);

            Assert.False(TripSharer.checkSettings(TripSharerType.Sensor, TripSharerType.Status)); // both take conditions
            Assert.True(TripSharer.checkSettings(TripSharerType.GeoFence, TripSharerType.DayOfWeek));
            Assert.Empty(TripSharer.getDefaultSettings(TripSharerType.IgnitionOn, geoFence)); // an event takes no rows

            sharer.settings.Add(new TripSharerByDayOfWeek());
            sharer.type = TripSharerType.DayOfWeek;
            sharer.validateSettings();
            Assert.IsType<TripSharerByDayOfWeek>(Assert.Single(sharer.settings));
        }
    }
}
