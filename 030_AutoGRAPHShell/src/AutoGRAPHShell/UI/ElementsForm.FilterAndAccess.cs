/*
 * Filters the element tree, removes module settings from nodes under a group, checks the caller's
 * security level, and guards focus changes in the options and element trees.
 * RemoveSettingsRecursive walks child nodes and rechecks access for each one through
 * GetMinimumSecurityLevel, which takes the lowest level across all tab pages. The focus-change
 * handlers cancel a change when the focused element or option differs from the stored selection,
 * when access is too low, or when saving fails. Filtering applies a text match to the tree, then
 * makes nodes under matching groups visible again.
 */
using AGInterfaces;
using AGInterfaces.Classes;
using AutoGRAPHShell.UI.Classes;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTab;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace AutoGRAPHShell.UI
{
    public partial class ElementsForm : CustomSetupForm
    {
        // Methods

        /// <summary>
        ///     Recursive method to remove settings from the child elements.
        /// </summary>
        private void RemoveSettingsRecursive(DevExpress.XtraTreeList.Nodes.TreeListNode tlnParent, OptionsTreeViewNode oReference)
        {
            // The module, settings type and array index all come from the options node, so the
            // same settings slot is removed from every descendant.
            InstalledModule mRelated = (InstalledModule)oReference.iModule;             //related module object
            SettingsType ex = oReference.Type;
            int iSettingsIndex = oReference.SettingsArrayIndex;
            ElementTreeViewNode etn;
            string[] addedkeys;
            SetSettingsResult rRes = SetSettingsResult.UnknownError;

            foreach (DevExpress.XtraTreeList.Nodes.TreeListNode child in tlnParent.Nodes)
            {
                etn = GetElementNode(child);
                addedkeys = CollectSecurityInfos(etn).Keys.ToArray();
                // The access check uses the security keys collected for this child. Any child
                // below UserAccess ends the whole walk, so later siblings and their subtrees are
                // left unchanged.
                if (GetMinimumSecurityLevel(mRelated, addedkeys, ex) < SecurityLevel.UserAccess)
                    return;
                rRes = SetSettingsResult.UnknownError;
                // Settings are copied before removal, then marked as modified only when the
                // removal reports Success.
                etn.copySettings();

                switch (ex)
                {
                    case SettingsType.Group:
                        rRes = etn.GrpComSettings.removeSettings(mRelated, iSettingsIndex);

                        // Area properties are refreshed only when the properties registry module
                        // is removed from a single-geofence root that has a cached fence.
                        if (mRelated == AppStartup.AppSettings.propertiesRegistryModule
                            && etn.Type == GroupNodeType.ROOT
                            && ElementKind == ElementType.GEOFENCE_SINGLE)
                        {
                            var geocache = etn.GeoCache;
                            if (geocache?.GeoFence != null)
                            {
                                UpdateAreaProperties(etn);
                            }
                        }
                        break;

                    case SettingsType.Indicator:
                        rRes = etn.GrpIndSettings.removeSettings(mRelated, iSettingsIndex);
                        break;
                }

                if (rRes == SetSettingsResult.Success)
                    etn.fixModifiedSettings(ex, mRelated);
                // Only GROUP nodes are descended into; the same options node is passed down
                // unchanged.
                if (etn.Type == GroupNodeType.GROUP)
                    RemoveSettingsRecursive(child, oReference);
            }
        }

        /// <summary>
        ///     Used to highlight and filter the tree list.
        /// </summary>
        /// <param name="tlSearched">The tree list to search.</param>
        private static void ApplyFilterToNodes(DevExpress.XtraTreeList.TreeList tlSearched)
        {
            string sText = tlSearched.FindFilterText;

            // A blank or whitespace-only filter does nothing, so the tree keeps its current
            // visibility.
            if (!string.IsNullOrWhiteSpace(sText))          //valid search not empty filter
            {
                FilterNodeOperation fFilter = FilterNodeOperation.GetInstance(sText);
                tlSearched.NodesIterator.DoOperation(fFilter);

                SetGroupsElementsVisible(tlSearched);
            }
        }
        /// <summary>
        /// Only the first root node is examined, and nothing happens if it is hidden. Its visible
        /// direct children that have children but no visible ones get their descendants revealed.
        /// </summary>
        public static void SetGroupsElementsVisible(DevExpress.XtraTreeList.TreeList treeList)
        {
            DevExpress.XtraTreeList.Nodes.TreeListNode tlnode = treeList.Nodes.FirstNode;
            if (tlnode == null)
                return;
            if (!tlnode.Visible)
                return;

            foreach (DevExpress.XtraTreeList.Nodes.TreeListNode currentnode in tlnode.Nodes)
            {
                if(!currentnode.Visible)
                    continue;
                if (!currentnode.HasChildren)
                    continue;
                if (currentnode.Nodes.Any(x => x.Visible == true))
                    continue;

                HideNodesWithoutChildren(currentnode.Nodes);
            }
        }

        /// <summary>
        /// Despite the name, this sets each child visible, then recurses into a child only when it
        /// has children and none of them is visible. For example, a group whose leaves all failed
        /// the filter gets every leaf shown again.
        /// </summary>
        private static void HideNodesWithoutChildren(IEnumerable children)
        {
            foreach (DevExpress.XtraTreeList.Nodes.TreeListNode child in children)
            {
                child.Visible = true;
                if (!child.HasChildren)
                    continue;
                if (child.Nodes.Any(x => x.Visible == true))
                    continue;

                HideNodesWithoutChildren(child.Nodes);
            }
        }

        /// <summary>
        ///     Used to expand a specified node and all of its parent nodes.
        /// </summary>
        /// <param name="etnNode"></param>
        private static void ExpandParentNodes(DevExpress.XtraTreeList.Nodes.TreeListNode etnNode)
        {
            // Recursion stops at the top, where the ParentNode of a root node is null.
            if (etnNode == null)
                return;
            if (!etnNode.Expanded)
                etnNode.Expanded = true;
            ExpandParentNodes(etnNode.ParentNode);
        }

        /// <summary>
        ///     Used to get the selected guids.
        /// </summary>
        /// <returns></returns>
        public List<Guid> GetSelectedGuids()
        {
            // Each selected node is mapped to its element ID in selection order.
            return elementTree.Selection.Select<DevExpress.XtraTreeList.Nodes.TreeListNode, Guid>(GetNodeElementId).ToList();
        }

        /// <summary>
        ///     Used to validate the changing of the focused group of settings.
        /// </summary>
        private void OnSelectionChanging(object sender, ChangingEventArgs e)
        {
            // While dragging is blocked, focus changes are not validated.
            if (dragBlocked)
                return;

            ElementTreeViewNode etn = GetElementNode(elementTree.FocusedNode);
            OptionsTreeViewNode oNewFocused = GetOptionsNode(optionsTree.FocusedNode);

            // Any focus move away from the stored element and options node is cancelled.
            // cancelRequested records this for other handlers.
            if (!IsTargetNode(etn, oNewFocused))
            {
                cancelRequested = true;
                e.Cancel = true;           //deny the option
            }
            else if (GetMinimumSecurityLevel((InstalledModule)currentOptionsNode.iModule, activeSecurity.Keys.ToArray(), currentOptionsNode.Type)
                < SecurityLevel.UserAccess)
            {
                cancelRequested = true;
                e.Cancel = true;
            }
        }

        /// <summary>
        ///     Used to check whether the focused items are the initially selected ones.
        /// </summary>
        private bool IsTargetNode(ElementTreeViewNode etn, OptionsTreeViewNode oNewFocused)
        {
            // Both nodes must be non-null. For example, a null options node returns false even if
            // the element matches.
            if ((etn != null)
                && (etn.ID == selectedElementId)
                && (oNewFocused != null))
                return oNewFocused.ID == optionsNodeId;
            return false;
        }

        /// <summary>
        ///     Used to validate the move of the currently selected node.
        /// </summary>
        /// <param name="tlnSelectedNode">The selected node.</param>
        /// <returns></returns>
        private bool CanEditNode(DevExpress.XtraTreeList.Nodes.TreeListNode tlnSelectedNode)
        {
            ElementType eElementTypeToMove = ElementKind;
            // Only a ROOT_GROUP element kind consults IsNodeAllowed; every other kind may be
            // edited.
            if (eElementTypeToMove == ElementType.ROOT_GROUP)
            {
                ElementTreeViewNode etn = GetElementNode(tlnSelectedNode);
                return IsNodeAllowed(etn);
            }
            return true;
        }

        /// <summary>
        ///     Used to validate the move of the currently selected node.
        /// </summary>
        private bool IsNodeAllowed(ElementTreeViewNode etn)
        {
            return true;
        }

        /// <summary>
        ///     Used to get the security level in an association with the selected associated servers.
        /// </summary>
        /// <returns></returns>
        private SecurityLevel GetMinimumSecurityLevel(InstalledModule mParent, string[] sKeys, SettingsType stpType)
        {
            // The resolver is configured once and then applied to every tab page's module and
            // settings pair.
            ModuleSecurityLevelResolver resolver = new ModuleSecurityLevelResolver();
            resolver.SettingsType = stpType;
            resolver.Module = mParent;
            resolver.OwnerForm = this;
            resolver.Names = sKeys;

            // The Min over tab pages means the most restrictive page decides the result.
            return tabControl.TabPages
                .Select<XtraTabPage, ModuleSettingsPair>(DelegateCache.Instance.GetTabPageContextSorted)
                .Min<ModuleSettingsPair, SecurityLevel>(resolver.ResolveSecurityLevel);
        }

        /// <summary>
        ///     Used to close the form on Ctrl+W.
        /// </summary>
        private void OnFormKeyDown(object sender, KeyEventArgs e)
        {
            // Setting Handled stops the key from being processed further once the form begins
            // closing.
            if (e.KeyCode == Keys.W && e.Control)
            {
                Close();
                e.Handled = true;
            }
        }

        /// <summary>
        ///     Used to save the settings before the focused item changes.
        /// </summary>
        private void OnChangingValidate(object sender, ChangingEventArgs e)
        {
            // A failed save cancels the focus change, so the user stays on the unsaved item.
            e.Cancel = !SaveSettings(false, false);
        }

        protected override void Dispose(bool disposing)
        {
            // The designer components are released only on explicit disposal, before the base
            // class cleans up.
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }
    }
}
