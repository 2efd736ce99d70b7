using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AGInterfaces;
using KML;
using Tests.Hosting;
using Tests.Shell;
using Xunit;

namespace Tests.Maps
{
    // The map module as the shell loads it: its panel docks in the main window, shows the scheme's geofences and lists its vehicles.
    public class MapPanelTests
    {
        [Fact]
        public void MapPanelShowsTheSchemesGeofences()
        {
            ElementsWindowJobsTests.InScheme((window, settings) =>
            {
                var maps = ElementsWindowJobsTests.LoadedWith(settings, "MapModule", "GeoFenceSelector");
                var style = new KMLStyle { ID = "zone" };
                var area = settings.GeoFences.Nodes.Single(); // the scheme's root group
                var yard = new AutoGRAPHShell.ElementNode("Yard") { Parent = area };
                var depot = new AutoGRAPHShell.ElementNode("Depot") { Parent = area };
                var ring = new List<KMLSinglePoint> { new KMLSinglePoint(55.0, 37.0, 0), new KMLSinglePoint(55.0, 37.1, 0), new KMLSinglePoint(55.1, 37.1, 0), new KMLSinglePoint(55.1, 37.0, 0) };
                var hole = new List<KMLSinglePoint> { new KMLSinglePoint(55.04, 37.04, 0), new KMLSinglePoint(55.04, 37.06, 0), new KMLSinglePoint(55.06, 37.06, 0) };
                yard.SetKMLObject(new KMLPolygon { ID = yard.GUID, Name = "Yard", StyleID = style.ID, Points = ring, Holes = new List<List<KMLSinglePoint>> { hole } }, style, null, ElementType.RootSettings);
                depot.SetKMLObject(new KMLPoint(style, depot.GUID, "Depot", 55.2, 37.2) { Radius = 300 }, style, null, ElementType.RootSettings);
                var selector = settings.installedModules.Single(m => m.Module is AutoGRAPHShell.UI.Modules.ElementSelector.GeoFenceSelector);
                maps.LinkedModules = new[] { selector };
                // the scheme's geofences change (not by the map itself): the selector reloads its tree and hands the change on to the map linked to it
                Assert.True(((IAutoGRAPHShell)selector.ShellProvider).SetElementNodes(ElementType.GeoFence, new[] { yard, depot }));

                var panel = Assert.Single(((AGInterfaces.UI.IAutoGRAPHShell)maps.ShellProvider).GetMyPanels());
                Assert.Equal("ucModulMap", panel.GetType().Name);
                Assert.Same(window, Assert.IsAssignableFrom<DevExpress.XtraBars.Docking.DockPanel>(panel.Parent.Parent).DockManager.Form);

                // the viewer's geofence layer holds a drawn shape for each geofence
                var viewer = ModuleJobsHostingTests.Field<JallaDex.UI.ucMapViewerArea>(panel, "mapViewer");
                var shapes = ModuleJobsHostingTests.Field<Array>(ModuleJobsHostingTests.Field<object>(viewer, "chpView"), "Features2").Cast<object>()
                    .Select(shape => ModuleJobsHostingTests.Field<KMLGeoObject>(shape, "GeoObject")).ToList();
                Assert.Equal(new[] { "Depot", "Yard" }, shapes.Select(s => s.Name).OrderBy(n => n));
                Assert.Single(((KMLPolygon)shapes.Single(s => s.Name == "Yard")).Holes);
            });
        }

        /// <summary>
        /// The view centred on a geofence (as the panel centres one) and zoomed in by the panel's zoom item: the picture
        /// drawn next holds the geofence in its middle (the place under the view's centre stays there).
        /// </summary>
        [Fact]
        public void ZoomedPictureDrawsTheGeofenceWhereTheViewWasCentred()
        {
            ElementsWindowJobsTests.InScheme((window, settings) =>
            {
                var maps = ElementsWindowJobsTests.LoadedWith(settings, "MapModule", "GeoFenceSelector");
                var style = new KMLStyle { ID = "zone" };
                var yard = new AutoGRAPHShell.ElementNode("Yard") { Parent = settings.GeoFences.Nodes.Single() };
                var ring = new List<KMLSinglePoint> { new KMLSinglePoint(55.0, 37.0, 0), new KMLSinglePoint(55.0, 37.1, 0), new KMLSinglePoint(55.1, 37.1, 0), new KMLSinglePoint(55.1, 37.0, 0) };
                yard.SetKMLObject(new KMLPolygon { ID = yard.GUID, Name = "Yard", StyleID = style.ID, Points = ring }, style, null, ElementType.RootSettings);
                var selector = settings.installedModules.Single(m => m.Module is AutoGRAPHShell.UI.Modules.ElementSelector.GeoFenceSelector);
                maps.LinkedModules = new[] { selector };
                Assert.True(((IAutoGRAPHShell)selector.ShellProvider).SetElementNodes(ElementType.GeoFence, new[] { yard }));
                var panel = Assert.Single(((AGInterfaces.UI.IAutoGRAPHShell)maps.ShellProvider).GetMyPanels());
                var viewer = ModuleJobsHostingTests.Field<JallaDex.UI.ucMapViewerArea>(panel, "mapViewer");
                object view = ModuleJobsHostingTests.Field<object>(viewer, "MapViewport");
                Action zoomIn = () => { ModuleJobsHostingTests.Invoke(panel, "OnZoomInPress", null, null); ModuleJobsHostingTests.Invoke(panel, "OnZoomInClick", null, null); viewer.Refresh(); };

                for (int i = 0; i < 8; i++)
                    zoomIn();
                ModuleJobsHostingTests.Invoke(view, "SetCenter", 55.05, 37.05);
                for (int i = 0; i < 3; i++)
                    zoomIn();
                Assert.True(ModuleJobsHostingTests.Pump(() => ModuleJobsHostingTests.Field<object>(viewer, "mapDrawer") == null && ModuleJobsHostingTests.Field<object>(viewer, "bufferBitmap") != null));
                var picture = ModuleJobsHostingTests.Field<System.Drawing.Bitmap>(viewer, "bufferBitmap");
                // the geofence's fill in the middle, the map's background in the corner
                Assert.NotEqual(picture.GetPixel(picture.Width - 5, picture.Height - 5), picture.GetPixel(picture.Width / 2, picture.Height / 2));
            });
        }

        /// <summary>The device selector linked to the map loads its tree of the scheme's devices: the map's vehicles layer holds each device.</summary>
        [Fact]
        public void MapPanelListsTheDevicesItsSelectorLoads()
        {
            ElementsWindowJobsTests.InScheme((window, settings) =>
            {
                var maps = ElementsWindowJobsTests.LoadedWith(settings, "MapModule", "DeviceSelector");
                var selector = settings.installedModules.Single(m => m.Module is AutoGRAPHShell.UI.Modules.ElementSelector.DeviceSelector);
                maps.LinkedModules = new[] { selector };
                var group = settings.Devices.Nodes.Single(); // the scheme's root group
                var vans = new[] { "Van 1", "Van 2" }.Select(name => new AutoGRAPHShell.ElementNode(name) { GUID = Guid.NewGuid(), Type = GroupNodeType.Element, Parent = group }).ToArray();
                // the scheme's devices change (as the elements window's OK gives them): the selector reloads its tree and tells the map
                Assert.True(((IAutoGRAPHShell)selector.ShellProvider).SetElementNodes(ElementType.Device, vans));

                var panel = Assert.Single(((AGInterfaces.UI.IAutoGRAPHShell)maps.ShellProvider).GetMyPanels());
                var viewer = ModuleJobsHostingTests.Field<JallaDex.UI.ucMapViewerArea>(panel, "mapViewer");
                var cars = ModuleJobsHostingTests.Field<Array>(ModuleJobsHostingTests.Field<object>(viewer, "Context"), "Cars").Cast<object>();
                Assert.Equal(vans.Select(van => van.GUID).OrderBy(id => id), cars.Select(car => ModuleJobsHostingTests.Field<Guid>(car, "VehicleId")).OrderBy(id => id));
            });
        }

        /// <summary>
        /// The device selector linked to the map is linked to the device data handler, which holds each device's last position
        /// (as its online worker leaves it): after the selector's signal the map's vehicles stand there, and the map moved to them.
        /// </summary>
        [Fact]
        public void MapPanelShowsTheVehiclesAtTheLastPositionsTheHandlerHolds()
        {
            ElementsWindowJobsTests.InScheme((window, settings) =>
            {
                var maps = ElementsWindowJobsTests.LoadedWith(settings, "MapModule", "DeviceSelector", "DeviceDataHandler");
                var selector = settings.installedModules.Single(m => m.Module is AutoGRAPHShell.UI.Modules.ElementSelector.DeviceSelector);
                var handler = settings.installedModules.Single(m => m.Module is AutoGRAPHShell.UI.Modules.DeviceDataHandler.DeviceDataHandler);
                selector.LinkedModules = new[] { handler };
                maps.LinkedModules = new[] { selector };
                var panel = Assert.Single(((AGInterfaces.UI.IAutoGRAPHShell)maps.ShellProvider).GetMyPanels());
                var viewer = ModuleJobsHostingTests.Field<JallaDex.UI.ucMapViewerArea>(panel, "mapViewer");
                for (int i = 0; i < 14; i++) // the view zoomed in with the mouse wheel, far from the vehicles
                    ModuleJobsHostingTests.Invoke(viewer, "HandleMouseWheel", viewer, new MouseEventArgs(MouseButtons.None, 0, viewer.Width / 2, viewer.Height / 2, 120));
                // the map's option "fit the scale to the vehicles" is on
                ((IAutoGRAPHShell)maps.ShellProvider).SetMySettings(new IAutoGRAPHSettings[] { new JallaDex.setModuleIndividual { EnableAdjustScaleVehicle = true } }, SettingsType.Individual, ElementType.Options, Guid.Empty);

                var group = settings.Devices.Nodes.Single(); // the scheme's root group
                var vans = new[] { "Van 1", "Van 2" }.Select(name => new AutoGRAPHShell.ElementNode(name) { GUID = Guid.NewGuid(), Type = GroupNodeType.Element, Parent = group }).ToArray();
                var online = ModuleJobsHostingTests.Field<Dictionary<Guid, AutoGRAPHShell.Modules.DeviceDataHandler.HandlerOnlineInfo>>(handler.Module, "handlerOnlineInfoDict");
                for (int i = 0; i < vans.Length; i++)
                {
                    var last = new FinalFields { Coords = new Coordinates(55.7 + i * 0.05, 37.6 + i * 0.1, 0), IsTrueCoords = true, LastUDT = new DateTime(2026, 5, 4, 8, i, 0, DateTimeKind.Utc) };
                    online[vans[i].GUID] = new AutoGRAPHShell.Modules.DeviceDataHandler.HandlerOnlineInfo(vans[i].GUID, 0) { onlineInfoArray = new[] { new OnlineInfo { GUID = vans[i].GUID, finalFields = last } } };
                }
                // the scheme's devices change: the selector reloads its tree and tells the map; the handler's online worker makes a
                // pass over the devices (it reports on the UI thread, as in the program)
                var context = System.Threading.SynchronizationContext.Current;
                System.Threading.SynchronizationContext.SetSynchronizationContext(new ControlSynchronizationContext(panel));
                try
                {
                    Assert.True(((IAutoGRAPHShell)selector.ShellProvider).SetElementNodes(ElementType.Device, vans));
                    Assert.True(ModuleJobsHostingTests.Pump(() => !ModuleJobsHostingTests.Field<AGInterfaces.UI.BackgroundWorkerWithToken>(handler.Module, "onlineWorker").IsBusy));
                }
                finally
                {
                    System.Threading.SynchronizationContext.SetSynchronizationContext(context);
                }

                // the car layer holds each vehicle at its last position with its icon (the device selector's view properties: one image,
                // drawn opaque), and each lies in the view
                var carList = ModuleJobsHostingTests.Field<Array>(ModuleJobsHostingTests.Field<object>(viewer, "Context"), "Cars").Cast<object>().ToList();
                Assert.All(carList, car => Assert.Equal(100, Assert.IsType<AGInterfaces.UI.ImageProperties>(Assert.Single(ModuleJobsHostingTests.Field<Array>(car, "Images"))).opaque));
                var cars = carList.ToDictionary(car => ModuleJobsHostingTests.Field<Guid>(car, "VehicleId"),
                    car => ModuleJobsHostingTests.Field<GeoClasses.IntermediateCoordinates>(ModuleJobsHostingTests.Field<object>(car, "RouteData"), "Coordinates"));
                var view = ModuleJobsHostingTests.Field<object>(viewer, "MapViewport");
                var flags = BindingFlags.NonPublic | BindingFlags.Instance;
                for (int i = 0; i < vans.Length; i++)
                {
                    Assert.Equal(55.7 + i * 0.05, cars[vans[i].GUID].Latitude, 6);
                    Assert.Equal(37.6 + i * 0.1, cars[vans[i].GUID].Longitude, 6);
                    var pixel = new GeoClasses.PointDouble();
                    view.GetType().GetMethod("DrawPoint", flags).Invoke(view, new[] { cars[vans[i].GUID].Latitude, cars[vans[i].GUID].Longitude, pixel, view.GetType().GetMethod("GetLayerData", flags).Invoke(view, null) });
                    Assert.InRange(pixel.Longitude, 0.0, viewer.Width);
                    Assert.InRange(pixel.Latitude, 0.0, viewer.Height);
                }
            });
        }

        /// <summary>
        /// A vehicle whose online trip has begun with no track point yet stands on the map at its last position, with no
        /// chosen point on its trip.
        /// </summary>
        [Fact]
        public void MapPanelShowsAVehicleWhoseOnlineTripHasNoPointYet()
        {
            ElementsWindowJobsTests.InScheme((window, settings) =>
            {
                var maps = ElementsWindowJobsTests.LoadedWith(settings, "MapModule", "DeviceSelector", "DeviceDataHandler");
                var selector = settings.installedModules.Single(m => m.Module is AutoGRAPHShell.UI.Modules.ElementSelector.DeviceSelector);
                var handler = settings.installedModules.Single(m => m.Module is AutoGRAPHShell.UI.Modules.DeviceDataHandler.DeviceDataHandler);
                selector.LinkedModules = new[] { handler };
                maps.LinkedModules = new[] { selector };
                var panel = Assert.Single(((AGInterfaces.UI.IAutoGRAPHShell)maps.ShellProvider).GetMyPanels());
                var van = new AutoGRAPHShell.ElementNode("Van") { GUID = Guid.NewGuid(), Type = GroupNodeType.Element, Parent = settings.Devices.Nodes.Single() };
                var last = new FinalFields { Coords = new Coordinates(55.7, 37.6, 0), IsTrueCoords = true, LastUDT = new DateTime(2026, 5, 4, 8, 0, 0, DateTimeKind.Utc),
                    OnlineTripInfo = new TripInfo { trackPoints = new TrackPoint[0] } };
                var online = ModuleJobsHostingTests.Field<Dictionary<Guid, AutoGRAPHShell.Modules.DeviceDataHandler.HandlerOnlineInfo>>(handler.Module, "handlerOnlineInfoDict");
                online[van.GUID] = new AutoGRAPHShell.Modules.DeviceDataHandler.HandlerOnlineInfo(van.GUID, 0) { onlineInfoArray = new[] { new OnlineInfo { GUID = van.GUID, finalFields = last } } };
                var context = System.Threading.SynchronizationContext.Current;
                System.Threading.SynchronizationContext.SetSynchronizationContext(new ControlSynchronizationContext(panel));
                try
                {
                    Assert.True(((IAutoGRAPHShell)selector.ShellProvider).SetElementNodes(ElementType.Device, new[] { van }));
                    Assert.True(ModuleJobsHostingTests.Pump(() => !ModuleJobsHostingTests.Field<AGInterfaces.UI.BackgroundWorkerWithToken>(handler.Module, "onlineWorker").IsBusy));
                }
                finally
                {
                    System.Threading.SynchronizationContext.SetSynchronizationContext(context);
                }

                var viewer = ModuleJobsHostingTests.Field<JallaDex.UI.ucMapViewerArea>(panel, "mapViewer");
                var car = Assert.Single(ModuleJobsHostingTests.Field<Array>(ModuleJobsHostingTests.Field<object>(viewer, "Context"), "Cars").Cast<object>());
                Assert.Equal(van.GUID, ModuleJobsHostingTests.Field<Guid>(car, "VehicleId"));
                Assert.Equal(55.7, ModuleJobsHostingTests.Field<GeoClasses.IntermediateCoordinates>(ModuleJobsHostingTests.Field<object>(car, "RouteData"), "Coordinates").Latitude, 6);
                Assert.Null(ModuleJobsHostingTests.Field<object>(car, "Position"));
            });
        }
    }
}
