/*
 * Edits the values of group properties shown in two places: a tree list and a grid table. Key
 * presses, per-cell editor selection and editor button clicks each route to the property record
 * behind the focused node or row. A type of (PropType)(-1) together with a null value marks a
 * property as cleared or untyped. Every edit that goes through records the property's ID once in
 * changedGroupIds. EditPropertyValue wraps a plain value in a one-entry PropertyTable for the
 * table dialog, then unwraps the result when it comes back as a single entry with no date bounds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.Modules.PropertiesRegistry;
using AutoGRAPHShell.UI.Classes;
using AutoGRAPHShell.UI.Controls;
using AutoGRAPHShell.UI.Extenders;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace AutoGRAPHShell.UI.Modules.PropertiesRegistry.Controls
{
    public partial class GroupEditingPropertiesControl : XtraUserControl
    {
        /// <summary>
        /// Insert clears the selection and focuses the node whose visible index equals the count of
        /// treeDeviceProperties. Delete clears every selected property. Both set Handled so the
        /// tree does not also apply its own handling of these keys.
        /// </summary>
        private void OnTreeListKeyDown(object sender, KeyEventArgs e)
        {
            TreeList ttvProperties = (TreeList)sender;
            var keyCode = e.KeyCode;

            switch (keyCode)
            {
                case Keys.Insert: //Insert
                    ttvProperties.Selection.Clear();
                    ttvProperties.FocusedNode = ttvProperties.GetNodeByVisibleIndex(treeDeviceProperties.Count);
                    e.Handled = true;
                    break;
                case Keys.Delete: //Delete
                    ClearSelectedProperties(ttvProperties);
                    e.Handled = true;
                    break;
            }
        }

        /// <summary>
        /// Nodes whose record is not a TreeDeviceProperty are skipped. BeginUpdate/EndUpdate batch
        /// the per-node refreshes into a single repaint.
        /// </summary>
        private void ClearSelectedProperties(TreeList treeList)
        {
            treeList.BeginUpdate();
            foreach (TreeListNode node in treeList.Selection)
            {
                if(!(treeList.GetDataRecordByNode(node) is TreeDeviceProperty property)) continue;

                property.Type = (PropType) (-1);
                property.Value = null;
                if (!changedGroupIds.Contains(property.ID)) changedGroupIds.Add(property.ID);

                treeList.RefreshNode(node);
            }
            treeList.EndUpdate();
        }

        /// <summary>
        /// ActionColumn gets spinEditor only for nodes of Group type and defaultItem for all
        /// others. In the value column, an untyped property is given the editor for the
        /// control-level propType with a null value, so an empty row is edited as that type.
        /// </summary>
        private void OnTreeNodeCellEdit(object sender, GetCustomNodeCellEditEventArgs e)
        {
            if(!(sender is TreeList treeList)) return;
            if(treeList.ExternalRepository == null) return;
            if(!(treeList.GetDataRecordByNode(e.Node) is TreeDeviceProperty property)) return;

            if (e.Column == ActionColumn)
                e.RepositoryItem = property.Node != null && property.Node.Type == AGInterfaces.GroupNodeType.Group ? spinEditor : defaultItem;
            else if (e.Column == valueColumn)
            {
                if (property.Type == (PropType) (-1))
                    e.RepositoryItem = ((RegistryValuePersistentRepository) treeList.ExternalRepository).GetRepositoryItem(propType, null);
                else
                    e.RepositoryItem = ((RegistryValuePersistentRepository) treeList.ExternalRepository).GetRepositoryItem(property.Type, property.Value);
            }
        }

        private void OnTableRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            if(!(sender is GridView gridView)) return;
            if(gridView.GridControl.ExternalRepository == null) return;
            if(!(gridView.GetRow(e.RowHandle) is TableDeviceProperty property)) return;

            // AllowEdit applies to the whole column, so it is recomputed only when the cell
            // belongs to the focused row. The value becomes read-only while another entry in
            // tableProperties shares the focused row's ID.
            if (e.Column == GridValueColumn && property == gridView.GetFocusedRow())
            {
                if (tableProperties.Any(p => p != property && p.ID == property.ID))
                    GridValueColumn.OptionsColumn.AllowEdit = false;
                else
                    GridValueColumn.OptionsColumn.AllowEdit = true;
            }

            if (e.Column == GridGeoFenceColumn)
                e.RepositoryItem = property.Node != null && property.Node.Type == AGInterfaces.GroupNodeType.Group ? spinEditor : defaultItem;
            else if (e.Column == valueColumn2)
                e.RepositoryItem = ((RegistryValuePersistentRepository) gridView.GridControl.ExternalRepository).GetRepositoryItem(property.Type, property.Value);
        }

        /// <summary>
        /// Returns false if there is nothing to edit or the dialog is cancelled, and true after
        /// writing the dialog's result back into propertyInfo.
        /// </summary>
        private bool EditPropertyValue(TreeDeviceProperty propertyInfo, PropType newType = (PropType)(-1))
        {
            treeList.HideEditor();

            var value = propertyInfo.Value;
            // A property with no value and no type, called without a newType, has nothing to show.
            if (value == null && propertyInfo.Type == (PropType)(-1) && newType == (PropType)(-1)) return false;

            var propertyTable = value as PropertyTable;
            PropertyTable referencePropertyTable;
            if (propertyTable != null)
            {
                // The dialog works on a clone, so a cancel leaves the stored table untouched.
                referencePropertyTable = (PropertyTable) propertyTable.Clone();
            }
            else
            {
                var entry = new PropertyTableItem {value = propertyInfo.Value, comment = propertyInfo.Comment};
                // An untyped property takes newType. For example, Type (PropType)(-1) with newType
                // List builds a List table holding the current value and comment as its single
                // entry.
                referencePropertyTable = new PropertyTable((propertyInfo.Type != (PropType)(-1)) ? propertyInfo.Type : newType);
                referencePropertyTable.addEntry(entry);
            }

            var propertiesRegistryTableForm = new PropertiesRegistryTableForm(
                autoGraphShell, DefaultNodeId, propertyInfo.ID, referencePropertyTable, propertyInfo.Name);
            // Size.Empty means no size has been saved yet, so the form keeps its default size.
            if(ViewSettings.propertyTableFormSize != Size.Empty)
                propertiesRegistryTableForm.Size = ViewSettings.propertyTableFormSize;
            propertiesRegistryTableForm.TranslateForm();

            if (propertiesRegistryTableForm.ShowDialog(this) == DialogResult.Cancel)
            {
                propertiesRegistryTableForm.Dispose();
                return false;
            }

            // Only reached after OK. An untyped property adopts newType from this point on.
            if (propertyInfo.Type == (PropType) (-1))
                propertyInfo.Type = newType;

            // Zero entries clear the value and let CorrectByType adjust it. One entry with neither
            // startDT nor endDT is stored as a plain value and comment. One entry with a date
            // bound, or two or more entries, stays a PropertyTable.
            var rowCount = referencePropertyTable.Entries.Length;
            if (rowCount == 0)
            {
                propertyInfo.Value = null;
                propertyInfo.CorrectByType();
            }
            else if (rowCount == 1)
            {
                var firstDefinition = referencePropertyTable.Entries.FirstOrDefault();
                if (firstDefinition != null && firstDefinition.startDT == null && firstDefinition.endDT == null)
                {
                    propertyInfo.Value = firstDefinition.value;
                    propertyInfo.Comment = firstDefinition.comment;
                }
                else
                    propertyInfo.Value = referencePropertyTable;
            }
            else
                propertyInfo.Value = referencePropertyTable;

            // The size is remembered only on the OK path. A cancelled dialog does not update it.
            ViewSettings.propertyTableFormSize = propertiesRegistryTableForm.Size;
            propertiesRegistryTableForm.Dispose();
            return true;
        }

        /// <summary>
        /// Cases that end in break fall through to record the ID in changedGroupIds. Cases that
        /// return leave it unmarked.
        /// </summary>
        private void OnTreeButtonPressed(object sender, ButtonPressedEventArgs ev)
        {
            var propertyInfo = treeList.GetDataRecordByNode(treeList.FocusedNode) as TreeDeviceProperty;
            if(propertyInfo == null) return;

            switch (ev.Button.Kind)
            {
                case ButtonPredefines.Ellipsis:

                    // PostEditor commits any pending edit, so the dialog sees the current value.
                    treeList.PostEditor();
                    if (!EditPropertyValue(propertyInfo, propType)) return;

                    treeList.BeginUpdate();
                    treeList.RefreshCell(treeList.FocusedNode, valueColumn);
                    treeList.EndUpdate();

                    break;
                case ButtonPredefines.Delete:

                    propertyInfo.Type = (PropType) (-1);
                    propertyInfo.Value = null;

                    treeList.BeginUpdate();
                    treeList.HideEditor();
                    treeList.RefreshNode(treeList.FocusedNode);
                    treeList.EndUpdate();
                    break;
                case ButtonPredefines.Glyph:

                    // Convert.ToBoolean(null) returns false, so toggling a property with no value
                    // sets it to true.
                    var value = Convert.ToBoolean(propertyInfo.Value);

                    value = !value;
                    // The editor is closed before the new value is assigned, and the cell is then
                    // refreshed to show it.
                    treeList.CloseEditor();
                    propertyInfo.Value = value;
                    treeList.BeginUpdate();
                    treeList.RefreshCell(treeList.FocusedNode, valueColumn);
                    treeList.EndUpdate();
                    break;
                case ButtonPredefines.Plus:
                    // The import applies only to List and Table types. Other types return without
                    // marking a change.
                    if (propertyInfo.Type == PropType.List || propertyInfo.Type == PropType.Table)
                    {
                        treeList.PostEditor();
                        treeList.HideEditor();
                        // A false result from the import leaves the property unmarked and the node
                        // unrefreshed.
                        if (!ImportBinaryProperty(propertyInfo)) return;
                        treeList.RefreshNode(treeList.FocusedNode);
                        break;
                    }

                    return;
                default:
                    return;
            }

            if (!changedGroupIds.Contains(propertyInfo.ID))
                changedGroupIds.Add(propertyInfo.ID);
        }

        /// <summary>
        /// Grid counterpart of the tree handler. Here Delete also removes the row from
        /// tableProperties, yet its ID is still recorded as changed.
        /// </summary>
        private void OnTableButtonPressed(object sender, ButtonPressedEventArgs ev)
        {
            if(!(gridView.GetFocusedRow() is TableDeviceProperty property)) return;

            switch (ev.Button.Kind)
            {
                case ButtonPredefines.Delete:
                    property.Value = null;
                    property.Type = (PropType) (-1);
                    tableProperties.Remove(property);
                    break;
                case ButtonPredefines.Ellipsis:
                    // Any value that is not a TareTable is replaced by a new one, so the taring
                    // form always receives an instance that the property itself holds.
                    if (!(property.Value is TareTable)) property.Value = new TareTable();
                    // ShowDialog's result is not checked in EditTaringTable, so the ID is marked
                    // as changed even if the form is simply closed.
                    EditTaringTable((TareTable) property.Value, property.ID);
                    break;
                case ButtonPredefines.Glyph:
                    // A value that is not a bool counts as true, so the first toggle sets it to
                    // false. The tree version turns null into true instead.
                    var value = property.Value is bool ? Convert.ToBoolean(property.Value) : true;
                    value = !value;
                    gridView.CloseEditor();
                    property.Value = value;
                    gridView.BeginUpdate();
                    gridView.RefreshRowCell(gridView.FocusedRowHandle, valueColumn2);
                    gridView.EndUpdate();
                    break;
                case ButtonPredefines.Plus:
                    if (property.Type == PropType.List || property.Type == PropType.Table)
                    {
                        gridView.PostEditor();
                        gridView.HideEditor();
                        if (!ImportBinaryProperty(property)) return;
                        break;
                    }

                    return;
                default:
                    return;
            }

            if (!changedGroupIds.Contains(property.ID))
                changedGroupIds.Add(property.ID);
        }
        
        /// <summary>
        /// Reads the UI ViewSettings from the shell provider and falls back to a new instance when
        /// none is returned. After the form closes, its size and window state are written back into
        /// that settings object.
        /// </summary>
        private void EditTaringTable(TareTable taring, Guid taringID)
        {
            var settings = AppState.ModuleRegistry.propertiesRegistryModule.ShellProvider.GetMySettings(SettingsType.UI, ElementType.Any, Guid.Empty, InheritType.Unbreakable)?.FirstOrDefault() as ViewSettings;
            if(settings == null) settings = new ViewSettings();

            gridView.HideEditor();
            var form = new PropertiesRegistryTaringForm(autoGraphShell, taringID)
            {
                ViewSettings = settings, RightToLeft = RightToLeft, tareTable = taring
            };
            form.TranslateForm();
            form.ShowDialog(this);

            // When the form is maximized, RestoreBounds gives its normal size, so the maximized
            // screen size is not saved as the form size.
            settings.taringFormSize = form.WindowState == FormWindowState.Maximized ? form.RestoreBounds.Size : form.Size;
            settings.TaringFormState = form.WindowState;
            form.Dispose();
        }
    }
}
