/*
 * Moves edits between the settings tabs, the options nodes and the element nodes of the elements
 * form, and adds or deletes element nodes in its tree. SaveSettings first pushes the bound values
 * of each enabled tab control into the current options node. It then copies any changed settings
 * into the dictionaries of the owning element node and marks them modified, and when isRefreshing
 * is set it reloads every options node and the settings view. AddElementNode calls SaveSettings
 * before it creates a node and stops if saving fails. DeleteSelectedNodes detaches the tree's
 * focus handlers during deletion and keeps elementNodesById in step with elementNodes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.Extenders;
using AutoGRAPHShell.UI.Classes;
using DevExpress.XtraTab;

namespace AutoGRAPHShell.UI
{
    public partial class ElementsForm : CustomSetupForm
    {
        /// <summary>
        /// Returns false only when pushing a tab control's values throws. With discard true, the
        /// Ungrouped and Element tabs are not pushed and their stored copies are left alone, while
        /// grouped tabs are still pushed. reset changes how the Ungrouped case treats missing or
        /// changed common settings.
        /// </summary>
        bool SaveSettings(bool discard, bool reset = false)
        {
            bool result = true;
            bool hasEnabledControl = false;

            // Set for the whole save and cleared before returning, whichever path is taken.
            isUpdatingFocus = true;

            var focusedElement = elementTree.GetDataRecordByNode(elementTree.FocusedNode) as ElementTreeViewNode;
            var focusedOptions = optionsTree.GetDataRecordByNode(optionsTree.FocusedNode) as OptionsTreeViewNode;

            // Work is done only when the form's current element and options nodes are still the
            // focused ones, so tab values are written only into the node they belong to.
            if (optionsTree.FocusedNode != null && tabControl.TabPages.Count > 0 && currentElementNode == focusedElement && currentOptionsNode == focusedOptions)
            {
                try
                {
                    foreach (XtraTabPage page in tabControl.TabPages)
                    {
                        if (page.Controls.Count > 0)
                        {
                            // Each page's Tag holds the pair of the module control and the kind of
                            // settings it edits; pages without controls are skipped.
                            ModuleControl control = ((ModuleSettingsPair)page.Tag).Control;

                            if (control != null && control.Enabled)
                            {
                                hasEnabledControl = true;

                                switch (((ModuleSettingsPair)page.Tag).Settings)
                                {
                                    case SettingsType.Ungrouped:
                                    case SettingsType.Element:
                                        // Discarding skips only per-node settings; continue moves
                                        // on to the next tab page.
                                        if (discard) continue;
                                        // EndEdit commits the pending edit of the control's
                                        // binding source. SetSettings then gets the module's shell
                                        // provider, the slot chosen by SettingsArrayIndex (also
                                        // kept in currentSettings), the element kind and the
                                        // element ID.
                                        control.bs.EndEdit();
                                        control.SetSettings(((InstalledModule)currentOptionsNode.iModule).GetShellProvider(ElementKind), currentSettings = currentOptionsNode.Settings[currentOptionsNode.SettingsArrayIndex], ElementKind, currentElementNode.ID);
                                        break;
                                    case SettingsType.GroupedCommon:
                                    case SettingsType.GroupedIndependent:
                                        control.bs.EndEdit();
                                        // Grouped settings always use the first ElementSettings
                                        // entry, or null when the node has none.
                                        control.SetSettings(((InstalledModule)currentOptionsNode.iModule).GetShellProvider(ElementKind), currentSettings = currentOptionsNode.ElementSettings != null ? currentOptionsNode.ElementSettings[0] : null, ElementKind, currentElementNode.ID);
                                        break;
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A blank message suppresses the dialog, but the save still fails.
                    string msg = ex.getExMessage();
                    if (!string.IsNullOrWhiteSpace(msg))
                    {
                        XtraMessageBox.Show(msg, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }

                    result = false;
                }

                var modified = false;
                var module = (InstalledModule)currentOptionsNode.iModule;

                if (result)
                {
                    // Stored copies are updated only when the tab values were applied without
                    // error.
                    switch (currentOptionsNode.Type)
                    {
                        case SettingsType.Ungrouped:
                            if (currentOptionsNode.Settings != null && !discard)
                            {
                                var comSettings = currentOptionsNode.SettingsOwnerNode.GrpComSettings.Settings;

                                // With reset and no common settings dictionary yet, a new one
                                // holding the module with a null entry is created, and the owner
                                // node is marked modified without any comparison.
                                if (reset && comSettings == null)
                                {
                                    currentOptionsNode.SettingsOwnerNode.GrpComSettings.Settings = new Dictionary<ModuleClassInfo, IAutoGRAPHSettings[]>() { { module.ModuleInfo, null } };
                                    currentOptionsNode.SettingsOwnerNode.fixModifiedSettings(SettingsType.Ungrouped, module);
                                    modified = true;
                                }
                                else
                                {
                                    var settings = currentOptionsNode.Settings;

                                    // A missing key leaves storedSettings null, and stored then
                                    // stays null as well.
                                    comSettings.TryGetValue(module.ModuleInfo, out var storedSettings);

                                    IAutoGRAPHSettings current = null;
                                    IAutoGRAPHSettings stored = null;

                                    // A negative index means the node holds one settings array as
                                    // a whole, so current and stored stay null and the equality
                                    // check compares the whole arrays instead.
                                    if (currentOptionsNode.SettingsArrayIndex >= 0)
                                    {
                                        current = settings[currentOptionsNode.SettingsArrayIndex];
                                        if (storedSettings != null) stored = storedSettings[currentOptionsNode.SettingsArrayIndex];
                                    }

                                    // A change is recorded only if some tab control was enabled
                                    // and the node differs from the stored copy. Under reset the
                                    // stored copy is not overwritten, but the owner is still
                                    // marked modified.
                                    if (hasEnabledControl && !(currentOptionsNode.SettingsArrayIndex < 0 ? InstalledModuleExtenders.settingsEquals(settings, storedSettings) : InstalledModuleExtenders.settingsEquals(current, stored)))
                                    {
                                        if (!reset)
                                        {
                                            if (currentOptionsNode.SettingsArrayIndex < 0) comSettings[module.ModuleInfo] = currentOptionsNode.Settings.CloneObject();
                                            else if (currentOptionsNode.Settings != null)
                                            {
                                                var source = currentOptionsNode.Settings;
                                                var target = comSettings[module.ModuleInfo];

                                                // Worked case: SettingsArrayIndex 2 and a source of
                                                // length 4 with no stored array give a fresh array
                                                // of 4 whose slot 2 holds a clone of source[2] and
                                                // whose other slots are null. A stored array of
                                                // another length is replaced the same way.
                                                if (target == null || target.Length != source.Length)
                                                {
                                                    target = new IAutoGRAPHSettings[source.Length];
                                                }

                                                // Only the selected slot is written; the other slots
                                                // of a stored array of the same length keep their
                                                // values.
                                                target[currentOptionsNode.SettingsArrayIndex] = source[currentOptionsNode.SettingsArrayIndex].CloneObject();

                                                comSettings[module.ModuleInfo] = target;
                                            }
                                        }

                                        currentOptionsNode.SettingsOwnerNode.fixModifiedSettings(SettingsType.Ungrouped, module);
                                        modified = true;
                                    }
                                }
                            }

                            // Element-only settings are then copied to the element node itself,
                            // but only for Individual elements that have them.
                            if (!currentOptionsNode.hasElementSettingsOnly) break;
                            if (currentOptionsNode.ElementSettings == null) break;
                            if (currentElementNode.Type != GroupNodeType.Individual) break;
                            // These go into the element's common dictionary, keyed by ModuleInfo,
                            // and are marked as GroupedCommon.
                            if (hasEnabledControl && !InstalledModuleExtenders.settingsEquals(currentOptionsNode.ElementSettings, currentElementNode.ElmComSettings.Settings[module.ModuleInfo]))
                            {
                                currentElementNode.ElmComSettings.Settings[module.ModuleInfo] = currentOptionsNode.ElementSettings.CloneObject();
                                currentElementNode.fixModifiedSettings(SettingsType.GroupedCommon, module);
                                modified = true;
                            }
                            break;

                        case SettingsType.Element:
                            if (currentOptionsNode.Settings != null && !discard)
                            {
                                // Same steps as the Ungrouped case, but against the independent
                                // dictionary, which is keyed by the module object rather than its
                                // ModuleInfo, and with no reset handling.
                                var indSettings = currentOptionsNode.SettingsOwnerNode.GrpIndSettings.Settings;
                                var settings = currentOptionsNode.Settings;

                                indSettings.TryGetValue(module, out var storedSettings);

                                IAutoGRAPHSettings current = null;
                                IAutoGRAPHSettings stored = null;

                                if (currentOptionsNode.SettingsArrayIndex >= 0)
                                {
                                    current = settings[currentOptionsNode.SettingsArrayIndex];
                                    if (storedSettings != null) stored = storedSettings[currentOptionsNode.SettingsArrayIndex];
                                }

                                if (hasEnabledControl && !(currentOptionsNode.SettingsArrayIndex < 0 ? InstalledModuleExtenders.settingsEquals(settings, storedSettings) : InstalledModuleExtenders.settingsEquals(current, stored)))
                                {
                                    if (currentOptionsNode.SettingsArrayIndex < 0) indSettings[module] = currentOptionsNode.Settings.CloneObject();
                                    else if (currentOptionsNode.Settings != null)
                                    {
                                        var source = currentOptionsNode.Settings;
                                        var target = indSettings[module];

                                        if (target == null || target.Length != source.Length)
                                        {
                                            target = new IAutoGRAPHSettings[source.Length];
                                        }

                                        target[currentOptionsNode.SettingsArrayIndex] = source[currentOptionsNode.SettingsArrayIndex].CloneObject();

                                        indSettings[module] = target;
                                    }

                                    currentOptionsNode.SettingsOwnerNode.fixModifiedSettings(SettingsType.Element, module);
                                    modified = true;
                                }
                            }

                            if (!currentOptionsNode.hasElementSettingsOnly) break;
                            if (currentOptionsNode.ElementSettings == null) break;
                            if (currentElementNode.Type != GroupNodeType.Individual) break;
                            // Element-only settings go to the element's independent dictionary and
                            // are marked as GroupedIndependent.
                            if (hasEnabledControl && !InstalledModuleExtenders.settingsEquals(currentOptionsNode.ElementSettings, currentElementNode.ElmIndSettings.Settings[module]))
                            {
                                currentElementNode.ElmIndSettings.Settings[module] = currentOptionsNode.ElementSettings.CloneObject();
                                currentElementNode.fixModifiedSettings(SettingsType.GroupedIndependent, module);
                                modified = true;
                            }
                            break;
                    }
                }

                // The element tree is re-sorted around ApplyRegistryValue and cab on a refresh, or
                // when the properties registry module's settings changed. Because && binds tighter
                // than ||, modified matters only for that module.
                if (isRefreshing || modified && module == global::AppStartup.AppSettings.propertiesRegistryModule)
                {
                    elementTree.BeginSort();

                    ApplyRegistryValue(currentElementNode);
                    cab(currentElementNode);

                    elementTree.EndSort();
                }

                if (isRefreshing)
                {
                    var focused = elementTree.GetDataRecordByNode(elementTree.FocusedNode) as ElementTreeViewNode;
                    OptionsTreeViewNode previous = null;

                    // Each options node not flagged cbc reloads its settings for the focused
                    // element. When two nodes in a row share a Type, the later one is loaded with
                    // the flag true and then given the earlier node's Settings and
                    // ElementSettings, so both hold the same array objects.
                    foreach (var optionsNode in optionsNodes.Where(i => !i.cbc))
                    {
                        if (previous != null && optionsNode.Type == previous.Type)
                        {
                            optionsNode.setSettings(elementNodesById, focused, true);

                            optionsNode.Settings = previous.Settings;
                            optionsNode.ElementSettings = previous.ElementSettings;
                        }
                        else
                        {
                            optionsNode.setSettings(elementNodesById, focused, false);
                        }

                        var treeNode = optionsTree.FindNodeByKeyID(optionsNode.ID);
                        if (treeNode != null)
                        {
                            optionsTree.RefreshCell(treeNode, settingsColumn);
                        }

                        previous = optionsNode;
                    }

                    // Rebuilds the settings view after the reload, passing reset through.
                    UpdateSettingsView(false, reset);
                }
            }

            // Cleared even when the focus checks above failed and nothing was saved.
            isRefreshing = false;
            isUpdatingFocus = false;

            return result;
        }
        /// <summary>
        /// Deletes the selected element nodes, except the tree node with Id 0 and, for individual
        /// elements when any module defines security levels, the nodes IsNodeAllowed rejects. Focus
        /// then moves to the row at the smallest visible index that was selected.
        /// </summary>
        void DeleteSelectedNodes(object sender, EventArgs e)
        {
            elementTree.Selection.Remove(elementTree.FindNodeByID(0));

            if (!elementTree.Selection.Any()) return;

            // Negative visible indexes are ignored; when none remain, index is -1.
            int[] indices = elementTree.Selection.Select(GetVisibleIndex).Where(i => i >= 0).ToArray();

            int index = indices.Any() ? indices.Min() : -1;
            TreeListNode node = null;

            var focusedUnselected = false;

            if (ElementKind == ElementType.Individual)
            {
                var hasSecurityLevels = false;
                foreach (InstalledModule module in global::AppStartup.AppSettings.GetModulesIncludesAutoAdded())
                {
                    if (module.SecurityLevels != null || module.ModuleInfo.SecurityLevels != null)
                    {
                        hasSecurityLevels = true;
                        break;
                    }
                }

                if (hasSecurityLevels)
                {
                    var focusedElement = GetElementNode(elementTree.FocusedNode);
                    // Walks backward because UnselectNode shrinks the Selection collection being
                    // indexed.
                    for (var k = elementTree.Selection.Count - 1; k >= 0; k--)
                    {
                        TreeListNode selected = elementTree.Selection[k];

                        var record = elementTree.GetDataRecordByNode(selected) as ElementTreeViewNode;

                        if (!IsNodeAllowed(record))
                        {
                            // Remembers whether the focused node was dropped, so it can be
                            // reselected if nothing deletable is left.
                            if (record == focusedElement) focusedUnselected = true;
                            elementTree.Selection.UnselectNode(selected);
                        }
                    }
                }
            }

            if (elementTree.Selection.Count == 0)
            {
                if (focusedUnselected) elementTree.FocusedNode.Selected = true;
                return;
            }

            // The focus handlers are detached so the focus changes caused by deletion do not run
            // them; they are attached again once the ID map is updated.
            elementTree.BeforeFocusNode -= OnBeforeFocusNode;
            elementTree.FocusedNodeChanged -= cbl;
            elementTree.FocusedNodeChanged -= ccg;

            // A snapshot of elementNodes taken before deletion lets the IDs of removed nodes be
            // dropped from elementNodesById afterwards.
            var nodesBefore = new List<ElementTreeViewNode>(elementNodes);

            try
            {
                // Exceptions from the tree's delete are swallowed; the comparison below still
                // removes whichever nodes did go.
                elementTree.DeleteSelectedNodes();
            }
            catch
            {
            }

            var nodesAfter = new HashSet<ElementTreeViewNode>(elementNodes);

            foreach (ElementTreeViewNode removed in nodesBefore)
            {
                if (!nodesAfter.Contains(removed)) elementNodesById.Remove(removed.ID);
            }

            elementTree.BeforeFocusNode += OnBeforeFocusNode;
            elementTree.FocusedNodeChanged += cbl;
            elementTree.FocusedNodeChanged += ccg;

            // Example: with rows 3 and 5 deleted, the node now at visible index 3, the one after
            // the first removed row, gets focus. If no row has that index, focus stays where the
            // tree put it.
            node = elementTree.GetNodeByVisibleIndex(index);
            if (node != null) elementTree.SetFocusedNode(node);
            // The selection ends up as just the focused node.
            elementTree.Selection.Clear();
            node = elementTree.FocusedNode;

            if (node != null) elementTree.FocusedNode.Selected = true;

            FilterAndFindNode(true);
        }
        /// <summary>
        /// True for an Individual node, or for an All node with such a node anywhere below it
        /// through the recursive child check; null and other types give false. Example: an All node
        /// whose only child is an All node holding one Individual returns true.
        /// </summary>
        bool ContainsGroupNode(ElementTreeViewNode node)
        {
            if (node == null) return false;

            switch (node.Type)
            {
                case GroupNodeType.All: return GetChildNodes(node).Any(ContainsGroupNode);
                case GroupNodeType.Individual: return true;
                default: return false;
            }
        }
        void OnAddElementClick(object sender, EventArgs e)
        {
            AddElementNode(GetAddNodeType());
        }
        /// <summary>
        /// Hybrid elements add All group nodes; every other kind adds Individual nodes.
        /// </summary>
        GroupNodeType GetAddNodeType()
        {
            return (ElementKind == ElementType.Hybrid ? GroupNodeType.All : GroupNodeType.Individual);
        }
        /// <summary>
        /// Unsaved tab edits are saved first, and nothing is added if that fails. A node added
        /// while an Individual node is focused becomes its sibling under the same parent; otherwise
        /// it becomes a child of the focused node.
        /// </summary>
        void AddElementNode(GroupNodeType nodeType)
        {
            var saved = SaveSettings(false);
            
            if (!saved) return;

            var focusedNode = elementTree.FocusedNode;

            var parent = (ElementTreeViewNode)elementTree.GetDataRecordByNode(focusedNode);
            Guid parentId = parent.ID;

            if (parent.Type == GroupNodeType.Individual)
            {
                focusedNode = focusedNode.ParentNode;
                parentId = parent.ParentID;
            }

            // Individual nodes use image 2 and group nodes image 0.
            var isIndividual = nodeType == GroupNodeType.Individual;

            var newNode = new ElementTreeViewNode()
            {
                Name = GenerateUniqueNodeName(focusedNode, nodeType),
                ID = Guid.NewGuid(),
                ParentID = parentId,
                Type = nodeType,
                ImageIndex = isIndividual ? 2 : 0
            };

            // The node joins elementNodes before its settings are filled. Individual nodes get any
            // missing GroupedCommon and GroupedIndependent settings for the element kind, bound to
            // their own ID.
            elementNodes.Add(newNode);

            if (isIndividual)
            {
                newNode.ElmComSettings.addMissingSettings(global::AppStartup.AppSettings, SettingsType.GroupedCommon, ElementKind, false, null, null, newNode.ID);
                newNode.ElmIndSettings.addMissingSettings(global::AppStartup.AppSettings, SettingsType.GroupedIndependent, ElementKind, false, null, null, newNode.ID);
            }

            // Registered by ID so that lookups through elementNodesById, such as those in
            // setSettings, find it.
            elementNodesById[newNode.ID] = newNode;

            // Focus moves to the new tree row, and its editor opens on focusedColumn so the
            // focused cell can be edited at once.
            elementTree.FocusedNode = elementTree.FindNodeByKeyID(newNode.ID);
            elementTree.FocusedColumn = focusedColumn;
            elementTree.ShowEditor();
        }
    }
}
