using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.UI;
using AGInterfaces.UI.Extenders;
using Xunit;
using UIStatus = AGInterfaces.UI.DevSwitchPrmStatusInfo;

namespace Tests.Contract
{
    /// <summary>
    /// Settings objects as modules keep them: public properties and fields, a list, a dictionary
    /// and a value of a derived type.
    /// </summary>
    public class StoredSettings
    {
        public string Name { get; set; }
        public int Count;
        public DateTime Saved { get; set; }
        public ElementType Element { get; set; }
        public List<string> Columns { get; set; }
        public Dictionary<string, int> Widths { get; set; }
        public object Extra { get; set; }
    }

    public class StoredDetail
    {
        public double Value { get; set; }
    }

    public class AGInterfacesUITests
    {
        private static StoredSettings Sample() => new StoredSettings
        {
            Name = "Objects",
            Count = 3,
            Saved = new DateTime(2024, 2, 29, 13, 5, 0, DateTimeKind.Utc),
            Element = ElementType.GeoFence,
            Columns = new List<string> { "Name", "Speed" },
            Widths = new Dictionary<string, int> { ["Name"] = 120 },
            Extra = new StoredDetail { Value = 2.5 }
        };

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void SerializeObject_ThenDeserializeObject_GivesTheSettingsBack(bool isXml)
        {
            using (var stream = new MemoryStream())
            {
                stream.SerializeObject(Sample(), isXml);
                stream.Position = 0;
                var read = stream.DeserializeObject<StoredSettings>(isXml);

                Assert.Equal("Objects", read.Name);
                Assert.Equal(3, read.Count);
                Assert.Equal(Sample().Saved, read.Saved.ToUniversalTime());
                Assert.Equal(ElementType.GeoFence, read.Element);
                Assert.Equal(new[] { "Name", "Speed" }, read.Columns);
                Assert.Equal(120, read.Widths["Name"]);
                Assert.Equal(2.5, Assert.IsType<StoredDetail>(read.Extra).Value);
            }
        }

        [Fact]
        public void AgTypeNameConverter_FindsATypeWhoseAssemblyNameChanged()
        {
            var converter = new AgTypeNameConverter(false, false, false);
            string written = converter.ConvertToTypeName(typeof(StoredDetail));

            Assert.DoesNotContain("Version=", written);
            Assert.Equal(typeof(StoredDetail), converter.ConvertToType(written.Replace(", Tests", ", OldTestsAssembly")));
            Assert.Null(converter.ConvertToType("No.Such.Type, Nowhere"));
        }

        [Fact]
        public void ImageCollections_ConvertBothWaysKeepingKeysAndOrder()
        {
            var ag = new global::AGInterfaces.Extenders.ImageCollection(false) { ImageSize = new Size(8, 8) };
            ag.AddImage(new Bitmap(8, 8), "first");
            ag.AddImage(new Bitmap(8, 8), "second");

            var dx = ag.ToDEImageCollection();
            Assert.Equal(new Size(8, 8), dx.ImageSize);
            Assert.Equal(2, dx.Images.Count);
            Assert.Equal("second", dx.Images.Keys[1]);

            var back = dx.ToAGImageCollection();
            Assert.Equal("first", back.Images.KeyOf(0));
            Assert.NotNull(back.Images["second"]);
            Assert.Null(((global::AGInterfaces.Extenders.ImageCollection)null).ToDEImageCollection());
        }

        [Fact]
        public void GetCorrectedBounds_ClampsSizeThenKeepsTheLeftTopEdgeOnScreen()
        {
            Rectangle area = Screen.GetWorkingArea(Point.Empty);
            var tooWide = new Rectangle(area.Right - 10, area.Top - 50, area.Width + 100, 40);

            Rectangle sized = tooWide.getCorrectedBounds(BoundsSpecified.All);
            Assert.Equal(area.Width, sized.Width);
            Assert.Equal(area.Left, sized.X);
            Assert.Equal(area.Top, sized.Y);

            Rectangle moved = new Rectangle(area.Right - 120, area.Top + 10, 300, 40).getCorrectedBounds(BoundsSpecified.Location);
            Assert.Equal(new Rectangle(area.Right - 300, area.Top + 10, 300, 40), moved);
        }

        [Fact]
        public void TreeNodeSteps_WrapAroundTheTree()
        {
            using (var tree = new TreeView())
            {
                TreeNode first = tree.Nodes.Add("first");
                TreeNode child = first.Nodes.Add("child");
                TreeNode grandChild = child.Nodes.Add("grandchild");
                TreeNode last = tree.Nodes.Add("last");
                TreeNode deepest = last.Nodes.Add("deepest");

                Assert.Same(deepest, first.getPrevTreeNode());
                Assert.Same(grandChild, last.getPrevTreeNode());
                Assert.Same(first, deepest.getNextTreeNode());
                Assert.Same(last, grandChild.getNextTreeNode());
            }
        }

        [Fact]
        public void StageDataArrays_TakesTheOnStatusesFromWhereThePrmSays()
        {
            var byName = new[] { new UIStatus("on", 1, StatusesDefinedType.ByPrmStatuses) };
            var filter = new[] { new UIStatus("filtered", 2, StatusesDefinedType.ByDataFilterStatuses) };
            var arrays = new DataArrays
            {
                valArrays = new SortedDictionary<string, global::AGInterfaces.DevSwitchPrmStatusInfo[]> { ["Ignition"] = byName },
                computeInfo = new ComputeInfo { initInfo = new InitInfo { gfArray = filter }, addDistanceToAddress = true }
            };
            var stage = new StageArrays { stage = new Array[] { new int[] { 1 } } };
            var group = new DevPrmInfo { name = "Ignition", onStatusesDefined = StatusesDefinedType.ByPrmStatuses, offStatusInfo = filter };

            var data = new StageDataArrays(group, arrays, stage);
            Assert.Same(byName, data.onStatusesInfo);
            Assert.Same(filter, data.offStatusInfo);
            Assert.Same(stage.stage, data.stage);
            Assert.True(data.addDistanceToAddress);

            group.onStatusesDefined = StatusesDefinedType.ByDataFilterStatuses;
            Assert.Same(filter, new StageDataArrays(group, arrays, null).onStatusesInfo);

            group.onStatusesDefined = StatusesDefinedType.ByPrmStatuses;
            Assert.Null(new StageDataArrays(group, null, null).onStatusesInfo);
        }

        [Fact]
        public void UpdateImageSize_GrowsToTheLargestSmallImageOnly()
        {
            var wide = new UIStatus("wide", 0, StatusesDefinedType.Defined) { smallImages = new Image[] { new Bitmap(24, 16) } };
            var tall = new UIStatus("tall", 0, StatusesDefinedType.Defined) { smallImages = new Image[] { new Bitmap(16, 32) } };
            var none = new UIStatus("none", 0, StatusesDefinedType.Defined);
            var size = new Size(20, 20);

            new global::AGInterfaces.DevSwitchPrmStatusInfo[] { wide, tall, none }.updateImageSize(ref size);

            Assert.Equal(new Size(24, 32), size);
        }

        [Fact]
        public void BarCheck_ReadsAndWritesThroughTheHostDelegates()
        {
            bool hostState = true;
            bool? written = null;
            var check = new AGBarCheck("Show", null, false);
            Assert.False(check.Checked);

            check.GetChecked = c => hostState;
            check.SetChecked = (c, value) => written = value;
            Assert.True(check.Checked);
            check.Checked = false;
            Assert.False(written);

            int raised = 0;
            check.CaptionChanged += (s, e) => raised++;
            check.Caption = "Show";
            Assert.Equal(1, raised);
        }

        [Fact]
        public void ViewOptions_EachPropertyIsItsOwnBit()
        {
            var options = new DSCViewOptions { SerialNo = true, Receiving = true };
            options.Root = false;
            options.Receiving = false;

            Assert.True(options.SerialNo);
            Assert.True(options.CheckBoxes);
            Assert.False(options.Root);
            Assert.False(options.Receiving);
            Assert.Equal("CheckBoxes, SerialNo", options.ToString());
        }

        [Fact]
        public void FileWrite_CreatesTheFolderAndReplacesTheFile()
        {
            string folder = Path.Combine(Path.GetTempPath(), "agtests-" + Guid.NewGuid().ToString("N"), "sub");
            string file = Path.Combine(folder, "data.bin");
            try
            {
                new byte[] { 1, 2, 3 }.Write(file);
                new byte[] { 4 }.Write(file);
                Assert.Equal(new byte[] { 4 }, File.ReadAllBytes(file));
                ((byte[])null).Write(file);
                Assert.True(File.Exists(file));
            }
            finally
            {
                Directory.Delete(Path.GetDirectoryName(folder), true);
            }
        }
    }
}
