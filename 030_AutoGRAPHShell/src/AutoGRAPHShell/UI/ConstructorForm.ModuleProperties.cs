/*
 * Rebuilds the property area of the constructor form for the selected installed module
 * (`currentModule`). The panels grid lists the module's options row and its caption panels. The
 * links grid lists property links to other modules, and each type's lookup editor gets a sorted
 * module list. The three refresh methods clear their backing lists, refill them from
 * `currentModule` or the global settings, and then rebind the grids. `ApplySettings` sends setting
 * changes to modules through `FireChanges` and gathers failures into one error box; `EditPanel`
 * edits a caption and then starts that propagation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.Extenders;
using AutoGRAPHShell.UI.Controls;
using AutoGRAPHShell.UI.Extenders;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using UiInstalledModule = AutoGRAPHShell.UI.Classes.InstalledModule;

namespace AutoGRAPHShell.UI
{
    public partial class ConstructorForm : XtraForm
    {
        private void RefreshPanels(bool keepCurrentFocusedRowIndex)
        {
            bool isInstalledModuleVisible = currentModule != null;

            propertiesGroup.Visible = isInstalledModuleVisible;

            // With no module selected the detail row collapses to zero height, so the empty
            // properties group takes no space.
            detailRowStyle.Height = 
                propertiesGroup.Visible ? 
                expandedHeight :
                0;

            modulePanels.Clear();

            if (isInstalledModuleVisible)
            {
                int captionsCount = currentModule.ModuleCaptions != null ? currentModule.ModuleCaptions.Length : 0;

                // `j = -1` stands for the module itself and becomes the options row; `j >= 0`
                // indexes its captions, numbered from one. Two captions give the rows options, "1"
                // and "2".
                for (int j = -1; j < captionsCount; j++)
                {
                    MultiCaption m;
                    if (j >= 0)
                        m = currentModule.ModuleCaptions[j];
                    else
                        m = currentModule;
                    // Null captions are skipped, but the numbering still uses `j + 1`. If caption
                    // 0 is null, the rows are options and "2".
                    if (m == null) continue;
                    if (j >= 0)
                        modulePanels.Add(new ModulePanelProps((j + 1).ToString(), m, currentModule.ModuleCaptions[j].HostedControl.ShowHideShortcutKeys, currentModule.ModuleCaptions[j].HostedControl.ShowInFullScreen));
                    else
                        modulePanels.Add(new ModulePanelProps(str_Options, m, Keys.None, false));
                }
            }

            panelsGrid.RefreshDataSource();

            // Unless the caller keeps the position, focus returns to the first row; the selection
            // is then reduced to the focused row.
            if (!keepCurrentFocusedRowIndex)
                panelsView.FocusedRowHandle = 0;
            panelsView.ClearSelection();
            panelsView.SelectRow(panelsView.FocusedRowHandle);
        }

        private void RefreshLookUpSources()
        {
            // Each lookup editor is keyed by a module type and lists the modules in use for that
            // type.
            foreach (KeyValuePair<Type, RepositoryItemLookUpEdit> c in lookUpEditors)
            {
                UiInstalledModule[] mods = globalSettings.getUsedModules(c.Key);

                ModuleLink[] tmpModule;

                if (mods.Length > 0)
                {
                    // One slot more than the modules, reserved for the trailing none entry.
                    tmpModule = new ModuleLink[mods.Length + 1];

                    for (int i = 0; i < mods.Length; i++)
                    {
                        tmpModule[i] = new ModuleLink(c.Key, mods[i], null);
                    }

                    // Exchange sort by `moduleName`, ignoring case, over the module entries only,
                    // so the none entry stays last. For example, "b" and "A" become "A" and "b".
                    for (int i = 0; i < mods.Length - 1; i++)
                    {
                        for (int j = i + 1; j < mods.Length; j++)
                        {
                            if (string.Compare(tmpModule[i].moduleName, tmpModule[j].moduleName, true) > 0)
                            {
                                ModuleLink x = tmpModule[i];
                                tmpModule[i] = tmpModule[j];
                                tmpModule[j] = x;
                            }
                        }
                    }
                    
                    tmpModule[mods.Length] = new ModuleLink(null, null, $"<{str_none}>");
                }
                else
                {
                    // With no modules of this type the list is empty and has no none entry either.
                    tmpModule = new ModuleLink[0];
                }

                c.Value.DataSource = tmpModule;
                // The drop-down shows every entry without scrolling.
                c.Value.DropDownRows = tmpModule.Length;
            }
        }

        private void RefreshLinks(bool keepCurrentFocusedRowIndex)
        {
            string oldStr;

            if (currentModule == null)
            {
                oldStr = string.Empty;
            }
            else
            {
                oldStr = currentModule.Name + $" - {str_Properties}";
            }

            // The caption is assigned only when it differs, which avoids needless repaints.
            if (propertiesGroup.Text != oldStr) propertiesGroup.Text = oldStr;

            moduleLinks.Clear();

            if ((currentModule != null)
                && (currentModule.LinkedModules != null)
            )
            {
                PropertyLinkInfo[] linkItemsProps = InstalledModule.PropertiesList;
                int autoIndex = 0;

                // `j` walks every property in `PropertiesList`. `i` advances through
                // `LinkedModules` only for properties whose `LinkedBy` holds an assignable type,
                // and `autoIndex` advances through `AutoLinkedModules`. Both module arrays must
                // therefore be ordered like those properties.
                for (int i = 0, j = 0; j < linkItemsProps.Length; j++)
                {
                    LinkCandidate candidate = new LinkCandidate();
                    candidate.linkInfo = linkItemsProps[j];

                    if (candidate.linkInfo.LinkedBy.Any(IsModuleTypeAssignable))
                    {
                        UiInstalledModule m = (UiInstalledModule)currentModule.LinkedModules[i++];
                        if (m!= null)
                        {
                            // A linked module that has a parent module is left out of the grid;
                            // `i` has already moved past it.
                            if (m.parentModule != null) continue;
                        }
                        
                        moduleLinks.Add(new ModuleLink(candidate.linkInfo.Property, m, null));
                    }
                    else if (currentModule.LinkedModules.Any(candidate.MatchesLinkedType))
                    {
                        UiInstalledModule m = (UiInstalledModule)currentModule.AutoLinkedModules[autoIndex++];
                        moduleLinks.Add(new ModuleLink(candidate.linkInfo.Property, m, null));
                    }
                }
            }

            linksGrid.RefreshDataSource();

            if (!keepCurrentFocusedRowIndex)
                linksView.FocusedRowHandle = 0;
            linksView.ClearSelection();
            linksView.SelectRow(linksView.FocusedRowHandle);
        }

        private void ApplySettings(IEnumerable<InstalledModule> updatedModules, SettingsType settingsType)
        {
            // The `UpdateAllModules` flag widens the target set to every module, auto-added ones
            // included.
            bool updateAllModules = settingsType.HasFlag(SettingsType.UpdateAllModules);

            IEnumerable<InstalledModule> modulesToUpdate = updatedModules;

            if (updateAllModules)
            {
                modulesToUpdate = globalSettings.GetModulesIncludesAutoAdded();
            }

            // With nothing to update, the method returns before touching the progress bar text.
            if (modulesToUpdate == null || modulesToUpdate.Count() == 0) return;

            var exceptionsCaptions = new Dictionary<UiInstalledModule, string>();
            globalSettings.progressBar.Text = GlobalSettings.CommonFields.str_ApplySettings;

            foreach (UiInstalledModule m in modulesToUpdate)
            {
                try
                {
                    // Modules that the caller passed in get the requested `settingsType`. Modules
                    // reached only through the flag get `UpdateAllModules`.
                    m.FireChanges(
                        (updatedModules != null)
                        && (updatedModules.Contains(m)) 
                            ? settingsType 
                            : SettingsType.UpdateAllModules, 
                        
                        ElementType.MainForm);
                }
                catch (Exception ex)
                {
                    // A failing module is logged and its message recorded, and the loop goes on
                    // with the remaining modules.
                    string ah = "bp.FireChanges excepted";

                    GlobalSettings.LogFatal(ah, ex, m);

                    exceptionsCaptions.Add(m, ex.getExMessage());
                }
            }

            // The ready text is restored even when some modules failed.
            globalSettings.progressBar.Text = GlobalSettings.CommonFields.str_Ready;

            string msg = GlobalSettings.CommonFields.str_ThereAreExceptions;

            if (exceptionsCaptions.Count > 0)
            {
                foreach (KeyValuePair<UiInstalledModule, string> outL2 in exceptionsCaptions)
                {
                    // Each failure is appended on its own line as caption, then message.
                    msg += Environment.NewLine + outL2.Key.Caption + ": " + outL2.Value;
                }

                XtraMessageBox.Show(msg, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void UpdateButtons()
        {
            // A negative handle means no row is focused; the first two buttons are then disabled.
            int j = installedGridView.FocusedRowHandle;
            EditorButtonCollection ebc = linkDeleteEdit.Buttons;

            if (j >= 0)
            {
                // With five rows, focusing row 0 disables button 0, and focusing row 4 disables
                // button 1.
                ebc[0].Enabled = j > 0;
                ebc[1].Enabled = j < installedGridView.DataRowCount - 1;
                ebc[2].Enabled =
                    !HasModuleType(installedGridView, installedGridView.FocusedRowHandle);
            }
            else
            {
                ebc[0].Enabled = false;
                ebc[1].Enabled = false;
                ebc[2].Enabled = !HasModuleType(installedGridView, installedGridView.FocusedRowHandle);
            }

            // While locked, all three buttons are hidden whatever their enabled state.
            bool f = !isLocked;
            ebc[0].Visible = f;
            ebc[1].Visible = f;
            ebc[2].Visible = f;
        }

        private void EditPanel(ModulePanelProps mpp)
        {
            // A pending cell edit is committed and the editor closed before the modal dialog
            // opens.
            panelsView.PostEditor();
            panelsView.HideEditor();

            MultiCaption mc = mpp.multiCaption;

            // The dialog inherits the form's right-to-left setting and is translated before it is
            // shown.
            ConstructorEditCaptionForm ec = new ConstructorEditCaptionForm { RightToLeft = RightToLeft };
            TranslateExtendersUi.TranslateForm(ec);
            ec.multiCaption = mc;
            ec.ShowDialog(this);

            // Nothing is propagated unless the dialog reports a change. The grid row's caption is
            // refreshed from the edited object.
            if (ec.modified)
            {
                mpp.caption = mc.Caption;

                // Caption panels also update their caption in the main window.
                if (mc is ModuleCaption moduleCaption)
                    AppStartup.MainWindow.UpdateModuleCaption(moduleCaption, true);

                AppStartup.ApplySchemeChanges();

                // Editing the module itself counts as a change to the bands list and is applied to
                // all installed modules.
                if (mc is UiInstalledModule)
                {
                    ApplySettings(
                        globalSettings.installedModules.Cast<UiInstalledModule>(),
                        SettingsType.BandsListChanged);
                }
            }
        }
    }
}
