/*
 * Lets the user rearrange a tree of device parameters and the groups that hold them. Editor
 * buttons move the focused node up or down or delete it, a caption button edits a group's
 * multilingual caption in a dialog, and drag-over decides whether a drop is allowed. Nodes whose
 * DeviceParameter tag has byDesigner set are never moved. A parameter moves into or out of a group
 * depending on whether its visible neighbour is a root node. Tree changes are batched between
 * BeginUpdate and EndUpdate.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.Modules.DeviceDataHandler;
using AutoGRAPHShell.UI.Extenders;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler
{
  public partial class DeviceDataHandlerGrpComOptPrmsPropsSheet : ModuleControl, IWebLookups
  {
    private void OnEditorButtonPressed(object e, ButtonPressedEventArgs f)
    {
      switch (f.Button.Kind)
      {
        case ButtonPredefines.Minus:
          MoveNodeUp();
          break;
        case ButtonPredefines.Plus:
          MoveNodeDown();
          break;
        case ButtonPredefines.Delete:
          // Deletion is refused when any child of the focused node is a designer parameter.
          if (!ParamTree.FocusedNode.Nodes.Select(n => n.Tag as DeviceParameter).Any(cst => cst != null && cst.byDesigner))
          {
            TreeList treeList = ParamTree;
            treeList.BeginUpdate();
            // Climbs while the focused node is its parent's only child, so no empty group is left
            // behind; deleting a lone parameter removes its group, and the group's parent too if
            // that is also an only child.
            while (ParamTree.FocusedNode.ParentNode != null && ParamTree.FocusedNode.ParentNode.Nodes.Count <= 1)
            {
              ParamTree.FocusedNode = ParamTree.FocusedNode.ParentNode;
            }
            ParamTree.DeleteNode(ParamTree.FocusedNode);
            ParamTree.EndUpdate();
            break;
          }
          break;
      }
    }

    private void MoveNodeDown()
    {
      if (ParamTree.FocusedNode == null || !ParamTree.FocusedNode.Visible)
        return;
      DeviceParameter deviceParameter1 = ParamTree.FocusedNode.Tag as DeviceParameter;
      if (deviceParameter1 != null && deviceParameter1.byDesigner)
        return;
      // Commits any open cell edit before the node changes position.
      ParamTree.PostEditor();
      TreeListNode nextVisibleNode = ParamTree.FocusedNode.NextVisibleNode;
      ParamTree.BeginUpdate();
      // The focused node is a group member with no group member below it, so it leaves the group
      // and goes to root level at the next node's index; the index is only applied when it is
      // non-negative.
      if (ParamTree.FocusedNode.ParentNode != null && (nextVisibleNode == null || nextVisibleNode.ParentNode == null))
      {
        TreeListNode parentNode = ParamTree.FocusedNode.ParentNode;
        int nodeIndex = ParamTree.GetNodeIndex(nextVisibleNode);
        ParamTree.MoveNode(ParamTree.FocusedNode, null, true);
        if (nodeIndex >= 0)
          ParamTree.SetNodeIndex(ParamTree.FocusedNode, nodeIndex);
        // A group emptied by the move is removed.
        if (parentNode.Nodes.Count == 0)
          ParamTree.DeleteNode(parentNode);
      }
      else if (nextVisibleNode != null)
      {
        // A root node whose next visible node is inside an expanded group skips past that group's
        // children to the group's next sibling.
        if (ParamTree.FocusedNode.ParentNode == null && nextVisibleNode.ParentNode != null)
          nextVisibleNode = nextVisibleNode.ParentNode.NextNode;
        if (nextVisibleNode != null)
        {
          // A parameter moving onto a group node enters it as its first child.
          if (ParamTree.FocusedNode.Tag is DeviceParameter && !(nextVisibleNode.Tag is DeviceParameter))
          {
            ParamTree.MoveNode(ParamTree.FocusedNode, nextVisibleNode, true);
            ParamTree.SetNodeIndex(ParamTree.FocusedNode, 0);
            ParamTree.MakeNodeVisible(ParamTree.FocusedNode);
          }
          else
          {
            // Otherwise the node takes its neighbour's index among the siblings, which moves it
            // down one place.
            ParamTree.SetNodeIndex(ParamTree.FocusedNode, ParamTree.GetNodeIndex(nextVisibleNode));
          }
        }
      }
      ParamTree.EndUpdate();
    }

    private void MoveNodeUp()
    {
      if (ParamTree.FocusedNode == null || !ParamTree.FocusedNode.Visible)
        return;
      DeviceParameter deviceParameter1 = ParamTree.FocusedNode.Tag as DeviceParameter;
      if (deviceParameter1 != null && deviceParameter1.byDesigner)
        return;
      ParamTree.PostEditor();
      ParamTree.BeginUpdate();
      TreeListNode prevVisibleNode = ParamTree.FocusedNode.PrevVisibleNode;
      if (prevVisibleNode != null)
      {
        // The focused node is the first child of a root group, so it leaves the group and goes to
        // root level at the group's index, placing it just above the group.
        if (ParamTree.FocusedNode.ParentNode != null && prevVisibleNode.ParentNode == null)
        {
          TreeListNode parentNode = ParamTree.FocusedNode.ParentNode;
          int nodeIndex = ParamTree.GetNodeIndex(prevVisibleNode);
          ParamTree.MoveNode(ParamTree.FocusedNode, null, true);
          ParamTree.SetNodeIndex(ParamTree.FocusedNode, nodeIndex);
          // When the group is left empty, prevVisibleNode is that group, so the empty group is
          // deleted.
          if (parentNode.Nodes.Count == 0)
            ParamTree.DeleteNode(prevVisibleNode);
        }
        else
        {
          // A root node whose previous visible node is inside an expanded group targets that group
          // instead.
          if (ParamTree.FocusedNode.ParentNode == null && prevVisibleNode.ParentNode != null)
            prevVisibleNode = prevVisibleNode.ParentNode;
          if (ParamTree.FocusedNode.Tag is DeviceParameter && !(prevVisibleNode.Tag is DeviceParameter))
          {
            ParamTree.MoveNode(ParamTree.FocusedNode, prevVisibleNode, true);
            ParamTree.MakeNodeVisible(ParamTree.FocusedNode);
          }
          else
          {
            ParamTree.SetNodeIndex(ParamTree.FocusedNode, ParamTree.GetNodeIndex(prevVisibleNode));
          }
        }
      }
      ParamTree.EndUpdate();
    }

    /// <summary>
    /// Reacts only to the Close-kind button; the cast requires the focused node's tag to be a
    /// DeviceParametersGroup.
    /// </summary>
    private void OnEditCaptionButtonPressed(object e, ButtonPressedEventArgs f)
    {
      if (ParamTree.FocusedNode == null || f.Button.Kind != ButtonPredefines.Close)
        return;
      DeviceParametersGroup tag = (DeviceParametersGroup) ParamTree.FocusedNode.Tag;
      // The pending edit is committed and the editor hidden before the modal dialog opens.
      ParamTree.PostEditor();
      ParamTree.HideEditor();
      DeviceMultiCaption deviceMultiCaption = new DeviceMultiCaption(tag.name);
      deviceMultiCaption.LoadMultiCaption(tag.description);
      ConstructorEditCaptionForm editCaptionForm = new ConstructorEditCaptionForm()
      {
        RightToLeft = RightToLeft
      };
      TranslateExtendersUi.TranslateForm(editCaptionForm);
      editCaptionForm.multiCaption = deviceMultiCaption;
      editCaptionForm.ShowDialog(this);
      bool modified = editCaptionForm.modified;
      editCaptionForm.Dispose();
      if (!modified)
        return;
      // The description is written back only when the dialog reports a change, and the caption
      // cell is refreshed from the tag.
      tag.description = deviceMultiCaption.CreateStore();
      ParamTree.FocusedNode.SetValue(captionColumn, tag.caption);
    }

    private void OnNodeChanged(object e, NodeEventArgs f)
    {
      // Any node change recomputes node names in one batched update.
      ParamTree.BeginUpdate();
      SetNamesNodes();
      ParamTree.EndUpdate();
    }

    private TreeListNode GetNodeAtMouse(TreeList e)
    {
      // Hit-tests the current cursor position in the tree's client coordinates.
      return e.CalcHitInfo(e.PointToClient(Control.MousePosition)).Node;
    }

    private void OnDragOver(object e, DragEventArgs f)
    {
      TreeList treeList = (TreeList) e;
      // The effect starts as None, and becomes Move only for dragged tree nodes over a target node
      // that is not part of the current selection, so a selected node cannot be dropped onto
      // itself.
      f.Effect = DragDropEffects.None;
      if (!f.Data.GetDataPresent(typeof (TreeListNode)))
        return;
      TreeListNode targetNode = GetNodeAtMouse(treeList);
      if (targetNode == null || treeList.Selection.Cast<TreeListNode>().Any(cst => cst == targetNode))
        return;
      f.Effect = DragDropEffects.Move;
    }
  }
}
