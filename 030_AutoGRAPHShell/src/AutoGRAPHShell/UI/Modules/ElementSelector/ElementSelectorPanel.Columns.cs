/*
 * Builds the status columns of the element tree and reloads its nodes while keeping the user's
 * place. RebuildColumns drops every column except the one tagged with a resolved marker string. It
 * then adds one column per entry in StatusColumns, looking each entry up as a device parameter to
 * choose its caption and alignment, and carries sort state over by a name-plus-alias key.
 * UpdateColumnCaptions repeats that lookup on existing columns without recreating them, and
 * RefreshNodes re-expands each tree root with its handlers detached, then restores focus and
 * scroll.
 */
using AutoGRAPHShell.Modules.ElementSelector;
using AutoGRAPHShell.UI.Controls;
using AutoGRAPHShell.UI.Modules.DeviceDataHandler;
using AutoGRAPHShell.UI.Modules.DeviceDataReceiver;
using AGInterfaces;
using AGInterfaces.UI;
using DevExpress.Utils;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Data;
using DevExpress.XtraTreeList.Nodes;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TKCommon;

namespace AutoGRAPHShell.UI.Modules.ElementSelector
{
    public partial class ElementSelectorPanel : ModuleControl
    {
        /// <summary>
        /// Runs between BeginUpdate and EndUpdate so the tree redraws once. Old columns are first
        /// gathered into a list and removed afterwards, because removing from ElementTree.Columns
        /// while enumerating it would break the enumeration.
        /// </summary>
        private void RebuildColumns()
        {
            TreeListColumn column;
            DevPrmsGroupInfo[] groups;
            bool hasAlias;
            string name;
            ElementTree.BeginUpdate();
            Dictionary<string, Tuple<SortOrder, int>> sorting = new Dictionary<string, Tuple<SortOrder, int>>();
            List<TreeListColumn> removed = new List<TreeListColumn>();
            foreach (TreeListColumn existing in ElementTree.Columns)
            {
                TreeListColumn current = existing;
                // Only columns whose tag equals the resolved marker string survive; a non-string
                // tag compares as an empty string and so is removed.
                if ((current.Tag as string ?? string.Empty) == StringResolver.Decode("", 62005)) continue;
                if (current.Tag is AGFixedColumnInfo)
                {
                    AGFixedColumnInfo fixedInfo = (AGFixedColumnInfo)current.Tag;
                    sorting[fixedInfo.name + Environment.NewLine + fixedInfo.alias] = new Tuple<SortOrder, int>(current.SortOrder, current.SortIndex);
                }
                removed.Add(current);
            }
            foreach (TreeListColumn obsolete in removed) ElementTree.Columns.Remove(obsolete);
            // When ColumnsInitialized is false, StatusColumns is reset to a copy of SourceColumns.
            // When it is true, the current list is kept and the flag is cleared, so the next
            // rebuild resets again.
            if (!ColumnsInitialized) StatusColumns = new List<AGStatusColumnInfo>(SourceColumns);
            else ColumnsInitialized = false;
            // Columns can be resized and moved only while the columns edit form is visible.
            bool editing = ColumnsEditForm.Visible;
            foreach (AGStatusColumnInfo info in StatusColumns)
            {
                groups = Shell.DeviceSelector.GetDevPrmsGroupInfoArray(DeviceGuid, DevPrmsType.Status, ImagesSize.Size16x16);
                hasAlias = !string.IsNullOrEmpty(info.alias);
                name = hasAlias ? info.alias : info.name;
                if (hasAlias)
                {
                    // An alias that begins with LocalPrefix loses its first character. Anything
                    // from the first '/' on is then cut, so "x/y" becomes "x".
                    if (name.StartsWith(AddressFieldsAndPrefix.LocalPrefix)) name = name.Remove(0, 1);
                    if (name.IndexOf(Path.AltDirectorySeparatorChar) != -1) name = name.Remove(name.IndexOf(Path.AltDirectorySeparatorChar));
                }
                DevPrmsGroupInfo group;
                DevPrmInfo found = hasAlias ? DevPrmsGroupInfo.getPrmInfoByAlias(string.Empty, name, AddValueType.DevicePrm, groups, out group) : DevPrmsGroupInfo.getPrmInfoByName(string.Empty, name, AddValueType.DevicePrm, groups, out group);
                if (found == null) found = hasAlias ? DevPrmsGroupInfo.getPrmInfoByAlias(string.Empty, name, AddValueType.UserStatusParameter, groups, out group) :
                            DevPrmsGroupInfo.getPrmInfoByName(string.Empty, name, AddValueType.UserStatusParameter, groups, out group);
                DevPrmInfo prm = found;
                column = new TreeListColumn();
                // The entry's own caption is used only when a description exists and asks for an
                // individual caption. Otherwise GetColumnCaption builds it, and the sub-caption
                // flag is false when there is no description.
                column.Caption = info.description != null && info.description.UseIndividualCaption ? info.caption : GetColumnCaption(column, prm, info.description != null ? info.description.UseDefaultSubCaption : false);
                if (info.ByImage)
                {
                    if (IconList != null)
                    {
                        // IndexOf returns -1 for an unknown image key, which leaves the column
                        // without an image. When IconList is null, ImageIndex is not set at all.
                        column.ImageIndex = IconList.Images.Keys.IndexOf(info.Image);
                        column.ImageAlignment = StringAlignment.Center;
                    }
                }
                else column.ImageIndex = -1;
                column.OptionsColumn.FixedWidth = true;
                column.OptionsColumn.AllowSize = editing;
                switch (info.HorzAlignment)
                {
                    case HAlignment.Auto:
                        // Auto alignment centres when prm is null or Boolean, and aligns left for
                        // LogicalInternal and IntegerInternal. Any other type aligns right unless
                        // its format both starts with '[' and ends with ']'. So format "0.00"
                        // aligns right and "[x]" aligns left.
                        column.AppearanceCell.TextOptions.HAlignment = prm == null || prm.returnType == ReturnType.Boolean ? HorzAlignment.Center :
                            prm.returnType == ReturnType.LogicalInternal || prm.returnType == ReturnType.IntegerInternal ? HorzAlignment.Near :
                                string.IsNullOrEmpty(prm.format) || prm.format.First() != '[' || prm.format.Last() != ']' ? HorzAlignment.Far : HorzAlignment.Near;
                        break;
                    case HAlignment.Left:
                        column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
                        break;
                    case HAlignment.Center:
                        column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
                        break;
                    case HAlignment.Right:
                        column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
                        break;
                }
                column.AppearanceCell.Options.UseTextOptions = true;
                column.Visible = true;
                column.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
                column.AppearanceHeader.Options.UseTextOptions = true;
                column.OptionsColumn.AllowMove = editing;
                column.UnboundType = UnboundColumnType.Bound;
                // The field name is a fresh 32-character hex GUID on each rebuild, so no code can
                // rely on it staying the same between rebuilds.
                column.FieldName = Guid.NewGuid().ToString().Replace("-", "");
                column.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
                column.Width = info.width;
                column.Tag = info;
                ElementTree.Columns.Add(column);
                name = info.name + Environment.NewLine + info.alias;
                if (sorting.ContainsKey(name))
                {
                    Tuple<SortOrder, int> sort = sorting[name];
                    column.SortIndex = sort.Item2;
                    column.SortOrder = sort.Item1;
                }
            }
            // AutoWidth is on only when there are no status columns; otherwise the fixed widths
            // from the column entries apply.
            ElementTree.OptionsView.AutoWidth = !StatusColumns.Any();
            ElementTree.EndUpdate();
        }
        /// <summary>
        /// Reapplies caption and cell alignment to existing status columns using the same lookup as
        /// RebuildColumns. Width, image, order and sort are left untouched, and columns not tagged
        /// with AGStatusColumnInfo are skipped.
        /// </summary>
        private void UpdateColumnCaptions()
        {
            foreach (TreeListColumn column in ElementTree.Columns)
            {
                AGStatusColumnInfo info = column.Tag is AGStatusColumnInfo ? (AGStatusColumnInfo)column.Tag : null;
                if (info == null) continue;
                DevPrmsGroupInfo[] groups = Shell.DeviceSelector.GetDevPrmsGroupInfoArray(DeviceGuid, DevPrmsType.Status, ImagesSize.Size16x16);
                bool hasAlias = !string.IsNullOrEmpty(info.alias);
                string name = hasAlias ? info.alias : info.name;
                if (hasAlias)
                {
                    if (name.StartsWith(AddressFieldsAndPrefix.LocalPrefix)) name = name.Remove(0, 1);
                    if (name.IndexOf(Path.AltDirectorySeparatorChar) != -1) name = name.Remove(name.IndexOf(Path.AltDirectorySeparatorChar));
                }
                DevPrmsGroupInfo group;
                DevPrmInfo found = hasAlias ? DevPrmsGroupInfo.getPrmInfoByAlias(string.Empty, name, AddValueType.DevicePrm, groups, out group) :
                        DevPrmsGroupInfo.getPrmInfoByName(string.Empty, name, AddValueType.DevicePrm, groups, out group);
                if (found == null) found = hasAlias ? DevPrmsGroupInfo.getPrmInfoByAlias(string.Empty, name, AddValueType.UserStatusParameter, groups, out group) :
                        DevPrmsGroupInfo.getPrmInfoByName(string.Empty, name, AddValueType.UserStatusParameter, groups, out group);
                DevPrmInfo prm = found;
                column.Caption = info.description != null && info.description.UseIndividualCaption ? info.caption : GetColumnCaption(column, prm, info.description != null ? info.description.UseDefaultSubCaption : false);
                switch (info.HorzAlignment)
                {
                    case HAlignment.Auto:
                        // TextOptions is a DevExpress reference type, so setting HAlignment
                        // through this local changes the column itself.
                        TextOptions options = column.AppearanceCell.TextOptions;
                        options.HAlignment = prm == null || prm.returnType == ReturnType.Boolean ? HorzAlignment.Center :
                            prm.returnType == ReturnType.LogicalInternal || prm.returnType == ReturnType.IntegerInternal ? HorzAlignment.Near :
                                string.IsNullOrEmpty(prm.format) || prm.format.First() != '[' || prm.format.Last() != ']' ? HorzAlignment.Far : HorzAlignment.Near;
                        break;
                    case HAlignment.Left:
                        column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
                        break;
                    case HAlignment.Center:
                        column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
                        break;
                    case HAlignment.Right:
                        column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
                        break;
                }
            }
        }
        /// <summary>
        /// Node states are applied only after PopulateNodes has rebuilt the nodes.
        /// </summary>
        private void HandleShellUpdate(object sender, EventArgs e)
        {
            PopulateNodes(Shell);
            ApplyReceivingStates(Shell);
            ApplyMessageStates(Shell);
        }
        internal void RefreshNodes(AGInterfaces.IAutoGRAPHShell shell)
        {
            // Does nothing unless the tree's data source is a List<ElementTreeListNode>.
            List<ElementTreeListNode> nodes = ElementTree.DataSource as List<ElementTreeListNode>;
            if (nodes == null) return;
            ElementTree.BeginUpdate();
            TreeListNode focused = ElementTree.FocusedNode;
            // Keys for the focused node and the top visible node are taken before repopulating, so
            // those positions can be found again after the nodes are replaced.
            SourceNodeKey focusedKey = new SourceNodeKey(focused, nodes, false);
            SourceNodeKey topKey = new SourceNodeKey(ElementTree.GetNodeByVisibleIndex(ElementTree.TopVisibleNodeIndex), nodes, false);
            ElementTree.FocusedNodeChanged -= new FocusedNodeChangedEventHandler(OnFocusedNodeChanged);
            ElementTree.BeforeExpand -= new BeforeExpandEventHandler(HandleBeforeExpand);
            ElementTree.AfterCollapse -= new NodeEventHandler(HandleAfterCollapse);
            foreach (int id in TreeNodes.Select(element => element.Id).ToArray())
            {
                // Each root element is found by its key id, and ids with no node in the tree are
                // skipped.
                TreeListNode node = ElementTree.FindNodeByKeyID(id);
                if (node != null)
                {
                    // UpdateExpansion runs only when PopulateElementNodes returns false, but every
                    // root found is fully expanded either way.
                    if (!PopulateElementNodes(nodes, node, IncludeHidden, IncludeDisabled, Depth, shell)) UpdateExpansion(nodes, node);
                    node.ExpandAll();
                }
            }
            // Focus moves only when a matching node is found after the rebuild; otherwise the tree
            // keeps whatever node it focused.
            TreeListNode next = FindNextMatchingNode(focusedKey.FindLatestNode);
            if (next != null) ElementTree.FocusedNode = next;
            ElementTree.BeforeExpand += new BeforeExpandEventHandler(HandleBeforeExpand);
            ElementTree.FocusedNodeChanged += new FocusedNodeChangedEventHandler(OnFocusedNodeChanged);
            ElementTree.AfterCollapse += new NodeEventHandler(HandleAfterCollapse);
            TreeListNode top = topKey.FindLatestNode;
            // The scroll position is restored by making the old top node the top visible row
            // again.
            if (top != null) ElementTree.TopVisibleNodeIndex = ElementTree.GetVisibleIndexByNode(top);
            ElementTree.EndUpdate();
            // UpdateSelectedSource runs only when the focused node object changed and its key also
            // differs. A node that was merely recreated for the same element therefore does not
            // trigger a new selection.
            if (focused != ElementTree.FocusedNode && !focusedKey.Equals(new SourceNodeKey(ElementTree.FocusedNode, nodes, false))) UpdateSelectedSource(ElementTree.FocusedNode, shell.Guid);
        }
    }
}
