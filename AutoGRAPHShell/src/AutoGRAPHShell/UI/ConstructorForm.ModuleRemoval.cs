/*
 * Removes the selected modules from the installed-module grid and from the running shell.
 * DeleteModuleEventHandler asks for confirmation unless told to skip it. It closes every chosen
 * module, then handles each one in turn: it gathers the modules that link to it, detaches it from
 * the main window, and deletes it through RunAsync. RunAsync wraps each scheme change in begin and
 * end calls and shows a wait cursor. Grid handlers are unhooked before this work and hooked back
 * afterwards, and the small nested classes supply reference-equality predicates that the LINQ
 * queries use.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using AutoGRAPHShell.Classes;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraTab;
using System.Reflection;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors;
using AGInterfaces;
using AGInterfaces.Links;
using AGInterfaces.UI;
using AutoGRAPHShell.UI.Classes;
using DevExpress.XtraGrid.Views.Base;

namespace AutoGRAPHShell.UI
{
    using InstalledModule = AutoGRAPHShell.UI.Classes.InstalledModule;
    using GlobalSettings = AutoGRAPHShell.UI.Classes.GlobalSettings;
    using GlobalSettingsConstructor = AutoGRAPHShell.UI.Classes.GlobalSettingsConstructor;

    public partial class ConstructorForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Nothing happens when no rows are selected or the user answers No. Passing
        /// skipConfirmation as true removes the selection without showing the message box.
        /// </summary>
        public async Task DeleteModuleEventHandler(object sender, bool skipConfirmation)
        {
            // Every filter shares this holder, so each RemoveModule reaches the same
            // ModuleConstructor. That constructor is assigned below, before the first RunAsync
            // call.
            ModuleConstructorHolder holder = new ModuleConstructorHolder();
            int selectedCount = this.installedModulesView.SelectedRowsCount;
            if (selectedCount > 0 && (skipConfirmation || XtraMessageBox.Show(this.str_RemoveModulesQuestion, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes))
            {
                // Closing the editor and unhooking the focus and delete-button handlers stops the
                // grid from reacting while rows vanish. The handlers are hooked back after the
                // removal loop.
                this.installedModulesView.HideEditor();
                this.installedModulesView.FocusedRowChanged -= this.OnFocusedRowChanged;
                this.groupDeleteRepositoryItem.ButtonPressed -= this.ConstructorForm_ActualActionButtonPressed;
                // The focused module is remembered so focus can return to it, or move to a
                // neighbour if it is itself removed.
                InstalledModule current_module = (InstalledModule)this.installedModulesView.GetRow(this.installedModulesView.FocusedRowHandle);
                List<InstalledModule> modulesToDelete = new List<InstalledModule>(selectedCount);
                int[] selectedRows = this.installedModulesView.GetSelectedRows();
                for (int i = 0; i < selectedRows.Length; i++)
                {
                    int selectedRowHandle = selectedRows[i];
                    // Rows that IsXtraModulesViewRowDefault reports as default are skipped. They
                    // are never closed or deleted.
                    if (!this.IsXtraModulesViewRowDefault(this.installedModulesView, selectedRowHandle))
                    {
                        modulesToDelete.Add((InstalledModule)this.installedModulesView.GetRow(selectedRowHandle));
                    }
                }
                // Every module is closed before any is deleted. Linked modules that have no
                // parentModule are closed together with the module that lists them.
                foreach (InstalledModule module in modulesToDelete)
                {
                    if (module.LinkedModules != null)
                    {
                        foreach (InstalledModule installedModule in module.LinkedModules.Where(linkedItem => linkedItem != null && linkedItem.parentModule == null))
                        {
                            installedModule.Module.Close(installedModule.ShellProvider);
                        }
                    }
                    module.Module.Close(module.ShellProvider);
                }
                List<InstalledModule> affectedModules = new List<InstalledModule>();
                // BeginUpdate and EndUpdate are called under the same check, so they stay paired
                // and dock layout updates are batched over the whole loop.
                if (AppState.MainWindow.dockManager.Form != null)
                {
                    AppState.MainWindow.dockManager.BeginUpdate();
                }
                holder.Constructor = new ModuleConstructor(this.globalSettings, this.globalSettingsConstructor);
                foreach (InstalledModule removedModule in modulesToDelete)
                {
                    InstalledModuleFilter filter = new InstalledModuleFilter();
                    filter.Owner = holder;
                    filter.Module = removedModule;
                    if (removedModule.LinkedModules != null)
                    {
                        // Linked modules without a parentModule are added to affectedModules once
                        // each, so their settings are reapplied after the removal.
                        InstalledModule[] linkedModules = removedModule.LinkedModules.Cast<InstalledModule>().ToArray();
                        int linkIndex = 0;
                        while (linkIndex < linkedModules.Length)
                        {
                            InstalledModule installedModule = linkedModules[linkIndex];
                            if (installedModule != null && installedModule.parentModule == null && !affectedModules.Contains(installedModule))
                            {
                                affectedModules.Add(installedModule);
                            }
                            linkIndex++;
                        }
                    }
                    // Any other module, auto-added ones included, whose LinkedModules contain the
                    // removed module is also counted as affected.
                    foreach (InstalledModule otherModule in this.globalSettings.GetModulesIncludesAutoAdded().Where(filter.IsNotTarget))
                    {
                        if (otherModule.LinkedModules != null && otherModule.LinkedModules.Any(filter.IsTarget))
                        {
                            if (!affectedModules.Contains(otherModule))
                            {
                                affectedModules.Add(otherModule);
                            }
                        }
                    }
                    // The active module reference is cleared first, so the removed module is not
                    // left as the active one.
                    if (this.globalSettings.activeModule == removedModule)
                    {
                        this.globalSettings.activeModule = null;
                    }
                    // The module is flagged as deleted, detached from the main window, and loses
                    // its captions before the scheme itself changes.
                    removedModule.deleted = true;
                    AppState.MainWindow.DetachModule(removedModule);
                    if (removedModule.ModuleCaptions != null)
                    {
                        foreach (ModuleCaption caption in from item in removedModule.ModuleCaptions
                                                          where item != null
                                                          select item)
                        {
                            AppState.MainWindow.RemoveModuleCaption(caption);
                        }
                        removedModule.ModuleCaptions = null;
                    }
                    // The index is read while the module is still in installedModules, so its grid
                    // row handle can still be resolved.
                    int moduleIndex = this.globalSettings.installedModules.IndexOf(removedModule);
                    // When the focused module is removed, focus moves to the next visible row, or
                    // to the previous one if there is no next (a negative result). For example,
                    // removing visible row 4 when it is the last row moves focus to row 3.
                    if (current_module == removedModule)
                    {
                        int visibleIndex = this.installedModulesView.GetVisibleIndex(this.installedModulesView.GetRowHandle(moduleIndex));
                        int neighbourVisibleIndex = this.installedModulesView.GetNextVisibleRow(visibleIndex);
                        if (neighbourVisibleIndex < 0)
                        {
                            neighbourVisibleIndex = this.installedModulesView.GetPrevVisibleRow(visibleIndex);
                        }
                        current_module = (InstalledModule)this.installedModulesView.GetRow(this.installedModulesView.GetVisibleRowHandle(neighbourVisibleIndex));
                    }
                    // Each deletion is awaited before the next module is handled, so scheme
                    // changes run one after another.
                    await this.RunAsync(filter.RemoveModule);
                    // A module that was itself removed cannot be updated, so it is dropped from
                    // affectedModules even if another removal added it.
                    affectedModules.Remove(removedModule);
                    // True when no remaining installed module shares this ModuleInfo. The tree
                    // node then shows AvailableModuleImageIndex; otherwise it shows
                    // NewModuleImageIndex.
                    bool notDependOnOtherModules = !this.globalSettings.installedModules.Any(filter.IsSameModule);
                    if (removedModule.ModuleInfo.node != null)
                    {
                        TreeListNode node = removedModule.ModuleInfo.node;
                        int stateImageIndex = notDependOnOtherModules ? AvailableModuleImageIndex : NewModuleImageIndex;
                        // Both the normal and the selected image index are set together, and only
                        // when the state image actually changes.
                        if (stateImageIndex != node.ImageIndex)
                        {
                            node.ImageIndex = (node.SelectImageIndex = stateImageIndex);
                        }
                    }
                    this.groupsGridControl.RefreshDataSource();
                    GlobalSettings.LogInfo("Удален модуль " + removedModule.ModuleInfo.ModuleName, Array.Empty<object>());
                    // References are cleared last, because the log line above still reads
                    // ModuleInfo.
                    removedModule.ClearReferences();
                }
                if (AppState.MainWindow.dockManager.Form != null)
                {
                    AppState.MainWindow.dockManager.EndUpdate();
                }
                // Once the loop ends, categories and scheme lookups are refreshed before the focus
                // handler is hooked back, so the selection update sees the final list.
                AppState.MainWindow.AcceptCategories();
                this.FillSchemeModuleLookUps();
                this.installedModulesView.FocusedRowChanged += this.OnFocusedRowChanged;
                this.SelectInstalledModule(true);
                // Focus goes back to the remembered module, or to its chosen neighbour, by its new
                // index, and that row becomes the only selected one.
                this.installedModulesView.FocusedRowHandle = this.installedModulesView.GetRowHandle(this.globalSettings.installedModules.IndexOf(current_module));
                this.installedModulesView.ClearSelection();
                this.installedModulesView.SelectRow(this.installedModulesView.FocusedRowHandle);
                AppState.RefreshSchemeState();
                // Affected modules are reapplied with the HideNames and HideStrings flags.
                this.ApplyModuleChanges(affectedModules, SettingsType.HideNames | SettingsType.HideStrings);
                this.groupDeleteRepositoryItem.ButtonPressed += this.ConstructorForm_ActualActionButtonPressed;
                this.moduleTreeList.InvalidateNodes();
            }
        }

        /// <summary>
        /// Runs the action through ModifySchemeAsync between BeginSchemeChange and EndSchemeChange.
        /// The finally block ends the scheme change and hides the wait cursor even if the action
        /// throws.
        /// </summary>
        private async Task RunAsync(Action action)
        {
            try
            {
                AppState.MainWindow.BeginSchemeChange();
                this.ShowWaitCursor();
                await this.globalSettings.ModifySchemeAsync(action);
            }
            finally
            {
                AppState.MainWindow.EndSchemeChange();
                this.HideWaitCursor();
            }
        }

        private sealed partial class InstalledModuleFilter
        {
            /// <summary>
            /// Needs Owner.Constructor to be set. The module is deleted through the shared
            /// constructor and then taken out of the main window's opened and docked module
            /// collections.
            /// </summary>
            internal void RemoveModule()
            {
                this.Owner.Constructor.DeleteModule(this.Module);
                AppState.MainWindow.openedModules.Remove(this.Module);
                AppState.MainWindow.dockedModules.Remove(this.Module);
            }

            internal bool IsSameModule(AutoGRAPHShell.InstalledModule module)
            {
                // Compares ModuleInfo by reference, so it is true for any installed instance that
                // shares this module's ModuleInfo object.
                return module.ModuleInfo == this.Module.ModuleInfo;
            }
        }

        /// <summary>
        /// Decides whether a module can satisfy a property link described by LinkInfo.
        /// </summary>
        private sealed class LinkCandidate
        {
            public PropertyLinkInfo LinkInfo;

            /// <summary>
            /// Returns true only for a non-null module that has a parentModule and whose type is
            /// assignable to at least one of the types in LinkedBy. All other modules yield false.
            /// </summary>
            internal bool MatchesLinkedTypes(InstalledModule module)
            {
                ModuleTypeCheck check = new ModuleTypeCheck();
                check.Module = module;
                if (check.Module != null && check.Module.parentModule != null)
                {
                    return this.LinkInfo.LinkedBy.Any(check.IsAssignableToModule);
                }
                return false;
            }
        }

        private sealed class ModuleTypeCheck
        {
            public InstalledModule Module;

            /// <summary>
            /// IsAssignableFrom is true when the module's type equals the given type, derives from
            /// it, or implements it as an interface.
            /// </summary>
            internal bool IsAssignableToModule(Type type)
            {
                return type.IsAssignableFrom(this.Module.ModuleInfo.Type);
            }
        }

        /// <summary>
        /// Holds a target module together with four filter delegates. Each IsTarget method below is
        /// the same reference comparison with TargetModule.
        /// </summary>
        private sealed class LinkContext
        {
            public InstalledModule TargetModule;
            public Func<InstalledModule, bool> SelectFilter;
            public Func<InstalledModule, bool> LinkFilter;
            public Func<InstalledModule, bool> ActiveFilter;
            public Func<InstalledModule, bool> DeleteFilter;

            internal bool IsTarget(InstalledModule module)
            {
                return module == this.TargetModule;
            }

            internal bool IsTargetForLink(InstalledModule module)
            {
                return module == this.TargetModule;
            }

            internal bool IsTargetForDock(InstalledModule module)
            {
                return module == this.TargetModule;
            }

            internal bool IsTargetForTree(InstalledModule module)
            {
                return module == this.TargetModule;
            }

            internal bool IsTargetForClose(InstalledModule module)
            {
                return module == this.TargetModule;
            }

            internal bool IsTargetForRemove(InstalledModule module)
            {
                return module == this.TargetModule;
            }

            internal bool IsTargetForSelect(InstalledModule module)
            {
                return module == this.TargetModule;
            }

            internal bool IsTargetForUpdate(InstalledModule module)
            {
                return module == this.TargetModule;
            }
        }

        /// <summary>
        /// Holds one module and offers two identical predicates that match only that module, by
        /// reference.
        /// </summary>
        private sealed class ForwardLinkItem
        {
            public InstalledModule Module;

            internal bool IsSelected(InstalledModule module)
            {
                return module == this.Module;
            }

            internal bool IsSelectedInList(InstalledModule module)
            {
                return module == this.Module;
            }
        }

        /// <summary>
        /// Holds one module and offers two identical predicates that match only that module, by
        /// reference.
        /// </summary>
        private sealed class BackwardLinkItem
        {
            public InstalledModule Module;

            internal bool IsCurrent(InstalledModule module)
            {
                return module == this.Module;
            }

            internal bool IsPendingModule(InstalledModule module)
            {
                return module == this.Module;
            }
        }
    }
}
