using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AGInterfaces;
using AutoGRAPHShell;
using AutoGRAPHShell.UI.Classes;
using AutoGRAPHShell.UI.Modules.PropertiesRegistry;
using Xunit;
using BaseConstructor = AutoGRAPHShell.Classes.GlobalSettingsConstructor;
using static Tests.Hosting.ModuleJobsHostingTests;

namespace Tests.Shell
{
    /// <summary>The properties registry's taring form, opened on a device's tare table as the shell opens a property's table.</summary>
    public class SchemeFileJobsTests
    {
        /// <summary>A scheme holding the properties registry (and the image selector its editors take images from), opened by the shell's constructor in the main window, with one device.</summary>
        static (AGInterfaces.UI.IAutoGRAPHShell shell, Guid device) OpenScheme()
        {
            var window = Tests.Hosting.ModuleHostingTests.MainWindow();
            BaseConstructor.GetInstance<BaseConstructor>();
            var opening = new SchemeOpeningResult
            {
                SchemeStore = new SchemeStore
                {
                    Modules = new[] { "MainImageSelector", "PropertiesRegistry" }.Select(name => BaseConstructor.availableModules.Single(m => m.Type.Name == name))
                        .Select(m => new CustomStoreModule { ClassName = m.TypeFullName, ModuleName = m.ModuleName, ModuleGuid = Guid.NewGuid() }).ToArray(),
                },
            };
            var settings = new GlobalSettings { progressBar = window };
            typeof(AutoGRAPHShell.UI.MainForm).Assembly.GetType("AppState").GetField("AppSettings", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, settings);
            Tests.Hosting.ModuleHostingTests.Loaded(new GlobalSettingsConstructor().LoadSchemeAsync(settings, opening));
            var shell = (AGInterfaces.UI.IAutoGRAPHShell)settings.propertiesRegistryModule.ShellProvider;
            var group = new GroupOrElementInfo(GroupNodeType.Group, "Tankers", null);
            var tanker = new GroupOrElementInfo(GroupNodeType.Element, "Tanker", group);
            Assert.True(shell.SetElementNodes(ElementType.Device, new[] { group, tanker }));
            return (shell, tanker.GUID);
        }

        /// <summary>Opens the property's table form as the shell does, a timer answering it (and the forms it opens) meanwhile.</summary>
        static void OpenTableForm(AGInterfaces.UI.IAutoGRAPHShell shell, Guid device, PropertyTable table, EventHandler tick)
        {
            using (var timer = new Timer { Interval = 200 })
            {
                timer.Tick += tick;
                timer.Start();
                Assert.True(shell.OpenPropertiesRegistryTableForm(device, device, table, "Tank"));
            }
        }

        [Fact]
        public void TaringFormOpensOnTheTareTableAndKeepsItsEdit()
        {
            var (shell, device) = OpenScheme();
            var tare = new TareTable { items = new SortedSet<TareTableItem> { new TareTableItem { inputVal = 0, outputVal = 0 }, new TareTableItem { inputVal = 100, outputVal = 50 } } };
            var table = new PropertyTable(PropType.TareTable);
            table.addEntry(new PropertyTableItem { value = tare });
            var seen = new List<string>();
            int tableTicks = 0;
            OpenTableForm(shell, device, table, delegate
            {
                // the property's table form opens the taring form as it shows: the approximation is changed there, then OK in both
                var taring = Application.OpenForms.OfType<PropertiesRegistryTaringForm>().FirstOrDefault(f => f.Visible);
                var tableForm = Application.OpenForms.OfType<PropertiesRegistryTableForm>().FirstOrDefault(f => f.Visible);
                if (taring != null)
                {
                    seen.Add(taring.GetType().Name);
                    Field<DevExpress.XtraEditors.LookUpEdit>(taring, "approximationLookUp").EditValue = ApproximationType.Spline;
                    Field<DevExpress.XtraEditors.SimpleButton>(taring, "cancelButton").PerformClick(); // the OK button (its name is the other's)
                }
                else if (tableForm != null && ++tableTicks > 1)
                {
                    seen.Add(tableForm.GetType().Name);
                    Field<DevExpress.XtraEditors.SimpleButton>(tableForm, "btnOk").PerformClick();
                }
            });

            Assert.Equal(new[] { "PropertiesRegistryTaringForm", "PropertiesRegistryTableForm" }, seen);
            var kept = Assert.IsType<TareTable>(Assert.Single(table.Entries).value);
            Assert.Equal(ApproximationType.Spline, kept.approximation);
            Assert.Equal(new double?[] { 0, 100 }, kept.items.Select(i => i.inputVal));
        }

        /// <summary>Steps typed in the taring form's new-item row, key by key (10 in its reference cell: OK is refused while its measured
        /// cell is empty; then 100 there; then 20 and 200), are the tare table's after OK.</summary>
        [Fact]
        public void TaringFormsTypedStepsAreTheTareTables()
        {
            var (shell, device) = OpenScheme();
            var table = new PropertyTable(PropType.TareTable);
            table.addEntry(new PropertyTableItem { value = new TareTable() });
            bool typed = false;
            OpenTableForm(shell, device, table, delegate
            {
                var taring = Application.OpenForms.OfType<PropertiesRegistryTaringForm>().FirstOrDefault(f => f.Visible);
                var tableForm = Application.OpenForms.OfType<PropertiesRegistryTableForm>().FirstOrDefault(f => f.Visible);
                if (taring != null && typed)
                    taring.Close(); // OK refused: the step is not kept
                else if (taring != null)
                {
                    typed = true;
                    var grid = Field<DevExpress.XtraGrid.GridControl>(taring, "gridControl");
                    var view = (DevExpress.XtraGrid.Views.Grid.GridView)grid.MainView;
                    var cells = grid.Controls.OfType<DataGridView>().Single();
                    Action<int, int, string> type = (column, row, text) =>
                    {
                        // a click on the cell, then each key: into the cell's editor when it is open, else to the table (opening it)
                        MainWindowJobsTests.ClickCell(cells, column, row, 4);
                        foreach (char key in text)
                            if (view.ActiveEditor is DevExpress.XtraEditors.TextEdit editor)
                                editor.MaskBox.SelectedText = key.ToString();
                            else
                                Invoke(cells, "OnKeyPress", new KeyPressEventArgs(key));
                        Invoke(view.ActiveEditor, "OnKeyDown", new KeyEventArgs(Keys.Enter));
                    };
                    var ok = Field<DevExpress.XtraEditors.SimpleButton>(taring, "cancelButton"); // the OK button
                    type(0, 0, "10"); // the new-item row's reference cell (the current cell: the click opens its editor)
                    ok.PerformClick(); // refused: the step has no measured value yet
                    type(1, 0, "100"); // the step's measured cell
                    type(0, 1, "20"); // the new-item row again (the first key opens its editor)
                    type(1, 1, "200");
                    ok.PerformClick();
                }
                else if (tableForm != null && typed)
                {
                    Field<DevExpress.XtraEditors.SimpleButton>(tableForm, "btnOk").PerformClick();
                }
            });

            var steps = Assert.IsType<TareTable>(Assert.Single(table.Entries).value).items;
            Assert.Equal(new[] { "10/100", "20/200" }, steps.Select(i => i.outputVal + "/" + i.inputVal));
        }

        /// <summary>A tare table property with no entries yet: its table form shows (no taring form: there is no entry to tare) and its OK keeps it empty.</summary>
        [Fact]
        public void TableFormOfATareTableWithNoEntriesShowsAndKeepsItEmpty()
        {
            var (shell, device) = OpenScheme();
            var table = new PropertyTable(PropType.TareTable);
            var seen = new List<string>();
            try
            {
                OpenTableForm(shell, device, table, delegate
                {
                    var taring = Application.OpenForms.OfType<PropertiesRegistryTaringForm>().FirstOrDefault(f => f.Visible);
                    var tableForm = Application.OpenForms.OfType<PropertiesRegistryTableForm>().FirstOrDefault(f => f.Visible);
                    if (taring != null)
                    {
                        seen.Add(taring.GetType().Name);
                        taring.Close();
                    }
                    else if (tableForm != null)
                    {
                        seen.Add(tableForm.GetType().Name);
                        Field<DevExpress.XtraEditors.SimpleButton>(tableForm, "btnOk").PerformClick();
                    }
                });
            }
            finally
            {
                foreach (var left in Application.OpenForms.OfType<PropertiesRegistryTableForm>().ToList())
                    left.Close(); // a form left open by a failed showing
            }

            Assert.Equal(new[] { "PropertiesRegistryTableForm" }, seen);
            Assert.Empty(table.Entries);
        }

        /// <summary>A table whose first entry is empty (not shown) and whose second is in force: the form shows with the entry in force focused.</summary>
        [Fact]
        public void TableFormFocusesTheEntryInForceAlsoPastAnEmptyEntry()
        {
            var (shell, device) = OpenScheme();
            var inForce = new PropertyTableItem { startDT = new DateTime(2020, 1, 1), value = 5.0 };
            var table = new PropertyTable(PropType.Double);
            table.addEntry(new PropertyTableItem());
            table.addEntry(inForce);
            object focused = null;
            OpenTableForm(shell, device, table, delegate
            {
                var tableForm = Application.OpenForms.OfType<PropertiesRegistryTableForm>().FirstOrDefault(f => f.Visible);
                if (tableForm == null)
                    return;
                focused = Field<DevExpress.XtraGrid.Views.Grid.GridView>(tableForm, "gridViewItems").GetFocusedRow();
                Field<DevExpress.XtraEditors.SimpleButton>(tableForm, "btnOk").PerformClick();
            });

            Assert.Same(inForce, focused);
        }
    }
}
