using System;
using System.Linq;
using System.Reflection;
using AGInterfaces;
using AutoGRAPHShell;
using AutoGRAPHShell.UI.Classes;
using Xunit;
using BaseConstructor = AutoGRAPHShell.Classes.GlobalSettingsConstructor;

namespace Tests.Shell
{
    /// <summary>The shell's own modules in an opened scheme: their panels and forms open on the scheme's group and devices.</summary>
    public class SchemeBuiltInPanelsTests
    {
        Guid Group;

        /// <summary>A scheme with a group of two devices and modules of the classes named, opened by the shell's constructor in the main window.</summary>
        GlobalSettings OpenScheme(params string[] modules)
        {
            var window = typeof(Tests.Hosting.ModuleHostingTests).GetMethod("MainWindow", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
            BaseConstructor.GetInstance<BaseConstructor>();
            var opening = new SchemeOpeningResult
            {
                SchemeStore = new SchemeStore
                {
                    Modules = modules.Select(name => BaseConstructor.availableModules.Single(m => m.Type.Name == name))
                        .Select(m => new CustomStoreModule { ClassName = m.TypeFullName, ModuleName = m.ModuleName, ModuleGuid = Guid.NewGuid() }).ToArray(),
                },
            };
            // as the program opens a scheme: into the shell's settings, whose progress shows in the main window
            var settings = new GlobalSettings { progressBar = (IProgressStatus)window };
            typeof(AutoGRAPHShell.UI.MainForm).Assembly.GetType("AppState").GetField("AppSettings", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, settings);
            Tests.Hosting.ModuleHostingTests.Loaded(new GlobalSettingsConstructor().LoadSchemeAsync(settings, opening));
            // the group and its devices are made through the shell, as the elements window makes them
            var group = new GroupOrElementInfo(GroupNodeType.Group, "Trucks", null);
            Group = group.GUID;
            Assert.True(settings.installedModules[0].ShellProvider.SetElementNodes(ElementType.Device,
                new[] { group, new GroupOrElementInfo(GroupNodeType.Element, "Truck 1", group), new GroupOrElementInfo(GroupNodeType.Element, "Truck 2", group) }));
            return settings;
        }

        [Fact]
        public void SchemeGetsTheShellsModulesAndThePropertyEditorListsTheGroupWithItsDevices()
        {
            var settings = OpenScheme("MainImageSelector", "DeviceDataHandler", "PropertiesRegistry", "TechControlModule");
            var tech = Assert.Single(((AGInterfaces.UI.IAutoGRAPHShell)settings.techControlModule.ShellProvider).GetMyPanels());
            Assert.IsAssignableFrom<DevExpress.XtraBars.Docking.DockPanel>(tech.Parent.Parent);
            var shell = (AGInterfaces.UI.IAutoGRAPHShell)settings.deviceDataHandlerModule.ShellProvider;
            System.Windows.Forms.Form shown = null;
            int listed = 0;
            string cells = null;
            var timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += delegate
            {
                shown = System.Windows.Forms.Application.OpenForms.OfType<AutoGRAPHShell.UI.Modules.PropertiesRegistry.GroupEditingPropertiesForm>().FirstOrDefault();
                if (shown == null) return;
                timer.Stop();
                var editor = Field(shown, "gepcGroupProperties");
                listed = ((System.Collections.IEnumerable)Field(editor, "treeDeviceProperties")).Cast<object>().Count();
                // the truck's type and value, as the tree shows them
                var tree = (DevExpress.XtraTreeList.TreeList)Field(editor, "treeList");
                var node = tree.NodesIterator.All.Single(n => tree.GetRowCellDisplayText(n, tree.Columns[0]) == "Truck 1");
                cells = tree.GetRowCellDisplayText(node, (DevExpress.XtraTreeList.Columns.TreeListColumn)Field(editor, "ValueColumn"))
                    + " " + tree.GetRowCellDisplayText(node, (DevExpress.XtraTreeList.Columns.TreeListColumn)Field(editor, "valueColumn"));
                shown.Close();
            };
            timer.Start();
            var truck = shell.GetElementNodes(ElementType.Device, Group, false)[0].GUID;
            shell.PropertiesRegistry.SetProps(ElementType.Device, truck, new[] { new RegistryProperty("TANK") { type = PropType.String, value = "400 l" } }, false);
            ((AGInterfaces.UI.ModuleProviders.IPropertiesRegistryProvider)shell.PropertiesRegistry).ShowGroupPropertyEditor(ElementType.Device, Group, new RegistryProperty("TANK"), false, false);
            Assert.NotNull(shown);
            Assert.Equal(4, listed); // the scheme's root group, the group and its two devices
            Assert.Equal("String 400 l", cells);

            // the table editor opens on a device's table property
            System.Windows.Forms.Form table = null;
            var tableTimer = new System.Windows.Forms.Timer { Interval = 200 };
            tableTimer.Tick += delegate
            {
                table = System.Windows.Forms.Application.OpenForms.OfType<AutoGRAPHShell.UI.Modules.PropertiesRegistry.PropertiesRegistryTableForm>().FirstOrDefault();
                if (table == null) return;
                tableTimer.Stop();
                table.Close();
            };
            tableTimer.Start();
            shell.OpenPropertiesRegistryTableForm(truck, truck, new PropertyTable(PropType.Double), "TANK");
            Assert.NotNull(table);
        }

        /// <summary>
        /// The group property editor's table tab: a truck's plain value is one undated row there; its value edited, the row passes
        /// the row check (no other row of the truck needs a start date); given a start date and no end, OK saves it as the
        /// truck's dated table.
        /// </summary>
        [Fact]
        public void GroupEditorsTableTabTakesAPlainValueAndSavesItsOpenEndedEntry()
        {
            var settings = OpenScheme("MainImageSelector", "DeviceDataHandler", "PropertiesRegistry", "TechControlModule");
            var shell = (AGInterfaces.UI.IAutoGRAPHShell)settings.deviceDataHandlerModule.ShellProvider;
            var truck = shell.GetElementNodes(ElementType.Device, Group, false)[0].GUID;
            shell.PropertiesRegistry.SetProps(ElementType.Device, truck, new[] { new RegistryProperty("TANK") { type = PropType.String, value = "400 l" } }, false);
            bool? rowTaken = null;
            var from = new DateTime(2026, 5, 1);
            var timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += delegate
            {
                var shown = System.Windows.Forms.Application.OpenForms.OfType<AutoGRAPHShell.UI.Modules.PropertiesRegistry.GroupEditingPropertiesForm>().FirstOrDefault();
                if (shown == null) return;
                timer.Stop();
                var editor = Field(shown, "gepcGroupProperties");
                ((DevExpress.XtraTab.XtraTabControl)Field(editor, "tabControl")).SelectedTabPage = (DevExpress.XtraTab.XtraTabPage)Field(editor, "gridTabPage");
                var view = (DevExpress.XtraGrid.Views.Grid.GridView)Field(editor, "gridView");
                var rows = ((System.Collections.IEnumerable)Field(editor, "tableProperties")).Cast<AutoGRAPHShell.UI.Modules.PropertiesRegistry.Controls.TableDeviceProperty>().ToList();
                var row = rows.Single(r => r.ID == truck);
                view.FocusedRowHandle = rows.IndexOf(row);
                view.FocusedColumn = (DevExpress.XtraGrid.Columns.GridColumn)Field(editor, "valueColumn2");
                view.ShowEditor();
                Assert.IsAssignableFrom<DevExpress.XtraEditors.TextEdit>(view.ActiveEditor).MaskBox.Text = "500 l";
                view.PostEditor();
                rowTaken = !view.HasColumnErrors;
                row.DateFrom = from; // the start date picked, no end
                ((System.Windows.Forms.Button)Field(shown, "butOk")).PerformClick();
                if (shown.Visible) shown.Close();
            };
            timer.Start();
            ((AGInterfaces.UI.ModuleProviders.IPropertiesRegistryProvider)shell.PropertiesRegistry).ShowGroupPropertyEditor(ElementType.Device, Group, new RegistryProperty("TANK"), false, false);
            Assert.True(rowTaken);
            var saved = new RegistryProperty("TANK");
            shell.PropertiesRegistry.GetPropsTable(ElementType.Device, truck, true, saved, true); // with its table
            var entry = Assert.Single(Assert.IsType<PropertyTable>(saved.value).Entries);
            Assert.Equal("500 l", entry.value);
            Assert.NotNull(entry.startDT);
            Assert.Null(entry.endDT);
        }

        static object Field(object owner, string name) => owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
    }
}
