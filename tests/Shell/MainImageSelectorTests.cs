using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AGInterfaces;
using AutoGRAPHShell.Modules.MainImageSelector;
using DevExpress.XtraEditors;
using Xunit;
using static Tests.Hosting.ModuleJobsHostingTests;

namespace Tests.Shell
{
    public class MainImageSelectorTests
    {
        [Fact]
        public void SizesSheetShowsTheImageSizesAndWritesTheChoiceBack()
        {
            var module = BuiltInModulesTests.AddToScheme(typeof(AutoGRAPHShell.UI.Modules.MainImageSelector.MainImageSelector));
            var settings = Assert.IsType<ModComSettings>(Assert.Single(module.GetSettingsObject(null, SettingsType.Module, ElementType.BaseElement)));
            Assert.IsType<GrpElmComSettings>(Assert.Single(module.GetSettingsObject(null, SettingsType.Group, ElementType.Drivers)));
            var sheet = Assert.Single(module.GetModuleControls(null, SettingsType.Module, ElementType.BaseElement,
                global::AGInterfaces.UI.ModuleControlsFlags.None, settings, null, null, null));

            using (var form = new Form())
            {
                sheet.bs.DataSource = settings;
                form.Controls.Add(sheet);
                form.Show();
                var small = (LookUpEdit)sheet.Controls.Find("_smallImagesSizeComboBox", true).Single();
                Assert.Equal(new Size(16, 16), small.EditValue);
                Assert.Equal("Size16x16_Text", small.Text);

                small.EditValue = new Size(32, 24);
                small.DataBindings[0].WriteValue();
                Assert.Equal(new Size(32, 24), settings.smallImagesSize2);
            }
        }

        /// <summary>
        /// The main image sheet, as the elements window of the devices, the geofences and the drivers shows it on an element, lists
        /// the default image and the icons of its own kind's folder; its drop-down opens, the icon picked in it is drawn in the
        /// preview in the colour picked, and only a device's sheet shows the turn check.
        /// </summary>
        [Fact]
        public void SheetOfEachElementsWindowListsItsKindsIconsAndPreviewsThePickedOne()
        {
            ElementsWindowJobsTests.InScheme((window, settings) =>
            {
                var added = ElementsWindowJobsTests.LoadedWith(settings, "MainImageSelector");
                IconsIn(added);
                foreach (var kind in new[] { (ElementType.Device, settings.Devices, "truck_red.png van_blue.png"),
                    (ElementType.GeoFence, settings.GeoFences, "flag_green.png"), (ElementType.Driver, settings.Drivers, "driver_grey.png") })
                {
                    var element = new AutoGRAPHShell.ElementNode("A") { GUID = Guid.NewGuid(), Type = GroupNodeType.Element, Parent = kind.Item2.Nodes.Single() };
                    Assert.True(((IAutoGRAPHShell)added.ShellProvider).SetElementNodes(kind.Item1, new[] { element }));
                    ElementsWindowJobsTests.EditSheetAndOK(window, added, element.GUID, sheet =>
                    {
                        var edit = Field<PopupGalleryEdit>(sheet, "popupGalleryEdit");
                        var items = edit.Properties.Gallery.GetAllItems();
                        Assert.Equal(("Auto " + kind.Item3).Split(' '), items.Select(item => item.Value));
                        edit.ShowPopup();
                        items.Last().Checked = true; // a click on the icon
                        Field<ColorEdit>(sheet, "colorEdit").EditValue = Color.Red.ToArgb();
                        var preview = (Bitmap)Field<PictureBox>(sheet, "pictureBox").Image;
                        Assert.Equal(Color.Red.ToArgb(), preview.GetPixel(preview.Width / 2, preview.Height / 2).ToArgb());
                        Assert.Equal(kind.Item1 == ElementType.Device, Field<CheckEdit>(sheet, "checkEdit").Visible);
                    }, own: true, element: kind.Item1);
                }
            });
        }

        /// <summary>White icons put in folders of the devices, geofences and drivers, the module's folders, read by the module.</summary>
        internal static void IconsIn(AutoGRAPHShell.InstalledModule added)
        {
            var module = (AutoGRAPHShell.UI.Modules.MainImageSelector.MainImageSelector)added.Module;
            string folder = Path.Combine(Path.GetTempPath(), "icons-" + Guid.NewGuid().ToString("N"));
            foreach (var icon in new[] { "Devices/truck_red.png", "Devices/van_blue.png", "GeoFences/flag_green.png", "Drivers/driver_grey.png" })
                using (var bitmap = new Bitmap(32, 32))
                {
                    Graphics.FromImage(bitmap).Clear(Color.White);
                    Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(folder, icon)));
                    bitmap.Save(Path.Combine(folder, icon));
                }
            module.devicesFolder = Path.Combine(folder, "Devices");
            module.geoFencesFolder = Path.Combine(folder, "GeoFences");
            module.driversFolder = Path.Combine(folder, "Drivers");
            var shell = (IAutoGRAPHShell)added.ShellProvider;
            module.UpdateImages(shell, null, (ModComSettings)shell.GetMySettings(SettingsType.Module, ElementType.BaseElement)[0]);
            Directory.Delete(folder, true);
        }
    }
}
