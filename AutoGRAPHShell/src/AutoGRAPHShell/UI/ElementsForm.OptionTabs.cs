/*
 * Filters the options tree against search words, shows a caption for the focused options node and
 * rebuilds the settings tabs for the current element and options selection. UpdateSelectionState
 * resets the cached settings and the anchor node and sets the details caption. It then either
 * loads at once through OnRefreshTick or restarts a 300 ms timer, so quick changes of selection
 * lead to a single load. OnRefreshTick reads the focused nodes of both trees and passes them, with
 * the cached settings and activeRoles, to LoadOptionTabs. LoadOptionTabs asks the node's module
 * for its controls, replaces every tab page and selects a tab index kept within range.
 */
#region NameSpaces //-> NameSpaces

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.Utils.Serializing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraBars;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraWaitForm;

using AGInterfaces;
using AGInterfaces.Classes;
using AGInterfaces.Extenders;
using AGInterfaces.UI;


using AutoGRAPHShell.Classes;
using static AutoGRAPHShell.Classes.GlobalSettings;
using AutoGRAPHShell.UI.Classes;
using GlobalSettings = AutoGRAPHShell.UI.Classes.GlobalSettings;
using AutoGRAPHShell.UI.Extenders;
using AutoGRAPHShell.UI.StartForm;
using AutoGRAPHShell.UI.SchemesSynchronization;

#endregion NameSpaces //<-

#pragma warning disable 0436

namespace AutoGRAPHShell.UI {
    public partial class ElementsForm : CustomSetupForm {
        /// <summary>
        /// Gives true only when the node's text or keywords match, its settings are present and not
        /// obsolete, and the module filter and security check pass. firstMatch is set only while it
        /// is still null, so when a caller passes the same reference for many nodes it keeps the
        /// first passing node.
        /// </summary>
        private bool IsOptionMatch(OptionsTreeViewNode node, InstalledModule module, string[] words, ref OptionsTreeViewNode firstMatch) {
            if (!StringExtenders.ComplexTextSearching(node.Text, words) && !StringExtenders.ComplexTextSearching(node.Keywords, words))
                return false;

            // The index is checked against Length before the array is read, so an index at or past
            // the end counts as not obsolete instead of throwing.
            bool isObsolete = false;
            if (node.Settings != null && node.SettingsArrayIndex < node.Settings.Length &&
                node.Settings[node.SettingsArrayIndex] is IAutoGRAPHSettingsObsolete)
                isObsolete = true;

            // A node flagged hasElementSettingsOnly needs ElementSettings, while any other node
            // passes with either Settings or ElementSettings.
            bool result = !isObsolete && (node.hasElementSettingsOnly
                                              ? node.ElementSettings != null
                                              : node.Settings != null || node.ElementSettings != null);
            if (result) {
                ICollection<string> roles = activeRoles.Keys;
                InstalledModule nodeModule = node.iModule as InstalledModule;
                // levels is null when iModule is not an InstalledModule, and that null is passed
                // on to CheckVisibility.
                SortedDictionary<SettingsSheetInfo, SecurityLevel> levels = (nodeModule != null) ? nodeModule.GetSecurityLevels(node.Type) : null;
                switch (node.Type) {
                    case SettingsType.ElementType:
                    case SettingsType.IndividualElementSettingsType:
                        // For element types the filter compares ModuleInfo, so a node matches the
                        // filter module by its info. A null module means no module filter.
                        result = module == null || node.iModule.ModuleInfo == module.ModuleInfo;
                        // While dragLocked is set, the security visibility check is skipped and
                        // the node passes on the module test alone.
                        if (result)
                            result = dragLocked ||
                                     SecurityLevelsExtenders.CheckVisibility(levels, roles, SelectedElementType,
                                         new SettingsType[] { SettingsType.ElementType, SettingsType.IndividualElementSettingsType });
                        break;
                    case SettingsType.ModuleType:
                    case SettingsType.IndividualModuleSettingsType:
                        // For module types the module itself is compared, not its ModuleInfo.
                        result = module == null || node.iModule == module;
                        if (result)
                            result = dragLocked ||
                                     SecurityLevelsExtenders.CheckVisibility(levels, roles, SelectedElementType,
                                         new SettingsType[] { SettingsType.ModuleType, SettingsType.IndividualModuleSettingsType });
                        // A node of any other type keeps the true result from the earlier checks.
                        break;
                }
            }

            if (result && firstMatch == null)
                firstMatch = node;
            return result;
        }

        private void UpdateSelectionState(bool captionOnly, bool immediate = false) {
            string caption = string.Empty;
            // These are cleared first so a node that is not ModuleType never passes the previous
            // selection's settings to LoadOptionTabs.
            cachedSettings = null;
            cachedElementSettings = null;
            anchorNode = null;

            if (elementTree.FocusedNode != null) {
                TreeListNode focusedOptionsNode = optionsTree.FocusedNode;
                // A hidden focused node, for example one filtered out by a search, is handled like
                // no selection and leaves the caption empty.
                if (focusedOptionsNode != null && focusedOptionsNode.Visible) {
                    OptionsTreeViewNode optionsNode = GetOptionsNode(focusedOptionsNode);
                    // A node with the default type is a plain group, and its own text becomes the
                    // caption.
                    if (optionsNode.Type != default(SettingsType)) {
                        switch (optionsNode.Type) {
                            case SettingsType.ElementType:
                                caption = AutoGRAPHShell.Classes.GlobalSettings.CommonFields.str_CommonOptions + StringDecoder.DecodeString("", 58418) +
                                          optionsNode.iModule.ModuleInfo.ModuleName;
                                break;
                            case SettingsType.ModuleType:
                                caption = AutoGRAPHShell.Classes.GlobalSettings.CommonFields.str_IndividualOptions + StringDecoder.DecodeString("", 58418) +
                                          ((MultiCaption)optionsNode.iModule).Caption;
                                // For a module-type node the parent node's settings are cached,
                                // and OnRefreshTick passes them as the element settings to the
                                // module controls.
                                cachedSettings = (optionsNode.ParentNode != null) ? optionsNode.ParentNode.Settings : null;
                                cachedElementSettings = (optionsNode.ParentNode != null) ? optionsNode.ParentNode.ElementSettings : null;
                                break;
                        }
                        // Both typed cases then add the settings owner's name, and the owner's row
                        // in the element tree becomes anchorNode.
                        caption = caption + StringDecoder.DecodeString("", 58418) + optionsNode.SettingsOwnerNode.Name;
                        anchorNode = elementTree.FindNodeByKeyID(optionsNode.SettingsOwnerNode.ID);
                    }
                    else {
                        caption = optionsNode.Text;
                    }
                }
            }

            // The caption is assigned only when it differs, so an unchanged caption is not set
            // again.
            if (detailsGroup.Text != caption)
                detailsGroup.Text = caption;

            // A caption-only update leaves the tabs and timer untouched.
            if (captionOnly)
                return;

            elementTree.Refresh();
            if (immediate) {
                // OnRefreshTick stops any pending timer first, so a timer started earlier cannot
                // load the same tabs a second time.
                OnRefreshTick(null, EventArgs.Empty);
                return;
            }
            EnsureRefreshTimer();
            loadingPanel.Visible = true;
        }

        /// <summary>
        /// Copy items need the focused row to resolve to an element. Duplicate also needs the
        /// clipboard to hold data of the format named by the decoded string.
        /// </summary>
        private void UpdateToolbarState(object sender, CancelEventArgs e) {
            bool hasElement = GetElementNode(elementTree.FocusedNode) != null;
            copyItem.Enabled = hasElement;
            copyItem2.Enabled = hasElement;
            duplicateItem.Enabled = hasElement && Clipboard.ContainsData(StringDecoder.DecodeString("", 57689));
        }

        /// <summary>
        /// The first call creates and starts the timer, and later calls restart it. For calls at 0,
        /// 200 and 400 ms the single tick fires at about 700 ms.
        /// </summary>
        private void EnsureRefreshTimer() {
            if (refreshTimer == null) {
                refreshTimer = new System.Windows.Forms.Timer();
                refreshTimer.Interval = 300;
                refreshTimer.Tick += OnRefreshTick;
                refreshTimer.Start();
                return;
            }
            refreshTimer.Stop();
            refreshTimer.Start();
        }

        /// <summary>
        /// The handler is detached and the field nulled, so the next EnsureRefreshTimer builds a
        /// fresh timer.
        /// </summary>
        internal void StopRefreshTimer() {
            if (refreshTimer == null)
                return;
            refreshTimer.Stop();
            refreshTimer.Tick -= OnRefreshTick;
            refreshTimer = null;
        }

        private void OnRefreshTick(object sender, EventArgs e) {
            // Stopping here makes each timer fire only once.
            StopRefreshTimer();
            // Nothing loads without a focused element row or when its Id is negative.
            if (elementTree.FocusedNode == null || elementTree.FocusedNode.Id < 0)
                return;

            ElementTreeViewNode elementNode = elementTree.GetDataRecordByNode(elementTree.FocusedNode) as ElementTreeViewNode;
            // A hidden focused options node becomes null, so LoadOptionTabs shows the message
            // label instead of tabs.
            OptionsTreeViewNode optionsNode = (optionsTree.FocusedNode != null && optionsTree.FocusedNode.Visible) ? optionsTree.GetDataRecordByNode(optionsTree.FocusedNode) as OptionsTreeViewNode : null;

            LoadOptionTabs(elementNode, optionsNode, cachedSettings, cachedElementSettings, activeRoles);
            CurrentElementNode = elementNode;
            CurrentOptionsNode = optionsNode;
            loadingPanel.Visible = false;

            // When isDirty is set, the flag is cleared and the context menu pops up a quarter of
            // the way into the first cell of the focused options row. The toolbar update is
            // skipped in this branch.
            if (isDirty) {
                isDirty = false;
                Rectangle bounds = optionsTree.ViewInfo.RowsInfo[optionsTree.FocusedNode].Cells[0].Bounds;
                Point location = optionsTree.PointToScreen(new Point(bounds.Left + bounds.Width / 4, bounds.Top + bounds.Height / 4));
                contextMenu.ShowPopup(location);
                return;
            }
            UpdateToolbarState();
        }

        /// <summary>
        /// Builds the tab pages for the selected options node from the controls of its module, with
        /// one set for the node's own settings type and one for the matching individual type.
        /// Either the tabs or a message label is shown.
        /// </summary>
        private void LoadOptionTabs(ElementTreeViewNode cursorPositionRecord,
                                    OptionsTreeViewNode selectedRecord,
                                    object elementSettings, object individualElementSettings,
                                    SortedDictionary<string, ServerSecurityInfo> SecurityLevels) {
            ModuleControl[] moduleForms = null;
            ModuleControl[] moduleForms2 = null;
            List<ModuleControl> AvailableModuleCommonForms = new List<ModuleControl>();
            List<ModuleControl> AvailableModuleIndividualForms = new List<ModuleControl>();
            SettingsType Type = selectedRecord != null ? selectedRecord.Type : default(SettingsType);
            // ElementType pairs with IndividualElementSettingsType. Every other value, the default
            // included, pairs with IndividualModuleSettingsType.
            SettingsType Type2 = Type == SettingsType.ElementType ? SettingsType.IndividualElementSettingsType : SettingsType.IndividualModuleSettingsType;
            InstalledModule module = (selectedRecord != null) ? (InstalledModule)selectedRecord.iModule : null;
            if (module != null) {
                moduleForms = module.Module.GetModuleControls(module.GetShellProvider(SelectedElementType), Type, SelectedElementType,
                                                                GlobalSettings.moduleControlsFlags,
                                                                module.CommonSettings, module.IndividualSettings,
                                                                elementSettings, individualElementSettings);
                if (moduleForms != null)
                    AvailableModuleCommonForms.AddRange(moduleForms);
                // The second, individual set is requested only when the focused element row is an
                // Options group.
                if (cursorPositionRecord != null && cursorPositionRecord.Type == GroupNodeType.Options) {
                    moduleForms2 = module.Module.GetModuleControls(module.GetShellProvider(SelectedElementType), Type2, SelectedElementType,
                                                                GlobalSettings.moduleControlsFlags,
                                                                module.CommonSettings, module.IndividualSettings,
                                                                elementSettings, individualElementSettings);
                    if (moduleForms2 != null)
                        AvailableModuleIndividualForms.AddRange(moduleForms2);
                }
            }

            optionsTabs.BeginUpdate();
            // The page events are detached while pages are disposed, cleared and added, so
            // OnTabPageChanging and OnTabPageChanged do not run during the rebuild. They are
            // reattached after the rebuild.
            optionsTabs.SelectedPageChanging -= OnTabPageChanging;
            optionsTabs.SelectedPageChanged -= OnTabPageChanged;
            foreach (XtraTabPage tabPage in optionsTabs.TabPages) {
                // Each page's Tag is cast to ModuleSettingsContext, so the cast throws for any
                // page without one. The old control is disposed and unlinked before the pages are
                // cleared.
                ModuleControl moduleForm = ((ModuleSettingsContext)tabPage.Tag).Module;
                moduleForm.Dispose();
                ((ModuleSettingsContext)tabPage.Tag).Module = null;
                tabPage.Controls.Remove(moduleForm);
            }
            optionsTabs.TabPages.Clear();

            int len = AvailableModuleCommonForms.Count + AvailableModuleIndividualForms.Count;
            List<XtraTabPage> tabPageList = new List<XtraTabPage>(len);
            if (module != null && len > 0) {
                tabPageList.AddRange(CreateTabPages(AvailableModuleCommonForms, module, SecurityLevels, Type,
                                                    selectedRecord.SettingsGroupIndex, selectedRecord.ElementSettingsGroupIndex));
                tabPageList.AddRange(CreateTabPages(AvailableModuleIndividualForms, module, SecurityLevels, Type2,
                                                    selectedRecord.SettingsGroupIndex, selectedRecord.ElementSettingsGroupIndex));
            }
            // CreateTabPages can yield null entries, so tabs are shown only if at least one real
            // page exists.
            if (tabPageList.Any(p => p != null)) {
                optionsTabs.TabPages.AddRange(tabPageList.ToArray());
                // The stored tab index is clamped to the page range. With 3 pages, 5 becomes 2 and
                // -1 becomes 0.
                int sti = selectedRecord.TabIndex;
                if (sti < 0) sti = 0;
                if (sti >= optionsTabs.TabPages.Count) sti = optionsTabs.TabPages.Count - 1;
                optionsTabs.SelectedTabPageIndex = sti;
                optionsTabs.Visible = true;
                // The selected index is set before this call.
                LoadSelectedModule();
                messageLabel.Visible = false;
            }
            else {
                // The message depends on whether the module returned any non-null controls. If it
                // did but no page came out, str_NotAllowed is shown, otherwise str_NoOptions.
                int cnt = 0;
                if (moduleForms != null)
                    cnt += moduleForms.Count(p => p != null);
                if (moduleForms2 != null)
                    cnt += moduleForms2.Count(p => p != null);
                messageLabel.Text = cnt > 0 ? AutoGRAPHShell.Classes.GlobalSettings.CommonFields.str_NotAllowed : AutoGRAPHShell.Classes.GlobalSettings.CommonFields.str_NoOptions;
                messageLabel.Visible = true;
                optionsTabs.Visible = false;
            }

            optionsTabs.SelectedPageChanged += OnTabPageChanged;
            optionsTabs.SelectedPageChanging += OnTabPageChanging;
            optionsTabs.EndUpdate();

            // pendingCount takes the options node's ID, or -1 when nothing is selected.
            selectedElementId = cursorPositionRecord.ID;
            pendingCount = (selectedRecord != null) ? selectedRecord.ID : -1;

            // Growing the height by one and shrinking it back changes the control's size twice and
            // returns it to its original height.
            optionsTabs.Height++;
            optionsTabs.Height--;
        }

    }
}
#pragma warning restore 0436
