/*
 * Builds and edits a grid of dated property values for several devices at once and writes the
 * edits back to the properties registry. When the grid tab is selected, rows are rebuilt from the
 * tree tab's per-device properties: a table value gives one row per entry, and any other value
 * gives one undated row. Cell edits record the device ID in changedGroupIds, and SaveProperties
 * turns each recorded device's rows back into either a plain value or a dated table before
 * clearing that list. Row validation requires a value, and also a start date when the device has
 * more than one row.
 */
using AGInterfaces;
using AGInterfaces.Extenders;
using AutoGRAPHShell.UI.Controls;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace AutoGRAPHShell.UI.Modules.PropertiesRegistry.Controls
{
    /// <summary>
    /// Usercontrol for editing device properties for multiple devices
    /// </summary>
    public partial class GroupEditingPropertiesControl : XtraUserControl
    {
        /// <summary>
        /// Appends to tableProperties without clearing it, so callers clear it first, as
        /// OnTabPageChanged does.
        /// </summary>
        private void LoadTableProperties()
        {
            // Keyed by node ID, so a later tree item for the same node replaces an earlier one;
            // each array holds a single property.
            Dictionary<Guid, RegistryProperty[]> TreeProps = new Dictionary<Guid, RegistryProperty[]>();
            Dictionary<Guid, RegistryProperty[]> TableProps = new Dictionary<Guid, RegistryProperty[]>();

            foreach (TreeDeviceProperty item in treeDeviceProperties)
            {
                switch (item.Value)
                {
                    // Table-valued properties are expanded entry by entry below; every other value
                    // becomes a single row.
                    case PropertyTable _:
                        {
                            TableProps[item.Node.ID] = new RegistryProperty[] { item.BackingProperty };
                            break;
                        }
                    default:
                        {
                            TreeProps[item.Node.ID] = new RegistryProperty[] { item.BackingProperty };
                            break;
                        }
                }
            }

            if (TreeProps.Any())
            {
                foreach (var TreeProp in TreeProps)
                {
                    RegistryProperty[] props = TreeProp.Value;
                    for (int i = 0; i < props.Length; i++)
                    {
                        RegistryProperty p = props[i];
                        // The plain value is wrapped as an entry with no start or end date, so
                        // SaveProperties stores it back as a plain value unless dates are added.
                        PropertyTableItem item = new PropertyTableItem(null, null, p.value);
                        // The node is null when TreeNodes has no node with this ID; the device's
                        // time zone is passed along with the row.
                        TableDeviceProperty propertyItem = new TableDeviceProperty(TreeNodes.FirstOrDefault(ten => ten.ID == TreeProp.Key), p.type, item, autoGraphShell.GetDeviceTimeZone(TreeProp.Key));
                        // Rows of missing type are built but not added to the grid.
                        if (p.type != PropType.missing)
                            tableProperties.Add(propertyItem);
                    }
                }
            }

            if (TableProps.Any())
            {
                foreach (var TableProp in TableProps)
                {
                    RegistryProperty[] props = TableProp.Value;
                    for (int i = 0; i < props.Length; i++)
                    {
                        RegistryProperty p = props[i];
                        // A value that is not a PropertyTable yields no rows for this device.
                        PropertyTable table = p.value as PropertyTable;
                        if (table != null)
                        {
                            PropertyTableItem[] items = table.Entries;
                            for (int j = 0; j < items.Length; j++)
                            {
                                PropertyTableItem item = items[j];
                                // Each entry keeps its own dates, while all rows of the device
                                // share the property's type.
                                TableDeviceProperty propertyItem = new TableDeviceProperty(TreeNodes.FirstOrDefault(ten => ten.ID == TableProp.Key), p.type, item, autoGraphShell.GetDeviceTimeZone(TableProp.Key));
                                if (p.type != PropType.missing)
                                    tableProperties.Add(propertyItem);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the data behind whichever tab became active, so each tab is reloaded whenever
        /// it is shown.
        /// </summary>
        private void OnTabPageChanged(object sender, TabPageChangedEventArgs e)
        {
            XtraTabPage currPage = e.Page;
            if (ReferenceEquals(currPage, generalTabPage))
            {
                // BeginUpdate and EndUpdate batch the clear and reload into one redraw.
                treeList.BeginUpdate();

                treeDeviceProperties.Clear();
                LoadDeviceProperties();
                treeList.RefreshDataSource();
                ApplyNameCaptions();

                treeList.EndUpdate();

                // Expands the first root node and refocuses the node remembered in focusedNodeId.
                treeList.Nodes.FirstNode.Expand();
                treeList.SetFocusedNode(treeList.FindNodeByID(focusedNodeId));
            }

            else if (ReferenceEquals(e.Page, gridTabPage))
            {
                gridView.BeginUpdate();

                tableProperties.Clear();
                LoadTableProperties();
                ApplyGridColumnState();

                gridView.EndUpdate();

                // After loading, the last row is focused and selected.
                gridView.FocusedRowHandle = tableProperties.Count - 1;
                gridView.SelectRow(tableProperties.Count - 1);
            }
        }

        private void OnTabPageChanging(object sender, TabPageChangingEventArgs e)
        {
        }

        private void OnCellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            // Only edits in these five columns count as changes; edits in any other column return
            // here.
            if (e.Column != GridNameColumn)
                if (e.Column != GridValueColumn)
                    if (e.Column != valueColumn2)
                        if (e.Column != dateFromColumn)
                            if (e.Column != dateFromColumn2)
                                return;

            // Rows without a device ID (the empty Guid) are not tracked.
            if (((GridView)sender).GetRow(e.RowHandle) is TableDeviceProperty RowProp && (RowProp != null) && (RowProp.ID != Guid.Empty))
            {
                if (e.Column == GridValueColumn)
                {
                    // When the edited cell holds a PropType, the row's current value is converted
                    // to that type through correctByType.
                    if (e.Value is PropType type)
                        RowProp.Value = type.correctByType(RowProp.Value);
                }

                // Each device ID is recorded once, so SaveProperties handles each device once.
                bool isChanged = changedGroupIds.Contains(RowProp.ID);
                if (!isChanged)
                    changedGroupIds.Add(RowProp.ID);
            }
        }

        /// <summary>
        /// Сохранение изменений
        /// </summary>
        private void SaveProperties()
        {
            // Builds one RegistryProperty per changed device from all of that device's rows, then
            // writes plain values and dated tables through separate registry calls.
            RegistryProperty property;
            Dictionary<Guid, PropertyTableItem[]> TableValues = new Dictionary<Guid, PropertyTableItem[]>();
            foreach (var ID in changedGroupIds)
            {
                if (!TableValues.ContainsKey(ID))
                {
                    // Collects all entries of the device in grid order; the array is empty when
                    // every row for it was removed.
                    TableValues[ID] = tableProperties.Where(p => p.ID == ID).Select(prop => prop.Property).ToArray();
                }
            }

            Dictionary<Guid, RegistryProperty[]> values = new Dictionary<Guid, RegistryProperty[]>();
            Dictionary<Guid, RegistryProperty[]> TableProps = new Dictionary<Guid, RegistryProperty[]>();

            foreach (var item in TableValues)
            {
                property = new RegistryProperty(this.propertyName);
                // Loads the device's stored property first; that stored value survives only in the
                // all-null table case noted below.
                this.autoGraphShell.PropertiesRegistry.GetPropsTable(elementType, item.Key, true, property, false);
                // The type comes from the device's first row, or the default PropType value when
                // no row exists.
                property.type = tableProperties.Where(p => p.ID == item.Key).Select(p => p.type).FirstOrDefault();
                var OneItemTable = item.Value;
                // Stored as a table when there are several entries or the single entry has a date;
                // for example, two rows, or one row with a start date, take the table branch,
                // while one undated row with value 5 is stored as the plain value 5.
                if ((OneItemTable != null) && ((OneItemTable.Length > 1) || ((OneItemTable.Length == 1) && ((OneItemTable[0]?.startDT != null) || (OneItemTable[0]?.endDT != null)))))
                {
                    // Every entry is kept in the table, open-ended ones with no start or no end date
                    // too; only null rows are dropped.
                    var intervalsItem = item.Value.Where(p => p != null).ToArray();

                    // When every entry is null, the value read by GetPropsTable is left as it is.
                    if (intervalsItem.Any())
                        property.value = new PropertyTable(property.type) { items = new SortedSet<PropertyTableItem>(intervalsItem) };
                    // Table-branch results are recorded even when all entries were null.
                    TableProps[item.Key] = new RegistryProperty[] { property };
                }
                else
                {
                    // Zero entries, or one null entry, store a null plain value.
                    if (OneItemTable != null)
                    {
                        if (OneItemTable.Length == 1 && OneItemTable[0] != null)
                            property.value = OneItemTable[0].value;
                        else
                            property.value = null;
                    }
                    else
                        property.value = null;

                    values[item.Key] = new RegistryProperty[] { property };
                }
            }

            if (values.Any())
            {
                // Plain values are written first and then moved to targetDirectory when one is
                // set; PropsChanged is set only when something was written.
                this.autoGraphShell.PropertiesRegistry.SetProps(elementType, values, true);
                if (!string.IsNullOrWhiteSpace(targetDirectory))
                    this.autoGraphShell.PropertiesRegistry.MovePropsToDirectory(elementType, true, values, this.targetDirectory);
                PropsChanged = true;
            }

            if (TableProps.Any())
            {
                this.autoGraphShell.PropertiesRegistry.SetPropsTable(elementType, TableProps);
                if (!string.IsNullOrWhiteSpace(targetDirectory))
                    this.autoGraphShell.PropertiesRegistry.MovePropsTableToDirectory(elementType, true, TableProps, this.targetDirectory);
                PropsChanged = true;
            }

            // Cleared only after both writes, so an exception from a registry call leaves the
            // changed IDs in place.
            changedGroupIds.Clear();
        }

        private void OnValidateRow(object sender, ValidateRowEventArgs e)
        {
            // When any row has an empty ID, that row is removed and the check ends with the edited
            // row left valid, without validating it.
            TableDeviceProperty ElementRow = tableProperties.FirstOrDefault(p => p.ID == Guid.Empty);
            if (ElementRow != null)
            {
                tableProperties.Remove(ElementRow);
                return;
            }
            // e.Row is cast directly, so every grid row is expected to be a TableDeviceProperty.
            TableDeviceProperty row = (TableDeviceProperty)e.Row;
            // A row must have a start date when another row of the same device is in the table; only
            // one column error is set per validation.
            if (row.DateFrom == null && tableProperties.FirstOrDefault(p => p.ID == row.ID && !ReferenceEquals(p, row)) != null)
            {
                (sender as GridView).SetColumnError(dateFromColumn, StrFieldRequired);
                e.Valid = false;
            }
            else if (row.Value == null)
            {
                (sender as GridView).SetColumnError(valueColumn2, StrFieldRequired);
                e.Valid = false;
            }
        }

        private void OnInvalidRowException(object sender, InvalidRowExceptionEventArgs e)
        {
            // The grid shows no error message of its own; the column error set in OnValidateRow
            // marks the problem.
            e.ExceptionMode = ExceptionMode.NoAction;
        }
    }
}
