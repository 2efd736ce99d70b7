using System;
using System.Collections.Generic;
using System.Linq;
using AGInterfaces;
using KML;
using Tests.Hosting;
using Tests.Shell;
using Xunit;

namespace Tests.Maps
{
    // The map module as the shell loads it: its panel docks in the main window and shows the scheme's geofences.
    public class MapPanelTests
    {
        [Fact]
        public void MapPanelShowsTheSchemesGeofences()
        {
            ElementsWindowJobsTests.InScheme((window, settings) =>
            {
                var maps = ElementsWindowJobsTests.LoadedWith(settings, "MapModule", "GeoFenceSelector");
                var shell = (IAutoGRAPHShell)maps.ShellProvider;
                var style = new KMLStyle { ID = "zone" };
                var area = settings.GeoFences.Nodes.Single(); // the scheme's root group
                var yard = new AutoGRAPHShell.ElementNode("Yard") { Parent = area };
                var depot = new AutoGRAPHShell.ElementNode("Depot") { Parent = area };
                var ring = new List<KMLSinglePoint> { new KMLSinglePoint(55.0, 37.0, 0), new KMLSinglePoint(55.0, 37.1, 0), new KMLSinglePoint(55.1, 37.1, 0), new KMLSinglePoint(55.1, 37.0, 0) };
                var hole = new List<KMLSinglePoint> { new KMLSinglePoint(55.04, 37.04, 0), new KMLSinglePoint(55.04, 37.06, 0), new KMLSinglePoint(55.06, 37.06, 0) };
                yard.SetKMLObject(new KMLPolygon { ID = yard.GUID, Name = "Yard", StyleID = style.ID, Points = ring, Holes = new List<List<KMLSinglePoint>> { hole } }, style, null, ElementType.RootSettings);
                depot.SetKMLObject(new KMLPoint(style, depot.GUID, "Depot", 55.2, 37.2) { Radius = 300 }, style, null, ElementType.RootSettings);
                Assert.True(shell.SetElementNodes(ElementType.GeoFence, new[] { yard, depot }));
                maps.LinkedModules = new[] { settings.installedModules.Single(m => m.Module is AutoGRAPHShell.UI.Modules.ElementSelector.GeoFenceSelector) };

                var panel = Assert.Single(((AGInterfaces.UI.IAutoGRAPHShell)maps.ShellProvider).GetMyPanels());
                Assert.Equal("ucModulMap", panel.GetType().Name);
                Assert.Same(window, Assert.IsAssignableFrom<DevExpress.XtraBars.Docking.DockPanel>(panel.Parent).DockManager.Form);
                ((AGInterfaces.IAutoGRAPHModule)maps.Module).FireChanges(shell, SettingsType.Commands, ElementType.GeoFence, null, Guid.Empty);

                // the viewer's geofence layer holds a drawn shape for each geofence
                var viewer = ModuleJobsHostingTests.Field<JallaDex.UI.ucMapViewerArea>(panel, "mapViewer");
                var shapes = ModuleJobsHostingTests.Field<Array>(ModuleJobsHostingTests.Field<object>(viewer, "chpView"), "Features2").Cast<object>()
                    .Select(shape => ModuleJobsHostingTests.Field<KMLGeoObject>(shape, "GeoObject")).ToList();
                Assert.Equal(new[] { "Depot", "Yard" }, shapes.Select(s => s.Name).OrderBy(n => n));
                Assert.Single(((KMLPolygon)shapes.Single(s => s.Name == "Yard")).Holes);
            });
        }
    }
}
