/*
 * Pushes live device state and user-unit registry values into the element tree, rebuilds the group
 * submenu, supplies the custom sort comparison and restores focus to a latest node. The refresh
 * methods read the tree's DataSource as a List<ElementTreeListNode> and return quietly when it is
 * anything else or when ElementKind is not the kind they serve. Tree nodes are mapped to list
 * entries through nodes[node.Id], so the list and the tree must stay in step. Online, receiving
 * and message arrays come from the shell's DeviceSelector cast to IDeviceSelectorProvider and are
 * walked together with the nodes by helpers that share a ref index.
 */
using System;
using System.Data;
using System.Linq;
using System.Drawing;
using System.Xml.Linq;
using System.Windows.Forms;
using System.Collections.Generic;

using NLog;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Columns;

using DevExpress.XtraBars;

using DevExpress.XtraEditors.Controls;

using AGInterfaces;
using AGInterfaces.UI;
using AGInterfaces.Extenders;
using AutoGRAPHShell.UI;
using AGInterfaces.UI.ModuleProviders;

using AutoGRAPHShell.Modules.ElementSelector;
namespace AutoGRAPHShell.UI.Modules.ElementSelector
{
    public partial class ElementSelectorPanel : ModuleControl
    {
        internal void RefreshNodes(IAutoGRAPHShell e)
        {
            if (ElementKind != ElementType.Devices) { return; }

            List<ElementTreeListNode> nodeList;
            if ((nodeList = treeList.DataSource as List<ElementTreeListNode>) == null) { return; }

            // Only non-fixed columns count as sorted; when one is, BeginSort/EndSort bracket the
            // update so the tree re-sorts once at the end instead of after each node change.
            bool sorted = treeList.Columns.Where(column => column.Fixed == FixedStyle.None).Any(column => column.SortOrder != SortOrder.None);
            if (sorted) { treeList.BeginSort(); }
            treeList.BeginUpdate();

            // All three counters start at zero for every refresh and are passed by ref so
            // UpdateNodeStates can advance them across the whole walk.
            int nodeIndex = 0, elementCount = 0, requestCount = 0;

            // Only the first entry of the returned settings array is used, so the call must return
            // at least one ModComSettings.
            ModComSettings settings = (ModComSettings)e.GetMySettings(SettingsType.Components, ElementType.Schemes, Guid.Empty, InheritType.None)[0];

            Dictionary<Guid, OnlineInfo[]> onlineInfo;
            // Without a filter, online info is fetched for all children of FallbackGuid; with a
            // filter, only the GUIDs of the root-level tree nodes of Element type are requested.
            if (!IsFilterActive)
            {
                onlineInfo = ((IDeviceSelectorProvider)e.DeviceSelector).GetChildrenOnlineInfoArrays(FallbackGuid);
            }
            else
            {
                onlineInfo = ((IDeviceSelectorProvider)e.DeviceSelector).GetOnlineInfoArray(
                    treeList.Nodes.Cast<TreeListNode>()
                        .Select(node => nodeList[node.Id])
                        .Where(node => node.Type == GroupNodeType.Element)
                        .Select(node => node.GUID));
            }

            // The UTC time is taken once so every node is judged against the same moment.
            UpdateNodeStates(nodeList, treeList.Nodes, onlineInfo, ref nodeIndex, ref elementCount, ref requestCount,
                DateTime.UtcNow, e, settings);

            // The closing calls run in the reverse order of the opening ones.
            treeList.EndUpdate();
            if (sorted) { treeList.EndSort(); }
        }

        internal void RebuildBarItems(IAutoGRAPHShell e, LookUpEditItem[] items)
        {
            if (ElementKind != ElementType.Devices) { return; }

            GroupSubMenu.BeginUpdate();

            // The first link's item is removed on every pass, so the loop ends only when removing
            // the item from barManager also drops its link from GroupSubMenu.
            while (GroupSubMenu.LinksPersistInfo.Count > 0)
            {
                BarItem oldItem = GroupSubMenu.LinksPersistInfo[0].Item;
                // The click handler is detached before the item leaves the manager so the old item
                // no longer calls OnLinkItemClick.
                oldItem.ItemClick -= OnLinkItemClick;
                barManager.Items.Remove(oldItem);
            }

            // A null array leaves the submenu empty.
            if (!(items is null))
            {
                for (int i = 0; i < items.Length; ++i)
                {
                    LookUpEditItem item = items[i];
                    BarItem barItem = new BarButtonItem
                    {
                        Caption = item.Display,
                        Manager = barManager
                    };
                    if (barManager.Images is DevExpress.Utils.ImageCollection)
                    {
                        // The image is found by its key in the collection; a key that is not there
                        // gives an index of -1.
                        barItem.ImageIndex = ((DevExpress.Utils.ImageCollection)barManager.Images).Images.Keys.IndexOf(item.Image);
                    }
                    // OnLinkItemClick reads the chosen lookup value back from Tag.
                    barItem.Tag = item.Value;

                    barItem.ItemClick += OnLinkItemClick;
                    barManager.Items.Add(barItem);

                    GroupSubMenu.AddItem(barItem);
                }
            }

            GroupSubMenu.EndUpdate();
        }

        internal void ApplyReceivingStates(IAutoGRAPHShell e)
        {
            if (ElementKind != ElementType.Devices) { return; }

            List<ElementTreeListNode> nodes;
            if ((nodes = treeList.DataSource as List<ElementTreeListNode>) == null) { return; }

            int index = 0;
            // The receiving array is matched to nodes by walking the tree with an index that
            // starts at zero.
            RefreshReceivingState(nodes, treeList.Nodes, ((IDeviceSelectorProvider)e.DeviceSelector).GetReceivingArray(), ref index);
        }

        internal void ApplyMessageStates(IAutoGRAPHShell e)
        {
            if (ElementKind != ElementType.Devices) { return; }

            List<ElementTreeListNode> nodes;
            if ((nodes = treeList.DataSource as List<ElementTreeListNode>) == null) { return; }

            int index = 0;
            // Same walk as ApplyReceivingStates, fed with the message array instead.
            RefreshMessageState(nodes, treeList.Nodes, ((IDeviceSelectorProvider)e.DeviceSelector).GetMessageArray(), ref index);
        }

        internal void ApplyRegistryProperties(IAutoGRAPHShell e)
        {
            if (ElementKind != ElementType.UserUnits) { return; }

            List<ElementTreeListNode> nodes;
            if ((nodes = treeList.DataSource as List<ElementTreeListNode>) == null) { return; }

            GetElementProps getElementProps = new GetElementProps(e.PropertiesRegistry.GetProps);

            RegistryProperty p_Area = new RegistryProperty(SystemRegistryValue.Area),
                p_Perimeter = new RegistryProperty(SystemRegistryValue.Perimeter);
            // The same two RegistryProperty objects are reused for every node and read straight
            // after each getElementProps call.
            RegistryProperty[] props = new RegistryProperty[] { p_Area, p_Perimeter };

            int count = nodes.Count;
            ElementTreeListNode node;
            int index;
            // The flat list is walked, so every entry is updated whether or not it is shown in the
            // tree.
            for (index = 0; index < count; index++)
            {
                if ((node = nodes[index]).GUID != Guid.Empty)
                {
                    if (node.Type == GroupNodeType.Element)
                    {
                        getElementProps(ElementKind, node.GUID, false, props, default(DateTime));
                        if (ElementKind == ElementType.UserUnits)
                        {
                            // Area is shown only when it is read-only, non-null and Decimal,
                            // otherwise blank; Math.Round on a decimal rounds halves to even, so
                            // 12.5 shows as "12" and 13.5 as "14".
                            node.Square = (p_Area.IsReadOnly && (!(p_Area.value is null)) && (p_Area.type == PropType.Decimal)) ? Math.Round((decimal)p_Area.value).ToString() : string.Empty;

                            // Perimeter has the same guards but keeps its fraction, formatted with
                            // PerimeterFormat.
                            node.Perimeter = (p_Perimeter.IsReadOnly && (!(p_Perimeter.value is null)) && (p_Perimeter.type == PropType.Decimal)) ? ((decimal)p_Perimeter.value).ToString(PerimeterFormat) : string.Empty;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Ordering keys are, in turn: node Type, isUnknown, source time, source type, binary
        /// format, then the column's comparer or cell values, then every CompareNodes entry as a
        /// tie-break. A difference found at one of the first five keys is negated when SortOrder is
        /// Descending; differences from the later comparisons are left as they are.
        /// </summary>
        private void CompareNodeValues(object sender, CompareNodeValuesEventArgs e)
        {
            List<ElementTreeListNode> nodes;
            int result;
            if ((nodes = treeList.DataSource as List<ElementTreeListNode>) == null) { return; }

            ElementTreeListNode
                first = nodes[e.Node1.Id],
                second = nodes[e.Node2.Id];
            result = first.Type.CompareTo(second.Type);
            if (result == 0)
            {
                result = first.isUnknown.CompareTo(second.isUnknown);
                if (result == 0)
                {
                    // A node without sourceInfo counts as DateTime.MinValue; with SortState Time
                    // the result is negated, so newer sources come first and a node without
                    // sourceInfo sorts after one with a date before any Descending flip.
                    DateTime date1 = (first.sourceInfo == null) ? DateTime.MinValue : first.sourceInfo.dateTime,
                        date2 = (second.sourceInfo == null) ? DateTime.MinValue : second.sourceInfo.dateTime;
                    result = date1.CompareTo(date2);
                    if (SortState == Sort.Time) { result = -result; }

                    if (result == 0)
                    {
                        // Missing sourceInfo counts as enum value zero for both source type and
                        // format.
                        SourceType type1 = (first.sourceInfo == null) ? (SourceType)0 : first.sourceInfo.sourceType,
                            type2 = (second.sourceInfo == null) ? (SourceType)0 : second.sourceInfo.sourceType;
                        BinFormatType format1 = (first.sourceInfo == null) ? (BinFormatType)0 : first.sourceInfo.binFormatType,
                            format2 = (second.sourceInfo == null) ? (BinFormatType)0 : second.sourceInfo.binFormatType;
                        result = type1.CompareTo(type2);
                        if (result == 0)
                        {
                            result = format1.CompareTo(format2);
                            if (result == 0)
                            {
                                // A column whose AbsoluteIndex has a matching comparer uses it; on
                                // a tie the other comparers are tried in array order, skipping
                                // that column's own entry.
                                if (e.Column.AbsoluteIndex < ElementTreeListNode.CompareNodes.Length)
                                {
                                    result = ElementTreeListNode.CompareNodes[e.Column.AbsoluteIndex](first, second);
                                    if (result == 0)
                                    {
                                        for (int i = 0;
                                            i < ElementTreeListNode.CompareNodes.Length;
                                            ++i)
                                        {
                                            if (i != e.Column.AbsoluteIndex)
                                            {
                                                result = ElementTreeListNode.CompareNodes[i](first, second);
                                                if (result != 0) { break; }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // Other columns compare the cell values themselves.
                                    object value1 = e.NodeValue1, value2 = e.NodeValue2;
                                    Type valueType1 = (value1 is null) ? null : value1.GetType(),
                                        valueType2 = (value2 is null) ? null : value2.GetType();
                                    // Values of different runtime types, including one null and
                                    // one not, are compared as text with NumCompare, null becoming
                                    // the empty string.
                                    if (valueType1 != valueType2)
                                    {
                                        string text1 = (value1 is null) ? null : value1.ToString();
                                        if (text1 is null) { text1 = string.Empty; }
                                        string text2 = (value2 is null) ? null : value2.ToString();
                                        if (text2 is null) { text2 = string.Empty; }
                                        result = text1.NumCompare(text2);
                                    }
                                    else
                                    {
                                        // Two strings use NumCompare, other IComparable values use
                                        // CompareTo; two nulls or non-comparable values leave the
                                        // result at zero.
                                        string string1 = value1 as string, string2;
                                        if ((!(string1 is null)) && (!((string2 = value2 as string) is null))) { result = string1.NumCompare(string2); }
                                        else if (value1 is IComparable) { result = ((IComparable)value1).CompareTo(value2); }
                                    }

                                    // A tie on the cell values falls back to every comparer in
                                    // array order.
                                    if (result == 0)
                                    {
                                        for (int i = 0;
                                            i < ElementTreeListNode.CompareNodes.Length;
                                            ++i)
                                        {
                                            if ((result = ElementTreeListNode.CompareNodes[i](first, second)) != 0) { break; }
                                        }
                                    }
                                }
                            }
                        }
                        else if (e.SortOrder == SortOrder.Descending) { result = -result; }
                    }
                    else if (e.SortOrder == SortOrder.Descending) { result = -result; }
                }
                else if (e.SortOrder == SortOrder.Descending) { result = -result; }
            }
            else if (e.SortOrder == SortOrder.Descending) { result = -result; }

            e.Result = result;
        }

        /// <summary>
        /// Collapses the tree and focuses the latest node of the group built from the node that had
        /// focus when the item was clicked.
        /// </summary>
        private void RestoreFocusedNode(object sender, ItemClickEventArgs e)
        {
            List<ElementTreeListNode> nodes;
            if ((nodes = treeList.DataSource as List<ElementTreeListNode>) == null) { return; }

            SourceGroupKey key = new SourceGroupKey(treeList.FocusedNode, nodes, true);
            treeList.BeginUpdate();
            {
                // The handler is detached so setting FocusedNode here does not raise
                // panelControl1_MainSelectedNodeChanged, and reattached afterwards.
                treeList.FocusedNodeChanged -= panelControl1_MainSelectedNodeChanged;
                treeList.CollapseAll();
                TreeListNode latest = key.LatestNode;
                // When the key has no latest node, focus is left where CollapseAll put it.
                if (!(latest is null)) { treeList.FocusedNode = latest; }
                treeList.FocusedNodeChanged += panelControl1_MainSelectedNodeChanged;
            }

            treeList.EndUpdate();
        }
    }
}
