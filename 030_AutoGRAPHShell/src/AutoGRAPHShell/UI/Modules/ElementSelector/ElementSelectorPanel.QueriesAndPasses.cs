/*
 * Keeps the element tree's rows in step with the shell. For group panels it pulls online,
 * receiving and message arrays from the shell's DeviceSelector and hands them to recursive
 * helpers, and it rebuilds the connect submenu from lookup items. For source panels it fills the
 * area and perimeter columns from the properties registry. Every method reads the tree's
 * DataSource as a List<ElementTreeListNode>, indexed by each tree node's Id, and returns quietly
 * when the tree is bound to anything else. A custom comparer orders rows by type, known state,
 * date, source and bin format before column values, and the focus command collapses the tree and
 * refocuses one node.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Resources;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Customization;
using DevExpress.XtraBars;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using AGInterfaces;
using AGInterfaces.ElementTreeNodes;
using AGInterfaces.UI;
using AGInterfaces.UI.ModuleProviders;
using AGInterfaces.Extenders;
using AutoGRAPHShell.Modules.ElementSelector;

namespace AutoGRAPHShell.UI.Modules.ElementSelector
{
    public partial class ElementSelectorPanel : ModuleControl
    {
        /// <summary>
        /// Refreshes the online state of the displayed nodes
        /// </summary>
        /// <param name="sender"></param>
        internal void PopulateNodes(IAutoGRAPHShell sender)
        {
            // check For the correct type - only Groups display status!
            if (elementType != ElementType.GROUP)
                return;

            // Get Groups
            var nodeList = this.ElementTree.DataSource as List<ElementTreeListNode>;
            // Without the list there is nothing to map tree node Ids onto, so nothing is
            // refreshed.
            if (nodeList == null)
                return;

            // check whether any column is sorted - This is to avoid resorting while an update is invoked
            var anySorted = this.ElementTree.Columns.Where(c => c.Fixed == FixedStyle.None).Any(c => c.SortOrder != SortOrder.None);
            // Sorting is suspended only when a non-fixed column carries a sort order, so changed
            // status values do not re-sort rows during the update; EndSort below is gated on the
            // same flag so the two calls stay balanced.
            if (anySorted)
                this.ElementTree.BeginSort();
            ElementTree.BeginUpdate(); // prevent flicker

            // Recursive management of Nodes
            var curGroupsCount = 0;
            var curOfflineCount = 0;
            var curAlarmedCount = 0;
            // Takes the first entry of the ROOT module settings and casts it; an empty result
            // array throws IndexOutOfRangeException and any other settings type throws
            // InvalidCastException.
            var moduleSettings = (ModComSettings)sender.GetMySettings(SettingsType.MODULES, ElementType.ROOT, Guid.Empty)[0];
            Dictionary<Guid, OnlineInfo[]> onlineInfo;
            // With no filter, one call fetches the online info for all children of FallbackGuid;
            // with a filter, only the GUIDs of element-type rows in the tree's top-level Nodes
            // collection are requested.
            if (!HasActiveFilter)
                onlineInfo = sender.DeviceSelector.GetChildrenOnlineInfoArrays(this.FallbackGuid);
            else
                onlineInfo = sender.DeviceSelector.GetOnlineInfoArray(ElementTree.Nodes.Select(treeNode => nodeList[treeNode.Id]).Where(node => node.Type == GroupNodeType.ELEMENT).Select(node => node.GUID));
            // UtcNow is read once, so every node in this pass is judged against the same moment.
            ApplyOnlineInfo(nodeList, ElementTree.Nodes, onlineInfo, ref curGroupsCount, ref curOfflineCount, ref curAlarmedCount, DateTime.UtcNow, sender, moduleSettings);
           
            // Always clear 
            ElementTree.EndUpdate();

            if (anySorted)
                this.ElementTree.EndSort();
        }

        /// <summary>
        /// Replaces the connect submenu with one button per lookup item; only group panels have
        /// this menu, and a null array leaves it empty after clearing.
        /// </summary>
        internal void RebuildToolbarItems(IAutoGRAPHShell sender, LookUpEditItem[] connectItems)
        {
            if (elementType != ElementType.GROUP )
                return;

            // clear the connect menu
            AreaMenuItem.BeginUpdate(); // prevent flicker
            // The loop always reads index 0, so it depends on the removal below taking that entry
            // out of LinksPersistInfo on each pass.
            while (AreaMenuItem.LinksPersistInfo.Count > 0)
            {
                BarItem link = AreaMenuItem.LinksPersistInfo[0].Item;
                // The handler is detached first so a discarded item no longer calls back into this
                // panel.
                link.ItemClick -= OnShowParamsItemClick;
                MenuBarManager.Items.Remove(link);
            }

            // load the connect menu
            if (connectItems != null)
            {
                foreach (var conItem in connectItems)
                {
                    BarItem barItem = new BarButtonItem();
                    barItem.Manager = MenuBarManager;
                    barItem.Caption = conItem.Display;
                    // The image is looked up by key only when the manager holds an
                    // ImageCollection; a key that is not present gives an index of -1.
                    if (MenuBarManager.Images is DevExpress.Utils.ImageCollection)
                        barItem.ImageIndex = (MenuBarManager.Images as DevExpress.Utils.ImageCollection).Images.Keys.IndexOf(conItem.Image);
                    // The Tag carries the lookup value that OnShowParamsItemClick receives for
                    // this button.
                    barItem.Tag = conItem.Value;
                    barItem.ItemClick += OnShowParamsItemClick;
                    MenuBarManager.Items.Add(barItem);
                    AreaMenuItem.AddItem(barItem);
                }
            }
            AreaMenuItem.EndUpdate();
        }

        /// <summary>
        /// Group panels only; curNodeId starts at 0 and is shared by ref across the recursive walk
        /// of the tree's node collection.
        /// </summary>
        internal void ApplyReceivingStates(IAutoGRAPHShell sender)
        {
            if (elementType != ElementType.GROUP)
                return;

            var nodeList = this.ElementTree.DataSource as List<ElementTreeListNode>;
            if (nodeList == null)
                return;

            Int32 curNodeId = 0;
            UpdateReceivingState(nodeList, ElementTree.Nodes, sender.DeviceSelector.GetReceivingArray(), ref curNodeId);
        }

        /// <summary>
        /// Same pattern as ApplyReceivingStates, but with the device selector's message array.
        /// </summary>
        internal void ApplyMessageStates(IAutoGRAPHShell sender)
        {
            if (elementType != ElementType.GROUP)
                return;

            var nodeList = this.ElementTree.DataSource as List<ElementTreeListNode>;
            if (nodeList == null)
                return;
            // Recursive update of the message array
            Int32 curNodeId = 0;
            UpdateMessageState(nodeList, ElementTree.Nodes, sender.DeviceSelector.GetMessageArray(), ref curNodeId);
        }

        /// <summary>
        /// Source panels only; this walks the flat node list rather than the tree, so element rows
        /// get their values whether or not they are currently expanded.
        /// </summary>
        internal void ApplyNodeProperties(IAutoGRAPHShell sender)
        {
            if (elementType != ElementType.SOURCE)
                return;

            var nodeList = ElementTree.DataSource as List<ElementTreeListNode>;
            if (nodeList == null)
                return;

            // Get the methods
            var getProp = new GetElementProps(sender.PropertiesRegistry.GetProps);

            // Get the area and perimeter registry props
            RegistryProperty area = new RegistryProperty(global::AutoGRAPHShell.Properties.Resources.REGID_SRC_MEASUREPOINTAREA);
            RegistryProperty perimeter = new RegistryProperty(global::AutoGRAPHShell.Properties.Resources.REGID_SRC_MEASUREPOINTPERIM);
            // Both properties are requested in one call, and their value and type are read back
            // after getProp returns.
            RegistryProperty[] sources = new RegistryProperty[] { area, perimeter };

            // Enumerate the nodes
            Int32 limit = nodeList.Count;
            // The count is read once before the loop.
            for (Int32 i = 0; i < limit; i++)
            {
                ElementTreeListNode node = nodeList[i];
                // Rows with an empty GUID or a non-element type are skipped and keep their old
                // Square and Perimeter. A column is blank unless its property is read-only,
                // non-null and NUMBER. Area is rounded to a whole number with Math.Round's default
                // to-even rule (12.5 gives "12", 13.5 gives "14"), and perimeter keeps one decimal
                // (3.14159 gives "3.1").
                if (node.GUID != Guid.Empty && node.Type == GroupNodeType.ELEMENT)
                {
                    // Retrieve the area/perimeter properties.
                    getProp(elementType, node.GUID, false, sources, DateTime.MinValue);

                    // The elementType check is unnecessary but leave the code here for future growth
                    if ((elementType == ElementType.SOURCE))
                    {
                        // Set the Square - (Area) - column
                        node.Square = (!area.IsReadOnly || area.value == null || area.type != PropType.NUMBER) ? string.Empty : Math.Round((decimal)area.value).ToString();
                        // Set the Perimeter column
                        node.Perimeter = (!perimeter.IsReadOnly || perimeter.value == null || perimeter.type != PropType.NUMBER) ? string.Empty : ((decimal)perimeter.value).ToString("#0.0");
                    }
                }
            }
        }

        /// <summary>
        /// Builds a tie-break chain: node type, then known before unknown, then source date, source
        /// type and bin format, then the sorted column, then every CompareNodes delegate. Only the
        /// type, unknown, date and source-type tiers are negated for a descending grid sort.
        /// Results from bin format onward are returned as computed.
        /// </summary>
        private void OnCompareNodeValues(object sender, CompareNodeValuesEventArgs e)
        {
            var nodeList = ElementTree.DataSource as List<ElementTreeListNode>;
            if (nodeList == null)
                return;

            // Get our Node representation
            ElementTreeListNode node1 = nodeList[e.Node1.Id];

            // Get the second node
            ElementTreeListNode node2 = nodeList[e.Node2.Id];

            // Use the type as a differentiator
            int result = node1.Type.CompareTo(node2.Type);

            // Arrange by custom if the nodes are of the same TYPE - custom is either file date or ..
            if (result == 0)
            {
                // This arranges known before unknown - we make no assumptions as to time low and/or time high
                result = node1.isUnknown.CompareTo(node2.isUnknown);
                // Booleans compare false before true, so known nodes come first in an ascending
                // sort.
                if (result == 0)
                {
                    // Compare by date
                    DateTime dt1 = node1.sourceInfo == null ? DateTime.MinValue : node1.sourceInfo.dateTime;
                    // A node without sourceInfo counts as DateTime.MinValue and so sorts before
                    // every dated node in ascending order.
                    DateTime dt2 = node2.sourceInfo == null ? DateTime.MinValue : node2.sourceInfo.dateTime;
                    result = dt1.CompareTo(dt2);
                    // Date can be negated twice. If node1 is earlier, CompareTo gives -1,
                    // CurrentSort DESCEND makes it 1, and a descending grid sort below makes it -1
                    // again.
                    if (CurrentSort == Sort.DESCEND)
                        result = -result;

                    if (result == 0)
                    {
                        // Compare by source
                        SourceType src1 = node1.sourceInfo == null ? SourceType.BINARY : node1.sourceInfo.sourceType;
                        // Missing sourceInfo counts as BINARY with format NONE, so such nodes tie
                        // at this tier with binary sources of that format.
                        BinFormatType bft1 = node1.sourceInfo == null ? BinFormatType.NONE : node1.sourceInfo.binFormatType;
                        SourceType src2 = node2.sourceInfo == null ? SourceType.BINARY : node2.sourceInfo.sourceType;
                        BinFormatType bft2 = node2.sourceInfo == null ? BinFormatType.NONE : node2.sourceInfo.binFormatType;
                        result = src1.CompareTo(src2);
                        if (result == 0)
                        {
                            // Evaluate by bin type
                            result = bft1.CompareTo(bft2);
                            if (result != 0)
                            {
                                // A bin-format difference is returned here without the descending
                                // negation the earlier tiers get.
                                e.Result = result;
                                return;
                            }

                            // Check whether a column has been chosen
                            if (e.Column.AbsoluteIndex < ElementTreeListNode.CompareNodes.Length )
                            {
                                // Obtain the results
                                result = ElementTreeListNode.CompareNodes[e.Column.AbsoluteIndex](node1, node2);
                                // Skip all other checks from now on
                                if (result != 0)
                                {
                                    // When the column's AbsoluteIndex falls inside CompareNodes,
                                    // that column's delegate decides first.
                                    e.Result = result;
                                    return;
                                }

                                // CHECK ALL OTHER COLUMNS FOR COMPARISON
                                for (int i = 0; i < ElementTreeListNode.CompareNodes.Length; i++)
                                {
                                    // The remaining delegates then break ties in index order; for
                                    // column 2 of four delegates the order is 2, 0, 1, 3.
                                    if (i != e.Column.AbsoluteIndex)    // skip the column already done above
                                    {
                                        result = ElementTreeListNode.CompareNodes[i](node1, node2);
                                        // Skip all other checks from now on
                                        if (result != 0) 
                                        {
                                            e.Result = result;
                                            return;
                                        }
                                    }
                                }
                                // Get out
                                e.Result = result;
                                // Reaching here means every delegate returned 0, so the nodes are
                                // equal.
                                return;
                            }

                            // Get the compare results
                            object val1 = e.NodeValue1;
                            object val2 = e.NodeValue2;

                            // Compare the node values - try to ensure the same type - if the types differ, revert to strings
                            Type type1 = val1 == null ? null : val1.GetType();
                            Type type2 = val2 == null ? null : val2.GetType();
                            // Different runtime types, including one value being null, fall back
                            // to NumCompare on strings, with null turned into an empty string; an
                            // int 5 against the string "10" compares "5" with "10".
                            if (type1 != type2)
                            {
                                String val1String = val1 == null ? null : val1.ToString();
                                if (val1String == null)
                                    val1String = string.Empty;

                                String val2String = val2 == null ? null : val2.ToString();
                                if (val2String == null)
                                    val2String = string.Empty;

                                result = val1String.NumCompare(val2String);
                            }
                            else
                            {
                                String st1 = val1 as string;
                                String st2 = null;

                                // Two strings use NumCompare. Otherwise an IComparable first value
                                // uses its own CompareTo. If neither applies, as when both values
                                // are null, the result stays 0 and falls through to the delegates.
                                if (st1 != null && (st2 = val2 as string) != null)
                                {
                                    result = st1.NumCompare(st2);
                                }
                                else if (val1 is IComparable)
                                {
                                    result = (val1 as IComparable).CompareTo(val2 as IComparable);
                                }
                            }

                            if (result != 0)
                            {
                                e.Result = result;
                                return;
                            }

                            // Equal column values are broken by every CompareNodes delegate in
                            // index order.
                            for (int i = 0; i < ElementTreeListNode.CompareNodes.Length; i++)
                            {
                                // Obtain the results
                                result = ElementTreeListNode.CompareNodes[i](node1, node2);
                                // Skip all other checks from now on
                                if (result != 0)
                                {
                                    e.Result = result;
                                    return;
                                }
                            }
                        }
                        else if (e.SortOrder == System.Windows.Forms.SortOrder.Descending)
                        {
                            // A source-type difference is negated for a descending grid sort.
                            result = -result;
                        }
                    }
                    else if (e.SortOrder == System.Windows.Forms.SortOrder.Descending)
                    {
                        // This negation applies on top of any CurrentSort negation made above.
                        result = -result;
                    }
                }
                else if (e.SortOrder == System.Windows.Forms.SortOrder.Descending)
                    result = -result;
            }
            else if (e.SortOrder == System.Windows.Forms.SortOrder.Descending)
                result = -result;

            // Set the result - +ve , -ve, 0 
            e.Result = result;
        }

        private void OnFocusItemClick(object sender, ItemClickEventArgs e)
        {
            // Get Groups
            var nodeList = this.ElementTree.DataSource as List<ElementTreeListNode>;
            if (nodeList == null)
                return;

            // find the top node
            SourceNodeKey walkInfo = new SourceNodeKey(this.ElementTree.FocusedNode, nodeList, true);

            // The focus handler is detached while the tree collapses and refocuses, so
            // intermediate focus changes do not reach OnFocusedNodeChanged; it is reattached
            // before EndUpdate.
            this.ElementTree.BeginUpdate();
            this.ElementTree.FocusedNodeChanged -= OnFocusedNodeChanged;
            this.ElementTree.CollapseAll();

            // When no node is found, the tree stays collapsed and the focus is left as the
            // collapse set it.
            if (walkInfo.FindLatestNode != null)
                this.ElementTree.FocusedNode = walkInfo.FindLatestNode;
            this.ElementTree.FocusedNodeChanged += OnFocusedNodeChanged;
            this.ElementTree.EndUpdate();
        }
    }
}
