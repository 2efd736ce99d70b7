/*
 * Drives the constructor window's module tree and installed-module grid. RebuildModuleTree takes
 * the available modules (minus .msi entries), orders them by their group and builds one top-level
 * node per group label with the module nodes under it. UpdateNodeImages later refreshes only the
 * installed or not-installed icons. SelectInstalledModuleRow and ApplySelectedModule move the
 * focused grid row into currentModule. The scheme controls are set with their change handlers
 * detached, so values set from code do not fire those handlers.
 */
using DevExpress.XtraEditors;
using AutoGRAPHShell.UI.Classes;
using AutoGRAPHShell.Classes;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraGrid;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraGrid.Columns;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AutoGRAPHShell.Classes.Exporters;
using DevExpress.Utils.Drawing;
using DevExpress.XtraTab;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Grid;
using TKDataLoader;
using AutoGRAPHShell.Classes.Proxy;
using AGInterfaces;

namespace AutoGRAPHShell.UI
{
    public partial class ConstructorForm : DevExpress.XtraEditors.XtraForm
    {
        void OnRefreshClick(object sender, EventArgs args)
        {
            RefreshModulesAsync();
        }

        void ExportModulesToHtml(object sender, ItemClickEventArgs args)
        {
            // The lowercased language code is part of the file name, so each language has its own
            // file, overwritten on every export; the flag is true when the main window is not
            // right-to-left.
            string fileName = AutoGRAPHShell.Classes.GlobalSettings.temporaryFolder + "\\AutoGRAPH11_AvailableModules." + globalSettings.Lang.ToLower() + ".html"; File.WriteAllText(fileName, GlobalSettingsConstructor.availableModules.ToHtmlTable(AppStartup.MainWindow.RightToLeft == System.Windows.Forms.RightToLeft.No, arr_AvModulesHeaders, str_BuiltInModules));

            try
            {
                // Starting a process on the .html path opens it with its associated program; any
                // failure to launch is only logged.
                System.Diagnostics.Process.Start(fileName);
            }
            catch (Exception ex)
            {
                AutoGRAPHShell.Classes.GlobalSettings.LogError(ex.Message);
            }
        }

        void ForceUpdateChanged(object sender, EventArgs args)
        {
            // The checkbox value goes straight into the current scheme, and ApplySchemeChanges
            // then applies the changed scheme.
            globalSettings.CurrentScheme.ForceUpdate = ((CheckEdit)sender).Checked;
            AppStartup.ApplySchemeChanges();

        }

        void RebuildModuleTree()
        {
            string groupLabel = null;
            TreeListNode groupNode = null;
            TreeListNode selectedNode = null;
            classTree.BeginUpdate();

            // Entries whose library file or setup command ends in .msi, in any letter case, are
            // left out of the tree.
            ModuleClassInfo[] infos = GlobalSettingsConstructor.availableModules.Where(m => Path.GetExtension(m.LibFileFullNameOrSetupCmd).ToLower() != ".msi").ToArray();
            ModuleGroup[] groups = new ModuleGroup[infos.Length];
            // Each module takes its group from groupsByTypeName by full type name; a type with no
            // entry gets a new group built from 0, int.MaxValue and the external group name.
            for (int k = 0; k < infos.Length; k++) groups[k] = groupsByTypeName.TryGetValue(infos[k].TypeFullName, out ModuleGroup group) ? group : new ModuleGroup(0, int.MaxValue, str_ExternalGroupName);
            // Array.Sort with a key array reorders infos along with groups, so modules of one
            // group become adjacent, which the label check below needs to give each group a single
            // node.
            Array.Sort(groups, infos);

            for (int k = 0; k < infos.Length; k++)
            {
                var x = new { info = infos[k], infoNote = groups[k] };
                // A new group node starts only when the label changes, ignoring case: labels
                // "Base" then "base" share one node. On the first pass groupLabel is null, so a
                // non-null label always opens a node.
                if (string.Compare(groupLabel, x.infoNote.Label, true) != 0)
                {
                    groupLabel = x.infoNote.Label;
                    groupNode = classTree.AppendNode(null, -1);
                    groupNode.SetValue(moduleNameColumn, groupLabel);
                }

                // Image 2 marks a module that has at least one installed instance; image 1 marks
                // one with none.
                int imageIndex = globalSettings.installedModules.Any(m => m.ModuleInfo == x.info) ? 2 : 1;

                x.info.node = classTree.AppendNode(null, groupNode);
                // A nonzero group index prefixes the caption: index 3 and module "Map" give "3
                // Map".
                string caption = x.infoNote.Index == 0 ? x.info.ModuleName : string.Format("{0} {1}", x.infoNote.Index, x.info.ModuleName);
                ((TreeListNode)x.info.node).SetValue(moduleNameColumn, caption);
                // This finds the node saved as selected when the window was last closed; if
                // several type names match, the last one wins.
                if (x.info.TypeName == ConstructorSettings.SelectedNodeClassName) selectedNode = (TreeListNode)x.info.node;
                ((TreeListNode)x.info.node).Tag = x.info;
                ((TreeListNode)x.info.node).ImageIndex = imageIndex;
                ((TreeListNode)x.info.node).SelectImageIndex = imageIndex;
            }
            classTree.EndUpdate();

            if (selectedNode != null)
            {
                // Focus is restored only after EndUpdate, once the tree has its final nodes.
                classTree.FocusedNode = selectedNode;
                classTree.MakeNodeVisible(selectedNode);
            }
        }
        void UpdateNodeImages()
        {
            foreach (TreeListNode groupNode in classTree.Nodes)
            {
                // The loop expects the two levels built above, group nodes holding module nodes
                // whose Tag is a ModuleClassInfo.
                foreach (TreeListNode node in groupNode.Nodes)
                {
                    ModuleClassInfo info = (ModuleClassInfo)node.Tag;
                    int imageIndex = globalSettings.installedModules.Any(m => m.ModuleInfo == info) ? 2 : 1;
                    if (node.ImageIndex != imageIndex)
                        node.ImageIndex = node.SelectImageIndex = imageIndex;
                }
            }
        }

        void SelectInstalledModuleRow()
        {
            int index;
            RefreshLookUpSources();
            // The match in installedModules is turned into a grid row handle; with no match, the
            // previously focused row stays.
            if ((index = globalSettings.installedModules.FindIndex(IsCurrentRowModule)) >= 0)
            {
                installedGridView.FocusedRowHandle = installedGridView.GetRowHandle(index);
            }
            installedGridView.ClearSelection();
            installedGridView.SelectRow(installedGridView.FocusedRowHandle);
            ApplySelectedModule(true);
        }
        /// <summary>
        /// Установка параметров конфигурации перед закрытием окна
        /// </summary>
        public virtual void setParametersBeforeClosing()
        {
            ConstructorSettings.WindowState = WindowState;
            // When the window is maximized or minimized, RestoreBounds gives its normal-size
            // rectangle, so that rectangle is what gets saved.
            ConstructorSettings.Bounds = WindowState == FormWindowState.Normal ? Bounds : RestoreBounds;
            // Group nodes get no Tag, so focusing a group saves a null class name.
            ConstructorSettings.SelectedNodeClassName = classTree.FocusedNode == null ? null : ((ModuleClassInfo)classTree.FocusedNode.Tag)?.TypeName;
            ConstructorSettings.CurrentRowModuleName = currentModule == null ? null : currentModule.Name;
            ConstructorSettings.ModulePropertiesTabIndex = modulePropertiesTabs.SelectedTabPageIndex;
        }

        internal virtual void UnwireSchemeLookUpEvents()
        {
            // Detaching the handler keeps this assignment from raising
            // SchemeLookUpEditValueChanging.
            moduleLookUp.EditValueChanging -= SchemeLookUpEditValueChanging;
            moduleLookUp.EditValue = globalSettings.CurrentScheme;
            moduleLookUp.EditValueChanging += SchemeLookUpEditValueChanging;

        }
        internal virtual void UpdateSchemeControls()
        {
            LoadSchemes();

            captionEdit.TextChanged -= OnCaptionTextChanged;
            captionEdit.Text = ((MultiCaption)globalSettings.CurrentScheme).Caption;
            captionEdit.TextChanged += OnCaptionTextChanged;

            forceUpdateCheckEdit.CheckedChanged -= ForceUpdateChanged;
            forceUpdateCheckEdit.Checked = globalSettings.CurrentScheme.ForceUpdate;
            forceUpdateCheckEdit.CheckedChanged += ForceUpdateChanged;
        }

        internal virtual void OnSchemeLookUpLoaded()
        {
            moduleLookUp.Refresh();
            isDragging = true;
        }

        void ApplySelectedModule(bool force)
        {
            int rowHandle = installedGridView.FocusedRowHandle;
            // A negative row handle gives no module, so currentModule becomes null.
            InstalledModule module = rowHandle >= 0 ? (InstalledModule)installedGridView.GetRow(rowHandle) : null;
            if (currentModule == module && !force) return;
            // sameClass is true only when both the old and the new module exist and share one
            // ModuleInfo; RefreshLinks and RefreshPanels receive it.
            bool sameClass = currentModule != null && module != null && currentModule.ModuleInfo == module.ModuleInfo;
            currentModule = module;
            UpdateButtons();
            RecalculateLinks();
            RefreshLinks(sameClass);
            RefreshPanels(sameClass);
        }
    }
}
