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
            ModuleControl[] controls = module.Module.GetModuleControls((AGInterfaces.UI.IAutoGRAPHShell) module.ShellProvider, key.SettingsKind, key.ElementKind, ModuleControlsFlags.SecuritySettings, classSettings, moduleSettings, schemeSettings, userSettings);
            if (controls == null)
            {
                return;
            }
            object obj2 = null;
            SortedDictionary<SettingsSheetInfo, SecurityLevel> locRoleSecurityLevels = null;
            if (key.ElementKind == ElementType.Options)
            {
                switch (key.SettingsKind)
                {
                    case SettingsType.Option:
                        obj2 = classSettings;
                        locRoleSecurityLevels = module.ModuleInfo.SecurityLevels;
                        break;

                    case SettingsType.OldOption:
                        obj2 = moduleSettings;
                        locRoleSecurityLevels = module.SecurityLevels;
                        break;
                }
            }
            else if (Array.IndexOf(SheetElementTypes, key.ElementKind) >= 0)
            {
                switch (key.SettingsKind)
                {
                    case SettingsType.Assembly:
                        obj2 = schemeSettings;
                        locRoleSecurityLevels = module.ModuleInfo.SecurityLevels;
                        break;

                    case SettingsType.Option:
                        obj2 = userSettings;
                        locRoleSecurityLevels = module.ModuleInfo.SecurityLevels;
                        break;

                    case SettingsType.User:
                        obj2 = module.ShellProvider.GetMySettings(key.SettingsKind, key.ElementKind, objectId, InheritType.RolePerm);
                        locRoleSecurityLevels = module.SecurityLevels;
                        break;

                    case SettingsType.OldOption:
                        obj2 = module.Module.GetSettingsObject(module.ShellProvider, key.SettingsKind, key.ElementKind);
                        locRoleSecurityLevels = module.SecurityLevels;
                        break;
                }
            }
            List<int> list = new List<int>();
            if (obj2 is IAutoGRAPHSettings[])
            {
                IAutoGRAPHSettings[] settingsArray = (IAutoGRAPHSettings[]) obj2;
                for (int num = 0; num < settingsArray.Length; num++)
                {
                    IAutoGRAPHSettings settings = settingsArray[num];
                    if (settings.Descriptions != null)
                    {
                        list.Add(settings.Descriptions.Length);
                    }
                }
            }
            int groupNumber = 0;
            int groupCounter = 0;
            int lastGroupIndex = 0;
            foreach (ModuleControl current in controls.Where<ModuleControl>(DelegateCache.Instance.IsNotNull))
            {
                SecurityEntryFilter filter = new SecurityEntryFilter();
                filter.TypeFilter = key;
                if (module.ModuleInfo.xmlElement != null)
                {
                    XmlElement xml = module.ModuleInfo.xmlElement.SelectSingleNode(current.GetType().Name) as XmlElement;
                    TranslateExtendersUi.ApplyFormTranslation(current, xml, false);
                }
                if ((filter.TypeFilter.SettingsKind == SettingsType.Assembly) || (filter.TypeFilter.SettingsKind == SettingsType.User))
                {
                    if (lastGroupIndex < current.SettingsGroupIndex)
                    {
                        groupCounter++;
                        if (groupCounter >= list[groupNumber])
                        {
                            groupNumber++;
                            groupCounter = 0;
                        }
                        lastGroupIndex = current.SettingsGroupIndex;
                    }
                }
                object settingsObject = (obj2 is IAutoGRAPHSettings[]) ? ((IAutoGRAPHSettings[]) obj2)[groupNumber] : null;
                current.GetSettings(module.ShellProvider, settingsObject, filter.TypeFilter.ElementKind, objectId, null);
                current.bs.DataSource = settingsObject;
                current.Dock = DockStyle.Fill;
                filter.SheetName = current.GetType().Name;
                SortedDictionary<SettingsSheetInfo, SecurityLevel> dictionary = new SortedDictionary<SettingsSheetInfo, SecurityLevel>();
                if (locRoleSecurityLevels != null)
                {
                    foreach (KeyValuePair<SettingsSheetInfo, SecurityLevel> pair in locRoleSecurityLevels.Where<KeyValuePair<SettingsSheetInfo, SecurityLevel>>(filter.MatchesSheet))
                    {
                        dictionary.Add(pair.Key, pair.Value);
                    }
                }
                if (!dictionary.Any<KeyValuePair<SettingsSheetInfo, SecurityLevel>>())
                {
                    dictionary.Add(new SettingsSheetInfo("", filter.TypeFilter.ElementKind, filter.TypeFilter.SettingsKind, filter.SheetName), ResolveSecurityLevel());
                }
                entries.Add(new ModuleEntry(dictionary, current));
            }
        }

        private static SecurityLevel ResolveSecurityLevel()
        {
            return (AppState.IsReady ? SecurityLevel.Hidden : SecurityLevel.ShowForManual);
        }

        private void CompareTreeNodes(object sender, CompareNodeValuesEventArgs args)
        {
            InstalledModule module = ((Tuple<InstalledModule, List<ModuleEntry>>) args.Node1.Tag).Item1;
            InstalledModule module2 = ((Tuple<InstalledModule, List<ModuleEntry>>) args.Node2.Tag).Item1;
            args.Result = new InstalledModuleComparer().Compare(module, module2);
        }

        private void HandleTreeFocusChanged(object sender, EventArgs args)
        {
            if (this.treeList.FocusedNode != null)
            {
                this.treeList.MakeNodeVisible(this.treeList.FocusedNode);
            }
        }

        private void SaveFormState()
        {
            this.OptionsStore.formState = base.WindowState;
            this.OptionsStore.formSize = (base.WindowState != FormWindowState.Normal) ? base.RestoreBounds.Size : base.Size;
            this.OptionsStore.leftLayoutWidth = this.leftLayoutItem.Width;
            this.OptionsStore.selectedClassName = null;
            this.OptionsStore.selectedModuleName = null;
            ((AdministrativeFormStore) this.OptionsStore).roleName = this.selectedRecord?.Role;
            if (this.treeList.FocusedNode != null)
            {
                InstalledModule module = ((Tuple<InstalledModule, List<ModuleEntry>>) this.treeList.FocusedNode.Tag).Item1;
                this.OptionsStore.selectedClassName = module.ModuleInfo.TypeName;
                if (this.treeList.FocusedNode.ParentNode != null)
                {
                    this.OptionsStore.selectedModuleName = module.Name;
                }
            }
            if (this.isSorting)
            {
                AppState.OptionsViewSettings.OptionsFormStore.autosaving = this.autoSaveCheck.Checked;
            }
        }

        private void HandleSaveClick(object sender, EventArgs args)
        {
            this.SaveSecuritySettings();
            if (sender == this.applyButton)
            {
                this.isSorting = true;
                base.Close();
            }
        }

        private void HandleFormClosing(object sender, FormClosingEventArgs args)
        {
            this.isClosing = true;
            if (this.loadWorker.IsBusy)
            {
                args.Cancel = true;
            }
        }

        private void HandleFormClosed(object sender, FormClosedEventArgs args)
        {
            this.StopRefreshTimer();
            this.SaveFormState();
        }

        private bool SaveSecuritySettings()
        {
            bool flag = false;
            if (this.loadWorker.IsBusy)
            {
                this.isBusy = true;
                return flag;
            }
            RoleSet roleSet = new RoleSet();
            if (this.selectedRecord != null)
            {
                this.ApplyRoleSecurity(this.selectedRecord.Role);
            }
            roleSet.Roles = (SortedSet<RoleEntry>) this.lookUpEdit.DataSource;
            bool flag2 = false;
            foreach (TreeListNode node in this.treeList.Nodes)
            {
                ModuleSyncContext context = new ModuleSyncContext();
                context.RoleSet = roleSet;
                ModuleClassInfo classInfo = ((Tuple<InstalledModule, List<ModuleEntry>>) node.Tag).Item1.ModuleInfo;
                if (classInfo.SecurityLevels == null)
                {
                    classInfo.SecurityLevels = new SortedDictionary<SettingsSheetInfo, SecurityLevel>();
                    flag2 = true;
                }
                context.Modules = ((Tuple<InstalledModule, List<ModuleEntry>>) node.Tag).Item2;
                foreach (ModuleEntry entry in context.Modules)
                {
                    foreach (KeyValuePair<SettingsSheetInfo, SecurityLevel> current in entry.SheetSecurityLevels)
                    {
                        if (!classInfo.SecurityLevels.ContainsKey(current.Key))
                        {
                            classInfo.SecurityLevels.Add(current.Key, current.Value);
                            flag2 = true;
                        }
                        else if (classInfo.SecurityLevels[current.Key] != current.Value)
                        {
                            classInfo.SecurityLevels[current.Key] = current.Value;
                            flag2 = true;
                        }
                    }
                }
                while (true)
                {
                    SettingsSheetInfo info2 = classInfo.SecurityLevels.Keys.FirstOrDefault<SettingsSheetInfo>(context.IsAllowed);
                    if (info2 == null)
                    {
                        break;
                    }
                    classInfo.SecurityLevels.Remove(info2);
                    flag2 = true;
                }
                foreach (TreeListNode childNode in node.Nodes)
                {
                    ClassSyncContext childContext = new ClassSyncContext();
                    childContext.SheetAccessFilter = context;
                    InstalledModule tag = ((Tuple<InstalledModule, List<ModuleEntry>>) childNode.Tag).Item1;
                    if (tag.SecurityLevels == null)
                    {
                        tag.SecurityLevels = new SortedDictionary<SettingsSheetInfo, SecurityLevel>();
                        flag2 = true;
                    }
                    childContext.Modules = ((Tuple<InstalledModule, List<ModuleEntry>>) childNode.Tag).Item2;
                    foreach (ModuleEntry entry in childContext.Modules)
                    {
                        foreach (KeyValuePair<SettingsSheetInfo, SecurityLevel> current2 in entry.SheetSecurityLevels)
                        {
                            if (!tag.SecurityLevels.ContainsKey(current2.Key))
                            {
                                tag.SecurityLevels.Add(current2.Key, current2.Value);
                                flag2 = true;
                            }
                            else if (tag.SecurityLevels[current2.Key] != current2.Value)
                            {
                                tag.SecurityLevels[current2.Key] = current2.Value;
                                flag2 = true;
                            }
                        }
                    }
                    while (true)
                    {
                        SettingsSheetInfo sheetInfo = tag.SecurityLevels.Keys.FirstOrDefault<SettingsSheetInfo>(childContext.IsAllowed);
                        if (sheetInfo == null)
                        {
                            break;
                        }
                        tag.SecurityLevels.Remove(sheetInfo);
                        flag2 = true;
                    }
                }
            }
            if (flag2)
            {
                AppState.IsReady = true;
                AppState.RefreshSchemeState();
            }
            AppState.AppSettings.progressBar.Max = 0;
            AppState.AppSettings.progressBar.Text = CommonFields.str_Ready;
            if (this.autoSaveCheck.Checked && AppState.AppSettings.CurrentScheme.WasModified)
            {
                AppState.AppSettings.progressBar.Text = CommonFields.str_Saving;
                this.loadWorker.RunWorkerAsync();
                flag = true;
            }
            return flag;
        }

        private void DoSave(object sender, DoWorkEventArgs args)
        {
            AppState.SaveCurrentScheme(AppState.AppSettings, SchemeSaveMode.Automatic);
        }
    }
}
