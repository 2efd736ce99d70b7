/*
 * Keeps a role's per-sheet security levels in step with a two-level tree grid in which each row's
 * tag holds a module and its list of rule entries. Each rule's level sits in its own column, at
 * index 4 for the first rule and 3 further for each later rule. Switching roles first writes the
 * grid's values back into the previously selected role's entries, then loads the new role. A bulk
 * command can set every rule on both levels to one level and recompute each row's summary level.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using AGInterfaces;
using AGInterfaces.Classes;
using AutoGRAPHShell.UI.Classes;
using AutoGRAPHShell.UI.Modules;

using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace AutoGRAPHShell.UI
{
    public partial class AdministrativeForm : CustomSetupForm
    {
        /// <summary>
        /// Handles a change of the selected role. Edits for the role that was selected until now
        /// are saved before selectedRecord is replaced, because afterwards the grid shows the new
        /// role and that role's values would be lost.
        /// </summary>
        void InitializeSecurityView(object Sender, EventArgs E)
        {
            if (selectedRecord != null)
                ApplyRoleSecurity(selectedRecord.Role);

            // Focus handlers are detached while the grid is refilled, so that repopulating it does
            // not raise focus-change work for half-loaded rows.
            treeList.BeginUpdate();
            treeList.FocusedNodeChanged -= OnFocusedNodeChanged;
            treeList.FocusedColumnChanged -= OnFocusedColumnChanged;

            selectedRecord = (RoleEntry)editItem.EditValue;
            LoadRoleSecurity(selectedRecord.Role);

            treeList.FocusedNodeChanged += OnFocusedNodeChanged;
            treeList.FocusedColumnChanged += OnFocusedColumnChanged;
            treeList.EndUpdate();
        }

        /// <summary>
        /// Copies the grid's level cells into each rule's SheetSecurityLevels under a key for
        /// strRole. It updates an existing entry only when the value differs and adds the entry
        /// when it is missing. Only root nodes and their direct children are visited; deeper nodes
        /// are not.
        /// </summary>
        void ApplyRoleSecurity(string strRole)
        {
            SettingsSheetInfo key;
            SecurityLevel value;
            KeyValuePair<SettingsSheetInfo, SecurityLevel> tempItem;

            foreach (TreeListNode node in treeList.Nodes)
            {
                int col = 2;

                foreach (ModuleEntry rule in ((Tuple<InstalledModule, List<ModuleEntry>>)node.Tag).Item2)
                {
                    // The key is cloned from the rule's first existing entry with only the role
                    // swapped, so every rule must already hold at least one entry; First() throws
                    // on an empty dictionary.
                    tempItem = rule.SheetSecurityLevels.First();
                    key = new SettingsSheetInfo(tempItem.Key){ role = strRole }; 

                    // Column walk: col starts at 2, so the first rule reads column 4 and leaves
                    // col at 5, and the second reads column 7. Rules therefore sit three columns
                    // apart.
                    col += 2;
                    value = (SecurityLevel)node.GetValue(treeList.Columns[col++]); 

                    if (rule.SheetSecurityLevels.ContainsKey(key))
                    {
                        if (rule.SheetSecurityLevels[key] != value)
                            rule.SheetSecurityLevels[key] = value;
                    }
                    else
                        rule.SheetSecurityLevels.Add(key, value);
                }


                foreach (TreeListNode nodeChild in node.Nodes)
                {
                    int childCol = 2;

                    foreach (ModuleEntry rule in ((Tuple<InstalledModule, List<ModuleEntry>>)nodeChild.Tag).Item2)
                    {
                        tempItem = rule.SheetSecurityLevels.First();
                        key = new SettingsSheetInfo(tempItem.Key){ role = strRole }; 

                        childCol += 2;
                        value = (SecurityLevel)nodeChild.GetValue(treeList.Columns[childCol++]);

                        if (rule.SheetSecurityLevels.ContainsKey(key))
                        {
                            if (rule.SheetSecurityLevels[key] != value)
                                rule.SheetSecurityLevels[key] = value;
                        }
                        else
                            rule.SheetSecurityLevels.Add(key, value);
                    }
                }
            }
        }

        /// <summary>
        /// Deletes strRole's entry from every rule on the first two tree levels. Remove simply
        /// returns false when the role has no entry, but each rule still needs at least one entry
        /// for First().
        /// </summary>
        void RemoveRoleSecurity(string strRole)
        {
            foreach (TreeListNode node in treeList.Nodes)
            {       

                foreach (ModuleEntry rule in ((Tuple<InstalledModule, List<ModuleEntry>>)node.Tag).Item2)
                {
                    KeyValuePair<SettingsSheetInfo, SecurityLevel> tempItem = rule.SheetSecurityLevels.First();
                    SettingsSheetInfo key = new SettingsSheetInfo(tempItem.Key){ role = strRole };
                    rule.SheetSecurityLevels.Remove(key);
                }


                foreach (TreeListNode childNode in node.Nodes)
                {                   
                    foreach (ModuleEntry rule in ((Tuple<InstalledModule, List<ModuleEntry>>)childNode.Tag).Item2)
                    {
                        KeyValuePair<SettingsSheetInfo, SecurityLevel> tempItem = rule.SheetSecurityLevels.First();
                        SettingsSheetInfo key = new SettingsSheetInfo(tempItem.Key){ role = strRole };
                        rule.SheetSecurityLevels.Remove(key);
                    }
                }
            }
        }

        /// <summary>
        /// Summarises a row's rule levels into levelColumn. A single distinct level yields that
        /// level's index, mixed levels yield -1, and a row with no rules yields null. For example,
        /// levels 1 and 1 give counts [0,2,…] and the cell is set to 1, while levels 0 and 2 give
        /// -1.
        /// </summary>
        void RefreshNodeLevel(TreeListNode e)
        {
            int[] securityLevelTypes = new int[Enum.GetValues(typeof(SecurityLevel)).Length];
            int col = 2;

            foreach (ModuleEntry rule in ((Tuple<InstalledModule, List<ModuleEntry>>)e.Tag).Item2)
            {
                col += 2;
                // The enum value is used directly as an array index, so this relies on
                // SecurityLevel values running from 0 without gaps.
                securityLevelTypes[(int)(SecurityLevel)e.GetValue(treeList.Columns[col++])]++;
            }

            int[] count = securityLevelTypes;
            int countUnique = count.Count(s => s != 0);
            if (countUnique == 1)
                e.SetValue(levelColumn, Array.FindIndex(count, s => s != 0));
            else if (countUnique > 1)
                e.SetValue(levelColumn, -1);
            else
                e.SetValue(levelColumn, null);
        }

        /// <summary>
        /// Applies the level named by the clicked item's tag to every rule cell on both tree levels
        /// after the user confirms. It then refreshes each row's summary level.
        /// </summary>
        void OnSecurityLevelItemClick(object sender, ItemClickEventArgs e)
        {
            if (XtraMessageBox.Show(str_SetQuestion, Text,System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) != DialogResult.Yes)
                return;

            treeList.BeginUpdate();
            // The cell-change handler is detached so that these programmatic writes are not
            // handled as user edits; it is reattached after the loop.
            treeList.CellValueChanging -= OnCellValueChanged;

            SecurityLevel securityLevel = (SecurityLevel)System.Enum.Parse(typeof(SecurityLevel), e.Item.Tag.ToString());
        
            bool updated = false;

            for (int a = 0; a < treeList.Nodes.Count; a++)
            {
                TreeListNode node = treeList.Nodes[a];
                int col = 2;

                foreach (ModuleEntry rule in ((Tuple<InstalledModule, List<ModuleEntry>>)node.Tag).Item2)
                {
                    col += 2;

                    // Only cells that actually differ are written, so updated stays false, and the
                    // record is not marked modified, when every rule already had this level.
                    if ((SecurityLevel)node.GetValue(treeList.Columns[col]) != securityLevel)
                    {
                        node.SetValue(treeList.Columns[col], securityLevel);
                        updated = true;
                    }

                    col++;
                }

                RefreshNodeLevel(node);

                for (int a1 = 0; a1 < node.Nodes.Count; a1++)
                {
                    TreeListNode childnode = node.Nodes[a1];
                    int childCol = 2;

                    foreach (ModuleEntry rule in ((Tuple<InstalledModule, List<ModuleEntry>>)childnode.Tag).Item2)
                    {
                        childCol += 2;

                        if ((SecurityLevel)childnode.GetValue(treeList.Columns[childCol]) != securityLevel)
                        {
                            childnode.SetValue(treeList.Columns[childCol], securityLevel);
                            updated = true;
                        }

                        childCol++;
                    }

                    RefreshNodeLevel(childnode);
                }
            }

            treeList.CellValueChanging += OnCellValueChanged;
            treeList.EndUpdate();

            if (updated == true)
            {
                // Clearing and restoring the same data source around the IsModified change makes
                // the lookup editor rebind to the list.
                object securityLevels = lookUpEdit.DataSource;

                lookUpEdit.DataSource = null;
                selectedRecord.IsModified = true;
                lookUpEdit.DataSource = securityLevels;
            }
        }
    }
}
