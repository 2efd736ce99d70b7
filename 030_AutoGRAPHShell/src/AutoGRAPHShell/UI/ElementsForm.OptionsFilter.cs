/*
 * Filters the options tree of the elements dialog by the focused element, the selected module, the
 * search text and security levels, then updates the settings caption and schedules a delayed
 * rebuild of the settings tabs. FilterAndFindNode recomputes the security state (rolesSecurity,
 * activeSecurity, dragBlocked), rebinds each option node's settings and sets node visibility
 * through IsOptionVisible, which also records the first match. UpdateSettingsView sets the group
 * caption and the saved parent settings, then either refreshes at once or restarts a 300 ms timer.
 * OnRefreshTimerTick stops that timer, rebuilds the tabs from the saved values and activeSecurity,
 * and may show the pending context menu.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Data;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraWaitForm;
using DevExpress.XtraEditors.Repository;
using AGInterfaces;
using AGInterfaces.Classes;
using AGInterfaces.Extenders;
using AutoGRAPHShell.Classes.GlobalSettings;
using AutoGRAPHShell.UI.Extenders;
using AutoGRAPHShell.UI.Classes;

namespace AutoGRAPHShell.UI
{
    /// <summary>
    /// Represents the dialog which allows the user to view and configure elements and modules configurable settings.
    /// </summary>
    public partial class ElementsForm : CustomSetupForm
    {
        #region Methods:

        private TreeListNode FilterAndFindNode(bool forceOptionFilter = true)
        {
            TreeListNode result = elementTree.FocusedNode;

            // A hidden focused element counts as no element, so the option settings below are
            // bound with a null element node.
            if (!result.Visible)
                result = null;

            ElementTreeViewNode tmpNode = GetElementNode(result);

            rolesSecurity = AppStartup.AppSettings.getRoles();

            // Element dialogs collect security from the focused node; other kinds use the
            // role-wide security as is.
            if (ElementKind == AGInterfaces.ElementType.Element)
                activeSecurity = CollectSecurityInfos(tmpNode);
            else
                activeSecurity = rolesSecurity;

            dragBlocked = adminAccess.IsFullAccess(activeSecurity);

            OptionsTreeViewNode previousNode = null;

            foreach (OptionsTreeViewNode item in optionsNodes)
            {
                // Only adjacent nodes with the same module and type are merged, so the order of
                // optionsNodes matters; a later duplicate is bound with the flag set and then
                // takes the previous node's Settings and ElementSettings.
                if (previousNode != null && item.iModule == previousNode.iModule && item.Type == previousNode.Type)
                {
                    item.setSettings(elementNodesById, tmpNode, true);

                    item.Settings = previousNode.Settings;
                    item.ElementSettings = previousNode.ElementSettings;
                }
                else
                {
                    item.setSettings(elementNodesById, tmpNode, false);
                }

                previousNode = item;
            }

            InstalledModule InstMol = this.moduleLookUp.EditValue as InstalledModule;

            // The text is trimmed, Ё/ё are folded to Е/е, and it is split on nodeNameSeparators
            // with empty parts dropped; text made only of separators gives an empty array, so no
            // match node is returned at the end.
            string[] filters = this.searchEdit.Text.Trim().Replace('Ё', 'Е').Replace('ё', 'е').Split(ElementsForm.nodeNameSeparators, StringSplitOptions.RemoveEmptyEntries);

            OptionsTreeViewNode ParentNode = null;

            // BeginUpdate and EndUpdate bracket the visibility changes so they are applied as one
            // batch.
            this.optionsTree.BeginUpdate();

            foreach (TreeListNode node in this.optionsTree.Nodes)
            {
                OptionsTreeViewNode opND = GetOptionsNode(node);

                if (opND.Type != 0)
                {
                    node.Visible = IsOptionVisible(opND, InstMol, filters, ref ParentNode);
                }
                else
                {
                    // A type 0 node is a group: it is visible only if at least one child is. Every
                    // child is evaluated without stopping early, so each child's visibility is set
                    // and ParentNode gets the first match in tree order.
                    bool b = false;

                    foreach (TreeListNode item in node.Nodes)
                    {
                        bool c = IsOptionVisible(GetOptionsNode(item), InstMol, filters, ref ParentNode);

                        if (c)
                        {
                            b = true;
                        }

                        item.Visible = c;
                    }

                    node.Visible = b;
                }
            }

            this.optionsTree.EndUpdate();

            // With forceOptionFilter false the tree is not refreshed and the settings view is left
            // for the caller to update.
            if (forceOptionFilter)
            {
                this.optionsTree.Refresh();

                this.UpdateSettingsView(false, false);
            }

            // The first matching option is returned as a tree node only when a search filter was
            // entered.
            if (filters.Any() && ParentNode != null)
            {
                return this.optionsTree.FindNodeByKeyID(ParentNode.ID);
            }

            return null;
        }

        private bool IsOptionVisible(OptionsTreeViewNode option, InstalledModule module, string[] filters, ref OptionsTreeViewNode firstMatch)
        {
            // The caption is matched first and the keywords only as a fallback; if both fail,
            // false is returned and firstMatch is not touched.
            bool flag = AGInterfaces.Extenders.StringExtenders.ComplexTextSearching(option.Text, filters);

            if (!flag)
            {
                if (!AGInterfaces.Extenders.StringExtenders.ComplexTextSearching(option.Keywords, filters))
                    return false;
            }

            // The option must not point at an IAutoGRAPHSettingsObsolete entry and must have data:
            // element-only options need ElementSettings, others either array. Example: Settings
            // null, ElementSettings set and hasElementSettingsOnly false gives true.
            flag = !(option.Settings != null &&
                option.SettingsArrayIndex < option.Settings.Length &&
                option.Settings[option.SettingsArrayIndex] is IAutoGRAPHSettingsObsolete)
                && (option.hasElementSettingsOnly ?
                option.ElementSettings != null :
                option.Settings != null || option.ElementSettings != null);

            if (flag)
            {
                ICollection<string> activeLevels = this.activeSecurity.Keys;

                IDictionary<SettingsSheetInfo, SecurityLevel> curLevels = (option.iModule is InstalledModule ? (option.iModule as InstalledModule).GetSecurityLevels(option.Type) : null);

                switch (option.Type)
                {
                    case SettingsType.Block:
                    case SettingsType.Form:
                        // Block and Form options match any module with the same ModuleInfo, while
                        // File and Element options need the same module instance; a true
                        // dragBlocked skips the level check. Other types keep the previous result.
                        flag = module == null || option.iModule.ModuleInfo == module.ModuleInfo;
                        if (flag)
                            flag = dragBlocked || curLevels.CheckVisibility(activeLevels, this.ElementKind, SettingsType.Block, SettingsType.Form);
                        break;

                    case SettingsType.File:
                    case SettingsType.Element:
                        flag = module == null || option.iModule == module;
                        if (flag)
                            flag = dragBlocked || curLevels.CheckVisibility(activeLevels, this.ElementKind, SettingsType.File, SettingsType.Element);
                        break;
                }
            }

            // Only the first option that passes is recorded.
            if (flag && firstMatch == null)
            {
                firstMatch = option;
            }

            return flag;
        }

        private void UpdateSettingsView(bool skipRefresh, bool immediate = false)
        {
            string TempValue = string.Empty;

            // The saved settings and the highlight are cleared on every call; only File options
            // fill the saved settings again, from ParentNode, for the next tab rebuild.
            savedSettings = savedElementSettings = null;

            highlightedNode = null;

            if (this.elementTree.FocusedNode != null)
            {
                TreeListNode node = this.optionsTree.FocusedNode;

                if (node != null && node.Visible)
                {
                    OptionsTreeViewNode root = GetOptionsNode(node);
                    
                    if (root.Type != 0)
                    {
                        switch (root.Type)
                        {
                            case SettingsType.Block:
                                // The caption is built as the common-options label, the module
                                // name and then the owner name, each joined by ": ".
                                TempValue = CommonFields.str_CommonOptions + ": " + root.iModule.ModuleInfo.ModuleName;
                                break;

                            case SettingsType.File:
                                // For File options iModule is cast to MultiCaption to take its
                                // caption.
                                TempValue = CommonFields.str_IndividualOptions + ": " + ((MultiCaption)root.iModule).Caption;
                               
                                this.savedSettings = (root.ParentNode != null ? root.ParentNode.Settings : null);
                                this.savedElementSettings = (root.ParentNode != null ? root.ParentNode.ElementSettings : null);
                                break;
                        }

                        TempValue = TempValue + ": " + root.SettingsOwnerNode.Name;

                        // The settings owner is looked up in the element tree so it can be shown
                        // as highlighted.
                        this.highlightedNode = this.elementTree.FindNodeByKeyID(root.SettingsOwnerNode.ID);
                    }
                    else
                    {
                        TempValue = root.Text;
                    }
                }
            }

            // The caption is written only when it differs.
            if (this.settingsGroup.Text != TempValue)
                this.settingsGroup.Text = TempValue;

            // With skipRefresh only the caption is updated and no tab rebuild is scheduled.
            if (skipRefresh)
                return;

            this.elementTree.Refresh();

            if (immediate)
            {
                // The immediate path runs the tick handler synchronously, which also stops any
                // running timer.
                this.OnRefreshTimerTick(null, EventArgs.Empty);
                return;
            }

            this.StartRefreshTimer();

            // The loading panel stays up until the timer tick hides it.
            this.loadingPanel.Visible = true;
        }

        private void UpdateButtonStates(object sender, CancelEventArgs e)
        {
            // Copy and cut need a focused element record; paste also needs clipboard data in the
            // "AutoGRAPHShellSettings" format.
            bool en = (GetElementNode(this.elementTree.FocusedNode) != null) ? true : false;

            this.copyButton.Enabled = this.cutItem.Enabled = en;

            this.pasteButton.Enabled = (en) && Clipboard.ContainsData("AutoGRAPHShellSettings") == true;
        }

        #region For Refresh Timer:

        private void StartRefreshTimer()
        {
            // The timer is created and started on the first call; later calls stop and start it
            // again, so quick focus changes lead to a single tick 300 ms after the last one.
            if (refreshTimer == null)
            {
                refreshTimer = new System.Windows.Forms.Timer();

                refreshTimer.Interval = 300;

                refreshTimer.Tick += new EventHandler(this.OnRefreshTimerTick);

                refreshTimer.Start();

                return;
            }

            refreshTimer.Stop();

            refreshTimer.Start();
        }

        internal void StopRefreshTimer()
        {
            // When no timer exists this does nothing; the handler is unhooked and the field
            // cleared, so the next start creates a new timer.
            if (refreshTimer != null)
            {
                refreshTimer.Stop();

                refreshTimer.Tick -= OnRefreshTimerTick;

                refreshTimer = null;
            }
        }

        private void OnRefreshTimerTick(object sender, EventArgs e)
        {
            System.Drawing.Rectangle bounds = default;
            Point p = default;

            // Stopping first makes each scheduled refresh fire only once.
            StopRefreshTimer();

            TreeListNode tmpNode = this.elementTree.FocusedNode;

            // With no focused element, or one with a negative Id, nothing is rebuilt.
            if (tmpNode == null || this.elementTree.FocusedNode.Id < 0)
                return;

            ElementTreeViewNode SelectedDataRecord = this.elementTree.GetDataRecordByNode(this.elementTree.FocusedNode) as ElementTreeViewNode;

            // A hidden focused option is passed to RebuildTabs as null.
            OptionsTreeViewNode tmpRec2 = this.optionsTree.FocusedNode.Visible ? this.optionsTree.GetDataRecordByNode(this.optionsTree.FocusedNode) as OptionsTreeViewNode : null;

            this.RebuildTabs(SelectedDataRecord, tmpRec2, savedSettings, savedElementSettings, activeSecurity);

            this.currentElementNode = SelectedDataRecord;

            this.currentOptionsNode = tmpRec2;

            this.loadingPanel.Visible = false;

            if (this.isRefreshPending)
            {
                this.isRefreshPending = false;

                // The menu opens a quarter of the way into the focused option's first cell; a 120
                // by 20 cell gives an offset of 30 and 5, since >> 2 divides by four.
                bounds = optionsTree.ViewInfo.RowsInfo[optionsTree.FocusedNode].Cells[0].Bounds;

                p = optionsTree.PointToScreen(
                        new Point(
                        bounds.Left + (bounds.Size.Width >> 2),
                        bounds.Top + (bounds.Size.Height >> 2)));

                contextMenu2.ShowPopup(p);

                return;
            }

            // Bar items are updated only when no pending menu was shown.
            this.UpdateBarItemStates();
        }

        #endregion

        #endregion

    }
}
