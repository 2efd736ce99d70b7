/*
 * Builds the rows and editors for editing one named registry property across a group of elements.
 * ForEachNodeProperty reads the property for each element, clones its value, takes that element's
 * device time zone and hands all three to a row builder such as AddTreeProperty or
 * AddTableProperties. While doing so it gathers the distinct property types and the element to
 * focus. InitializeRepositories later builds the editor repositories from those gathered types, so
 * the collection pass has to run first. Key and focus handlers then limit access by security
 * level, and Delete clears values and records the IDs that changed.
 */
using AGInterfaces;
using AGInterfaces.Classes;
using AutoGRAPHShell.Extenders;
using AutoGRAPHShell.Modules.ElementSelector;
using AutoGRAPHShell.UI.Classes;
using AutoGRAPHShell.UI.Controls;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using System;
using System.Windows.Forms;
using CommonFields = AutoGRAPHShell.Classes.GlobalSettings.CommonFields;

namespace AutoGRAPHShell.UI.Modules.PropertiesRegistry.Controls
{
  public partial class GroupEditingPropertiesControl : DevExpress.XtraEditors.XtraUserControl
  {
    /// <summary>
    /// Adds exactly one tree row per element, even when the property's type is None, so every group
    /// member appears in the tree.
    /// </summary>
    private void AddTreeProperty(ElementTreeViewNode node, RegistryProperty property, TimeZoneInfo timeZone) => this.treeDeviceProperties.Add(new TreeDeviceProperty(node, property, timeZone));

    /// <summary>
    /// Gives table-typed values one row per table entry and wraps any other value in a single
    /// entry; for example, a table with 3 entries yields 3 rows, and a plain number yields 1.
    /// </summary>
    private void AddTableProperties(ElementTreeViewNode node, RegistryProperty property, TimeZoneInfo timeZone)
    {
      // None marks an element that has no value for this property, so it gets no table rows at
      // all.
      if (PropType.None == property.type)
        return;
      PropertyTable propertyTable = property.value as PropertyTable;
      if (propertyTable != null)
      {
        foreach (PropertyTableItem propertyTableItem in propertyTable.Entries)
          this.tableDeviceProperties.Add(new TableDeviceProperty(node, property.type, propertyTableItem, timeZone));
        return;
      }
      // Both date bounds stay null, which makes the scalar a single entry with no time range.
      DateTime? nullable1 = new DateTime?();
      DateTime? nullable2 = new DateTime?();
      PropertyTableItem item = new PropertyTableItem(nullable1, nullable2, (object) property.value);
      this.tableDeviceProperties.Add(new TableDeviceProperty(node, property.type, item, timeZone));
    }

    private void UpdateColumnCaptions()
    {
      // The caption is the group label, then a decoded string, then the element-type label; for
      // element types not listed below, captions and visibility are left unchanged.
      string elementName = CommonFields.str_Group + StringResolver.Decode("", 58410);
      switch (this.elementType)
      {
        // Monitoring objects keep the default and inherited columns and hide only the enum column;
        // Implement below hides only the default column.
        case ElementType.MonitoringObject:
          this.nameColumn.Caption = elementName + CommonFields.str_MonitoringObject;
          this.enumColumn.Visible = false;
          break;
        case ElementType.GeoFence:
          this.nameColumn.Caption = elementName + CommonFields.str_GeoFence;
          this.defaultColumn.Visible = false;
          this.inheritedColumn.Visible = false;
          break;
        case ElementType.Driver:
          this.nameColumn.Caption = elementName + CommonFields.str_Driver;
          this.defaultColumn.Visible = false;
          this.inheritedColumn.Visible = false;
          break;
        case ElementType.Implement:
          this.nameColumn.Caption = elementName + CommonFields.str_Implement;
          this.defaultColumn.Visible = false;
          break;
        case ElementType.Task:
          this.nameColumn.Caption = elementName + CommonFields.str_Task;
          this.defaultColumn.Visible = false;
          this.inheritedColumn.Visible = false;
          break;
      }
    }

    private void UpdateGridCaptions()
    {
      // Builds the same caption prefix for the grid. Only monitoring objects hide the secondary
      // column, and every other listed type hides the type column instead.
      string elementName = CommonFields.str_Group + StringResolver.Decode("", 62202);
      switch (this.elementType)
      {
        case ElementType.MonitoringObject:
          this.nameColumn2.Caption = elementName + CommonFields.str_MonitoringObject;
          this.secondaryGridColumn.Visible = false;
          break;
        case ElementType.GeoFence:
          this.nameColumn2.Caption = elementName + CommonFields.str_GeoFence;
          this.gridTypeColumn.Visible = false;
          break;
        case ElementType.Driver:
          this.nameColumn2.Caption = elementName + CommonFields.str_Driver;
          this.gridTypeColumn.Visible = false;
          break;
        case ElementType.Implement:
          this.nameColumn2.Caption = elementName + CommonFields.str_Implement;
          this.gridTypeColumn.Visible = false;
          break;
        case ElementType.Task:
          this.nameColumn2.Caption = elementName + CommonFields.str_Task;
          this.gridTypeColumn.Visible = false;
          break;
      }
    }

    /// <summary>
    /// Visits each element in treeViewNodes and returns without calling the action when that list
    /// is null.
    /// </summary>
    private void ForEachNodeProperty(
      Action<ElementTreeViewNode, RegistryProperty, TimeZoneInfo> action)
    {
      if (this.treeViewNodes == null)
        return;
      foreach (ElementTreeViewNode node in this.treeViewNodes)
      {
        // The query starts as None, the marker that AddTableProperties skips and that keeps this
        // element's type out of propertyTypes.
        RegistryProperty registryProperty = new RegistryProperty(this.propertyName)
        {
          type = PropType.None
        };
        ((AGInterfaces.IAutoGRAPHShell) this.autoGraphShell).PropertiesRegistry.GetPropsTable(this.elementType, node.ID, false, new RegistryProperty[1]
        {
          registryProperty
        }, true);
        // Replaces a table value with its clone before rows are built, so the rows hold the clone
        // rather than the object the registry returned.
        GroupEditingPropertiesControl.CloneRegistryValue(registryProperty);
        TimeZoneInfo timeZoneInfo = ((AGInterfaces.IAutoGRAPHShell) this.autoGraphShell).GetDeviceTimeZone(node.ID);
        action(node, registryProperty, timeZoneInfo);
        // propertyTypes stays a set of distinct non-None types; repeats are skipped.
        if (registryProperty.type != PropType.None && !this.propertyTypes.Contains(registryProperty.type))
          this.propertyTypes.Add(registryProperty.type);
        // Only the element matching currentElementGuid sets the focus target; if none matches,
        // focusedNodeId keeps its earlier value.
        if (node.ID == this.currentElementGuid)
          this.focusedNodeId = node.ID;
      }
      // The control's own propType is always added, even if no element has it, so the repositories
      // include an editor for it.
      if (!this.propertyTypes.Contains(this.propType))
        this.propertyTypes.Add(this.propType);
    }

    /// <summary>
    /// For the Table type, the value is cloned as a PropertyTable, or otherwise cast to TareTable;
    /// a value of any other type would make that cast throw. For other types, only PropertyTable
    /// values are deep-copied through CloneObject, and all other values are left as they are.
    /// </summary>
    private static void CloneRegistryValue(RegistryProperty property)
    {
      if (property.type == PropType.Table)
      {
        PropertyTable propertyTable = property.value as PropertyTable;
        property.value = propertyTable != null ? (object) propertyTable.Clone() : (object) ((TareTable) property.value).Clone();
        return;
      }
      if (property.value is PropertyTable)
        property.value = GlobalSettingsExtenders.CloneObject<object>((object) property.value);
    }

    /// <summary>
    /// Does nothing in the designer. The tree and grid repositories are built from the same
    /// gathered types and differ only in their button handler and first flag.
    /// </summary>
    private void InitializeRepositories(object sender, EventArgs e)
    {
      if (this.DesignMode)
        return;
      this.treeList.ExternalRepository = (PersistentRepository) new RegistryValuePersistentRepository(this.autoGraphShell, this.treeList.LookAndFeel, this.propertyTypes.ToArray(), Guid.Empty, new Action<object, ButtonPressedEventArgs>(this.HandleTreeButtonPressed), true, true, true);
      this.PropertyGrid.ExternalRepository = (PersistentRepository) new RegistryValuePersistentRepository(this.autoGraphShell, this.treeList.LookAndFeel, this.propertyTypes.ToArray(), Guid.Empty, new Action<object, ButtonPressedEventArgs>(this.HandleGridButtonPressed), false, true, true);
      this.nameColumn2.ColumnEdit = this.GetRepositoryItemForType();
      this.nameColumn2.ColumnEdit.EditValueChanged += new EventHandler(this.OnGridNameEditValueChanged);
      // If the image combo item is missing, setup stops here, so no editor, highlight, style
      // subscription or initial focus is applied.
      RepositoryItemImageComboBox repositoryItem = (object) this.treeList.ExternalRepository.Items[RepositoryItemName.RepositoryItemImageComboBoxName_MonitoringObjectProps.ToString()] as RepositoryItemImageComboBox;
      if (repositoryItem == null)
        return;
      repositoryItem.GlyphAlignment = HorzAlignment.Center;
      this.typeColumn.ColumnEdit = (RepositoryItem) repositoryItem;
      this.gridValueColumn.ColumnEdit = (RepositoryItem) repositoryItem;
      this.UpdateHighlightColor(this.treeList.LookAndFeel);
      this.treeList.LookAndFeel.StyleChanged += new EventHandler(this.OnLookAndFeelChanged);
      this.ActiveControl = (Control) this.treeList;
      this.treeList.RefreshDataSource();
      this.gridView.RefreshData();
      // Focus is placed only after the data refresh, so FindNodeByKeyID can locate the node saved
      // by ForEachNodeProperty.
      this.treeList.Nodes.FirstNode.Expand();
      this.treeList.SetFocusedNode(this.treeList.FindNodeByKeyID((object) this.focusedNodeId));
      this.treeList.FocusedColumn = this.valueColumn;
      this.treeList.MakeNodeVisible(this.treeList.FocusedNode);
    }

    /// <summary>
    /// Builds a one-type repository for the element type and returns its tree lookup editor, which
    /// is used to edit grid names. Other element types fall back to defaultButtonEdit.
    /// </summary>
    private RepositoryItem GetRepositoryItemForType()
    {
      switch (this.elementType)
      {
        case ElementType.MonitoringObject:
          RegistryValuePersistentRepository persistentRepository1 = new RegistryValuePersistentRepository(this.autoGraphShell, this.treeList.LookAndFeel, new PropType[1]
          {
            PropType.MonitoringObject
          }, Guid.Empty, (Action<object, ButtonPressedEventArgs>) null, false, false, true);
          // Only the monitoring-object lookup filters its nodes by security level; the other
          // lookups add no such check.
          persistentRepository1.CheckNodeEnabled += new EventHandler<NodeEnabledEventArgs>(this.OnCheckNodeEnabled);
          return persistentRepository1.Items[RepositoryItemName.RepositoryItemTreeListLookUpEditName_MonitoringObjectProPropValue.ToString()] as RepositoryItemTreeListLookUpEdit;
        case ElementType.GeoFence:
          return ((EditorsRepositoryBase) new RegistryValuePersistentRepository(this.autoGraphShell, this.treeList.LookAndFeel, new PropType[1]
          {
            PropType.GeoFence
          }, Guid.Empty, (Action<object, ButtonPressedEventArgs>) null, false, false, true)).Items[RepositoryItemName.RepositoryItemTreeListLookUpEditName_GeoFencePropValue.ToString()] as RepositoryItemTreeListLookUpEdit;
        case ElementType.Driver:
          return ((EditorsRepositoryBase) new RegistryValuePersistentRepository(this.autoGraphShell, this.treeList.LookAndFeel, new PropType[1]
          {
            PropType.Driver
          }, Guid.Empty, (Action<object, ButtonPressedEventArgs>) null, false, false, true)).Items[RepositoryItemName.RepositoryItemTreeListLookUpEditName_DriverPropValue.ToString()] as RepositoryItemTreeListLookUpEdit;
        case ElementType.Implement:
          return ((EditorsRepositoryBase) new RegistryValuePersistentRepository(this.autoGraphShell, this.treeList.LookAndFeel, new PropType[1]
          {
            PropType.Implement
          }, Guid.Empty, (Action<object, ButtonPressedEventArgs>) null, false, false, true)).Items[RepositoryItemName.RepositoryItemTreeListLookUpEditName_ImplementPropValue.ToString()] as RepositoryItemTreeListLookUpEdit;
        case ElementType.Task:
          return ((EditorsRepositoryBase) new RegistryValuePersistentRepository(this.autoGraphShell, this.treeList.LookAndFeel, new PropType[1]
          {
            PropType.Task
          }, Guid.Empty, (Action<object, ButtonPressedEventArgs>) null, false, false, true)).Items[RepositoryItemName.RepositoryItemTreeListLookUpEditName_TaskPropValue.ToString()] as RepositoryItemTreeListLookUpEdit;
        default:
          return (RepositoryItem) this.defaultButtonEdit;
      }
    }

    /// <summary>
    /// A lookup node is enabled only at AccessCode2 or higher; records that are not
    /// ElementTreeListNode keep their current state.
    /// </summary>
    private void OnCheckNodeEnabled(object sender, NodeEnabledEventArgs e)
    {
      ElementTreeListNode elementTreeListNode = (sender as TreeList)?.GetDataRecordByNode(e.Node) as ElementTreeListNode;
      if (elementTreeListNode == null)
        return;
      e.Enabled = this.GetSecurityLevelById(elementTreeListNode.GUID) >= SecurityLevel.AccessCode2;
    }

    /// <summary>
    /// Applies the same AccessCode2 rule to focusing tree nodes, so lower-level elements cannot be
    /// reached with the keyboard or mouse.
    /// </summary>
    private void OnBeforeFocusNode(object sender, BeforeFocusNodeEventArgs e)
    {
      ElementTreeListNode elementTreeListNode = (sender as TreeList)?.GetDataRecordByNode(e.Node) as ElementTreeListNode;
      if (elementTreeListNode == null)
        return;
      e.CanFocus = this.GetSecurityLevelById(elementTreeListNode.GUID) >= SecurityLevel.AccessCode2;
    }

    private void OnTreeKeyDown(object sender, KeyEventArgs e)
    {
      TreeList treeList = (TreeList) sender;
      Keys keyCode = e.KeyCode;
      // Insert focuses the row at the visible index equal to the number of property rows; with 4
      // rows at indices 0 to 3, it focuses index 4.
      if (keyCode == Keys.Insert)
      {
        treeList.Selection.Clear();
        e.Handled = true;
        treeList.FocusedNode = treeList.GetNodeByVisibleIndex(this.treeDeviceProperties.Count);
      }
      else if (keyCode == Keys.Delete)
      {
        this.DeleteSelectedProperties(treeList);
        // Marking the key as handled stops the tree's default Delete behaviour, which would
        // otherwise also run.
        e.Handled = true;
      }
    }

    /// <summary>
    /// Deleting does not remove rows: each selected property becomes None with a null value and
    /// stays visible. BeginUpdate and EndUpdate batch the refreshes into one repaint.
    /// </summary>
    private void DeleteSelectedProperties(TreeList treeList)
    {
      treeList.BeginUpdate();
      foreach (TreeListNode node in treeList.Selection)
      {
        TreeDeviceProperty treeDeviceProperty = treeList.GetDataRecordByNode(node) as TreeDeviceProperty;
        if (treeDeviceProperty == null)
          continue;
        treeDeviceProperty.Type = PropType.None;
        treeDeviceProperty.Value = (object) null;
        // modifiedIds keeps each ID once, however often the same property is cleared.
        if (!this.modifiedIds.Contains(treeDeviceProperty.ID))
          this.modifiedIds.Add(treeDeviceProperty.ID);
        treeList.RefreshNode(node);
      }
      treeList.EndUpdate();
    }
  }
}
