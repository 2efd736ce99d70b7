/*
 * Handles editing of access rights and roles in the administrative form. A changed access cell is
 * written to its tree node, copied across that module's load-state columns for a level change, and
 * marks the current role as changed. Removing a role deletes it from the lookup's sorted set,
 * clears its settings and selects a neighbouring entry. The file also builds unique entry names,
 * closes the form on Ctrl+W and disposes designer components.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using AGInterfaces.Classes;
using AutoGRAPHShell.UI.Classes;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Calendar;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

namespace AutoGRAPHShell.UI
{
    public partial class AdministrativeForm : CustomSetupForm
    {
        #region Event Handleing
        private void OnAccessValueChanged(
            object sender,
            CellValueChangedEventArgs e)
        {
            // Only cells edited with the state or security-level editors are handled; all other
            // columns keep their default behaviour.
            if (
                (e.Column.ColumnEdit != StateEditor
                    && e.Column.ColumnEdit != SecurityLevelEditor))
            {
                return;
            }

            moduleTree.BeginUpdate();
            // The handler is detached while it calls SetValue itself, so those writes do not
            // re-enter it; it is reattached before EndUpdate.
            moduleTree.CellValueChanging -= OnAccessValueChanged;

            if (e.Column == LevelColumn)
            {
                if (e.Value is int)
                {
                    // Negative level values fall back to SecurityLevel.User.
                    var lev = (int)e.Value >= 0
                                  ? (SecurityLevel)e.Value
                                  : SecurityLevel.User;
                    // Each load state gets one column, every third column from index 4: the first
                    // pass moves counter from 2 to 4 and writes column 4, leaving 5; the second
                    // writes column 7, then 10.
                    int counter = 2;
                    foreach (var module in ((Tuple<InstalledModule, List<ModuleLoadState>>)e.Node.Tag).Item2)
                    {
                        counter += 2;
                        e.Node.SetValue(moduleTree.Columns[counter++], lev);
                    }
                }
            }
            else
                e.Node.SetValue(e.Column, e.Value);

            SetNodeSecurityLevel(e.Node);

            moduleTree.CellValueChanging += OnAccessValueChanged;
            moduleTree.EndUpdate();

            object dataSource;
            // The lookup's data source is detached and reattached around setting ChangesApplied,
            // which rebinds the lookup after the flag changes.
            dataSource = ElementLookUpEditor.DataSource;
            ElementLookUpEditor.DataSource = null;
            CurrentRole.ChangesApplied = true;
            ElementLookUpEditor.DataSource = dataSource;
        }

        private void RemoveSelectedEntry(object sender,
                                         ItemClickEventArgs e)
        {
            var list =
                (SortedSet<AdministrativeEntry>)ElementLookUpEditor.DataSource;
            var lstIndex = 0;
            // This finds the removed role's position, so the entry that moves into that slot can
            // be selected afterwards.
            foreach (var entry in list)
            {
                if (entry == CurrentRole) break;
                lstIndex++;
            }
            list.Remove(CurrentRole);
            // Removing the last of three entries (index 2) leaves two, so the index is clamped to
            // 1; an empty list gives -1 and clears the selection.
            if (lstIndex >= list.Count)
                lstIndex = list.Count - 1;
            UpdateLookUpDropDown(list);
            RemoveRoleSettings(CurrentRole.Name);
            CurrentRole = null;
            ElementSelectorItem.EditValue = lstIndex >= 0 ? list.ElementAt(lstIndex) : null;
        }
        #endregion
        #region Static Functions
        internal static string GenerateUniqueName(string baseName, SortedSet<AdministrativeEntry> toCmp)
        {
            // Tries baseName, then baseName2 up to baseName999; with "Role" and "Role2" taken it
            // returns "Role3", and null if all are taken.
            for (int i = 1; i < 1000; i++)
            {
                var name = baseName;
                if (i > 1)
                    name += i.ToString();
                if (!toCmp.Any(x => x.Name == name))
                    return name;
            }
            return null;
        }
        #endregion


        void HandleCloseShortcut(object sender, KeyEventArgs e)
        {
            var keyCode = e.KeyCode;
            if (keyCode == Keys.W && e.Control)
            {
                Close();
                // Marking the key handled stops Ctrl+W from being processed further once the form
                // closes.
                e.Handled = true;
            }
        }

        #region Dispose
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
