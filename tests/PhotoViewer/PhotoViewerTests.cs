using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.Logger;
using AGInterfaces.UI;
using AutoGRAPHPhotoViewer;
using AutoGRAPHPhotoViewer.UI;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using Moq;
using Xunit;
using IViewerProvider = AGInterfaces.ModuleProviders.IViewerProvider;
using IUIViewerProvider = AGInterfaces.UI.ModuleProviders.IViewerProvider;

namespace Tests.PhotoViewer
{
    /// <summary>
    /// The photo module as the shell drives it: found in its assembly by [ModuleInfo], its panel opened
    /// in a shown form with the cameras of the stored settings, a photo folder on disk for the current
    /// device. The folder names are the part's hidden strings, which read back as their numbers.
    /// </summary>
    internal sealed class PhotoHost : IDisposable
    {
        internal static readonly DateTime Entry = new DateTime(2024, 5, 1, 8, 0, 0, DateTimeKind.Utc);

        internal readonly Mock<global::AGInterfaces.UI.IAutoGRAPHShell> Shell = new Mock<global::AGInterfaces.UI.IAutoGRAPHShell>();
        internal readonly Mock<IViewerProvider> Viewer = new Mock<IViewerProvider>();
        internal readonly Mock<IAGLogger> Logger = new Mock<IAGLogger>();
        internal readonly ElmIndSettings Settings = new ElmIndSettings();
        internal readonly Guid DeviceId = Guid.NewGuid();
        internal readonly string Folder = Path.Combine(Path.GetTempPath(), "photos-" + Guid.NewGuid().ToString("N"));
        internal readonly global::AGInterfaces.UI.IAutoGRAPHModule Module;
        internal ModuleControl[] Panels;
        private Form form;

        internal PhotoHost(params int[] cameras)
        {
            Type type = typeof(PhotoViewerPanel).Assembly.GetTypes()
                .Single(t => typeof(global::AGInterfaces.UI.IAutoGRAPHModule).IsAssignableFrom(t) && Attribute.GetCustomAttribute(t, typeof(ModuleInfoAttribute)) != null);
            Module = (global::AGInterfaces.UI.IAutoGRAPHModule)Activator.CreateInstance(type);

            Settings.CamerasInfos = cameras.Select(c => new CameraInfo(c, Rectangle.Empty, 0)).ToList();
            var ui = Viewer.As<IUIViewerProvider>();
            ui.Setup(v => v.GetPhotoFolders()).Returns(new[] { Folder });
            ui.Setup(v => v.GetCurrentDSGroupOrDevice()).Returns(DeviceId);
            ui.Setup(v => v.GetCurrentUDT()).Returns(Entry);
            ui.Setup(v => v.GetGroupOrElementProps(ElementType.Device, DeviceId, null))
                .Returns(new ViewProperties(TimeZoneInfo.Utc, null, null, 0, false, Color.Empty, null));
            Shell.Setup(s => s.Viewer).Returns(Viewer.Object);
            Shell.Setup(s => s.Logger).Returns(Logger.Object);
            Shell.Setup(s => s.GetSerialNumber(DeviceId)).Returns(7);
            Shell.Setup(s => s.GetMySettings(SettingsType.ElementIndividual, ElementType.PhotoViewerMod, Guid.Empty, InheritType.Inherit))
                .Returns(() => new IAutoGRAPHSettings[] { Settings });
            Shell.Setup(s => s.GetMyPanels()).Returns(() => Panels);
        }

        /// <summary>Writes the photo of the entry's second (or a file that is no image).</summary>
        internal void WritePhoto(bool valid)
        {
            string day = Path.Combine(Folder, "25327") + "25225" + "25220" + "25264";
            foreach (var dir in new[] { Path.Combine(Folder, "25327"), Path.Combine(Folder, "25327") + "25225", Path.Combine(Folder, "25327") + "25225" + "25220", day })
                Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(day, "253192523325251"), "hour");
            File.WriteAllText(Path.Combine(day, "253192523325415"), "minute");
            string photo = Path.Combine(day, "253192523325375");
            if (!valid)
            {
                File.WriteAllText(photo, "no image");
                return;
            }
            using (var bitmap = new Bitmap(8, 6))
                bitmap.Save(photo, ImageFormat.Png);
        }

        /// <summary>The shell opens the viewer panel, shows it and hands it its settings.</summary>
        internal PhotoViewerPanel Open()
        {
            Panels = Module.GetModuleControls(Shell.Object, SettingsType.Viewer, ElementType.PhotoViewerMod, ModuleControlsFlags.None, null, null, null, null);
            var panel = Assert.IsType<PhotoViewerPanel>(Assert.Single(Panels));
            form = new Form { Size = new Size(800, 600) };
            panel.Dock = DockStyle.Fill;
            form.Controls.Add(panel);
            form.Show();
            panel.GetSettings(Shell.Object, Settings, ElementType.PhotoViewerMod, Guid.Empty);
            Application.DoEvents();
            return panel;
        }

        internal void Invalidate(SourceChangeType change, Guid id)
        {
            ((global::AGInterfaces.IViewer)Module).InvalidSources(Shell.Object, change, id);
            Application.DoEvents();
        }

        internal List<CameraViewUC> Cameras => Find<CameraViewUC>(Panels[0]).ToList();

        internal static IEnumerable<T> Find<T>(Control parent) where T : Control
        {
            foreach (Control child in parent.Controls)
            {
                if (child is T found)
                    yield return found;
                foreach (var inner in Find<T>(child))
                    yield return inner;
            }
        }

        internal static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        public void Dispose()
        {
            form?.Dispose();
            if (Directory.Exists(Folder))
                Directory.Delete(Folder, true);
        }
    }

    public class PhotoViewerTests
    {
        [Fact]
        public void ShowsEachCamerasPhotoOfTheCurrentEntry()
        {
            using (var host = new PhotoHost(1, 3))
            {
                host.WritePhoto(valid: true);
                host.Open();
                Assert.Equal(new[] { 1, 3 }, host.Cameras.Select(c => c.CameraNum));

                host.Invalidate(SourceChangeType.AutoGRAPHShell, Guid.Empty);

                foreach (var camera in host.Cameras)
                {
                    Assert.Equal(new Size(8, 6), PhotoHost.Field<PictureEdit>(camera, "pictureEdit1").Image.Size);
                    var time = PhotoHost.Field<LabelControl>(camera, "labelControl1");
                    Assert.Equal(PhotoHost.Entry + " " + TimeSpan.Zero + "s", time.Text);
                    Assert.True(time.Visible);
                }
            }
        }

        [Fact]
        public void FileThatIsNoImageClearsTheViewAndIsLogged()
        {
            using (var host = new PhotoHost(2))
            {
                host.WritePhoto(valid: false);
                host.Open();

                host.Invalidate(SourceChangeType.AutoGRAPHShell, Guid.Empty);

                var camera = host.Cameras.Single();
                Assert.Null(PhotoHost.Field<PictureEdit>(camera, "pictureEdit1").Image);
                Assert.False(PhotoHost.Field<LabelControl>(camera, "labelControl1").Visible);
                host.Logger.Verify(l => l.LogWarn(It.Is<string>(m => m.StartsWith("Invalid photo file: ")), It.IsAny<object[]>()), Times.Once);
            }
        }

        [Fact]
        public void RotatingACameraStoresTheSettingsOnlyWhenTheyChanged()
        {
            using (var host = new PhotoHost(1, 2))
            {
                var panel = host.Open();
                var camera = host.Cameras.Last();

                PhotoHost.Field<BarCheckItem>(camera, "rotate90").PerformClick();

                host.Shell.Verify(s => s.SetMySettings(It.IsAny<IAutoGRAPHSettings[]>(), SettingsType.ElementIndividual, ElementType.PhotoViewerMod, Guid.Empty), Times.Once);
                Assert.Equal(new[] { 0, 90 }, host.Settings.CamerasInfos.Select(c => c.Rotation));
                Assert.Equal(new[] { 1, 2 }, host.Settings.CamerasInfos.Select(c => c.CameraNum));

                // Leaving the camera selection saves again, but nothing differs any more.
                typeof(PhotoViewerPanel).GetMethod("BtnToggleSelectCameras_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(panel, new object[] { null, EventArgs.Empty });

                host.Shell.Verify(s => s.SetMySettings(It.IsAny<IAutoGRAPHSettings[]>(), It.IsAny<SettingsType>(), It.IsAny<ElementType>(), It.IsAny<Guid>()), Times.Once);
            }
        }

        [Fact]
        public void CheckingCamerasInTheSelectionAddsAndRemovesTheirViews()
        {
            using (var host = new PhotoHost(1))
            {
                var panel = host.Open();
                var combo = PhotoHost.Field<CheckedComboBoxEdit>(panel, "cfcbEdit");

                combo.ShowPopup();
                var list = PhotoHost.Find<CheckedListBoxControl>(((DevExpress.Utils.Win.IPopupControl)combo).PopupWindow).Single();
                Assert.True(list.GetItemChecked(0));
                list.SetItemChecked(2, true);
                list.SetItemChecked(0, false);
                Application.DoEvents();

                Assert.Equal(new[] { 3 }, host.Cameras.Select(c => c.CameraNum));
                Assert.Equal("3", combo.EditValue);
            }
        }

        [Fact]
        public void OnlyChangesNotTiedToAnElementReloadThePanel()
        {
            using (var host = new PhotoHost(1))
            {
                host.Invalidate(SourceChangeType.RemovingElemsAll, Guid.Empty);
                host.Open();

                host.Invalidate(SourceChangeType.RemovingElemsGroup, Guid.NewGuid());
                host.Shell.Verify(s => s.GetSerialNumber(It.IsAny<Guid>()), Times.Never);

                host.Invalidate(SourceChangeType.AutoGRAPHUpdateEnd, Guid.Empty);
                host.Shell.Verify(s => s.GetSerialNumber(host.DeviceId), Times.Once);
            }
        }
    }
}
