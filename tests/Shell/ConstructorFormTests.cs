using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AutoGRAPHShell;
using AutoGRAPHShell.UI;
using AutoGRAPHShell.UI.Classes;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using Xunit;
using InstalledModule = AutoGRAPHShell.UI.Classes.InstalledModule;

namespace Tests.Shell
{
    /// <summary>The scheme constructor window, opened as the main window opens it.</summary>
    public class ConstructorFormTests
    {
        private static readonly Type AppStateType = typeof(ConstructorForm).Assembly.GetType("AppState", true);

        private static object SetState(string name, object value)
        {
            FieldInfo field = AppStateType.GetField(name, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
            object previous = field.GetValue(null);
            field.SetValue(null, value);
            return previous;
        }

        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        [Fact]
        public void OpenedConstructorListsTheAvailableModulesUnderTheirGroups()
        {
            // The module classes the shell finds beside itself (Tests.dll holds DiscoveryTestModule, group "Tests").
            AutoGRAPHShell.Classes.GlobalSettingsConstructor.GetInstance<AutoGRAPHShell.Classes.GlobalSettingsConstructor>();
            var settings = new GlobalSettings { CurrentScheme = new AGScheme("Test scheme", Guid.NewGuid()) };
            object previousSettings = SetState("AppSettings", settings);
            object previousConstructor = SetState("SettingsConstructor", new GlobalSettingsConstructor());
            object previousOptions = SetState("ConstructorOptions", new ConstructorSettings());
            try
            {
                using (var form = new ConstructorForm())
                {
                    form.Show();
                    Application.DoEvents();

                    var tree = Field<TreeList>(form, "moduleTreeList");
                    var nameColumn = Field<TreeListColumn>(form, "moduleNameColumn");
                    var groups = tree.Nodes.Cast<TreeListNode>().ToList();
                    var classNodes = groups.SelectMany(g => g.Nodes.Cast<TreeListNode>()).ToList();

                    Assert.Equal(AutoGRAPHShell.Classes.GlobalSettingsConstructor.availableModules.Count, classNodes.Count);
                    TreeListNode testNode = Assert.Single(classNodes, n => ((ModuleClassInfo)n.Tag).Type == typeof(DiscoveryTestModule));
                    Assert.Equal("Tests", testNode.ParentNode.GetValue(nameColumn));
                    Assert.EndsWith("Discovery test module", (string)testNode.GetValue(nameColumn));
                    // No module of the class is in the (empty) scheme yet.
                    Assert.Equal(1, testNode.ImageIndex);

                    // "Basic" modules come first; the shell's own modules (no group) come last.
                    if (AutoGRAPHShell.Classes.GlobalSettingsConstructor.availableModules.Any(m => m.GroupName == "Basic"))
                        Assert.Equal(form.str_BasicGroupName, groups.First().GetValue(nameColumn));
                    Assert.Equal(form.str_ExternalGroupName, groups.Last().GetValue(nameColumn));
                    Assert.All(groups.Last().Nodes.Cast<TreeListNode>(), n => Assert.True(string.IsNullOrEmpty(((ModuleClassInfo)n.Tag).GroupName)));
                }
            }
            finally
            {
                SetState("AppSettings", previousSettings);
                SetState("SettingsConstructor", previousConstructor);
                SetState("ConstructorOptions", previousOptions);
            }
        }

        /// <summary>A scheme as the shell loads it, with the constructor's settings; the window's awaits come back to its own thread, as in the program.</summary>
        private static void InConstructorScheme(Action<AutoGRAPHShell.UI.Classes.GlobalSettings> job)
        {
            ElementsWindowJobsTests.InScheme((window, settings) =>
            {
                AutoGRAPHShell.Classes.GlobalSettingsConstructor.GetInstance<AutoGRAPHShell.Classes.GlobalSettingsConstructor>();
                object previousConstructor = SetState("SettingsConstructor", new GlobalSettingsConstructor());
                object previousOptions = SetState("ConstructorOptions", new ConstructorSettings());
                var previousContext = System.Threading.SynchronizationContext.Current;
                System.Threading.SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
                try
                {
                    job(settings);
                }
                finally
                {
                    System.Threading.SynchronizationContext.SetSynchronizationContext(previousContext);
                    SetState("SettingsConstructor", previousConstructor);
                    SetState("ConstructorOptions", previousOptions);
                }
            });
        }

        [Fact]
        public void MapIsLinkedToTheGeofenceSelectorThroughTheConstructorsLinkGrid()
        {
            InConstructorScheme(settings =>
            {
                // a scheme holding the map and a geofence selector, as the shell loads it: neither links the other yet
                var map = ElementsWindowJobsTests.LoadedWith(settings, "MapModule", "GeoFenceSelector");
                var selector = settings.installedModules.Single(m => m.Module is AGInterfaces.UI.IGeoFenceSelector && m.parentModule == null);
                Assert.DoesNotContain(selector, map.LinkedModules);
                using (var form = new ConstructorForm())
                {
                    form.Show();
                    Application.DoEvents();
                    var modulesView = Field<GridView>(form, "installedModulesView");

                    // the map's row focused in the installed modules: its link grid lists its link slots
                    modulesView.FocusedRowHandle = Enumerable.Range(0, modulesView.DataRowCount).Single(i => modulesView.GetRow(i) == map);
                    Application.DoEvents();
                    var linksView = Field<GridView>(form, "linkedModulesView");
                    var moduleColumn = Field<GridColumn>(form, "interfaceColumn");
                    int row = Enumerable.Range(0, linksView.DataRowCount).Single(i => linksView.GetRowCellValue(i, Field<GridColumn>(form, "linkNameColumn")) as string == "IGeoFenceSelector");

                    // the selector picked in the row's look-up editor, as the user picks it
                    var editor = Field<System.Collections.Generic.Dictionary<Type, RepositoryItemLookUpEdit>>(form, "lookUpEditors")[typeof(AGInterfaces.UI.IGeoFenceSelector)];
                    object picked = ((Array)editor.DataSource).Cast<object>()
                        .Select(item => item.GetType().GetProperty(editor.ValueMember).GetValue(item))
                        .Single(value => value == selector);
                    linksView.FocusedRowHandle = row;
                    linksView.SetRowCellValue(row, moduleColumn, picked);
                    Invoke(form, "OnLinkCellValueChanged", linksView, new DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs(row, moduleColumn, picked));
                    Assert.True(Tests.Hosting.ModuleJobsHostingTests.Pump(() => map.LinkedModules.Contains(selector)));
                    form.Close();
                }
                Assert.Contains(selector, map.LinkedModules);
                Assert.Equal(new[] { map }, selector.GetLinkedModules(typeof(AGInterfaces.UI.IGeoFenceSelector)));
            });
        }

        [Fact]
        public void MapAddedInTheConstructorIsLinkedToTheGeofenceSelectorByTheWizardsOK()
        {
            InConstructorScheme(settings =>
            {
                // the wizard that opens after the add (modal) is answered OK as the user does, with what it offers checked
                var answer = new Timer { Interval = 100 };
                answer.Tick += (sender, e) =>
                {
                    var wizard = Application.OpenForms.OfType<ConstructorInstallationWizardForm>().FirstOrDefault();
                    var ok = wizard != null && wizard.Visible ? Field<DevExpress.XtraEditors.SimpleButton>(wizard, "okBtn") : null;
                    if (ok != null && ok.Enabled)
                        ok.PerformClick();
                    else
                        wizard?.Close(); // an OK the user can't press
                };
                try
                {
                    ElementsWindowJobsTests.LoadedWith(settings, "GeoFenceSelector");
                    var selector = settings.installedModules.Single(m => m.Module is AGInterfaces.UI.IGeoFenceSelector && m.parentModule == null);
                    using (var form = new ConstructorForm())
                    {
                        form.Show();
                        Application.DoEvents();
                        // the map's class focused in the module tree and added
                        var tree = Field<TreeList>(form, "moduleTreeList");
                        tree.FocusedNode = tree.Nodes.Cast<TreeListNode>().SelectMany(g => g.Nodes.Cast<TreeListNode>()).Single(n => ((ModuleClassInfo)n.Tag).ModuleName == "Maps");
                        answer.Start();
                        Invoke(form, "OnApplyClick", null, EventArgs.Empty);
                        Assert.True(Tests.Hosting.ModuleJobsHostingTests.Pump(() => settings.installedModules.Any(m => m.Module.GetType().Name == "MapModule" && m.LinkedModules.Contains(selector))));
                        form.Close();
                    }
                }
                finally
                {
                    answer.Dispose();
                }
            });
        }

        [Fact]
        public void TypeCellsDeleteButtonRemovesAModuleWithAnEmptyLinkSlot()
        {
            InConstructorScheme(settings =>
            {
                // a geofence selector whose link slot is empty (as the shell loads it), its row's Type cell's third button (Delete)
                // clicked through the table's own mouse handling, the question answered Yes; then the map's: one question each
                var map = ElementsWindowJobsTests.LoadedWith(settings, "MapModule", "GeoFenceSelector");
                var selector = settings.installedModules.Single(m => m.Module is AGInterfaces.UI.IGeoFenceSelector && m.parentModule == null);
                Assert.Contains(null, selector.LinkedModules);
                var boxes = new System.Collections.Generic.HashSet<Form>();
                var answer = new Timer { Interval = 100 };
                answer.Tick += (sender, e) =>
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.GetType().Name == "MessageBoxForm" && boxes.Add(f)).ToList())
                        box.DialogResult = DialogResult.Yes;
                };
                try
                {
                    using (var form = new ConstructorForm())
                    {
                        form.Show();
                        Application.DoEvents();
                        var modulesView = Field<GridView>(form, "installedModulesView");
                        var table = Field<DevExpress.XtraGrid.GridControl>(form, "groupsGridControl").Controls.OfType<DataGridView>().Single();
                        answer.Start();
                        foreach (var module in new[] { selector, map })
                        {
                            modulesView.FocusedRowHandle = Enumerable.Range(0, modulesView.DataRowCount).Single(i => modulesView.GetRow(i) == module);
                            Application.DoEvents();
                            System.Drawing.Rectangle cell = table.GetCellDisplayRectangle(Field<GridColumn>(form, "groupNameColumn").VisibleIndex, modulesView.FocusedRowHandle, false);
                            var click = new MouseEventArgs(MouseButtons.Left, 1, cell.Right - cell.Height / 2, cell.Top + cell.Height / 2, 0);
                            foreach (string step in new[] { "OnMouseDown", "OnMouseClick", "OnMouseUp" })
                                Tests.Hosting.ModuleJobsHostingTests.Invoke(table, step, click);
                            Assert.True(Tests.Hosting.ModuleJobsHostingTests.Pump(() => !settings.installedModules.Contains(module)));
                        }
                        Assert.Equal(2, boxes.Count);
                        form.Close();
                    }
                }
                finally
                {
                    answer.Dispose();
                }
            });
        }

        [Fact]
        public void NameTypedOverAModulesNameInTheInstalledModulesGridRenamesIt()
        {
            InConstructorScheme(settings =>
            {
                var map = ElementsWindowJobsTests.LoadedWith(settings, "MapModule");
                using (var form = new ConstructorForm())
                {
                    form.Show();
                    Application.DoEvents();
                    var modulesView = Field<GridView>(form, "installedModulesView");
                    var table = Field<DevExpress.XtraGrid.GridControl>(form, "groupsGridControl").Controls.OfType<DataGridView>().Single();
                    int row = Enumerable.Range(0, modulesView.DataRowCount).Single(i => modulesView.GetRow(i) == map);
                    int column = modulesView.VisibleColumns.IndexOf(Field<GridColumn>(form, "groupNameColumn"));

                    // the map's name cell clicked twice, as the user does: the first click focuses it, the second opens its editor
                    for (int click = 0; click < 2; click++)
                    {
                        table.FirstDisplayedScrollingRowIndex = row;
                        var cell = table.GetCellDisplayRectangle(column, row, false);
                        var press = new MouseEventArgs(MouseButtons.Left, 1, cell.X + 4, cell.Y + cell.Height / 2, 0);
                        Invoke(table, "OnMouseDown", press);
                        Invoke(table, "OnMouseUp", press);
                        Invoke(table, "OnMouseClick", press);
                        Application.DoEvents();
                    }
                    var editor = Assert.IsAssignableFrom<DevExpress.XtraEditors.TextEdit>(modulesView.ActiveEditor);
                    // the row shows the module's name and its class's; the editor opens on the name
                    Assert.Equal(new[] { map.Name, ((InstalledModule)map).ModuleInfo.ModuleName }, new[] { 2, 4 }.Select(i => Convert.ToString(table.Rows[row].Cells[i].FormattedValue)));
                    Assert.Equal(map.Name, editor.Text);

                    // the new name typed and Enter pressed in the editor
                    editor.MaskBox.Text = "Roads";
                    Invoke(editor.MaskBox, "OnKeyDown", new KeyEventArgs(Keys.Enter));
                    Assert.True(Tests.Hosting.ModuleJobsHostingTests.Pump(() => map.Name == "Roads"));
                    Assert.Equal("Roads", table.Rows[row].Cells[2].FormattedValue);
                    Assert.Null(modulesView.ActiveEditor);
                    form.Close();
                }
            });
        }

        [Fact]
        public void ShowTickedOffInThePanelsTabTakesThePanelOutOfFullScreen()
        {
            InConstructorScheme(settings =>
            {
                var map = (InstalledModule)ElementsWindowJobsTests.LoadedWith(settings, "MapModule");
                MultiCaption caption = FirstPanel(map);
                var panel = (AGInterfaces.UI.ModuleControl)caption.GetType().GetField("ContentControl").GetValue(caption);
                using (var form = new ConstructorForm())
                {
                    form.Show();
                    Application.DoEvents();
                    var modulesView = Field<GridView>(form, "installedModulesView");
                    modulesView.FocusedRowHandle = Enumerable.Range(0, modulesView.DataRowCount).Single(i => modulesView.GetRow(i) == map);
                    Application.DoEvents();
                    // the map's first panel's row shows its four cells; its Show cell clicked twice: ticked off, then on
                    var table = Field<DevExpress.XtraGrid.GridControl>(form, "autoLinkGrid").Controls.OfType<DataGridView>().Single();
                    Assert.Equal(new[] { "1", caption.Caption, "None", "True" }, table.Rows[1].Cells.Cast<DataGridViewCell>().Select(c => Convert.ToString(c.FormattedValue)));
                    var cell = table.GetCellDisplayRectangle(3, 1, false);
                    var click = new MouseEventArgs(MouseButtons.Left, 1, cell.X + 4, cell.Y + cell.Height / 2, 0);
                    var shown = new System.Collections.Generic.List<bool>();
                    for (int i = 0; i < 2; i++)
                    {
                        foreach (string step in new[] { "OnMouseDown", "OnMouseUp", "OnMouseClick" })
                            Invoke(table, step, click);
                        shown.Add(panel.ShowInFullScreen);
                    }
                    Assert.Equal(new[] { false, true }, shown);
                    form.Close();
                }
            });
        }

        [Fact]
        public void PanelsCaptionInTheConstructorIsFollowedByItsModulesName()
        {
            InConstructorScheme(settings =>
            {
                var map = (InstalledModule)ElementsWindowJobsTests.LoadedWith(settings, "MapModule");
                MultiCaption caption = FirstPanel(map);
                var dockPanel = (Control)caption.GetType().GetField("CaptionControl").GetValue(caption);
                using (var form = new ConstructorForm())
                {
                    form.Show();
                    Application.DoEvents();
                    Assert.Equal(caption.Caption + " - " + map.Name, dockPanel.Text);
                    form.Close();
                }
            });
        }

        private static MultiCaption FirstPanel(InstalledModule module) => (MultiCaption)Field<Array>(module, "ModuleCaptions").GetValue(0);

        private static void Invoke(object owner, string method, params object[] args)
        {
            owner.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(owner, args);
        }
    }
}
