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
        public async Task DeleteModuleEventHandler(object sender, bool skipConfirmation)
        {
            ModuleConstructorHolder holder = new ModuleConstructorHolder();
            int selectedCount = this.installedModulesView.SelectedRowsCount;
            if (selectedCount > 0 && (skipConfirmation || XtraMessageBox.Show(this.str_RemoveModulesQuestion, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes))
            {
                this.installedModulesView.HideEditor();
                this.installedModulesView.FocusedRowChanged -= this.OnFocusedRowChanged;
                this.groupDeleteRepositoryItem.ButtonPressed -= this.ConstructorForm_ActualActionButtonPressed;
                InstalledModule current_module = (InstalledModule)this.installedModulesView.GetRow(this.installedModulesView.FocusedRowHandle);
                List<InstalledModule> list = new List<InstalledModule>(selectedCount);
                int[] selectedRows = this.installedModulesView.GetSelectedRows();
                for (int i = 0; i < selectedRows.Length; i++)
                {
                    int num = selectedRows[i];
                    if (!this.IsXtraModulesViewRowDefault(this.installedModulesView, num))
                    {
                        list.Add((InstalledModule)this.installedModulesView.GetRow(num));
                    }
                }
                foreach (InstalledModule module in list)
                {
                    if (module.LinkedModules != null)
                    {
                        foreach (InstalledModule installedModule in module.LinkedModules.Where(module2 => module2 != null && module2.parentModule == null))
                        {
                            installedModule.Module.Close(installedModule.ShellProvider);
                        }
                    }
                    module.Module.Close(module.ShellProvider);
                }
                List<InstalledModule> list2 = new List<InstalledModule>();
                if (AppState.MainWindow.dockManager.Form != null)
                {
                    AppState.MainWindow.dockManager.BeginUpdate();
                }
                holder.Constructor = new ModuleConstructor(this.globalSettings, this.globalSettingsConstructor);
                foreach (InstalledModule module2 in list)
                {
                    InstalledModuleFilter filter = new InstalledModuleFilter();
                    filter.Owner = holder;
                    filter.Module = module2;
                    if (module2.LinkedModules != null)
                    {
                        InstalledModule[] linkedModules = module2.LinkedModules.Cast<InstalledModule>().ToArray();
                        int num3 = 0;
                        while (num3 < linkedModules.Length)
                        {
                            InstalledModule installedModule = linkedModules[num3];
                            if (installedModule != null && installedModule.parentModule == null && !list2.Contains(installedModule))
                            {
                                list2.Add(installedModule);
                            }
                            num3++;
                        }
                    }
                    foreach (InstalledModule iModule2 in this.globalSettings.GetModulesIncludesAutoAdded().Where(filter.IsNotTarget))
                    {
                        if (iModule2.LinkedModules != null && iModule2.LinkedModules.Any(filter.IsTarget))
                        {
                            if (!list2.Contains(iModule2))
                            {
                                list2.Add(iModule2);
                            }
                        }
                    }
                    if (this.globalSettings.activeModule == module2)
                    {
                        this.globalSettings.activeModule = null;
                    }
                    module2.deleted = true;
                    AppState.MainWindow.DetachModule(module2);
                    if (module2.ModuleCaptions != null)
                    {
                        foreach (ModuleCaption caption in from item in module2.ModuleCaptions
                                                          where item != null
                                                          select item)
                        {
                            AppState.MainWindow.RemoveModuleCaption(caption);
                        }
                        module2.ModuleCaptions = null;
                    }
                    int moduleIndex = this.globalSettings.installedModules.IndexOf(module2);
                    if (current_module == module2)
                    {
                        int visibleIndex = this.installedModulesView.GetVisibleIndex(this.installedModulesView.GetRowHandle(moduleIndex));
                        int num = this.installedModulesView.GetNextVisibleRow(visibleIndex);
                        if (num < 0)
                        {
                            num = this.installedModulesView.GetPrevVisibleRow(visibleIndex);
                        }
                        current_module = (InstalledModule)this.installedModulesView.GetRow(this.installedModulesView.GetVisibleRowHandle(num));
                    }
                    await this.RunAsync(filter.RemoveModule);
                    list2.Remove(module2);
                    bool notDependOnOtherModules = !this.globalSettings.installedModules.Any(filter.IsSameModule);
                    if (module2.ModuleInfo.node != null)
                    {
                        TreeListNode node = module2.ModuleInfo.node;
                        int num4 = notDependOnOtherModules ? 1 : 2;
                        if (num4 != node.ImageIndex)
                        {
                            node.ImageIndex = (node.SelectImageIndex = num4);
                        }
                    }
                    this.groupsGridControl.RefreshDataSource();
                    GlobalSettings.LogInfo("Удален модуль " + module2.ModuleInfo.ModuleName, Array.Empty<object>());
                    module2.ClearReferences();
                }
                if (AppState.MainWindow.dockManager.Form != null)
                {
                    AppState.MainWindow.dockManager.EndUpdate();
                }
                AppState.MainWindow.AcceptCategories();
                this.FillSchemeModuleLookUps();
                this.installedModulesView.FocusedRowChanged += this.OnFocusedRowChanged;
                this.SelectInstalledModule(true);
                this.installedModulesView.FocusedRowHandle = this.installedModulesView.GetRowHandle(this.globalSettings.installedModules.IndexOf(current_module));
                this.installedModulesView.ClearSelection();
                this.installedModulesView.SelectRow(this.installedModulesView.FocusedRowHandle);
                AppState.RefreshSchemeState();
                this.ApplyModuleChanges(list2, SettingsType.HideNames | SettingsType.HideStrings);
                this.groupDeleteRepositoryItem.ButtonPressed += this.ConstructorForm_ActualActionButtonPressed;
                this.moduleTreeList.InvalidateNodes();
            }
        }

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
            internal void RemoveModule()
            {
                this.Owner.Constructor.DeleteModule(this.Module);
                AppState.MainWindow.openedModules.Remove(this.Module);
                AppState.MainWindow.dockedModules.Remove(this.Module);
            }

            internal bool IsSameModule(AutoGRAPHShell.InstalledModule module)
            {
                return module.ModuleInfo == this.Module.ModuleInfo;
            }
        }

        private sealed class LinkCandidate
        {
            public PropertyLinkInfo LinkInfo;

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

            internal bool IsAssignableToModule(Type type)
            {
                return type.IsAssignableFrom(this.Module.ModuleInfo.Type);
            }
        }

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
