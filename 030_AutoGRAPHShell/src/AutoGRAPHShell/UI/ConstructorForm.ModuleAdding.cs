/*
 * Installs the module class focused in the class tree and wires up its links to other modules.
 * InitializeInBusyScope wraps InitializeAsync in a wait indicator and busy state. InitializeAsync
 * installs through settingsConstructor, then raises change notifications for the new module and
 * its parent-linked modules. It then refreshes the tree, grid and lookups, reports any collected
 * errors and can open the link wizard. AutoLinkModules resolves links for currentModule through an
 * InstallClosure and applies scheme changes only when that closure reports a change. The small
 * nested classes hold captured state for LINQ predicates and for applying links ticked in the
 * wizard.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using AGInterfaces;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.Extenders;
using AutoGRAPHShell.UI.Classes;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList.Nodes;
using ModuleClassInfo = AutoGRAPHShell.UI.Classes.ModuleClassInfo;

namespace AutoGRAPHShell.UI
{
    public partial class ConstructorForm : XtraForm
    {
        /// <summary>
        /// The shared context collects the modules touched while resolving links. RecalculateLinks
        /// and ApplySettings run even when currentModule is null or has no links, and then receive
        /// an empty list.
        /// </summary>
        private async void AutoLinkModules()
        {
            InstallContext context = new InstallContext();
            context.form = this;
            context.linkedModules = new List<InstalledModule>();

            if (currentModule?.LinkedModules != null)
            {
                InstallClosure closure = new InstallClosure();
                closure.context = context;
                closure.linksChanged = false;
                await ExecuteAddModuleAction(closure.ResolveLinks);
                // The flag is read only after the await, so it reflects whatever ResolveLinks set
                // while ExecuteAddModuleAction ran it.
                if (closure.linksChanged)
                {
                    AppStartup.ApplySchemeChanges();
                }
            }

            RecalculateLinks();
            ApplySettings(context.linkedModules, SettingsType.ModuleLinks);
        }

        private async void cbScheme_EditValueChanged(object sender, EventArgs e)
        {
            // isValid acts as a re-entrancy guard: it is true while a switch is in progress, so
            // edit-value changes raised during the switch return at once. It is reset to false on
            // both exit paths below.
            if (isValid)
            {
                return;
            }
            isValid = true;

            // A switch happens only when the lookup holds an AGScheme that is a different instance
            // from the current scheme; otherwise the form is just reactivated.
            if (!(moduleLookUp.EditValue is AGScheme selectedScheme) || ReferenceEquals(selectedScheme, globalSettings.CurrentScheme))
            {
                Activate();
                isValid = false;
                return;
            }
            // do switching
            await AppStartup.StartModuleAsync(selectedScheme.GUID, default(LaunchOptions), null);
            Activate();
            isValid = false;
        }

        private async void InitializeInBusyScope()
        {
            // The method is async void, so the finally block is what hides the indicator and ends
            // the busy state, even when InitializeAsync throws or returns early after a failed
            // install.
            try
            {
                AppStartup.MainWindow.ShowWaitIndicator();
                BeginBusyState();
                await InitializeAsync();
            }
            finally
            {
                AppStartup.MainWindow.HideWaitIndicator();
                EndBusyState();
            }
        }

        private async Task InitializeAsync()
        {
            // Maps each module to an error message. Failures from the notification step are stored
            // here instead of being thrown, and are shown together at the end.
            Dictionary<InstalledModule, string> installedModulesExceptions = new Dictionary<InstalledModule, string>();
            globalSettings.progressBar.Text = AutoGRAPHShell.Classes.GlobalSettings.CommonFields.str_ApplySettings;
            // Precondition: classTree has a focused node whose Tag is a ModuleClassInfo; otherwise
            // this cast throws.
            ModuleClassInfo moduleInfo = (ModuleClassInfo)classTree.FocusedNode.Tag;

            InstalledModule installedModule = await settingsConstructor.installModuleAsync(
                globalSettings, moduleInfo, installedModulesExceptions,
                null, null, null, null, null, null, null);
            // A null result means no module was installed, so no UI refresh happens and the
            // progress text stays at the apply-settings message.
            if (installedModule == null)
            {
                return;
            }

            if (AppStartup.MainWindow.ModulesPanel != null)
            {
                AppStartup.MainWindow.RefreshModulesPanel();
            }

            try
            {
                if (installedModule.LinkedModules != null)
                {
                    // Only linked modules that pass HasParentModule are notified. Each gets the
                    // same three notifications as the installed module below.
                    foreach (InstalledModule linked in installedModule.LinkedModules.Where(ModuleFilters.Instance.HasParentModule))
                    {
                        linked.FireChanges(SettingsType.Modules, ElementType.LinkedModules);
                        linked.FireChanges(SettingsType.Modules, ElementType.AutoLinkedModules);
                        linked.FireChanges(SettingsType.GlobalsSettings, ElementType.InstalledModule);
                    }
                }
                installedModule.FireChanges(SettingsType.Modules, ElementType.LinkedModules);
                installedModule.FireChanges(SettingsType.Modules, ElementType.AutoLinkedModules);
                installedModule.FireChanges(SettingsType.GlobalsSettings, ElementType.InstalledModule);
            }
            catch (Exception ex)
            {
                // The error is logged and recorded rather than rethrown, so the tree, grid and
                // settings refresh below still runs.
                AutoGRAPHShell.Classes.GlobalSettings.LogFatal(StringResolver.Decode("", 58896), ex, installedModule);
                installedModulesExceptions.Add(installedModule, OtherExtenders.getExMessage(ex));
            }

            TreeListNode node = (TreeListNode)moduleInfo.node;
            // Image index 2 marks a class node that now has an installed instance. Both the normal
            // and selected images are set so the mark also shows while the node is selected.
            if (node != null && node.ImageIndex != 2)
            {
                node.ImageIndex = node.SelectImageIndex = 2;
            }

            RefreshLookUpSources();
            installedGrid.RefreshDataSource();
            // Moves focus and the single selected row to the last data row of the grid, with the
            // link-name column focused.
            installedGridView.FocusedRowHandle = installedGridView.DataRowCount - 1;
            installedGridView.ClearSelection();
            installedGridView.SelectRow(installedGridView.FocusedRowHandle);
            installedGridView.FocusedColumn = linkNameColumn;
            AppStartup.ApplySchemeChanges();
            ApplySettings(null, SettingsType.Modules);
            globalSettings.progressBar.Text = AutoGRAPHShell.Classes.GlobalSettings.CommonFields.str_Ready;

            string errorMessage = AutoGRAPHShell.Classes.GlobalSettings.CommonFields.str_ThereAreExceptions;
            // The header text is followed by one line per failure in the form "Caption - message".
            // For example, two failed modules give a three-line message box.
            if (installedModulesExceptions.Count > 0)
            {
                foreach (var item in installedModulesExceptions)
                {
                    errorMessage += Environment.NewLine + item.Key.Caption + " - " + item.Value;
                }
                XtraMessageBox.Show(errorMessage, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                AutoGRAPHShell.Classes.GlobalSettings.LogInfo(StringResolver.Decode("", 61776) + moduleInfo.ModuleName);
            }

            // The link wizard opens only after settings are applied and errors are reported.
            if (ConstructorSettings.ShowWizardAfterAdd)
            {
                await LinkModules();
            }

            // Repaints the tree so the changed node image becomes visible.
            classTree.InvalidateNodes();
        }

        /// <summary>
        /// Predicate holder: it matches installed modules whose ModuleInfo is the very same
        /// instance as TargetModuleClass, not just an equal one.
        /// </summary>
        private sealed class ModuleClassFilter
        {
            public ModuleClassInfo TargetModuleClass;

            internal bool Matches(InstalledModule module)
            {
                return ReferenceEquals(module.ModuleInfo, TargetModuleClass);
            }
        }

        /// <summary>
        /// Uses the same reference match as ModuleClassFilter: the ModuleInfo must be the identical
        /// instance.
        /// </summary>
        private sealed class InstalledModuleSelection
        {
            public ModuleClassInfo TargetModuleClass;

            internal bool Matches(InstalledModule module)
            {
                return ReferenceEquals(module.ModuleInfo, TargetModuleClass);
            }
        }

        private sealed class InstallPlan
        {
            public List<InstalledModule> Modules;
            public ConstructorForm Form;
            public Func<Type, bool> TypeTest;

            /// <summary>
            /// Returns true if any module in Modules has a class type assignable to the given type,
            /// including subclasses and implementers. An empty list gives false.
            /// </summary>
            internal bool HasModuleOfType(Type type)
            {
                ModuleTypeMatcher matcher = new ModuleTypeMatcher();
                matcher.TargetType = type;
                return Modules.Any(matcher.IsOfTargetType);
            }
        }

        private sealed class PropertyItemContext
        {
            public PropertyLinkInfo Link;

            /// <summary>
            /// A module is compatible when its class type can be assigned to the link's property
            /// type.
            /// </summary>
            internal bool IsPropertyCompatible(InstalledModule module)
            {
                return Link.Property.IsAssignableFrom(module.ModuleInfo.Type);
            }
        }

        private sealed class ModuleGroupFilter
        {
            public Tuple<string, string> GroupAndType;

            internal bool IsVisibleInGroup(ModuleClassInfo moduleClass)
            {
                // All four conditions must hold: same group name, same type name, the default
                // module type, and an attribute that is not hidden.
                return moduleClass.Attribute.GroupName == GroupAndType.Item1
                    && moduleClass.TypeName == GroupAndType.Item2
                    && moduleClass.moduleType == default(ModuleType)
                    && !moduleClass.Attribute.Hidden;
            }
        }

        private sealed class ModuleTypeMatcher
        {
            public Type TargetType;

            internal bool IsOfTargetType(InstalledModule module)
            {
                return TargetType.IsAssignableFrom(module.ModuleInfo.Type);
            }
        }

        private sealed class LinkSelectionApplier
        {
            public Dictionary<int, List<Tuple<int, PropertyLinkInfo, InstalledModule, bool>>> LinksByIndex;
            public ConstructorInstallationWizardForm Wizard;
            public List<InstalledModule> ChangedModules;
            public InstallPlan TypeFilter;

            /// <summary>
            /// Applies the links the user ticked in the wizard. Each key of LinksByIndex is an
            /// index into globalSettings.installedModules, and each tuple describes one candidate
            /// link.
            /// </summary>
            internal void ApplyLinks()
            {
                // index walks optionsList in the same order as the flattened dictionary: keys in
                // enumeration order, then each list in order. This only works if the wizard built
                // exactly one option per tuple in that order.
                int index = 0;
                foreach (var pair in LinksByIndex)
                {
                    InstalledModule installedModule = TypeFilter.Form.globalSettings.installedModules[pair.Key];
                    foreach (var link in pair.Value)
                    {
                        // index is advanced before the check, so unchecked items still keep later
                        // tuples aligned with their options.
                        if (Wizard.optionsList.Items[index++].CheckState != CheckState.Checked)
                        {
                            continue;
                        }
                        InstalledModule target = link.Item3;
                        // When Item4 is false, the tuple is a plain link: slot Item1 of
                        // LinkedModules is set, and both ends are added to ChangedModules at most
                        // once. When it is true, the auto-link slot is set and
                        // SetLinkForAutoAddedModules is given the property info and the change
                        // list.
                        if (!link.Item4)
                        {
                            installedModule.LinkedModules[link.Item1] = target;
                            if (!ChangedModules.Contains(installedModule))
                            {
                                ChangedModules.Add(installedModule);
                            }
                            if (!ChangedModules.Contains(target))
                            {
                                ChangedModules.Add(target);
                            }
                        }
                        else
                        {
                            installedModule.AutoLinkedModules[link.Item1] = target;
                            installedModule.SetLinkForAutoAddedModules(target, link.Item2, ChangedModules);
                        }
                    }
                }
            }
        }
    }
}
