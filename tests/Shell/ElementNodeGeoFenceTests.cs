using System;
using AGInterfaces;
using AutoGRAPHShell;
using AutoGRAPHShell.Classes;
using KML;
using Xunit;

namespace Tests.Shell
{
    public class ElementNodeGeoFenceTests
    {
        [Fact]
        public void GeofenceKeepsShapeTellsChangesAndHandsItBackWithStyle()
        {
            var style = new KMLStyle { ID = "s1" };
            var polygon = new KMLPolygon(Guid.NewGuid(), "Field", style,
                new[] { new KMLSinglePoint(55, 37, 0), new KMLSinglePoint(55.1, 37, 0), new KMLSinglePoint(55.1, 37.1, 0) });
            var node = new ElementNode("Field");
            node.SetKMLObject(polygon, style, null, ElementType.RootSettings);

            Assert.True(node.geoCache.GeoFence.IsEquals(polygon));
            polygon.Points[2].Longitude = 37.2;
            Assert.False(node.geoCache.GeoFence.IsEquals(polygon));

            var back = Assert.IsType<KMLPolygon>(node.GetKMLObjectWithStyle(null, null, ElementType.RootSettings));
            Assert.Equal(node.GUID, back.ID);
            Assert.Equal("s1", back.StyleID);
            Assert.Equal(37.1, back.Points[2].Longitude);

            node.SetKMLObject(new KMLPoint(style, node.GUID, "Stop", 55, 37) { Radius = 150 }, style, null, ElementType.RootSettings);
            var circle = Assert.IsType<AgGeoObjectCircle>(node.geoCache.GeoFence.GeoObjects[0]);
            Assert.Equal(150, circle.Radius);
            Assert.Equal(55, Assert.IsType<KMLPoint>(node.geoCache.GetKMLObject("kml")).Lat);
        }

        /// <summary>An outside program sets a trash point's radius through the OLE automation: the geofence then has it.</summary>
        [Fact]
        public void AutomationSetsATrashPointsRadius()
        {
            ElementsWindowJobsTests.InScheme((window, settings) =>
            {
                _ = window.Handle; // the automation changes the scheme through the main window
                ElementsWindowJobsTests.LoadedWith(settings, "OLEServer");
                var style = new KMLStyle { ID = "s1" };
                var root = new ElementNode("Stops") { GUID = Guid.NewGuid(), Type = GroupNodeType.Group };
                var stop = new ElementNode("Stop") { GUID = Guid.NewGuid(), Type = GroupNodeType.Element, Parent = root };
                stop.SetKMLObject(new KMLPoint(style, stop.GUID, "Stop", 55, 37) { Radius = 150 }, style, null, ElementType.RootSettings);
                settings.GeoFences.Set(new[] { root, stop });
                var automation = new AutoGRAPHShell.UI.OleServer.AutoGRAPHAutomation();
                GC.SuppressFinalize(automation); // its finalizer ends the COM server's Windows message loop, which Mono has not

                Assert.True(automation.SetTrashPointRadius(stop.GUID.ToString(), 300));
                Assert.Equal(300, automation.GetTrashPointRadius(stop.GUID.ToString()));
            });
        }
    }
}
