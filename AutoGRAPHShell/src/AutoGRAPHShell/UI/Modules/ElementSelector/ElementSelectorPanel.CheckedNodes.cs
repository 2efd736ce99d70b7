/*
 * Manages the element tree's check states, movement between selectable nodes, the editor chosen
 * for each cell, a three-step refresh timer and several toolbar commands. Checking a node pushes
 * the new state down to its descendants. It then either rebuilds the full checked set from the
 * tree with GetSortedElementIds and reapplies it through RefreshTreeSelection, or just recounts
 * the check states, and finally invalidates the shell's sources. The navigation helpers step into
 * channels that have children and step from channel parameters back to their channel, wrapping
 * around at both ends of the tree. The monitoring check item opens and closes the columns editor
 * and unlocks or locks column sizing and moving.
 */
using AutoGRAPHShell.Modules.ElementSelector;
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.UI.StartForm;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing.Imaging;
using ShellResources = AutoGRAPHShell.Properties.Resources;
using System.Collections;

namespace AutoGRAPHShell.UI.Modules.ElementSelector
{
    public partial class ElementSelectorPanel : ModuleControl
    {
        /// <summary>
        /// Returns the distinct GUIDs that CollectNodeNames gathers from the tree, keyed so that
        /// duplicates collapse. With sortByName the result is a deferred LINQ query ordered by
        /// name, not a HashSet. Callers that cast the result to HashSet&lt;Guid&gt;, as
        /// OnNodeChecked does, must keep the default false.
        /// </summary>
        internal IEnumerable<Guid> GetSortedElementIds(bool sortByName = false)
        {
            IEnumerable<Guid> result;
            var dataSource = this.treeList.DataSource as List<ElementTreeListNode>;
            // With no list-backed data source there is nothing to collect, so an empty set is
            // returned.
            if (dataSource == null) { return new HashSet<Guid>(); }

            var uniqueGuids = new Dictionary<Guid, string>();
            CollectNodeNames(dataSource, treeList.Nodes, uniqueGuids);
            if (uniqueGuids.Count > 0)
            {
                if (sortByName)
                {
                    // OrderBy runs only when the result is enumerated, so it reads the dictionary
                    // at that point.
                    var guids = uniqueGuids.OrderBy(kvp => kvp.Value).Select(kvp => kvp.Key);
                    result = guids;
                }
                else
                {
                    result = new HashSet<Guid>(uniqueGuids.Keys);
                }
            }
            else
            {
                result = new HashSet<Guid>();
            }
            return result;
        }

        /// <summary>
        /// Marks the nodes whose GUIDs are in the set, then recounts check states. Both steps run
        /// inside BeginUpdate/EndUpdate, so the tree repaints once for the whole batch.
        /// </summary>
        private void RefreshTreeSelection(HashSet<Guid> guids)
        {
            var dataSource = this.treeList.DataSource as List<ElementTreeListNode>;
            if (dataSource == null) { return; }

            treeList.BeginUpdate();
            {
                ApplyCheckedGuids(dataSource, treeList.Nodes, guids);
                int state, normalCount, checkedCount;
                // The counters start at zero because CountCheckStates accumulates into them by
                // ref.
                state = normalCount = checkedCount = 0;
                CountCheckStates(dataSource, treeList.Nodes, ref normalCount, ref checkedCount, ref state);
            }
            treeList.EndUpdate();
        }

        /// <summary>
        /// Finds the node before the given one. For a parameter this is its parent channel.
        /// Otherwise it is the previous sibling, descending into the last child of each
        /// expanded-channel level, or the parent when there is no previous sibling. Example: from
        /// the first device under a group, the result is the group itself.
        /// </summary>
        private TreeListNode FindPreviousSelectableNode(TreeListNode node)
        {
            var nodeType = ((ElementTreeListNode)treeList.GetDataRecordByNode(node)).Type;
            switch (nodeType)
            {
                case GroupNodeType.ChannelParameter:
                    node = node.ParentNode;
                    break;
                default:
                    var previous = node.PrevNode;
                    if (previous != null)
                    {
                        node = previous;
                        // The loop descends while the current node is a Channel with children. It
                        // stops at the first non-channel or childless node, so it lands on a
                        // channel's last parameter.
                        while (((ElementTreeListNode)treeList.GetDataRecordByNode(node)).Type == GroupNodeType.Channel && node.HasChildren) { node = node.LastNode; }
                    }
                    else
                    {
                        node = node.ParentNode;
                    }
                    break;
            }
            // A null node means the top of the tree was passed, so the search wraps to the deepest
            // last node.
            if (node == null)
            {
                node = treeList.Nodes.LastNode;
                while (((ElementTreeListNode)treeList.GetDataRecordByNode(node)).Type == GroupNodeType.Channel && node.HasChildren) { node = node.LastNode; }
            }
            return node;
        }

        /// <summary>
        /// Finds the node after the given one. The type is read once from the original node, so a
        /// parameter moves to its parent channel and then to the channel's next sibling rather than
        /// back into the channel.
        /// </summary>
        private TreeListNode FindNextSelectableNode(TreeListNode node)
        {
            var item = (ElementTreeListNode)treeList.GetDataRecordByNode(node);
            if (item.Type == GroupNodeType.ChannelParameter)
            {
                node = node.ParentNode;
            }

            if (item.Type == GroupNodeType.Channel && node.HasChildren)
            {
                node = node.FirstNode;
            }
            else
            {
                // Climbs ancestors until one has a next sibling. Example: the last parameter of
                // the last channel of the last top-level device climbs to null and wraps to the
                // first top-level node.
                do
                {
                    var next = node.NextNode;
                    if (next != null)
                    {
                        node = next;
                        break;
                    }
                    node = node.ParentNode;
                }
                while (node != null);
            }
            if (node == null) node = treeList.Nodes.FirstNode;
            return node;
        }

        private void OnNodeChecked(object sender, NodeEventArgs e)
        {
            // Auto-refresh is switched off before the data-source check, so it is turned off even
            // when the handler returns early.
            IsAutoRefresh = false;
            var dataSource = this.treeList.DataSource as List<ElementTreeListNode>;
            if (dataSource == null) { return; }

            // This assumes that the node's Id is its index in the backing list.
            var item = dataSource[e.Node.Id];
            // Channel parameters are not checkable targets, so their checks cause no propagation.
            if (item.Type == GroupNodeType.ChannelParameter) { return; }

            treeList.BeginUpdate();
            {
                var state = e.Node.Checked;
                var guids = new HashSet<Guid>();
                // Only a device contributes its own GUID. Descendant GUIDs are added by
                // SetCheckedStateAndCollect while it copies the state downward.
                if (item.Type == GroupNodeType.Device) { guids.Add(item.GUID); }
                SetCheckedStateAndCollect(dataSource, e.Node.Nodes, state, guids);
                // In filtered scroll mode or with a current element set, the checked set is
                // rebuilt from the tree. On uncheck, the GUIDs that were just cleared are removed
                // before the set is reapplied, so none of them stays in the reapplied set.
                if ((FilterItem.Checked && ScrollIndex == 1) || CurrentGuid != Guid.Empty)
                {
                    var checkedNewDevices = GetSortedElementIds() as HashSet<Guid>;
                    if (!state)
                    {
                        foreach (var guid in guids) { checkedNewDevices.Remove(guid); }
                    }
                    RefreshTreeSelection(checkedNewDevices);
                }
                else
                {
                    int normalCount, checkedCount, uncheckedCount;
                    normalCount = checkedCount = uncheckedCount = 0;
                    CountCheckStates(dataSource, treeList.Nodes, ref normalCount, ref checkedCount, ref uncheckedCount);
                }
            }
            treeList.EndUpdate();

            // Other modules are told that the shell's element sources changed once the tree update
            // has finished.
            InvalidateSources(AutoGraphShell.Guid, true);
        }

        /// <summary>
        /// Chooses the cell editor. The serial-number column gets a spin editor for devices only. A
        /// status column whose parameter carries additional min/max info with min below max gets a
        /// progress editor.
        /// </summary>
        private void OnGetCellEditor(object sender, GetCustomNodeCellEditEventArgs e)
        {
            var treeList = (TreeList)sender;
            var node = (ElementTreeListNode)(treeList.GetDataRecordByNode(e.Node));
            if (e.Column == this.serialNoColumn)
            {
                e.RepositoryItem = node != null && node.Type == GroupNodeType.Device
                                                ? this.SpinEditor
                                                : this.DefaultEditor;
            }
            else
            {
                var columnInfo = e.Column.Tag as AGStatusColumnInfo;
                if (columnInfo == null)
                {
                    // Columns without status info keep whatever editor the grid already assigned.
                    return;
                }
                if (node != null &&
                    node.Type == GroupNodeType.Device &&
                    node.onlineInfo != null)
                {
                    string paramName;
                    SortedDictionary<string, DevPrmAddStatusInfo> dictAddInfo;
                    // An alias, when present, takes priority, and the lookup then switches to the
                    // alias-keyed dictionary. Example: alias "Speed" looks up "Speed:" plus State,
                    // then falls back to "Speed:" plus Error.
                    if (!String.IsNullOrEmpty(columnInfo.alias))
                    {
                        paramName = columnInfo.alias;
                        dictAddInfo = node.onlineInfo.finalParamsAddInfoByAlias;
                    }
                    else
                    {
                        paramName = columnInfo.name;
                        dictAddInfo = node.onlineInfo.finalParamsAddInfo;
                    }

                    DevPrmAddStatusInfo addStatus = null;
                    if (dictAddInfo != null)
                    {
                        if (!dictAddInfo.TryGetValue(paramName + ":" + AddValueType.State.ToString(), out addStatus))
                        {
                            string key = paramName + ":" + AddValueType.Error.ToString();
                            dictAddInfo.TryGetValue(key, out addStatus);
                        }
                    }
                    if (addStatus != null)
                    {
                        // A range with min equal to or above max cannot drive a progress bar, so
                        // the editor is left as it is.
                        if (addStatus.min < addStatus.max)
                        {
                            e.RepositoryItem = this.ProgressEditor;
                            return;
                        }
                    }
                }
                else
                {
                    // Non-device rows, or devices without online info, fall back to the default
                    // editor.
                    e.RepositoryItem = this.DefaultEditor;
                }
            }
        }

        private void OnRefreshTick(object sender, EventArgs e)
        {
            // Level cycles 0→1→2→0. The tree is redrawn only when Level moves into or out of zero,
            // that is on 0→1 and 2→0, so it repaints twice every three ticks.
            var value = (this.Level + 1) % 3;
            if ((value != 0) != (this.Level != 0))
            {
                this.Level = value;
                treeList.Refresh();
            }
            else
            {
                this.Level = value;
            }
        }

        private void OnLinkItemClick(object sender, ItemClickEventArgs e)
        {
            // The menu item's Tag carries the route status as a number. Convert.ToInt32 gives 0
            // for a null Tag and throws on non-numeric text.
            SetRouteStatusForNode(this.AutoGraphShell, Convert.ToInt32(e.Item.Tag));
        }

        private void OnSetupItemClick(object sender, ItemClickEventArgs e)
        {
            var node = this.treeList.GetDataRecordByNode(this.treeList.FocusedNode) as ElementTreeListNode;
            this.AutoGraphShell.ShowSetupForm(ElementKind, GetNodeGuid(node));
        }

        private void OnShowFooterItemClick(object sender, ItemClickEventArgs e)
        {
            // The footer's visibility follows the check item's new state.
            this.treeList.OptionsView.ShowSummaryFooter = ((BarCheckItem)e.Item).Checked;
        }

        /// <summary>
        /// Opens or closes the columns editor according to ShowMonitoringItem. Columns tagged as
        /// mixed-analog formula columns are skipped in both branches, so their sizing and moving
        /// options are never changed here.
        /// </summary>
        private void OnColumnsEditItemClick(object sender, ItemClickEventArgs e)
        {
            DevPrmsGroupInfo[] groupInfoArray;
            var state = ShowMonitoringItem.Checked;
            if (!state)
            {
                // Handlers are attached each time the editor opens, so they are cleared here
                // before hiding.
                ClearEditFormEvents();
                ColumnsEditForm.Hide();

                foreach (TreeListColumn column in treeList.Columns)
                {
                    if (column.Tag is string && (string)column.Tag == ExternFormulasType.ANALOG_OF_MIXED_ANALOG_VALUES)
                    {
                        continue;
                    }

                    column.OptionsColumn.AllowSize = column.OptionsColumn.AllowMove = false;
                }
            }
            else
            {
                foreach (TreeListColumn column in treeList.Columns)
                {
                    if (column.Tag is string && (string)column.Tag == ExternFormulasType.ANALOG_OF_MIXED_ANALOG_VALUES)
                    {
                        continue;
                    }

                    column.OptionsColumn.AllowSize = column.OptionsColumn.AllowMove = true;
                }

                var treeListNodeArray = ((AGInterfaces.UI.ModuleProviders.IDeviceSelectorProvider)AutoGraphShell.DeviceSelector).GetDevPrmTreeListNodes(this.elementGuid, DevPrmsType.All, ImagesSize.Regular);

                groupInfoArray = ((AGInterfaces.UI.ModuleProviders.IDeviceSelectorProvider)AutoGraphShell.DeviceSelector).GetDevPrmsGroupInfoArray(this.elementGuid, DevPrmsType.All, ImagesSize.Regular);
                ColumnsEditForm.ChangeColumns(this.treeList, treeListNodeArray, groupInfoArray, ElementImages);
                ColumnsEditForm.VisibleChanged += OnEditFormVisibleChanged;
                ColumnsEditForm.OnChangePresets += HandlePresetsChanged;
                ColumnsEditForm.OnSave += SaveColumnSettings;
                ColumnsEditForm.OnHighlight += SetColumnHeaderHighlight;
                // The first opening places the form at the cursor. The bool Tag then marks it as
                // placed, so later openings keep the last position.
                if (ColumnsEditForm.Tag is bool == false)
                {
                    ColumnsEditForm.Left = MousePosition.X;
                    ColumnsEditForm.Top = MousePosition.Y;
                    ColumnsEditForm.Tag = true;
                }

                // Only the location is corrected, against the bounds of the screen that holds this
                // control.
                ColumnsEditForm.Bounds = AGInterfaces.UI.Extenders.GraphicsExtenders.getCorrectedBounds(ColumnsEditForm.Bounds, BoundsSpecified.Location, Screen.GetBounds(this));
                ColumnsEditForm.Show();
            }
        }
    }
}
