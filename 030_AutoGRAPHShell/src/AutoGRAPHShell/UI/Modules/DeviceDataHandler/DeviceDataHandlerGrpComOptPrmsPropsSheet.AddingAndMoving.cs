/*
 * Handlers for adding, reordering and deleting nodes in the ParamTree tree of parameter groups and
 * parameters. Root-level nodes are either plain groups or parameters, and a group holds parameters
 * one level below it. The add handlers detach OnFocusedNodeChanged and the filter handlers while
 * they build nodes and reset the search box and Constant filter. They then reattach
 * OnFocusedNodeChanged, refresh the property sheet once and open the caption editor. The keyboard
 * and editor-button handlers route to MoveNodeUp, MoveNodeDown, deletion or other buttons, and the
 * move methods turn each step into a reorder, a move into a group or a move out of one.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.Modules.DeviceDataHandler;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler
{
    public partial class DeviceDataHandlerGrpComOptPrmsPropsSheet : ModuleControl, IWebLookups
    {
        /// <summary>
        /// Creates a root-level group that always starts with one parameter child, so a group is
        /// never added empty.
        /// </summary>
        private void HandleAddNode(object e, EventArgs f)
        {
            // Detached so that building and focusing the new nodes does not run
            // OnFocusedNodeChanged midway; it is reattached near the end, followed by one explicit
            // RefreshPropertiesSheet.
            this.ParamTree.FocusedNodeChanged -= new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.OnFocusedNodeChanged);
            this.ParamTree.BeginUpdate();
            DeviceParametersGroup parametersGroup = new DeviceParametersGroup();
            parametersGroup.name = this.CreateUniqueNodeName();
            TreeListNode node1 = this.ParamTree.AppendNode((object)parametersGroup, (TreeListNode)null);
            // A null sender means the Ctrl+Insert path in HandleKeyDown. The group then takes the
            // index of the focused node's parent, or of the focused node itself if it is at root
            // level, which shifts that node down. A real button sender leaves the group appended
            // at the end of the roots.
            if (e == null && this.ParamTree.FocusedNode != null)
                this.ParamTree.SetNodeIndex(node1, this.ParamTree.GetNodeIndex(this.ParamTree.FocusedNode.ParentNode != null ? this.ParamTree.FocusedNode.ParentNode : this.ParamTree.FocusedNode));
            node1.Tag = (object)parametersGroup;
            node1.SetValue((object)this.captionColumn, (object)parametersGroup.caption);
            node1.SetValue((object)this.nameColumn, (object)parametersGroup.name);
            // The child parameter is named by CreateUniqueDescendantName and gets its list type
            // from GetSelectedDevPrmsType, so its initial column values come from the new object.
            DeviceParameter parameter = new DeviceParameter();
            parameter.validateSettings();
            ((DeviceParametersGroup)parameter).name = this.CreateUniqueDescendantName();
            parameter.list = this.GetSelectedDevPrmsType();
            TreeListNode node2 = this.ParamTree.AppendNode((object)parameter, node1);
            node2.Tag = (object)parameter;
            node2.SetValue((object)this.captionColumn, (object)((DeviceParametersGroup)parameter).caption);
            node2.SetValue((object)this.nameColumn, (object)((DeviceParametersGroup)parameter).name);
            node2.SetValue((object)this.expressionColumn, (object)parameter.expression);
            node2.SetValue((object)this.typeColumn, (object)parameter.type);
            node2.SetValue((object)this.listColumn, (object)parameter.list);
            this.ParamTree.Selection.Clear();
            this.ParamTree.EndUpdate();
            // The search text is cleared with its handler detached, so OnFilterSettingChanged does
            // not fire for this programmatic change.
            this.SearchEdit.EditValueChanged -= new EventHandler(this.OnFilterSettingChanged);
            ((Control)this.SearchEdit).Text = string.Empty;
            this.SearchEdit.EditValueChanged += new EventHandler(this.OnFilterSettingChanged);
            // If the new parameter's list is Constant, the Constant filter box is checked, again
            // with its handler detached, so that setting does not exclude the new node.
            if (parameter.list == DevPrmsType.Constant && !this.ConstantCheck.Checked)
            {
                this.ConstantCheck.CheckedChanged -= new EventHandler(this.OnFilterSettingChanged);
                this.ConstantCheck.Checked = true;
                this.ConstantCheck.CheckedChanged += new EventHandler(this.OnFilterSettingChanged);
            }
            // Focusing the parameter child, not the group, and then calling ShowEditor opens an
            // in-place editor on its caption.
            this.ParamTree.FocusedNode = node2;
            this.ParamTree.FocusedColumn = this.captionColumn;
            this.UpdateTreeState(false);
            this.ParamTree.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.OnFocusedNodeChanged);
            this.RefreshPropertiesSheet();
            this.ParamTree.ShowEditor();
        }

        /// <summary>
        /// Adds one parameter as a sibling of the focused node: under the focused node's parent, or
        /// at root level when the focused node is a root or nothing is focused.
        /// </summary>
        private void HandleAddParameter(object e, EventArgs f)
        {
            this.ParamTree.FocusedNodeChanged -= new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.OnFocusedNodeChanged);
            this.ParamTree.BeginUpdate();
            DeviceParameter parameter;
            parameter = new DeviceParameter();
            parameter.validateSettings();
            ((DeviceParametersGroup)parameter).name = this.CreateUniqueDescendantName();
            parameter.list = this.GetSelectedDevPrmsType();
            TreeListNode node;
            // Here the parent is the focused node's parent, so with a root-level group focused the
            // parameter goes to root level, not into that group.
            node = this.ParamTree.AppendNode((object)parameter, this.ParamTree.FocusedNode == null ? (TreeListNode)null : this.ParamTree.FocusedNode.ParentNode);
            // Only when the sender is CopyButton is the new node moved to the focused node's
            // index, placing it just before the focused node. Any other sender leaves it last
            // among its siblings.
            if (e == (object)this.CopyButton && this.ParamTree.FocusedNode != null)
                this.ParamTree.SetNodeIndex(node, this.ParamTree.GetNodeIndex(this.ParamTree.FocusedNode));
            node.Tag = (object)parameter;
            node.SetValue((object)this.captionColumn, (object)((DeviceParametersGroup)parameter).caption);
            node.SetValue((object)this.nameColumn, (object)((DeviceParametersGroup)parameter).name);
            node.SetValue((object)this.expressionColumn, (object)parameter.expression);
            node.SetValue((object)this.typeColumn, (object)parameter.type);
            node.SetValue((object)this.listColumn, (object)parameter.list);
            // Unlike HandleAddNode, the alias column is also filled here.
            node.SetValue((object)this.aliasColumn, (object)parameter.alias);
            this.ParamTree.Selection.Clear();
            this.ParamTree.EndUpdate();
            this.SearchEdit.EditValueChanged -= new EventHandler(this.OnFilterSettingChanged);
            ((Control)this.SearchEdit).Text = string.Empty;
            this.SearchEdit.EditValueChanged += new EventHandler(this.OnFilterSettingChanged);
            if (parameter.list == DevPrmsType.Constant && !this.ConstantCheck.Checked)
            {
                this.ConstantCheck.CheckedChanged -= new EventHandler(this.OnFilterSettingChanged);
                this.ConstantCheck.Checked = true;
                this.ConstantCheck.CheckedChanged += new EventHandler(this.OnFilterSettingChanged);
            }
            this.ParamTree.FocusedNode = node;
            this.ParamTree.FocusedColumn = this.captionColumn;
            this.UpdateTreeState(false);
            this.ParamTree.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.OnFocusedNodeChanged);
            this.RefreshPropertiesSheet();
            this.ParamTree.ShowEditor();
        }

        /// <summary>
        /// Keyboard shortcuts: Alt+Up and Alt+Down move the focused node, Ctrl plus N, G, C, X or V
        /// click the matching controls, and Ctrl+Shift+V clicks the paste-special item. Unhandled
        /// keys leave f.Handled false.
        /// </summary>
        private void HandleKeyDown(object e, KeyEventArgs f)
        {
            Keys key = f.KeyCode;
            switch (key)
            {
                case Keys.Up:
                    if (f.Alt)
                    {
                        this.MoveNodeUp();
                        f.Handled = true;
                        break;
                    }
                    break;
                case Keys.Down:
                    if (f.Alt)
                    {
                        this.MoveNodeDown();
                        f.Handled = true;
                        break;
                    }
                    break;
                case Keys.N:
                    if (f.Control)
                    {
                        this.DeleteButton.PerformClick();
                        f.Handled = true;
                        break;
                    }
                    break;
                case Keys.G:
                    if (f.Control)
                    {
                        this.ExpandButton.PerformClick();
                        f.Handled = true;
                        break;
                    }
                    break;
                case Keys.C:
                    if (f.Control)
                    {
                        this.copyItem.PerformClick();
                        f.Handled = true;
                        break;
                    }
                    break;
                case Keys.X:
                    if (f.Control)
                    {
                        this.cutItem.PerformClick();
                        f.Handled = true;
                        break;
                    }
                    break;
                case Keys.V:
                    if (f.Control)
                    {
                        if (f.Shift)
                            this.pasteSpecialItem.PerformClick();
                        else
                            this.pasteItem.PerformClick();
                        f.Handled = true;
                        break;
                    }
                    break;
                // Insert is always handled. With Ctrl it adds a group through HandleAddNode with a
                // null sender, which positions the group near the focused node.
                case Keys.Insert:
                    if (f.Control)
                        this.HandleAddNode((object)null, EventArgs.Empty);
                    else
                        this.CopyButton.PerformClick();
                    f.Handled = true;
                    break;
                case Keys.Delete:
                    this.CopyItem.PerformClick();
                    f.Handled = true;
                    break;
            }
        }

        /// <summary>
        /// Handles the up, down and delete buttons of an in-place button editor. Other button kinds
        /// are ignored.
        /// </summary>
        private void HandleButtonPressed(object e, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs f)
        {
            switch (f.Button.Kind)
            {
                case DevExpress.XtraEditors.Controls.ButtonPredefines.Up:
                    this.MoveNodeUp();
                    break;
                case DevExpress.XtraEditors.Controls.ButtonPredefines.Down:
                    this.MoveNodeDown();
                    break;
                case DevExpress.XtraEditors.Controls.ButtonPredefines.Delete:
                    // Deletion is refused when any child of the focused node has byElementSelector
                    // set.
                    bool flag = this.ParamTree.FocusedNode.Nodes.Select<TreeListNode, DeviceParameter>((Func<TreeListNode, DeviceParameter>)(x => x.Tag as DeviceParameter)).Any<DeviceParameter>((Func<DeviceParameter, bool>)(t => t.byElementSelector));
                    if (flag)
                        break;
                    this.ParamTree.BeginUpdate();
                    // If the focused node is the only child of its group, focus moves to the group
                    // first, so the group is deleted together with it and no empty group is left.
                    if (this.ParamTree.FocusedNode.ParentNode != null && this.ParamTree.FocusedNode.ParentNode.Nodes.Count <= 1)
                        this.ParamTree.FocusedNode = this.ParamTree.FocusedNode.ParentNode;
                    this.ParamTree.DeleteNode(this.ParamTree.FocusedNode);
                    this.ParamTree.EndUpdate();
                    break;
            }
        }

        /// <summary>
        /// Moves the focused node one visible step down. A child can move out of its group, and a
        /// parameter can move into the next group.
        /// </summary>
        private void MoveNodeDown()
        {
            if (this.ParamTree.FocusedNode == null || !this.ParamTree.FocusedNode.Visible)
                return;
            // Parameters marked byDesigner cannot be moved.
            if (this.ParamTree.FocusedNode.Tag is DeviceParameter parameter && parameter.byDesigner)
                return;
            // Commits any open cell edit before nodes are moved.
            this.ParamTree.PostEditor();
            this.ParamTree.BeginUpdate();
            var nextVisibleNode = ParamTree.FocusedNode.NextVisibleNode;
            // This branch runs for the last child of a group, whose next visible node is either
            // missing or at root level. The child is lifted to root level at that next node's
            // index. Example: if group G is at root index 2 and the next root P is at index 3, the
            // child takes index 3 and P shifts down, leaving the child directly after G.
            if (ParamTree.FocusedNode.ParentNode != null && (nextVisibleNode == null || nextVisibleNode.ParentNode == null))
            {
                TreeListNode parentNode = this.ParamTree.FocusedNode.ParentNode;
                var nodeIndex = ParamTree.GetNodeIndex(nextVisibleNode);
                this.ParamTree.MoveNode(this.ParamTree.FocusedNode, (TreeListNode)null, true);
                // A negative index leaves the lifted node appended at the end of the roots; this
                // is the case where nothing follows the group.
                if (nodeIndex >= 0)
                    this.ParamTree.SetNodeIndex(this.ParamTree.FocusedNode, nodeIndex);

                // If the lifted node was the group's last child, the now-empty group is deleted.
                if (parentNode.Nodes.Count == 0)
                    this.ParamTree.DeleteNode(parentNode);
            }
            else if (nextVisibleNode != null)
            {
                if (ParamTree.FocusedNode.ParentNode == null)
                {
                    // For a root node whose next visible node is a child, the root is an expanded
                    // group and that child is its own first child. The target becomes the group's
                    // next root sibling, so the group moves past its whole contents.
                    if (nextVisibleNode.ParentNode != null)
                    {
                        nextVisibleNode = nextVisibleNode.ParentNode.NextNode;
                    }
                }
                if (nextVisibleNode != null)
                {
                    // A parameter moving onto a plain group (a tag that is not a DeviceParameter)
                    // enters that group as its first child. Otherwise the node takes the next
                    // node's index, which swaps the two.
                    if (this.ParamTree.FocusedNode.Tag is DeviceParameter && !(nextVisibleNode.Tag is DeviceParameter))
                    {
                        this.ParamTree.MoveNode(this.ParamTree.FocusedNode, nextVisibleNode, true);
                        this.ParamTree.SetNodeIndex(this.ParamTree.FocusedNode, 0);
                        this.ParamTree.MakeNodeVisible(this.ParamTree.FocusedNode);
                    }
                    else
                        this.ParamTree.SetNodeIndex(this.ParamTree.FocusedNode, this.ParamTree.GetNodeIndex(nextVisibleNode));
                }
            }
            this.ParamTree.EndUpdate();
        }

        /// <summary>
        /// Moves the focused node one visible step up. This mirrors MoveNodeDown, with a child
        /// leaving its group at the top and a parameter entering the previous group at the bottom.
        /// </summary>
        private void MoveNodeUp()
        {
            if (this.ParamTree.FocusedNode == null || !this.ParamTree.FocusedNode.Visible)
                return;
            if (this.ParamTree.FocusedNode.Tag is DeviceParameter parameter && parameter.byDesigner)
                return;
            this.ParamTree.PostEditor();
            this.ParamTree.BeginUpdate();
            TreeListNode prevVisibleNode = ParamTree.FocusedNode.PrevVisibleNode;
            if (prevVisibleNode != null)
            {
                // A child whose previous visible node is at root level is the first child of its
                // group. It is lifted to root level at that root node's index, which places it
                // just before the group.
                if (ParamTree.FocusedNode.ParentNode != null && prevVisibleNode.ParentNode == null)
                {
                    TreeListNode parentNode = this.ParamTree.FocusedNode.ParentNode;
                    int nodeIndex = this.ParamTree.GetNodeIndex(prevVisibleNode);
                    this.ParamTree.MoveNode(this.ParamTree.FocusedNode, (TreeListNode)null, true);
                    this.ParamTree.SetNodeIndex(this.ParamTree.FocusedNode, nodeIndex);
                    // If the lift empties the group, the node at prevVisibleNode is deleted; for a
                    // first child that node is the group itself.
                    if (parentNode.Nodes.Count == 0)
                        this.ParamTree.DeleteNode(prevVisibleNode);
                }
                else
                {
                    if (ParamTree.FocusedNode.ParentNode == null)
                    {
                        // For a root node whose previous visible node is a child, the target
                        // becomes that child's parent, so the node steps over the whole expanded
                        // group above it.
                        if (prevVisibleNode.ParentNode != null)
                        {
                            prevVisibleNode = prevVisibleNode.ParentNode;
                        }
                    }
                    // A parameter moving onto a plain group is appended to that group as its last
                    // child, since no index is set. Otherwise it takes the previous node's index,
                    // which swaps the two.
                    if (this.ParamTree.FocusedNode.Tag is DeviceParameter && !(prevVisibleNode.Tag is DeviceParameter))
                    {
                        this.ParamTree.MoveNode(this.ParamTree.FocusedNode, prevVisibleNode, true);
                        this.ParamTree.MakeNodeVisible(this.ParamTree.FocusedNode);
                    }
                    else
                        this.ParamTree.SetNodeIndex(this.ParamTree.FocusedNode, this.ParamTree.GetNodeIndex(prevVisibleNode));
                }
            }
            this.ParamTree.EndUpdate();
        }
    }
}
