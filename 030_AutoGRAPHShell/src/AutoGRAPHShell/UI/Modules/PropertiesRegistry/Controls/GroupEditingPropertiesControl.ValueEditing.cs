/*
 * Handles value editing in the group property editor for both the tree and the grid view. In each
 * view a provide-editor handler picks the repository item for a cell from the property's type and
 * value. A button handler then changes the focused record through table dialogs, boolean toggles,
 * clearing or file import, and refreshes the view. Every change that completes adds the record's
 * ID once to modifiedIds. Dialog sizes are kept in view settings, so the next dialog opens at the
 * last size.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.UI.Classes;
using AutoGRAPHShell.UI.Controls;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using AutoGRAPHShell.UI.Extenders;
using AutoGRAPHShell.UI.Columns;

namespace AutoGRAPHShell.UI.Modules.PropertiesRegistry.Controls
{
    /// <summary>
    /// Control for editing device properties
    /// </summary>
    public partial class GroupEditingPropertiesControl : XtraUserControl
    {
        #region treeeditor events

        /// <summary>
        /// The default column gets spinEditor only for TREEBASED nodes. The value column gets its
        /// editor from the external repository, which must be a RegistryValuePersistentRepository
        /// or the cast throws. An UNDEFINED property is asked for with the control's propType and a
        /// null value, so an unset property still gets an editor for the current type.
        /// </summary>
        void ProvideTreeCellEditor(object sender, DevExpress.XtraTreeList.GetCustomNodeCellEditEventArgs e)
        {
            DevExpress.XtraTreeList.TreeList treeEditor = sender as DevExpress.XtraTreeList.TreeList;
            if (treeEditor == null || treeEditor.ExternalRepository == null)
                return;
            TreeDeviceProperty tpd = treeEditor.GetDataRecordByNode(e.Node) as TreeDeviceProperty;
            if (tpd == null)
                return;
            
            if (e.Column == this.defaultColumn)
                e.RepositoryItem = (tpd.mdv != null && tpd.mdv.Type == AGInterfaces.GroupNodeType.TREEBASED ? spinEditor : defaultEditor);
            else if (e.Column == this.valueColumn)
            {
                if (tpd.Type == AGInterfaces.PropType.UNDEFINED)
                    e.RepositoryItem = ((RegistryValuePersistentRepository)treeEditor.ExternalRepository).GetRepositoryItem(propType, null);
                else
                    e.RepositoryItem = ((RegistryValuePersistentRepository)treeEditor.ExternalRepository).GetRepositoryItem(tpd.Type, tpd.Value);
            }
        }

        /// <summary>
        /// Each button kind maps to one action on the focused tree record. Unknown kinds and
        /// actions that end in a cancelled dialog or a failed import return early, so only
        /// completed changes reach the ID recording at the end.
        /// </summary>
        void HandleTreeButtonPressed(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            TreeDeviceProperty tpd = treeList.GetDataRecordByNode(treeList.FocusedNode) as TreeDeviceProperty;
            if (tpd == null)
                return;
            switch (e.Button.Kind)
            {
                case DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph:
                    // Posting first writes any pending editor text into tpd.Value, so the table
                    // dialog starts from what the user typed.
                    treeList.PostEditor();
                    if (!EditPropertyTable(tpd, this.propType))
                        return;
                    treeList.BeginUpdate();
                    treeList.RefreshCell(treeList.FocusedNode, valueColumn);
                    treeList.EndUpdate();
                    break;
                case DevExpress.XtraEditors.Controls.ButtonPredefines.Delete:
                    // Clearing returns the property to UNDEFINED. HideEditor closes the active
                    // editor without posting, so its old text does not overwrite the cleared
                    // value.
                    tpd.Type = AGInterfaces.PropType.UNDEFINED;
                    tpd.Value = null;
                    treeList.BeginUpdate();
                    treeList.HideEditor();
                    treeList.RefreshNode(treeList.FocusedNode);
                    treeList.EndUpdate();
                    break;
                case DevExpress.XtraEditors.Controls.ButtonPredefines.Up:
                    {
                        // Convert.ToBoolean(null) returns false, so toggling an unset value stores
                        // true.
                        bool @checked = Convert.ToBoolean(tpd.Value);
                        @checked = !@checked;
                        // CloseEditor posts and closes the editor before the toggled value is
                        // assigned, so the posted value cannot replace it.
                        treeList.CloseEditor();
                        tpd.Value = @checked;
                        treeList.BeginUpdate();
                        treeList.RefreshCell(treeList.FocusedNode, valueColumn);
                        treeList.EndUpdate();
                        break;
                    }
                case DevExpress.XtraEditors.Controls.ButtonPredefines.OK:
                    // File import applies only to BINARY and RTF_DOCUMENT properties. For other
                    // types this button does nothing and marks nothing as modified.
                    if (tpd.Type != AGInterfaces.PropType.BINARY && tpd.Type != AGInterfaces.PropType.RTF_DOCUMENT)
                        return;
                    treeList.PostEditor();
                    treeList.HideEditor();
                    if (!ImportBinaryFile(tpd)) return;
                    treeList.RefreshNode(treeList.FocusedNode);
                    break;
                default:
                    return;
            }
            // modifiedIds is kept free of duplicates, so pressing buttons again on the same
            // property adds its ID only once.
            if (modifiedIds.Contains(tpd.ID))
                return;
            modifiedIds.Add(tpd.ID);
        }

        /// <summary>
        /// Returns false when there is nothing to type the table by (no value, no type and no
        /// fallback) or when the dialog is cancelled. A single value is wrapped into a one-entry
        /// table, using the property type or else the fallback type. After OK the result is
        /// simplified: zero entries clear the value, and one undated entry becomes a plain value
        /// with its comment. Anything else stays a table, so three entries, or one entry with a
        /// start date, are stored as a PropertyTable.
        /// </summary>
        private bool EditPropertyTable(TreeDeviceProperty tpd, AGInterfaces.PropType type = AGInterfaces.PropType.UNDEFINED)
        {
            treeList.HideEditor();
            if (tpd.Value == null && tpd.Type == AGInterfaces.PropType.UNDEFINED && type == AGInterfaces.PropType.UNDEFINED)
                return false;

            AGInterfaces.PropertyTable table;
            AGInterfaces.PropertyTable current = tpd.Value as AGInterfaces.PropertyTable;
            // The dialog edits a clone, so cancelling leaves the stored table untouched.
            if (current != null)
                table = (AGInterfaces.PropertyTable)current.Clone();
            else
            {
                AGInterfaces.PropertyTableItem item = new AGInterfaces.PropertyTableItem { value = tpd.Value, comment = tpd.Comment };
                table = new AGInterfaces.PropertyTable(tpd.Type != AGInterfaces.PropType.UNDEFINED ? tpd.Type : type);
                table.addEntry(item);
            }

            PropertiesRegistryTableForm frm = new PropertiesRegistryTableForm(autoGraphShell, currentElementGuid, tpd.ID, table, tpd.Name);
            // Size.Empty means no size has been saved yet, so the form keeps its designer size.
            if (ViewSettings.propertyTableFormSize != Size.Empty)
                frm.Size = ViewSettings.propertyTableFormSize;
            AutoGRAPHShell.UI.Extenders.TranslateExtendersUi.TranslateForm(frm);
            // Only Cancel is treated as a rejection; any other dialog result applies the edited
            // table.
            if (frm.ShowDialog(this) == DialogResult.Cancel)
            {
                frm.Dispose();
                return false;
            }

            // The fallback type is adopted only on accept, so a cancelled edit leaves an UNDEFINED
            // property as it was.
            if (tpd.Type == AGInterfaces.PropType.UNDEFINED)
                tpd.Type = type;
            int count = table.Entries.Length;
            if (count == 0)
            {
                tpd.Value = null;
                // With no entries left, CorrectByType is called after the value is set to null.
                tpd.CorrectByType();
            }
            else if (count == 1)
            {
                AGInterfaces.PropertyTableItem single = table.Entries.FirstOrDefault();
                if (single != null && !single.startDT.HasValue && !single.endDT.HasValue)
                {
                    tpd.Value = single.value;
                    tpd.Comment = single.comment;
                }
                else
                    tpd.Value = table;
            }
            else
                tpd.Value = table;
            // The form size is saved only on the accept path; a cancelled dialog does not update
            // it.
            ViewSettings.propertyTableFormSize = frm.Size;
            frm.Dispose();
            return true;
        }
        #endregion

        #region gridview events

        /// <summary>
        /// For the focused row's value column, editing is turned off whenever the row's ID already
        /// appears in tableDeviceProperties. Because AllowEdit is a column-wide option, it follows
        /// whichever row currently has focus. Editor choice for the type and value columns mirrors
        /// the tree handler.
        /// </summary>
        void ProvideGridCellEditor(object sender, CustomRowCellEditEventArgs e)
        {
            TableDeviceProperty tpd;
            GridView gv = sender as GridView;
            if (gv == null || gv.GridControl.ExternalRepository == null)
                return;
            // A direct cast is used here, so a row that is not a TableDeviceProperty throws
            // instead of being skipped.
            tpd = (TableDeviceProperty)gv.GetRow(e.RowHandle);
            if (tpd == null)
                return;

            if (e.Column == this.gridValueColumn && tpd == gv.GetFocusedRow())
            {
                if (tableDeviceProperties.Any(itm => itm.ID == tpd.ID))
                    gridValueColumn.OptionsColumn.AllowEdit = false;
                else
                    gridValueColumn.OptionsColumn.AllowEdit = true;
            }

            if (e.Column == this.gridTypeColumn)
                e.RepositoryItem = (tpd.mdv != null && tpd.mdv.Type == AGInterfaces.GroupNodeType.TREEBASED ? spinEditor : defaultEditor);
            else if (e.Column == this.ValueGridColumn)
                e.RepositoryItem = ((RegistryValuePersistentRepository)gv.GridControl.ExternalRepository).GetRepositoryItem(tpd.Type, tpd.Value);
        }

        void HandleGridButtonPressed(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            TableDeviceProperty tpd = (TableDeviceProperty)gridView.GetFocusedRow();
            if (tpd == null)
                return;

            switch (e.Button.Kind)
            {
                case DevExpress.XtraEditors.Controls.ButtonPredefines.Delete:
                    tpd.Value = null;
                    tpd.Type = AGInterfaces.PropType.UNDEFINED;
                    // Removing the row from tableDeviceProperties makes its value column editable
                    // again under the check in ProvideGridCellEditor.
                    tableDeviceProperties.Remove(tpd);
                    break;
                case DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph:
                    // A value that is not a TareTable is replaced by an empty table before the
                    // dialog opens. The ID is recorded whatever the dialog returns, because
                    // EditTareTable reports no result.
                    if (!(tpd.Value is AGInterfaces.TareTable))
                        tpd.Value = new AGInterfaces.TareTable();
                    EditTareTable((AGInterfaces.TareTable)tpd.Value, tpd.ID);
                    break;
                case DevExpress.XtraEditors.Controls.ButtonPredefines.Up:
                    {
                        // A value that is not a bool is taken as true, so its first toggle stores
                        // false. A stored true becomes false in the same way.
                        bool @checked = (tpd.Value is bool) ? Convert.ToBoolean(tpd.Value) : true;
                        @checked = !@checked;
                        gridView.CloseEditor();
                        tpd.Value = @checked;
                        gridView.BeginUpdate();
                        gridView.RefreshRowCell(gridView.FocusedRowHandle, ValueGridColumn);
                        gridView.EndUpdate();
                        break;
                    }
                case DevExpress.XtraEditors.Controls.ButtonPredefines.OK:
                    if (tpd.Type != AGInterfaces.PropType.BINARY && tpd.Type != AGInterfaces.PropType.RTF_DOCUMENT)
                        return;
                    gridView.PostEditor();
                    gridView.HideEditor();
                    if (!ImportBinaryFile(tpd)) return;
                    break;
                default:
                    return;
            }
            if (!modifiedIds.Contains(tpd.ID))
                modifiedIds.Add(tpd.ID);
        }
        /// <summary>
        /// The taring form edits the passed TareTable directly through CurrentTable, with no clone
        /// and no check of the dialog result. View settings come from the shell's system-level view
        /// settings, or a new instance when none exist. The form's size and window state are
        /// written back to those settings after the form closes.
        /// </summary>
        private void EditTareTable(AGInterfaces.TareTable tt, Guid guid)
        {
            PropertiesRegistryTaringForm afrm;
            DevExpress.XtraGrid.Views.Grid.GridView gv = gridView;
            gv.HideEditor();
            var viewSettings = AGInterfaces.GlobalHolder.AccessShellSettings.GetMySettings(SettingsType.VIEW, ElementType.SHELL, new Guid(),
                InheritType.SYSTEM)
                .OfType<AutoGRAPHShell.Modules.PropertiesRegistry.ViewSettings>().FirstOrDefault() ?? new AutoGRAPHShell.Modules.PropertiesRegistry.ViewSettings();

            afrm = new PropertiesRegistryTaringForm((AGInterfaces.IAutoGRAPHShell)autoGraphShell, guid)
            {
                ViewSettings = viewSettings,
                RightToLeft = this.RightToLeft,
                CurrentTable = tt,
            };
            AutoGRAPHShell.UI.Extenders.TranslateExtendersUi.TranslateForm(afrm);
            afrm.ShowDialog(this);
            // When the form was maximized, RestoreBounds gives the normal-window size, so the
            // saved size is never the full-screen one.
            viewSettings.taringFormSize = (afrm.WindowState != FormWindowState.Maximized ? afrm.Size : afrm.RestoreBounds.Size);
            viewSettings.TaringFormState = afrm.WindowState;
            afrm.Dispose();
        }
        #endregion

        /// <summary>
        /// The open-file filter is chosen by property type: RTF documents see the RTF filter and
        /// every other type sees all files. The whole chosen file becomes a
        /// RegistryPropertyBinaryData holding its bytes and bare file name. The method returns
        /// false on cancel, on a file larger than 10,000,000 bytes, or on any exception.
        /// </summary>
        private bool ImportBinaryFile(DeviceProperty dp)
        {
            if (dp.Type == AGInterfaces.PropType.RTF_DOCUMENT)
                openFileDialog.Filter = SharedDefs.FileFilterRtf;
            else
                openFileDialog.Filter = SharedDefs.FileFilterAll;
            if (openFileDialog.ShowDialog(this) != DialogResult.OK)
                return false;
            try
            {
                using (Stream stream = openFileDialog.OpenFile())
                {
                    // Files above 10,000,000 bytes are rejected with a warning before any buffer
                    // is allocated.
                    if ((stream.Length > 10000000))
                    {
                        DevExpress.XtraEditors.XtraMessageBox.Show(this, StrFileTooLarge, StrWarning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return false;
                    }
                    byte[] bytes = new byte[stream.Length];
                    stream.Read(bytes, 0, bytes.Length);
                    AGInterfaces.RegistryPropertyBinaryData reg = new AGInterfaces.RegistryPropertyBinaryData();
                    reg.content = bytes;
                    // Only the file name is kept; the directory part of the path is dropped.
                    reg.name = System.IO.Path.GetFileName(openFileDialog.FileName);
                    dp.Value = reg;
                    return true;
                }
            }
            catch (Exception) { }
            return false;
        }
        #region buttons events
        /// <summary>
        /// The toolbar item always deletes the selected properties from the tree, never from the
        /// grid.
        /// </summary>
        private void HandleItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DeleteSelectedProperties(treeList);
        }
        #endregion
    }
}
