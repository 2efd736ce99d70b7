using System;
using System.Collections.Generic;
using System.Linq;
using AGInterfaces;
using AGInterfaces.Classes;
using DevExpress.XtraTreeList.Nodes;

namespace AutoGRAPHShell.UI
{
    public partial class AdministrativeForm
    {
        /// <summary>
        /// The kinds of elements whose sheets the form lists besides the options (ElementType.Options), in the
        /// order PopulateSettingsTree asks for them.
        /// </summary>
        private static readonly ElementType[] SheetElementTypes =
        {
            ElementType.Device, ElementType.GeoFence, ElementType.Driver, ElementType.SystemCommand, ElementType.Task
        };

        /// <summary>Place of the kind of elements among the sheets' kinds (the options first, then SheetElementTypes): picks the sheet's image.</summary>
        private static int SheetRank(ElementType elementType)
        {
            return elementType == ElementType.Options ? 0 : Array.IndexOf(SheetElementTypes, elementType) + 1;
        }

        /// <summary>The element and settings kind whose sheets AddModuleControls collects.</summary>
        private sealed class ElementSettingsKey
        {
            public SettingsType SettingsKind;
            public ElementType ElementKind;
        }

        /// <summary>Picks the security levels the module holds for one sheet (of the kind, any role).</summary>
        private sealed class SecurityEntryFilter
        {
            public ElementSettingsKey TypeFilter;
            public string SheetName;

            public bool MatchesSheet(KeyValuePair<SettingsSheetInfo, SecurityLevel> pair)
            {
                return pair.Key.elementType == TypeFilter.ElementKind && pair.Key.settingsType == TypeFilter.SettingsKind
                    && pair.Key.sheetName == SheetName;
            }
        }

        private sealed class DelegateCache
        {
            public static readonly DelegateCache Instance = new DelegateCache();

            public bool IsNotNull(AGInterfaces.UI.ModuleControl control)
            {
                return control != null;
            }
        }

        /// <summary>The roles the form lists when the settings are saved.</summary>
        private sealed class RoleSet
        {
            public SortedSet<RoleEntry> Roles;
        }

        /// <summary>
        /// Which security levels a module class keeps when the form saves: IsAllowed is true for a level to drop,
        /// one of a role no longer listed or of a sheet none of the class's entries shows.
        /// </summary>
        private sealed class ModuleSyncContext
        {
            public RoleSet RoleSet;
            public List<ModuleEntry> Modules;

            public bool IsAllowed(SettingsSheetInfo key)
            {
                return IsDropped(key, RoleSet, Modules);
            }

            internal static bool IsDropped(SettingsSheetInfo key, RoleSet roleSet, List<ModuleEntry> modules)
            {
                if (!roleSet.Roles.Any(role => role.Role == key.role))
                    return true;
                return !modules.Any(entry => entry.SheetSecurityLevels.Keys.Any(sheet => sheet.elementType == key.elementType
                    && sheet.settingsType == key.settingsType && sheet.sheetName == key.sheetName));
            }
        }

        /// <summary>The same for a module of the class: the roles come from the class's context.</summary>
        private sealed class ClassSyncContext
        {
            public ModuleSyncContext SheetAccessFilter;
            public List<ModuleEntry> Modules;

            public bool IsAllowed(SettingsSheetInfo key)
            {
                return ModuleSyncContext.IsDropped(key, SheetAccessFilter.RoleSet, Modules);
            }
        }

        /// <summary>Shows the role's levels in the level cells of every node (a sheet without one shows the lowest level).</summary>
        private void LoadRoleSecurity(string role)
        {
            foreach (TreeListNode node in treeList.Nodes)
            {
                LoadRoleSecurity(node, role);
                foreach (TreeListNode childNode in node.Nodes)
                    LoadRoleSecurity(childNode, role);
            }
        }

        private void LoadRoleSecurity(TreeListNode node, string role)
        {
            int col = 2;
            foreach (ModuleEntry rule in ((Tuple<InstalledModule, List<ModuleEntry>>)node.Tag).Item2)
            {
                col += 2;
                node.SetValue(treeList.Columns[col++], rule.SheetSecurityLevels.FirstOrDefault(pair => pair.Key.role == role).Value);
            }
            RefreshNodeLevel(node);
        }

        /// <summary>
        /// Notes the sheet of the focused cell (the focused node's entry of the focused column's group) and shows
        /// it once the focus rests (OnRefreshTimerTick).
        /// </summary>
        private void UpdateFocusedCellInfo()
        {
            ModuleEntry entry = null;
            TreeListNode node = treeList.FocusedNode;
            if (node != null)
            {
                List<ModuleEntry> entries = ((Tuple<InstalledModule, List<ModuleEntry>>)node.Tag).Item2;
                int group = treeList.FocusedColumn != null ? Math.Max(0, (treeList.FocusedColumn.AbsoluteIndex - 2) / 3) : 0;
                if (group < entries.Count)
                    entry = entries[group];
            }
            sourceElement = entry;
            if (sourceElement == targetElement)
            {
                StopRefreshTimer();
                progressPanel.Visible = false;
                return;
            }
            progressPanel.Visible = true;
            StartRefreshTimer();
        }

        private void OnRefreshTimerTick(object sender, EventArgs e)
        {
            StopRefreshTimer();
            ShowModuleControl(sourceElement);
            targetElement = sourceElement;
            progressPanel.Visible = false;
        }

        /// <summary>The OK and Apply buttons work once a role is chosen.</summary>
        private void enableBtnApply()
        {
            applyButton.Enabled = saveButton.Enabled = selectedRecord != null;
        }
    }
}
