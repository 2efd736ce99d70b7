using System;
using System.Collections;
using System.Linq;
using System.Windows.Forms;
using AGInterfaces;
using AutoGRAPHShell.Modules.ElementSelector;
using AutoGRAPHShell.UI.Modules.ElementSelector;
using DevExpress.XtraGrid;
using Xunit;

namespace Tests.Shell
{
    public class ElementSelectorTests
    {
        /// <summary>
        /// The device selector's data files sheet in the options window lists one source a source type, in their order; a format
        /// picked in a row and its Show tick cleared are the selector's after Apply, and after the scheme is saved and opened again.
        /// </summary>
        [Fact]
        public void FormatPickedOnTheDataFilesSheetIsKeptAfterApplyAndReopening()
        {
            ElementsWindowJobsTests.InScheme((window, settings) =>
            {
                var added = ElementsWindowJobsTests.LoadedWith(settings, "DeviceSelector");
                using (var form = Hosting.ModuleJobsHostingTests.OptionsWindowOn(added, out ElementSelectorModComOptFrmtSheet sheet, SettingsType.Common, show: true))
                {
                    var view = (DevExpress.XtraGrid.Views.Grid.GridView)((GridControl)sheet.Controls.Find("gcSource", true).Single()).MainView;
                    Assert.Equal(Enum.GetNames(typeof(SourceType)).Skip(1), Enumerable.Range(0, view.RowCount).Select(row => view.GetRowCellValue(row, view.Columns["Name"])));
                    view.SetRowCellValue((int)SourceType.File - 1, view.Columns["FormatInFilesMode"], "S5xx");
                    view.SetRowCellValue((int)SourceType.File - 1, view.Columns["Show"], false);
                    Hosting.ModuleJobsHostingTests.Invoke(form, "btnOK_Click", Hosting.ModuleJobsHostingTests.Field<object>(form, "btnApply"), EventArgs.Empty);
                }
                var opened = ElementsWindowJobsTests.SavedAndOpened(window, settings).installedModules.Single(m => m.Module is AutoGRAPHShell.Modules.ElementSelector.DeviceSelector);
                var file = ((ModDevComSettings)opened.CommonSettings[0]).sourcesParams.Values.ElementAt((int)SourceType.File - 1);
                Assert.Equal("S5xx", file.formatInFilesMode);
                Assert.False(file.show);
            });
        }

        /// <summary>
        /// The groups list editor, as the selector's panel loads it, shows a grouping's name and the parameters' captions and
        /// aliases.
        /// </summary>
        [Fact]
        public void GroupListEditorShowsTheGroupingsAndParameters()
        {
            using (var editor = new GroupListEditorControl())
            {
                var grouping = new GroupItem { caption = "By speed" };
                Hosting.ModuleJobsHostingTests.Invoke(editor, "LoadParams", new System.Collections.Generic.List<GroupItem> { grouping },
                    new[] { new DevPrmTreeListNode { ID = 1, name = "{speed}", caption = "Speed" } });
                editor.Show();
                var tree = Hosting.ModuleJobsHostingTests.Field<DevExpress.XtraTreeList.TreeList>(editor, "treeListRight");
                Assert.Equal(new[] { "Speed", "{speed}" }, new[] { "treeListColumnRightCaption", "treeListColumnRightChanell" }
                    .Select(column => tree.Nodes[0].GetDisplayText(Hosting.ModuleJobsHostingTests.Field<DevExpress.XtraTreeList.Columns.TreeListColumn>(editor, column))));
                var view = Hosting.ModuleJobsHostingTests.Field<DevExpress.XtraGrid.Views.Grid.GridView>(editor, "gridViewLeft");
                var name = Hosting.ModuleJobsHostingTests.Field<DevExpress.XtraGrid.Columns.GridColumn>(editor, "groupNameColumn");
                Assert.Equal("By speed", view.GetRowCellDisplayText(0, name));
            }
        }

        /// <summary>
        /// A grouping renamed in the groups list editor (the selector panel's menu opens it) is the selector's, kept with the
        /// scheme (the scheme marked changed) and listed in the menu after OK; after Cancel the name stays as it was.
        /// </summary>
        [Fact]
        public void GroupingRenamedInTheEditorIsKeptAndListedOnOKOnly()
        {
            ElementsWindowJobsTests.InScheme((window, settings) =>
            {
                var added = ElementsWindowJobsTests.LoadedWith(settings, "DeviceSelector", "DeviceDataHandler");
                var shell = (IAutoGRAPHShell)added.ShellProvider;
                var common = (ModDevComSettings)shell.GetMySettings(SettingsType.ModDevCom, ElementType.Module, Guid.Empty, InheritType.Inherited)[0];
                common.groupsList = new System.Collections.Generic.List<GroupItem> { new GroupItem { caption = "By speed" } };
                shell.SetMySettings(new IAutoGRAPHSettings[] { common }, SettingsType.ModDevCom, ElementType.Module, Guid.Empty);
                var panel = Assert.Single(((AGInterfaces.UI.IAutoGRAPHShell)shell).GetMyPanels());
                // linked to the handler as the constructor links them; the root group (focused) has a parameter, so the editor opens
                added.LinkedModules = new[] { settings.installedModules.Single(m => m.Module is AGInterfaces.IDeviceDataHandler) };
                ((IAutoGRAPHShell)added.LinkedModules[0].ShellProvider).SetMySettings(new IAutoGRAPHSettings[] { new AutoGRAPHShell.Modules.DeviceDataHandler.CalcPrmsSettings { parameters = new[] { new AutoGRAPHShell.Modules.DeviceDataHandler.DeviceParameter { name = "Speed" } } } }, SettingsType.GroupOrElementSettings, ElementType.Device, settings.Devices.Nodes.Single().GUID);
                foreach (bool ok in new[] { false, true })
                {
                    settings.CurrentScheme.WasModified = false;
                    using (var answer = new Timer { Interval = 100 })
                    {
                        answer.Tick += delegate
                        {
                            var editor = Application.OpenForms.OfType<GroupListEditorControl>().FirstOrDefault(f => f.Visible);
                            if (editor == null)
                                return;
                            answer.Stop();
                            try
                            {
                                Hosting.ModuleJobsHostingTests.Field<DevExpress.XtraGrid.Views.Grid.GridView>(editor, "gridViewLeft").SetRowCellValue(0, Hosting.ModuleJobsHostingTests.Field<DevExpress.XtraGrid.Columns.GridColumn>(editor, "groupNameColumn"), "By road");
                            }
                            finally
                            {
                                Hosting.ModuleJobsHostingTests.Field<Button>(editor, ok ? "btnPastItem" : "btnCopyItem").PerformClick(); // OK : Cancel
                            }
                        };
                        answer.Start();
                        Hosting.ModuleJobsHostingTests.Field<DevExpress.XtraBars.BarItem>(panel, "MoveUpItem").PerformClick();
                    }
                    string name = ok ? "By road" : "By speed";
                    Assert.Equal(ok, settings.CurrentScheme.WasModified); // so that it can be saved
                    Assert.Equal(name, ((ModDevComSettings)shell.GetMySettings(SettingsType.ModDevCom, ElementType.Module, Guid.Empty, InheritType.Inherited)[0]).groupsList.Single().caption);
                    Assert.Equal(name, Hosting.ModuleJobsHostingTests.Field<System.Collections.Generic.List<DevExpress.XtraBars.BarCheckItem>>(panel, "CheckItems").Single().Caption);
                }
                var opened = ElementsWindowJobsTests.SavedAndOpened(window, settings).installedModules.Single(m => m.Module is AutoGRAPHShell.Modules.ElementSelector.DeviceSelector);
                Assert.Equal("By road", ((ModDevComSettings)opened.CommonSettings[0]).groupsList.Single().caption);
            });
        }

        [Fact]
        public void VirtualTreeListsItsGroupsAndOnlyTheElementsStillThere()
        {
            var root = new GroupOrElementInfo(GroupNodeType.Group, "root", null);
            var car = new GroupOrElementInfo(GroupNodeType.Element, "car", root);
            var gone = Guid.NewGuid();
            Guid group = Guid.NewGuid(), inGroup = Guid.NewGuid(), lost = Guid.NewGuid();
            var tree = new VirtualTree { Guid = Guid.NewGuid(), Name = "mine" };
            // the element comes before its virtual group, so parents are linked after all rows exist
            tree.Items.Add(new TempElementTreeListNode(inGroup, group, new ElementTreeListNode { GUID = car.GUID }));
            tree.Items.Add(new TempElementTreeListNode(group, Guid.Empty, new ElementTreeListNode { Name = "north" }, true));
            tree.Items.Add(new TempElementTreeListNode(lost, group, new ElementTreeListNode { GUID = gone }));

            int id = 10;
            var rows = tree.GetListElement(new[] { root, car }, 1, ref id);

            Assert.Equal(2, rows.Count);
            Assert.Equal(12, id);
            var carRow = rows.Single(r => r.Type == GroupNodeType.Element);
            var groupRow = rows.Single(r => r.Type == GroupNodeType.Group);
            Assert.Equal("car", carRow.Name);
            Assert.Equal(groupRow.ID, carRow.ParentID);
            Assert.Equal("north", groupRow.Name);
            Assert.Equal(0, groupRow.ParentID);
        }

        /// <summary>Geofences given to the scheme through the shell (as the elements window's OK gives them) show in the geofence selector's tree.</summary>
        [Fact]
        public void GeofencesSetThroughTheShellShowInTheGeofenceSelector()
        {
            Hosting.ModuleHostingTests.MainWindow();
            AutoGRAPHShell.Classes.GlobalSettingsConstructor.GetInstance<AutoGRAPHShell.Classes.GlobalSettingsConstructor>();
            var added = Hosting.ModuleHostingTests.OpenSchemeWith(AutoGRAPHShell.Classes.GlobalSettingsConstructor.availableModules.Single(m => m.Type == typeof(AutoGRAPHShell.UI.Modules.ElementSelector.GeoFenceSelector)), null);
            var shell = (IAutoGRAPHShell)added.ShellProvider;
            var tree = Hosting.ModuleJobsHostingTests.Field<DevExpress.XtraTreeList.TreeList>(Assert.Single(((AGInterfaces.UI.IAutoGRAPHShell)shell).GetMyPanels()), "treeList");
            var zones = new GroupOrElementInfo(GroupNodeType.Group, "Zones", null);

            Assert.True(shell.SetElementNodes(ElementType.GeoFences, new[] { zones, new GroupOrElementInfo(GroupNodeType.Element, "Depot", zones) }));

            Assert.Contains("Depot", tree.NodesIterator.All.Select(n => ((ElementTreeListNode)tree.GetDataRecordByNode(n))?.Name));
        }

        /// <summary>
        /// The device selector's panel draws a device with the icon and colour picked for it on its main image sheet of the
        /// elements window, its rows as high as its icons (24 px by default): the icon inside its own row, and a click on the
        /// next device's row picks that device.
        /// </summary>
        [Fact]
        public void DeviceSelectorsPanelDrawsADeviceWithItsPickedIconInsideItsOwnRow()
        {
            ElementsWindowJobsTests.InScheme((window, settings) =>
            {
                var added = ElementsWindowJobsTests.LoadedWith(settings, "MainImageSelector", "DeviceSelector");
                MainImageSelectorTests.IconsIn(added);
                var selector = settings.installedModules.Single(m => m.Module is AutoGRAPHShell.UI.Modules.ElementSelector.DeviceSelector);
                var tree = Hosting.ModuleJobsHostingTests.Field<DevExpress.XtraTreeList.TreeList>(Assert.Single(((AGInterfaces.UI.IAutoGRAPHShell)selector.ShellProvider).GetMyPanels()), "treeList");
                var truck = new AutoGRAPHShell.ElementNode("Truck A") { GUID = Guid.NewGuid(), Type = GroupNodeType.Element, Parent = settings.Devices.Nodes.Single() };
                var van = new AutoGRAPHShell.ElementNode("Van B") { GUID = Guid.NewGuid(), Type = GroupNodeType.Element, Parent = truck.Parent };
                Assert.True(((IAutoGRAPHShell)added.ShellProvider).SetElementNodes(ElementType.Device, new[] { truck, van }));
                ElementsWindowJobsTests.EditSheetAndOK(window, added, truck.GUID, sheet =>
                {
                    Hosting.ModuleJobsHostingTests.Field<DevExpress.XtraEditors.PopupGalleryEdit>(sheet, "popupGalleryEdit").Properties.Gallery.GetAllItems().Single(item => (string)item.Value == "truck_red.png").Checked = true;
                    Hosting.ModuleJobsHostingTests.Field<DevExpress.XtraEditors.ColorEdit>(sheet, "colorEdit").EditValue = System.Drawing.Color.Red.ToArgb();
                }, own: true);

                var row = tree.GetVisibleIndexByNode(tree.NodesIterator.All.Single(n => ((ElementTreeListNode)tree.GetDataRecordByNode(n))?.Name == "Truck A"));
                var vanNode = tree.NodesIterator.All.Single(n => ((ElementTreeListNode)tree.GetDataRecordByNode(n))?.Name == "Van B");
                using (var shot = new System.Drawing.Bitmap(tree.Width, tree.Height))
                {
                    Hosting.ModuleJobsHostingTests.Invoke(tree, "OnPaint", new PaintEventArgs(System.Drawing.Graphics.FromImage(shot), tree.ClientRectangle));
                    var red = Enumerable.Range(0, shot.Height).Where(y => Enumerable.Range(0, shot.Width).Any(x => shot.GetPixel(x, y).ToArgb() == System.Drawing.Color.Red.ToArgb())).ToList();
                    Assert.InRange(red.Min(), row * tree.RowHeight, (row + 1) * tree.RowHeight - 1);
                    Assert.InRange(red.Max(), row * tree.RowHeight, (row + 1) * tree.RowHeight - 1);
                }
                Hosting.ModuleJobsHostingTests.Invoke(window, "EnablePanels"); // as after a scheme's loading
                Hosting.ModuleJobsHostingTests.Invoke(tree, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, tree.Width / 2, tree.GetVisibleIndexByNode(vanNode) * tree.RowHeight + tree.RowHeight / 2, 0));
                Assert.Same(vanNode, tree.FocusedNode);
            });
        }

        /// <summary>
        /// When the grouping picked in the selector's menu is taken out of the groupings list (as the groups editor's OK stores
        /// it), the tree is grouped by the first grouping's fields alone, the one the menu then shows checked.
        /// </summary>
        [Fact]
        public void TreeIsGroupedByTheFirstGroupingAloneOnceThePickedOneIsRemoved()
        {
            ElementsWindowJobsTests.InScheme((window, settings) =>
            {
                var added = ElementsWindowJobsTests.LoadedWith(settings, "DeviceSelector");
                var shell = (IAutoGRAPHShell)added.ShellProvider;
                var common = (ModDevComSettings)shell.GetMySettings(SettingsType.ModDevCom, ElementType.Module, Guid.Empty, InheritType.Inherited)[0];
                var speed = new GroupItem { caption = "By speed", ParamsList = new System.Collections.Generic.List<string> { "Speed" } };
                common.groupsList = new System.Collections.Generic.List<GroupItem> { speed, new GroupItem { caption = "By mileage", ParamsList = new System.Collections.Generic.List<string> { "Mileage" } } };
                shell.SetMySettings(new IAutoGRAPHSettings[] { common }, SettingsType.ModDevCom, ElementType.Module, Guid.Empty);
                var panel = Assert.Single(((AGInterfaces.UI.IAutoGRAPHShell)shell).GetMyPanels());
                Hosting.ModuleJobsHostingTests.Field<System.Collections.Generic.List<DevExpress.XtraBars.BarCheckItem>>(panel, "CheckItems")[1].PerformClick();
                var groupedBy = new string[0];
                Hosting.ModuleJobsHostingTests.Field<DevExpress.XtraTreeList.TreeList>(panel, "treeList").NodesReloaded += delegate
                {
                    groupedBy = Hosting.ModuleJobsHostingTests.Field<IEnumerable>(panel, "GroupingInfos").Cast<GroupingInfo>().Select(info => info.paramNameOrAlias).ToArray();
                };

                common.groupsList = new System.Collections.Generic.List<GroupItem> { speed };
                shell.SetMySettings(new IAutoGRAPHSettings[] { common }, SettingsType.ModDevCom, ElementType.Module, Guid.Empty);

                Assert.Equal(new[] { "Speed" }, groupedBy);
            });
        }
    }
}
