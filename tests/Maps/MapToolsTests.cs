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
            Call(Field<object>(viewer, "MapPainter"), "SetCacheFolder", Path.GetTempPath());
            Call(viewer, "ShowMap", Enum.Parse(typeof(JallaDex.Mathematics).Assembly.GetType("JallaDex.AGMapType"), "AGInternetMap"),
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

        /// <summary>
        /// The export menu's save item writes the map picture as drawn (the dialog's answer given), also after the repaint the
        /// closing save dialog gives the view (the view unchanged: the drawn picture is shown again).
        /// </summary>
        [Fact]
        public void ExportWritesTheMapPictureToAFile()
        {
            object viewer = Viewer(out object panel);
            ((Control)viewer).Refresh();
            Assert.True(Pump(() => Field<object>(viewer, "bufferBitmap") != null));
            ((Control)viewer).Refresh();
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
    
        /// <summary>
        /// The geofence editor's KML export (the layer's document as the panel shows the scheme's geofences) writes the
        /// document and the task header beside it and packs both into one archive.
        /// </summary>
        [Fact]
        public void GeofenceExportPacksTheDocumentAndTheTaskHeaderIntoAnArchive()
        {
            Tests.Shell.ElementsWindowJobsTests.InScheme((window, settings) =>
            {
                var maps = Tests.Shell.ElementsWindowJobsTests.LoadedWith(settings, "MapModule", "GeoFenceSelector");
                var shell = (AGInterfaces.IAutoGRAPHShell)maps.ShellProvider;
                var style = new KML.KMLStyle { ID = "zone" };
                var yard = new AutoGRAPHShell.ElementNode("Yard") { Parent = settings.GeoFences.Nodes.Single() };
                var ring = new System.Collections.Generic.List<KML.KMLSinglePoint> { new KML.KMLSinglePoint(55.0, 37.0, 0), new KML.KMLSinglePoint(55.0, 37.1, 0), new KML.KMLSinglePoint(55.1, 37.1, 0) };
                yard.SetKMLObject(new KML.KMLPolygon { ID = yard.GUID, Name = "Yard", StyleID = style.ID, Points = ring }, style, null, AGInterfaces.ElementType.RootSettings);
                Assert.True(shell.SetElementNodes(AGInterfaces.ElementType.GeoFence, new[] { yard }));
                maps.LinkedModules = new[] { settings.installedModules.Single(m => m.Module is AutoGRAPHShell.UI.Modules.ElementSelector.GeoFenceSelector) };
                object panel = Assert.Single(((AGInterfaces.UI.IAutoGRAPHShell)maps.ShellProvider).GetMyPanels());
                maps.Module.FireChanges(shell, AGInterfaces.SettingsType.Commands, AGInterfaces.ElementType.GeoFence, null, Guid.Empty);
                object layer = Field<object>(Field<object>(panel, "mapViewer"), "chpView");

                string folder = Path.Combine(Path.GetTempPath(), "geofence-export-" + Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(folder);
                try
                {
                    Assert.True((bool)Call(layer, "ExportKml", Path.Combine(folder, "zones.kml")));
                    string archive = Assert.Single(Directory.GetFiles(folder), f => f != Path.Combine(folder, "zones.kml") && Ionic.Zip.ZipFile.IsZipFile(f));
                    // the names are written in UTF-16, as the export asks
                    using (var zip = Ionic.Zip.ZipFile.Read(archive, new Ionic.Zip.ReadOptions { Encoding = System.Text.Encoding.Unicode }))
                    {
                        Assert.Equal(2, zip.Count);
                        var header = zip.Single(e => e.FileName != "zones.kml");
                        var stream = new MemoryStream();
                        header.Extract(stream);
                        stream.Position = 0;
                        Assert.NotNull(TaskInfo.TaskHeaderItem.DeSerialize(stream));
                        var kml = new MemoryStream();
                        zip["zones.kml"].Extract(kml);
                        Assert.Contains("Yard", System.Text.Encoding.UTF8.GetString(kml.ToArray()));
                    }
                }
                finally
                {
                    Directory.Delete(folder, true);
                }
            });
        }

        /// <summary>
        /// The geofence editor's text map (its save parameters button): each record, a polygon's or a point's, is its header,
        /// its title line, its points, then its footer (the strings stand in as their numbers: 18371 header, 18388 footer).
        /// </summary>
        [Fact]
        public void TextMapRecordsStartWithTheirHeader()
        {
            object layer = Activator.CreateInstance(typeof(JallaDex.UI.EditChpForm).Assembly.GetType("ChatFileExport"), true);
            var ring = new System.Collections.Generic.List<KML.KMLSinglePoint> { new KML.KMLSinglePoint(55.0, 37.0, 0), new KML.KMLSinglePoint(55.0, 37.1, 0), new KML.KMLSinglePoint(55.1, 37.1, 0) };
            layer.GetType().GetField("kmlFile", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(layer, new KML.KMLFile("zones",
                new KML.KMLBaseObject[] { new KML.KMLPolygon { Name = "Yard", Points = ring }, new KML.KMLPoint { Name = "Gate", Lat = 55.0, Lng = 37.0, Radius = 50 } }));
            string path = Path.GetTempFileName();
            try
            {
                Assert.True((bool)Call(layer, "SaveParameters", path));
                string[] lines = File.ReadAllLines(path);
                Assert.Equal(8, lines.Length);
                Assert.Equal(new[] { "18371", "18181Yard", "18388", "18371", "18215Gate", "18388" }, new[] { 0, 1, 3, 4, 5, 7 }.Select(i => lines[i]));
            }
            finally
            {
                File.Delete(path);
            }
        }

        /// <summary>
        /// The map download window reads the server's folder page: each map file listed there comes with its name, address,
        /// size and date.
        /// </summary>
        [Fact]
        public void DownloadWindowListsTheMapsOfTheServersFolderPage()
        {
            string page = Path.Combine(Path.GetTempPath(), "maps-" + Guid.NewGuid().ToString("N") + ".html");
            File.WriteAllText(page, "<table><tr><th>Name</th><th>Date</th><th>Size</th></tr>"
                + "<tr><td><a href=\"/maps/Moscow.map\">Moscow.map</a> 17/Dec/2026 07:43 <ago>2 days</ago></td><td>-</td><td>123456</td></tr></table>");
            try
            {
                using (var form = new JallaDex.UI.DownloadMapForm())
                {
                    string url = new Uri(page).AbsoluteUri;
                    var map = Assert.Single((JallaDex.UI.ServerFileItem[])Call(form, "GetHTMLDocument", url));
                    Assert.Equal("Moscow.map", map.Name);
                    Assert.Equal(url + "/Moscow.map", map.Url);
                    Assert.Equal(123456, map.Length);
                    Assert.Equal(new DateTime(2026, 12, 17, 7, 43, 0), map.DT);
                    Assert.False(map.IsDirectory);
                }
            }
            finally
            {
                File.Delete(page);
            }
        }
    }
}
