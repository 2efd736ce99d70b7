/*
 * Keeps a tree grid of installed modules in step with per-role access levels stored in each
 * module's settings sheets. Each top-level node and each of its child nodes carries a Tag tuple
 * whose second item lists the module's ModuleLoadState sheets, and every method maps sheet n to a
 * tree column through the same index walk. Selecting a role first writes the grid back into the
 * sheets under the previous role, then reloads the grid from the sheets for the new role. Removing
 * a role deletes its entries from the sheets. A toolbar command sets every sheet column to one
 * level and marks the current role as modified, and each node's summary level column is recomputed
 * after its cells change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Utils;

using AGInterfaces;
using AGInterfaces.Classes;

using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using AutoGRAPHShell.UI.Classes;
using DevExpress.XtraEditors.Repository;

namespace AutoGRAPHShell.UI
{
    public partial class AdministrativeForm : CustomSetupForm
    {
        /// <summary>
        /// Order matters here: the grid still holds the previous role's values, so they are saved
        /// under CurrentRole before it is replaced. On the first selection CurrentRole is null and
        /// nothing is saved.
        /// </summary>
        void OnRoleSelected(object sender, EventArgs e)
        {
            if (CurrentRole != null)
                SaveRoleSettings(CurrentRole.Name);

            moduleTree.BeginUpdate();
            // Focus handlers are detached while values are rewritten and reattached afterwards, so
            // repopulating the nodes does not fire them.
            moduleTree.FocusedNodeChanged -= HandleFocusedNodeChanged;
            moduleTree.FocusedColumnChanged -= HandleFocusedColumnChanged;

            CurrentRole = (AdministrativeEntry)ElementSelectorItem.EditValue;

            ApplyRoleToNodes(CurrentRole.Name);
            moduleTree.FocusedNodeChanged += HandleFocusedNodeChanged;
            moduleTree.FocusedColumnChanged += HandleFocusedColumnChanged;
            moduleTree.EndUpdate();
        }

        /// <summary>
        /// Fills the sheet columns of top-level nodes and their direct children from each sheet's
        /// entry whose key role equals roleName, then recomputes each node's summary level. Deeper
        /// nodes are not visited.
        /// </summary>
        void ApplyRoleToNodes(string roleName)
        {
            for (Int32 i = 0; i < moduleTree.Nodes.Count; i++)
            {
                TreeListNode mainLevelNode = moduleTree.Nodes[i];
                // Sheet columns are every third column from index 4: the start value of 2 gets +2
                // before each read and +1 after it, so sheets 0, 1 and 2 land on columns 4, 7 and
                // 10. SaveRoleSettings, SetNodeSecurityLevel and OnSecurityLevelClick repeat this
                // walk and must stay in step with it.
                Int32 columnNo = 2;

                foreach (ModuleLoadState settingInfo in (((Tuple<InstalledModule, List<ModuleLoadState>>)mainLevelNode.Tag).Item2))
                {
                    columnNo += 2;
                    TreeListColumn column = moduleTree.Columns[columnNo++];
                    // When the sheet has no entry for the role, FirstOrDefault yields a default
                    // pair, so the cell gets the default level value rather than keeping its old
                    // one.
                    mainLevelNode.SetValue(column, settingInfo.Settings.FirstOrDefault(x => x.Key.role == roleName).Value);
                }

                SetNodeSecurityLevel(mainLevelNode);
                for (Int32 j = 0; j < mainLevelNode.Nodes.Count; j++)
                {
                    TreeListNode subLevelNode = mainLevelNode.Nodes[j];
                    Int32 subColumnNo = 2;
                    foreach (ModuleLoadState settingInfo in (((Tuple<InstalledModule, List<ModuleLoadState>>)subLevelNode.Tag).Item2))
                    {
                        subColumnNo += 2;
                        TreeListColumn column = moduleTree.Columns[subColumnNo++];
                        subLevelNode.SetValue(column, settingInfo.Settings.FirstOrDefault(x => x.Key.role == roleName).Value);
                    }

                    SetNodeSecurityLevel(subLevelNode);
                }
            }
        }

        /// <summary>
        /// Copies the grid's sheet columns back into the sheets under roleName, for top-level nodes
        /// and their children, using the same column walk as ApplyRoleToNodes.
        /// </summary>
        void SaveRoleSettings(String roleName)
        {
            foreach (TreeListNode mainLevelNode in moduleTree.Nodes)
            {
                Int32 currentColumn = 2;
                foreach (ModuleLoadState settingInfo in (((Tuple<InstalledModule, List<ModuleLoadState>>)mainLevelNode.Tag).Item2))
                {
                    // The key is built by copying the sheet's first existing key and replacing
                    // only its role. Each sheet therefore needs at least one entry, since First
                    // throws on an empty one, and the lookup relies on SettingsSheetInfo equality
                    // to match an earlier entry for that role.
                    var baseSettings = settingInfo.Settings.First();
                    SettingsSheetInfo selectedSettingInfo = new SettingsSheetInfo(baseSettings.Key) { role = roleName };

                    currentColumn += 2;
                    SecurityLevel selectedColumnRights = (SecurityLevel)mainLevelNode.GetValue(moduleTree.Columns[currentColumn++]);

                    // An existing entry is overwritten only when the level differs; a role with no
                    // entry yet gets one added.
                    if (settingInfo.Settings.ContainsKey(selectedSettingInfo))
                    {
                        if (settingInfo.Settings[selectedSettingInfo] != selectedColumnRights)
                            settingInfo.Settings[selectedSettingInfo] = selectedColumnRights;
                    }
                    else
                        settingInfo.Settings.Add(selectedSettingInfo, selectedColumnRights);
                }

                foreach (TreeListNode subLevelNode in mainLevelNode.Nodes)
                {
                    Int32 subCurrentColumn = 2;
                    foreach (ModuleLoadState settingInfo in (((Tuple<InstalledModule, List<ModuleLoadState>>)subLevelNode.Tag).Item2))
                    {
                        var baseSettings = settingInfo.Settings.First();
                        SettingsSheetInfo selectedSettingInfo = new SettingsSheetInfo(baseSettings.Key) { role = roleName };

                        subCurrentColumn += 2;
                        SecurityLevel subSelectedColumnRights = (SecurityLevel)subLevelNode.GetValue(moduleTree.Columns[subCurrentColumn++]);

                        if (settingInfo.Settings.ContainsKey(selectedSettingInfo))
                        {
                            if (settingInfo.Settings[selectedSettingInfo] != subSelectedColumnRights)
                                settingInfo.Settings[selectedSettingInfo] = subSelectedColumnRights;
                        }
                        else
                            settingInfo.Settings.Add(selectedSettingInfo, subSelectedColumnRights);
                    }
                }
            }
        }

        /// <summary>
        /// Summarises a node's sheet columns in LevelColumn. columnResult counts how many sheets
        /// use each level, indexed by the enum's integer value, so the enum values must run from 0
        /// to its member count minus one.
        /// </summary>
        void SetNodeSecurityLevel(TreeListNode node)
        {
            uint columnCount = (uint)Enum.GetValues(typeof(SecurityLevel)).Length;
            UInt32[] columnResult = new UInt32[columnCount];

            Int32 columnNo = 2;
            foreach (ModuleLoadState settingInfo in (((Tuple<InstalledModule, List<ModuleLoadState>>)node.Tag).Item2))
            {
                columnNo += 2;
                SecurityLevel selectedColumnRights = (SecurityLevel)node.GetValue(moduleTree.Columns[columnNo++]);
                columnResult[(Int32)selectedColumnRights] += 1;
            }

            // If only one distinct level is used, its index is stored: levels 2 and 2 leave only
            // index 2 non-zero and store 2. Levels 1 and 2 store -1 for a mix, and a node with no
            // sheets stores null.
            if ((Int32)columnResult.Count(x => x != 0) == 1)
                node.SetValue(LevelColumn, Array.FindIndex(columnResult, x => x != 0));
            else if ((Int32)columnResult.Count(x => x != 0) > 1)
                node.SetValue(LevelColumn, -1);
            else
                node.SetValue(LevelColumn, null);
        }

        /// <summary>
        /// Deletes the entry keyed by removedRoleName from every sheet of top-level nodes and their
        /// children, building the key the same way as SaveRoleSettings. A sheet without such an
        /// entry is left as it is.
        /// </summary>
        void RemoveRoleSettings(string removedRoleName)
        {
            //Перебираем состав установленных модулей.
            foreach (TreeListNode mainLevelNode in moduleTree.Nodes)
            {
                //Перебираем состав инсталлированных листов настроек модуля.
                foreach (ModuleLoadState settingInfo in (((Tuple<InstalledModule, List<ModuleLoadState>>)mainLevelNode.Tag).Item2))
                {
                    //Копируем найденный лист настроек, подставляя в него заменяемое имя роли.
                    var baseSettings = settingInfo.Settings.First();
                    var selectedSettingInfo = new SettingsSheetInfo(baseSettings.Key) { role = removedRoleName };

                    bool r = settingInfo.Settings.Remove(selectedSettingInfo);
                }

                foreach (TreeListNode subNode in mainLevelNode.Nodes)
                {
                    //Перебираем состав инсталлированных листов настроек модуля.
                    foreach (ModuleLoadState settingInfo in (((Tuple<InstalledModule, List<ModuleLoadState>>)subNode.Tag).Item2))
                    {
                        var baseSettings = settingInfo.Settings.First();
                        var selectedSettingInfo = new SettingsSheetInfo(baseSettings.Key) { role = removedRoleName };

                        bool r = settingInfo.Settings.Remove(selectedSettingInfo);
                    }
                }
            }
        }

        /// <summary>
        /// After a Yes confirmation, sets every sheet column of top-level nodes and their children
        /// to the level named by the clicked item's Tag, which must parse as a SecurityLevel name
        /// or value. The sheets themselves are not updated here; the grid values reach them through
        /// SaveRoleSettings on the next role change.
        /// </summary>
        void OnSecurityLevelClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (DevExpress.XtraEditors.XtraMessageBox.Show(str_SetQuestion, this.Text, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) != System.Windows.Forms.DialogResult.Yes)
                return;

            moduleTree.BeginUpdate();
            // CellValueChanging is detached so the programmatic SetValue calls do not run
            // OnAccessValueChanged for each cell.
            moduleTree.CellValueChanging -= OnAccessValueChanged;
            SecurityLevel istensityRight = (SecurityLevel)Enum.Parse(typeof(SecurityLevel), e.Item.Tag.ToString());
            Boolean modified = false;
            //Перебираем состав установленных модулей.
            for (Int32 i = 0; i < moduleTree.Nodes.Count; i++)
            {
                //Управляем уровнем настроек модулей.
                TreeListNode mainLevelNode = moduleTree.Nodes[i];

                Int32 columnNo = 2;
                foreach (ModuleLoadState settingInfo in (((Tuple<InstalledModule, List<ModuleLoadState>>)mainLevelNode.Tag).Item2))
                {
                    columnNo += 2;

                    // Both branches advance columnNo by one, keeping the same 4, 7, 10 column
                    // walk. modified becomes true only if some cell actually changed.
                    if ((SecurityLevel)mainLevelNode.GetValue(moduleTree.Columns[columnNo]) != istensityRight)
                    {
                        mainLevelNode.SetValue(moduleTree.Columns[columnNo++], istensityRight);
                        modified = true;
                    }
                    else
                        columnNo++;
                }
                SetNodeSecurityLevel(mainLevelNode);

                for (Int32 j = 0; j < mainLevelNode.Nodes.Count; j++)
                {
                    //Управляем уровнем настроек модулей.
                    TreeListNode subLevelNode = mainLevelNode.Nodes[j];

                    Int32 subColumnNo = 2;
                    foreach (ModuleLoadState subSettingInfo in (((Tuple<InstalledModule, List<ModuleLoadState>>)subLevelNode.Tag).Item2))
                    {
                        subColumnNo += 2;
                        // Same comparison and single-step advance as for the top-level node,
                        // applied to each child's sheet columns.
                        if ((SecurityLevel)subLevelNode.GetValue(moduleTree.Columns[subColumnNo]) != istensityRight)
                        {
                            subLevelNode.SetValue(moduleTree.Columns[subColumnNo++], istensityRight);
                            modified = true;
                        }
                        else
                            subColumnNo++;
                    }

                    SetNodeSecurityLevel(subLevelNode);
                }
            }

            moduleTree.CellValueChanging += OnAccessValueChanged;
            moduleTree.EndUpdate();
            // Marks the current role as modified and rebinds the lookup editor to the same data
            // source by clearing it and setting it back, so the editor re-reads its items.
            if (modified)
            {
                Object currentValue = ElementLookUpEditor.DataSource;
                ElementLookUpEditor.DataSource = null;
                CurrentRole.Modified = true;
                ElementLookUpEditor.DataSource = currentValue;
            }
        }
    }
}
