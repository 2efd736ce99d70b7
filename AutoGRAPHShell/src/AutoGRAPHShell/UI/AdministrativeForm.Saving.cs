/*
 * Builds the security-settings controls for an installed module's sheets, writes the role security
 * levels edited in the form's tree back onto module classes and modules, and stores the window
 * state when the form closes. AddModuleControls asks a module for its controls, binds each one to
 * the settings object of its group, and packs it with its sheet's levels into a ModuleEntry. Tree
 * node tags hold a Tuple of the InstalledModule and those entries, which SaveSecuritySettings
 * reads to merge levels. The loadWorker is shared: while it runs, saving and closing are refused,
 * and after levels are stored an automatic scheme save may be started on it.
 */
namespace AutoGRAPHShell.UI
{
    using AGInterfaces;
    using AGInterfaces.Classes;
    using AGInterfaces.UI;
    using AutoGRAPHShell;
    using AutoGRAPHShell.Classes;
    using static AutoGRAPHShell.Classes.GlobalSettings;
    using AutoGRAPHShell.UI;
    using AutoGRAPHShell.UI.Classes;
    using InstalledModule = global::AutoGRAPHShell.InstalledModule;
    using AutoGRAPHShell.UI.Extenders;
    using AutoGRAPHShell.UI.SchemesSynchronization;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraEditors.ViewInfo;
    using DevExpress.XtraTreeList;
    using DevExpress.XtraTreeList.Nodes;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using System.Xml;

    public partial class AdministrativeForm : CustomSetupForm
    {
        private void AddModuleControls(InstalledModule module, ref List<ModuleEntry> entries, ElementType elementType, SettingsType settingsType, object classSettings, object moduleSettings, object schemeSettings, object userSettings, Guid objectId = new Guid())
        {
            ElementSettingsKey key = new ElementSettingsKey();
            key.SettingsKind = settingsType;
            key.ElementKind = elementType;
            // Controls are requested with the SecuritySettings flag. A null result adds no entries
            // for this key.
            ModuleControl[] controls = module.Module.GetModuleControls((AGInterfaces.UI.IAutoGRAPHShell) module.ShellProvider, key.SettingsKind, key.ElementKind, ModuleControlsFlags.SecuritySettings, classSettings, moduleSettings, schemeSettings, userSettings);
            if (controls == null)
            {
                return;
            }
            // sheetSettings is the object the controls bind to and locRoleSecurityLevels the
            // stored levels to start from. Option kinds take class-level levels from ModuleInfo,
            // while User and OldOption take the module's own. Any combination not listed leaves
            // both null.
            object sheetSettings = null;
            SortedDictionary<SettingsSheetInfo, SecurityLevel> locRoleSecurityLevels = null;
            if (key.ElementKind == ElementType.Options)
            {
                switch (key.SettingsKind)
                {
                    case SettingsType.Option:
                        sheetSettings = classSettings;
                        locRoleSecurityLevels = module.ModuleInfo.SecurityLevels;
                        break;

                    case SettingsType.OldOption:
                        sheetSettings = moduleSettings;
                        locRoleSecurityLevels = module.SecurityLevels;
                        break;
                }
            }
            else if (Array.IndexOf(SheetElementTypes, key.ElementKind) >= 0)
            {
                switch (key.SettingsKind)
                {
                    case SettingsType.Assembly:
                        sheetSettings = schemeSettings;
                        locRoleSecurityLevels = module.ModuleInfo.SecurityLevels;
                        break;

                    case SettingsType.Option:
                        sheetSettings = userSettings;
                        locRoleSecurityLevels = module.ModuleInfo.SecurityLevels;
                        break;

                    case SettingsType.User:
                        // User settings come from the shell for the given objectId, with RolePerm
                        // inheritance passed in.
                        sheetSettings = module.ShellProvider.GetMySettings(key.SettingsKind, key.ElementKind, objectId, InheritType.RolePerm);
                        locRoleSecurityLevels = module.SecurityLevels;
                        break;

                    case SettingsType.OldOption:
                        sheetSettings = module.Module.GetSettingsObject(module.ShellProvider, key.SettingsKind, key.ElementKind);
                        locRoleSecurityLevels = module.SecurityLevels;
                        break;
                }
            }
            // One size is kept per settings object that has Descriptions, namely its Descriptions
            // length. Objects with null Descriptions add no size.
            List<int> groupSizes = new List<int>();
            if (sheetSettings is IAutoGRAPHSettings[])
            {
                IAutoGRAPHSettings[] settingsArray = (IAutoGRAPHSettings[]) sheetSettings;
                for (int settingsIndex = 0; settingsIndex < settingsArray.Length; settingsIndex++)
                {
                    IAutoGRAPHSettings settings = settingsArray[settingsIndex];
                    if (settings.Descriptions != null)
                    {
                        groupSizes.Add(settings.Descriptions.Length);
                    }
                }
            }
            // groupNumber picks the settings object in the array, groupCounter counts group-index
            // steps inside that object, and lastGroupIndex holds the last SettingsGroupIndex seen.
            int groupNumber = 0;
            int groupCounter = 0;
            int lastGroupIndex = 0;
            foreach (ModuleControl moduleControl in controls.Where<ModuleControl>(DelegateCache.Instance.IsNotNull))
            {
                SecurityEntryFilter filter = new SecurityEntryFilter();
                filter.TypeFilter = key;
                if (module.ModuleInfo.xmlElement != null)
                {
                    XmlElement xml = module.ModuleInfo.xmlElement.SelectSingleNode(moduleControl.GetType().Name) as XmlElement;
                    TranslateExtendersUi.ApplyFormTranslation(moduleControl, xml, false);
                }
                if ((filter.TypeFilter.SettingsKind == SettingsType.Assembly) || (filter.TypeFilter.SettingsKind == SettingsType.User))
                {
                    // The counter advances only when SettingsGroupIndex rises. With groupSizes [2,
                    // 3] and controls at indexes 0, 1 and 2, index 0 stays on object 0. Index 1
                    // makes the counter 1, so it still binds to object 0. Index 2 makes it 2,
                    // which reaches the size, so it and later controls bind to object 1 with the
                    // counter reset to 0.
                    if (lastGroupIndex < moduleControl.SettingsGroupIndex)
                    {
                        groupCounter++;
                        if (groupCounter >= groupSizes[groupNumber])
                        {
                            groupNumber++;
                            groupCounter = 0;
                        }
                        lastGroupIndex = moduleControl.SettingsGroupIndex;
                    }
                }
                // Other settings kinds keep groupNumber at 0, so each of their controls binds to
                // the first array element. A sheet that is not an array gives null.
                object settingsObject = (sheetSettings is IAutoGRAPHSettings[]) ? ((IAutoGRAPHSettings[]) sheetSettings)[groupNumber] : null;
                moduleControl.GetSettings(module.ShellProvider, settingsObject, filter.TypeFilter.ElementKind, objectId, null);
                // The binding source gets the same object passed to GetSettings above.
                moduleControl.bs.DataSource = settingsObject;
                moduleControl.Dock = DockStyle.Fill;
                // The control's type name serves as the sheet name, the same name used for the
                // translation lookup above.
                filter.SheetName = moduleControl.GetType().Name;
                SortedDictionary<SettingsSheetInfo, SecurityLevel> sheetLevels = new SortedDictionary<SettingsSheetInfo, SecurityLevel>();
                if (locRoleSecurityLevels != null)
                {
                    // Only stored levels that the filter matches to this sheet's key and name are
                    // copied into the entry's own dictionary.
                    foreach (KeyValuePair<SettingsSheetInfo, SecurityLevel> pair in locRoleSecurityLevels.Where<KeyValuePair<SettingsSheetInfo, SecurityLevel>>(filter.MatchesSheet))
                    {
                        sheetLevels.Add(pair.Key, pair.Value);
                    }
                }
                // A sheet with no stored level gets one default entry with an empty first field.
                // Its level depends on AppState.IsReady.
                if (!sheetLevels.Any<KeyValuePair<SettingsSheetInfo, SecurityLevel>>())
                {
                    sheetLevels.Add(new SettingsSheetInfo("", filter.TypeFilter.ElementKind, filter.TypeFilter.SettingsKind, filter.SheetName), ResolveSecurityLevel());
                }
                entries.Add(new ModuleEntry(sheetLevels, moduleControl));
            }
        }

        /// <summary>
        /// Default level for sheets without a stored one. It is Hidden once AppState.IsReady is
        /// set, which SaveSecuritySettings does after any level change, and ShowForManual
        /// otherwise.
        /// </summary>
        private static SecurityLevel ResolveSecurityLevel()
        {
            return (AppState.IsReady ? SecurityLevel.Hidden : SecurityLevel.ShowForManual);
        }

        /// <summary>
        /// Orders tree nodes by their InstalledModule using InstalledModuleComparer. Both nodes
        /// must carry the Tuple tag, or the cast throws.
        /// </summary>
        private void CompareTreeNodes(object sender, CompareNodeValuesEventArgs args)
        {
            InstalledModule module = ((Tuple<InstalledModule, List<ModuleEntry>>) args.Node1.Tag).Item1;
            InstalledModule module2 = ((Tuple<InstalledModule, List<ModuleEntry>>) args.Node2.Tag).Item1;
            args.Result = new InstalledModuleComparer().Compare(module, module2);
        }

        private void HandleTreeFocusChanged(object sender, EventArgs args)
        {
            // Keeps the focused node scrolled into view each time focus moves.
            if (this.treeList.FocusedNode != null)
            {
                this.treeList.MakeNodeVisible(this.treeList.FocusedNode);
            }
        }

        private void SaveFormState()
        {
            this.OptionsStore.formState = base.WindowState;
            // When the window is maximized or minimized, RestoreBounds gives its normal-state
            // size, so the stored size is never the maximized one.
            this.OptionsStore.formSize = (base.WindowState != FormWindowState.Normal) ? base.RestoreBounds.Size : base.Size;
            this.OptionsStore.leftLayoutWidth = this.leftLayoutItem.Width;
            // Both names are cleared first so that no stale selection is kept when no node is
            // focused.
            this.OptionsStore.selectedClassName = null;
            this.OptionsStore.selectedModuleName = null;
            ((AdministrativeFormStore) this.OptionsStore).roleName = this.selectedRecord?.Role;
            if (this.treeList.FocusedNode != null)
            {
                InstalledModule module = ((Tuple<InstalledModule, List<ModuleEntry>>) this.treeList.FocusedNode.Tag).Item1;
                this.OptionsStore.selectedClassName = module.ModuleInfo.TypeName;
                // Only child nodes record a module name. A root node records just the class type
                // name.
                if (this.treeList.FocusedNode.ParentNode != null)
                {
                    this.OptionsStore.selectedModuleName = module.Name;
                }
            }
            // The autosave choice is stored only after the apply button has set isSorting.
            if (this.isSorting)
            {
                AppState.OptionsViewSettings.OptionsFormStore.autosaving = this.autoSaveCheck.Checked;
            }
        }

        private void HandleSaveClick(object sender, EventArgs args)
        {
            // Levels are saved for any sender, but only the apply button also marks isSorting and
            // closes the form.
            this.SaveSecuritySettings();
            if (sender == this.applyButton)
            {
                this.isSorting = true;
                base.Close();
            }
        }

        private void HandleFormClosing(object sender, FormClosingEventArgs args)
        {
            // isClosing is set even when this close is cancelled. The form stays open while
            // loadWorker runs.
            this.isClosing = true;
            if (this.loadWorker.IsBusy)
            {
                args.Cancel = true;
            }
        }

        private void HandleFormClosed(object sender, FormClosedEventArgs args)
        {
            // The refresh timer is stopped before the window state and selection are written to
            // OptionsStore.
            this.StopRefreshTimer();
            this.SaveFormState();
        }

        private bool SaveSecuritySettings()
        {
            bool savingStarted = false;
            // While loadWorker runs, nothing is stored: isBusy records the refused attempt and
            // false is returned. True is returned only when an automatic save starts below.
            if (this.loadWorker.IsBusy)
            {
                this.isBusy = true;
                return savingStarted;
            }
            RoleSet roleSet = new RoleSet();
            if (this.selectedRecord != null)
            {
                // The selected role's settings are applied before the tree entries are read.
                this.ApplyRoleSecurity(this.selectedRecord.Role);
            }
            // The lookup's data source must be a SortedSet<RoleEntry>, or this cast throws.
            roleSet.Roles = (SortedSet<RoleEntry>) this.lookUpEdit.DataSource;
            bool levelsChanged = false;
            foreach (TreeListNode node in this.treeList.Nodes)
            {
                ModuleSyncContext context = new ModuleSyncContext();
                context.RoleSet = roleSet;
                ModuleClassInfo classInfo = ((Tuple<InstalledModule, List<ModuleEntry>>) node.Tag).Item1.ModuleInfo;
                // Creating a missing dictionary counts as a change.
                if (classInfo.SecurityLevels == null)
                {
                    classInfo.SecurityLevels = new SortedDictionary<SettingsSheetInfo, SecurityLevel>();
                    levelsChanged = true;
                }
                context.Modules = ((Tuple<InstalledModule, List<ModuleEntry>>) node.Tag).Item2;
                foreach (ModuleEntry entry in context.Modules)
                {
                    // Each entry level is added or overwritten. Equal values leave levelsChanged
                    // untouched, so a save with no edits triggers no scheme refresh.
                    foreach (KeyValuePair<SettingsSheetInfo, SecurityLevel> classLevel in entry.SheetSecurityLevels)
                    {
                        if (!classInfo.SecurityLevels.ContainsKey(classLevel.Key))
                        {
                            classInfo.SecurityLevels.Add(classLevel.Key, classLevel.Value);
                            levelsChanged = true;
                        }
                        else if (classInfo.SecurityLevels[classLevel.Key] != classLevel.Value)
                        {
                            classInfo.SecurityLevels[classLevel.Key] = classLevel.Value;
                            levelsChanged = true;
                        }
                    }
                }
                // Keys are removed one at a time, with a fresh search on each pass, because a
                // SortedDictionary can't be changed while its Keys are enumerated. The loop ends
                // once no key satisfies IsAllowed.
                while (true)
                {
                    SettingsSheetInfo matchedSheet = classInfo.SecurityLevels.Keys.FirstOrDefault<SettingsSheetInfo>(context.IsAllowed);
                    if (matchedSheet == null)
                    {
                        break;
                    }
                    classInfo.SecurityLevels.Remove(matchedSheet);
                    levelsChanged = true;
                }
                foreach (TreeListNode childNode in node.Nodes)
                {
                    ClassSyncContext childContext = new ClassSyncContext();
                    // Each child context refers to the class context as its SheetAccessFilter and
                    // gets the child node's own entries.
                    childContext.SheetAccessFilter = context;
                    InstalledModule tag = ((Tuple<InstalledModule, List<ModuleEntry>>) childNode.Tag).Item1;
                    if (tag.SecurityLevels == null)
                    {
                        tag.SecurityLevels = new SortedDictionary<SettingsSheetInfo, SecurityLevel>();
                        levelsChanged = true;
                    }
                    childContext.Modules = ((Tuple<InstalledModule, List<ModuleEntry>>) childNode.Tag).Item2;
                    foreach (ModuleEntry entry in childContext.Modules)
                    {
                        foreach (KeyValuePair<SettingsSheetInfo, SecurityLevel> moduleLevel in entry.SheetSecurityLevels)
                        {
                            if (!tag.SecurityLevels.ContainsKey(moduleLevel.Key))
                            {
                                tag.SecurityLevels.Add(moduleLevel.Key, moduleLevel.Value);
                                levelsChanged = true;
                            }
                            else if (tag.SecurityLevels[moduleLevel.Key] != moduleLevel.Value)
                            {
                                tag.SecurityLevels[moduleLevel.Key] = moduleLevel.Value;
                                levelsChanged = true;
                            }
                        }
                    }
                    // The same one-key-per-pass removal is applied to the module's own levels.
                    while (true)
                    {
                        SettingsSheetInfo sheetInfo = tag.SecurityLevels.Keys.FirstOrDefault<SettingsSheetInfo>(childContext.IsAllowed);
                        if (sheetInfo == null)
                        {
                            break;
                        }
                        tag.SecurityLevels.Remove(sheetInfo);
                        levelsChanged = true;
                    }
                }
            }
            // Any change sets AppState.IsReady, which also switches ResolveSecurityLevel defaults
            // to Hidden, and then refreshes the scheme state.
            if (levelsChanged)
            {
                AppState.IsReady = true;
                AppState.RefreshSchemeState();
            }
            // The progress bar is reset to the ready text whether or not anything changed.
            AppState.AppSettings.progressBar.Max = 0;
            AppState.AppSettings.progressBar.Text = CommonFields.str_Ready;
            // A background save runs only with autosave checked and a modified current scheme. The
            // progress text shows saving until then.
            if (this.autoSaveCheck.Checked && AppState.AppSettings.CurrentScheme.WasModified)
            {
                AppState.AppSettings.progressBar.Text = CommonFields.str_Saving;
                this.loadWorker.RunWorkerAsync();
                savingStarted = true;
            }
            return savingStarted;
        }

        /// <summary>
        /// Has the DoWork handler signature and saves the current scheme in Automatic mode. It
        /// touches no form controls.
        /// </summary>
        private void DoSave(object sender, DoWorkEventArgs args)
        {
            AppState.SaveCurrentScheme(AppState.AppSettings, SchemeSaveMode.Automatic);
        }
    }
}
