using System;
using System.Linq;
using AGInterfaces;
using DevExpress.XtraEditors;
using KML;
using Moq;
using Xunit;
using static Tests.Hosting.ModuleJobsHostingTests;

namespace Tests.DriverDisplay
{
    /// <summary>The driver display's tasks and stops editors in the running shell: their panels on the scheme the shell opened.</summary>
    public class DriverDisplayEditorsTests
    {
        static AutoGRAPHShell.InstalledModule Added(string assembly)
        {
            Hosting.ModuleHostingTests.MainWindow();
            return Hosting.ModuleHostingTests.OpenSchemeWith(ModuleClass(assembly), null);
        }

        static T Panel<T>(AutoGRAPHShell.InstalledModule added) => Assert.IsType<T>(Assert.Single(((AGInterfaces.UI.IAutoGRAPHShell)added.ShellProvider).GetMyPanels()));

        /// <summary>A save of the configuration elsewhere reloads the tasks panel with the scheme's tasks; the module's own save does not.</summary>
        [Fact]
        public void TasksPanelIsReloadedWhenTheConfigurationIsSavedElsewhere()
        {
            var added = Added("AutoGRAPHTasksEditor.UI");
            var shell = (IAutoGRAPHShell)added.ShellProvider;
            var list = Field<ListBoxControl>(Panel<AutoGRAPHTasksEditor.UI.ucMainForm>(added), "lbTasks");
            var task = new AutoGRAPHShell.ElementNode("Deliver to depot") { Type = GroupNodeType.Element };
            Assert.True(shell.SetElementNodes(ElementType.Tasks, new[] { task }));
            var viewer = (AGInterfaces.IViewer)added.Module;

            viewer.InvalidSources(shell, SourceChangeType.ConfigurationSaved, shell.Guid);
            Assert.DoesNotContain(task, list.Items.Cast<object>());

            viewer.InvalidSources(shell, SourceChangeType.ConfigurationSaved, Guid.NewGuid());
            Assert.Contains(task, list.Items.Cast<object>());
        }

        /// <summary>
        /// The zone chosen in the linked geofence selector: the stops panel lists the zones of its group, the chosen one marked,
        /// with its stop number; with nothing chosen it lists none.
        /// </summary>
        [Fact]
        public void StopsPanelShowsTheZonesOfTheSelectedGroupWithTheSelectedOneMarked()
        {
            var added = Added("AutoGRAPHTransportStopsEditor.UI");
            var shell = (IAutoGRAPHShell)added.ShellProvider;
            var style = new KMLStyle { ID = "stop" };
            var route = new AutoGRAPHShell.ElementNode("Route 7") { Type = GroupNodeType.Group };
            var zones = new[] { "Market", "Station" }.Select(name =>
            {
                var zone = new AutoGRAPHShell.ElementNode(name) { Parent = route };
                zone.SetKMLObject(new KMLPoint(style, zone.GUID, name, 55, 37) { Radius = 50 }, style, null, ElementType.RootSettings);
                return zone;
            }).ToArray();
            Assert.True(shell.SetElementNodes(ElementType.GeoFences, new[] { route }.Concat(zones).ToArray()));
            var selector = new Mock<AGInterfaces.UI.IGeoFenceSelector>();
            added.LinkedModules = new AutoGRAPHShell.InstalledModule[]
            {
                new AutoGRAPHShell.UI.Classes.InstalledModule("Zones", Guid.NewGuid(), selector.Object, added.ModuleInfo, null, null, added.Settings)
            };
            var module = (AutoGRAPHTransportStopsEditor.UI.TransportStopsEditor)added.Module;
            var panel = Panel<AutoGRAPHTransportStopsEditor.UI.ucMainForm>(added);
            var stops = Field<ListBoxControl>(panel, "lbStops");

            // the selector hands on its choice as it does to each linked viewer
            ((AGInterfaces.IViewer)module).InvalidSources(shell, SourceChangeType.CheckedGeofenceGroup, Guid.Empty); // nothing chosen yet
            Assert.Empty(stops.Items);

            selector.Setup(s => s.GetCurrentGroupOrGeoFence(It.IsAny<AGInterfaces.UI.IAutoGRAPHShell>())).Returns(zones[1].GUID);
            ((AGInterfaces.IViewer)module).InvalidSources(shell, SourceChangeType.CheckedGeofence, Guid.Empty);

            Assert.Equal(new[] { "Market", "Station" }, stops.Items.Cast<KMLBaseObject>().Select(z => z.Name));
            Assert.Equal("Station", ((KMLBaseObject)stops.SelectedItem).Name);
            Assert.Equal("1", Field<LabelControl>(panel, "lcIndex").Text);
        }
    }
}
