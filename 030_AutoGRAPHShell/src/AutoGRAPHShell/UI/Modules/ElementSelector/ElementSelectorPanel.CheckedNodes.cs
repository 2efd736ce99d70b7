/*
 * Keeps the element tree's check marks in step with the elements they stand for and drives the
 * panel's menu items and timer. A check change on a group or list node spreads down to its
 * children, then either re-collects all checked guids and reapplies them across the tree or just
 * recounts checked nodes, and finally tells the shell the element sources changed. GetCheckedGuids
 * reads the checked set back from the tree, optionally ordered by alias. Every routine here works
 * only while the tree's DataSource is a List<ElementTreeListNode>, and quietly does nothing
 * otherwise.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.UI;
using AGInterfaces.UI.Extenders;
using AGInterfaces.UI.ModuleProviders;
using AutoGRAPHShell.Modules.ElementSelector;
using DevExpress.XtraBars;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace AutoGRAPHShell.UI.Modules.ElementSelector
{
    /// <summary>
    /// Модуль обзора и выбора элементов конфигурации
    /// </summary>
    public partial class ElementSelectorPanel : ModuleControl
    {
        #region Методы

        /// <summary>
        /// ищем следующую запись в древе
        /// </summary>
        /// <returns>возвращает следующий элемент древа</returns>
        private TreeListNode FindNextVisibleNode(TreeListNode node)
        {
            // Steps forward in tree order and wraps to the first root node when it runs off the
            // end.
            ElementTreeListNode record = (ElementTreeListNode)this.ElementTree.GetDataRecordByNode(node);

            // A leaf climbs to its parent; because the record is still a leaf, the sibling search
            // below then starts from that parent rather than from the leaf.
            if (record.Type == GroupNodeType.Leaf)
            {
                //получаем родителя этого листа
                node = node.ParentNode;
            }
            // A group with children descends to its first child; otherwise it takes the next
            // sibling, climbing one level each time a node has none.
            if (record.Type == GroupNodeType.Group && node.HasChildren)
            {
                node = node.FirstNode;
            }
            else
            {
                do
                {
                    TreeListNode next = node.NextNode; //на той же глубине
                    if (next != null)
                    {
                        node = next;
                        break;
                    }
                    node = node.ParentNode;
                }
                while (node != null);
            }
            //возвращение к первому
            if (node == null)
            {
                node = this.ElementTree.Nodes.FirstNode;
            }
            return node;
        }

        /// <summary>
        /// With sorted false the result is a HashSet, which OnNodeCheckChanged relies on when it
        /// casts it; with sorted true it is a lazy query ordered by alias.
        /// </summary>
        internal IEnumerable<Guid> GetCheckedGuids(Boolean sorted = false)
        {
            //список элементов конфигурации которые переданы в панель
            List<ElementTreeListNode> nodes = this.ElementTree.DataSource as List<ElementTreeListNode>;
            if (nodes == null)
                return new HashSet<Guid>();
            Dictionary<Guid, String> checkedAliases = new Dictionary<Guid, String>();
            // svq is given an empty dictionary and the checked guids, keyed to their aliases, are
            // read from it afterwards.
            this.svq(nodes, this.ElementTree.Nodes, checkedAliases);
            if (checkedAliases.Count > 0)
            {
                if (!sorted)
                {
                    return new HashSet<Guid>(checkedAliases.Keys);
                }
                else
                {
                    /*сортируем элементы луча по их алиасам*/
                    return (from x in checkedAliases orderby x.Value select x.Key);
                }
            }
            else
            {
                return new HashSet<Guid>();
            }
        }

        /// <summary>
        /// Runs the recursive overload and the count in one BeginUpdate/EndUpdate pair, so the tree
        /// repaints once for the whole pass.
        /// </summary>
        private void ApplyCheckedState(HashSet<Guid> checkedGuids)
        {
            //список элементов конфигурации которые переданы в панель
            List<ElementTreeListNode> nodes = this.ElementTree.DataSource as List<ElementTreeListNode>;
            if (nodes == null)
                return;
            this.ElementTree.BeginUpdate();
            this.ApplyCheckedState(nodes, this.ElementTree.Nodes, checkedGuids);
            Int32 min = 0, max = 0, count = 0;
            this.CountCheckedNodes(nodes, this.ElementTree.Nodes, ref min, ref max, ref count);
            this.ElementTree.EndUpdate();
        }

        #endregion Методы

        #region Обработчики событий

        /* Описание событий происходящих с отмеченными элементами
         */
        private void OnNodeCheckChanged(object sender, NodeEventArgs e)
        {
            // Any manual check turns off auto-expansion.
            this.AutoExpandEnabled = false;
            //список элементов конфигурации которые переданы в панель
            List<ElementTreeListNode> nodes = this.ElementTree.DataSource as List<ElementTreeListNode>;
            if (nodes == null)
                return;
            // Finds the data record by using the tree node's Id as a position in the data source
            // list.
            ElementTreeListNode node = nodes[e.Node.Id];
            // A leaf's own check needs no spreading, so nothing is recounted or reported for it.
            if (node.Type == GroupNodeType.Leaf)
                return;
            this.ElementTree.BeginUpdate();
            Boolean isChecked = e.Node.Checked;
            HashSet<Guid> changedGuids = new HashSet<Guid>();
            // A list node is itself an element, so its guid joins the set of guids changed by this
            // click.
            if (node.Type == GroupNodeType.List)
            {
                changedGuids.Add(node.GUID);
            }
            this.SetCheckedRecursive(nodes, e.Node.Nodes, isChecked, changedGuids);
            // With grouping type 1 or a virtual tree shown, the checked state is rebuilt from the
            // collected guids instead of just recounted.
            if (this.GroupingItem.Checked && this.GroupType == 1 || this.CurrentVirtualTreeGuid != Guid.Empty)
            {
                HashSet<Guid> checkedGuids = this.GetCheckedGuids() as HashSet<Guid>;
                // On an uncheck the guids just cleared are removed by hand, so the set passed to
                // ApplyCheckedState no longer contains them.
                if (!isChecked)
                {
                    foreach (Guid guid in changedGuids)
                    {
                        checkedGuids.Remove(guid);
                    }
                }
                this.ApplyCheckedState(checkedGuids);
            }
            else
            {
                Int32 min = 0, max = 0, count = 0;
                this.CountCheckedNodes(nodes, this.ElementTree.Nodes, ref min, ref max, ref count);
            }
            this.ElementTree.EndUpdate();
            // Runs after EndUpdate, once the tree already shows the new check state.
            this.InvalidateElementSources(((AGInterfaces.IAutoGRAPHShell)this.Shell).Guid, true);
        }

        private void OnGetCustomNodeCellEdit(object sender, GetCustomNodeCellEditEventArgs e)
        {
            TreeList treeList = sender as TreeList;
            ElementTreeListNode node = (ElementTreeListNode)treeList.GetDataRecordByNode(e.Node);
            // Only list nodes get a spin editor in the Id column; every other row gets the default
            // editor.
            if (e.Column == this.IdColumn)
            {
                e.RepositoryItem = node != null && node.Type == GroupNodeType.List ? this.SpinEditor : this.DefaultRepositoryItem;
                return;
            }
            var addedStatusInfo = e.Column.Tag as AGStatusColumnInfo;
            if (addedStatusInfo == null)
                return;
            // Status columns keep the default editor unless the row is a list node that has online
            // info.
            if (node == null || node.Type != GroupNodeType.List || node.onlineInfo == null)
            {
                e.RepositoryItem = this.DefaultRepositoryItem;
                return;
            }
            var statusInfo = (AGStatusColumnInfo)e.Column.Tag;
            //везде используем псевдоним а не имя, т.к. имена бывают одинаковыми
            String key;
            SortedDictionary<String, DevPrmAddStatusInfo> addInfo;
            if (String.IsNullOrEmpty(statusInfo.alias))
            {
                key = statusInfo.name;
                addInfo = node.onlineInfo.finalParamsAddInfo;
            }
            else
            {
                key = statusInfo.alias;
                addInfo = node.onlineInfo.finalParamsAddInfoByAlias;
            }
            // The key gets a suffix from the value type: with alias "Fuel" the lookup tries
            // "Fuel_Count" first and falls back to "Fuel_Indexed" only when that is missing.
            DevPrmAddStatusInfo prmLODInfo = null;
            if (addInfo != null
                && !addInfo.TryGetValue(key + "_" + AddValueType.Count, out prmLODInfo))
            {
                addInfo.TryGetValue(key + "_" + AddValueType.Indexed, out prmLODInfo);
            }
            // A progress bar is used only when the range is non-empty; with min 0 and max 100 it
            // shows, but with min equal to max the cell keeps whatever editor it already had.
            if (prmLODInfo != null && prmLODInfo.min < prmLODInfo.max)
            {
                e.RepositoryItem = this.ProgressEditor;
            }
        }

        private void OnRefreshTimerTick(object sender, EventArgs e)
        {
            // ColumnWidth cycles through 0, 1, 2 as a tick counter.
            Int32 mode = (this.ColumnWidth + 1) % 3;
            // Refreshes when exactly one of old and new value is zero: starting from 0, the ticks
            // 0→1 and 2→0 refresh and 1→2 does not, so two of every three ticks redraw.
            if (mode == 0 != (this.ColumnWidth == 0))
            {
                ((Control)this.ElementTree).Refresh();
            }
            this.ColumnWidth = mode;
        }

        private void OnShowParamsItemClick(object sender, ItemClickEventArgs e)
        {
            // The menu item's Tag carries the action code as an integer.
            this.ProcessElementAction(this.Shell, Convert.ToInt32(e.Item.Tag));
        }

        private void OnSetupItemClick(object sender, ItemClickEventArgs e)
        {
            TreeListNode treeListNode = this.ElementTree.FocusedNode;
            // The cast uses as, so ResolveNodeGuid may receive null when nothing is focused or the
            // record is of another type.
            ElementTreeListNode elementsTree = this.ElementTree.GetDataRecordByNode(treeListNode) as ElementTreeListNode;
            this.Shell.ShowSetupForm(this.elementType, this.ResolveNodeGuid(elementsTree));
        }

        private void OnShowFooterItemClick(object sender, ItemClickEventArgs e)
        {
            this.ElementTree.OptionsView.ShowSummaryFooter = ((BarCheckItem)e.Item).Checked;
        }

        private void OnColumnsEditItemClick(object sender, ItemClickEventArgs e)
        {
            // Unchecking closes the editor: handlers are cleared, the form is hidden and every
            // column not tagged "Status" is locked against resizing and moving.
            if (!this.ColumnsEditItem.Checked)
            {
                this.ClearEditFormEvents();
                this.ColumnsEditForm.Hide();
                foreach (TreeListColumn column in this.ElementTree.Columns)
                {
                    if (!(((column.Tag is String) ? (String)column.Tag : String.Empty) == "Status"))
                    {
                        column.OptionsColumn.AllowSize = false;
                        column.OptionsColumn.AllowMove = false;
                    }
                }
                return;
            }
            // Opening the editor unlocks the same non-"Status" columns so they can be arranged
            // while the form is visible.
            foreach (TreeListColumn col in this.ElementTree.Columns)
            {
                if (!(((col.Tag is String) ? (String)col.Tag : String.Empty) == "Status"))
                {
                    col.OptionsColumn.AllowSize = true;
                    col.OptionsColumn.AllowMove = true;
                }
            }

            // The editor is filled with channel parameters and their groups for the current
            // device, using small images.
            DevPrmTreeListNode[] treeListNodes = ((IDeviceSelectorProvider)((AGInterfaces.IAutoGRAPHShell)this.Shell).DeviceSelector)
                .GetDevPrmTreeListNodes(this.DeviceGuid, DevPrmsType.Channel, ImagesSize.Small);
            DevPrmsGroupInfo[] groups = ((AGInterfaces.IAutoGRAPHShell)this.Shell).DeviceSelector
                .GetDevPrmsGroupInfoArray(this.DeviceGuid, DevPrmsType.Channel, ImagesSize.Small);
            this.ColumnsEditForm.ChangeColumns(this.ElementTree, treeListNodes, groups, this.IconList);
            // The handlers are attached each time the editor opens, after ClearEditFormEvents ran
            // on the last close.
            this.ColumnsEditForm.VisibleChanged += this.OnColumnsEditVisibleChanged;
            this.ColumnsEditForm.OnChangePresets += this.OnColumnsPresetChanged;
            this.ColumnsEditForm.OnSave += this.LoadStatusColumns;
            this.ColumnsEditForm.OnHighlight += this.SetColumnHeaderHighlight;
            // The form's Tag marks that it has been placed once, so only the first opening puts it
            // at the mouse pointer and later ones keep the last position.
            if (!(this.ColumnsEditForm.Tag is Boolean))
            {
                this.ColumnsEditForm.Left = (Control.MousePosition).X;
                this.ColumnsEditForm.Top = (Control.MousePosition).Y;
                this.ColumnsEditForm.Tag = true;
            }
            // The location is then fitted to the bounds of the screen that holds this panel,
            // keeping the form on screen.
            this.ColumnsEditForm.Bounds =
                GraphicsExtenders.getCorrectedBounds(
                    this.ColumnsEditForm.Bounds, BoundsSpecified.Location, Screen.GetBounds(this));
            this.ColumnsEditForm.Show();
        }

        #endregion Обработчики событий
    }
}
