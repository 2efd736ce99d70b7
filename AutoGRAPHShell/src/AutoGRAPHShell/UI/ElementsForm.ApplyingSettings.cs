/*
 * Commits pending edits from the element form's settings tabs, deletes selected tree rows and adds
 * new element or group rows. ApplySettings does the commit in two passes. First it pushes each
 * enabled tab's control values into the focused options node. Then it compares them with the
 * settings stored on the owner group or the focused unit, and stores and marks only what differs.
 * AddElementNode calls ApplySettings first and stops if it fails. ApplySettings and
 * DeleteSelectedElements keep elementNodes, the elementTree rows and the nodesByGuid lookup in
 * step, and ApplySettings sets IsUpdating and clears it and SuppressRefresh when it ends.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using AGInterfaces;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList.Nodes;
using AGInterfaces.UI;
using AutoGRAPHShell.UI.Classes;
using AutoGRAPHShell.Extenders;

namespace AutoGRAPHShell.UI
{
    public partial class ElementsForm:CustomSetupForm
    {
        #region events
        /// <summary>
        /// Returns false only when an exception is caught from the tab loop; a skipped or unchanged
        /// apply still returns true. isClickIndex skips Compiled and Independent tabs and their
        /// stored-settings comparison, so only element-level tabs are written back.
        /// isNeedFixModifiedClassesForAll lets the Compiled branch create a missing group
        /// dictionary and mark it modified without copying values, and is passed on to
        /// UpdateSelectionState.
        /// </summary>
        private bool ApplySettings(bool isClickIndex, bool isNeedFixModifiedClassesForAll = false)
        {
            bool isSuccess = true;
            bool isAddTabFocus = false;
            // IsUpdating stays set while settings are pushed and the trees refreshed; it is reset
            // at the end together with SuppressRefresh, even when nothing was applied.
            this.IsUpdating = true;
            // The focused records are read from both trees so they can be checked against the
            // nodes the tabs were loaded for.
            ElementTreeViewNode currentNode = elementTree.GetDataRecordByNode(elementTree.FocusedNode) as ElementTreeViewNode;
            OptionsTreeViewNode currentOptionNode = optionsTree.GetDataRecordByNode(optionsTree.FocusedNode) as OptionsTreeViewNode;

            // Work is done only when the focused element and options rows are still
            // CurrentElementNode and CurrentOptionsNode; after a focus change the tabs hold values
            // for another node and are not written back.
            if (optionsTree.FocusedNode != null && this.optionsTabs.TabPages.Count > 0 && this.CurrentElementNode == currentNode && this.CurrentOptionsNode == currentOptionNode)
            {
                try
                {
                    foreach (XtraTabPage page in this.optionsTabs.TabPages)
                    {
                        if (page.Controls.Count > 0)
                        {
                            // Each page's Tag carries a ModuleSettingsContext with the settings
                            // control and its SettingsType; pages without controls have nothing
                            // loaded and are skipped.
                            var moduleControl = ((ModuleSettingsContext)page.Tag).Module;

                            if (moduleControl != null && moduleControl.Enabled == true)
                            {
                                // isAddTabFocus records that at least one enabled tab was found;
                                // every comparison below runs only when it is set, so with no
                                // enabled tab nothing is marked modified.
                                isAddTabFocus = true;
                                SettingsType pageSettingsType = ((ModuleSettingsContext)page.Tag).Settings;

                                switch (pageSettingsType)
                                {
                                    case SettingsType.Compiled:
                                    case SettingsType.Independent:
                                        {
                                            // continue leaves the switch and moves on to the next
                                            // page, so on index clicks these tabs are not written
                                            // back.
                                            if (isClickIndex) continue;
                                            // EndEdit commits the value still being edited in the
                                            // control's binding source, so it is included before
                                            // SetSettings runs.
                                            moduleControl.bs.EndEdit();

                                            // CurrentSettings is assigned inline to the slot at
                                            // SettingsArrayIndex of Settings, or of
                                            // ElementSettings when Settings is null, and that same
                                            // object is handed to SetSettings.
                                            moduleControl.SetSettings(((AutoGRAPHShell.UI.Classes.InstalledModule)(object)this.CurrentOptionsNode.iModule)
                                                    .GetShellProvider(this.SelectedElementType),
                                                    this.CurrentSettings = (this.CurrentOptionsNode.Settings ?? this.CurrentOptionsNode.ElementSettings)[this.CurrentOptionsNode.SettingsArrayIndex],
                                                    this.SelectedElementType, this.CurrentElementNode.ID);


                                            break;
                                        }
                                    case SettingsType.CompiledElement:
                                    case SettingsType.IndependentElement:
                                        {
                                            moduleControl.bs.EndEdit();
                                            // Element-level tabs always use the first
                                            // ElementSettings entry, or null when the node has
                                            // none, and they run even on index clicks.
                                            moduleControl.SetSettings(((AutoGRAPHShell.UI.Classes.InstalledModule)(object)this.CurrentOptionsNode.iModule)
                                              .GetShellProvider(this.SelectedElementType),
                                              this.CurrentSettings = this.CurrentOptionsNode.ElementSettings == null ? null : this.CurrentOptionsNode.ElementSettings[0],
                                              this.SelectedElementType, this.CurrentElementNode.ID);
                                            break;
                                        }
                                }
                            }
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    // getExMessage turns the exception into text; a blank result suppresses the
                    // message box, but the apply still counts as failed.
                    string strEx = AutoGRAPHShell.Extenders.OtherExtenders.getExMessage(ex);
                    if (!string.IsNullOrWhiteSpace(strEx))
                        XtraMessageBox.Show(strEx, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);

                    isSuccess = false;
                }

                // hasChanges records whether any stored settings were replaced or marked; it later
                // decides, with the module check, whether the element's number and identifier are
                // reread.
                bool hasChanges = false;
                AutoGRAPHShell.UI.Classes.InstalledModule module = (AutoGRAPHShell.UI.Classes.InstalledModule)(object)this.CurrentOptionsNode.iModule;
                if (isSuccess)
                {
                    // The switch uses the options node's own Type, so nodes of the element-level
                    // types match no case and save nothing here.
                    switch (this.CurrentOptionsNode.Type)
                    {
                        case SettingsType.Compiled:
                            {
                                if (this.CurrentOptionsNode.Settings != null)
                                {
                                    if (!isClickIndex)
                                    {
                                        // The owner group's compiled dictionary maps each module's
                                        // ModuleClassInfo to its saved settings array.
                                        var tmpDicWithModules = this.CurrentOptionsNode.SettingsOwnerNode.GrpComSettings.Settings;
                                        // With isNeedFixModifiedClassesForAll and no dictionary
                                        // yet, one is created holding this module with a null
                                        // array, and the group is marked modified without
                                        // comparing values.
                                        if (isNeedFixModifiedClassesForAll && tmpDicWithModules == null)
                                        {
                                            this.CurrentOptionsNode.SettingsOwnerNode.GrpComSettings.Settings = new Dictionary<ModuleClassInfo, IAutoGRAPHSettings[]>()
                                                { { module.ModuleInfo, null } };
                                            this.CurrentOptionsNode.SettingsOwnerNode.fixModifiedSettings(SettingsType.Compiled, (InstalledModule)module);
                                            hasChanges = true;
                                        }
                                        else
                                        {
                                            IAutoGRAPHSettings[] currentSettings = this.CurrentOptionsNode.Settings;
                                            IAutoGRAPHSettings[] savedSettings = null;
                                            // A module missing from the dictionary is compared as
                                            // having null saved settings.
                                            if (tmpDicWithModules.TryGetValue(module.ModuleInfo, out savedSettings) == false)
                                                savedSettings = null;
                                            IAutoGRAPHSettings srcSettingsForConvert = null;
                                            IAutoGRAPHSettings dstSettings = null;
                                            // For a node that stands for one slot, only that slot
                                            // is compared: with index 1, currentSettings[1] is
                                            // checked against savedSettings[1], or against null
                                            // when nothing is saved.
                                            if (this.CurrentOptionsNode.SettingsArrayIndex >= 0)
                                            {
                                                srcSettingsForConvert = currentSettings[this.CurrentOptionsNode.SettingsArrayIndex];
                                                if (savedSettings != null)
                                                    dstSettings = savedSettings[this.CurrentOptionsNode.SettingsArrayIndex];
                                            }
                                            // With SettingsArrayIndex below zero the node holds
                                            // the whole array, so the whole arrays are compared.
                                            if (isAddTabFocus)
                                                if (!(this.CurrentOptionsNode.SettingsArrayIndex < 0 ? currentSettings.settingsEquals(savedSettings) : srcSettingsForConvert.settingsEquals(dstSettings)))
                                                {
                                                    // With isNeedFixModifiedClassesForAll a difference
                                                    // only marks the group modified, and the stored
                                                    // values are left as they are.
                                                    if (!isNeedFixModifiedClassesForAll) 
                                                    {
                                                        if (this.CurrentOptionsNode.SettingsArrayIndex < 0)
                                                            tmpDicWithModules[module.ModuleInfo] = this.CurrentOptionsNode.Settings.CloneObject();
                                                        else
                                                        {
                                                            if (this.CurrentOptionsNode.Settings != null)
                                                            {
                                                                // When the stored array is missing or its length
                                                                // differs from the current one, a fresh array of the
                                                                // current length replaces it, holding just the
                                                                // edited slot; otherwise only that slot is
                                                                // overwritten. Example: current length 3, stored
                                                                // length 2 and index 1 give a new 3-slot array with
                                                                // only slot 1 set.
                                                                var cs = this.CurrentOptionsNode.Settings;
                                                                var ss = tmpDicWithModules[module.ModuleInfo];
                                                                if (ss == null || ss.Length != cs.Length)
                                                                    ss = new IAutoGRAPHSettings[cs.Length];
                                                                ss[this.CurrentOptionsNode.SettingsArrayIndex] = cs[this.CurrentOptionsNode.SettingsArrayIndex].CloneObject();
                                                                tmpDicWithModules[module.ModuleInfo] = ss;
                                                            }
                                                        }
                                                    }

                                                    // The owner node is marked for the compiled type and
                                                    // this module once a difference was found.
                                                    this.CurrentOptionsNode.SettingsOwnerNode.fixModifiedSettings(SettingsType.Compiled, (InstalledModule)module);
                                                    hasChanges = true;
                                                }
                                        }
                                    }
                                }

                                // Only nodes flagged hasElementSettingsOnly go on to compare
                                // per-unit settings; for the rest the case ends here.
                                if (!this.CurrentOptionsNode.hasElementSettingsOnly)
                                    break;
                                if (this.CurrentOptionsNode.ElementSettings != null)
                                {
                                    // Only Element nodes (units) hold per-unit settings. Groups
                                    // are skipped.
                                    if (currentNode.Type == GroupNodeType.Element)
                                    {
                                        // The whole ElementSettings array is compared with the
                                        // unit's stored array for this module, and when they
                                        // differ a CloneObject result replaces it and the unit is
                                        // marked for CompiledElement.
                                        if (isAddTabFocus)
                                            if (!this.CurrentOptionsNode.ElementSettings.settingsEquals(currentNode.ElmComSettings.Settings[module.ModuleInfo]))
                                            {
                                                currentNode.ElmComSettings.Settings[module.ModuleInfo] = this.CurrentOptionsNode.ElementSettings.CloneObject();
                                                currentNode.fixModifiedSettings(SettingsType.CompiledElement, (InstalledModule)module);
                                                hasChanges = true;
                                            }
                                    }
                                }


                                break;
                            }
                        // Independent settings follow the same steps as Compiled, using the
                        // owner's GrpIndSettings and the unit's ElmIndSettings, but without the
                        // isNeedFixModifiedClassesForAll branch, so a found difference always
                        // stores the new values.
                        case SettingsType.Independent:
                            {
                                if (this.CurrentOptionsNode.Settings != null)
                                {
                                    if (!isClickIndex)
                                    {
                                        var tmpDicWithModules = this.CurrentOptionsNode.SettingsOwnerNode.GrpIndSettings.Settings;
                                        IAutoGRAPHSettings[] currentSettings = this.CurrentOptionsNode.Settings;
                                        IAutoGRAPHSettings[] savedSettings = null;
                                        if (tmpDicWithModules.TryGetValue(module.ModuleInfo, out savedSettings) == false)
                                            savedSettings = null;
                                        IAutoGRAPHSettings srcSettingsForConvert = null;
                                        IAutoGRAPHSettings dstSettings = null;
                                        if (this.CurrentOptionsNode.SettingsArrayIndex >= 0)
                                        {
                                            srcSettingsForConvert = currentSettings[this.CurrentOptionsNode.SettingsArrayIndex];
                                            if (savedSettings != null)
                                                dstSettings = savedSettings[this.CurrentOptionsNode.SettingsArrayIndex];
                                        }
                                        if (isAddTabFocus)
                                            if (!(this.CurrentOptionsNode.SettingsArrayIndex < 0 ? currentSettings.settingsEquals(savedSettings) : srcSettingsForConvert.settingsEquals(dstSettings)))
                                            {
                                                if (this.CurrentOptionsNode.SettingsArrayIndex < 0)
                                                    tmpDicWithModules[module.ModuleInfo] = this.CurrentOptionsNode.Settings.CloneObject();
                                                else
                                                {
                                                    if (this.CurrentOptionsNode.Settings != null)
                                                    {
                                                        var cs = this.CurrentOptionsNode.Settings;
                                                        var ss = tmpDicWithModules[module.ModuleInfo];
                                                        if (ss == null || ss.Length != cs.Length)
                                                            ss = new IAutoGRAPHSettings[cs.Length];
                                                        ss[this.CurrentOptionsNode.SettingsArrayIndex] = cs[this.CurrentOptionsNode.SettingsArrayIndex].CloneObject();
                                                        tmpDicWithModules[module.ModuleInfo] = ss;
                                                    }
                                                }

                                                this.CurrentOptionsNode.SettingsOwnerNode.fixModifiedSettings(SettingsType.Independent, (InstalledModule)module);
                                                hasChanges = true;
                                            }
                                    }
                                }

                                if (!this.CurrentOptionsNode.hasElementSettingsOnly)
                                    break;
                                if (this.CurrentOptionsNode.ElementSettings != null)
                                {
                                    if (currentNode.Type == GroupNodeType.Element)
                                    {
                                        if (isAddTabFocus)
                                            if (!this.CurrentOptionsNode.ElementSettings.settingsEquals(currentNode.ElmIndSettings.Settings[module.ModuleInfo]))
                                            {
                                                currentNode.ElmIndSettings.Settings[module.ModuleInfo] = this.CurrentOptionsNode.ElementSettings.CloneObject();
                                                currentNode.fixModifiedSettings(SettingsType.IndependentElement, (InstalledModule)module);
                                                hasChanges = true;
                                            }
                                    }
                                }
                                break;
                            }
                    }
                }

                // The element's number and identifier are reread when a refresh was requested or
                // when the properties registry module's values changed; BeginSort and EndSort hold
                // off resorting until both reads are done.
                if (this.SuppressRefresh || (hasChanges && object.ReferenceEquals(module, AppState.AppSettings.propertiesRegistryModule)))
                {
                    elementTree.BeginSort();
                    this.ReadNodeNumber(this.CurrentElementNode);
                    this.ReadNodeIdentifier(this.CurrentElementNode);
                    elementTree.EndSort();
                }

                // With SuppressRefresh set, each options node that IsPropertiesRegistryModule
                // accepts is reloaded for the focused element and its cell is redrawn.
                if (this.SuppressRefresh)
                {
                    ElementTreeViewNode currentSelectedNode = elementTree.GetDataRecordByNode(elementTree.FocusedNode) as ElementTreeViewNode;
                    OptionsTreeViewNode lastSelectedNodeLocal = null;

                    foreach (var tabOptionsNode in this.optionsNodes.Where(IsPropertiesRegistryModule))
                    {

                        // A node whose Type matches the node before it takes that node's Settings
                        // and ElementSettings after loading, so a run of one type ends up on the
                        // arrays of its first node. Example: types A, A, B give the second A the
                        // first A's arrays, and B loads its own.
                        if (lastSelectedNodeLocal != null && tabOptionsNode.Type == lastSelectedNodeLocal.Type)
                        {
                            tabOptionsNode.setSettings(this.nodesByGuid, currentSelectedNode, true);
                            tabOptionsNode.Settings = lastSelectedNodeLocal.Settings;
                            tabOptionsNode.ElementSettings = lastSelectedNodeLocal.ElementSettings;
                        }
                        else
                            tabOptionsNode.setSettings(this.nodesByGuid, currentSelectedNode, false);

                        TreeListNode tmpNode = optionsTree.FindNodeByKeyID(tabOptionsNode.ID);
                        if (tmpNode != null)
                            optionsTree.RefreshCell(tmpNode, OptionsColumn);
                        lastSelectedNodeLocal = tabOptionsNode;
                    }

                    this.UpdateSelectionState(false, isNeedFixModifiedClassesForAll);
                }
            }

            // Both flags are cleared whether or not the apply ran, so a SuppressRefresh request
            // lasts for one call.
            this.SuppressRefresh = false;
            this.IsUpdating = false;
            return isSuccess;
        }

        /// <summary>
        /// Deletes the selected element rows, then focuses the row that moves into the topmost
        /// deleted position.
        /// </summary>
        private void DeleteSelectedElements(object sender, EventArgs e)
        {
            // The node with TreeList ID 0 is taken out of the selection, so it is never deleted
            // here.
            if (elementTree.Selection.Contains(elementTree.FindNodeByID(0)))
                elementTree.Selection.Remove(elementTree.FindNodeByID(0));

            if (!elementTree.Selection.Any())
                return;

            // The smallest visible index among the selected rows is remembered, and after deletion
            // the row then at that index gets focus. Example: deleting rows at 4 and 7 focuses
            // whatever then sits at 4; indexes below zero are dropped, and -1 means none remain.
            var indexes = elementTree.Selection.Select(GetVisibleIndex).Where(index => index >= 0).ToArray();
            int nowFocusedNodeVisibleIndex = indexes.Any() ? indexes.Min() : -1;
            bool focusedNodeUnselected = false;

            // For element type 2, if any module, auto-added ones included, carries security levels
            // on itself or its module info, rows that CanIncludeElement rejects are unselected and
            // survive the delete.
            if (this.SelectedElementType == (ElementType)2)
            {
                bool hasSecuredModules = false;
                foreach (AutoGRAPHShell.UI.Classes.InstalledModule installedModule in AppState.AppSettings.GetModulesIncludesAutoAdded())
                {
                    if (installedModule.SecurityLevels != null || installedModule.ModuleInfo.SecurityLevels != null)
                    {
                        hasSecuredModules = true;
                        break;
                    }
                }
                if (hasSecuredModules)
                {
                    ElementTreeViewNode focusedElement = this.GetElementNode(elementTree.FocusedNode);
                    // The loop runs backwards because UnselectNode removes entries from Selection,
                    // which would shift the indexes still to be visited when going forwards.
                    for (int i = elementTree.Selection.Count - 1; i >= 0; i--)
                    {
                        TreeListNode selNode = elementTree.Selection[i];
                        ElementTreeViewNode element = elementTree.GetDataRecordByNode(selNode) as ElementTreeViewNode;
                        if (!this.CanIncludeElement(element))
                        {
                            if (object.ReferenceEquals(element, focusedElement))
                                focusedNodeUnselected = true;
                            elementTree.Selection.UnselectNode(selNode);
                        }
                    }
                }
            }

            // If every row was filtered out nothing is deleted; a focused row that had been
            // unselected is selected again, so selection and focus agree.
            if (elementTree.Selection.Count == 0)
            {
                if (focusedNodeUnselected)
                    elementTree.FocusedNode.Selected = true;
                return;
            }

            // The focus handlers are detached so the focus moves caused by deletion don't run
            // them, and they are attached again once the lookup is cleaned.
            elementTree.BeforeFocusNode -= HandleBeforeFocusNode;
            elementTree.FocusedNodeChanged -= this.OnFocusedNodeChanged;
            elementTree.FocusedNodeChanged -= this.ElementTree_FocusedNodeChanged;

            // elementNodes is snapshotted before deletion; records missing from it afterwards are
            // dropped from nodesByGuid, keeping that lookup in step with the list.
            List<ElementTreeViewNode> toDelElementNodes = new List<ElementTreeViewNode>(this.elementNodes.ToList());
            // An exception from DeleteSelectedNodes is ignored; the cleanup still runs on whatever
            // was removed before it.
            try
            {
                elementTree.DeleteSelectedNodes();
            }
            catch (System.Exception)
            {
            }
            HashSet<ElementTreeViewNode> stillElementsExistingNodes = new HashSet<ElementTreeViewNode>(this.elementNodes.ToList());
            foreach (var item in toDelElementNodes)
                if (!stillElementsExistingNodes.Contains(item))
                    this.nodesByGuid.Remove(item.ID);
            elementTree.BeforeFocusNode += HandleBeforeFocusNode;

            elementTree.FocusedNodeChanged += OnFocusedNodeChanged;
            elementTree.FocusedNodeChanged += ElementTree_FocusedNodeChanged;

            // When no node sits at the remembered index, the focus the tree itself chose is kept.
            TreeListNode nowFocusedNode = elementTree.GetNodeByVisibleIndex(nowFocusedNodeVisibleIndex);
            if (nowFocusedNode != null)
            {
                elementTree.SetFocusedNode(nowFocusedNode);
            }

            // The selection is reset to just the focused row, and the options tree is refiltered
            // for it.
            elementTree.Selection.Clear();
            nowFocusedNode = elementTree.FocusedNode;
            if (nowFocusedNode != null)
                elementTree.FocusedNode.Selected = true;
            this.FilterOptionsTree(true);
        }

        /// <summary>
        /// Returns true for an Element node, and for a Group with an Element at any depth below it,
        /// found by recursing through GetChildNodes; null, other node types and groups holding only
        /// empty groups give false. Example: Group &gt; Group &gt; Element is true, Group &gt;
        /// Group alone is false.
        /// </summary>
        private bool HasGroupNodeInTree(ElementTreeViewNode node)
        {
            ElementTreeViewNode tmpNode = node;
            if (tmpNode == null)
                return false;
            GroupNodeType type;
            type = tmpNode.Type;
            if (type == GroupNodeType.Group)
                return this.GetChildNodes(node).Any(x => this.HasGroupNodeInTree(x));
            if (type == GroupNodeType.Element)
                return true;
            return false;
        }

        private void OnAddElementClick(object sender, EventArgs e)
        {
            this.AddElementNode(this.GetDefaultGroupType());
        }

        private GroupNodeType GetDefaultGroupType()
        {
            // New nodes are Groups when SelectedElementType is 3 and Elements otherwise.
            return this.SelectedElementType != (ElementType)3
                ? GroupNodeType.Element : GroupNodeType.Group;
        }

        private void AddElementNode(GroupNodeType nodeType)
        {
            // Pending tab edits are applied first, and if that fails no node is added.
            if (!this.ApplySettings(false))
                return;
            TreeListNode focusedNode = elementTree.FocusedNode;
            ElementTreeViewNode nodeData = (ElementTreeViewNode)elementTree.GetDataRecordByNode(focusedNode);
            Guid parentID = nodeData.ID;
            // When an Element is focused, the new node goes under that element's parent, and the
            // parent tree node is what GenerateUniqueName receives.
            if (nodeData.Type == GroupNodeType.Element)
            {
                focusedNode = focusedNode.ParentNode;
                parentID = nodeData.ParentID;
            }
            ElementTreeViewNode node = null;
            // append marks an Element; it picks image index 2 for elements and 0 for groups.
            var append = nodeType == GroupNodeType.Element ? true : false;
            this.elementNodes.Add(node = new ElementTreeViewNode()
            {
                Name = this.GenerateUniqueName(focusedNode, nodeType),
                ID = Guid.NewGuid(),
                ParentID = parentID,
                Type = nodeType,
                ImageIndex = append ? 2 : 0,
            });
            if (node.Type == GroupNodeType.Element)
            {
                // Only units get per-unit settings: each module's new ones (what its device sheets
                // edit), no empty slot for a module that makes none.
                node.ElmComSettings.addMissingSettings((AutoGRAPHShell.Classes.GlobalSettings)AppState.AppSettings, SettingsType.CompiledElement, this.SelectedElementType,
                    appendDefaultValues: false, validateResults: null, appendInvalidNames: null, elementID: node.ID);
                node.ElmIndSettings.addMissingSettings((AutoGRAPHShell.Classes.GlobalSettings)AppState.AppSettings, SettingsType.IndependentElement, this.SelectedElementType,
                    appendDefaultValues: false, validateResults: null, appendInvalidNames: null, elementID: node.ID);
            }
            // The node is registered in nodesByGuid under its new ID, then its row is focused with
            // the name cell in edit mode so it can be named at once.
            this.nodesByGuid[node.ID] = node;
            elementTree.FocusedNode = elementTree.FindNodeByKeyID(node.ID);
            elementTree.FocusedColumn = nameColumn;
            elementTree.ShowEditor();
        }

        #endregion
    }
}
