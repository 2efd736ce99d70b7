/*
 * Loads one registry property for each node of the edited group into a tree view and a table view,
 * and sets up the editors for both. ProcessNodes reads the property for every node, clones its
 * value, gets the device time zone and passes all three to a fill method: AddDeviceProperty builds
 * tree rows and AddTableProperties builds table rows. While it runs, it gathers the distinct
 * property types it sees and picks the node to focus. InitializeRepositories builds its value
 * editors from those gathered types, so the fill has to happen first for the editors to cover
 * every type. The remaining methods set column captions and visibility per element type, rebind
 * table rows when another element is picked, and limit lookup nodes by security level.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using AGInterfaces;
using AGInterfaces.Classes;
using AGInterfaces.UI;
using static AutoGRAPHShell.Classes.GlobalSettings;
using AutoGRAPHShell.Extenders;
using AutoGRAPHShell.UI.Classes;
using AutoGRAPHShell.UI.Controls;
using AutoGRAPHShell.Modules.ElementSelector;
using DevExpress.XtraTreeList;

namespace AutoGRAPHShell.UI.Modules.PropertiesRegistry.Controls
{
    public partial class GroupEditingPropertiesControl
    {
        /// <summary>
        /// Sets the tree's name caption to the group prefix plus the element kind. It hides the
        /// button column for monitoring objects and the action column for every other listed kind,
        /// and also the mode column for geo-fences, drivers and dispatch tasks. Any other element
        /// type leaves captions and visibility untouched.
        /// </summary>
        private void ApplyNameCaptions()
        {
            #region Update Column Headers
            // The caption prefix is the group word followed by the reserved character, and each
            // case below appends the element word to it.
            string str_Element = CommonFields.str_Group + GlobalSettingsExtenders.ReservedCharacter;
            switch (elementType)
            {
                case ElementType.MonitoringObject:
                    NameColumn.Caption = str_Element + CommonFields.str_MonitoringObject;

                    ButtonColumn.Visible = false;

                    break;
                case ElementType.GeoFence:
                    NameColumn.Caption = str_Element + CommonFields.str_GeoFence;

                    ActionColumn.Visible = false;
                    ModeColumn.Visible = false;

                    break;
                case ElementType.Driver:
                    NameColumn.Caption = str_Element + CommonFields.str_Driver;

                    ActionColumn.Visible = false;
                    ModeColumn.Visible = false;

                    break;
                case ElementType.Implement:
                    NameColumn.Caption = str_Element + CommonFields.str_Implement;

                    ActionColumn.Visible = false;

                    break;
                case ElementType.DispatchTask:
                    NameColumn.Caption = str_Element + CommonFields.str_Task;

                    ActionColumn.Visible = false;
                    ModeColumn.Visible = false;

                    break;
            }
            #endregion
        }

        /// <summary>
        /// Grid counterpart of ApplyNameCaptions. It hides the monitor column for monitoring-object
        /// groups and the geo-fence column for each other listed kind, so a group never shows a
        /// column for its own element kind.
        /// </summary>
        private void ApplyGridColumnState()
        {
            #region Update Column Headers
            string str_Element_t = CommonFields.str_Group + GlobalSettingsExtenders.ReservedCharacter;

            switch (elementType)
            {
                case ElementType.MonitoringObject://Monitoring Object Group
                    GridNameColumn.Caption = str_Element_t + CommonFields.str_MonitoringObject;

                    GridMonitorColumn.Visible = false;
                    break;

                case ElementType.GeoFence://Geo-Fence Group
                    GridNameColumn.Caption = str_Element_t + CommonFields.str_GeoFence;

                    GridGeoFenceColumn.Visible = false;
                    break;

                case ElementType.Driver://Driver Group
                    GridNameColumn.Caption = str_Element_t + CommonFields.str_Driver;

                    GridGeoFenceColumn.Visible = false;
                    break;

                case ElementType.Implement://Implement Group
                    GridNameColumn.Caption = str_Element_t + CommonFields.str_Implement;

                    GridGeoFenceColumn.Visible = false;
                    break;

                case ElementType.DispatchTask://Dispatch Task Group
                    GridNameColumn.Caption = str_Element_t + CommonFields.str_Task;

                    GridGeoFenceColumn.Visible = false;
                    break;
            }
            #endregion
        }

        #region FillData_Tree
        /// <summary>
        /// Matches by reference, not by ID, so only entries whose Parent is that exact object are
        /// returned. Passing null returns the entries with no parent. The result is a new list
        /// built from a single pass over entries.
        /// </summary>
        private IList<ElementTreeViewNode> ChildrenOf(ElementTreeViewNode parent, IEnumerable<ElementTreeViewNode> entries)
        {
            return (from c in entries where ReferenceEquals(parent, c.Parent) select c).ToList();
        }

        /// <summary>
        /// Adds one tree row per node, which keeps the node, its property and the device time zone
        /// together.
        /// </summary>
        private void AddDeviceProperty(ElementTreeViewNode node, RegistryProperty property, TimeZoneInfo timeZone)
        {
            treeDeviceProperties.Add(new TreeDeviceProperty(node, property, timeZone));
        }
        #endregion

        #region FillData_Table

        /// <summary>
        /// Turns one node's property into table rows. A PropertyTable value gives one row per
        /// entry, in entry order, and any other value gives one row that wraps the raw value. A
        /// type still left at Unknown after the registry query adds no rows.
        /// </summary>
        private void AddTableProperties(ElementTreeViewNode node, RegistryProperty property, TimeZoneInfo timeZone)
        {
            AGInterfaces.PropertyTableItem defaultItem = default(AGInterfaces.PropertyTableItem);

            if (property.type == PropType.Unknown) return;

            AGInterfaces.PropertyTable table = (property.value as AGInterfaces.PropertyTable);

            if (table != null)
            {
                PropertyTableItem[] entries = table.Entries;

                foreach (PropertyTableItem entrie in entries)
                    tableProperties.Add(new TableDeviceProperty(node, property.type, entrie, timeZone));
            }
            else
            {
                DateTime? date = null;
                // Both DateTime? arguments are null, so this single row carries no dates, only the
                // value.
                defaultItem = new AGInterfaces.PropertyTableItem(date, date, property.value);
                tableProperties.Add(new TableDeviceProperty(node, property.type, defaultItem, timeZone));
            }
        }
        #endregion
        #region Additional methods

        /// <summary>
        /// Runs fillMethod once for each node, with that node's freshly queried property and device
        /// time zone. PropTypes grows with every distinct known type returned, and FocusedNodeId is
        /// set to the node matching DefaultNodeId.
        /// </summary>
        private void ProcessNodes(Action<ElementTreeViewNode, RegistryProperty, TimeZoneInfo> fillMethod)
        {
            RegistryProperty property = default(RegistryProperty);
            TimeZoneInfo deviceTimeZone = default(TimeZoneInfo);
            List<ElementTreeViewNode> selectedNodes = TreeNodes;

            if (selectedNodes == null)
            {
                return;
            }

            foreach (var node in TreeNodes)
            {
                // Presetting Unknown lets the code after the query tell whether the registry
                // filled in a type for this node. AddTableProperties and the PropTypes check below
                // both rely on this.
                property = new RegistryProperty(propertyName)
                {
                    type = PropType.Unknown
                };

                // Fills the single-element property array in place for this node's ID and the
                // control's element type.
                autoGraphShell.PropertiesRegistry.GetPropsTable(elementType, node.ID, false, new RegistryProperty[] { property }, true);

                // Replaces the value with a clone before the fill method runs, so the rows built
                // from it hold the clone rather than the value as returned by the query.
                CloneRegistryValue(property);

                deviceTimeZone = autoGraphShell.GetDeviceTimeZone(node.ID);

                fillMethod(node, property, deviceTimeZone);

                // Contains keeps PropTypes free of duplicates. For example, ten nodes that all
                // return the same type add it only once.
                if (property.type != PropType.Unknown)
                {
                    if (!PropTypes.Contains(property.type))
                    {
                        PropTypes.Add(property.type);
                    }
                }

                // Only the node whose ID equals DefaultNodeId becomes focused. If no node matches,
                // FocusedNodeId keeps its earlier value.
                if (node.ID != DefaultNodeId)
                {
                    continue;
                }

                this.FocusedNodeId = node.ID;
            }

            // The control's own propType is always added once at the end, so editors exist for it
            // even when every node came back Unknown.
            if (PropTypes.Contains(propType))
                return;
            PropTypes.Add(propType);
        }

        /// <summary>
        /// Cloning rules: for TareTable the value is cloned as a PropertyTable if it is one,
        /// otherwise as a TareTable. For other types, non-table values go through CloneObject,
        /// while PropertyTable values are left as the same object.
        /// </summary>
        private static void CloneRegistryValue(RegistryProperty registryProperty)
        {
            PropType propType = registryProperty.type;

            if (propType == PropType.TareTable)
            {
                AGInterfaces.PropertyTable table = registryProperty.value as AGInterfaces.PropertyTable;
                registryProperty.value = (table != null ? (object)table.Clone() : ((AGInterfaces.TareTable)registryProperty.value).Clone());
                return;
            }

            if (!(registryProperty.value is AGInterfaces.PropertyTable))
            {
                registryProperty.value = GlobalSettingsExtenders.CloneObject(registryProperty.value);
            }
        }
        #endregion

        #region Additional methods

        /// <summary>
        /// Builds the tree and grid repositories from the gathered PropTypes, each with its own
        /// button handler, and gives the grid's name column a lookup editor for the element type.
        /// It returns at once in design mode. If no image-combo item named propertyValue is found,
        /// it stops before the value columns, styling, refresh and focus are set.
        /// </summary>
        private void InitializeRepositories(object sender, EventArgs e)
        {
            DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox propertyValueRepository = default(DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox);

            if (this.DesignMode) return;

            ((DevExpress.XtraEditors.Container.EditorContainer)treeList).ExternalRepository = new RegistryValuePersistentRepository(autoGraphShell, treeList.LookAndFeel, PropTypes.ToArray(), Guid.Empty, new Action<object, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs>(OnTreeButtonPressed), true, true, true);
            ((DevExpress.XtraEditors.Container.EditorContainer)gridControl).ExternalRepository = new RegistryValuePersistentRepository(autoGraphShell, treeList.LookAndFeel, PropTypes.ToArray(), Guid.Empty, new Action<object, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs>(OnTableButtonPressed), false, true, true);

            GridNameColumn.ColumnEdit = CreateValueEditor();

            GridNameColumn.ColumnEdit.EditValueChanged += OnLookUpValueChanged;

            // Looks the shared value editor up by the enum name in the tree's repository, and the
            // same item is then used by both value columns.
            propertyValueRepository = ((DevExpress.XtraEditors.Repository.EditorsRepositoryBase)((DevExpress.XtraEditors.Container.EditorContainer)treeList).ExternalRepository).Items[RepositoryItemName.propertyValue.ToString()] as DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox;

            if (propertyValueRepository == null) return;
            propertyValueRepository.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;

            ValueColumn.ColumnEdit = propertyValueRepository;
            GridValueColumn.ColumnEdit = propertyValueRepository;

            // The highlight colour is applied now and again on every skin change through
            // OnSkinChanged.
            UpdateHighlightColor(treeList.LookAndFeel);

            treeList.LookAndFeel.StyleChanged += OnSkinChanged;

            this.ActiveControl = treeList;

            // The data is refreshed before the first root is expanded and the node chosen by
            // ProcessNodes is focused in the value column, so the lookup by key finds current
            // nodes.
            treeList.RefreshDataSource();
            gridView.RefreshData();
            treeList.Nodes.FirstNode.Expand();

            treeList.SetFocusedNode(treeList.FindNodeByKeyID(FocusedNodeId));
            treeList.FocusedColumn = valueColumn;
            treeList.MakeNodeVisible(treeList.FocusedNode);
        }

        /// <summary>
        /// When another element is picked in the grid's name lookup, rebinds the focused table row
        /// to it: its node, its device time zone and its type, and it resets the row's item. A
        /// non-Guid value, an unknown ID, Guid.Empty or the lack of a focused row leaves the row as
        /// it was.
        /// </summary>
        private void OnLookUpValueChanged(object sender, EventArgs e)
        {
            TableDeviceProperty tableDeviceProperty = default(TableDeviceProperty);
            TableDeviceProperty sameDeviceProperty = default(TableDeviceProperty);
            object editValue = default(object);
            DevExpress.XtraEditors.TreeListLookUpEdit lookUpEdit = (DevExpress.XtraEditors.TreeListLookUpEdit)sender;

            editValue = lookUpEdit.EditValue;

            if (!(editValue is Guid)) return;
            Guid id = (Guid)editValue;

            ElementTreeViewNode elementTreeViewNode;
            if (!NodesById.TryGetValue(id, out elementTreeViewNode)) return;

            tableDeviceProperty = (TableDeviceProperty)this.gridView.GetFocusedRow();

            if (tableDeviceProperty == null || id == Guid.Empty) return;

            tableDeviceProperty.Node = elementTreeViewNode;

            tableDeviceProperty.TimeZone = autoGraphShell.GetDeviceTimeZone(elementTreeViewNode.ID);

            // Looks for another row already bound to the chosen element so that rows for one
            // element share a type. For example, if row A for node X is TareTable, row B switched
            // to X also becomes TareTable. Otherwise the row takes the control's propType.
            sameDeviceProperty = tableProperties.FirstOrDefault(p => p != tableDeviceProperty && p.Node != null && p.Node.ID == (Guid)lookUpEdit.EditValue);

            if (sameDeviceProperty != null)
            {
                tableDeviceProperty.Type = sameDeviceProperty.Type;
            }
            else
            {
                tableDeviceProperty.Type = propType;
            }

            // The row's previous dates and value belonged to the old element, so it gets a fresh,
            // empty item.
            tableDeviceProperty.TableItem = new PropertyTableItem();
        }

        #endregion

        #region Support Methods

        /// <summary>
        /// Creates a new repository restricted to the single type for the element kind and takes
        /// its lookup item by name. Only monitoring objects also subscribe to CheckNodeEnabled.
        /// Unlisted element types fall back to DefaultButtonEditor.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItem CreateValueEditor()
        {
            switch (elementType)
            {
                case ElementType.MonitoringObject:
                    RegistryValuePersistentRepository monitoringObjectRepository = new RegistryValuePersistentRepository(autoGraphShell, treeList.LookAndFeel, new PropType[] { PropType.MonitoringObject }, Guid.Empty, null, false, false, true);

                    monitoringObjectRepository.CheckNodeEnabled += OnCheckNodeEnabled;
                    return monitoringObjectRepository.Items[RepositoryItemName.TreeListLookUp_devices.ToString()] as DevExpress.XtraEditors.Repository.RepositoryItemTreeListLookUpEdit;
                case ElementType.GeoFence:
                    return new RegistryValuePersistentRepository(autoGraphShell, treeList.LookAndFeel, new PropType[] { PropType.GeoFence }, Guid.Empty, null, false, false, true).Items[RepositoryItemName.TreeListLookUp_DefaultRepos.ToString()] as DevExpress.XtraEditors.Repository.RepositoryItemTreeListLookUpEdit;
                case ElementType.Driver:
                    return new RegistryValuePersistentRepository(autoGraphShell, treeList.LookAndFeel, new PropType[] { PropType.Driver }, Guid.Empty, null, false, false, true).Items[RepositoryItemName.TreeListLookUp_Driver.ToString()] as DevExpress.XtraEditors.Repository.RepositoryItemTreeListLookUpEdit;
                case ElementType.Implement:
                    return new RegistryValuePersistentRepository(autoGraphShell, treeList.LookAndFeel, new PropType[] { PropType.Implement }, Guid.Empty, null, false, false, true).Items[RepositoryItemName.ImageCombo_Implement.ToString()] as DevExpress.XtraEditors.Repository.RepositoryItemTreeListLookUpEdit;
                case ElementType.DispatchTask:
                    return new RegistryValuePersistentRepository(autoGraphShell, treeList.LookAndFeel, new PropType[] { PropType.DispatchTask }, Guid.Empty, null, false, false, true).Items[RepositoryItemName.ImageCombo_Task.ToString()] as DevExpress.XtraEditors.Repository.RepositoryItemTreeListLookUpEdit;
                default:
                    return DefaultButtonEditor;
            }
        }

        /// <summary>
        /// Enables a lookup node only when the security level for the element's GUID is at least
        /// Operating. Senders that are not tree lists, and records that are not
        /// ElementTreeListNode, leave Enabled as it was.
        /// </summary>
        private void OnCheckNodeEnabled(object sender, AutoGRAPHShell.UI.Controls.NodeEnabledEventArgs e)
        {
            var tree = sender as DevExpress.XtraTreeList.TreeList;

            if (tree == null) return;

            object item = tree.GetDataRecordByNode(e.Node);


            ElementTreeListNode node = item as ElementTreeListNode;

            if (node == null) return;

            var editability = GetSecurityLevel(node.GUID);

            e.Enabled = editability >= SecurityLevel.Operating;
        }

        /// <summary>
        /// Uses the same security rule for focus: a node can be focused only at Operating level or
        /// above, and other senders or records leave CanFocus unchanged.
        /// </summary>
        private void OnBeforeFocusNode(object sender, BeforeFocusNodeEventArgs e)
        {
            var tree = sender as DevExpress.XtraTreeList.TreeList;

            if (tree == null) return;

            object item = tree.GetDataRecordByNode(e.Node);

            ElementTreeListNode node = item as ElementTreeListNode;

            if (node == null) return;

            var editability = GetSecurityLevel(node.GUID);

            e.CanFocus = editability >= SecurityLevel.Operating;
        }
        #endregion
    }
}
