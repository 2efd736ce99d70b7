using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHFieldsProcessing;
using AutoGRAPHFieldsProcessing.UI;
using KML;
using Moq;
using Xunit;
using CoreModule = AutoGRAPHFieldsProcessing.FieldsProcessingModule;
using UIModule = AutoGRAPHFieldsProcessing.UI.FieldsProcessingModule;

namespace Tests.FieldsProcessing
{
    /// <summary>
    /// A shell that hands the module one rectangular field of 200 x 100 m, and devices that each
    /// carry one implement of one 20 m unit. Tracks are given in metres east and north of the
    /// field's south-west corner.
    /// </summary>
    internal sealed class FieldWorld
    {
        private const double Lat0 = 55.0;
        private const double Lon0 = 37.0;

        public readonly Guid Field = Guid.NewGuid();
        public readonly Guid ImplementGuid = Guid.NewGuid();
        public readonly Mock<global::AGInterfaces.UI.IAutoGRAPHShell> Shell = new Mock<global::AGInterfaces.UI.IAutoGRAPHShell>();
        public readonly Mock<global::AGInterfaces.ModuleProviders.IViewerProvider> Viewer = new Mock<global::AGInterfaces.ModuleProviders.IViewerProvider>();
        public readonly Mock<global::AGInterfaces.UI.ModuleProviders.IViewerProvider> ViewerUI;
        public readonly Dictionary<Guid, TrackPoint[]> Tracks = new Dictionary<Guid, TrackPoint[]>();
        public Unit[] Units = { new Unit { Name = "Boom", Width = 20, Offset = 0 } };

        public FieldWorld()
        {
            ViewerUI = Viewer.As<global::AGInterfaces.UI.ModuleProviders.IViewerProvider>();
            Shell.Setup(s => s.CommonDataFolder).Returns(Path.GetTempPath());
            var fieldInfo = new GroupOrElementInfo { GUID = Field, Name = "Field 1" };
            KMLSinglePoint[] contour = { Point(0, 0), Point(200, 0), Point(200, 100), Point(0, 100) };
            Shell.Setup(s => s.GetElementNodeInfo(ElementType.GeoFence, Field)).Returns(fieldInfo);
            Shell.Setup(s => s.GetKMLObjectWithOutStyle(fieldInfo, It.IsAny<ElementType>()))
                .Returns(new KMLPolygon(Field, "Field 1", null, contour));
            Shell.Setup(s => s.GetElementNodeInfo(ElementType.device, It.IsAny<Guid>())).Returns(new GroupOrElementInfo { Name = "Tractor" });
            Shell.Setup(s => s.GetElementNodes(ElementType.implement, It.IsAny<Guid>(), false))
                .Returns(() => new[] { new GroupOrElementInfo { GUID = ImplementGuid, Name = "Sprayer" } });
            Shell.Setup(s => s.PropertiesRegistry).Returns(new Mock<global::AGInterfaces.ModuleProviders.IPropertiesRegistryProvider>().Object);
            var areaModule = new Mock<global::AGInterfaces.IAutoGRAPHModule>();
            areaModule.As<IProcessedAreaCalculation>().Setup(m => m.GetUnits(ImplementGuid)).Returns(() => Units);
            Shell.Setup(s => s.GetModuleInfo(It.IsAny<Guid>())).Returns(new ModuleInfo(Guid.Empty, areaModule.Object, null, "Area"));
            var formatters = new Mock<IDataViewerFormatters>();
            formatters.Setup(f => f.ToCustomString(It.IsAny<double>(), It.IsAny<string>())).Returns("55");
            Shell.Setup(s => s.GetFormatters()).Returns(formatters.Object);
            Viewer.Setup(v => v.GetTrackPoints(It.IsAny<Guid>(), It.IsAny<ReportTimeSpan>(), It.IsAny<SourceType>()))
                .Returns((Guid device, ReportTimeSpan period, SourceType source) => Tracks.TryGetValue(device, out var track) ? track : new TrackPoint[0]);
            Shell.Setup(s => s.Viewer).Returns(Viewer.Object);
        }

        /// <summary>The geographic point x metres east and y metres north of the corner (WGS-84 radii of curvature).</summary>
        public static KMLSinglePoint Point(double x, double y)
        {
            const double a = 6378137, e2 = 0.00669437999014;
            double phi = Lat0 * Math.PI / 180, s2 = Math.Sin(phi) * Math.Sin(phi);
            double meridian = a * (1 - e2) / Math.Pow(1 - e2 * s2, 1.5);
            double normal = a / Math.Sqrt(1 - e2 * s2);
            return new KMLSinglePoint(Lat0 + y / meridian * 180 / Math.PI, Lon0 + x / (normal * Math.Cos(phi)) * 180 / Math.PI, 0);
        }

        /// <summary>One pass along the line y, every 10 m from x0 to x1, the implement working; its last point ends the run.</summary>
        public static IEnumerable<TrackPoint> Pass(double y, double x0, double x1, int implements = 1)
        {
            int n = (int)Math.Round(Math.Abs(x1 - x0) / 10);
            for (int i = 0; i <= n; i++)
            {
                KMLSinglePoint p = Point(x0 + (x1 - x0) * i / n, y);
                yield return new TrackPoint
                {
                    coordinates = new Coordinates(p.Latitude, p.Longitude, 0),
                    implements = implements,
                    attrs = i == n ? TrackPointAttrs.Break : TrackPointAttrs.None
                };
            }
        }

        public Guid AddDevice(params IEnumerable<TrackPoint>[] passes)
        {
            TrackPoint[] track = passes.SelectMany(p => p).ToArray();
            DateTime start = new DateTime(2024, 5, 1, 6, 0, 0, DateTimeKind.Utc);
            for (int i = 0; i < track.Length; i++)
                track[i].udt = start.AddSeconds(5 * i);
            Guid device = Guid.NewGuid();
            Tracks[device] = track;
            return device;
        }

        public List<ProcessedField> Compute(ElementType divider, params Guid[] devices)
        {
            var period = new ReportTimeSpan(new DateTime(2024, 5, 1), new DateTime(2024, 5, 2));
            return new AutoGRAPHFieldsProcessing.UI.FieldsProcessing(Shell.Object)
                .FieldsComputing(new[] { Field }, devices, period, SourceType.OriginalData, divider).ToList();
        }
    }

    public class FieldsProcessingTests
    {
        [Fact]
        public void TwoOverlappingPassesCoverTheirStripsOfTheField()
        {
            var world = new FieldWorld();
            // A 20 m unit along y = 10 and y = 20, from outside the field to outside it: 200 x 30 m
            // covered, of which 200 x 10 m twice.
            Guid device = world.AddDevice(FieldWorld.Pass(10, -30, 230), FieldWorld.Pass(20, 230, -30));

            ProcessedField field = Assert.Single(world.Compute(ElementType.Square, device));

            Assert.Equal("Field 1", field.GeofenceName);
            Assert.Equal(20000, field.TotalSquare, 20000 * 0.01);
            Assert.Equal(6000, field.ComplSquare, 6000 * 0.02);
            Assert.Equal(2000, field.OverSquare, 2000 * 0.03);
            Assert.Equal(14000, field.IncomplSquare, 14000 * 0.02);
            Assert.Equal(2, field.OverCntrMax);
        }

        [Fact]
        public void OnlyWorkingUnitsAndTracksInTheFieldCount()
        {
            var world = new FieldWorld();
            Guid idle = world.AddDevice(FieldWorld.Pass(50, -30, 230, implements: 0));
            Guid outside = world.AddDevice(FieldWorld.Pass(300, -30, 230));

            ProcessedField field = Assert.Single(world.Compute(ElementType.Square, idle, outside));

            Assert.Equal(0, field.ComplSquare);
            Assert.Equal(idle, field.DevicesImplements.Single().Guid);
        }

        [Fact]
        public void TheDividerSplitsResultsByFieldOrByDevice()
        {
            var world = new FieldWorld();
            Guid first = world.AddDevice(FieldWorld.Pass(10, -30, 230));
            Guid second = world.AddDevice(FieldWorld.Pass(10, -30, 230));

            ProcessedField together = Assert.Single(world.Compute(ElementType.Square, first, second));
            List<ProcessedField> apart = world.Compute(ElementType.Circle, first, second);

            // Together the second device only repeats the first one's strip.
            Assert.Equal(4000, together.ComplSquare, 4000 * 0.02);
            Assert.Equal(4000, together.OverSquare, 4000 * 0.03);
            Assert.Equal(2, apart.Count);
            // Apart each device covers its strip once; only cells on the joints of segments are met twice.
            Assert.All(apart, f => Assert.InRange(f.OverSquare, 0, 4000 * 0.01));
            Assert.Empty(world.Compute(ElementType.KmPerHour, first));
        }
    }
}

namespace Tests.FieldsProcessing
{
    public class FieldsProcessingModuleTests
    {
        [Fact]
        public void UnitsOfAnImplementAreReadStoredAndImported()
        {
            var shell = new Mock<global::AGInterfaces.IAutoGRAPHShell>();
            Guid implement = Guid.NewGuid();
            IAutoGRAPHSettings[] stored = null;
            shell.Setup(s => s.GetMySettings(SettingsType.compositionGroup, ElementType.implement, implement, InheritType.onlyGranted)).Returns(() => stored);
            shell.Setup(s => s.SetMySettings(It.IsAny<IAutoGRAPHSettings[]>(), SettingsType.compositionGroup, ElementType.implement, implement))
                .Callback<IAutoGRAPHSettings[], SettingsType, ElementType, Guid>((settings, type, element, guid) => stored = settings);
            var module = new CoreModule();
            ((global::AGInterfaces.IAutoGRAPHModule)module).Initialize(shell.Object);

            Assert.Null(module.GetUnits(implement));
            var units = new[] { new Unit { Name = "Left", Width = 6 } };
            module.SetUnits(implement, units);
            Assert.Same(units, module.GetUnits(implement));

            // Only the properties under the units' key become units: name;width;offset;sensor.
            object groups = null, devices = null, compositionGroups = null, compositionDevices = null;
            var properties = new Dictionary<string, string> { { "28215-1", "Boom;12;-1;S1" }, { "Other", "x;1;2;3" } };
            ((global::AGInterfaces.IAutoGRAPHModule)module).ImportSettings(ElementType.implement, "FieldsProcessingModule", properties, null, null,
                ref groups, ref devices, ref compositionGroups, ref compositionDevices, 1);
            Unit imported = Assert.Single(((GrpComSettings)((IAutoGRAPHSettings[])groups)[0]).Units);
            Assert.Equal(new object[] { "Boom", 12d, -1d, "S1" }, new object[] { imported.Name, imported.Width, imported.Offset, imported.Sensor });
        }

        [Fact]
        public void TheModuleCalculatesTheAreaOfAFieldFromTheDevicesTracks()
        {
            var world = new FieldWorld();
            Guid device = world.AddDevice(FieldWorld.Pass(10, -30, 230), FieldWorld.Pass(20, 230, -30));
            var module = (CoreModule)Activator.CreateInstance(typeof(UIModule));
            ((global::AGInterfaces.IAutoGRAPHModule)module).Initialize(world.Shell.Object);
            var period = new ReportTimeSpan(new DateTime(2024, 5, 1), new DateTime(2024, 5, 2));

            AreaInfo area = Assert.Single(module.CalculateSquare(new[] { world.Field }, new[] { device }, period, SourceType.OriginalData, CancellationToken.None));

            // Cells of the field (0x80) passed at least once (low 6 bits), in square metres of the
            // pixel the binding points give: their rows lie on the field's south and north edges, 100 m apart.
            Bitmap image = area.BmpImage;
            BitmapData data = image.LockBits(new Rectangle(0, 0, image.Width, image.Height), ImageLockMode.ReadOnly, PixelFormat.Format8bppIndexed);
            var cells = new byte[data.Stride * image.Height];
            Marshal.Copy(data.Scan0, cells, 0, cells.Length);
            int stride = data.Stride;
            image.UnlockBits(data);
            int covered = Enumerable.Range(0, cells.Length).Count(i => i % stride < image.Width && (cells[i] & 0x80) != 0 && (cells[i] & 0x3F) != 0);
            double metresPerPixel = 100d / (area.BindingPoints[1].Y - area.BindingPoints[0].Y);
            // 200 x 30 m swept by the 20 m unit along y = 10 and y = 20.
            Assert.Equal(6000, covered * metresPerPixel * metresPerPixel, 6000 * 0.03);
            Assert.Empty(module.CalculateSquare(new[] { world.Field }, new[] { device }, period, SourceType.OriginalData, new CancellationToken(true)));
        }
    }
}
