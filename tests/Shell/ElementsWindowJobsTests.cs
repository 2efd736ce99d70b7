using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AutoGRAPHShell.UI;
using Tests.Hosting;
using Xunit;
using static Tests.Hosting.ModuleJobsHostingTests;

namespace Tests.Shell
{
    /// <summary>The elements window's sheets save what is typed into them.</summary>
    public class ElementsWindowJobsTests
    {
        /// <summary>
        /// The elements window, as the main window opens it on a device, shows the vehicle card's certificate sheet with the
        /// device's registry values (the shell's own rights: editable); a value typed into it and the window's OK put it in the
        /// device's registry properties in the scheme.
        /// </summary>
        [Fact]
        public void ValueSetInADevicesSheetIsInTheDevicesSettingsInTheSchemeAfterOK()
        {
            const string make = "Interface.VehicleCard.ElmDevComOptCertSheet.txtMake";
            InScheme((window, settings) =>
            {
                // the registry's sheet, shown too, draws the elements with the main image selector's images (both built-in modules)
                var added = LoadedWith(settings, "VehicleCardModule", "PropertiesRegistry", "MainImageSelector");
                // a device in the root group, which the scheme's load gave the card's group settings
                var van = new AutoGRAPHShell.ElementNode("Van") { GUID = Guid.NewGuid(), Type = AGInterfaces.GroupNodeType.Element, Parent = settings.Devices.Nodes.Single() };
                Assert.True(((AGInterfaces.IAutoGRAPHShell)added.ShellProvider).SetElementNodes(AGInterfaces.ElementType.Device, new[] { van }));
                ((AGInterfaces.IAutoGRAPHShell)added.ShellProvider).PropertiesRegistry.SetProps(AGInterfaces.ElementType.Device, van.GUID, new[] { new AGInterfaces.RegistryProperty(make) { value = "VOLVO" } }, false);
                string shown = null;
                EditSheetAndOK(window, added, van.GUID, sheet =>
                {
                    Assert.True(Assert.IsType<AutoGRAPHVehicleCard.UI.VehicleCardElmDevComOptCertSheet>(sheet).Enabled);
                    var text = Field<DevExpress.XtraEditors.TextEdit>(sheet, "txtMake");
                    shown = (string)text.EditValue;
                    Assert.False(text.Properties.ReadOnly);
                    text.EditValue = "SCANIA";
                });
                Assert.Equal("VOLVO", shown);
                var property = new AGInterfaces.RegistryProperty(make);
                ((AGInterfaces.IAutoGRAPHShell)added.ShellProvider).PropertiesRegistry.GetProps(AGInterfaces.ElementType.Device, van.GUID, false, property);
                Assert.Equal("SCANIA", property.value);
            });
        }

        /// <summary>
        /// The elements window, as the main window opens it on a device, shows the time zone selector's sheet; its applied check
        /// clicked (the device's own settings), the Tokyo row picked in its list (shown by its name) and the window's OK give
        /// that device, and no other, the zone, also after the shell's save and opening the scheme again.
        /// </summary>
        [Fact]
        public void TimeZonePickedForADeviceOfItsOwnIsThatDevicesOnlyAfterSaveAndReopening()
        {
            var zone = AutoGRAPHShell.Modules.TimeZoneSelector.GrpDevComSettings.timeZones.Single(z => z.Id == "Asia/Tokyo");
            InScheme((window, settings) =>
            {
                var added = LoadedWith(settings, "TimeZoneSelector");
                var van = new AutoGRAPHShell.ElementNode("Van") { GUID = Guid.NewGuid(), Type = AGInterfaces.GroupNodeType.Element, Parent = settings.Devices.Nodes.Single() };
                var truck = new AutoGRAPHShell.ElementNode("Truck") { GUID = Guid.NewGuid(), Type = AGInterfaces.GroupNodeType.Element, Parent = van.Parent };
                Assert.True(((AGInterfaces.IAutoGRAPHShell)added.ShellProvider).SetElementNodes(AGInterfaces.ElementType.Device, new[] { van, truck }));
                EditSheetAndOK(window, added, van.GUID, sheet =>
                {
                    Field<DevExpress.XtraEditors.CheckEdit>(Assert.IsType<AutoGRAPHShell.UI.Modules.TimeZoneSelector.TimeZoneSelectorGrpComOptSheet>(sheet), "useSystemTimeZoneCheckBox").Checked = false;
                    var list = Field<DevExpress.XtraEditors.LookUpEdit>(sheet, "timeZoneComboBox");
                    list.ItemIndex = AutoGRAPHShell.Modules.TimeZoneSelector.GrpDevComSettings.timeZones.IndexOf(zone); // as a click on its row
                    Assert.Equal(zone.DisplayName, list.Text);
                }, own: true);
                var opened = SavedAndOpened(window, settings);
                Assert.Equal(zone.Id, opened.GetDeviceTimeZone(van.GUID).Id);
                Assert.Equal(TimeZoneInfo.Local.Id, opened.GetDeviceTimeZone(truck.GUID).Id);
            });
        }

        /// <summary>
        /// The elements window, as the main window opens it on the devices' root group, shows the main image selector's sheet;
        /// an image chosen in it and the window's OK make it the group's main image in the scheme.
        /// </summary>
        [Fact]
        public void MainImageChosenInADeviceGroupsSheetIsTheGroupsImageInTheSchemeAfterOK()
        {
            InScheme((window, settings) =>
            {
                var added = LoadedWith(settings, "MainImageSelector");
                var group = settings.Devices.Nodes.Single();
                EditSheetAndOK(window, added, group.GUID, sheet => Field<DevExpress.XtraEditors.PopupGalleryEdit>(
                    Assert.IsType<AutoGRAPHShell.UI.Modules.MainImageSelector.MainImageSelectorGrpComOptSheet>(sheet), "popupGalleryEdit").EditValue = "truck.png");
                var stored = settings.Devices.Nodes.Single(node => node.GUID == group.GUID).GrpComSettings.getSettings(added);
                var image = Assert.IsType<AutoGRAPHShell.Modules.MainImageSelector.GrpElmComSettings>(Assert.Single(stored));
                Assert.Equal("truck.png", image.mainImage.image);
            });
        }

        /// <summary>
        /// The elements window, as the main window opens it on the devices' root group, shows the properties registry's sheet; a
        /// property added in it and the window's OK are kept: the registry gives it for a device of the group.
        /// </summary>
        [Fact]
        public void RegistryPropertyAddedInADeviceGroupsSheetIsKeptAfterOK()
        {
            InScheme((window, settings) =>
            {
                var added = LoadedWith(settings, "PropertiesRegistry", "MainImageSelector"); // the registry's sheet draws with the selector's images
                var group = settings.Devices.Nodes.Single();
                var van = new AutoGRAPHShell.ElementNode("Van") { GUID = Guid.NewGuid(), Type = AGInterfaces.GroupNodeType.Element, Parent = group };
                Assert.True(((AGInterfaces.IAutoGRAPHShell)added.ShellProvider).SetElementNodes(AGInterfaces.ElementType.Device, new[] { van }));
                EditSheetAndOK(window, added, group.GUID, sheet => Field<System.ComponentModel.BindingList<AGInterfaces.RegistryProperty>>(
                    Assert.IsType<AutoGRAPHShell.UI.Modules.PropertiesRegistry.PropertiesRegistryGrpComOptSheet>(sheet), "propertyList")
                    .Add(new AGInterfaces.RegistryProperty("Make") { value = "SCANIA" }));
                var property = new AGInterfaces.RegistryProperty("Make");
                ((AGInterfaces.IAutoGRAPHShell)added.ShellProvider).PropertiesRegistry.GetProps(AGInterfaces.ElementType.Device, van.GUID, true, property);
                Assert.Equal("SCANIA", property.value);
            });
        }

        /// <summary>
        /// Truck A's properties registry sheet with its applied check left unticked (the device takes the root group's registry): the
        /// sheet cannot be edited and OK leaves the group's property; the window opened on Truck A again and the root group clicked, the
        /// group's own sheet lists the property and OK keeps it: the registry still gives it to Truck A.
        /// </summary>
        [Fact]
        public void RegistrySheetOfADeviceTakingTheGroupsIsReadOnlyAndOKKeepsTheGroupsProperties()
        {
            InScheme((window, settings) =>
            {
                var added = LoadedWith(settings, "PropertiesRegistry", "MainImageSelector");
                var group = settings.Devices.Nodes.Single();
                var truck = new AutoGRAPHShell.ElementNode("Truck A") { GUID = Guid.NewGuid(), Type = AGInterfaces.GroupNodeType.Element, Parent = group };
                var shell = (AGInterfaces.IAutoGRAPHShell)added.ShellProvider;
                Assert.True(shell.SetElementNodes(AGInterfaces.ElementType.Device, new[] { truck }));
                Func<Control, System.ComponentModel.BindingList<AGInterfaces.RegistryProperty>> properties = sheet => Field<System.ComponentModel.BindingList<AGInterfaces.RegistryProperty>>(
                    Assert.IsType<AutoGRAPHShell.UI.Modules.PropertiesRegistry.PropertiesRegistryGrpComOptSheet>(sheet), "propertyList");
                EditSheetAndOK(window, added, group.GUID, sheet => properties(sheet).Add(new AGInterfaces.RegistryProperty("Make") { value = "SCANIA" }));
                EditSheetAndOK(window, added, truck.GUID, sheet =>
                {
                    Assert.False(sheet.Enabled);
                    Assert.Empty(properties(sheet));
                });
                EditSheetAndOK(window, added, truck.GUID, sheet =>
                {
                    var form = (ElementsForm)sheet.FindForm();
                    var elements = Field<DevExpress.XtraTreeList.TreeList>(form, "elementTree");
                    elements.FocusedNode = elements.FindNodeByKeyID(group.GUID); // as a click on the root group
                    Invoke(form, "fillControlsWithoutErrorFlash");
                    var groupsSheet = Assert.Single(Field<DevExpress.XtraTab.XtraTabControl>(form, "optionsTabs").SelectedTabPage.Controls.Cast<Control>());
                    Assert.True(groupsSheet.Enabled);
                    Assert.Equal("SCANIA", Assert.Single(properties(groupsSheet)).value);
                });
                var property = new AGInterfaces.RegistryProperty("Make");
                shell.PropertiesRegistry.GetProps(AGInterfaces.ElementType.Device, truck.GUID, true, property);
                Assert.Equal("SCANIA", property.value);
            });
        }

        /// <summary>
        /// Truck A's properties registry check ticked (its own registry) and clicked again: unticked, the sheet is the root group's
        /// again (greyed, the group's property inherited); after OK Truck A holds no registry of its own and takes the group's.
        /// </summary>
        [Fact]
        public void RegistryCheckOfADeviceUntickedGivesItTheGroupsPropertiesAgain()
        {
            InScheme((window, settings) =>
            {
                var added = LoadedWith(settings, "PropertiesRegistry", "MainImageSelector");
                var truck = new AutoGRAPHShell.ElementNode("Truck A") { GUID = Guid.NewGuid(), Type = AGInterfaces.GroupNodeType.Element, Parent = settings.Devices.Nodes.Single() };
                var shell = (AGInterfaces.IAutoGRAPHShell)added.ShellProvider;
                Assert.True(shell.SetElementNodes(AGInterfaces.ElementType.Device, new[] { truck }));
                EditSheetAndOK(window, added, truck.Parent.GUID, sheet => Field<System.ComponentModel.BindingList<AGInterfaces.RegistryProperty>>(sheet, "propertyList")
                    .Add(new AGInterfaces.RegistryProperty("Make") { value = "SCANIA" }));
                EditSheetAndOK(window, added, truck.GUID, sheet =>
                {
                    var form = (ElementsForm)sheet.FindForm();
                    var options = Field<DevExpress.XtraTreeList.TreeList>(form, "optionsTree");
                    var check = options.ViewInfo.RowsInfo[options.FocusedNode].Cells[1].Bounds;
                    Invoke(options, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, check.X + 4, check.Y + 4, 0)); // unticked
                    Invoke(form, "fillControlsWithoutErrorFlash");
                    var groupsSheet = Assert.IsType<AutoGRAPHShell.UI.Modules.PropertiesRegistry.PropertiesRegistryGrpComOptSheet>(
                        Assert.Single(Field<DevExpress.XtraTab.XtraTabControl>(form, "optionsTabs").SelectedTabPage.Controls.Cast<Control>()));
                    Assert.False(groupsSheet.Enabled);
                    Assert.Equal("SCANIA", Assert.Single(Field<System.ComponentModel.BindingList<AutoGRAPHShell.UI.Modules.PropertiesRegistry.InheritedRegistryProperty>>(groupsSheet, "_inheritedProperties")).value);
                }, own: true);
                Assert.Null(settings.Devices.Nodes.Single(node => node.GUID == truck.GUID).GrpComSettings.getSettings(added));
                var property = new AGInterfaces.RegistryProperty("Make");
                shell.PropertiesRegistry.GetProps(AGInterfaces.ElementType.Device, truck.GUID, true, property);
                Assert.Equal("SCANIA", property.value);
            });
        }

        /// <summary>
        /// The properties registry's sheet on a device: an Integer property, 42 typed in its value cell's spin box, its table
        /// button ("..."), an entry from a date on added in the table form (its columns are bound to no field: to its list) and
        /// the form's OK, then the window's OK: the property's value table is kept with its entries, also after the shell's
        /// save and opening the scheme again.
        /// </summary>
        [Fact]
        public void RegistryPropertysValueTableIsKeptAfterOKSaveAndReopening()
        {
            InScheme((window, settings) =>
            {
                var added = LoadedWith(settings, "PropertiesRegistry", "MainImageSelector");
                var van = new AutoGRAPHShell.ElementNode("Van") { GUID = Guid.NewGuid(), Type = AGInterfaces.GroupNodeType.Element, Parent = settings.Devices.Nodes.Single() };
                Assert.True(((AGInterfaces.IAutoGRAPHShell)added.ShellProvider).SetElementNodes(AGInterfaces.ElementType.Device, new[] { van }));
                EditSheetAndOK(window, added, van.GUID, sheet =>
                {
                    Field<System.ComponentModel.BindingList<AGInterfaces.RegistryProperty>>(sheet, "propertyList")
                        .Add(new AGInterfaces.RegistryProperty("Load") { ID = Guid.NewGuid(), type = AGInterfaces.PropType.Integer });
                    var tree = Field<DevExpress.XtraTreeList.TreeList>(sheet, "treeListJointProperties");
                    tree.FocusedNode = tree.Nodes[0];
                    tree.FocusedColumn = Field<DevExpress.XtraTreeList.Columns.TreeListColumn>(sheet, "jointProperiesValueColumn");
                    tree.ShowEditor();
                    var spin = Assert.IsType<DevExpress.XtraEditors.SpinEdit>(tree.ActiveEditor);
                    spin.MaskBox.Text = "42";
                    using (var timer = new Timer { Interval = 200 })
                    {
                        timer.Tick += delegate
                        {
                            var form = Application.OpenForms.OfType<AutoGRAPHShell.UI.Modules.PropertiesRegistry.PropertiesRegistryTableForm>().FirstOrDefault(f => f.Visible);
                            if (form == null)
                                return;
                            timer.Stop();
                            Field<System.ComponentModel.BindingList<AGInterfaces.PropertyTableItem>>(form, "bindingList").Add(new AGInterfaces.PropertyTableItem { startDT = new DateTime(2024, 5, 1), value = 43m });
                            Field<DevExpress.XtraEditors.SimpleButton>(form, "btnOk").PerformClick();
                        };
                        timer.Start();
                        spin.PerformClick(spin.Properties.Buttons.Cast<DevExpress.XtraEditors.Controls.EditorButton>().First(b => b.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis));
                    }
                }, own: true);
                var property = new AGInterfaces.RegistryProperty("Load");
                ((AGInterfaces.IAutoGRAPHShell)SavedAndOpened(window, settings).propertiesRegistryModule.ShellProvider).PropertiesRegistry.GetPropsTable(AGInterfaces.ElementType.Device, van.GUID, true, property, true);
                Assert.Equal(new object[] { 42m, 43m }, Assert.IsType<AGInterfaces.PropertyTable>(property.value).Entries.Select(e => e.value));
            });
        }

        /// <summary>
        /// The elements window on a device, its properties registry sheet: a property added, DateTime picked in its Type cell's list (the
        /// sheet posts it), its Value cell then opens the date editor; "2024-05-01" typed, posted and OK: the device's property is that date.
        /// </summary>
        [Fact]
        public void RegistryPropertysTypePickedAndDateTypedInADevicesSheetAreKeptAfterOK()
        {
            var property = RegistryValueEditedInTruckAsSheet(AGInterfaces.PropType.DateTime,
                tree => Assert.IsType<DevExpress.XtraEditors.DateEdit>(tree.ActiveEditor).MaskBox.Text = "2024-05-01");
            Assert.Equal(new DateTime(2024, 5, 1), property.value);
        }

        /// <summary>
        /// The same sheet: a property made DayOfWeek in its Type cell opens a checked combo box of the days in its Value cell;
        /// Monday and Wednesday ticked in its drop-down show in the cell by their local names and are, after OK, Truck A's value as their
        /// combined FDayOfWeek flags.
        /// </summary>
        [Fact]
        public void RegistryPropertysDaysOfWeekTickedInADevicesSheetAreKeptAfterOK()
        {
            var property = RegistryValueEditedInTruckAsSheet(AGInterfaces.PropType.DayOfWeek, tree =>
            {
                var days = Assert.IsType<DevExpress.XtraEditors.CheckedComboBoxEdit>(tree.ActiveEditor);
                days.ShowPopup();
                var list = Tests.PhotoViewer.PhotoHost.Find<DevExpress.XtraEditors.CheckedListBoxControl>(((DevExpress.Utils.Win.IPopupControl)days).PopupWindow).Single();
                var items = list.Items.ToList();
                Assert.Equal(7, items.Count);
                list.SetItemChecked(items.FindIndex(i => Equals(i.Value, AGInterfaces.FDayOfWeek.Mon)), true);
                list.SetItemChecked(items.FindIndex(i => Equals(i.Value, AGInterfaces.FDayOfWeek.Wed)), true);
                Application.DoEvents();
                days.ClosePopup();
                tree.CloseEditor();
                Assert.Equal(string.Join(", ", items.Where(i => Equals(i.Value, AGInterfaces.FDayOfWeek.Mon) || Equals(i.Value, AGInterfaces.FDayOfWeek.Wed))
                    .Select(i => i.Description)), tree.GetRowCellDisplayText(tree.FocusedNode, tree.FocusedColumn)); // the repository's DisplayDayOfWeek
            });
            Assert.Equal(AGInterfaces.FDayOfWeek.Mon | AGInterfaces.FDayOfWeek.Wed, property.value);
        }

        /// <summary>
        /// The same sheet, a property made a TimeSpan in its Type cell: its Value cell opens the time editor; "08:30:00" typed and posted:
        /// the cell shows that time; OK: after the shell's save and opening the scheme again the device's property is that time of day (a
        /// DateTime, as the registry's repository reads it).
        /// </summary>
        [Fact]
        public void RegistryPropertysTimeTypedInADevicesSheetIsKeptAsATimeAfterSaveAndReopening()
        {
            var property = RegistryValueEditedInTruckAsSheet(AGInterfaces.PropType.TimeSpan, tree =>
            {
                Assert.IsType<DevExpress.XtraEditors.TimeEdit>(tree.ActiveEditor).MaskBox.Text = "08:30:00";
                tree.CloseEditor();
                Assert.Equal(new DateTime(1, 1, 1, 8, 30, 0).ToLongTimeString(), tree.GetRowCellDisplayText(tree.FocusedNode, tree.FocusedColumn));
            }, saveAndOpen: true);
            Assert.Equal(new TimeSpan(8, 30, 0), Assert.IsType<DateTime>(property.value).TimeOfDay);
        }

        /// <summary>
        /// The same sheet, Truck B beside Truck A: a property made Device in its Type cell; its Value cell opens the tree list look-up over
        /// the devices, its list dropped down, Truck B picked: the cell shows its name; after OK the property is Truck B's GUID.
        /// </summary>
        [Fact]
        public void RegistryPropertysDevicePickedInADevicesSheetIsKeptAfterOK()
        {
            var truckB = new AutoGRAPHShell.ElementNode("Truck B") { GUID = Guid.NewGuid(), Type = AGInterfaces.GroupNodeType.Element };
            var property = RegistryValueEditedInTruckAsSheet(AGInterfaces.PropType.Device, tree =>
            {
                var devices = Assert.IsType<DevExpress.XtraEditors.TreeListLookUpEdit>(tree.ActiveEditor);
                devices.ShowPopup(); // its v
                devices.ItemIndex = ((List<AutoGRAPHShell.Modules.ElementSelector.ElementTreeListNode>)devices.Properties.DataSource).FindIndex(node => node.Name == "Truck B"); // as a click on its row
                devices.ClosePopup();
                tree.CloseEditor();
                Assert.Equal("Truck B", tree.GetRowCellDisplayText(tree.FocusedNode, tree.FocusedColumn));
            }, beside: truckB);
            Assert.Equal(truckB.GUID, property.value);
        }

        /// <summary>Truck A's properties registry sheet in the elements window, its applied check ticked (the devices given beside it in the scheme too): a property
        /// added through the copy/paste button's left part, the type picked in its Type cell's list (the sheet posts it at the pick), its Value
        /// cell's editor opened; after the steps and OK (and, where asked, the shell's save and opening the scheme again) the property as the
        /// registry gives it to Truck A, of that type.</summary>
        private static AGInterfaces.RegistryProperty RegistryValueEditedInTruckAsSheet(AGInterfaces.PropType type, Action<DevExpress.XtraTreeList.TreeList> steps,
            bool saveAndOpen = false, AutoGRAPHShell.ElementNode beside = null)
        {
            AGInterfaces.RegistryProperty property = null;
            InScheme((window, settings) =>
            {
                var added = LoadedWith(settings, "PropertiesRegistry", "MainImageSelector");
                var trucks = new[] { new AutoGRAPHShell.ElementNode("Truck A") { GUID = Guid.NewGuid(), Type = AGInterfaces.GroupNodeType.Element }, beside }.Where(node => node != null).ToArray();
                foreach (var truck in trucks)
                    truck.Parent = settings.Devices.Nodes.Single();
                Assert.True(((AGInterfaces.IAutoGRAPHShell)added.ShellProvider).SetElementNodes(AGInterfaces.ElementType.Device, trucks));
                EditSheetAndOK(window, added, trucks[0].GUID, sheet =>
                {
                    var tree = Field<DevExpress.XtraTreeList.TreeList>(sheet, "treeListJointProperties");
                    Field<DevExpress.XtraEditors.DropDownButton>(sheet, "dropDownButtonCopyPaste").PerformClick();
                    tree.CloseEditor();
                    var made = Assert.Single(Field<System.ComponentModel.BindingList<AGInterfaces.RegistryProperty>>(sheet, "propertyList"));
                    tree.FocusedColumn = Field<DevExpress.XtraTreeList.Columns.TreeListColumn>(sheet, "jointPropertyType");
                    tree.ShowEditor();
                    var types = Assert.Single(tree.Controls.OfType<DevExpress.XtraEditors.ImageComboBoxEdit>());
                    types.SelectedIndex = types.Items.IndexOf(types.Properties.Items.GetItem(type)); // as a click on it in the open list
                    Assert.Equal(type, made.type);
                    property = new AGInterfaces.RegistryProperty(made.name);
                    tree.CloseEditor();
                    tree.FocusedColumn = Field<DevExpress.XtraTreeList.Columns.TreeListColumn>(sheet, "jointProperiesValueColumn");
                    tree.ShowEditor();
                    steps(tree);
                    tree.CloseEditor();
                }, own: true);
                var module = saveAndOpen ? SavedAndOpened(window, settings).propertiesRegistryModule : added;
                ((AGInterfaces.IAutoGRAPHShell)module.ShellProvider).PropertiesRegistry.GetProps(AGInterfaces.ElementType.Device, trucks[0].GUID, true, property);
                Assert.Equal(type, property.type);
            });
            return property;
        }

        /// <summary>
        /// The elements window, as the main window opens it on the devices with none chosen, adds a group with its add-group
        /// item and a device in that group with its add-device item (the first node, the root group, focused as it opens); after
        /// OK both are in the scheme.
        /// </summary>
        [Fact]
        public void GroupAndDeviceAddedWithTheAddItemsAreInTheSchemeAfterOK()
        {
            InScheme((window, settings) =>
            {
                LoadedWith(settings, "TimeZoneSelector");
                InElementsWindow(window, Guid.Empty, form =>
                {
                    Field<DevExpress.XtraBars.BarItem>(form, "addGroupItem").PerformClick();
                    Field<DevExpress.XtraBars.BarItem>(form, "addElementItem").PerformClick();
                });
                var root = settings.Devices.Nodes.Single(node => node.Parent == null);
                var group = Assert.Single(settings.Devices.Nodes, node => node.Parent == root);
                Assert.Equal(AGInterfaces.GroupNodeType.Group, group.Type);
                Assert.Equal(AGInterfaces.GroupNodeType.Element, Assert.Single(settings.Devices.Nodes, node => node.Parent == group).Type);
            });
        }

        /// <summary>
        /// The elements window on the devices, an exchange file dropped on its root group: when the import's worker fails (a
        /// settings write that throws), the window shows the error, its import form closes and its tree leaves its update state.
        /// </summary>
        [Fact]
        public void FailedImportShowsItsErrorClosesTheImportFormAndEndsTheTreesUpdate()
        {
            var boxes = new List<string>();
            var errors = new List<Exception>();
            System.Threading.ThreadExceptionEventHandler taken = (sender, e) => errors.Add(e.Exception);
            Application.ThreadException += taken;
            using (var answer = new Timer { Interval = 200 })
            {
                answer.Tick += delegate { foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.GetType().Name == "MessageBoxForm").ToList()) { boxes.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(box)); box.DialogResult = DialogResult.OK; } };
                answer.Start();
                try
                {
                    InScheme((window, settings) =>
                    {
                        LoadedWith(settings, "TimeZoneSelector");
                        InElementsWindow(window, Guid.Empty, form =>
                        {
                            var tree = Field<DevExpress.XtraTreeList.TreeList>(form, "elementTree");
                            var van = new ElementTreeViewNode { ID = Guid.NewGuid(), Name = "Van", Type = AGInterfaces.GroupNodeType.Element };
                            string path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".age");
                            System.IO.File.WriteAllBytes(path, new AutoGRAPHShell.Exporters.AGEExporter(AGInterfaces.ElementType.Device, null).Export(
                                new List<AutoGRAPHShell.ElementExchangeItem> { new AutoGRAPHShell.ElementExchangeItem(van, AGInterfaces.ElementType.Device, new Dictionary<Guid, ElementTreeViewNode> { [van.ID] = van }) }));
                            Field<AGInterfaces.UI.BackgroundWorkerWithToken>(form, "importWorker").DoWork += (sender, e) => throw new System.IO.IOException("settings not written");
                            var importForm = new ElementsImportFromFilesForm(tree.Nodes[0], new[] { path });
                            importForm.Show(form); // as the drop's import form starts the import when shown
                            bool closed = Pump(() => !importForm.Visible);
                            if (!closed)
                            {
                                typeof(CustomImportForm).GetField("ThreadWorking", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(importForm, false);
                                importForm.Close();
                            }
                            Assert.True(closed);
                            Assert.Equal(0, Field<int>(tree, "updateCount"));
                        });
                    });
                }
                finally
                {
                    Application.ThreadException -= taken;
                }
            }
            Assert.Empty(errors);
            Assert.Contains(boxes, text => text.Contains("settings not written"));
        }

        /// <summary>
        /// The elements window on the devices lists the rows under a group as its name column sorts them: groups first, then by
        /// name. Devices named Truck C, A and B, then a group, added in it are listed group, Truck A, B, C; so again when opened anew.
        /// </summary>
        [Fact]
        public void DevicesAddedAreListedGroupsFirstThenByNameAlsoWhenOpenedAgain()
        {
            InScheme((window, settings) =>
            {
                LoadedWith(settings, "TimeZoneSelector");
                var expected = new[] { "group", "Truck A", "Truck B", "Truck C" };
                Func<DevExpress.XtraTreeList.TreeList, string[]> listed = tree => tree.Nodes[0].Nodes.Select(n => (ElementTreeViewNode)tree.GetDataRecordByNode(n))
                    .Select(n => n.Type == AGInterfaces.GroupNodeType.Group ? "group" : n.Name).ToArray();
                InElementsWindow(window, Guid.Empty, form =>
                {
                    var tree = Field<DevExpress.XtraTreeList.TreeList>(form, "elementTree");
                    foreach (string name in new[] { "Truck C", "Truck A", "Truck B" })
                    {
                        Field<DevExpress.XtraBars.BarItem>(form, "addElementItem").PerformClick();
                        Assert.IsType<DevExpress.XtraEditors.TextEdit>(tree.ActiveEditor).MaskBox.Text = name;
                        tree.CloseEditor();
                    }
                    Field<DevExpress.XtraBars.BarItem>(form, "addGroupItem").PerformClick();
                    tree.CloseEditor();
                    Assert.Equal(expected, listed(tree));
                });
                InElementsWindow(window, Guid.Empty, form => Assert.Equal(expected, listed(Field<DevExpress.XtraTreeList.TreeList>(form, "elementTree"))));
            });
        }

        /// <summary>
        /// The elements window's add button (a drop-down button, its arrow opens the add menu), pressed as the keyboard presses
        /// it while the pointer rests away right of the window, adds a device in the root group, focused as the window opens.
        /// </summary>
        [Fact]
        public void AddButtonPressedWithThePointerAwayAddsADevice()
        {
            InScheme((window, settings) =>
            {
                LoadedWith(settings, "TimeZoneSelector");
                InElementsWindow(window, Guid.Empty, form =>
                {
                    var pointer = Cursor.Position;
                    Cursor.Position = form.PointToScreen(new System.Drawing.Point(form.Width + 10, 0));
                    Field<DevExpress.XtraEditors.DropDownButton>(form, "exportDropDown").PerformClick();
                    Cursor.Position = pointer;
                });
                Assert.Equal(AGInterfaces.GroupNodeType.Element, Assert.Single(settings.Devices.Nodes, node => node.Parent != null).Type);
            });
        }

        /// <summary>
        /// The elements window, as the geofence selector's setup item opens it on the geofences: a geofence added in it has its
        /// name cell opened; the name cleared and posted is refused (the node keeps its name, the editor stays open), a typed
        /// name is taken, and after OK the scheme's geofence has it.
        /// </summary>
        [Fact]
        public void EmptyGeofenceNameIsRefusedInTheElementsWindowAndATypedOneTaken()
        {
            InScheme((window, settings) =>
            {
                LoadedWith(settings, "GeoFenceSelector");
                InElementsWindow(window, Guid.Empty, form =>
                {
                    var tree = Field<DevExpress.XtraTreeList.TreeList>(form, "elementTree");
                    var name = Field<DevExpress.XtraTreeList.Columns.TreeListColumn>(form, "nameColumn");
                    Field<DevExpress.XtraBars.BarItem>(form, "addElementItem").PerformClick();
                    var editor = Assert.IsType<DevExpress.XtraEditors.TextEdit>(tree.ActiveEditor);
                    object given = tree.FocusedNode.GetValue(name);
                    editor.MaskBox.Text = "";
                    tree.CloseEditor();
                    Assert.Same(editor, tree.ActiveEditor);
                    Assert.Equal(given, tree.FocusedNode.GetValue(name));
                    editor.MaskBox.Text = "Yard";
                    tree.CloseEditor();
                    Assert.Null(tree.ActiveEditor);
                }, AGInterfaces.ElementType.GeoFence);
                Assert.Equal("Yard", Assert.Single(settings.GeoFences.Nodes, node => node.Type == AGInterfaces.GroupNodeType.Element).Name);
            });
        }

        /// <summary>The elements window on the geofences: an identifier typed in a new geofence's identifier cell shows there and is the geofence's.</summary>
        [Fact]
        public void GeofencesTypedIdentifierShowsAndIsKept()
        {
            InScheme((window, settings) =>
            {
                LoadedWith(settings, "GeoFenceSelector");
                InElementsWindow(window, Guid.Empty, form =>
                {
                    var tree = Field<DevExpress.XtraTreeList.TreeList>(form, "elementTree");
                    var identifier = Field<DevExpress.XtraTreeList.Columns.TreeListColumn>(form, "elementValueColumn");
                    Field<DevExpress.XtraBars.BarItem>(form, "addElementItem").PerformClick();
                    tree.CloseEditor();
                    tree.FocusedColumn = identifier;
                    tree.ShowEditor();
                    Assert.IsAssignableFrom<DevExpress.XtraEditors.TextEdit>(tree.ActiveEditor).MaskBox.Text = "GF-7";
                    tree.CloseEditor();
                    Assert.Equal("GF-7", tree.GetRowCellDisplayText(tree.FocusedNode, identifier));
                    Assert.Equal("GF-7", ((ElementTreeViewNode)tree.GetDataRecordByNode(tree.FocusedNode)).Identifier);
                }, AGInterfaces.ElementType.GeoFence);
            });
        }

        /// <summary>
        /// The elements window on the devices: a new device's name cell stays open while the options' sheet loads (after its
        /// delay), so the typed name is kept; opened again on that device, a click on its name cell opens its editor.
        /// </summary>
        [Fact]
        public void NewDevicesTypedNameIsKeptAndAClickOnItsNameCellOpensItsEditor()
        {
            InScheme((window, settings) =>
            {
                LoadedWith(settings, "TimeZoneSelector");
                InElementsWindow(window, Guid.Empty, form =>
                {
                    var tree = Field<DevExpress.XtraTreeList.TreeList>(form, "elementTree");
                    Field<DevExpress.XtraBars.BarItem>(form, "addElementItem").PerformClick();
                    Assert.True(Pump(() => Field<object>(form, "refreshTimer") == null));
                    Assert.IsType<DevExpress.XtraEditors.TextEdit>(tree.ActiveEditor).MaskBox.Text = "Truck 7";
                    tree.CloseEditor();
                });
                var truck = Assert.Single(settings.Devices.Nodes, node => node.Type == AGInterfaces.GroupNodeType.Element);
                Assert.Equal("Truck 7", truck.Name);
                InElementsWindow(window, truck.GUID, form =>
                {
                    var tree = Field<DevExpress.XtraTreeList.TreeList>(form, "elementTree");
                    ClickCell(tree, tree.FocusedNode, 5);
                    Assert.Equal("Truck 7", Assert.IsType<DevExpress.XtraEditors.TextEdit>(tree.ActiveEditor).MaskBox.Text);
                });
            });
        }

        /// <summary>
        /// The elements window, as the main window opens it on the devices: a number typed in a new device's serial number cell
        /// (its spin editor; again once it holds one, letters refused) is kept after OK, the shell's save and opening the scheme again: the device reports it. A number the
        /// window's check refuses (the device data base gives the user no rights on it) can't be edited: its cell opens no editor.
        /// </summary>
        [Fact]
        public void SerialNumberTypedInADevicesCellIsKeptAfterOKSaveAndReopening()
        {
            InScheme((window, settings) =>
            {
                var data = LoadedWith(settings, "DeviceDataBase", "SerialNumberSelector");
                typeof(AutoGRAPHShell.Modules.DeviceDataBase.DeviceDataBase).GetField("_securityInfoBySn", BindingFlags.NonPublic | BindingFlags.Instance)
                    .SetValue(data.Module, new SortedDictionary<int, AGInterfaces.ServerSecurityInfo> { [1001] = new AGInterfaces.ServerSecurityInfo { showSecurity = false } });
                InElementsWindow(window, Guid.Empty, form =>
                {
                    var tree = Field<DevExpress.XtraTreeList.TreeList>(form, "elementTree");
                    Field<DevExpress.XtraBars.BarItem>(form, "addElementItem").PerformClick();
                    tree.CloseEditor(); // the new device's name, as given
                    tree.FocusedColumn = Field<DevExpress.XtraTreeList.Columns.TreeListColumn>(form, "serialNoColumn");
                    foreach (string typed in new[] { "43", "abc", "1001" }) // a cell holding a number opens its editor again; letters leave it
                    {
                        tree.ShowEditor();
                        Assert.IsType<DevExpress.XtraEditors.SpinEdit>(tree.ActiveEditor).MaskBox.Text = typed;
                        tree.CloseEditor();
                        Assert.Equal(typed == "abc" ? "43" : typed, tree.FocusedNode.GetDisplayText(tree.FocusedColumn));
                    }
                    tree.ShowEditor();
                    Assert.Null(tree.ActiveEditor);
                });
                var van = Assert.Single(settings.Devices.Nodes, node => node.Type == AGInterfaces.GroupNodeType.Element);
                var opened = SavedAndOpened(window, settings);
                Assert.Equal(1001, ((AGInterfaces.IAutoGRAPHShell)opened.installedModules.First().ShellProvider).GetSerialNumber(van.GUID));
            });
        }

        /// <summary>A left click, as the tree's mouse handling takes it, in the node's first cell: x from its left (from its right when negative).</summary>
        internal static void ClickCell(DevExpress.XtraTreeList.TreeList tree, DevExpress.XtraTreeList.Nodes.TreeListNode node, int x)
        {
            var cell = ((List<System.Drawing.Rectangle>)typeof(DevExpress.XtraTreeList.TreeList).GetMethod("GetCellBounds", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tree, new object[] { node }))[0];
            Invoke(tree, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, x < 0 ? cell.Right + x : cell.Left + x, cell.Top + cell.Height / 2, 0));
        }

        static readonly Type AppStateType = typeof(MainForm).Assembly.GetType("AppState", true);

        /// <summary>The scheme saved as the shell saves it and opened again from the storage (its modules closed after).</summary>
        internal static AutoGRAPHShell.UI.Classes.GlobalSettings SavedAndOpened(MainForm window, AutoGRAPHShell.UI.Classes.GlobalSettings settings)
        {
            Assert.True((bool)AppStateType.GetMethod("SaveCurrentScheme", BindingFlags.NonPublic | BindingFlags.Static, null, Type.EmptyTypes, null).Invoke(null, null));
            var storage = (AutoGRAPHShell.SchemeStorage.ISchemeStorage)AppStateType.GetProperty("SchemeStorage").GetValue(null);
            var opened = new AutoGRAPHShell.UI.Classes.GlobalSettings { CurrentScheme = settings.CurrentScheme, progressBar = window };
            ModuleHostingTests.LoadScheme(opened, storage.Load(settings.CurrentScheme.GUID));
            storage.Remove(settings.CurrentScheme.GUID);
            foreach (var installed in opened.installedModules)
                installed.Module.Close(installed.ShellProvider);
            return opened;
        }

        /// <summary>
        /// The elements window on the tasks, as the main window makes it for ShowElementsForm(Tasks): two tasks added in it are the
        /// scheme's after OK, and the tasks editor's panel, made as on the scheme's reopening, lists them.
        /// </summary>
        [Fact]
        public void TasksAddedInTheElementsWindowAreTheSchemesAndTheTasksPanelListsThem()
        {
            InScheme((window, settings) =>
            {
                var added = LoadedWith(settings, "AutoGRAPHTasksEditor1");
                InElementsWindow(window, Guid.Empty, form =>
                {
                    for (int i = 0; i < 2; i++)
                    {
                        Field<DevExpress.XtraBars.BarItem>(form, "addElementItem").PerformClick();
                        Field<DevExpress.XtraTreeList.TreeList>(form, "elementTree").CloseEditor();
                    }
                }, AGInterfaces.ElementType.Tasks);
                var tasks = settings.Tasks.Nodes.Where(node => node.Type == AGInterfaces.GroupNodeType.Element).ToArray();
                Assert.Equal(2, tasks.Length);
                var panel = added.Module.GetModuleControls((AGInterfaces.UI.IAutoGRAPHShell)added.ShellProvider,
                    AGInterfaces.SettingsType.Module, AGInterfaces.ElementType.Module, AGInterfaces.UI.ModuleControlsFlags.None, null, null, null, null).Single();
                Assert.Subset(new HashSet<object>(Field<DevExpress.XtraEditors.ListBoxControl>(panel, "lbTasks").Items.Cast<object>()), new HashSet<object>(tasks));
            });
        }

        /// <summary>
        /// The satellite messaging module's sheet on the devices' root group (its own settings of the group): the gateway address
        /// typed in it and the window's OK are the group's settings in the scheme.
        /// </summary>
        [Fact]
        public void GatewayAddressTypedInADeviceGroupsSatelliteSheetIsTheGroupsAfterOK()
        {
            InScheme((window, settings) =>
            {
                var added = LoadedWith(settings, "SkywaveViewerModule");
                var group = settings.Devices.Nodes.Single();
                EditSheetAndOK(window, added, group.GUID, sheet => Field<DevExpress.XtraEditors.TextEdit>(
                    Assert.IsType<AutoGRAPHSkywave.UI.GrpComSheet>(sheet), "txtGatewayUrl").Text = "http://127.0.0.1:18732/gate", AGInterfaces.SettingsType.Real);
                var stored = ((AGInterfaces.IAutoGRAPHShell)added.ShellProvider).GetMySettings(AGInterfaces.SettingsType.Real, AGInterfaces.ElementType.GroupCollection, group.GUID);
                Assert.Equal("http://127.0.0.1:18732/gate", Assert.IsType<AutoGRAPHSkywave.GrpComSettings>(Assert.Single(stored)).GatewayUrl);
            });
        }

        /// <summary>
        /// The device selector's cursor colours option on the devices' root group shows its sheet; the blinking value typed in it and
        /// the window's OK are the group's cursor colouring settings in the scheme.
        /// </summary>
        [Fact]
        public void BlinkingValueTypedInADeviceGroupsCursorColoursSheetIsTheGroupsAfterOK()
        {
            InScheme((window, settings) =>
            {
                var added = LoadedWith(settings, "DeviceSelector");
                var group = settings.Devices.Nodes.Single();
                EditSheetAndOK(window, added, group.GUID, sheet => Field<DevExpress.XtraEditors.SpinEdit>(
                    Assert.IsType<AutoGRAPHShell.UI.Modules.ElementSelector.ElementSelectorGrpComOptCursorColorsSheet>(sheet), "twoPropertiesLayoutControlItem_2").Text = "5",
                    text: "Cursor colours");
                var stored = settings.Devices.Nodes.Single(node => node.GUID == group.GUID).GrpComSettings.getSettings(added);
                Assert.Equal(5, Assert.IsType<AutoGRAPHShell.Modules.ElementSelector.CursorColouringSettings>(stored[1]).blinking.value);
            });
        }

        /// <summary>
        /// The cursor colours sheet shows a new-item row under its conditions: a parameter typed in it adds one condition, given its
        /// own colour (the sheet's InitNewRow); the window's OK keeps it in the group's settings.
        /// </summary>
        [Fact]
        public void ConditionTypedInTheCursorColoursNewItemRowIsTheGroupsAfterOK()
        {
            InScheme((window, settings) =>
            {
                var added = LoadedWith(settings, "DeviceSelector");
                var group = settings.Devices.Nodes.Single();
                EditSheetAndOK(window, added, group.GUID, sheet =>
                {
                    // the new-item row's parameter cell clicked, "s" typed there (its editor opens), "speed" finished, Enter
                    var table = Field<DevExpress.XtraGrid.GridControl>(sheet, "coloring_GridControl").Controls.OfType<DataGridView>().Single();
                    var cell = table.GetCellDisplayRectangle(1, Assert.Single(table.Rows.Cast<DataGridViewRow>()).Index, false);
                    foreach (var step in new[] { "OnMouseDown", "OnMouseUp", "OnMouseClick" })
                        Invoke(table, step, new MouseEventArgs(MouseButtons.Left, 1, cell.X + 4, cell.Y + cell.Height / 2, 0));
                    Invoke(table, "OnKeyPress", new KeyPressEventArgs('s'));
                    var editor = table.Parent.Controls.OfType<DevExpress.XtraEditors.ComboBoxEdit>().Single();
                    editor.Text = "speed";
                    Invoke(editor, "OnKeyDown", new KeyEventArgs(Keys.Enter));
                    Assert.Equal(2, table.Rows.Count); // the condition and the new-item row
                }, text: "Cursor colours");
                var stored = settings.Devices.Nodes.Single(node => node.GUID == group.GUID).GrpComSettings.getSettings(added);
                var condition = Assert.Single(Assert.IsType<AutoGRAPHShell.Modules.ElementSelector.CursorColouringSettings>(stored[1]).cursorColoring.fewColors);
                Assert.Equal("speed", condition.parameter);
                Assert.Equal(System.Drawing.Color.Red.ToArgb(), condition.color);
            });
        }

        /// <summary>The device selector's class options on the devices' root group are the pages its sheets show: no images option.</summary>
        [Fact]
        public void DeviceSelectorsOptionsOnADeviceGroupAreOnlyThoseASheetShows()
        {
            InScheme((window, settings) =>
            {
                var added = LoadedWith(settings, "DeviceSelector");
                InElementsWindow(window, settings.Devices.Nodes.Single().GUID, form => Assert.Equal(new[] { "Cursor colours" },
                    Field<List<AutoGRAPHShell.OptionsTreeViewNode>>(form, "optionsNodes").Where(n => n.iModule == added && n.Type == AGInterfaces.SettingsType.ElementType).Select(n => n.Text)));
            });
        }

        /// <summary>The online device provider's class option on the devices' root group shows none of its panels as sheets.</summary>
        [Fact]
        public void OnlineProvidersOptionOnADeviceGroupShowsNoPanel()
        {
            InScheme((window, settings) =>
            {
                var added = LoadedWith(settings, "OnlineDeviceProvider");
                InElementsWindow(window, settings.Devices.Nodes.Single().GUID, form =>
                {
                    var options = Field<DevExpress.XtraTreeList.TreeList>(form, "optionsTree");
                    options.FocusedNode = options.FindNodeByKeyID(Field<List<AutoGRAPHShell.OptionsTreeViewNode>>(form, "optionsNodes")
                        .First(n => n.iModule == added && n.Type == AGInterfaces.SettingsType.ElementType).ID);
                    Invoke(form, "fillControlsWithoutErrorFlash");
                    Assert.Empty(Field<DevExpress.XtraTab.XtraTabControl>(form, "optionsTabs").TabPages);
                });
            });
        }

        /// <summary>
        /// The online device provider's own option on a device shows its device sheet; the password typed in it and the window's OK
        /// are the device's own settings the provider reads (MEOST).
        /// </summary>
        [Fact]
        public void PasswordTypedInADevicesOnlineProviderSheetIsTheDevicesAfterOK()
        {
            InScheme((window, settings) =>
            {
                var added = LoadedWith(settings, "OnlineDeviceProvider");
                var van = new AutoGRAPHShell.ElementNode("Van") { GUID = Guid.NewGuid(), Type = AGInterfaces.GroupNodeType.Element, Parent = settings.Devices.Nodes.Single() };
                Assert.True(((AGInterfaces.IAutoGRAPHShell)added.ShellProvider).SetElementNodes(AGInterfaces.ElementType.Device, new[] { van }));
                EditSheetAndOK(window, added, van.GUID, sheet => Field<DevExpress.XtraEditors.TextEdit>(
                    Assert.IsType<AutoGRAPHShell.UI.Modules.OnlineDeviceProvider.OnlineDeviceProviderDevInd>(sheet), "textEdit_password").Text = "1234",
                    AGInterfaces.SettingsType.ModuleType);
                var read = ((AGInterfaces.IAutoGRAPHShell)added.ShellProvider).GetMySettings(AGInterfaces.SettingsType.MEOST, AGInterfaces.ElementType.Device, van.GUID, AGInterfaces.InheritType.Inherit);
                Assert.Equal("1234", Assert.IsType<AutoGRAPHShell.Modules.OnlineDeviceProvider.DevIndSettings>(Assert.Single(read)).password);
            });
        }

        /// <summary>
        /// The elements window's module filter lists the scheme's modules by name; the one picked (as a click on its row picks it)
        /// leaves only its options in the options tree.
        /// </summary>
        [Fact]
        public void ModulePickedInTheElementsWindowsFilterLeavesOnlyItsOptions()
        {
            InScheme((window, settings) =>
            {
                var added = LoadedWith(settings, "DeviceDataBase", "TimeZoneSelector");
                InElementsWindow(window, Guid.Empty, form =>
                {
                    var filter = Field<DevExpress.XtraEditors.LookUpEdit>(form, "moduleLookUp");
                    string[] listed = ModuleJobsHostingTests.Listed(filter);
                    Assert.Contains("Time zone selector", listed);
                    filter.ItemIndex = Array.IndexOf(listed, added.Caption);
                    var options = Field<DevExpress.XtraTreeList.TreeList>(form, "optionsTree");
                    var shown = Field<List<AutoGRAPHShell.OptionsTreeViewNode>>(form, "optionsNodes").Where(n => n.iModule != null && options.FindNodeByKeyID(n.ID).Visible);
                    Assert.Equal(new[] { added.Name }, shown.Select(n => n.iModule.Name).Distinct());
                });
            });
        }

        /// <summary>Runs the test with the main window and a scheme's settings as the shell's (its progress in the window), then puts the shell's back.</summary>
        internal static void InScheme(Action<MainForm, AutoGRAPHShell.UI.Classes.GlobalSettings> test)
        {
            MainForm window = ModuleHostingTests.MainWindow();
            var settings = new AutoGRAPHShell.UI.Classes.GlobalSettings { CurrentScheme = new AutoGRAPHShell.AGScheme("Test scheme", Guid.NewGuid()), progressBar = window };
            object previous = State("AppSettings", settings), previousFullScreen = State("FullScreenWindow", new FullScreenForm());
            try
            {
                test(window, settings);
            }
            finally
            {
                // the scheme's modules are closed, as when the program closes the scheme (their workers and timers end)
                foreach (var installed in settings.installedModules ?? Enumerable.Empty<AutoGRAPHShell.InstalledModule>())
                    installed.Module.Close(installed.ShellProvider);
                State("AppSettings", previous);
                State("FullScreenWindow", previousFullScreen);
            }
        }

        /// <summary>Opens a scheme holding a module of each class (built-in modules') and gives the one made for the first.</summary>
        internal static AutoGRAPHShell.InstalledModule LoadedWith(AutoGRAPHShell.UI.Classes.GlobalSettings settings, params string[] moduleClasses)
        {
            AutoGRAPHShell.Classes.GlobalSettingsConstructor.GetInstance<AutoGRAPHShell.Classes.GlobalSettingsConstructor>(); // finds the module classes
            var infos = moduleClasses.Select(name => AutoGRAPHShell.Classes.GlobalSettingsConstructor.availableModules.Single(m => m.Type.Name == name)).ToArray();
            var stored = infos.Select(info => new AutoGRAPHShell.CustomStoreModule { ClassName = info.TypeFullName, ModuleName = info.ModuleName, ModuleGuid = Guid.NewGuid() }).ToArray();
            ModuleHostingTests.LoadScheme(settings, new AutoGRAPHShell.SchemeOpeningResult { SchemeStore = new AutoGRAPHShell.SchemeStore { Modules = stored } });
            return Assert.Single(settings.installedModules, m => m.Module.GetType() == infos[0].Type);
        }

        /// <summary>
        /// Opens the elements window on the device (or element of another kind) as the main window does, focuses the module's class
        /// option (its first, or the one of the text given) as a click in the options tree does (own: and clicks its applied check),
        /// edits its sheet and presses OK.
        /// </summary>
        internal static void EditSheetAndOK(MainForm window, AutoGRAPHShell.InstalledModule added, Guid device, Action<Control> edit,
            AGInterfaces.SettingsType kind = AGInterfaces.SettingsType.ElementType, bool own = false, AGInterfaces.ElementType element = AGInterfaces.ElementType.Device,
            string text = null)
        {
            InElementsWindow(window, device, form =>
            {
                var options = Field<DevExpress.XtraTreeList.TreeList>(form, "optionsTree");
                var option = Field<List<AutoGRAPHShell.OptionsTreeViewNode>>(form, "optionsNodes").First(n => n.iModule == added && n.Type == kind && (text == null || n.Text == text));
                options.FocusedNode = options.FindNodeByKeyID(option.ID);
                Invoke(form, "fillControlsWithoutErrorFlash");
                if (own) // a click on the option's applied check: the element's own settings
                {
                    var check = options.ViewInfo.RowsInfo[options.FocusedNode].Cells[1].Bounds;
                    Invoke(options, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, check.X + 4, check.Y + 4, 0));
                    Invoke(form, "fillControlsWithoutErrorFlash");
                }
                edit(Assert.Single(Field<DevExpress.XtraTab.XtraTabControl>(form, "optionsTabs").SelectedTabPage.Controls.Cast<Control>()));
            }, element);
        }

        /// <summary>
        /// Each elements window the main window's menu opens holds its own elements: one added in it (by its add item), OK,
        /// the shell's save and opening the scheme again: the kind's container holds it, the others (the devices too) nothing.
        /// </summary>
        [Theory]
        [InlineData("OnCreateElementTwoClick", "Devices")]
        [InlineData("OnCreateElementThreeClick", "GeoFences")]
        [InlineData("OnCreateElementFourClick", "Drivers")]
        [InlineData("OnCreateElementFiveClick", "Implements")]
        [InlineData("OnCreateElementSixClick", "Tasks")]
        public void ElementAddedInTheMenusElementsWindowIsItsKindsAfterSaveAndReopening(string menuHandler, string container)
        {
            InScheme((window, settings) =>
            {
                LoadedWith(settings, "TimeZoneSelector");
                InElementsWindow(window, Guid.Empty, form =>
                {
                    Field<DevExpress.XtraBars.BarItem>(form, "addElementItem").PerformClick();
                    Field<DevExpress.XtraTreeList.TreeList>(form, "elementTree").CloseEditor();
                }, menuHandler: menuHandler);
                var opened = SavedAndOpened(window, settings);
                foreach (var kind in new[] { "Devices", "GeoFences", "Drivers", "Implements", "Tasks" })
                    Assert.Equal(kind == container ? 1 : 0, ((AutoGRAPHShell.Classes.Elements)typeof(AutoGRAPHShell.Classes.ElementsContainerBase).GetProperty(kind).GetValue(opened))
                        .Nodes.Count(node => node.Type == AGInterfaces.GroupNodeType.Element));
            });
        }

        /// <summary>The constructor window's shortcuts Ctrl+D and Ctrl+G open the elements windows of the devices and of the geofences.</summary>
        [Fact]
        public void ConstructorsShortcutsOpenTheDevicesAndGeofencesWindows()
        {
            InScheme((window, settings) =>
            {
                var opened = new List<AGInterfaces.ElementType>();
                object previousConstructor = State("SettingsConstructor", new AutoGRAPHShell.UI.Classes.GlobalSettingsConstructor()),
                    previousOptions = State("ConstructorOptions", new AutoGRAPHShell.ConstructorSettings());
                try
                {
                    using (var constructor = new ConstructorForm())
                    {
                        constructor.Show();
                        foreach (var keys in new[] { Keys.Control | Keys.D, Keys.Control | Keys.G })
                            InElementsWindow(window, Guid.Empty, form => opened.Add(form.SelectedElementType),
                                open: () => Invoke(constructor, "OnShortcutKeyDown", constructor, new KeyEventArgs(keys)));
                    }
                }
                finally
                {
                    State("SettingsConstructor", previousConstructor);
                    State("ConstructorOptions", previousOptions);
                }
                Assert.Equal(new List<AGInterfaces.ElementType> { AGInterfaces.ElementType.Device, AGInterfaces.ElementType.GeoFence }, opened);
            });
        }

        /// <summary>
        /// Opens the elements window of the kind on the element (none: Guid.Empty) as the main window does (or through its menu
        /// item's handler, or as open opens it), does the job in it and presses OK.
        /// </summary>
        internal static void InElementsWindow(MainForm window, Guid element, Action<ElementsForm> job, AGInterfaces.ElementType kind = AGInterfaces.ElementType.Device,
            string menuHandler = null, Action open = null)
        {
            Exception failure = null;
            using (var timer = new Timer { Interval = 200 })
            {
                timer.Tick += (sender, e) =>
                {
                    var form = State("CustomSetupWindow", null) as ElementsForm;
                    State("CustomSetupWindow", form);
                    if (form == null || !form.Visible)
                        return;
                    timer.Stop();
                    try
                    {
                        job(form);
                        Invoke(form, "HandleButtonClick", Field<object>(form, "browseButton"), EventArgs.Empty); // the OK button
                    }
                    catch (Exception ex) { failure = ex; form.Close(); }
                };
                timer.Start();
                if (open != null)
                    open();
                else if (menuHandler != null)
                    typeof(MainForm).GetMethod(menuHandler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(window, new object[] { null, null });
                else
                    typeof(MainForm).GetMethod("ShowElementsForm", BindingFlags.Instance | BindingFlags.NonPublic)
                        .Invoke(window, new object[] { window, kind, element, null });
            }
            Assert.Null(failure);
        }
    }
}
