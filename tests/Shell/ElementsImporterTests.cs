using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using AGInterfaces;
using AutoGRAPHShell;
using AutoGRAPHShell.Exporters;
using AutoGRAPHShell.UI;
using Xunit;

namespace Tests.Shell
{
    public class ElementsImporterTests
    {
        private static ElementTreeViewNode Node(string name, GroupNodeType type, Guid parent)
        {
            return new ElementTreeViewNode { ID = Guid.NewGuid(), ParentID = parent, Name = name, Type = type };
        }

        private static string TempFile(string extension, byte[] data)
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + extension);
            File.WriteAllBytes(path, data);
            return path;
        }

        [Fact]
        public void ExportedElementsComeBackUnderTheTargetGroupAndUpdateKnownOnes()
        {
            var root = Node("Root", GroupNodeType.Group, Guid.Empty);
            var known = Node("Truck", GroupNodeType.Element, root.ID);
            var group = Node("Fleet", GroupNodeType.Group, root.ID);
            var child = Node("Van", GroupNodeType.Element, group.ID);
            child.SerialNo = 1234;
            var all = new[] { root, known, group, child }.ToDictionary(n => n.ID);
            var items = new List<ElementExchangeItem>
            {
                new ElementExchangeItem(known, ElementType.Device, all) { Name = "Truck 2" },
                new ElementExchangeItem(group, ElementType.Device, all)
            };
            string path = TempFile(".age", new AGEExporter(ElementType.Device, null).Export(items));
            var target = Node("Target", GroupNodeType.Group, root.ID);
            var existing = new List<ElementTreeViewNode> { root, known, target };

            new ElementsImporter(null, ElementType.Device).Import(new List<ImportFileItem> { new ImportFileItem(path) }, target, existing, out ImportStatus status, true);

            Assert.Equal("Truck 2", known.Name);
            Assert.Equal(root.ID, known.ParentID);
            Assert.Equal(1, status.newGroupsCount);
            Assert.Equal(1, status.newElementsCount);
            Assert.Equal(3, status.modifiedElem.Count);
            var fleet = status.modifiedElem.Single(n => n.Name == "Fleet");
            Assert.Equal(target.ID, fleet.ParentID);
            var van = status.modifiedElem.Single(n => n.Name == "Van");
            Assert.Equal(fleet.ID, van.ParentID);
            Assert.Equal(1234, van.SerialNo);
        }

        [Fact]
        public void KmlFoldersBecomeGroupsBesideADropTargetElementAndBadFilesAreSkipped()
        {
            const string kml = "<?xml version=\"1.0\"?><kml xmlns=\"http://www.opengis.net/kml/2.2\"><Document><name>Doc</name>" +
                "<Folder><name>Fields</name><Placemark><name>North</name></Placemark></Folder><Placemark><name>Yard</name></Placemark></Document></kml>";
            string kmlPath = TempFile(".kml", Encoding.UTF8.GetBytes(kml));
            string badPath = TempFile(".age", Encoding.UTF8.GetBytes("not an exchange file"));
            var group = Node("Zones", GroupNodeType.Group, Guid.Empty);
            var element = Node("Gate", GroupNodeType.Element, group.ID);

            var files = new List<ImportFileItem> { new ImportFileItem(badPath), new ImportFileItem(kmlPath) };
            new ElementsImporter(null, ElementType.GeoFence).Import(files, element, new List<ElementTreeViewNode> { group, element }, out ImportStatus status, false);

            Assert.True(files[1].kml);
            var fields = status.modifiedElem.Single(n => n.Name == "Fields");
            Assert.Equal(GroupNodeType.Group, fields.Type);
            Assert.Equal(group.ID, fields.ParentID);
            Assert.Equal(fields.ID, status.modifiedElem.Single(n => n.Name == "North").ParentID);
            Assert.Equal(group.ID, status.modifiedElem.Single(n => n.Name == "Yard").ParentID);
            Assert.Equal(1, status.newGroupsCount);
            Assert.Equal(2, status.newElementsCount);
        }
    }
}
