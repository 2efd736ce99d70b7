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

        [Fact]
        public void TaringFormOpensOnTheTareTableAndKeepsItsEdit()
        {
            var (shell, device) = OpenScheme();
            var tare = new TareTable { items = new SortedSet<TareTableItem> { new TareTableItem { inputVal = 0, outputVal = 0 }, new TareTableItem { inputVal = 100, outputVal = 50 } } };
            var table = new PropertyTable(PropType.TareTable);
            table.addEntry(new PropertyTableItem { value = tare });
            var seen = new List<string>();
            int tableTicks = 0;
            var timer = new Timer { Interval = 200 };
            timer.Tick += delegate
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
            };
            timer.Start();
            try
            {
                Assert.True(shell.OpenPropertiesRegistryTableForm(device, device, table, "Tank"));
            }
            finally
            {
                timer.Dispose();
            }

            Assert.Equal(new[] { "PropertiesRegistryTaringForm", "PropertiesRegistryTableForm" }, seen);
            var kept = Assert.IsType<TareTable>(Assert.Single(table.Entries).value);
            Assert.Equal(ApproximationType.Spline, kept.approximation);
            Assert.Equal(new double?[] { 0, 100 }, kept.items.Select(i => i.inputVal));
        }
    }
}
