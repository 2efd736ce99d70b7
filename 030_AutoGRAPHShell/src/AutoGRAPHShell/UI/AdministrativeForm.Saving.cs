/*
 * Builds the settings sheets of installed modules for the administrative form and writes their
 * security levels back when the user applies or saves. CollectModuleSettings asks a module for its
 * settings controls, picks a settings object and a security table by element type and settings
 * type, then binds each sheet and appends a ModuleLoadState pairing the sheet with its levels.
 * SyncAndSaveSettings walks the module tree, whose node Tags hold a Tuple of InstalledModule and
 * its ModuleLoadState list, and merges each state's levels into the module tables. When anything
 * changed it applies scheme changes, and it may start LoadWorker, whose DoWork handler saves the
 * scheme. Closing is held back while the worker runs, and the closed handler stores window layout
 * and selection.
 */
namespace AutoGRAPHShell.UI
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows.Forms;
    using System.Xml;
    using AGInterfaces;
    using AGInterfaces.Classes;
    using AGInterfaces.UI;
    using AutoGRAPHShell.Classes;
    using AutoGRAPHShell.UI.Classes;
    using AutoGRAPHShell.UI.Extenders;
    using DevExpress.XtraTreeList;
    using DevExpress.XtraTreeList.Nodes;

    public partial class AdministrativeForm : CustomSetupForm
    {
        #region Methods

        #region Private

        #region Instance

        /// <summary>
        /// Appends one ModuleLoadState per settings sheet into res, and adds nothing when the
        /// module returns no controls. The switch picks one of oraObj, oroObj, orgObj or orsObj as
        /// the settings source, or fetches it from the shell or the module.
        /// </summary>
        private void CollectModuleSettings(
            InstalledModule ins,
            ref List<ModuleLoadState> res,
            ElementType eltp,
            SettingsType ldtp,
            object oraObj,
            object oroObj,
            object orgObj,
            object orsObj,
            Guid userId = default(Guid))
        {
            var elms = ins.Module.GetModuleControls(ins.ShellProvider, ldtp, eltp, ModuleControlsFlags.SettingsControls, oraObj, oroObj, orgObj, orsObj);
            if (elms == null)
            {
                return;
            }

            // Both stay null for combinations the switches do not list, such as Devices with
            // GlobalSettings or any element type ordered before Devices. Those sheets are bound to
            // no settings object and get the fallback security entry.
            object devices = null;
            SortedDictionary<SettingsSheetInfo, SecurityLevel> sls = null;
            switch (eltp)
            {
                case ElementType.Devices:
                    switch (ldtp)
                    {
                        case SettingsType.SchemeSettings:
                            devices = oraObj;
                            sls = ins.ModuleInfo.SecurityLevels;
                            break;
                        case SettingsType.AllUsersSettings:
                            devices = oroObj;
                            sls = ins.SecurityLevels;
                            break;
                    }

                    break;
                default:
                    // Relies on enum ordering: only element types placed after Devices reach the
                    // second switch.
                    if (eltp < ElementType.Devices)
                    {
                        break;
                    }

                    switch (ldtp)
                    {
                        case SettingsType.GlobalSettings:
                            devices = orgObj;
                            sls = ins.ModuleInfo.SecurityLevels;
                            break;
                        case SettingsType.SchemeSettings:
                            devices = orsObj;
                            sls = ins.ModuleInfo.SecurityLevels;
                            break;
                        case SettingsType.MySettings:
                            devices = ins.ShellProvider.GetMySettings(ldtp, eltp, userId, InheritType.Inherited);
                            sls = ins.SecurityLevels;
                            break;
                        case SettingsType.AllUsersSettings:
                            devices = ins.Module.GetSettingsObject(ins.ShellProvider, ldtp, eltp);
                            sls = ins.SecurityLevels;
                            break;
                    }

                    break;
            }

            // Holds one count per settings object in the array, taken from its Descriptions
            // length. An object with null Descriptions adds no entry.
            var setIndexCounts = new List<int>();
            if (devices is IAutoGRAPHSettings[] sbs)
            {
                foreach (var sb in sbs)
                {
                    if (sb.Descriptions != null)
                    {
                        setIndexCounts.Add(sb.Descriptions.Length);
                    }
                }
            }

            // j selects the settings object for the current sheet, i counts group changes within
            // object j, and groupIndex is the last group index seen.
            var j = 0;
            var i = 0;
            var groupIndex = 0;
            foreach (var elm in elms.Where(r => r.IsSettingsSheet))
            {
                if (ins.ModuleInfo.xmlElement != null)
                {
                    TranslateExtendersUi.ApplyFormTranslation(elm, ins.ModuleInfo.xmlElement.SelectSingleNode(elm.GetType().Name) as XmlElement, false);
                }

                // Example with counts [2,1] and sheets in groups 0, 1, 2: group 0 keeps j at 0;
                // group 1 raises i to 1, below 2, so j stays 0; group 2 raises i to 2, so j
                // becomes 1 and i resets. Other settings types always bind object 0.
                if ((ldtp == SettingsType.GlobalSettings || ldtp == SettingsType.MySettings) && groupIndex < elm.SettingsGroupIndex)
                {
                    if (++i >= setIndexCounts[j])
                    {
                        j++;
                        i = 0;
                    }

                    groupIndex = elm.SettingsGroupIndex;
                }

                // A non-array source leaves the sheet with a null settings object.
                var sett = devices is IAutoGRAPHSettings[] ? ((IAutoGRAPHSettings[])devices)[j] : null;
                // Each sheet gets its own dictionary, so edits to one ModuleLoadState's levels do
                // not change the module's table until SyncAndSaveSettings merges them.
                var cloSls = new SortedDictionary<SettingsSheetInfo, SecurityLevel>();
                var sn = elm.GetType().Name;
                // Settings are loaded into the sheet before its binding source is pointed at the
                // same object.
                elm.GetSettings(ins.ShellProvider, sett, eltp, userId, null);
                if (sls != null)
                {
                    // Only whole-sheet entries are copied; entries limited to particular
                    // properties through OnlyProperties are left out.
                    foreach (var sl in sls.Where(r => r.Key.OnlyProperties == null || r.Key.OnlyProperties.Length == 0))
                    {
                        cloSls.Add(sl.Key, sl.Value);
                    }
                }

                // With no usable entry, the sheet gets one entry built from a decoded name, the
                // element type, the settings type and the sheet's type name, at the level from
                // ResolveSecurityLevel.
                if (!cloSls.Any())
                {
                    cloSls.Add(new SettingsSheetInfo(StringResolver.Decode("", 57854), eltp, ldtp, sn), ResolveSecurityLevel());
                }

                elm.Dock = DockStyle.Fill;
                elm.bs.DataSource = sett;
                res.Add(new ModuleLoadState(cloSls, elm));
            }
        }

        /// <summary>
        /// Returns Yes once AppStartup.wdo is set and Default otherwise. SyncAndSaveSettings sets
        /// wdo after any security change, so fallback entries created later start at Yes.
        /// </summary>
        private static SecurityLevel ResolveSecurityLevel()
        {
            return AppStartup.wdo ? SecurityLevel.Yes : SecurityLevel.Default;
        }

        /// <summary>
        /// Tree sort handler that orders nodes by their InstalledModule through
        /// InstalledModuleComparer. Both node Tags must hold the module tuple.
        /// </summary>
        private void CompareTreeNodes(object sender, CompareNodeValuesEventArgs e)
        {
            var ins = ((Tuple<InstalledModule, List<ModuleLoadState>>)e.Node1.Tag).Item1;
            var ins1 = ((Tuple<InstalledModule, List<ModuleLoadState>>)e.Node2.Tag).Item1;
            e.Result = new InstalledModuleComparer().Compare(ins, ins1);
        }

        /// <summary>
        /// Scrolls the focused node into view, and does nothing when no node has focus.
        /// </summary>
        private void EnsureFocusedNodeVisible(object sender, EventArgs e)
        {
            if (this.moduleTree.FocusedNode != null)
            {
                this.moduleTree.MakeNodeVisible(this.moduleTree.FocusedNode);
            }
        }

        /// <summary>
        /// Copies window layout and selection into OptionsStore. When the window is maximized or
        /// minimized, RestoreBounds gives the normal size to store. The cast assumes the store is
        /// an AdministrativeFormStore.
        /// </summary>
        private void SaveFormState()
      {
         OptionsFormStore st = this.OptionsStore;
         
         st.formState = WindowState;
         st.formSize = WindowState != FormWindowState.Normal ? RestoreBounds.Size : Size;
         st.leftLayoutWidth = this.LeftPanelItem.Width;
         st.selectedModuleName = null;
         st.selectedClassName = null;
         ((AdministrativeFormStore)st).roleName = this.CurrentRole.ays;
         if (this.moduleTree.FocusedNode != null)
         {
            var ins = ((Tuple<InstalledModule, List<ModuleLoadState>>)this.moduleTree.FocusedNode.Tag).Item1;
            st.selectedClassName = ins.ModuleInfo.TypeName;
            // Only a root node records the module name; a focused child records just the class
            // name.
            if (this.moduleTree.FocusedNode.ParentNode == null)
            {
               st.selectedModuleName = ins.Name;
            }
         }
         
         // isSyncing is set only by the Apply button just before Close, so the autosave checkbox
         // is persisted only on that path.
         if (this.isSyncing)
         {
            AppStartup.wdm.OptionsFormStore.autosaving = this.AutosaveCheckBox.Checked;
         }
      }

        /// <summary>
        /// Marks the exit request but cancels closing while LoadWorker is still saving.
        /// </summary>
        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            this.IsExitRequested = true;
            if (this.LoadWorker.IsBusy)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Stops the refresh timer before saving the form state.
        /// </summary>
        private void OnFormClosed(object sender, FormClosedEventArgs e)
        {
            this.StopRefreshTimer();
            this.SaveFormState();
        }

        /// <summary>
        /// Both action buttons sync and save; only ApplyButton then closes the form. The result of
        /// SyncAndSaveSettings is not used here.
        /// </summary>
        private void OnActionButtonClick(object sender, EventArgs e)
        {
            this.SyncAndSaveSettings();
            if (sender == this.ApplyButton)
            {
                this.isSyncing = true;
                this.Close();
            }
        }

        /// <summary>
        /// Returns true only when a background save was started. It returns false when the worker
        /// is already busy, which also sets IsBusy, or when there is nothing to autosave.
        /// </summary>
        private bool SyncAndSaveSettings()
        {
            if (this.LoadWorker.IsBusy)
            {
                this.IsBusy = true;
                return false;
            }

            var cur = this.CurrentRole;
            if (cur != null)
            {
                // Role settings are saved before the module security tables are merged.
                this.SaveRoleSettings(this.CurrentRole.ays);
            }

            var securityInfos = (SortedSet<AdministrativeEntry>)this.ElementLookUpEditor.DataSource;
            var restartRequired = false;
            foreach (TreeListNode node in this.moduleTree.Nodes)
            {
                var mi = ((Tuple<InstalledModule, List<ModuleLoadState>>)node.Tag).Item1.ModuleInfo;
                // A missing table is created, and that alone counts as a change.
                if (mi.SecurityLevels == null)
                {
                    mi.SecurityLevels = new SortedDictionary<SettingsSheetInfo, SecurityLevel>();
                    restartRequired = true;
                }

                var sett = ((Tuple<InstalledModule, List<ModuleLoadState>>)node.Tag).Item2;
                // Merge rule: new keys are added, differing values are overwritten and equal ones
                // skipped. Entries are never removed here, and every add or overwrite sets
                // restartRequired.
                foreach (var ins in sett)
                {
                    foreach (var sl in ins.ayu)
                    {
                        if (!mi.SecurityLevels.ContainsKey(sl.Key))
                        {
                            mi.SecurityLevels.Add(sl.Key, sl.Value);
                            restartRequired = true;
                            continue;
                        }

                        if (mi.SecurityLevels[sl.Key] == sl.Value)
                        {
                            continue;
                        }

                        mi.SecurityLevels[sl.Key] = sl.Value;
                        restartRequired = true;
                    }
                }

                // Removes property-restricted entries one at a time until none remain, leaving by
                // break. Because each removal sets restartRequired, the while condition keeps the
                // loop going; with no such entries it runs once.
                do
                {
                    var ssh = mi.SecurityLevels.Keys.FirstOrDefault(r => r.OnlyProperties != null && r.OnlyProperties.Length > 0);
                    if (ssh == null)
                    {
                        break;
                    }

                    mi.SecurityLevels.Remove(ssh);
                    restartRequired = true;
                } while (restartRequired);

                // Child nodes repeat the same merge and cleanup against the child
                // InstalledModule's own SecurityLevels rather than ModuleInfo.
                foreach (TreeListNode ctn in node.Nodes)
                {
                    var ins = ((Tuple<InstalledModule, List<ModuleLoadState>>)ctn.Tag).Item1;
                    if (ins.SecurityLevels == null)
                    {
                        ins.SecurityLevels = new SortedDictionary<SettingsSheetInfo, SecurityLevel>();
                        restartRequired = true;
                    }

                    var settd = ((Tuple<InstalledModule, List<ModuleLoadState>>)ctn.Tag).Item2;
                    foreach (var ind in settd)
                    {
                        foreach (var sl in ind.ayu)
                        {
                            if (!ins.SecurityLevels.ContainsKey(sl.Key))
                            {
                                ins.SecurityLevels.Add(sl.Key, sl.Value);
                                restartRequired = true;
                                continue;
                            }

                            if (ins.SecurityLevels[sl.Key] == sl.Value)
                            {
                                continue;
                            }

                            ins.SecurityLevels[sl.Key] = sl.Value;
                            restartRequired = true;
                        }
                    }

                    do
                    {
                        var ssh = ins.SecurityLevels.Keys.FirstOrDefault(r => r.OnlyProperties != null && r.OnlyProperties.Length > 0);
                        if (ssh == null)
                        {
                            break;
                        }

                        ins.SecurityLevels.Remove(ssh);
                        restartRequired = true;
                    } while (restartRequired);
                }
            }

            // Any change in any table sets wdo and applies the scheme changes once for all
            // modules.
            if (restartRequired)
            {
                AppStartup.wdo = true;
                AppStartup.ApplySchemeChanges();
            }

            AppStartup.AppSettings.progressBar.Max = 0;
            AppStartup.AppSettings.progressBar.Text = GlobalSettings.CommonFields.str_Ready;
            // The background save starts only when autosave is checked and the current scheme
            // reports changes.
            if (this.AutosaveCheckBox.Checked && AppStartup.AppSettings.CurrentScheme.WasModified)
            {
                AppStartup.AppSettings.progressBar.Text = GlobalSettings.CommonFields.str_Saving;
                this.LoadWorker.RunWorkerAsync();
                return true;
            }

            return false;
        }

        /// <summary>
        /// Runs on LoadWorker's thread and saves the whole current scheme in the All mode.
        /// </summary>
        private void OnSaveDoWork(object sender, DoWorkEventArgs e)
        {
            AppStartup.SaveCurrentScheme(AppStartup.AppSettings, SchemeSaveMode.All);
        }

        #endregion Instance

        #endregion Private

        #endregion Methods
    }
}
