using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AGInterfaces;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.UI.Classes;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using CellValueChangedEventArgs = DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs;

namespace AutoGRAPHShell.UI
{
    using InstalledModule = AutoGRAPHShell.UI.Classes.InstalledModule;
    using GlobalSettings = AutoGRAPHShell.UI.Classes.GlobalSettings;
    using GlobalSettingsConstructor = AutoGRAPHShell.UI.Classes.GlobalSettingsConstructor;

    /// <summary>
    /// The members of the constructor window that this copy calls and does not hold: the module
    /// tree, the selection of an installed module and the parts of the window it refreshes. They
    /// follow the other copy of the window (030), with this copy's controls.
    /// </summary>
    public partial class ConstructorForm
    {
        /// <summary>Image index of a module class no module of the scheme is made of.</summary>
        private const int AvailableModuleImageIndex = 1;

        /// <summary>The groups of the module tree by the group name a module class gives in [ModuleInfo], in tree order.</summary>
        private static readonly string[] KnownGroupNames = { "Basic", "Additional", "Integration" };

        /// <summary>
        /// Gives each available module class its place in the tree (entries, by the class's full
        /// name): the group of its [ModuleInfo] group name (Basic, Additional, Integration, in
        /// this order; other named groups follow under their own name), numbered within the group
        /// in the order found. Classes with no group (the shell's own) are listed last, under
        /// str_ExternalGroupName.
        /// </summary>
        private void PopulateEntries()
        {
            string[] labels = { str_BasicGroupName, str_AdditionalGroupName, str_IntegrationGroupName };
            var otherGroups = new List<string>();
            var counts = new Dictionary<int, int>();
            entries.Clear();
            foreach (ModuleClassInfo info in GlobalSettingsConstructor.availableModules)
            {
                string groupName = info.GroupName;
                if (string.IsNullOrWhiteSpace(groupName) || entries.ContainsKey(info.TypeFullName))
                    continue;
                int rank = Array.FindIndex(KnownGroupNames, g => string.Equals(g, groupName, StringComparison.OrdinalIgnoreCase));
                string label = rank >= 0 ? labels[rank] : groupName;
                if (rank < 0)
                {
                    if (!otherGroups.Contains(groupName))
                        otherGroups.Add(groupName);
                    rank = KnownGroupNames.Length + otherGroups.IndexOf(groupName);
                }
                counts.TryGetValue(rank, out int count);
                counts[rank] = ++count;
                entries.Add(info.TypeFullName, new GroupSortKey(count, rank, label));
            }
        }

        /// <summary>
        /// Fills the module tree: one node per group, under it one node per available module class
        /// (installers excluded), its image telling whether the scheme has a module of the class.
        /// The class selected when the window was last closed gets the focus again.
        /// </summary>
        private void RebuildModuleTree()
        {
            string groupLabel = null;
            TreeListNode groupNode = null;
            TreeListNode selectedNode = null;
            moduleTreeList.BeginUnboundLoad();
            moduleTreeList.ClearNodes();

            ModuleClassInfo[] infos = GlobalSettingsConstructor.availableModules
                .Where(m => !string.Equals(Path.GetExtension(m.LibFileFullNameOrSetupCmd), ".msi", StringComparison.OrdinalIgnoreCase))
                .ToArray();
            GroupSortKey[] keys = new GroupSortKey[infos.Length];
            for (int k = 0; k < infos.Length; k++)
                keys[k] = entries.TryGetValue(infos[k].TypeFullName, out GroupSortKey key) ? key : new GroupSortKey(0, int.MaxValue, str_ExternalGroupName);
            Array.Sort(keys, infos);

            for (int k = 0; k < infos.Length; k++)
            {
                ModuleClassInfo info = infos[k];
                GroupSortKey key = keys[k];
                if (string.Compare(groupLabel, key.Label, true) != 0)
                {
                    groupLabel = key.Label;
                    groupNode = moduleTreeList.AppendNode(null, null);
                    groupNode.SetValue(moduleNameColumn, groupLabel);
                }

                int imageIndex = globalSettings.installedModules.Any(m => m.ModuleInfo == info) ? NewModuleImageIndex : AvailableModuleImageIndex;
                TreeListNode node = moduleTreeList.AppendNode(null, groupNode);
                info.node = node;
                node.SetValue(moduleNameColumn, key.SecondaryRank == 0 ? info.ModuleName : string.Format("{0} {1}", key.SecondaryRank, info.ModuleName));
                node.Tag = info;
                node.ImageIndex = node.SelectImageIndex = imageIndex;
                if (info.TypeName == ConstructorSettings.SelectedNodeClassName)
                    selectedNode = node;
                groupNode.Expanded = true;
            }
            moduleTreeList.EndUnboundLoad();

            if (selectedNode != null)
                moduleTreeList.FocusedNode = selectedNode;
        }

        /// <summary>
        /// The last step of loading the window: the scheme's caption, list and update setting, the
        /// link editors' module lists, and the module the window showed when it was last closed.
        /// </summary>
        private void FinishLoading()
        {
            schemeLookUp.EditValueChanged -= OnSchemeEditValueChanged;
            schemeLookUp.Properties.DataSource = globalSettings.includedSchemes;
            schemeLookUp.EditValue = globalSettings.CurrentScheme;
            schemeLookUp.EditValueChanged += OnSchemeEditValueChanged;

            captionEdit.TextChanged -= OnCaptionTextChanged;
            captionEdit.Text = globalSettings.CurrentScheme.Caption;
            captionEdit.TextChanged += OnCaptionTextChanged;

            enabledCheckEdit.CheckedChanged -= OnForceUpdateChanged;
            enabledCheckEdit.Checked = globalSettings.CurrentScheme.ForceUpdate;
            enabledCheckEdit.CheckedChanged += OnForceUpdateChanged;

            FillSchemeModuleLookUps();
            int index = globalSettings.installedModules.FindIndex(m => MatchesCurrentRow((InstalledModule)m));
            if (index >= 0)
                installedModulesView.FocusedRowHandle = installedModulesView.GetRowHandle(index);
            installedModulesView.ClearSelection();
            installedModulesView.SelectRow(installedModulesView.FocusedRowHandle);
            SelectInstalledModule(true);
        }

        /// <summary>Makes the focused installed module the current one and shows its links and panels.</summary>
        private void SelectInstalledModule(bool force)
        {
            int rowHandle = installedModulesView.FocusedRowHandle;
            InstalledModule module = rowHandle >= 0 ? (InstalledModule)installedModulesView.GetRow(rowHandle) : null;
            if (currentModule == module && !force)
                return;
            bool sameClass = currentModule != null && module != null && currentModule.ModuleInfo == module.ModuleInfo;
            currentModule = module;
            AssemblyWork();
            ComputeLinks();
            RefreshLinkedModules(sameClass);
            RefreshModulePanels(sameClass);
        }

        /// <summary>
        /// Lists the current module's panels (the module itself first, then each of its panels)
        /// and shows the options row only when a module is current.
        /// </summary>
        private void RefreshModulePanels(bool keepFocusedRow)
        {
            bool hasModule = currentModule != null;
            optionsGroup.Visible = hasModule;
            optionsRowStyle.Height = hasModule ? optionsRowHeight : 0;

            modulePanelProps.Clear();
            if (hasModule)
            {
                modulePanelProps.Add(new ModulePanelProps(str_Options, currentModule, Keys.None, false));
                if (currentModule.ModuleCaptions != null)
                {
                    for (int j = 0; j < currentModule.ModuleCaptions.Length; j++)
                    {
                        ModuleCaption caption = currentModule.ModuleCaptions[j];
                        if (caption == null)
                            continue;
                        modulePanelProps.Add(new ModulePanelProps((j + 1).ToString(), caption,
                            caption.ContentControl != null ? caption.ContentControl.ShowHideShortcutKeys : Keys.None,
                            caption.ContentControl != null && caption.ContentControl.ShowInFullScreen));
                    }
                }
            }

            autoLinkGrid.RefreshDataSource();
            if (!keepFocusedRow)
                modulePanelView.FocusedRowHandle = 0;
            modulePanelView.ClearSelection();
            modulePanelView.SelectRow(modulePanelView.FocusedRowHandle);
        }

        /// <summary>
        /// Gives each link editor the modules of the scheme that can be linked by its interface,
        /// by name, and a last row for no module.
        /// </summary>
        private void FillSchemeModuleLookUps()
        {
            foreach (KeyValuePair<Type, RepositoryItemLookUpEdit> editor in lookUpEditors)
            {
                InstalledModule[] modules = globalSettings.getUsedModules(editor.Key);
                ModuleLink[] links;
                if (modules.Length > 0)
                {
                    links = modules
                        .Select(m => new ModuleLink(editor.Key, m, null))
                        .OrderBy(l => l.moduleName, StringComparer.CurrentCultureIgnoreCase)
                        .Concat(new[] { new ModuleLink(null, null, $"<{str_none}>") })
                        .ToArray();
                }
                else
                {
                    links = new ModuleLink[0];
                }
                editor.Value.DataSource = links;
                editor.Value.DropDownRows = links.Length;
            }
        }

        /// <summary>
        /// Sets the row buttons of the installed modules (up, down, delete): up and down only where
        /// there is a row to move past, delete only for an ordinary module; none while busy.
        /// </summary>
        private void AssemblyWork()
        {
            int rowHandle = installedModulesView.FocusedRowHandle;
            EditorButtonCollection buttons = groupDeleteRepositoryItem.Buttons;
            buttons[0].Enabled = rowHandle > 0;
            buttons[1].Enabled = rowHandle >= 0 && rowHandle < installedModulesView.DataRowCount - 1;
            buttons[2].Enabled = !IsXtraModulesViewRowDefault(installedModulesView, rowHandle);

            bool visible = !isBusy;
            buttons[0].Visible = visible;
            buttons[1].Visible = visible;
            buttons[2].Visible = visible;
        }

        /// <summary>
        /// True when the row shows one of the shell's own modules (a module type other than an
        /// ordinary module): such a row can be neither edited nor deleted. Handles of no row are false.
        /// </summary>
        private bool IsXtraModulesViewRowDefault(ColumnView view, int rowHandle)
        {
            int index = installedModulesView.GetDataSourceRowIndex(rowHandle);
            if (index < 0 || index >= globalSettings.installedModules.Count)
                return false;
            return globalSettings.installedModules[index].ModuleInfo.moduleType != ModuleType.Normal;
        }

        /// <summary>Keeps the window's bounds and state, the focused class and module and the open tab for the next time.</summary>
        public virtual void setParametersBeforeClosing()
        {
            ConstructorSettings.WindowState = WindowState;
            ConstructorSettings.Bounds = WindowState == FormWindowState.Normal ? Bounds : RestoreBounds;
            ConstructorSettings.SelectedNodeClassName = (moduleTreeList.FocusedNode?.Tag as ModuleClassInfo)?.TypeName;
            ConstructorSettings.CurrentRowModuleName = currentModule?.Name;
            ConstructorSettings.ModulePropertiesTabIndex = propertiesTabControl.SelectedTabPageIndex;
        }

        /// <summary>A module class's count column shows how many modules of the class the scheme has, when more than one.</summary>
        private void OnCustomColumnDisplayText(object sender, DevExpress.XtraTreeList.CustomColumnDisplayTextEventArgs e)
        {
            var moduleClass = e.Node?.Tag as ModuleClassInfo;
            if (e.Column != nameColumn || moduleClass == null)
                return;
            int count = globalSettings.installedModules.Count(m => m.ModuleInfo == moduleClass);
            e.DisplayText = count < 2 ? null : count.ToString();
        }

        /// <summary>The row's wizard button proposes the modules and links the focused module lacks.</summary>
        private void OnGroupBrowseButtonPressed(object sender, ButtonPressedEventArgs e)
        {
            if (currentModule != null && !isBusy)
                ShowDefaultNameMessage();
        }

        /// <summary>A link chosen in the links grid is applied to the current module.</summary>
        private void OnLinkCellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            RelinkCurrentModule();
        }

        /// <summary>Another scheme chosen in the scheme list is opened.</summary>
        private void OnSchemeEditValueChanged(object sender, EventArgs e)
        {
            RefreshScheme();
        }

        /// <summary>
        /// The main window's first notification (the scheme was not switched): the scheme list shows
        /// the current scheme again, without opening it.
        /// </summary>
        internal void ShowCurrentScheme()
        {
            schemeLookUp.EditValueChanged -= OnSchemeEditValueChanged;
            schemeLookUp.EditValue = globalSettings.CurrentScheme;
            schemeLookUp.EditValueChanged += OnSchemeEditValueChanged;
        }

        /// <summary>The main window's second notification (another scheme is open): the scheme's controls show it.</summary>
        internal void ShowOpenedScheme()
        {
            isDirty = true;
            schemeLookUp.Properties.DataSource = globalSettings.includedSchemes;
            ShowCurrentScheme();

            captionEdit.TextChanged -= OnCaptionTextChanged;
            captionEdit.Text = globalSettings.CurrentScheme.Caption;
            captionEdit.TextChanged += OnCaptionTextChanged;

            enabledCheckEdit.CheckedChanged -= OnForceUpdateChanged;
            enabledCheckEdit.Checked = globalSettings.CurrentScheme.ForceUpdate;
            enabledCheckEdit.CheckedChanged += OnForceUpdateChanged;
        }

        /// <summary>
        /// The main window's third notification (the scheme's modules changed): each module class's
        /// image tells again whether the scheme has a module of the class.
        /// </summary>
        internal void RefreshModuleImages()
        {
            foreach (TreeListNode groupNode in moduleTreeList.Nodes)
            {
                foreach (TreeListNode node in groupNode.Nodes)
                {
                    var info = node.Tag as ModuleClassInfo;
                    if (info == null)
                        continue;
                    int imageIndex = globalSettings.installedModules.Any(m => m.ModuleInfo == info) ? NewModuleImageIndex : AvailableModuleImageIndex;
                    if (node.ImageIndex != imageIndex)
                        node.ImageIndex = node.SelectImageIndex = imageIndex;
                }
            }
            moduleTreeList.InvalidateNodes();
        }

        /// <summary>The main window's fourth notification (the scheme changed): the scheme list is read again when it next opens.</summary>
        internal void MarkSchemeLookUpReady()
        {
            schemeLookUp.Refresh();
            isDirty = true;
        }

        /// <summary>Filters of the links this window walks.</summary>
        private sealed class PredicateCache
        {
            public static readonly PredicateCache Instance = new PredicateCache();

            /// <summary>True for a module the shell added for another one.</summary>
            internal bool HasParentModule(AutoGRAPHShell.InstalledModule module)
            {
                return module != null && module.parentModule != null;
            }
        }
    }
}
