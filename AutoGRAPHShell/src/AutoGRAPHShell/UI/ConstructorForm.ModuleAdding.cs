/*
 * Adds a module to the current scheme and keeps the constructor form in step with it.
 * RefreshModules locks the main window and shows a wait cursor around AddConfiguration_Click. That
 * method installs the module class of the focused tree node, sends change notifications for the
 * new module and its linked modules, refreshes the lookups, grid and scheme state, and then
 * reports any collected errors. RelinkCurrentModule runs a relink pass before it recomputes links,
 * and RefreshScheme imports the scheme picked in the lookup. The nested classes each hold one
 * captured value for a LINQ predicate, and LinkApplier writes the checked wizard options into
 * module link tables.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.Links;
using AutoGRAPHShell.Extenders;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.UI.Classes;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Nodes;
using NLog;

namespace AutoGRAPHShell.UI
{
    using InstalledModule = AutoGRAPHShell.UI.Classes.InstalledModule;
    using GlobalSettings = AutoGRAPHShell.UI.Classes.GlobalSettings;
    using GlobalSettingsConstructor = AutoGRAPHShell.UI.Classes.GlobalSettingsConstructor;

    public partial class ConstructorForm : XtraForm
    {
        /// <summary>
        /// collectedModules starts empty, so when the current module has no LinkedModules nothing
        /// is relinked, but ComputeLinks and ApplyModuleChanges still run with the empty list.
        /// </summary>
        private async void RelinkCurrentModule()
        {
            var linkContext = new LinkScanContext();
            linkContext.Owner = this;
            linkContext.collectedModules = new List<InstalledModule>();
            if (currentModule?.LinkedModules != null)
            {
                var confirmState = new ConfirmDialogState();
                confirmState.Context = linkContext;
                confirmState.Changed = false;
                // confirmState carries linkContext into the awaited relink, and the scheme state
                // is refreshed only if Changed has become true by the time it returns.
                await RunAsync(confirmState.RelinkModules);
                if (confirmState.Changed)
                    AppState.RefreshSchemeState();
            }
            ComputeLinks();
            ApplyModuleChanges(linkContext.collectedModules, SettingsType.Links);
        }

        /// <summary>
        /// isInitialized works as a reentry guard. It stays set while an import is awaited, so a
        /// second call made during that await returns at once, and it is cleared after the form is
        /// reactivated.
        /// </summary>
        public async void RefreshScheme()
        {
            if (isInitialized)
                return;
            isInitialized = true;
            var scheme = schemeLookUp.EditValue as AGScheme;
            // Nothing is imported when the edit value is not an AGScheme or when it is already the
            // current scheme.
            if (scheme != null && scheme != globalSettings.CurrentScheme)
                await AppState.ImportSchemeAsync(scheme.GUID, SchemeOpenMode.Normal, null);
            this.Activate();
            isInitialized = false;
        }

        /// <summary>
        /// The finally block unlocks the main window and hides the wait cursor even when adding the
        /// module throws.
        /// </summary>
        private async void RefreshModules()
        {
            try
            {
                AppState.MainWindow.LockUI();
                ShowWaitCursor();
                await AddConfiguration_Click();
            }
            finally
            {
                AppState.MainWindow.UnlockUI();
                HideWaitCursor();
            }
        }

        /// <summary>
        /// errors collects one message per failing module, filled both by the install call and by
        /// the notification step below. A null install result ends the method before any refresh.
        /// </summary>
        private async Task AddConfiguration_Click()
        {
            var errors = new Dictionary<AutoGRAPHShell.InstalledModule, string>();
            globalSettings.progressBar.Text = GlobalSettings.CommonFields.str_ApplySettings;
            // The focused node's Tag must be a ModuleClassInfo, or this cast throws.
            var moduleClass = (ModuleClassInfo)moduleTreeList.FocusedNode.Tag;
            var resultModule = (InstalledModule)await globalSettingsConstructor.installModuleAsync((GlobalSettings)globalSettings, moduleClass, errors,
                null, null, null, null, null, null, null);
            if (resultModule == null)
                return;

            if (AppState.MainWindow.NavigationPanel != null)
                AppState.MainWindow.ReloadNavigation();
            try
            {
                if (resultModule.LinkedModules != null)
                {
                    // Only linked modules that pass HasParentModule are notified, and each gets
                    // the same three notifications in the same order as the new module.
                    foreach (InstalledModule linked in resultModule.LinkedModules.Where(PredicateCache.Instance.HasParentModule))
                    {
                        linked.FireChanges(SettingsType.Modules, ElementType.Properties);
                        linked.FireChanges(SettingsType.Modules, ElementType.Links);
                        linked.FireChanges(SettingsType.Interface, ElementType.Module);
                    }
                }
                resultModule.FireChanges(SettingsType.Modules, ElementType.Properties);
                resultModule.FireChanges(SettingsType.Modules, ElementType.Links);
                resultModule.FireChanges(SettingsType.Interface, ElementType.Module);
            }
            catch (Exception ex)
            {
                // A failure while sending notifications is logged and added to errors, so it is
                // shown in the message box instead of stopping the refresh.
                GlobalSettings.LogFatal(StringDecoder.DecodeString("", 60868), ex, resultModule);
                errors.Add(resultModule, OtherExtenders.getExMessage(ex));
            }

            var node = (TreeListNode)moduleClass.node;
            // The new-module image is set for both the normal and the selected state, and only
            // when it is not already in use.
            if (node != null && node.ImageIndex != NewModuleImageIndex)
                node.ImageIndex = node.SelectImageIndex = NewModuleImageIndex;

            FillSchemeModuleLookUps();
            groupsGridControl.RefreshDataSource();
            // This focuses and selects the last data row and puts the cursor in the group name
            // column. With 5 data rows, the focused handle becomes 4.
            installedModulesView.FocusedRowHandle = installedModulesView.DataRowCount - 1;
            installedModulesView.ClearSelection();
            installedModulesView.SelectRow(installedModulesView.FocusedRowHandle);
            installedModulesView.FocusedColumn = groupNameColumn;
            AppState.RefreshSchemeState();
            ApplyModuleChanges(null, SettingsType.Modules);
            globalSettings.progressBar.Text = GlobalSettings.CommonFields.str_Ready;

            if (errors.Count > 0)
            {
                string message = GlobalSettings.CommonFields.str_ThereAreExceptions;
                // Each error adds a new line holding the module caption, a separator and the error
                // text. Two errors give the header followed by two lines.
                foreach (var error in errors)
                    message = string.Concat(message, Environment.NewLine, error.Key.Caption, StringDecoder.DecodeString("", 58210), error.Value);
                XtraMessageBox.Show(message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            else
                GlobalSettings.LogInfo(StringDecoder.DecodeString("", 63009) + moduleClass.ModuleName);

            // The wizard opens only when the constructor setting asks for it, and only after any
            // errors have been shown.
            if (this.ConstructorSettings.ShowWizardAfterAdd)
                await functionCoupling();
            moduleTreeList.InvalidateNodes();
        }

        private sealed class ModuleNodeContext
        {
            public ModuleClassInfo TargetModule;

            /// <summary>
            /// The installed module's ModuleInfo is compared to the target with ==.
            /// </summary>
            internal bool MatchesTargetModule(InstalledModule module)
            {
                return module.ModuleInfo == TargetModule;
            }
        }

        private sealed class CandidateModuleFilter
        {
            public ModuleClassInfo CandidateModule;

            internal bool MatchesCandidateModule(InstalledModule module)
            {
                return module.ModuleInfo == CandidateModule;
            }
        }

        private sealed class ModuleSelectionContext
        {
            public List<InstalledModule> Modules;
            public ConstructorForm Owner;
            public Func<Type, bool> TypeFilter;

            /// <summary>
            /// Returns true when any module's type is the given type or derives from or implements
            /// it. An empty list gives false.
            /// </summary>
            internal bool HasModuleOfType(Type type)
            {
                var filter = new RequiredTypeFilter();
                filter.RequiredType = type;
                return Modules.Any(filter.IsOfRequiredType);
            }
        }

        private sealed class LinkedPropertyContext
        {
            public PropertyLinkInfo LinkedProperty;

            internal bool IsPropertyCompatible(InstalledModule module)
            {
                // The module is compatible when its type can be assigned to the linked property's
                // type.
                return LinkedProperty.Property.IsAssignableFrom(module.ModuleInfo.Type);
            }
        }

        private sealed class ModuleClassFilter
        {
            public Tuple<string, string> GroupAndTypeName;

            internal bool IsVisibleModuleClass(ModuleClassInfo moduleClass)
            {
                // A class is listed only if both its group and type name match the tuple, its
                // module type is Normal and it is not hidden.
                return moduleClass.Attribute.GroupName == GroupAndTypeName.Item1
                    && moduleClass.TypeName == GroupAndTypeName.Item2
                    && moduleClass.moduleType == ModuleType.Normal
                    && !moduleClass.Attribute.Hidden;
            }
        }

        private sealed class RequiredTypeFilter
        {
            public Type RequiredType;

            internal bool IsOfRequiredType(InstalledModule module)
            {
                return RequiredType.IsAssignableFrom(module.ModuleInfo.Type);
            }
        }

        private sealed class LinkApplier
        {
            /// <summary>
            /// Keys are indexes into installedModules. Each tuple holds the link slot key, the
            /// property link, the module to link and a flag that marks an automatic link.
            /// </summary>
            public Dictionary<int, List<Tuple<int, PropertyLinkInfo, InstalledModule, bool>>> LinksByIndex;
            public ConstructorInstallationWizardForm WizardForm;
            public List<InstalledModule> ChangedModules;
            public ModuleSelectionContext Context;

            internal void ApplyLinks()
            {
                // optionIndex runs on across all keys and grows for every link, checked or not, so
                // the wizard's option list must have been filled in this same order. If the first
                // key has 2 links and the second has 1, they use options 0, 1 and 2.
                int optionIndex = 0;
                foreach (var pair in LinksByIndex)
                {
                    InstalledModule module = (InstalledModule)Context.Owner.globalSettings.installedModules[pair.Key];
                    foreach (var link in pair.Value)
                    {
                        if (WizardForm.OptionsList.GetItemCheckState(optionIndex++) != CheckState.Checked)
                            continue;
                        InstalledModule linked = link.Item3;
                        // A manual link sets the LinkedModules slot and records both modules in
                        // ChangedModules, each only once. An automatic link instead sets
                        // AutoLinkedModules and passes ChangedModules to
                        // SetLinkForAutoAddedModules.
                        if (!link.Item4)
                        {
                            module.LinkedModules[link.Item1] = linked;
                            if (!ChangedModules.Contains(module))
                                ChangedModules.Add(module);
                            if (!ChangedModules.Contains(linked))
                                ChangedModules.Add(linked);
                        }
                        else
                        {
                            module.AutoLinkedModules[link.Item1] = linked;
                            module.SetLinkForAutoAddedModules(linked, link.Item2, ChangedModules);
                        }
                    }
                }
            }
        }
    }
}
