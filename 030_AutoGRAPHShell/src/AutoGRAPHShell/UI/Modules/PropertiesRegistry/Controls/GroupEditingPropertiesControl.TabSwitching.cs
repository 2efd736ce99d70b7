/*
 * Moves group-edited property values between two views of the same devices: a tree with one entry
 * per device and a grid with one row per value. Whichever view the user switches to is rebuilt
 * from the other. The tab handler clears the target collection and then calls LoadDeviceProperties
 * (grid to tree) or SaveDeviceProperties (tree to grid), so each switch converts the whole data
 * set instead of merging. The two cell handlers record tree edits in modifiedIds, which the rest
 * of the class shares.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DevExpress.XtraEditors;
using AGInterfaces;
using AutoGRAPHShell.UI.Controls;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraGrid.Columns;
using AGInterfaces.UI;
using DevExpress.XtraTab;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;
using DevExpress.Utils;

namespace AutoGRAPHShell.UI.Modules.PropertiesRegistry.Controls
{
    /// <summary>
    /// Контрол для группового редактирования свойств
    /// </summary>
    public partial class GroupEditingPropertiesControl : XtraUserControl
    {
        #region Обработчики событий редактирования ячеек
        /// <summary>
        /// Обработчик изменения ячейки дерева
        /// </summary>
        private void HandleTypeChanged(object sender, DevExpress.XtraTreeList.CellValueChangedEventArgs e)
        {
            // Device property behind the edited node; when the node is bound to any other kind of
            // record, the cast gives null and nothing is changed or recorded.
            TreeDeviceProperty treeProperty;

            treeProperty = (sender as DevExpress.XtraTreeList.TreeList).GetDataRecordByNode(e.Node) as TreeDeviceProperty;

            if (treeProperty == null)
                return;

            // Changing the type column makes the entry adjust itself to the new type through
            // CorrectByType.
            if (e.Column == typeColumn)
                treeProperty.CorrectByType();

            // A value entered for an entry whose type is still EMPTY (a device with no grid rows,
            // see LoadDeviceProperties) first gets the type held in propType, then is adjusted to
            // it.
            if (e.Column == valueColumn && treeProperty.Type == PropType.EMPTY)
            {
                treeProperty.Type = propType;
                treeProperty.CorrectByType();
            }

            // The Contains check keeps each ID in modifiedIds at most once, however many times its
            // cells are edited.
            if (!modifiedIds.Contains(treeProperty.ID))
                modifiedIds.Add(treeProperty.ID);
        }

        /// <summary>
        /// Обработчик изменения значения в ячейке
        /// </summary>
        private void HandleValueChanged(object sender, DevExpress.XtraTreeList.CellValueChangedEventArgs e)
        {
            // Only edits of the value column can mark an entry modified here.
            if (e.Column != valueColumn)
                return;

            TreeDeviceProperty val;

            val = (sender as DevExpress.XtraTreeList.TreeList).GetDataRecordByNode(e.Node) as TreeDeviceProperty;

            if (val == null)
                return;

            // The cast yields null for any non-string value, so only non-blank string values go on
            // to be recorded.
            if (String.IsNullOrWhiteSpace(e.Value as String))
                return;

            if (val.Value == e.Value)
                return;

            if (!modifiedIds.Contains(val.ID))
                modifiedIds.Add(val.ID);
        }
        #endregion 

        #region Обработчики событий

        /// <summary>
        /// Кнопка выбора текущего свойства
        /// </summary>
        private void HandleButtonPressed(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            SelectFocusedProperty();
        }
        #endregion

        #region Обработка параметров
        /// <summary>
        /// Перенести значения из таблицы в дерево свойств
        /// </summary>
        private void LoadDeviceProperties()
        {
            AGInterfaces.RegistryProperty newProp;

            Dictionary<Guid, PropertyTableItem[]> tabsValues;

            tabsValues = new Dictionary<Guid, PropertyTableItem[]>();

            // Groups grid rows by device ID. A device listed under several tree view nodes is
            // handled once, and a device with no rows gets an empty array.
            foreach (Guid id in treeViewNodes.Select(x => x.DeviceID).ToList())
            {
                if (tabsValues.ContainsKey(id))
                    continue;
                tabsValues[id] = tableDeviceProperties.Where(x => x.mdt.ID == id).Select(x => x.mdw).ToArray();
            }

            Dictionary<Guid, AGInterfaces.RegistryProperty[]> treeEditings;
            Dictionary<Guid, AGInterfaces.RegistryProperty[]> tableEditings;

            treeEditings = new Dictionary<Guid, AGInterfaces.RegistryProperty[]>();
            tableEditings = new Dictionary<Guid, AGInterfaces.RegistryProperty[]>();

            foreach (var v in tabsValues)
            {
                // Each device gets a fresh registry property named propertyName, which is passed
                // to GetPropsTable before its type and value are set from the grid rows below.
                newProp = new AGInterfaces.RegistryProperty(propertyName);
                autoGraphShell.PropertiesRegistry.GetPropsTable(elementType, v.Key, true, newProp, false);

                PropertyTableItem[] values = v.Value;

                var tempTableProps = tableDeviceProperties.Where(x => x.mdt.ID == v.Key);
                // The type comes from the device's first grid row. With no rows, FirstOrDefault
                // gives the enum default, so the type is then set to EMPTY explicitly.
                newProp.type = tempTableProps.Select(p => p.Type).FirstOrDefault();

                // Строк устройства нет - тип не определён
                if (!tempTableProps.Select(p => p.Type).Any())
                    newProp.type = PropType.EMPTY;

                // The values form a table when there are several rows, or one row with a start or
                // end date. For example, two rows or one row with startDT set go to tableEditings,
                // while one row with neither date is a plain value.
                if (values != null && (values.Length > 1 || values.Length == 1 && (values[0]?.startDT != null || values[0]?.endDT != null)))
                {
                    // Null rows are dropped and the rest go into a sorted set. When only nulls
                    // remain, value is not assigned here, yet the device is still filed as a table
                    // edit.
                    values = values.Where(i => i != null).ToArray();
                    if (values.Any())
                        newProp.value = new PropertyTable(newProp.type) { items = new SortedSet<PropertyTableItem>(values) };
                    tableEditings[v.Key] = new AGInterfaces.RegistryProperty[] { newProp };
                    continue;
                }
                // A single undated row gives its bare value. No rows, or a lone null row, leave
                // the value null, and a device with no rows keeps type EMPTY.
                if (values != null && values.Length == 1)
                {
                    if (values[0] != null)
                        newProp.value = values[0].value;
                    else
                        newProp.value = null;
                }
                else
                    newProp.value = null;

                treeEditings[v.Key] = new AGInterfaces.RegistryProperty[] { newProp };
            }

            // простые значения
            if (treeEditings.Any())
            {
                // Simple-value entries are added before table-valued ones, so the tree lists
                // devices in that order, not in node order.
                foreach (var v in treeEditings)
                {
                    RegistryProperty[] props = v.Value;

                    for (int i = 0; i < props.Length; i++)
                    {
                        // Each entry is bound to the first tree view node for its device and
                        // carries that device's time zone.
                        var item = new TreeDeviceProperty(
                            treeViewNodes.FirstOrDefault(n => n.DeviceID == v.Key),
                            props[i],
                            autoGraphShell.GetDeviceTimeZone(v.Key));
                        treeDeviceProperties.Add(item);
                    }
                }
            }

            // табличные значения
            if (tableEditings.Any())
            {
                // Table-valued entries follow, built the same way, with the whole PropertyTable as
                // one tree entry.
                foreach (var v in tableEditings)
                {
                    RegistryProperty[] props = v.Value;

                    for (int i = 0; i < props.Length; i++)
                    {
                        var item = new TreeDeviceProperty(
                            treeViewNodes.FirstOrDefault(n => n.DeviceID == v.Key),
                            props[i],
                            autoGraphShell.GetDeviceTimeZone(v.Key));
                        treeDeviceProperties.Add(item);
                    }
                }
            }
        }

        /// <summary>
        /// Изменение выбранной страницы
        /// </summary>
        private void HandleTabPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            XtraTabPage tab;

            tab = e.Page;

            // Switching to the tree tab rebuilds the tree from the grid rows. The list is cleared
            // first because LoadDeviceProperties only appends.
            if (tab == registryTabPage)
            {
                // BeginUpdate and EndUpdate batch the refresh so the tree redraws once.
                treeList.BeginUpdate();
                treeDeviceProperties.Clear();
                LoadDeviceProperties();
                treeList.RefreshDataSource();
                UpdateColumnCaptions();

                treeList.EndUpdate();
                treeList.Nodes.FirstNode.Expand();

                // Focus returns to the node whose ID is stored in focusedNodeId2.
                int temp = focusedNodeId2;
                treeList.SetFocusedNode(treeList.FindNodeByID(temp));

                return;
            }

            // Switching to the grid tab rebuilds the grid rows from the tree entries.
            // SaveDeviceProperties also only appends, so the row list is cleared first.
            if (tab == tableTabPage)
            {
                gridView.BeginUpdate();

                tableDeviceProperties.Clear();
                SaveDeviceProperties();
                UpdateGridCaptions();

                gridView.EndUpdate();
                
                // Focus and selection move to the last row. With no rows, both are given -1.
                gridView.FocusedRowHandle = tableDeviceProperties.Count - 1;
                gridView.SelectRow(tableDeviceProperties.Count - 1);
            }
        }
        #endregion

        #region Обновление данных
        /// <summary>
        /// Перенести значения из дерева свойств в таблицу
        /// </summary>
        private void SaveDeviceProperties()
        {
            Dictionary<Guid, AGInterfaces.RegistryProperty[]> treeEditings;
            Dictionary<Guid, AGInterfaces.RegistryProperty[]> tableEditings;

            treeEditings = new Dictionary<Guid, AGInterfaces.RegistryProperty[]>();
            tableEditings = new Dictionary<Guid, AGInterfaces.RegistryProperty[]>();

            // Tree entries are split by whether their value is a PropertyTable. Both dictionaries
            // are keyed by device ID, so a later entry for the same device replaces an earlier
            // one.
            foreach (var node in treeDeviceProperties)
            {
                var val = node.Value as PropertyTable;

                if (val == null)
                {
                    treeEditings[node.mdv.ID] = new AGInterfaces.RegistryProperty[] { node.mdy };
                    continue;
                }
                tableEditings[node.mdv.ID] = new AGInterfaces.RegistryProperty[] { node.mdy };
            }

            if (treeEditings.Any())
            foreach (var p in treeEditings)
            {
                var props = p.Value;

                for (int i = 0; i < props.Length; i++)
                {
                    var prop = props[i];
                    // A simple value becomes a single grid row, built with both leading arguments
                    // null.
                    var item = new PropertyTableItem(null, null, prop.value);

                    TableDeviceProperty newProp = new TableDeviceProperty(
                        treeViewNodes.FirstOrDefault(n => n.DeviceID == p.Key),
                        prop.type,
                        item,
                        autoGraphShell.GetDeviceTimeZone(p.Key));

                    // Entries whose type is EMPTY produce no grid rows. Such devices still come
                    // back to the tree on the next switch, because LoadDeviceProperties walks
                    // treeViewNodes, not the grid.
                    if (prop.type != PropType.EMPTY)
                        tableDeviceProperties.Add(newProp);
                }
            }

            if (tableEditings.Any())
            {
                foreach (var p in tableEditings)
                {
                    var props = p.Value;

                    for (int i = 0; i < props.Length; i++)
                    {
                        var prop = props[i];
                        var val = prop.value as PropertyTable;

                        // An entry whose value is not a PropertyTable adds no rows here.
                        if (val == null)
                            continue;

                        // A table-valued entry yields one grid row per item in Entries, each with
                        // the entry's type and the device's time zone.
                        foreach (var pp in val.Entries)
                        {
                            TableDeviceProperty newProp = new TableDeviceProperty(
                                treeViewNodes.FirstOrDefault(n => n.DeviceID == p.Key),
                                prop.type,
                                pp,
                                autoGraphShell.GetDeviceTimeZone(p.Key));

                            if (prop.type != PropType.EMPTY)
                                tableDeviceProperties.Add(newProp);
                        }
                    }
                }
            }
        }
        #endregion
    }
}
