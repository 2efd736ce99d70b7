using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHFieldsProcessing;
using AutoGRAPHFieldsProcessing.UI;
using DevExpress.XtraEditors;
using Moq;
using Xunit;
using UIModule = AutoGRAPHFieldsProcessing.UI.FieldsProcessingModule;

namespace Tests.FieldsProcessing
{
    public class FieldsProcessingUITests
    {
        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        private static void PumpWhile(Func<bool> busy)
        {
            DateTime limit = DateTime.Now.AddMinutes(1);
            while (busy() && DateTime.Now < limit)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
        }

        [Fact]
        public void TheModuleIsFoundAndHandsOutItsPanelAndOptionsSheet()
        {
            Type type = typeof(UIModule);
            Assert.NotNull(type.GetCustomAttribute<ModuleInfoAttribute>());
            var module = (global::AGInterfaces.UI.IAutoGRAPHModule)Activator.CreateInstance(type);
            var world = new FieldWorld();
            module.Initialize(world.Shell.Object);
            var settings = new IAutoGRAPHSettings[] { new ModIndSettings() };

            ModuleControl[] panels = module.GetModuleControls(world.Shell.Object, SettingsType.Common, ElementType.CommonSetts, default(ModuleControlsFlags), null, settings, null, null);
            ModuleControl[] sheets = module.GetModuleControls(world.Shell.Object, SettingsType.ModIndOptSheet, ElementType.Module, default(ModuleControlsFlags), null, settings, null, null);

            Assert.IsType<FieldsProcessingPanel>(Assert.Single(panels));
            Assert.IsType<FieldsProcessingModIndOptSheet>(Assert.Single(sheets));
            Assert.Single(((IBarItems)module).GetModuleBarItems(world.Shell.Object, default(ModuleControlsFlags), 0));
            Assert.Null(module.GetModuleControls(world.Shell.Object, SettingsType.ModIndOptSheet, ElementType.device, default(ModuleControlsFlags), null, settings, null, null));
            Assert.IsType<ViewSettings>(Assert.Single(module.GetSettingsObject(world.Shell.Object, SettingsType.view, ElementType.Module)));
            Assert.Null(module.GetSettingsObject(world.Shell.Object, SettingsType.device, ElementType.device));
        }

        [Fact]
        public void ThePanelCalculatesTheSelectedFieldAndSavesItsPicture()
        {
            var world = new FieldWorld();
            Guid device = world.AddDevice(FieldWorld.Pass(10, -30, 230), FieldWorld.Pass(30, 230, -30));
            string folder = Path.Combine(Path.GetTempPath(), "fields-" + Guid.NewGuid().ToString("N"));
            world.Shell.Setup(s => s.CommonDataFolder).Returns(folder);
            var viewer = world.ViewerUI;
            viewer.Setup(v => v.GetSelectedDSDevices(false)).Returns(new[] { device });
            viewer.Setup(v => v.GetSelectedGeoFences(false)).Returns(new[] { world.Field });
            var module = new UIModule();
            var panel = (FieldsProcessingPanel)module.GetModuleControls(world.Shell.Object, SettingsType.Common, ElementType.CommonSetts, default(ModuleControlsFlags), null, new IAutoGRAPHSettings[] { new ModIndSettings() }, null, null)[0];

            using (var form = new Form())
            {
                panel.Dock = DockStyle.Fill;
                form.Controls.Add(panel);
                form.Show();
                System.Threading.SynchronizationContext.SetSynchronizationContext(new ControlSynchronizationContext(panel));
                Field<SimpleButton>(panel, "lcProcess").PerformClick();
                var worker = Field<BackgroundWorkerWithToken>(panel, "outOfMemoryErrorBackgroundWorker");
                PumpWhile(() => worker.IsBusy);
                Application.DoEvents();

                ProcessedField field = Assert.Single(Field<List<ProcessedField>>(panel, "_pFields"));
                Assert.Equal(8000, field.ComplSquare, 8000 * 0.02);
                Assert.Equal(4, field.BindingPoints.Length);
                Assert.True(File.Exists(Path.Combine(folder, "PhotosFields", field.FilesName + ".jpg")));
                Assert.Contains("POINT = 1;", File.ReadAllText(Path.Combine(folder, "PhotosFields", field.FilesName + ".xml")));
                Assert.Single(Field<DevExpress.XtraGrid.GridControl>(panel, "gcReport").DisplayedRows);
            }
            Directory.Delete(folder, true);
        }

        [Fact]
        public void TheOptionsSheetShowsAndStoresWhereImagesAreSaved()
        {
            var shell = new Mock<global::AGInterfaces.UI.IAutoGRAPHShell>();
            shell.Setup(s => s.UserDataFolder).Returns("/data");
            shell.Setup(s => s.GetAbsoluteFileName("/data", "Fields", false)).Returns("/data/Fields");
            shell.Setup(s => s.GetRelativeFileName("/data", "/data/Fields", true)).Returns("Fields");
            var settings = new ModIndSettings { ImagesFolderPath = "Fields", SaveImages = true };
            var sheet = new FieldsProcessingModIndOptSheet();

            sheet.GetSettings(shell.Object, settings, ElementType.Group, Guid.Empty);
            var folderPath = Field<ButtonEdit>(sheet, "folderPath");
            var saveImages = Field<CheckEdit>(sheet, "checkEdit1");
            Assert.Equal("/data/Fields", folderPath.Text);
            Assert.True(saveImages.Checked);

            saveImages.Checked = false;
            Assert.False(folderPath.Enabled);
            sheet.SetSettings(shell.Object, settings, ElementType.Group, Guid.Empty);
            Assert.False(settings.SaveImages);
            Assert.Equal("Fields", settings.ImagesFolderPath);
        }

        [Fact]
        public void ThePreviewDrawsTheStripsOfTheUnitsAlongItsPath()
        {
            var world = new FieldWorld();
            var units = new List<Unit> { new Unit { Width = 2, Offset = -1 }, new Unit { Width = 2, Offset = 1 } };
            using (var form = new Form())
            {
                var preview = new FieldsProcessingPreview { Size = new Size(200, 100) };
                form.Controls.Add(preview);
                form.Show();

                // Only the left unit is switched on.
                preview.DrawTrace(world.Shell.Object, units, 0, 1u);

                var image = Field<Bitmap>(preview, "image");
                Color background = image.GetPixel(5, 5);
                Assert.NotEqual(background, image.GetPixel(40, 85));
                Assert.Equal(background, image.GetPixel(60, 85));
            }
        }
    }
}
