using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHCharts;
using AutoGRAPHCharts.UI;
using DevExpress.XtraCharts;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using Moq;
using Xunit;
using ChartsViewer = AutoGRAPHCharts.UI.ChartsViewer;
using IViewerProvider = AGInterfaces.ModuleProviders.IViewerProvider;
using IUIViewerProvider = AGInterfaces.UI.ModuleProviders.IViewerProvider;

namespace Tests.Charts
{
    /// <summary>
    /// A charts module as the shell drives it: a fake shell whose viewer hands out the charts of one
    /// device and their data, the module's panel opened in a shown form.
    /// </summary>
    internal sealed class ChartsHost : IDisposable
    {
        internal static readonly DateTime Start = new DateTime(2024, 5, 1, 8, 0, 0, DateTimeKind.Utc);

        internal readonly Mock<global::AGInterfaces.UI.IAutoGRAPHShell> Shell = new Mock<global::AGInterfaces.UI.IAutoGRAPHShell>();
        internal readonly Mock<IViewerProvider> Viewer = new Mock<IViewerProvider>();
        internal readonly Mock<IUIViewerProvider> UIViewer;
        internal readonly ChartsViewer Module = new ChartsViewer();
        internal readonly ModIndSettings Options = new ModIndSettings();
        internal readonly Dictionary<string, GraphArrays> Graphs = new Dictionary<string, GraphArrays>();
        internal readonly List<Tuple<string, AbscissType>> Requests = new List<Tuple<string, AbscissType>>();
        internal readonly Guid DeviceId = Guid.NewGuid();
        internal ChartsViewerPanel Panel;
        private Form form;

        internal ChartsHost(params DevPrmsGroupChartInfo[] charts)
        {
            UIViewer = Viewer.As<IUIViewerProvider>();
            Viewer.Setup(v => v.GetCharts()).Returns(charts);
            Viewer.Setup(v => v.GetCurrentTSGroupOrDevice()).Returns(DeviceId);
            Viewer.Setup(v => v.GetCurrentTripGraph(It.IsAny<string>(), It.IsAny<AbscissType>()))
                .Returns((string name, AbscissType type) => { Requests.Add(Tuple.Create(name, type)); return Graphs.TryGetValue(name + "/" + type, out var g) ? g : null; });
            SourceInfo source = new SourceInfo();
            UIViewer.Setup(v => v.GetCurrentDSGroupOrDevice(out source)).Returns(Guid.Empty);
            UIViewer.Setup(v => v.GetStartPosition()).Returns(PositionType.Begin);
            UIViewer.Setup(v => v.GetCurrentUDT()).Returns(DateTime.MinValue);
            UIViewer.Setup(v => v.GetZeroUDT()).Returns(DateTime.MinValue);
            UIViewer.Setup(v => v.GetDateTimeByDist(It.IsAny<double>(), It.IsAny<PositionType>())).Returns((double d, PositionType p) => Start.AddSeconds(d / 10));
            UIViewer.Setup(v => v.GetDistByDateTime(It.IsAny<DateTime>(), It.IsAny<PositionType>())).Returns((DateTime t, PositionType p) => (t - Start).TotalSeconds * 10);
            UIViewer.Setup(v => v.GetParams(It.IsAny<DateTime>(), It.IsAny<bool>(), It.IsAny<IDisposable>())).Returns(new SortedDictionary<string, object>());
            Shell.Setup(s => s.Viewer).Returns(Viewer.Object);
            Shell.Setup(s => s.GetMySettings(It.IsAny<SettingsType>(), It.IsAny<ElementType>(), It.IsAny<Guid>(), It.IsAny<InheritType>()))
                .Returns(() => new IAutoGRAPHSettings[] { Options });
            var formatters = new Mock<IDataViewerFormatters>();
            formatters.Setup(f => f.ToCustomString(It.IsAny<object>(), It.IsAny<string>())).Returns((object value, string format) => Convert.ToString(value));
            Shell.Setup(s => s.GetFormatters()).Returns(formatters.Object);
        }

        /// <summary>The shell opens the module's panel (with the device options) and shows it.</summary>
        internal ChartsViewerPanel Open(ChartViewerSettings layout)
        {
            ModuleControl[] controls = ((global::AGInterfaces.UI.IAutoGRAPHModule)Module).GetModuleControls(Shell.Object, SettingsType.moduleOptionsOpened,
                ElementType.Device, ModuleControlsFlags.None, null, new IAutoGRAPHSettings[] { Options }, null, null);
            Panel = Assert.IsType<ChartsViewerPanel>(Assert.Single(controls));
            form = new Form { Size = new Size(1000, 600) };
            Panel.Dock = DockStyle.Fill;
            form.Controls.Add(Panel);
            form.Show();
            Panel.GetSettings(Shell.Object, layout, ElementType.Device, Guid.Empty);
            ((global::AGInterfaces.IViewer)Module).InvalidSources(Shell.Object, SourceChangeType.devsConnectionUp, Guid.Empty);
            Application.DoEvents();
            return Panel;
        }

        internal ChartControl Chart => Find<ChartControl>(Panel);
        internal TreeList Tree => Find<TreeList>(Panel);
        internal SwiftPlotDiagram Diagram => (SwiftPlotDiagram)Chart.Diagram;

        internal static T Find<T>(Control root) where T : Control
        {
            foreach (Control child in root.Controls)
            {
                if (child is T found) return found;
                T inner = Find<T>(child);
                if (inner != null) return inner;
            }
            return null;
        }

        internal Bitmap Render()
        {
            Chart.Refresh();
            var bitmap = new Bitmap(Chart.Width, Chart.Height);
            Chart.DrawToBitmap(bitmap, new Rectangle(Point.Empty, Chart.Size));
            return bitmap;
        }

        internal static DevPrmChartInfo Parameter(string name, ChartType type, int color)
        {
            return new DevPrmChartInfo { name = name, description = name + " text", chartType = type, graphColor = color, lineThickness = 2 };
        }

        internal static GraphArrays TimeGraph(double[] values, int[] statuses = null)
        {
            return new GraphArrays
            {
                absciss = values.Select((v, i) => Start.AddMinutes(i * 10)).ToArray(),
                ordinate = values,
                statuses = statuses,
                updates = statuses != null ? new ValueUpdateType[values.Length] : null,
                timeZoneInfo = TimeZoneInfo.Utc
            };
        }

        internal static VisibilityInfo[] Checked(params string[] names)
        {
            return names.Select(n => new VisibilityInfo(n + " text", n, true) { check = true }).ToArray();
        }

        /// <summary>Pixels of the bitmap that pass the test.</summary>
        internal static int CountPixels(Bitmap bitmap, Func<Color, bool> test)
        {
            int count = 0;
            for (int x = 0; x < bitmap.Width; x++)
                for (int y = 0; y < bitmap.Height; y++)
                    if (test(bitmap.GetPixel(x, y))) count++;
            return count;
        }

        /// <summary>Calls a non-public method of the tree list, as the panel does.</summary>
        internal static void Call(object target, string method, params object[] args)
        {
            target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, args);
        }

        internal static Rectangle PaneBounds(XYDiagramPaneBase pane)
        {
            // The stand-in keeps the laid-out rectangle of a pane in a non-public field, as the chart code expects.
            var field = typeof(XYDiagramPaneBase).GetFields(BindingFlags.Instance | BindingFlags.NonPublic).Single(f => f.FieldType == typeof(Rectangle?));
            return ((Rectangle?)field.GetValue(pane)).Value;
        }

        public void Dispose()
        {
            form?.Dispose();
        }
    }

    public class ChartsModuleTests
    {
        [Fact]
        public void ModuleIsMarkedForTheShellAndGivesItsSettings()
        {
            Assert.NotNull(Attribute.GetCustomAttribute(typeof(AutoGRAPHCharts.ChartsViewer), typeof(ModuleInfoAttribute)));
            global::AGInterfaces.IAutoGRAPHModule module = new ChartsViewer();

            Assert.IsType<ChartViewerSettings>(Assert.Single(module.GetSettingsObject(null, SettingsType.Viewer, ElementType.Device)));
            Assert.IsType<ModIndSettings>(Assert.Single(module.GetSettingsObject(null, SettingsType.ViewerElemtInfo, ElementType.Model)));
            Assert.Null(module.GetSettingsObject(null, SettingsType.ViewerElemtInfo, ElementType.GeoFence));
        }

        [Fact]
        public void DeviceOptionsOfferBothSheetsOnlyForADevice()
        {
            var module = (global::AGInterfaces.UI.IAutoGRAPHModule)new ChartsViewer();
            ModuleControl[] sheets = module.GetModuleControls(null, SettingsType.modIndividualOptsEntered, ElementType.Device, ModuleControlsFlags.None, null, null, null, null);

            Assert.Equal(new[] { typeof(ChartsAppearanceModIndOptSheet), typeof(ChartsTechModIndOptSheet) }, sheets.Select(s => s.GetType()));
            Assert.Null(module.GetModuleControls(null, SettingsType.modIndividualOptsEntered, ElementType.System, ModuleControlsFlags.None, null, null, null, null));
        }

        [Fact]
        public void SheetsLoadAndSaveTheDeviceOptions()
        {
            var appearance = new ChartsAppearanceModIndOptSheet();
            var tech = new ChartsTechModIndOptSheet();
            var loaded = new ModIndSettings { UseBackColor = true, BackColor = Color.Navy.ToArgb(), ShowIcons = false, ShowStates = true, AxisYFromZero = false, AggregatePoints = true };
            appearance.GetSettings(null, loaded, ElementType.Device, Guid.Empty);
            tech.GetSettings(null, loaded, ElementType.Device, Guid.Empty);

            var saved = new ModIndSettings();
            appearance.SetSettings(null, saved, ElementType.Device, Guid.Empty);
            tech.SetSettings(null, saved, ElementType.Device, Guid.Empty);

            Assert.True(saved.UseBackColor);
            Assert.Equal(Color.Navy.ToArgb(), saved.BackColor);
            Assert.False(saved.ShowIcons);
            Assert.False(saved.AxisYFromZero);
            Assert.True(saved.AggregatePoints);
        }
    }

    public class ChartsPanelTests
    {
        [Fact]
        public void CheckedParameterIsDrawnAsATimeChart()
        {
            using (var host = new ChartsHost(ChartsHost.Parameter("speed", ChartType.Continuous, Color.Red.ToArgb())))
            {
                host.Graphs["speed/" + AbscissType.Time] = ChartsHost.TimeGraph(new[] { 10d, 50d, 20d, 80d });
                host.Options.ColorsAutocorrection = false;
                host.Open(new ChartViewerSettings { arrayVisibilityInfo = ChartsHost.Checked("speed"), DependFDist = true });

                Series series = Assert.Single(host.Chart.Series);
                Assert.Equal("speed", series.Name);
                Assert.Equal(ScaleType.DateTime, series.ActualArgumentScaleType);
                Assert.True(host.Chart.Enabled);
                Assert.Equal(ChartsHost.Start, host.Diagram.AxisX.WholeRange.MinValue);
                Assert.Equal(ChartsHost.Start.AddMinutes(30), host.Diagram.AxisX.WholeRange.MaxValue);
                Assert.True(ChartsHost.CountPixels(host.Render(), c => c.R > 200 && c.G < 60 && c.B < 60) > 50);
            }
        }

        [Fact]
        public void DistanceDependenceDrawsNumericChartsAndSlowKindAsSteps()
        {
            var info = ChartsHost.Parameter("level", ChartType.Slow, Color.Blue.ToArgb());
            using (var host = new ChartsHost(info))
            {
                host.Graphs["level/" + AbscissType.FileDistance] = new GraphArrays
                {
                    absciss = new[] { 0d, 100d, 250d, 400d },
                    ordinate = new[] { 1d, 3e6, 2d, -5e7 },
                    timeZoneInfo = TimeZoneInfo.Utc
                };
                host.Open(new ChartViewerSettings { arrayVisibilityInfo = ChartsHost.Checked("level"), DependFDist = false });

                Series series = Assert.Single(host.Chart.Series);
                Assert.Equal(ScaleType.Numerical, series.ActualArgumentScaleType);
                // Four samples give a step line of 1 + 2 * 3 points; ordinates are clamped to +-1e6.
                Assert.Equal(7, series.Points.Count);
                Assert.Equal(new[] { 1d, 1d, 1e6, 1e6, 2d, 2d, -1e6 }, series.Points.Select(p => p.Values[0]));
                Assert.Equal(400d, host.Diagram.AxisX.WholeRange.MaxValue);
            }
        }

        [Fact]
        public void CheckingAndUncheckingInTheTreeAddsAndRemovesSeries()
        {
            var group = new DevPrmsGroupChartInfo
            {
                name = "engine",
                description = "Engine",
                devPrmInfoArray = new[] { ChartsHost.Parameter("rpm", ChartType.Continuous, Color.Green.ToArgb()), ChartsHost.Parameter("temp", ChartType.Fast, Color.Orange.ToArgb()) }
            };
            using (var host = new ChartsHost(group))
            {
                host.Graphs["rpm/" + AbscissType.Time] = ChartsHost.TimeGraph(new[] { 800d, 1500d });
                host.Graphs["temp/" + AbscissType.Time] = ChartsHost.TimeGraph(new[] { 60d, 90d });
                host.Open(new ChartViewerSettings { DependFDist = true });
                TreeListNode groupNode = Assert.Single(host.Tree.Nodes);
                Assert.Equal(2, groupNode.Nodes.Count);
                Assert.Empty(host.Chart.Series);

                host.Tree.ToggleCheck(groupNode);
                Assert.Equal(new[] { "rpm", "temp" }, host.Chart.Series.Select(s => s.Name).OrderBy(n => n));
                Assert.Equal(System.Windows.Forms.CheckState.Checked, groupNode.CheckState);

                host.Tree.ToggleCheck(groupNode.Nodes[1]);
                Assert.Equal("rpm", Assert.Single(host.Chart.Series).Name);
                Assert.Equal(System.Windows.Forms.CheckState.Indeterminate, groupNode.CheckState);
            }
        }

        [Fact]
        public void TreeSearchFoldsYoAndFilterModeShowsOnlySelectedParameters()
        {
            var rpm = ChartsHost.Parameter("rpm", ChartType.Continuous, Color.Green.ToArgb());
            rpm.description = "Ёмкость бака";
            var temp = ChartsHost.Parameter("temp", ChartType.Fast, Color.Orange.ToArgb());
            temp.description = "Температура";
            using (var host = new ChartsHost(new DevPrmsGroupChartInfo { name = "engine", description = "Engine", devPrmInfoArray = new[] { rpm, temp } }))
            {
                host.Open(new ChartViewerSettings { DependFDist = true });
                ParamsTreeList tree = ChartsHost.Find<ParamsTreeList>(host.Panel);
                TreeListNode group = Assert.Single(host.Tree.Nodes);

                ChartsHost.Call(tree, "SetSearchText", "  ЕМКОСТЬ ");
                Assert.Equal(new[] { true, false }, group.Nodes.Select(n => n.Visible));
                Assert.True(group.Visible);

                ChartsHost.Call(tree, "SetSearchText", string.Empty);
                ChartsHost.Call(tree, "SetSelectedNames", (object)new[] { "temp" });
                ChartsHost.Call(tree, "SetCheckColumnHidden", true, null);
                Assert.Equal(new[] { false, true }, group.Nodes.Select(n => n.Visible));
            }
        }

        [Fact]
        public void StatusesOfACurveAreDrawnAsBands()
        {
            var info = ChartsHost.Parameter("pump", ChartType.Continuous, Color.Black.ToArgb());
            info.onStatusesInfo = new[] { new global::AGInterfaces.UI.DevSwitchPrmStatusInfo("On", Color.Lime.ToArgb(), StatusesDefinedType.Defined) };
            using (var host = new ChartsHost(info))
            {
                host.Graphs["pump/" + AbscissType.Time] = ChartsHost.TimeGraph(new[] { 0d, 1d, 1d, 1d, 0d }, new[] { 0, 1, 1, 1, 0 });
                host.Options.ColorsAutocorrection = false;
                host.Open(new ChartViewerSettings { arrayVisibilityInfo = ChartsHost.Checked("pump"), DependFDist = true });

                Assert.True(ChartsHost.CountPixels(host.Render(), c => c.G > 150 && c.R < 130 && c.B < 130) > 100);
            }
        }

        [Fact]
        public void ViewerEntriesPlaceMarkersAndWheelZoomsAroundTheCursor()
        {
            using (var host = new ChartsHost(ChartsHost.Parameter("speed", ChartType.Continuous, Color.Red.ToArgb())))
            {
                host.Graphs["speed/" + AbscissType.Time] = ChartsHost.TimeGraph(Enumerable.Range(0, 13).Select(i => (double)i).ToArray());
                host.Open(new ChartViewerSettings { arrayVisibilityInfo = ChartsHost.Checked("speed"), DependFDist = true });
                var viewer = (global::AGInterfaces.UI.IViewer)host.Module;

                viewer.SetZeroEntry(host.Shell.Object, 0, ChartsHost.Start.AddMinutes(30), PositionType.Begin, false, false, null);
                ConstantLine zero = host.Diagram.AxisX.ConstantLines.GetConstantLineByName("ZeroEntryLine");
                Assert.Equal(ChartsHost.Start.AddMinutes(30), zero.AxisValue);

                Rectangle pane = ChartsHost.PaneBounds(host.Diagram.DefaultPane);
                var wheel = typeof(Control).GetMethod("OnMouseWheel", BindingFlags.Instance | BindingFlags.NonPublic);
                var atQuarter = new MouseEventArgs(MouseButtons.None, 0, pane.Left + pane.Width / 4, pane.Top + 5, 120);
                DateTime cursor = host.Diagram.PointToDiagram(atQuarter.Location).DateTimeArgument;
                wheel.Invoke(host.Chart, new object[] { atQuarter });

                var visible = host.Diagram.AxisX.VisualRange;
                Assert.Equal(TimeSpan.FromMinutes(60), (DateTime)visible.MaxValue - (DateTime)visible.MinValue);
                Assert.InRange(host.Diagram.PointToDiagram(atQuarter.Location).DateTimeArgument, cursor.AddSeconds(-30), cursor.AddSeconds(30));

                for (int i = 0; i < 12; i++) wheel.Invoke(host.Chart, new object[] { atQuarter });
                Assert.Equal(TimeSpan.FromSeconds(10), (DateTime)visible.MaxValue - (DateTime)visible.MinValue);
            }
        }

        [Fact]
        public void DeviceOptionChangeReappliesBackColour()
        {
            using (var host = new ChartsHost(ChartsHost.Parameter("speed", ChartType.Continuous, Color.Red.ToArgb())))
            {
                host.Graphs["speed/" + AbscissType.Time] = ChartsHost.TimeGraph(new[] { 1d, 2d });
                host.Open(new ChartViewerSettings { arrayVisibilityInfo = ChartsHost.Checked("speed"), DependFDist = true });
                Assert.True(host.Chart.BackColor.IsEmpty || host.Chart.BackColor == SystemColors.Control);

                host.Options.UseBackColor = true;
                host.Options.BackColor = Color.DarkSlateGray.ToArgb();
                var previous = new PrevSettingsDelegates((type, element, guid, inherit) => new IAutoGRAPHSettings[] { new ModIndSettings() });
                ((global::AGInterfaces.IAutoGRAPHModule)host.Module).FireChanges(host.Shell.Object, SettingsType.modIndividualOptsEntered, ElementType.Device, previous, Guid.Empty);

                Assert.Equal(Color.DarkSlateGray.ToArgb(), host.Chart.BackColor.ToArgb());
            }
        }
    }
}
