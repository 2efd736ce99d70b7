/*
 * Lets the user install the modules that the current module needs and link installed modules to
 * each other, and lets them move a module up or down the installed list. beginInstallModulesAsync
 * has two steps. First it works out which interface properties the current module and its linked
 * modules need but no installed module provides, and installs the classes the user ticks in a
 * wizard. Then it offers the possible links between installed modules in a second wizard and sets
 * the ones the user ticks. MoveModuleAsync swaps the focused module with its neighbour in
 * globalSettings.installedModules, swaps their toolbars when both sit on one dock row, and
 * refreshes the grid, focus and links.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using AGInterfaces.ModulesConstructor;
using AGInterfaces.UI;
using AutoGRAPHShell.UI.Extenders;
using DevExpress.XtraEditors.Controls;
using AGInterfaces;
using AGInterfaces.Classes;
using AutoGRAPHShell.Extenders;

namespace AutoGRAPHShell.UI
{
    public partial class ConstructorForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Returns null when either wizard was shown, even if the user cancelled it, and
        /// str_CantHelpInformation when there was nothing to offer. Installing runs before linking,
        /// so modules installed in the first step can already show up among the possible links.
        /// </summary>
        private async Task<string> beginInstallModulesAsync ()
        {
            // Closes any open cell editor in the installed-modules grid before the module lists
            // are read.
            installedGridView.HideEditor();
            var hasChanges = false;
            var listOfInterfaces = new List<System.Tuple<Type, ModuleClassInfo>>();
            var installedModules = new List<AutoGRAPHShell.UI.Classes.InstalledModule>();
            // Only the current module and its non-null linked modules are checked for missing
            // properties.
            installedModules.Add(currentModule);
            if (currentModule.LinkedModules != null)
                installedModules.AddRange(currentModule.LinkedModules.Where(x => x != null).Cast<AutoGRAPHShell.UI.Classes.InstalledModule>());
            foreach (var item in InstalledModule.PropertiesList)
            {
                // Skips a property when none of its LinkedBy types matches a module in that set.
                if (item.LinkedBy.Any(x => installedModules.Any(m => x.IsInstanceOfType(m.Module))) == false) continue;
                // Only a property that no installed module implements yet is offered for
                // installation.
                if (globalSettings.installedModules.Any(x => item.Property.IsInstanceOfType(x.Module)) == false)
                {
                    string className = null;
                    // The first module whose RecommendedClassName is non-null picks the class, and
                    // the current module is asked first.
                    foreach (var llp in installedModules)
                    {
                        className = llp.Module.RecommendedClassName(item.Property);
                        if (className != null) break;
                    }
                    if (className != null)
                    {
                        //Внесем класс в список опций
                        var mc = AutoGRAPHShell.Classes.GlobalSettingsConstructor.availableModules.FirstOrDefault((w) => w.ModuleName == className);
                        if (mc != null)
                        {
                            // The entry is added only if the available module's type implements
                            // the property. An unknown class name or a type that does not match is
                            // dropped without a message.
                            if (item.Property.IsAssignableFrom(mc.Type))
                            {
                                listOfInterfaces.Add(new System.Tuple<Type, ModuleClassInfo>(item.Property, mc));
                            }
                        }
                    }
                }
            }
            Dictionary<InstalledModule, string> dict = null;
            if (listOfInterfaces.Count > 0)
            {
                hasChanges = true;
                var siw = new ConstructorInstallationWizardForm();
                siw.RightToLeft = this.RightToLeft;
                TranslateExtendersUi.TranslateForm(siw);
                siw.CurrentQuestion = ConstructorInstallationWizardForm.QuestionKind.Default;
                foreach (var item in listOfInterfaces)
                    siw.optionsList.Items.Add(item.Item1.Name + ": " + item.Item2.ModuleName, true);
                var dr = siw.ShowDialog(this);
                if (dr == DialogResult.OK && siw.optionsList.CheckedItemsCount > 0)
                {
                    dict = new Dictionary<InstalledModule, string>();
                    globalSettings.progressBar.Text = AutoGRAPHShell.Classes.GlobalSettings.CommonFields.str_ApplySettings;
                    // The count is saved so the refresh below runs only if the installs actually
                    // changed the number of installed modules.
                    int prevModulesCount = globalSettings.installedModules.Count;
                    foreach (int index in siw.optionsList.CheckedIndices)
                    {
                        var mci = listOfInterfaces[index].Item2;
                        // The same dictionary goes to the installer and also collects each
                        // FireChanges exception under its module. All of its entries are shown
                        // together after the loop.
                        var object_ = (AutoGRAPHShell.UI.Classes.InstalledModule)await settingsConstructor.installModuleAsync((AutoGRAPHShell.Classes.GlobalSettings)globalSettings, mci, dict);
                        if (object_ != null)
                        {
                            try
                            {
                                if (object_.LinkedModules != null)
                                {
                                    // Linked modules get their change notifications before the new
                                    // module. An exception stops the rest of that module's
                                    // notifications, but the other chosen modules are still
                                    // installed.
                                    foreach (AutoGRAPHShell.UI.Classes.InstalledModule item in object_.LinkedModules.Where(x => x != null))
                                    {
                                        item.FireChanges(SettingsType.Capabilities, ElementType.Module);
                                        item.FireChanges(SettingsType.Capabilities, ElementType.Device);
                                        item.FireChanges(SettingsType.Resources, ElementType.GlobalSettings);
                                    }
                                }
                                object_.FireChanges(SettingsType.Capabilities, ElementType.Module);
                                object_.FireChanges(SettingsType.Capabilities, ElementType.Device);
                                object_.FireChanges(SettingsType.Resources, ElementType.GlobalSettings);
                            }
                            catch (Exception e)
                            {
                                AutoGRAPHShell.Classes.GlobalSettings.LogFatal("beginInstallModulesAsync failed", e, object_);
                                dict.Add(object_, e.getExMessage());
                            }
                            // mci.node is null-checked because a class offered here need not have
                            // a tree node.
                            var m = (DevExpress.XtraTreeList.Nodes.TreeListNode)mci.node;
                            if (m != null && m.ImageIndex != 2) m.SelectImageIndex = m.ImageIndex = 2;
                        }
                    }
                    // If every install returned null, the count is unchanged and the layout,
                    // lookups and links are not refreshed.
                    if (globalSettings.installedModules.Count != prevModulesCount)
                    {
                        //Перезагрузка модуля
                        if (AppStartup.MainWindow.CurrentLayout != null) AppStartup.MainWindow.RefreshLayout();
                        RefreshLookUpSources();
                        installedGrid.RefreshDataSource();
                        UpdateButtons();
                        RecalculateLinks();
                        RefreshLinks(true);
                        AppStartup.ApplySchemeChanges();
                        ApplySettings(null, SettingsType.Capabilities);
                    }
                    globalSettings.progressBar.Text = AutoGRAPHShell.Classes.GlobalSettings.CommonFields.str_Ready;
                    if (dict.Count > 0)
                    {
                        var strb = AutoGRAPHShell.Classes.GlobalSettings.CommonFields.str_ThereAreExceptions;
                        // All exceptions go into one message box, one line per module caption.
                        foreach (var item in dict) strb += Environment.NewLine + item.Key.Caption + ": " + item.Value;
                        DevExpress.XtraEditors.XtraMessageBox.Show(strb, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    dict = null;
                }
            }
            // Each key is an index into globalSettings.installedModules. Each value lists the
            // candidate links, where Item2 gives the property and Item3 gives the target whose
            // name is shown.
            var dict2 = settingsConstructor.getPossibleLinks((AutoGRAPHShell.Classes.GlobalSettings)globalSettings);
            if (dict2.Count > 0)
            {
                hasChanges = true;
                var siw = new ConstructorInstallationWizardForm();
                siw.RightToLeft = this.RightToLeft;
                TranslateExtendersUi.TranslateForm(siw);
                siw.CurrentQuestion = ConstructorInstallationWizardForm.QuestionKind.WithLinkedStore;
                foreach (var item in dict2)
                    foreach (var item2 in item.Value)
                        siw.optionsList.Items.Add(string.Format("{0}.{1}({2})", globalSettings.installedModules[item.Key].Name, item2.Item2.Property.Name, item2.Item3.Name), true);
                var dr = siw.ShowDialog(this);
                if (dr == DialogResult.OK && siw.optionsList.CheckedItemsCount > 0)
                {
                    var installedModulesNew = new List<InstalledModule>();
                    await SuspendGridWhileAsync(delegate
                    {
                        // Flattens the links in the same nested order used to add the wizard
                        // items, so a checked index maps back to its module index and link.
                        var options = dict2.SelectMany(pair => pair.Value.Select(link => System.Tuple.Create(pair.Key, link))).ToList();
                        foreach (int index in siw.optionsList.CheckedIndices)
                        {
                            var module = globalSettings.installedModules[options[index].Item1];
                            module.setLink(options[index].Item2.Item2, options[index].Item2.Item3);
                            // A module with several chosen links is passed to ApplySettings only
                            // once.
                            if (!installedModulesNew.Contains(module)) installedModulesNew.Add(module);
                        }
                    });
                    RecalculateLinks();
                    RefreshLinks(true);
                    AppStartup.ApplySchemeChanges();
                    ApplySettings(installedModulesNew, SettingsType.Links);
                }
            }
            return hasChanges ? null : str_CantHelpInformation;
        }

        /// <summary>
        /// ButtonPredefines.Up moves the focused module one place up, and any other value moves it
        /// down.
        /// </summary>
        private async Task MoveModuleAsync(ButtonPredefines buttonType)
        {
            // The visible index is saved before the swap so the row now at that position, the
            // swapped-in neighbour, can be read afterwards.
            var indexOfSelectedItem = installedGridView.GetVisibleIndex(installedGridView.FocusedRowHandle);
            var dataRowIndex = installedGridView.GetDataSourceRowIndex(installedGridView.FocusedRowHandle);
            // The handler is detached so the focus changes during the refresh do not run
            // OnFocusedRowChanged. It is attached again near the end.
            installedGridView.FocusedRowChanged -= OnFocusedRowChanged;
            await SuspendGridWhileAsync(delegate
            {
                var targetIndex = buttonType == ButtonPredefines.Up ? dataRowIndex - 1 : dataRowIndex + 1;
                // At either end of the list no swap happens and dataRowIndex stays the same. For
                // example, index 0 moved Up gives a target of -1.
                if (targetIndex < 0 || targetIndex >= globalSettings.installedModules.Count) return;
                var module = globalSettings.installedModules[dataRowIndex];
                globalSettings.installedModules[dataRowIndex] = globalSettings.installedModules[targetIndex];
                globalSettings.installedModules[targetIndex] = module;
                dataRowIndex = targetIndex;
            });
            // At an edge no swap happened, so ext is the current module itself. The bar swap below
            // then trades a bar's values with themselves and changes nothing.
            var ext = installedGridView.GetRow(installedGridView.GetVisibleRowHandle(indexOfSelectedItem)) as AutoGRAPHShell.UI.Classes.InstalledModule;
            var focusedBar = currentModule.ShellBar;
            var extBar = ext.ShellBar;
            //Смена расположения модулей
            if (focusedBar != null && extBar != null && focusedBar.DockStyle == extBar.DockStyle && focusedBar.DockRow == extBar.DockRow)
            {
                AppStartup.MainWindow.barManager.BeginUpdate();
                var bcol = focusedBar.DockCol;
                focusedBar.DockCol = extBar.DockCol;
                extBar.DockCol = bcol;
                var hoffset = focusedBar.Offset;
                focusedBar.Offset = extBar.Offset;
                extBar.Offset = hoffset;
                AppStartup.MainWindow.barManager.EndUpdate();
            }
            AppStartup.MainWindow.RefreshLayout();
            installedGrid.RefreshDataSource();
            // Focus follows the moved module to its new data index, or stays put when no swap
            // happened.
            installedGridView.FocusedRowHandle = installedGridView.GetRowHandle(dataRowIndex);
            installedGridView.ClearSelection();
            installedGridView.SelectRow(installedGridView.FocusedRowHandle);
            installedGridView.FocusedRowChanged += OnFocusedRowChanged;
            UpdateButtons();
            RecalculateLinks();
            AppStartup.ApplySchemeChanges();
        }
    }
}
