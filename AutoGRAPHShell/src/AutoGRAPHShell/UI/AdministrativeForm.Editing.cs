/*
 * Keeps the role security tree and the role lookup in step while roles are edited or removed. A
 * level change on the tree is copied to the node's module columns, and the selected role is
 * flagged as modified. Removing a role drops it from the lookup's sorted set and selects a
 * neighbouring role. Ctrl+W closes the form.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using AGInterfaces.Classes;
using AGInterfaces.UI;
using AutoGRAPHShell.UI.Classes;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;

namespace AutoGRAPHShell.UI
{
    public partial class AdministrativeForm : CustomSetupForm
    {
        private void OnCellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            // Only edits made through either level editor are handled; other cells are left alone.
            if (e.Column.ColumnEdit != levelColumnEditor && e.Column.ColumnEdit != levelEditor)
                return;

            treeList.BeginUpdate();
            // Detached while values are written so SetValue does not re-enter this handler; it is
            // reattached before EndUpdate.
            treeList.CellValueChanging -= new CellValueChangedEventHandler(OnCellValueChanged);
            if (e.Column == levelColumn)
            {
                if (e.Value is int)
                {
                    // Negative integers map to SecurityLevel.NA.
                    var sl = (int)e.Value >= 0 ? (SecurityLevel)e.Value : SecurityLevel.NA;
                    // Loop through all modules
                    var offset = 2;
                    // Each module moves offset by three: the first module writes column 4, the
                    // second column 7, the third column 10.
                    foreach (var unused in ((Tuple<InstalledModule, List<ModuleEntry>>)e.Node.Tag).Item2)
                    {
                        offset += 2;
                        e.Node.SetValue(treeList.Columns[offset++], sl);
                    }
                }
            }
            else
            {
                //All others simply change the value.
                e.Node.SetValue(e.Column, e.Value);
            }

            RefreshNodeLevel(e.Node);
            treeList.CellValueChanging += new CellValueChangedEventHandler(OnCellValueChanged);
            treeList.EndUpdate();

            // Clearing and restoring DataSource around IsModified makes the lookup rebind to the
            // flagged record.
            var src = ((RepositoryItemLookUpEditBase)lookUpEdit).DataSource;
            ((RepositoryItemLookUpEditBase)lookUpEdit).DataSource = null;
            selectedRecord.IsModified = true;
            ((RepositoryItemLookUpEditBase) lookUpEdit).DataSource = src;
        }

        /// <summary>
        /// Deletes the currently selected role from the list.
        /// </summary>
        private void RemoveSelectedRecord(object sender, ItemClickEventArgs e)
        {
            var src = (SortedSet<RoleEntry>) ((RepositoryItemLookUpEditBase) lookUpEdit).DataSource;
            // Finds the removed role's position so the role now at that position is selected
            // afterwards.
            var idx = 0;
            foreach (var usr in src)
            {
                if (usr == selectedRecord)
                    break;
                idx++;
            }
            src.Remove(selectedRecord);
            // Clamps to the new last entry: with three roles, removing the third (idx 2) leaves
            // two, so idx becomes 1.
            if (idx >= src.Count)
                idx = src.Count - 1;
            UpdateLookUpDropDown(src);
            RemoveRoleSecurity(selectedRecord.Role);

            selectedRecord = null;
            editItem.EditValue = src.ElementAt(idx);
        }

        private void HandleEscapeKey(object sender, KeyEventArgs e)
        {
            if ((e.KeyCode == Keys.W) && e.Control)
            {
                Close();
                e.Handled = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
