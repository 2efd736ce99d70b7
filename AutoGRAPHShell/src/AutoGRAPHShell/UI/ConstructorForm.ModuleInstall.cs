/*
 * Lets the user install the module classes that the focused module and its linked modules depend
 * on, apply suggested links between installed modules, and move the focused module one row up or
 * down in the module list. functionCoupling collects the focused module and its non-null linked
 * modules. It finds linked properties whose type no installed module provides yet and asks those
 * modules for a recommended class. The user then picks classes to install in one wizard and links
 * from getPossibleLinks in a second. After each accepted step it refreshes lookups, links and
 * scheme state. movingTool reorders globalSettings.installedModules and swaps toolbar column and
 * offset when both modules' bars share a dock row; both methods rely on currentModule being the
 * focused module.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.UI.Classes;
using AutoGRAPHShell.Extenders;
using DevExpress.XtraBars;
using AutoGRAPHShell.UI.StartForm;
using DevExpress.XtraRichEdit;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Popup;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraEditors.Controls;
using System.Reflection;
using AutoGRAPHShell.UI.Extenders;
using System.Threading.Tasks;
using AGInterfaces;

namespace AutoGRAPHShell.UI
{
    using InstalledModule = AutoGRAPHShell.UI.Classes.InstalledModule;
    using GlobalSettings = AutoGRAPHShell.UI.Classes.GlobalSettings;
    using GlobalSettingsConstructor = AutoGRAPHShell.UI.Classes.GlobalSettingsConstructor;

    public partial class ConstructorForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// movingTool compares its option with this value to choose moving up; every other value
        /// moves down.
        /// </summary>
        private const ButtonPredefines MoveUpButton = (ButtonPredefines)(-2);
        /// <summary>
        /// Image index given to a module class's tree node once the wizard has installed that
        /// class.
        /// </summary>
        private const int NewModuleImageIndex = 2;

        /// <summary>
        /// Returns null when at least one wizard was shown and str_CantHelpInformation when there
        /// was nothing to offer, so the caller can tell whether any help was possible.
        /// </summary>
        private async Task<string> functionCoupling()
        {
            List<AutoGRAPHShell.UI.Classes.InstalledModule> installedModulesForForm;
            List<Tuple<Type, ModuleClassInfo>> linksForSelecting;
            AutoGRAPHShell.UI.Classes.InstalledModule module;
            ModuleClassInfo moduleClass;
            bool openWizardEditorFlag;
            ConstructorInstallationWizardForm wizardForm;

            // Closes any active in-place editor in the grid before the wizards open or the module
            // list changes.
            installedModulesView.HideEditor();
            openWizardEditorFlag = false;
            linksForSelecting = new List<Tuple<Type, ModuleClassInfo>>();
            installedModulesForForm = new List<AutoGRAPHShell.UI.Classes.InstalledModule>();

            // The set starts with the focused module, and its linked modules follow, so any of
            // them can supply a recommended class.
            module = this.currentModule;
            installedModulesForForm.Add(module);

            if (module.LinkedModules != null)
            {
                installedModulesForForm.AddRange(module.LinkedModules.Where(e => e != null).Cast<AutoGRAPHShell.UI.Classes.InstalledModule>());
            }

            foreach (var property in InstalledModule.PropertiesList)
            {
                // A property qualifies only if one of its LinkedBy types matches a module in the
                // set and no installed module already implements the property type, so
                // dependencies that are already met are never offered.
                if (
                        property.LinkedBy.Any(t => installedModulesForForm.Any(e => t.IsInstanceOfType(e.Module))) &&
                        !this.globalSettings.installedModules.Any(e => property.Property.IsInstanceOfType(e.Module))
                    )
                {
                    Tuple<string, string> tmpClass = null;

                    // The first module returning a non-null recommendation wins; the focused
                    // module is asked first, then the linked modules in list order.
                    foreach (var mod in installedModulesForForm)
                    {
                        // the modules name their classes under the non-UI interface the link's UI interface extends (as CanLinkTo asks)
                        tmpClass = mod.Module.RecommendedClassName(property.Property.GetInterface(property.Property.Name) ?? property.Property);
                        if (tmpClass != null)
                        {
                            break;
                        }
                    }

                    if (tmpClass != null)
                    {
                        // Picks the first visible available class whose group and type name match
                        // the recommended pair; null when none does.
                        moduleClass = GlobalSettingsConstructor.availableModules.FirstOrDefault(new ModuleClassFilter { GroupAndTypeName = tmpClass }.IsVisibleModuleClass);
                        if (moduleClass != null)
                        {
                            // The class is offered only if it really implements the property type,
                            // so a recommendation naming an unrelated class is dropped.
                            if (property.Property.IsAssignableFrom(moduleClass.Type))
                            {
                                linksForSelecting.Add(new Tuple<Type, ModuleClassInfo>(property.Property, moduleClass));
                            }
                        }
                    }
                }
            }

            if (linksForSelecting.Count > 0)
            {
                openWizardEditorFlag = true;

                wizardForm = new ConstructorInstallationWizardForm()
                {
                    RightToLeft = this.RightToLeft
                };

                wizardForm.TranslateForm();

                wizardForm.CurrentStep = ConstructorInstallationWizardForm.WizardStep.FirstQuestion;

                foreach (var l in linksForSelecting)
                {
                    // Items are added checked, so every suggestion is preselected, and item
                    // positions match linksForSelecting positions, which the CheckedIndices lookup
                    // further down depends on.
                    wizardForm.OptionsList.Items.Add(string.Concat(l.Item1.Name, global::StringDecoder.DecodeString("", 63675), l.Item2.ModuleName), true);
                }
                
                // Cancelling or unchecking every item installs nothing, and the flow moves on to
                // the link wizard.
                if (wizardForm.ShowDialog(this) == DialogResult.OK && wizardForm.OptionsList.CheckedItemsCount > 0)
                {
                    // Maps each module whose notifications failed to its error message; it is also
                    // passed to installModuleAsync and is reported to the user after the loop.
                    Dictionary<AutoGRAPHShell.InstalledModule, string> exceptionModules = new Dictionary<AutoGRAPHShell.InstalledModule, string>();

                    globalSettings.progressBar.Text = GlobalSettings.CommonFields.str_ApplySettings;
                    // The count is captured so the refresh block below runs only if installing
                    // actually added modules.
                    var installedModulesCount = globalSettings.installedModules.Count;

                    foreach (int index in wizardForm.OptionsList.CheckedIndices)
                    {
                        moduleClass = linksForSelecting[index].Item2;

                        // Checked classes are installed one at a time, each awaited before the
                        // next; a null result skips the notifications and tree marking.
                        module = (AutoGRAPHShell.UI.Classes.InstalledModule)await globalSettingsConstructor.installModuleAsync(globalSettings, moduleClass, exceptionModules, null, null, null, null, null, null, null);
                        
                        if (module != null)
                        {
                            try
                            {
                                if (module.LinkedModules != null)
                                {
                                    foreach (AutoGRAPHShell.UI.Classes.InstalledModule installedModule in module.LinkedModules.Where(e => e != null))
                                    {
                                        // Each non-null linked module, and after them the new
                                        // module, gets the same three notifications in this order.
                                        // An exception skips the rest of that module's
                                        // notifications, is logged and recorded, and the loop goes
                                        // on with the next checked class.
                                        installedModule.FireChanges(SettingsType.LinkedModules, ElementType.Add);
                                        installedModule.FireChanges(SettingsType.LinkedModules, ElementType.Remove);
                                        installedModule.FireChanges(SettingsType.Save, ElementType.Events);
                                    }
                                }

                                module.FireChanges(SettingsType.LinkedModules, ElementType.Add);
                                module.FireChanges(SettingsType.LinkedModules, ElementType.Remove);
                                module.FireChanges(SettingsType.Save, ElementType.Events);
                            }
                            catch (Exception ex)
                            {
                                GlobalSettings.LogFatal(global::StringDecoder.DecodeString("", 58326), ex, module);

                                exceptionModules.Add(module, ex.getExMessage());
                            }

                            TreeListNode node = (TreeListNode)moduleClass.node;

                            // Classes without a tree node are skipped; otherwise the node and its
                            // selected image both switch to the new-module image.
                            if (node != null)
                            {
                                if (node.ImageIndex != NewModuleImageIndex)
                                {
                                    node.ImageIndex = node.SelectImageIndex = NewModuleImageIndex;
                                }
                            }

                            moduleClass = null;
                        }
                    }

                    // When the count is unchanged, nothing was added, so lookups, links and scheme
                    // state are not rebuilt.
                    if (globalSettings.installedModules.Count != installedModulesCount)
                    {
                        // Changes are tracked only when the main window keeps a history.
                        if (AppState.MainWindow.history != null)
                        {
                            AppState.MainWindow.TrackChanges();
                        }

                        FillSchemeModuleLookUps();
                        groupsGridControl.RefreshDataSource();
                        AssemblyWork();
                        ComputeLinks();
                        RefreshLinkedModules(true);
                        AppState.RefreshSchemeState();
                        ApplyModuleChanges(null, SettingsType.LinkedModules);
                    }

                    globalSettings.progressBar.Text = GlobalSettings.CommonFields.str_Ready;

                    if (exceptionModules.Count > 0)
                    {
                        // The message gets one line per failed module, with its caption and error
                        // text.
                        string exceptionStr = GlobalSettings.CommonFields.str_ThereAreExceptions;

                        foreach (var exMod in exceptionModules)
                        {
                            exceptionStr += System.Environment.NewLine + exMod.Key.Caption + global::StringDecoder.DecodeString("", 58923) + exMod.Value;
                        }

                        XtraMessageBox.Show(exceptionStr, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }

            // The link wizard is always considered, even when the first wizard was not shown or
            // was cancelled. Its keys are used as indexes into installedModules to name the source
            // module.
            var installedLinks = globalSettingsConstructor.getPossibleLinks(globalSettings);

            if (installedLinks.Count > 0)
            {
                openWizardEditorFlag = true;

                wizardForm = new ConstructorInstallationWizardForm()
                {
                    RightToLeft = this.RightToLeft
                };

                wizardForm.TranslateForm();

                // Sets the wizard to its second question step for the links list.
                wizardForm.CurrentStep = ConstructorInstallationWizardForm.WizardStep.SecondQuestion;

                foreach (var k in installedLinks)
                {
                    foreach (var link in k.Value)
                    {
                        // Items follow the enumeration order of installedLinks and its lists;
                        // LinkApplier receives the same dictionary and wizard form.
                        wizardForm.OptionsList.Items.Add(string.Format(global::StringDecoder.DecodeString("", 61574), globalSettings.installedModules[k.Key].Name, link.Item2.Property.Name, link.Item3.Name), true);
                    }
                }

                if (wizardForm.ShowDialog(this) == DialogResult.OK && wizardForm.OptionsList.CheckedItemsCount > 0)
                {
                    var selectedModules = new List<InstalledModule>();

                    // ApplyLinks runs inside RunAsync and fills selectedModules, which then limits
                    // ApplyModuleChanges to the modules it changed.
                    await RunAsync(
                        () =>
                        {
                            new LinkApplier { LinksByIndex = installedLinks, WizardForm = wizardForm, ChangedModules = selectedModules, Context = new ModuleSelectionContext { Owner = this } }.ApplyLinks();
                        });
                    
                    ComputeLinks();
                    RefreshLinkedModules(true);
                    AppState.RefreshSchemeState();
                    ApplyModuleChanges(selectedModules, SettingsType.Links);
                }
            }

            return openWizardEditorFlag ? null : str_CantHelpInformation;
        }

        /// <summary>
        /// Moves the focused module one visible row; option equal to MoveUpButton moves it up, any
        /// other value moves it down.
        /// </summary>
        private async Task movingTool(ButtonPredefines option)
        {
            int rowNumber = 0;
            int index = 0;

            // index is the position in installedModules, while rowNumber is the visible position;
            // the two differ when the view is sorted, grouped or filtered.
            index = this.installedModulesView.GetDataSourceRowIndex(this.installedModulesView.FocusedRowHandle);
            rowNumber = this.installedModulesView.GetVisibleIndex(this.installedModulesView.FocusedRowHandle);

            // The focus handler stays detached during the move so currentModule keeps pointing at
            // the moved module until focus is restored below.
            installedModulesView.FocusedRowChanged -= OnFocusedRowChanged;

            await RunAsync(
                () =>
                {
                    // The target visible row is found first; the module is removed, the target's
                    // data index is read from the shortened list, and currentModule is inserted
                    // there. Example: A,B,C with B focused, moving up gives row 0, list A,C, index
                    // 0 and list B,A,C.
                    rowNumber = option == MoveUpButton ? this.installedModulesView.GetPrevVisibleRow(rowNumber) : this.installedModulesView.GetNextVisibleRow(rowNumber);
                    globalSettings.installedModules.RemoveAt(index);
                    index = installedModulesView.GetDataSourceRowIndex(installedModulesView.GetVisibleRowHandle(rowNumber));
                    globalSettings.installedModules.Insert(index, this.currentModule);
                });

            AutoGRAPHShell.UI.Classes.InstalledModule module = installedModulesView.GetRow(installedModulesView.GetVisibleRowHandle(rowNumber)) as AutoGRAPHShell.UI.Classes.InstalledModule;

            var layout1 = this.currentModule.ShellBar;
            var layout2 = module.ShellBar;

            // Toolbar positions are swapped only when both modules have a shell bar with the same
            // dock style and dock row; BeginUpdate and EndUpdate group the column and offset
            // changes into one update of the bar manager.
            if (layout1 != null && layout2 != null)
            {
                if (layout1.DockStyle == layout2.DockStyle && layout1.DockRow == layout2.DockRow)
                {
                    AppState.MainWindow.barManager.BeginUpdate();

                    int tmp;
                    int tmp2;

                    tmp = layout1.DockCol;

                    layout1.DockCol = layout2.DockCol;
                    layout2.DockCol = tmp;

                    tmp2 = layout1.Offset;

                    layout1.Offset = layout2.Offset;
                    layout2.Offset = tmp2;

                    AppState.MainWindow.barManager.EndUpdate();
                }
            }

            AppState.MainWindow.TrackChanges();
            groupsGridControl.RefreshDataSource();

            // Focus and selection return to the data index where the module was inserted, and only
            // then is the focus handler reattached.
            installedModulesView.FocusedRowHandle = installedModulesView.GetRowHandle(index);
            installedModulesView.ClearSelection();
            installedModulesView.SelectRow(installedModulesView.FocusedRowHandle);
            installedModulesView.FocusedRowChanged += OnFocusedRowChanged;

            // The new order is applied to assemblies, links and scheme state after the grid is
            // refreshed.
            AssemblyWork();
            ComputeLinks();
            AppState.RefreshSchemeState();
        }
    }
}
