using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AGInterfaces;
using AutoGRAPHShell.Modules.MainImageSelector;
using DevExpress.XtraEditors;
using Xunit;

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
    }
}
