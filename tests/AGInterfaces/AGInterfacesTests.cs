using System;
using System.Drawing;
using System.IO;
using AGInterfaces;
using AGInterfaces.Extenders;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.Modules.OnlineDeviceProvider;
using Xunit;

namespace Tests.Contract
{
    public class AGInterfacesTests
    {
        [Theory]
        [InlineData(PropType.Int, "12", 12)]
        [InlineData(PropType.Double, 2.5, 2.5)]
        public void CorrectByType_KeepsNumbersAsDecimal(PropType type, object value, double expected)
        {
            Assert.Equal((decimal)expected, type.correctByType(value));
        }

        [Fact]
        public void CorrectByType_TextLogicalDatesAndBadValues()
        {
            Assert.Equal("5", PropType.String.correctByType(5));
            Assert.Equal(true, PropType.Boolean.correctByType("True"));
            Assert.Equal(new DateTime(2024, 1, 2), PropType.Date.correctByType("2024-01-02"));
            Assert.Null(PropType.Int.correctByType("twelve"));
            var table = new PropertyTable(PropType.String);
            Assert.Same(table, PropType.Table.correctByType(table));

            var property = new RegistryProperty("Seats") { type = PropType.Integer, value = "4" };
            property.correctByType();
            Assert.Equal(4m, property.value);
        }

        [Fact]
        public void Coordinates_UnknownPointEqualsEmptyWhateverItsAltitude()
        {
            Assert.Equal(Coordinates.Empty, new Coordinates(-777, -777, -777));
            Assert.False(Coordinates.Empty.IsTrueCoords);
            var point = new Coordinates(55.75, 37.62, 140);
            Assert.True(point.IsTrueCoords);
            point.SetIntermediateCoordinates(-91, 0);
            Assert.False(point.IsTrueCoords);
            Assert.Equal(140, point.altitude);
        }

        [Fact]
        public void ContainsElements_LooksThroughSubgroups()
        {
            var root = new GroupOrElementInfo(GroupNodeType.Group, "root", null);
            var emptyGroup = new GroupOrElementInfo(GroupNodeType.Group, "empty", root) { Children = new GroupOrElementInfo[0] };
            root.Children = new[] { emptyGroup };
            Assert.False(root.ContainsElements());

            var group = new GroupOrElementInfo(GroupNodeType.Group, "cars", root);
            group.Children = new[] { new GroupOrElementInfo(GroupNodeType.Element, "car", group) };
            root.Children = new[] { emptyGroup, group };
            Assert.True(root.ContainsElements());
            Assert.NotEqual(group.GUID, group.Children[0].GUID);
        }

        [Fact]
        public void SourceEquals_ARewrittenFileIsAnotherSource()
        {
            var source = new SourceInfo { GUID = Guid.NewGuid(), fileName = "trip.bin", fileLength = 100, fileWriteDateTime = new DateTime(2024, 3, 1) };
            var same = new SourceInfo { GUID = source.GUID, fileName = "TRIP.BIN", fileLength = 100, fileWriteDateTime = source.fileWriteDateTime };
            var rewritten = new SourceInfo { GUID = source.GUID, fileName = "trip.bin", fileLength = 100, fileWriteDateTime = source.fileWriteDateTime.AddMinutes(1) };

            Assert.True(source.SourceEquals(same));
            Assert.False(source.SourceEquals(rewritten));
            Assert.False(source.SourceEquals(null));
        }

        [Fact]
        public void HostEndPoint_EqualByHostIgnoringCasePortAndMode()
        {
            Assert.Equal(new HostEndPoint("Server.Local", 2225, 0), new HostEndPoint("server.local", 2225, 0));
            Assert.Equal(new HostEndPoint("a", 1, 0).GetHashCode(), new HostEndPoint("A", 1, 0).GetHashCode());
            Assert.NotEqual(new HostEndPoint("a", 1, 0), new HostEndPoint("a", 1, 1));
            Assert.Equal("a:1", new HostEndPoint("a", 1, 0).ToString());
            Assert.Equal("share", new HostEndPoint("share", 0, 1).ToString());
        }

        [Fact]
        public void UACOperations_RaisedProcessDoesTheNamedOperation()
        {
            Assert.Null(UACOperations.GetUACCommandLineArguments(new[] { "shell.exe", "-scheme" }));
            Assert.Equal(new[] { "Move", "a", "b" }, UACOperations.GetUACCommandLineArguments(new[] { "shell.exe", "/uac", "Move", "a", "b" }));

            string folder = Path.Combine(Path.GetTempPath(), "agtests-" + Guid.NewGuid().ToString("N"));
            string source = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            string target = Path.Combine(folder, "config.xml");
            try
            {
                File.WriteAllText(source, "new");
                Assert.Equal(UACResult.Ok, UACOperations.DoOperations(new[] { "Move", source, target }));
                Assert.Equal("new", File.ReadAllText(target));
                Assert.Equal(UACResult.Ok, UACOperations.DoOperations(new[] { "Delete", target }));
                Assert.False(File.Exists(target));
                Assert.Equal(UACResult.Error, UACOperations.DoOperations(new[] { "Move", source, target }));
                Assert.Equal(UACResult.Error, UACOperations.DoOperations(new[] { "Format", "c:" }));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void ImageCollection_ResizesOnlyWhenAsked()
        {
            var resizing = new ImageCollection { ImageSize = new Size(16, 16) };
            var keeping = new ImageCollection(false) { ImageSize = new Size(16, 16) };
            resizing.AddImage(new Bitmap(32, 8), "car");
            keeping.AddImage(new Bitmap(32, 8), "car");

            Assert.Equal(new Size(16, 16), resizing.Images["car"].Size);
            Assert.Equal(new Size(32, 8), keeping.Images[0].Size);
            Assert.Equal(-1, keeping.Images.IndexOf("truck"));
        }

        [Fact]
        public void ReportTimeSpanAndZone_TakesTheDeviceZoneFromTheArrays()
        {
            var start = new DateTime(2024, 4, 1, 6, 0, 0, DateTimeKind.Utc);
            var arrays = new DataArrays { computeInfo = new ComputeInfo { initInfo = new InitInfo { timeZoneInfo = TimeZoneInfo.Utc } } };

            var span = new ReportTimeSpanAndZone(start, start.AddHours(2), arrays);
            Assert.Same(TimeZoneInfo.Utc, span.zone);
            Assert.Equal(start, span.initDateTime);
            Assert.Equal(start.AddHours(2), span.span.endDateTime);
            Assert.Null(new ReportTimeSpanAndZone(start, start, null).zone);
        }
    }
}
