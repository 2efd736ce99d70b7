using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using AGInterfaces;
using AutoGRAPHShell.UI.Modules.ProcessedAreaCalculation;
using Tests.Hosting;
using Xunit;

namespace Tests.Shell
{
    public class ProcessedAreaCalculationTests
    {
        [Fact]
        public void UnitsSheetShowsTheImplementsUnitsAndWritesThemBack()
        {
            var module = BuiltInModulesTests.AddToScheme(typeof(ProcessedAreaCalculationModule));
            Assert.IsType<GrpComSettings>(Assert.Single(module.GetSettingsObject(null, SettingsType.GroupCommon, ElementType.Implement)));
            Assert.Null(module.GetModuleControls(null, SettingsType.GroupCommon, ElementType.device,
                global::AGInterfaces.UI.ModuleControlsFlags.None, null, null, null, null));
            var sheet = Assert.Single(module.GetModuleControls(null, SettingsType.GroupCommon, ElementType.Implement,
                global::AGInterfaces.UI.ModuleControlsFlags.None, null, null, null, null));

            var units = new[] { new Unit { Name = "left", Width = 3, Offset = -1.5 }, new Unit { Name = "right", Width = 3, Offset = 1.5 } };
            sheet.GetSettings(null, new GrpComSettings { Units = units }, ElementType.Implement, Guid.NewGuid());
            using (var form = new Form())
            {
                form.Controls.Add(sheet);
                form.Show();
                var edited = new GrpComSettings();
                sheet.SetSettings(null, edited, ElementType.Implement, Guid.Empty);
                Assert.Equal(units, edited.Units);
            }
        }

        /// <summary>
        /// The implements window on an implement of its own settings: a shape added with the sheet's add button, its title and
        /// area sensitivity set through the grid's view, OK; the window opened again shows them in the shape's row.
        /// </summary>
        [Fact]
        public void ShapesTitleAndSensitivitySetInTheGridAreShownAfterOKAndReopening()
        {
            ElementsWindowJobsTests.InScheme((window, settings) =>
            {
                var added = ElementsWindowJobsTests.LoadedWith(settings, "ProcessedAreaCalculationModule");
                var plough = new AutoGRAPHShell.ElementNode("Plough") { GUID = Guid.NewGuid(), Type = GroupNodeType.Element, Parent = settings.Implements.Nodes.Single() };
                Assert.True(((IAutoGRAPHShell)added.ShellProvider).SetElementNodes(ElementType.Implement, new[] { plough }));
                ElementsWindowJobsTests.EditSheetAndOK(window, added, plough.GUID, sheet =>
                {
                    ModuleJobsHostingTests.Field<DevExpress.XtraEditors.SimpleButton>(Assert.IsType<ProcessedAreaCalculationGrpComOptSheet>(sheet), "btnAddShape").PerformClick();
                    var view = ModuleJobsHostingTests.Field<DevExpress.XtraGrid.Views.Grid.GridView>(sheet, "shapesGridView");
                    view.SetRowCellValue(0, view.Columns["Title"], "Field A");
                    view.SetRowCellValue(0, view.Columns["AreaSensitivity"], 7.0);
                }, own: true, element: ElementType.Implement);
                string[][] shown = null;
                ElementsWindowJobsTests.EditSheetAndOK(window, added, plough.GUID,
                    sheet => shown = ModuleJobsHostingTests.Field<DevExpress.XtraGrid.GridControl>(sheet, "shapesGridControl").DisplayedRows, element: ElementType.Implement);
                var row = Assert.Single(shown);
                Assert.Equal("Field A", row[3]);
                Assert.Equal("7", row[1]);
            });
        }

        [Fact]
        public void BindingFileGivesDegreesAndMinutesWithTheHemisphereOfEachPoint()
        {
            IProcessedAreaCalculation module = new ProcessedAreaCalculationModule();
            string text = module.CreateBindingFileText(new[] { new BindingPoint(10, 20, -33.5, -70.25), new BindingPoint(400, 300, 55.75, 37.5) },
                "field", new Size(410, 320), "field.png");
            string[] lines = text.Split(new[] { "\r\n" }, StringSplitOptions.None);
            Assert.Equal("field.png", lines[2]);
            Assert.Equal("Point01,xy,   10,   20,in, deg,  33, 30.0000,S,  70, 15.0000,W, grid,   ,           ,           ,N", lines[9]);
            Assert.StartsWith("Point03,xy,     ,     ,", lines[11]);
            Assert.Contains("MMPNUM,2", lines);
            Assert.Contains("MMPLL,2,  37.500000,  55.750000", lines);
            Assert.Contains("IWH,Map Image Width/Height,410,320", lines);
        }
    }
}
