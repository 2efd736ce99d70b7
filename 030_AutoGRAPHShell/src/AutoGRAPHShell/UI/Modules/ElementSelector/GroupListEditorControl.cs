/*
 * Edits a list of GroupItem objects in a dialog: a grid of groups on the left, the focused group's
 * ordered parameters in treeListLeft, and a catalog of parameters in treeListRight. While a group
 * is focused, its parameters live in secondList. They are written back to its ParamsList as
 * simpleName strings, together with the radio group's GroupType, when focus leaves that group and
 * when the dialog is accepted; deleting or copying a group writes back the parameters only.
 * Parameters enter secondList from the catalog by double-click, drag or the arrow button, and are
 * reordered by drag or the Minus/Plus cell buttons. After each change every node's ID equals its
 * position in secondList, and the reordering code and key lookups depend on that.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AGInterfaces;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.Extenders;
using AutoGRAPHShell.Modules.ElementSelector;
using AutoGRAPHShell.UI.Extenders;
using AutoGRAPHShell.UI.Modules.DeviceDataHandler;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

namespace AutoGRAPHShell.UI.Modules.ElementSelector
{
    public partial class GroupListEditorControl : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Set to true only by the OK handler and to false by the cancel handler, so it tells
        /// whether the edits were accepted.
        /// </summary>
        internal bool DialogAccepted;
        /// <summary>
        /// The groups edited here; paste appends to this list, and the shared delete helper
        /// receives it.
        /// </summary>
        internal List<GroupItem> GroupItems;
        /// <summary>
        /// Catalog of available nodes; ParseParamsToNodes searches it for every stored name, so it
        /// must be assigned before any group gets focus.
        /// </summary>
        DevPrmTreeListNode[] firstListNodes = null;
        /// <summary>
        /// Working copy of the focused group's parameters, bound to treeListLeft; it is replaced on
        /// each group change and saved back as names only.
        /// </summary>
        List<DevPrmTreeListNode> secondList = new List<DevPrmTreeListNode>();
        internal IAutoGRAPHShell HostShell;
        System.ComponentModel.IContainer components;
        DevExpress.XtraLayout.LayoutControl layoutControl1;
        DevExpress.XtraEditors.PanelControl leftPanel;
        DevExpress.XtraEditors.PanelControl rightPanel;
        DevExpress.XtraLayout.LayoutControlGroup fullLayoutGroup;
        DevExpress.XtraLayout.LayoutControlItem leftPanelItem;
        DevExpress.XtraLayout.LayoutControlItem middlePanelItem;
        DevExpress.XtraLayout.SplitterItem splitterItem1;
        DevExpress.XtraGrid.GridControl gridLeft;
        DevExpress.XtraGrid.Views.Grid.GridView gridViewLeft;
        DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit buttonEditEditor;
        DevExpress.XtraEditors.PanelControl middlePanel; 
        DevExpress.XtraLayout.LayoutControlItem buttonPanelItem;
        DevExpress.XtraEditors.GroupControl groupControlLeft;
        DevExpress.XtraEditors.GroupControl groupControlRight;
        DevExpress.XtraTreeList.TreeList treeListLeft;
        DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnLeft;
        DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEditSettingsLeft;
        DevExpress.XtraEditors.PanelControl buttonPanel;
        DevExpress.XtraEditors.SimpleButton btnUp;
        DevExpress.XtraEditors.SimpleButton btnDown;
        DevExpress.XtraLayout.LayoutControlItem buttonPanelLayoutItem;
        DevExpress.XtraTreeList.TreeList treeListRight;
        DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnRight;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEditSettingsRight;
        private DevExpress.XtraLayout.SplitterItem splitterItem2;
        private DevExpress.XtraGrid.Columns.GridColumn groupNameColumn;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnLeftCaption;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnLeftChanell;
        private PanelControl panelControlDown;
        private SimpleButton btnCopyItem;
        private SimpleButton btnPastItem;
        private LayoutControlItem layoutControlItem4;
        /// <summary>
        /// Message used both for the log entry and for the dialog when a paste fails.
        /// </summary>
        [Translatable] public string str_CantPaste = "Can't paste from clipboard.";
        private BindingSource bindingSource1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnRightCaption;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnRightChanell;
        private PanelControl panelControl1;
        private RadioGroup radioGroup1;
        private LayoutControlItem layoutControlItem2;
        public RepositoryItemButtonEdit buttonEdit = new RepositoryItemButtonEdit(){Name = "groupTypeEditor"};

        public GroupListEditorControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Saves the row being left, looked up by PrevFocusedRowHandle, before LoadFocusedGroup
        /// replaces secondList; in the reverse order the new group's list would be written into the
        /// old row.
        /// </summary>
        void gridViewLeft_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            var obj = gridViewLeft.GetRow(e.PrevFocusedRowHandle) as GroupItem;
            if (obj != null)
            {
                obj.GroupType = (int)radioGroup1.EditValue;
                obj.ParamsList = secondList.Select(m => m.simpleName).ToList();
            }

            LoadFocusedGroup();
        }

        /// <summary>
        /// Unbinds the tree first so it never shows the previous group's nodes while secondList is
        /// being rebuilt.
        /// </summary>
        void LoadFocusedGroup()
        {
            treeListLeft.DataSource = null;
            var dataObj = gridViewLeft.GetFocusedRow() as GroupItem;
            // No GroupItem is focused, for example in an empty grid, so every editing control is
            // disabled; secondList keeps its old content but is no longer shown.
            if (dataObj == null)
            {
                panelControl1.Enabled = false;
                groupControlLeft.Enabled = false;
                groupControlRight.Enabled = false;
                btnUp.Enabled = false;
                btnDown.Enabled = false;
                return;
            }

            panelControl1.Enabled = true;
            groupControlLeft.Enabled = true;
            groupControlRight.Enabled = true;
            btnUp.Enabled = true;
            btnDown.Enabled = true;
            radioGroup1.EditValue = dataObj.GroupType;
            secondList = ParseParamsToNodes(dataObj.ParamsList);
            treeListLeft.DataSource = secondList;
        }

        /// <summary>
        /// Rebuilds nodes from stored names, giving each an ID equal to its position. A name that
        /// matches a non-group catalog node is cloned from that node; any other name becomes a root
        /// "Group" node.
        /// </summary>
        List<DevPrmTreeListNode> ParseParamsToNodes(IEnumerable<string> prms)
        {
            var rnd = prms;
            var cur = new List<DevPrmTreeListNode>();
            foreach (var par in rnd)
            {
                var existedPrm = firstListNodes.FirstOrDefault(m => !m.IsGroup && m.simpleName == par);
                if (existedPrm != null)
                {
                    cur.Add(CloneNode(existedPrm, cur.Count));
                }
                else
                {
                    // Names in quotes are taken as aliases: "'Speed'" gives alias "Speed" and an
                    // empty name, while "Speed" gives name "Speed" and an empty alias.
                    var newNode = new DevPrmTreeListNode()
                    {
                        ID = cur.Count,
                        ParentID = -1,
                        grpOrPrmInfo = new DevPrmInfo()
                        {
                            alias = par.StartsWith("'") ? par.Substring(1, par.Length - 2) : string.Empty,
                            name = par.StartsWith("'") ? string.Empty : par,
                            caption = "Group",
                            addValueType = AddValueType.GROUP
                        }
                    };
                    cur.Add(newNode);
                }
            }
            return cur;
        }

        void treeListRight_DoubleClick(object sender, EventArgs e)
        {
            MoveNodes();
        }

        void btnUp_Click(object sender, EventArgs e)
        {
            MoveNodes();
        }

        /// <summary>
        /// Copies the selected catalog nodes into secondList, appending them or inserting them from
        /// startPos on. Afterwards the copies are reselected in treeListLeft and the first copy is
        /// focused.
        /// </summary>
        void MoveNodes(int startPos = -1)
        {
            var nodesToChange = new List<DevPrmTreeListNode>();
            foreach (var itemSelection in treeListRight.Selection)
            {
                var ds = treeListRight.GetDataRecordByNode(itemSelection) as DevPrmTreeListNode;
                // Skips group nodes and names already present, so each parameter appears at most
                // once; it also adds nothing when no group is focused.
                if (ds != null && !ds.IsGroup && !secondList.Any(m => m.simpleName == ds.simpleName) && gridViewLeft.GetFocusedRow() is GroupItem)
                {
                    // The ID given here is only temporary; UpdateOrdering renumbers all nodes
                    // below.
                    var newNode = CloneNode(ds, secondList.Count);
                    if (startPos == -1)
                    {
                        secondList.Add(newNode);
                    }
                    else
                    {
                        // The post-increment keeps several selected nodes in selection order: with
                        // startPos 2, they go to positions 2, 3, 4 and so on.
                        secondList.Insert(startPos++, newNode);
                    }
                    nodesToChange.Add(newNode);
                }
            }
            UpdateOrdering();
            treeListLeft.RefreshDataSource();
            treeListLeft.Selection.Clear();

            if (nodesToChange.Count > 0)
            {
                // nodesToChange holds the same objects as secondList, so after renumbering their
                // IDs are the keys to look up.
                treeListLeft.FocusedNode = treeListLeft.FindNodeByKeyID(nodesToChange[0].ID);
            }
            foreach (var itemNodeRight in nodesToChange)
            {
                treeListLeft.Selection.Add(treeListLeft.FindNodeByKeyID(itemNodeRight.ID));
            }
        }

        /// <summary>
        /// The clone gets a new ID and ParentID -1, which places it at root level in the flat list,
        /// and it shares the source node's grpOrPrmInfo object.
        /// </summary>
        DevPrmTreeListNode CloneNode(DevPrmTreeListNode node, int newID)
        {
            var clone = node.CloneObject();
            clone.ID = newID;
            clone.ParentID = -1;
            clone.grpOrPrmInfo = node.grpOrPrmInfo;
            return clone;
        }

        void buttonEditEditor_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            switch (e.Button.Kind)
            {
                // The focused group's current parameters are saved before deletion. The focus
                // handler is detached so that row removal does not run save-and-load on shifting
                // rows; AfterDelete reloads the group that has focus afterwards.
                case ButtonPredefines.Delete:
                    GroupItem gi = gridViewLeft.GetFocusedRow() as GroupItem;
                    if (gi != null)
                    {
                        gi.ParamsList = secondList.Select(m => m.simpleName).ToList();
                    }

                    gridViewLeft.FocusedRowChanged -= gridViewLeft_FocusedRowChanged;
                    AutoGRAPHShell.UI.Extenders.GridViewExtenders.DeleteSelectedRowsOnKey<GroupItem>(gridViewLeft, GroupItems, new KeyEventArgs(Keys.Delete), AfterDelete);
                    gridViewLeft.FocusedRowChanged += gridViewLeft_FocusedRowChanged;
                    break;
                case ButtonPredefines.Ellipsis:
                    GroupItem gi1 = gridViewLeft.GetFocusedRow() as GroupItem;
                    if (gi1 == null)
                        return;
                    // Commits and closes the in-cell editor so the grid's edit state is settled
                    // before the modal caption dialog opens.
                    gridViewLeft.PostEditor();
                    gridViewLeft.HideEditor();
                    DeviceMultiCaption caption = new DeviceMultiCaption(string.Empty);
                    caption.LoadMultiCaption(gi1.description);
                    var editCaptionForm = new ConstructorEditCaptionForm
                    {
                        RightToLeft = RightToLeft
                    };
                    AutoGRAPHShell.UI.Extenders.TranslateExtendersUi.TranslateForm(editCaptionForm);
                    editCaptionForm.multiCaption = caption;
                    editCaptionForm.ShowDialog(this);

                    // The description is rewritten only when the dialog reports a change;
                    // otherwise the stored text is left as it was.
                    if (!editCaptionForm.modified)
                        break;
                    gi1.description = caption.CreateStore();
                    break;
            }
        }

        void treeListRight_FilterNode(object sender, DevExpress.XtraTreeList.FilterNodeEventArgs e)
        {
            // With empty find text the handler returns without setting Handled, so the tree's
            // default filtering applies.
            if (string.IsNullOrWhiteSpace(e.Node.TreeList.FindFilterText))
            {
                return;
            }
            if (e.IsFitDefaultFilter)
            {
                e.Handled = true;
                e.Node.Visible = true;
            }
            else
            {
                e.Handled = true;
                e.Node.Visible = false;
            }
            // A matching node is expanded together with all of its ancestors, so the match is
            // shown in its branch.
            if (e.IsFitDefaultFilter)
            {
                MakeParentVisible(e.Node);
            }
        }

        /// <summary>
        /// Expands the node if it is collapsed, then recurses through ParentNode until it reaches
        /// null above the root.
        /// </summary>
        static void MakeParentVisible(DevExpress.XtraTreeList.Nodes.TreeListNode node)
        {
            if (node == null)
                return;
            if (!node.Expanded)
            {
                node.Expanded = true;
            }
            MakeParentVisible(node.ParentNode);
        }

        void repositoryItemButtonEditSettingsLeft_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            DevExpress.XtraEditors.Controls.ButtonPredefines buttonKind = e.Button.Kind;
            switch (buttonKind)
            {
                case DevExpress.XtraEditors.Controls.ButtonPredefines.Minus:
                    DevPrmTreeListNode itemNode = treeListLeft.GetDataRecordByNode(treeListLeft.FocusedNode) as DevPrmTreeListNode;
                    if (itemNode == null)
                        return;
                    // IndexOf gives the position, and the neighbour is found by ID, which works
                    // only because IDs equal positions. For [A,B,C] with C focused: B is found,
                    // both are removed, C goes in at 1 and B at 2, giving [A,C,B].
                    int id = secondList.IndexOf(itemNode);
                    int previousId = id - 1;
                    var previousItem = secondList.FirstOrDefault(m => m.ID == previousId);
                    // The first node has no ID of -1, so it stays where it is.
                    if (previousItem == null)
                        return;
                    secondList.Remove(itemNode);
                    secondList.Remove(previousItem);
                    secondList.Insert(previousId, itemNode);
                    secondList.Insert(id, previousItem);
                    itemNode.ID = previousId;
                    previousItem.ID = id;
                    treeListLeft.RefreshDataSource();
                    treeListLeft.FocusedNode = treeListLeft.FindNodeByKeyID(previousId);
                    break;
                case DevExpress.XtraEditors.Controls.ButtonPredefines.Plus:
                    DevPrmTreeListNode itemNodePlus = treeListLeft.GetDataRecordByNode(treeListLeft.FocusedNode) as DevPrmTreeListNode;
                    if (itemNodePlus == null)
                        return;
                    // Mirror of Minus: for [A,B,C] with A focused, B goes in at 0 and A at 1,
                    // giving [B,A,C]. The last node has no next ID, so it stays.
                    int index = secondList.IndexOf(itemNodePlus);
                    int nextId = index + 1;
                    DevPrmTreeListNode nextItem = secondList.FirstOrDefault(m => m.ID == nextId);
                    if (nextItem == null)
                        return;
                    secondList.Remove(itemNodePlus);
                    secondList.Remove(nextItem);
                    secondList.Insert(index, nextItem);
                    secondList.Insert(nextId, itemNodePlus);
                    itemNodePlus.ID = nextId;
                    nextItem.ID = index;
                    treeListLeft.RefreshDataSource();
                    treeListLeft.FocusedNode = treeListLeft.FindNodeByKeyID(nextId);
                    break;
                case DevExpress.XtraEditors.Controls.ButtonPredefines.Delete:
                    if (treeListLeft.FocusedNode == null)
                        return;
                    treeListLeft.DeleteNode(treeListLeft.FocusedNode);
                    // After the removal, renumbering keeps IDs contiguous so Minus/Plus and key
                    // lookups still work.
                    UpdateOrdering();
                    treeListLeft.RefreshDataSource();
                    break;
            }
        }

        /// <summary>
        /// treeListTmp, set by BeforeDragNode, tells whether the drag came from the catalog (copy
        /// in) or from this tree (reorder).
        /// </summary>
        void treeListLeft_DragDrop(object sender, DragEventArgs e)
        {
            var dragDropEffects = e.Effect;
            if (dragDropEffects == DragDropEffects.Move)
            {
                if (treeListTmp == treeListRight)
                {
                    // The drop goes to the hovered node's position; with no node under the mouse
                    // the nodes are appended.
                    var htit = SelectNode((TreeList)sender, e.KeyState);
                    if (htit != null)
                    {
                        var htitTreeListNode = treeListLeft.GetDataRecordByNode(htit) as DevPrmTreeListNode;
                        MoveNodes(htitTreeListNode.ID);
                    }
                    else
                    {
                        MoveNodes();
                    }
                }
                else if (treeListTmp == treeListLeft)
                {
                    var focusedNodeFocus = SelectNode((TreeList)sender, e.KeyState);
                    // targetId -1 means nothing under the mouse, so the dragged nodes are moved to
                    // the end.
                    int addressId = 0;
                    int targetId = -1;
                    if (focusedNodeFocus != null)
                    {
                        var obj = treeListLeft.GetDataRecordByNode(focusedNodeFocus)
                            as DevPrmTreeListNode;
                        addressId = obj.ID;
                        targetId = obj.ID;
                    }

                    var deviceItems = treeListLeft.Selection.Cast<TreeListNode>().Select(TransformNode).ToList();
                    // A single node dropped on itself changes nothing.
                    if (deviceItems.Count == 1 && targetId == deviceItems[0].ID)
                        return;

                    // When every dragged node comes at or before the target, the nodes go in after
                    // the target. Each dragged node before the target shifts it one place left
                    // once the dragged nodes are removed. Example: [A,B,C,D] with A dropped on C
                    // gives 2, then 1, then 2, so the result is [B,C,A,D]; D dropped on B inserts
                    // at 1, giving [A,D,B,C].
                    bool makeTotheEnd = targetId != -1 && deviceItems.Max(m => m.ID) <= addressId;
                    foreach (var item in deviceItems)
                    {
                        if (targetId != -1 && item.ID < targetId)
                        {
                            addressId--;
                        }
                    }

                    if (makeTotheEnd)
                    {
                        addressId++;
                    }
                    foreach (var item in deviceItems)
                    {
                        secondList.Remove(item);
                    }

                    if (targetId == -1)
                    {
                        secondList.AddRange(deviceItems);
                    }
                    else
                    {
                        // Example: [A,B,C] with B and C dropped on C gives 2; after the removal
                        // only [A] is left, so the index is reduced to 1.
                        if (addressId > secondList.Count)
                            addressId = secondList.Count;

                        secondList.InsertRange(addressId, deviceItems);
                    }

                    UpdateOrdering();
                    treeListLeft.RefreshDataSource();
                    treeListLeft.Selection.Clear();

                    if (deviceItems.Count > 0)
                    {
                        treeListLeft.FocusedNode = treeListLeft.FindNodeByKeyID(deviceItems[0].ID);
                    }

                    foreach (var item in deviceItems)
                    {
                        treeListLeft.Selection.Add(treeListLeft.FindNodeByKeyID(item.ID));
                    }
                }
            }

            // The drop has been applied to secondList here. treeListTmp is cleared so a later drop
            // without a new BeforeDragNode goes into neither branch.
            e.Effect = DragDropEffects.None;

            treeListTmp = null;
        }

        /// <summary>
        /// Keeps the invariant ID == position in secondList that Minus/Plus, drop positions and
        /// FindNodeByKeyID reselection rely on.
        /// </summary>
        void UpdateOrdering()
        {
            int index = 0;
            foreach (var item in secondList)
            {
                item.ID = index++;
            }
        }

        /// <summary>
        /// Only drags that carry a TreeListNode are accepted.
        /// </summary>
        void treeListLeft_DragOver(object sender, DragEventArgs e)
        {
            e.Effect = e.Data.GetDataPresent(typeof(TreeListNode)) ? DragDropEffects.Move : DragDropEffects.None;
        }

        /// <summary>
        /// Hit-tests the current mouse position after converting it to tree coordinates. KeyState
        /// bit 4 is the Shift key; with Shift held, the parent of the hovered node is returned,
        /// which is null for a root node.
        /// </summary>
        TreeListNode SelectNode(TreeList tree, int keyState)
        {
            TreeListHitInfo treeListHitInfo = tree.CalcHitInfo(tree.PointToClient(MousePosition));

            if (treeListHitInfo.Node == null)
                return null;

            if ((keyState & 4) != 0)
            {
                return treeListHitInfo.Node.ParentNode;
            }
            return treeListHitInfo.Node;
        }

        /// <summary>
        /// The catalog never accepts drops, so nodes can only flow from it into treeListLeft.
        /// </summary>
        void treeListRight_DragOver(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.None;
        }

        TreeList treeListTmp;
        void treeListLeft_BeforeDragNode(object sender, DevExpress.XtraTreeList.BeforeDragNodeEventArgs e)
        {
            treeListTmp = sender as TreeList;
        }

        void treeList1_Click(object sender, EventArgs e)
        {
            // Passing 0 disables the Shift rule, so a click on empty space, which has no node,
            // clears the selection.
            var objName = SelectNode((TreeList)sender, 0);
            if (objName == null)
                ((TreeList)sender).Selection.Clear();
        }

        void treeListLeft_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Delete:
                    treeListLeft.DeleteSelectedNodes();
                    UpdateOrdering();
                    treeListLeft.RefreshDataSource();
                    e.Handled = true;
                    break;
            }
        }

        private void gridLeft_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Insert:
                    AutoGRAPHShell.UI.Extenders.GridViewExtenders.DeleteSelectedRowsOnKey<GroupItem>(gridViewLeft, GroupItems, e, null);
                    break;
                // The same save, detach and reload sequence as the Delete cell button, run from
                // the keyboard.
                case Keys.Delete:

                    GroupItem gi = gridViewLeft.GetFocusedRow() as GroupItem;
                    if (gi != null)
                    {
                        GroupItem li = gi;
                        li.ParamsList = secondList.Select(m => m.simpleName).ToList();
                    }

                    gridViewLeft.FocusedRowChanged -= gridViewLeft_FocusedRowChanged;
                    AutoGRAPHShell.UI.Extenders.GridViewExtenders.DeleteSelectedRowsOnKey<GroupItem>(gridViewLeft, GroupItems, e, AfterKeyDelete);
                    gridViewLeft.FocusedRowChanged += gridViewLeft_FocusedRowChanged;
                    break;
                case Keys.C:
                    if (!e.Control) break;
                    CopyBlock();
                    e.Handled = true;
                    break;
                case Keys.V:
                    if (!e.Control) break;
                    PasteBlock();
                    e.Handled = true;
                    break;
            }
        }

        /// <summary>
        /// The group takes the tree's current parameter list before it is serialized, so the copy
        /// matches what is shown. The XML bytes go to the clipboard under the Serializable format,
        /// and PasteBlock reads the same format.
        /// </summary>
        private void CopyBlock()
        {
            using (MemoryStream ms = new MemoryStream())
            {
                GroupItem gi = gridViewLeft.GetFocusedRow() as GroupItem;
                if (gi == null)
                    return;

                gi.ParamsList = secondList.Select(m => m.simpleName).ToList();

                new Polenter.Serialization.SharpSerializer(GlobalSettings.serializerXmlSettings).Serialize(gi, ms);

                try
                {
                    Clipboard.SetData(DataFormats.Serializable, ms.ToArray());
                }
                catch (Exception err)
                {
                    GlobalSettings.LogError("Can't copy current item.", err);
                    XtraMessageBox.Show(err.Message,
                                        Application.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                }
            }
        }

        /// <summary>
        /// Returns silently when the clipboard holds no byte array under that format. Data that
        /// deserializes to something other than a GroupItem is only logged as a warning. Any
        /// exception, such as malformed data, is logged and reported to the user.
        /// </summary>
        private void PasteBlock()
        {
            try
            {
                var byteArrayObject = Clipboard.GetData(DataFormats.Serializable) as byte[];
                if (byteArrayObject == null)
                    return;

                using (MemoryStream rdr = new MemoryStream(byteArrayObject))
                {
                    GroupItem gi = ((new Polenter.Serialization.SharpSerializer(GlobalSettings.serializerXmlSettings)).Deserialize(rdr)) as GroupItem;

                    if (gi == null)
                    {
                        GlobalSettings.LogWarn("Copying buffer is not block.");
                        return;
                    }
                    // A fresh Guid keeps a pasted copy distinct from the group it was copied from.
                    gi.GroupItemGuid = Guid.NewGuid();
                    GroupItems.Add(gi);

                    gridLeft.RefreshDataSource();

                    // Focusing the last row runs the focus handler if focus actually moves, which
                    // saves the previous group and loads the newly focused one.
                    gridViewLeft.MoveLast();
                }
            }
            catch (Exception err)
            {
                GlobalSettings.LogError(str_CantPaste, err);
                XtraMessageBox.Show(str_CantPaste,
                                    Application.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// The focus handler saves only groups being left, so the group still focused must be saved
        /// here before closing.
        /// </summary>
        void btnApply_Click(object sender, EventArgs e)
        {
            GroupItem gi = gridViewLeft.GetFocusedRow() as GroupItem;
            if (gi != null)
            {
                GroupItem li = gi;
                li.ParamsList = secondList.Select(m => m.simpleName).ToList();
                li.GroupType = (int) radioGroup1.EditValue;
            }
            DialogAccepted = true;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogAccepted = false;
            Close();
        }

        /// <summary>
        /// Runs after the shared helper has removed rows, and shows whichever group then has focus.
        /// </summary>
        void AfterDelete(GridView view)
        {
            LoadFocusedGroup();
        }

        /// <summary>
        /// Maps a tree node to its bound DevPrmTreeListNode record.
        /// </summary>
        DevPrmTreeListNode TransformNode(TreeListNode node)
        {
            return treeListLeft.GetDataRecordByNode(node) as DevPrmTreeListNode;
        }

        void AfterKeyDelete(GridView view)
        {
            LoadFocusedGroup();
        }

        #region Dispose
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Places the group grid, then treeListLeft, then the arrow buttons, then the catalog, with
        /// the type radio group above and the OK/cancel panel below. The radio values 0 and 1 are
        /// what GroupType stores.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.bindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.radioGroup1 = new DevExpress.XtraEditors.RadioGroup();
            this.panelControlDown = new DevExpress.XtraEditors.PanelControl();
            this.btnCopyItem = new DevExpress.XtraEditors.SimpleButton();
            this.btnPastItem = new DevExpress.XtraEditors.SimpleButton();
            this.buttonPanel = new DevExpress.XtraEditors.PanelControl();
            this.btnDown = new DevExpress.XtraEditors.SimpleButton();
            this.btnUp = new DevExpress.XtraEditors.SimpleButton();
            this.rightPanel = new DevExpress.XtraEditors.PanelControl();
            this.groupControlRight = new DevExpress.XtraEditors.GroupControl();
            this.treeListRight = new DevExpress.XtraTreeList.TreeList();
            this.treeListColumnRight = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumnRightCaption = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumnRightChanell = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.repositoryItemButtonEditSettingsRight = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.middlePanel = new DevExpress.XtraEditors.PanelControl();
            this.groupControlLeft = new DevExpress.XtraEditors.GroupControl();
            this.treeListLeft = new DevExpress.XtraTreeList.TreeList();
            this.treeListColumnLeft = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumnLeftCaption = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumnLeftChanell = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.repositoryItemButtonEditSettingsLeft = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.leftPanel = new DevExpress.XtraEditors.PanelControl();
            this.gridLeft = new DevExpress.XtraGrid.GridControl();
            this.gridViewLeft = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.groupNameColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.buttonEditEditor = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.fullLayoutGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.leftPanelItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.middlePanelItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.splitterItem1 = new DevExpress.XtraLayout.SplitterItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.buttonPanelItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.splitterItem2 = new DevExpress.XtraLayout.SplitterItem();
            this.buttonPanelLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroup1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlDown)).BeginInit();
            this.panelControlDown.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buttonPanel)).BeginInit();
            this.buttonPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rightPanel)).BeginInit();
            this.rightPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlRight)).BeginInit();
            this.groupControlRight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeListRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEditSettingsRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.middlePanel)).BeginInit();
            this.middlePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlLeft)).BeginInit();
            this.groupControlLeft.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeListLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEditSettingsLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.leftPanel)).BeginInit();
            this.leftPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fullLayoutGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.leftPanelItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.middlePanelItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonPanelItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonPanelLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl1
            // 
            this.layoutControl1.AllowCustomization = false;
            this.layoutControl1.Controls.Add(this.panelControl1);
            this.layoutControl1.Controls.Add(this.panelControlDown);
            this.layoutControl1.Controls.Add(this.buttonPanel);
            this.layoutControl1.Controls.Add(this.middlePanel);
            this.layoutControl1.Controls.Add(this.rightPanel);
            this.layoutControl1.Controls.Add(this.leftPanel);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(2831, 626, 250, 350);
            this.layoutControl1.OptionsCustomizationForm.ShowLayoutTreeView = false;
            this.layoutControl1.OptionsCustomizationForm.ShowLoadButton = false;
            this.layoutControl1.OptionsCustomizationForm.ShowRedoButton = false;
            this.layoutControl1.OptionsCustomizationForm.ShowSaveButton = false;
            this.layoutControl1.OptionsCustomizationForm.ShowUndoButton = false;
            this.layoutControl1.Root = this.fullLayoutGroup;
            this.layoutControl1.Size = new System.Drawing.Size(734, 421);
            this.layoutControl1.TabIndex = 0;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.radioGroup1);
            this.panelControl1.Enabled = false;
            this.panelControl1.Location = new System.Drawing.Point(153, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(581, 43);
            this.panelControl1.TabIndex = 8;
            // 
            // radioGroup1
            // 
            this.radioGroup1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radioGroup1.EditValue = 0;
            this.radioGroup1.Location = new System.Drawing.Point(0, 0);
            this.radioGroup1.Name = "radioGroup1";
            this.radioGroup1.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.radioGroup1.Properties.Appearance.Options.UseBackColor = true;
            this.radioGroup1.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "Вывести группу"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "Вывести элементы")});
            this.radioGroup1.Size = new System.Drawing.Size(581, 43);
            this.radioGroup1.TabIndex = 0;
            // 
            // panelControlDown
            // 
            this.panelControlDown.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControlDown.Controls.Add(this.btnCopyItem);
            this.panelControlDown.Controls.Add(this.btnPastItem);
            this.panelControlDown.Location = new System.Drawing.Point(2, 381);
            this.panelControlDown.Name = "panelControlDown";
            this.panelControlDown.Size = new System.Drawing.Size(730, 38);
            this.panelControlDown.TabIndex = 2;
            // 
            // btnCopyItem
            // 
            this.btnCopyItem.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCopyItem.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCopyItem.Location = new System.Drawing.Point(645, 8);
            this.btnCopyItem.Name = "btnCopyItem";
            this.btnCopyItem.Size = new System.Drawing.Size(75, 23);
            this.btnCopyItem.TabIndex = 1;
            this.btnCopyItem.Text = "Отмена";
            this.btnCopyItem.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnPastItem
            // 
            this.btnPastItem.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPastItem.Location = new System.Drawing.Point(560, 8);
            this.btnPastItem.Name = "btnPastItem";
            this.btnPastItem.Size = new System.Drawing.Size(75, 23);
            this.btnPastItem.TabIndex = 0;
            this.btnPastItem.Text = "ОК";
            this.btnPastItem.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // buttonPanel
            // 
            this.buttonPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.buttonPanel.Controls.Add(this.btnDown);
            this.buttonPanel.Controls.Add(this.btnUp);
            this.buttonPanel.Location = new System.Drawing.Point(362, 43);
            this.buttonPanel.Name = "buttonPanel";
            this.buttonPanel.Size = new System.Drawing.Size(50, 336);
            this.buttonPanel.TabIndex = 7;
            // 
            // btnDown
            // 
            this.btnDown.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnDown.Enabled = false;
            this.btnDown.Location = new System.Drawing.Point(7, 179);
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new System.Drawing.Size(35, 23);
            this.btnDown.TabIndex = 1;
            this.btnDown.Text = ">";
            this.btnDown.ToolTip = "Добавить";
            this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
            // 
            // btnUp
            // 
            this.btnUp.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnUp.Enabled = false;
            this.btnUp.Location = new System.Drawing.Point(7, 135);
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new System.Drawing.Size(35, 23);
            this.btnUp.TabIndex = 0;
            this.btnUp.Text = "<";
            this.btnUp.ToolTip = "Убрать";
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
            // 
            // rightPanel
            // 
            this.rightPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.rightPanel.Controls.Add(this.groupControlRight);
            this.rightPanel.Location = new System.Drawing.Point(412, 43);
            this.rightPanel.Name = "rightPanel";
            this.rightPanel.Size = new System.Drawing.Size(322, 336);
            this.rightPanel.TabIndex = 5;
            // 
            // groupControlRight
            // 
            this.groupControlRight.Controls.Add(this.treeListRight);
            this.groupControlRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupControlRight.Enabled = false;
            this.groupControlRight.Location = new System.Drawing.Point(0, 0);
            this.groupControlRight.Name = "groupControlRight";
            this.groupControlRight.Size = new System.Drawing.Size(322, 336);
            this.groupControlRight.TabIndex = 0;
            this.groupControlRight.Text = "Справочники";
            // 
            // treeListRight
            // 
            this.treeListRight.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumnRight,
            this.treeListColumnRightCaption,
            this.treeListColumnRightChanell});
            this.treeListRight.DataSource = null;
            this.treeListRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeListRight.Location = new System.Drawing.Point(2, 20);
            this.treeListRight.Name = "treeListRight";
            this.treeListRight.OptionsDragAndDrop.DragNodesMode = DevExpress.XtraTreeList.DragNodesMode.Single;
            this.treeListRight.OptionsDragAndDrop.DropNodesMode = DevExpress.XtraTreeList.DropNodesMode.Standard;
            this.treeListRight.OptionsFilter.FilterMode = DevExpress.XtraTreeList.FilterMode.Smart;
            this.treeListRight.OptionsFind.AlwaysVisible = true;
            this.treeListRight.OptionsFind.FindDelay = 100;
            this.treeListRight.OptionsFind.FindMode = DevExpress.XtraTreeList.FindMode.Always;
            this.treeListRight.OptionsFind.ShowClearButton = false;
            this.treeListRight.OptionsFind.ShowCloseButton = false;
            this.treeListRight.OptionsFind.ShowFindButton = false;
            this.treeListRight.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.treeListRight.OptionsSelection.MultiSelect = true;
            this.treeListRight.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.CellFocus;
            this.treeListRight.OptionsView.ShowColumns = false;
            this.treeListRight.OptionsView.ShowHorzLines = false;
            this.treeListRight.OptionsView.ShowIndentAsRowStyle = true;
            this.treeListRight.OptionsView.ShowIndicator = false;
            this.treeListRight.OptionsView.ShowVertLines = false;
            this.treeListRight.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemButtonEditSettingsRight});
            this.treeListRight.Size = new System.Drawing.Size(318, 314);
            this.treeListRight.TabIndex = 1;
            this.treeListRight.FilterNode += new DevExpress.XtraTreeList.FilterNodeEventHandler(this.treeListRight_FilterNode);
            this.treeListRight.BeforeDragNode += new DevExpress.XtraTreeList.BeforeDragNodeEventHandler(this.treeListLeft_BeforeDragNode);
            this.treeListRight.Click += new System.EventHandler(this.treeList1_Click);
            this.treeListRight.DragOver += new System.Windows.Forms.DragEventHandler(this.treeListRight_DragOver);
            this.treeListRight.DoubleClick += new System.EventHandler(this.treeListRight_DoubleClick);
            // 
            // treeListColumnRight
            // 
            this.treeListColumnRight.Caption = "treeListColumn1";
            this.treeListColumnRight.FieldName = "treeListColumn1";
            this.treeListColumnRight.Name = "treeListColumnRight";
            this.treeListColumnRight.OptionsColumn.AllowEdit = false;
            this.treeListColumnRight.OptionsColumn.AllowMove = false;
            this.treeListColumnRight.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.treeListColumnRight.OptionsColumn.AllowSort = false;
            this.treeListColumnRight.OptionsColumn.ReadOnly = true;
            // 
            // treeListColumnRightCaption
            // 
            this.treeListColumnRightCaption.Caption = "Заголовок";
            this.treeListColumnRightCaption.FieldName = "Caption";
            this.treeListColumnRightCaption.Name = "treeListColumnRightCaption";
            this.treeListColumnRightCaption.OptionsColumn.AllowEdit = false;
            this.treeListColumnRightCaption.OptionsColumn.AllowMove = false;
            this.treeListColumnRightCaption.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.treeListColumnRightCaption.OptionsColumn.AllowSort = false;
            this.treeListColumnRightCaption.Visible = true;
            this.treeListColumnRightCaption.VisibleIndex = 0;
            this.treeListColumnRightCaption.Width = 137;
            // 
            // treeListColumnRightChanell
            // 
            this.treeListColumnRightChanell.Caption = "Псевдоним";
            this.treeListColumnRightChanell.FieldName = "Chanell";
            this.treeListColumnRightChanell.Name = "treeListColumnRightChanell";
            this.treeListColumnRightChanell.OptionsColumn.AllowEdit = false;
            this.treeListColumnRightChanell.OptionsColumn.AllowMove = false;
            this.treeListColumnRightChanell.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.treeListColumnRightChanell.OptionsColumn.AllowSort = false;
            this.treeListColumnRightChanell.Visible = true;
            this.treeListColumnRightChanell.VisibleIndex = 1;
            // 
            // repositoryItemButtonEditSettingsRight
            // 
            this.repositoryItemButtonEditSettingsRight.AutoHeight = false;
            this.repositoryItemButtonEditSettingsRight.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Minus),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Plus),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.repositoryItemButtonEditSettingsRight.Name = "repositoryItemButtonEditSettingsRight";
            this.repositoryItemButtonEditSettingsRight.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // middlePanel
            // 
            this.middlePanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.middlePanel.Controls.Add(this.groupControlLeft);
            this.middlePanel.Location = new System.Drawing.Point(153, 43);
            this.middlePanel.Name = "middlePanel";
            this.middlePanel.Size = new System.Drawing.Size(204, 336);
            this.middlePanel.TabIndex = 6;
            // 
            // groupControlLeft
            // 
            this.groupControlLeft.Controls.Add(this.treeListLeft);
            this.groupControlLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupControlLeft.Enabled = false;
            this.groupControlLeft.Location = new System.Drawing.Point(0, 0);
            this.groupControlLeft.Name = "groupControlLeft";
            this.groupControlLeft.Size = new System.Drawing.Size(204, 336);
            this.groupControlLeft.TabIndex = 0;
            this.groupControlLeft.Text = "Структура";
            // 
            // treeListLeft
            // 
            this.treeListLeft.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumnLeft,
            this.treeListColumnLeftCaption,
            this.treeListColumnLeftChanell});
            this.treeListLeft.DataSource = null;
            this.treeListLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeListLeft.Location = new System.Drawing.Point(2, 20);
            this.treeListLeft.Name = "treeListLeft";
            this.treeListLeft.OptionsBehavior.AutoChangeParent = false;
            this.treeListLeft.OptionsBehavior.EditorShowMode = DevExpress.XtraTreeList.TreeListEditorShowMode.MouseDownFocused;
            this.treeListLeft.OptionsDragAndDrop.DragNodesMode = DevExpress.XtraTreeList.DragNodesMode.Single;
            this.treeListLeft.OptionsDragAndDrop.DropNodesMode = DevExpress.XtraTreeList.DropNodesMode.Standard;
            this.treeListLeft.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.treeListLeft.OptionsSelection.MultiSelect = true;
            this.treeListLeft.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.CellFocus;
            this.treeListLeft.OptionsView.ShowColumns = false;
            this.treeListLeft.OptionsView.ShowHorzLines = false;
            this.treeListLeft.OptionsView.ShowIndentAsRowStyle = true;
            this.treeListLeft.OptionsView.ShowIndicator = false;
            this.treeListLeft.OptionsView.ShowVertLines = false;
            this.treeListLeft.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemButtonEditSettingsLeft});
            this.treeListLeft.Size = new System.Drawing.Size(200, 314);
            this.treeListLeft.TabIndex = 0;
            this.treeListLeft.BeforeDragNode += new DevExpress.XtraTreeList.BeforeDragNodeEventHandler(this.treeListLeft_BeforeDragNode);
            this.treeListLeft.Click += new System.EventHandler(this.treeList1_Click);
            this.treeListLeft.DragDrop += new System.Windows.Forms.DragEventHandler(this.treeListLeft_DragDrop);
            this.treeListLeft.DragOver += new System.Windows.Forms.DragEventHandler(this.treeListLeft_DragOver);
            this.treeListLeft.KeyDown += new System.Windows.Forms.KeyEventHandler(this.treeListLeft_KeyDown);
            // 
            // treeListColumnLeft
            // 
            this.treeListColumnLeft.Caption = "treeListColumn1";
            this.treeListColumnLeft.FieldName = "treeListColumn1";
            this.treeListColumnLeft.Name = "treeListColumnLeft";
            this.treeListColumnLeft.OptionsColumn.AllowEdit = false;
            this.treeListColumnLeft.OptionsColumn.AllowFocus = false;
            this.treeListColumnLeft.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.treeListColumnLeft.OptionsColumn.AllowSort = false;
            this.treeListColumnLeft.OptionsColumn.ReadOnly = true;
            // 
            // treeListColumnLeftCaption
            // 
            this.treeListColumnLeftCaption.Caption = "Заголовок";
            this.treeListColumnLeftCaption.FieldName = "Caption";
            this.treeListColumnLeftCaption.Name = "treeListColumnLeftCaption";
            this.treeListColumnLeftCaption.OptionsColumn.AllowEdit = false;
            this.treeListColumnLeftCaption.OptionsColumn.AllowFocus = false;
            this.treeListColumnLeftCaption.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.treeListColumnLeftCaption.OptionsColumn.AllowSort = false;
            this.treeListColumnLeftCaption.OptionsColumn.ReadOnly = true;
            this.treeListColumnLeftCaption.Visible = true;
            this.treeListColumnLeftCaption.VisibleIndex = 0;
            // 
            // treeListColumnLeftChanell
            // 
            this.treeListColumnLeftChanell.Caption = "Псевдоним";
            this.treeListColumnLeftChanell.FieldName = "Chanell";
            this.treeListColumnLeftChanell.Name = "treeListColumnLeftChanell";
            this.treeListColumnLeftChanell.OptionsColumn.AllowEdit = false;
            this.treeListColumnLeftChanell.OptionsColumn.AllowFocus = false;
            this.treeListColumnLeftChanell.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.treeListColumnLeftChanell.OptionsColumn.AllowSort = false;
            this.treeListColumnLeftChanell.OptionsColumn.ReadOnly = true;
            this.treeListColumnLeftChanell.Visible = true;
            this.treeListColumnLeftChanell.VisibleIndex = 1;
            // 
            // repositoryItemButtonEditSettingsLeft
            // 
            this.repositoryItemButtonEditSettingsLeft.AutoHeight = false;
            this.repositoryItemButtonEditSettingsLeft.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Minus),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Plus),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.repositoryItemButtonEditSettingsLeft.Name = "repositoryItemButtonEditSettingsLeft";
            this.repositoryItemButtonEditSettingsLeft.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.repositoryItemButtonEditSettingsLeft.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.repositoryItemButtonEditSettingsLeft_ButtonClick);
            // 
            // leftPanel
            // 
            this.leftPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.leftPanel.Controls.Add(this.gridLeft);
            this.leftPanel.Location = new System.Drawing.Point(0, 0);
            this.leftPanel.Name = "leftPanel";
            this.leftPanel.Size = new System.Drawing.Size(148, 379);
            this.leftPanel.TabIndex = 4;
            // 
            // gridLeft
            // 
            this.gridLeft.DataSource = this.bindingSource1;
            this.gridLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridLeft.Location = new System.Drawing.Point(0, 0);
            this.gridLeft.MainView = this.gridViewLeft;
            this.gridLeft.Name = "gridLeft";
            this.gridLeft.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.buttonEditEditor});
            this.gridLeft.ShowOnlyPredefinedDetails = true;
            this.gridLeft.Size = new System.Drawing.Size(148, 379);
            this.gridLeft.TabIndex = 1;
            this.gridLeft.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewLeft});
            this.gridLeft.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridLeft_KeyDown);
            // 
            // gridViewLeft
            // 
            this.gridViewLeft.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.groupNameColumn});
            this.gridViewLeft.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.gridViewLeft.GridControl = this.gridLeft;
            this.gridViewLeft.Name = "gridViewLeft";
            this.gridViewLeft.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
            this.gridViewLeft.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
            this.gridViewLeft.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDownFocused;
            this.gridViewLeft.OptionsBehavior.FocusLeaveOnTab = true;
            this.gridViewLeft.OptionsClipboard.CopyColumnHeaders = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewLeft.OptionsCustomization.AllowColumnMoving = false;
            this.gridViewLeft.OptionsCustomization.AllowFilter = false;
            this.gridViewLeft.OptionsCustomization.AllowGroup = false;
            this.gridViewLeft.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridViewLeft.OptionsMenu.EnableColumnMenu = false;
            this.gridViewLeft.OptionsMenu.EnableFooterMenu = false;
            this.gridViewLeft.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridViewLeft.OptionsMenu.ShowAutoFilterRowItem = false;
            this.gridViewLeft.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            this.gridViewLeft.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.gridViewLeft.OptionsNavigation.UseTabKey = false;
            this.gridViewLeft.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewLeft.OptionsSelection.MultiSelect = true;
            this.gridViewLeft.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
            this.gridViewLeft.OptionsView.ShowGroupPanel = false;
            this.gridViewLeft.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewLeft.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewLeft.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridViewLeft_FocusedRowChanged);
            // 
            // groupNameColumn
            // 
            this.groupNameColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.groupNameColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.groupNameColumn.Caption = "Назв. группы";
            this.groupNameColumn.ColumnEdit = this.buttonEditEditor;
            this.groupNameColumn.FieldName = "GroupName";
            this.groupNameColumn.Name = "groupNameColumn";
            this.groupNameColumn.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.groupNameColumn.Visible = true;
            this.groupNameColumn.VisibleIndex = 0;
            // 
            // buttonEditEditor
            // 
            this.buttonEditEditor.AutoHeight = false;
            this.buttonEditEditor.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.buttonEditEditor.Name = "buttonEditEditor";
            this.buttonEditEditor.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.buttonEditEditor_ButtonClick);
            // 
            // fullLayoutGroup
            // 
            this.fullLayoutGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.fullLayoutGroup.GroupBordersVisible = false;
            this.fullLayoutGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.leftPanelItem,
            this.layoutControlItem4,
            this.splitterItem1,
            this.middlePanelItem,
            this.buttonPanelItem,
            this.buttonPanelLayoutItem,
            this.layoutControlItem2,
            this.splitterItem2});
            this.fullLayoutGroup.Name = "Root";
            this.fullLayoutGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.fullLayoutGroup.Size = new System.Drawing.Size(734, 421);
            this.fullLayoutGroup.TextVisible = false;
            // 
            // leftPanelItem
            // 
            this.leftPanelItem.Control = this.leftPanel;
            this.leftPanelItem.Location = new System.Drawing.Point(0, 0);
            this.leftPanelItem.Name = "leftPanelItem";
            this.leftPanelItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.leftPanelItem.Size = new System.Drawing.Size(148, 379);
            this.leftPanelItem.TextSize = new System.Drawing.Size(0, 0);
            this.leftPanelItem.TextVisible = false;
            // 
            // middlePanelItem
            // 
            this.middlePanelItem.Control = this.middlePanel;
            this.middlePanelItem.Location = new System.Drawing.Point(153, 43);
            this.middlePanelItem.Name = "middlePanelItem";
            this.middlePanelItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.middlePanelItem.Size = new System.Drawing.Size(204, 336);
            this.middlePanelItem.TextSize = new System.Drawing.Size(0, 0);
            this.middlePanelItem.TextVisible = false;
            // 
            // splitterItem1
            // 
            this.splitterItem1.AllowHotTrack = true;
            this.splitterItem1.Location = new System.Drawing.Point(357, 43);
            this.splitterItem1.Name = "splitterItem1";
            this.splitterItem1.Size = new System.Drawing.Size(5, 336);
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.rightPanel;
            this.layoutControlItem4.Location = new System.Drawing.Point(412, 43);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlItem4.Size = new System.Drawing.Size(322, 336);
            this.layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem4.TextVisible = false;
            // 
            // buttonPanelItem
            // 
            this.buttonPanelItem.Control = this.buttonPanel;
            this.buttonPanelItem.Location = new System.Drawing.Point(362, 43);
            this.buttonPanelItem.MaxSize = new System.Drawing.Size(50, 0);
            this.buttonPanelItem.MinSize = new System.Drawing.Size(50, 1);
            this.buttonPanelItem.Name = "buttonPanelItem";
            this.buttonPanelItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.buttonPanelItem.Size = new System.Drawing.Size(50, 336);
            this.buttonPanelItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.buttonPanelItem.TextSize = new System.Drawing.Size(0, 0);
            this.buttonPanelItem.TextVisible = false;
            // 
            // splitterItem2
            // 
            this.splitterItem2.AllowHotTrack = true;
            this.splitterItem2.Location = new System.Drawing.Point(148, 0);
            this.splitterItem2.Name = "splitterItem2";
            this.splitterItem2.Size = new System.Drawing.Size(5, 379);
            // 
            // buttonPanelLayoutItem
            // 
            this.buttonPanelLayoutItem.Control = this.panelControlDown;
            this.buttonPanelLayoutItem.Location = new System.Drawing.Point(0, 379);
            this.buttonPanelLayoutItem.MaxSize = new System.Drawing.Size(0, 42);
            this.buttonPanelLayoutItem.MinSize = new System.Drawing.Size(5, 42);
            this.buttonPanelLayoutItem.Name = "buttonPanelLayoutItem";
            this.buttonPanelLayoutItem.Size = new System.Drawing.Size(734, 42);
            this.buttonPanelLayoutItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.buttonPanelLayoutItem.TextSize = new System.Drawing.Size(0, 0);
            this.buttonPanelLayoutItem.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.panelControl1;
            this.layoutControlItem2.Location = new System.Drawing.Point(153, 0);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlItem2.Size = new System.Drawing.Size(581, 43);
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextVisible = false;
            // 
            // GroupListEditorControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(734, 421);
            this.ControlBox = false;
            this.Controls.Add(this.layoutControl1);
            this.MinimumSize = new System.Drawing.Size(450, 300);
            this.Name = "GroupListEditorControl";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Редактор группы";
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.radioGroup1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlDown)).EndInit();
            this.panelControlDown.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.buttonPanel)).EndInit();
            this.buttonPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rightPanel)).EndInit();
            this.rightPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControlRight)).EndInit();
            this.groupControlRight.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.treeListRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEditSettingsRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.middlePanel)).EndInit();
            this.middlePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControlLeft)).EndInit();
            this.groupControlLeft.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.treeListLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEditSettingsLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.leftPanel)).EndInit();
            this.leftPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fullLayoutGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.leftPanelItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.middlePanelItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonPanelItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonPanelLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
