/*
 * Handles module actions in the constructor form's installed-modules grid: keyboard and button
 * commands, inline renaming of a module, copying the current selection into an options store, and
 * relinking the current module's link slots. Return applies module settings, while the Delete key
 * and the Delete editor button both go to DeleteModuleEventHandler with different flags. Renaming
 * sets the name through RunAsync first, then refreshes control state, lookups, linked modules and
 * scheme state, and pushes changes for all installed modules. RelinkModules fills link slots of
 * currentModule from moduleLinks in order. Most members read the shared currentModule field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using AutoGRAPHShell.UI.Classes;

using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;

using AGInterfaces;

namespace AutoGRAPHShell.UI
{
    using InstalledModule = AutoGRAPHShell.UI.Classes.InstalledModule;
    using GlobalSettings = AutoGRAPHShell.UI.Classes.GlobalSettings;
    using GlobalSettingsConstructor = AutoGRAPHShell.UI.Classes.GlobalSettingsConstructor;

    public partial class ConstructorForm : XtraForm
    {
        /// <summary>
        /// Sort key that orders by PrimaryRank, then by SecondaryRank; Label plays no part in the
        /// comparison.
        /// </summary>
        private class GroupSortKey : System.IComparable
        {
            /// <summary>
            /// The secondary rank comes before the primary rank in the argument list.
            /// </summary>
            public GroupSortKey(int secondaryRank, int primaryRank, string label)
            {
                SecondaryRank = secondaryRank;
                PrimaryRank = primaryRank;
                Label = label;
            }

            /// <summary>
            /// Compares by subtraction: primary 2 against 5 gives -3; with equal primaries,
            /// secondary 4 against 1 gives 3. Any other object, null included, returns 1, so this
            /// key sorts after it.
            /// </summary>
            public int CompareTo(object obj)
            {
                if (obj is GroupSortKey)
                {
                    GroupSortKey comparer = (obj as GroupSortKey);

                    int comparsion = PrimaryRank - comparer.PrimaryRank;
                    if (comparsion == 0)
                        comparsion = SecondaryRank - comparer.SecondaryRank;
                    return comparsion;
                }
                return 1;
            }

            public int SecondaryRank, PrimaryRank;
            public string Label;
        }

        /// <summary>
        /// Matches by name only, against the row name held in ConstructorSettings.
        /// </summary>
        private bool MatchesCurrentRow(InstalledModule module)
        {
            return module.Name == ConstructorSettings.CurrentRowModuleName;
        }

        /// <summary>
        /// True when currentModule's type equals or derives from the given type, so currentModule
        /// must be set before this is called.
        /// </summary>
        private bool IsTypeCompatible(Type type)
        {
            return type.IsAssignableFrom(currentModule.ModuleInfo.Type);
        }

        /// <summary>
        /// With no current module the store is left as it was.
        /// </summary>
        private void FillSelection(OptionsFormStore store)
        {
            if (currentModule != null)
            {
                store.selectedClassName = currentModule.ModuleInfo.TypeName;
                store.selectedModuleName = currentModule.Name;
            }
        }

        /// <summary>
        /// Keys are ignored while isBusy is set. Delete does nothing, and stays unhandled, when
        /// exactly one row is selected and the focused row is the default module.
        /// </summary>
        private async void OnKeyDownA(object sender, KeyEventArgs e)
        {
            if (!isBusy)
            {
                switch (e.KeyCode)
                {
                    case Keys.Return:
                        ApplyElementSettings(ElementType.Module);
                        e.Handled = true;
                        break;
                    case Keys.Delete:
                        if (!(installedModulesView.SelectedRowsCount == 1 && IsXtraModulesViewRowDefault(installedModulesView, installedModulesView.FocusedRowHandle)))
                        {
                            await DeleteModuleEventHandler(this, true);
                            e.Handled = true;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Reacts only to edits in the group name column, and does no work when the new value
        /// equals the current name.
        /// </summary>
        private async void OnCellValueChanging(object sender, CellValueChangedEventArgs e)
        {
            GridView view = (GridView)sender;
            if (view.FocusedColumn == groupNameColumn)
            {
                int handle = view.FocusedRowHandle;
                InstalledModule moduleInfo = (InstalledModule)view.GetRow(handle);
                string newName = (string)e.Value;
                if (moduleInfo.Name != newName)
                {
                    // The name is changed before the refresh calls below, so they see the new
                    // name.
                    await RunAsync(() => { moduleInfo.Name = newName; });
                    AppState.ApplyModuleControlState(moduleInfo, true);
                    FillSchemeModuleLookUps();
                    RefreshLinkedModules(true);
                    AppState.RefreshSchemeState();
                    ApplyModuleChanges(globalSettings.installedModules.Cast<InstalledModule>(), SettingsType.Module);
                }
            }
        }

        private async void ShowDefaultNameMessage()
        {
            // A message box appears only when the returned text is not blank.
            var availabilityNotice = await functionCoupling();
            if (!string.IsNullOrWhiteSpace(availabilityNotice))
            {
                XtraMessageBox.Show(availabilityNotice, Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// The Delete button passes false to DeleteModuleEventHandler, where the Delete key passes
        /// true.
        /// </summary>
        private async void ConstructorForm_ActualActionButtonPressed(object sender, ButtonPressedEventArgs e)
        {
            switch (e.Button.Kind)
            {
                case ButtonPredefines.Left:
                case ButtonPredefines.Right:
                    await movingTool(e.Button.Kind);
                    break;
                case ButtonPredefines.Delete:
                    {
                        await DeleteModuleEventHandler(this, false);
                    }
                    break;
            }
        }

        /// <summary>
        /// Walks InstalledModule.PropertiesList with three cursors. linkedIndex steps through
        /// LinkedModules for each property whose LinkedBy accepts the current module's type.
        /// autoLinkedIndex steps through AutoLinkedModules for properties accepted through a linked
        /// module that has a parent. selectionIndex moves through moduleLinks only when a slot is
        /// empty or has no parent. This means moduleLinks needs one entry for each such slot, in
        /// property order. Returns true if any slot was changed.
        /// </summary>
        private bool RelinkModules(List<InstalledModule> collectedModules)
        {
            bool changed = false;
            int linkedIndex = 0;
            int autoLinkedIndex = 0;
            int selectionIndex = 0;

            foreach (var propertyLink in InstalledModule.PropertiesList)
            {
                if (propertyLink.LinkedBy.Any(elem => elem.IsAssignableFrom(currentModule.ModuleInfo.Type)))
                {
                    InstalledModule linkedModule = (InstalledModule)currentModule.LinkedModules[linkedIndex];
                    // A slot whose module has a parentModule is kept, and no moduleLinks entry is
                    // used for it.
                    if (linkedModule == null || linkedModule.parentModule == null)
                    {
                        InstalledModule newInstalledModule = (InstalledModule)moduleLinks[selectionIndex++].iModule;

                        if (linkedModule != newInstalledModule)
                        {
                            currentModule.LinkedModules[linkedIndex] = newInstalledModule;

                            // The current, old and new modules are each added once, so the caller
                            // gets every module whose links changed.
                            if (!collectedModules.Contains(currentModule))
                                collectedModules.Add(currentModule);

                            if (linkedModule != null)
                            {
                                if (!collectedModules.Contains(linkedModule))
                                    collectedModules.Add(linkedModule);
                            }

                            if (newInstalledModule != null)
                            {
                                if (!collectedModules.Contains(newInstalledModule))
                                    collectedModules.Add(newInstalledModule);
                            }

                            // The link is set with a fresh list copy of the modules collected so
                            // far.
                            currentModule.SetLinkForAutoAddedModules(newInstalledModule, propertyLink, collectedModules.Cast<InstalledModule>().ToList());
                            changed = true;
                        }
                    }
                    linkedIndex++;
                }
                else if (currentModule.LinkedModules.Any(elem => elem != null && elem.parentModule != null
                    && propertyLink.LinkedBy.Any(type => type.IsAssignableFrom(elem.ModuleInfo.Type))))
                {
                    // Reached only when the current type does not match but some parented linked
                    // module's type does.
                    InstalledModule autoLinkedModule = (InstalledModule)currentModule.AutoLinkedModules[autoLinkedIndex];
                    if (autoLinkedModule == null || autoLinkedModule.parentModule == null)
                    {
                        InstalledModule newAutoLinkedModule = (InstalledModule)moduleLinks[selectionIndex++].iModule;
                        if (autoLinkedModule != newAutoLinkedModule)
                        {
                            // Unlike the linked branch, modules changed here are not added to
                            // collectedModules.
                            currentModule.AutoLinkedModules[autoLinkedIndex] = newAutoLinkedModule;
                            currentModule.SetLinkForAutoAddedModules(newAutoLinkedModule, propertyLink, collectedModules.Cast<InstalledModule>().ToList());
                            changed = true;
                        }
                    }
                    autoLinkedIndex++;
                }
            }
            return changed;
        }
    }
}
