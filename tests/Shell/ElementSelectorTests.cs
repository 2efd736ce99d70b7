using System;
using System.Collections;
using System.Linq;
using System.Windows.Forms;
using AGInterfaces;
using AutoGRAPHShell.Modules.ElementSelector;
using AutoGRAPHShell.UI.Modules.ElementSelector;
using DevExpress.XtraGrid;
using Xunit;

namespace Tests.Shell
{
    public class ElementSelectorTests
    {
        [Fact]
        public void FormatsSheetShowsTheSourceTemplatesAndWritesThemBack()
        {
            var shown = new ModDevComSettings();
            shown.sourcesParams.Add("File", new SourceParams("{0} {1}", "{0} files", true));
            shown.sourcesParams.Add("Server", new SourceParams("srv {0}", "srv {0} files", false));

            using (var form = new Form())
            using (var sheet = new ElementSelectorModComOptFrmtSheet())
            {
                sheet.bs.DataSource = shown;
                form.Controls.Add(sheet);
                form.Show();
                sheet.GetSettings(null, shown, ElementType.Device, Guid.Empty);
                var grid = (GridControl)sheet.Controls.Find("gcSource", true).Single();
                Assert.Equal(2, ((IList)grid.DataSource).Count);

                var edited = new ModDevComSettings();
                edited.sourcesParams.Add("File", new SourceParams());
                edited.sourcesParams.Add("Server", new SourceParams("x", "y", true));
                sheet.SetSettings(null, edited, ElementType.Device, Guid.Empty);

                Assert.Equal("{0} {1}", edited.sourcesParams["File"].formatInFilesMode);
                Assert.Equal("{0} files", edited.sourcesParams["File"].formatInPeriodMode);
                Assert.True(edited.sourcesParams["File"].show);
                Assert.Equal("srv {0} files", edited.sourcesParams["Server"].formatInPeriodMode);
                Assert.False(edited.sourcesParams["Server"].show);
            }
        }

        [Fact]
        public void VirtualTreeListsItsGroupsAndOnlyTheElementsStillThere()
        {
            var root = new GroupOrElementInfo(GroupNodeType.Group, "root", null);
            var car = new GroupOrElementInfo(GroupNodeType.Element, "car", root);
            var gone = Guid.NewGuid();
            Guid group = Guid.NewGuid(), inGroup = Guid.NewGuid(), lost = Guid.NewGuid();
            var tree = new VirtualTree { Guid = Guid.NewGuid(), Name = "mine" };
            // the element comes before its virtual group, so parents are linked after all rows exist
            tree.Items.Add(new TempElementTreeListNode(inGroup, group, new ElementTreeListNode { GUID = car.GUID }));
            tree.Items.Add(new TempElementTreeListNode(group, Guid.Empty, new ElementTreeListNode { Name = "north" }, true));
            tree.Items.Add(new TempElementTreeListNode(lost, group, new ElementTreeListNode { GUID = gone }));

            int id = 10;
            var rows = tree.GetListElement(new[] { root, car }, 1, ref id);

            Assert.Equal(2, rows.Count);
            Assert.Equal(12, id);
            var carRow = rows.Single(r => r.Type == GroupNodeType.Element);
            var groupRow = rows.Single(r => r.Type == GroupNodeType.Group);
            Assert.Equal("car", carRow.Name);
            Assert.Equal(groupRow.ID, carRow.ParentID);
            Assert.Equal("north", groupRow.Name);
            Assert.Equal(0, groupRow.ParentID);
        }

        /// <summary>Geofences given to the scheme through the shell (as the elements window's OK gives them) show in the geofence selector's tree.</summary>
        [Fact]
        public void GeofencesSetThroughTheShellShowInTheGeofenceSelector()
        {
            Hosting.ModuleHostingTests.MainWindow();
            AutoGRAPHShell.Classes.GlobalSettingsConstructor.GetInstance<AutoGRAPHShell.Classes.GlobalSettingsConstructor>();
            var added = Hosting.ModuleHostingTests.OpenSchemeWith(AutoGRAPHShell.Classes.GlobalSettingsConstructor.availableModules.Single(m => m.Type == typeof(AutoGRAPHShell.UI.Modules.ElementSelector.GeoFenceSelector)), null);
            var shell = (IAutoGRAPHShell)added.ShellProvider;
            var tree = Hosting.ModuleJobsHostingTests.Field<DevExpress.XtraTreeList.TreeList>(Assert.Single(((AGInterfaces.UI.IAutoGRAPHShell)shell).GetMyPanels()), "treeList");
            var zones = new GroupOrElementInfo(GroupNodeType.Group, "Zones", null);

            Assert.True(shell.SetElementNodes(ElementType.GeoFences, new[] { zones, new GroupOrElementInfo(GroupNodeType.Element, "Depot", zones) }));

            Assert.Contains("Depot", tree.NodesIterator.All.Select(n => ((ElementTreeListNode)tree.GetDataRecordByNode(n))?.Name));
        }
    }
}
