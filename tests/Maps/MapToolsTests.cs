using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Tests.Hosting;
using Xunit;
using static Tests.Hosting.ModuleJobsHostingTests;

namespace Tests.Maps
{
    /// <summary>The map panel's tools as the shell loads the map module: measuring, the picture's export.</summary>
    public class MapToolsTests
    {
        static object Viewer(out object panel)
        {
            ModuleHostingTests.MainWindow();
            var added = ModuleHostingTests.OpenSchemeWith(ModuleClass("JallaDex.UI"), null);
            panel = Assert.Single(((AGInterfaces.UI.IAutoGRAPHShell)added.ShellProvider).GetMyPanels());
            object viewer = Field<object>(panel, "mapViewer");
            // a tile map (its cache folder holds no tiles: blank) shown in the view, as the panel shows a chosen map
            Call(Field<object>(viewer, "MapPainter"), "aqo", Path.GetTempPath());
            Call(viewer, "cyp", Enum.Parse(typeof(JallaDex.Mathematics).Assembly.GetType("JallaDex.AGMapType"), "AGInternetMap"),
                Enum.Parse(Type.GetType("InternetMaps.InternetMapType, InternetMaps"), "RoadMap"), null);
            return viewer;
        }

        static object Call(object target, string name, params object[] args) =>
            target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                .First(m => m.Name == name && m.GetParameters().Length == args.Length).Invoke(target, args);

        static void Click(object viewer, MouseButtons button, int x, int y)
        {
            var args = new MouseEventArgs(button, 1, x, y, 0);
            Call(viewer, "HandleMouseDown", viewer, args);
            Call(viewer, "HandleMouseUp", viewer, args);
        }

        [Fact]
        public void RulerMeasuresTheDistanceBetweenTwoClicksOnTheMap()
        {
            object viewer = Viewer(out object panel);
            Field<DevExpress.XtraBars.BarCheckItem>(panel, "showMarkersItem").PerformClick();
            Click(viewer, MouseButtons.Left, 100, 100);
            Click(viewer, MouseButtons.Left, 300, 100);

            object tool = Field<object>(viewer, "frameSettings");
            Assert.Equal(2, ((System.Collections.ICollection)tool.GetType().GetProperty("Points", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(tool)).Count);
            double length = (double)Call(tool, "TotalLength");
            Assert.True(length > 0, "length " + length);
            string caption = Field<DevExpress.XtraBars.BarStaticItem>(panel, "infoStatus").Caption;
            Assert.Equal(Call(tool, "TotalText"), caption);
        }

        /// <summary>The export menu's save item writes the map picture as drawn (the dialog's answer given).</summary>
        [Fact]
        public void ExportWritesTheMapPictureToAFile()
        {
            object viewer = Viewer(out object panel);
            ((Control)viewer).Refresh();
            Assert.True(Pump(() => Field<object>(viewer, "bufferBitmap") != null));
            string file = Path.Combine(Path.GetTempPath(), "map-export-" + Guid.NewGuid().ToString("N") + ".png");
            try
            {
                Call(viewer, "SaveImage", file);
                using (var picture = System.Drawing.Image.FromFile(file))
                    Assert.Equal(((Control)viewer).ClientSize, picture.Size);
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
