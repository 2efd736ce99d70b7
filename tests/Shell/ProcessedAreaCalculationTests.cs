using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AGInterfaces;
using AutoGRAPHShell.UI.Modules.ProcessedAreaCalculation;
using Xunit;
using static Tests.Hosting.ModuleJobsHostingTests;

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
                    Field<DevExpress.XtraEditors.SimpleButton>(Assert.IsType<ProcessedAreaCalculationGrpComOptSheet>(sheet), "btnAddShape").PerformClick();
                    var view = Field<DevExpress.XtraGrid.Views.Grid.GridView>(sheet, "shapesGridView");
                    view.SetRowCellValue(0, view.Columns["Title"], "Field A");
                    view.SetRowCellValue(0, view.Columns["AreaSensitivity"], 7.0);
                }, own: true, element: ElementType.Implement);
                string[][] shown = null;
                ElementsWindowJobsTests.EditSheetAndOK(window, added, plough.GUID,
                    sheet => shown = Field<DevExpress.XtraGrid.GridControl>(sheet, "shapesGridControl").DisplayedRows, element: ElementType.Implement);
                var row = Assert.Single(shown);
                Assert.Equal("Field A", row[3]);
                Assert.Equal("7", row[1]);
            });
        }

        /// <summary>The shapes grid's Configuration cell shows its three buttons (up, down, remove); a click on the second moves the row
        /// down, one on the third removes it, and the grid, rebuilt by the sheet's handler of the click, keeps its columns; up pressed
        /// in the cell's open editor moves the row too.</summary>
        [Fact]
        public void ShapeConfigurationCellsDownAndRemoveButtonsWorkAndTheGridStaysWhole()
        {
            var module = BuiltInModulesTests.AddToScheme(typeof(ProcessedAreaCalculationModule));
            var sheet = Assert.Single(module.GetModuleControls(null, SettingsType.GroupCommon, ElementType.Implement,
                global::AGInterfaces.UI.ModuleControlsFlags.None, null, null, null, null));
            sheet.GetSettings(null, new GrpComSettings(), ElementType.Implement, Guid.NewGuid());
            using (var form = new Form { Size = new Size(900, 600) })
            {
                form.Controls.Add(sheet);
                form.Show();
                for (int i = 0; i < 3; i++)
                    Field<DevExpress.XtraEditors.SimpleButton>(sheet, "btnAddShape").PerformClick();
                var added = new GrpComSettings();
                sheet.SetSettings(null, added, ElementType.Implement, Guid.Empty);
                for (int i = 0; i < 3; i++)
                    added.Units[i].ID = "abc".Substring(i, 1);
                var table = Field<DevExpress.XtraGrid.GridControl>(sheet, "shapesGridControl").Controls.OfType<DataGridView>().Single();
                int columns = table.ColumnCount;
                // the n-th of the cell's three square buttons at its right
                Action<int, int> press = (row, button) =>
                {
                    Rectangle cell = table.GetCellDisplayRectangle(0, row, false);
                    var click = new MouseEventArgs(MouseButtons.Left, 1, cell.Right - (3 - button) * cell.Height + cell.Height / 2, cell.Top + cell.Height / 2, 0);
                    Invoke(table, "OnMouseDown", click);
                    Invoke(table, "OnMouseClick", click);
                    Invoke(table, "OnMouseUp", click);
                };
                press(0, 1);
                press(2, 2);
                var edited = new GrpComSettings();
                sheet.SetSettings(null, edited, ElementType.Implement, Guid.Empty);
                Assert.Equal(new[] { "b", "a" }, edited.Units.Select(u => u.ID));
                Assert.Equal(columns, table.ColumnCount);

                // up pressed in the second row's open editor: the shapes swap, and the editor's value, unchanged, goes into no row
                var view = Field<DevExpress.XtraGrid.Views.Grid.GridView>(sheet, "shapesGridView");
                view.FocusedRowHandle = 1;
                view.ShowEditor();
                view.ActiveEditor.Controls.OfType<FlowLayoutPanel>().Single().Controls.OfType<Button>().First().PerformClick();
                sheet.SetSettings(null, edited, ElementType.Implement, Guid.Empty);
                Assert.Equal(new[] { "a", "b" }, edited.Units.Select(u => u.ID));
            }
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
