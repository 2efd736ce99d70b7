using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AGInterfaces;
using DevExpress.XtraGrid;
using Tests.Hosting;
using Tests.Shell;
using Xunit;

namespace Tests.Maps
{
    // The map module linked to a trips selector, as the shell loads them: the map's track layer holds the trip the selector hands it,
    // and the map moves to it.
    public class MapTrackTests
    {
        static readonly Guid Device = Guid.NewGuid();
        static readonly DateTime Start = new DateTime(2026, 5, 4, 8, 0, 0, DateTimeKind.Utc);

        /// <summary>The trip the device data handler computes for the device: three points of its track.</summary>
        static void ComputeTrip(Dictionary<Guid, DataArrays> dataArrays)
        {
            DataArrays arrays = dataArrays[Device];
            arrays.computeInfo = new ComputeInfo { initInfo = new InitInfo { timeZoneInfo = TimeZoneInfo.Utc } };
            arrays.udt = new[] { Start, Start.AddMinutes(10), Start.AddMinutes(20) };
            arrays.fileID = new[] { 1 << 24, (1 << 24) + 1, (1 << 24) + 2 };
            arrays.tripPrmsGroupInfoArray = new DevPrmsGroupInfo[]
            {
                new DevPrmInfo { name = "Mileage", caption = "Mileage", returnType = ReturnType.Double, creationIndex = 0, row = ValueRow.DataRow, columnWidth = 80 }
            };
            arrays.trip = new Array[] { new[] { 7.5 } };
            var points = arrays.udt.Select((udt, i) => new TrackPoint { udt = udt, coordinates = new Coordinates(55.0 + i * 0.01, 37.0 + i * 0.02, 0.0), trackColor = System.Drawing.Color.Blue }).ToArray();
            arrays.tripsInfo = new[]
            {
                new SharedTripInfo
                {
                    startPos = 0, endPos = 2, startFileID = 1 << 24, endFileID = (1 << 24) + 2, timeSpan = new ReportTimeSpan(Start, Start.AddMinutes(20)),
                    rangeInfo = new TripInfo
                    {
                        trackPoints = points, startPos = 0, endPos = 2, timeSpan = new ReportTimeSpan(Start, Start.AddMinutes(20)), defaultTrackColor = System.Drawing.Color.Blue,
                        minCoords = points[0].coordinates, maxCoords = points[2].coordinates
                    }
                }
            };
        }

        [Fact]
        public void TrackLayerHoldsTheTripTheLinkedTripsSelectorHands()
        {
            ElementsWindowJobsTests.InScheme((window, settings) =>
            {
                var maps = ElementsWindowJobsTests.LoadedWith(settings, "MapModule", "TripsSelector");
                var trips = settings.installedModules.Single(m => m.Module is AutoGRAPHShell.UI.Modules.TripsSelector.TripsSelector);
                TripsSelectorTests.LinkDeviceSelectorAndHandler(trips, Device, ComputeTrip);
                var devices = settings.installedModules.Single(m => m.Module is AGInterfaces.UI.IDeviceSelector);
                maps.LinkedModules = new[] { trips, devices };
                var panel = Assert.Single(((AGInterfaces.UI.IAutoGRAPHShell)maps.ShellProvider).GetMyPanels());
                var viewer = ModuleJobsHostingTests.Field<JallaDex.UI.ucMapViewerArea>(panel, "mapViewer");
                for (int i = 0; i < 14; i++) // the view zoomed in with the mouse wheel, far from the trip
                    ModuleJobsHostingTests.Invoke(viewer, "HandleMouseWheel", viewer, new MouseEventArgs(MouseButtons.None, 0, viewer.Width / 2, viewer.Height / 2, 120));

                // the shell tells the selector the scheme is in and its selectors changed; it shows the trip and hands it to the
                // viewers linked to it (its worker reports on the UI thread, as in the program)
                var tripsPanel = Assert.IsType<AutoGRAPHShell.UI.Modules.TripsSelector.TripsSelectorPanel>(Assert.Single(((AGInterfaces.UI.IAutoGRAPHShell)trips.ShellProvider).GetMyPanels()));
                Assert.NotEqual(IntPtr.Zero, tripsPanel.Handle);
                var context = System.Threading.SynchronizationContext.Current;
                System.Threading.SynchronizationContext.SetSynchronizationContext(new ControlSynchronizationContext(tripsPanel));
                try
                {
                    trips.Module.FireChanges(trips.ShellProvider, SettingsType.Scheme, ElementType.Module, null, Guid.Empty);
                    trips.Module.FireChanges(trips.ShellProvider, SettingsType.GroupElementIndependent, ElementType.Module, null, Guid.Empty);
                    var selector = (AGInterfaces.UI.ITripsSelector)trips.Module;
                    Assert.True(ModuleJobsHostingTests.Pump(() => ModuleJobsHostingTests.Field<GridControl>(tripsPanel, "gridControl").DisplayedRows.Length == 1
                        && !selector.TripsSelectorIsBusy((AGInterfaces.UI.IAutoGRAPHShell)trips.ShellProvider)), "the trip is not shown");
                }
                finally
                {
                    System.Threading.SynchronizationContext.SetSynchronizationContext(context);
                }

                // the map's track layer holds the trip's points
                var layer = ModuleJobsHostingTests.Field<object>(viewer, "SelectionState");
                var track = Assert.Single(ModuleJobsHostingTests.Field<Array>(layer, "entries").Cast<object>());
                var points = ModuleJobsHostingTests.Field<TrackPoint[]>(track, "TrackPoints");
                Assert.Equal(new[] { 55.0, 55.01, 55.02 }, points.Select(p => Math.Round(p.coordinates.latitude, 2)));
                Assert.Equal(Start.AddMinutes(20), points.Last().udt);

                // and the map moved to the trip: its start lies in the view
                var view = ModuleJobsHostingTests.Field<object>(viewer, "MapViewport");
                var start = new GeoClasses.PointDouble();
                var flags = BindingFlags.NonPublic | BindingFlags.Instance;
                view.GetType().GetMethod("DrawPoint", flags).Invoke(view, new[] { 55.0, 37.0, start, view.GetType().GetMethod("GetLayerData", flags).Invoke(view, null) });
                Assert.InRange(start.Longitude, 0.0, viewer.Width);
                Assert.InRange(start.Latitude, 0.0, viewer.Height);
            });
        }
    }
}
