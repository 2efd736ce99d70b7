/*
 * Keeps the parameter tree and the designerParams list in step: tree nodes map back to params
 * through the button and guid columns, edits from the settings controls are written into the
 * focused expression, and param button presses add, delete or reorder expressions. After each add,
 * delete or move, the list is handed to the Synchronizer and merged with its grpsAndPrms through
 * mergeLists. RestoreTreeState acts only while isDirty is set and reapplies stored expansion and
 * the selection held in selectedParamGuid. Handlers that would re-enter during programmatic
 * changes are unhooked around those changes and hooked back afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.Classes;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraTreeList.Nodes;
using AutoGRAPHShell.Modules.DeviceDataHandler;
using AutoGRAPHShell.Modules.DeviceDataHandler.DesignerWizards;
using AutoGRAPHShell.UI.Modules.DeviceDataHandler.DesignerWizards;
using AutoGRAPHShell.UI.Modules.DeviceDataHandler.DesignerWizards.DesignerMainSettings;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DryIoc;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler
{
  public partial class DesignerPanel : ModuleControl, IWebLookups
  {
    /// <summary>
    /// Reapplies each param's NodeExpanded flag to the node whose key is its ParamGuid, skipping
    /// params with no node, then focuses the selectedParamGuid node in the edit column. Clearing
    /// isDirty first makes further calls do nothing until the flag is set again.
    /// </summary>
    private void RestoreTreeState(object e, EventArgs f)
    {
      if (!this.isDirty)
        return;
      this.isDirty = false;
      List<DesignerParam>.Enumerator enumerator = this.designerParams.GetEnumerator();
      try
      {
        while (enumerator.MoveNext())
        {
          DesignerParam current = enumerator.Current;
          TreeListNode nodeByKeyId = this.paramTree.FindNodeByKeyID((object) current.ParamGuid);
          if (nodeByKeyId != null)
            nodeByKeyId.Expanded = current.NodeExpanded;
        }
      }
      finally
      {
        enumerator.Dispose();
      }
      TreeListNode key = this.paramTree.FindNodeByKeyID((object) this.selectedParamGuid);
      if (key != null)
      {
        this.paramTree.FocusedNode = key;
        this.paramTree.FocusedColumn = this.editColumn;
        this.paramTree.MakeNodeVisible(key);
        this.paramTree.TopVisibleNodeIndex = 0;
      }
    }

    /// <summary>
    /// Returns null for a null node or one whose button column holds no ParamType; expression nodes
    /// are looked up with GetExpressionByGuid and all other nodes with GetParamByGuid, both keyed
    /// by the guid column value.
    /// </summary>
    private DesignerParam GetParamFromNode(TreeListNode e)
    {
      if (e == null || !(e.GetValue((object) this.buttonColumn) is ParamType))
        return (DesignerParam) null;
      if ((ParamType) e.GetValue((object) this.buttonColumn) != ParamType.Expression)
        return DesignerParamListExtenders.GetParamByGuid(this.designerParams, (Guid) e.GetValue((object) this.guidColumn));
      return (DesignerParam) DesignerParamListExtenders.GetExpressionByGuid(this.designerParams, (Guid) e.GetValue((object) this.guidColumn));
    }

    /// <summary>
    /// Only a DesignerParamExpression receives editor state; group nodes and unmatched nodes are
    /// left untouched. Linked additional types are checked first so the list rebuilt below already
    /// includes them.
    /// </summary>
    private void SaveNodeSettings(TreeListNode e)
    {
      if (e == null || !(this.GetParamFromNode(e) is DesignerParamExpression designerParamExpression))
        return;
      this.CheckLinkedAdditionalTypes();
      designerParamExpression.GraphColor = (int) this.colorEdit.EditValue;
      // If several BasicUC controls sit in scrollHost, the settings of the last one win.
      foreach (Control control in this.scrollHost.Controls)
      {
        if (control is BasicUC)
          designerParamExpression.Settings = (control as BasicUC).GetSettings();
      }
      if (this.editPanel.Controls.Count > 0)
        designerParamExpression.MainSettings = (this.editPanel.Controls[0] as BasicMainSettingsUC).GetSettings();
      // The decimal editor value is cast to int, so a fractional thickness such as 2.7 is stored
      // as 2.
      if (this.thicknessEdit.Visible)
        designerParamExpression.Thickness = (int) (decimal) this.thicknessEdit.EditValue;
      // The list is cleared and rebuilt from the checked items, so any type that is unchecked in
      // the editor is removed from the expression.
      designerParamExpression.AdditionalParamTypeList.Clear();
      foreach (CheckedListBoxItem checkedListBoxItem in this.additionalTypesEdit.Properties.Items)
      {
        if (checkedListBoxItem.CheckState == CheckState.Checked)
          designerParamExpression.AdditionalParamTypeList.Add((AdditionalParamType) checkedListBoxItem.Value);
      }
      // Only data channel expressions of the driving quality kind copy lastTabIndex from the first
      // scrollHost control into pendingCount, and only when that control is a DrivingQualityUC.
      if (designerParamExpression.ParamGroupType != ParamGroupType.DataChannel || designerParamExpression.CommonChildType != CommonChildType.DrivingQuality || this.scrollHost.Controls.Count <= 0)
        return;
      DrivingQualityUC drivingQualityUc = this.scrollHost.Controls[0] as DrivingQualityUC;
      if (drivingQualityUc != null)
        this.pendingCount = drivingQualityUc.lastTabIndex;
    }

    private void OnAdditionalTypesChanged(object e, EventArgs f)
    {
      this.CheckLinkedAdditionalTypes();
    }

    /// <summary>
    /// Checks every linked type of each checked item, when that type is present in the list. The
    /// items are walked once in order, so a type checked here has its own links followed only if it
    /// comes later in the list. The handler is removed so setting CheckState does not re-enter
    /// through OnAdditionalTypesChanged.
    /// </summary>
    private void CheckLinkedAdditionalTypes()
    {
      int index1 = -1;
      this.additionalTypesEdit.EditValueChanged -= new EventHandler(this.OnAdditionalTypesChanged);
      foreach (CheckedListBoxItem checkedListBoxItem in this.additionalTypesEdit.Properties.Items)
      {
        if (checkedListBoxItem.CheckState == CheckState.Checked)
        {
          foreach (AdditionalParamType linkedAdditionalType in AdditionalParamList.GetLinkedAdditionalTypes((AdditionalParamType) checkedListBoxItem.Value))
          {
            if (((ListBoxItemCollection) this.additionalTypesEdit.Properties.Items).Contains((object) linkedAdditionalType))
            {
              index1 = ((ListBoxItemCollection) this.additionalTypesEdit.Properties.Items).IndexOf((object) linkedAdditionalType);
              if (index1 > -1)
                this.additionalTypesEdit.Properties.Items[index1].CheckState = CheckState.Checked;
            }
          }
        }
      }
      this.additionalTypesEdit.EditValueChanged += new EventHandler(this.OnAdditionalTypesChanged);
    }

    /// <summary>
    /// A name already typed into the expression editor is kept; e is written only when the editor
    /// value is null or empty.
    /// </summary>
    private void SetDefaultExpressionName(string e)
    {
      if (!string.IsNullOrEmpty((string) this.expressionEdit.EditValue))
        return;
      this.expressionEdit.EditValue = (object) e;
    }

    private void SetSettingsVisible(bool e)
    {
      this.settingsLayoutItem.Visibility = e ? LayoutVisibility.Always : LayoutVisibility.Never;
    }

    /// <summary>
    /// OK syncs the focused param, Up moves it earlier, Plus adds an expression to its group and
    /// Delete removes the focused expression.
    /// </summary>
    private void OnParamButtonPressed(object e, ButtonPressedEventArgs f)
    {
      switch (f.Button.Kind)
      {
        case ButtonPredefines.OK:
          this.SyncFocusedParam();
          break;
        case ButtonPredefines.Up:
          this.MoveParamUp();
          break;
        case ButtonPredefines.Plus:
          DesignerParam focusedParam = this.GetParamFromNode(this.paramTree.FocusedNode);
          // The Trips group takes no new expression once it holds more than three, so it tops out
          // at four.
          if (focusedParam.ParamGroupType == ParamGroupType.Trips && DesignerParamListExtenders.GetExpressionListByType(this.designerParams, ParamGroupType.Trips).Count > 3)
            break;
          DesignerParam groupParam = DesignerParamListExtenders.GetParamByType(this.designerParams, focusedParam.ParamGroupType);
          // The new expression's names join a prefix and the index from FindNewIndex with a space,
          // e.g. index 3 gives "<prefix> 3", and its identifier joins the group type name and
          // index, e.g. "Trips3".
          string prefix = DesignerParamListExtenders.GetNewNamePrefix(GlobalSettings.CommonFields, groupParam.ParamGroupType);
          int newIndex = DesignerParam.FindNewIndex(this.designerParams, this.Synchronizer, groupParam.ParamGroupType, prefix);
          this.designerParams.Add((DesignerParam) new DesignerParamExpression(groupParam.ParamGuid, groupParam.ParamGroupType, ((IResolverContext) GlobalSettings.Container).WithCurrentScope(((IResolverContext) GlobalSettings.Container).CurrentScope).Resolve<ILocale>(IfUnresolved.Throw).Locale, DesignerParamListExtenders.GetIndividualDefaultPrefix(groupParam.ParamGroupType) + " " + newIndex.ToString(), prefix + " " + newIndex.ToString(), (string) null, (string) null, (string) null, groupParam.ParamGroupType.ToString() + newIndex.ToString())
          {
            // The colour is picked by getUniqueColor against colours already used in the same
            // group; units are set only for the Consumption group and are null otherwise.
            GraphColor = AGInterfaces.ColorProps.getUniqueColor(this.designerParams.Where<DesignerParam>(p => p.ParamGroupType == groupParam.ParamGroupType).Select<DesignerParam, int>(p => p.GraphColor), AGInterfaces.ColorProps.normalClorArray),
            Units = focusedParam.ParamGroupType == ParamGroupType.Consumption ? new MultiCaption(StringDecoder.DecodeString("", 62983), StringDecoder.DecodeString("", 61601), StringDecoder.DecodeString("", 61335), StringDecoder.DecodeString("", 58181), StringDecoder.DecodeString("", 61601), StringDecoder.DecodeString("", 61601)).CreateStore() : null
          });
          // The new expression was appended, so the last item is it, and its guid becomes the
          // selection to restore.
          this.selectedParamGuid = this.designerParams.Last<DesignerParam>().ParamGuid;
          this.RefreshGlobalParamsList();
          this.Synchronizer.designerParamsList = this.designerParams;
          AutoGRAPHShell.Modules.DeviceDataHandler.DeviceDataHandlerSynchronizer.mergeLists(this.Synchronizer.designerParamsList, this.Synchronizer.grpsAndPrms, (AGInterfaces.IAutoGRAPHShell) this.Shell);
          break;
        case ButtonPredefines.Delete:
          DesignerParam designerParam = this.GetParamFromNode(this.paramTree.FocusedNode);
          if (!(designerParam is DesignerParamExpression designerParamExpression))
            break;
          // A non-null result lists the places that still use the expression; the warning appends
          // each non-null link followed by a semicolon and deletion is abandoned.
          List<string> list = DesignerParamListExtenders.CheckIsParamUsed(this.designerParams, designerParamExpression);
          if (list != null)
          {
            DevExpress.XtraEditors.XtraMessageBox.Show(str_ParameterHasLinks + list.Aggregate<string, string>(string.Empty, (Func<string, string, string>) ((text, link) => text + (link == null ? "" : " " + link + ";"))), str_Warning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            break;
          }
          // Selection moves to the next sibling, else the previous one, else the parent group when
          // the expression was the only child.
          TreeListNode nextNode = this.paramTree.FocusedNode.NextNode ?? this.paramTree.FocusedNode.PrevNode;
          if (nextNode == null)
            this.selectedParamGuid = designerParamExpression.ParentGuid;
          else if (this.GetParamFromNode(nextNode) != null)
            this.selectedParamGuid = this.GetParamFromNode(nextNode).ParamGuid;
          DesignerParamListExtenders.DeleteParam(this.designerParams, designerParam as DesignerParamExpression);
          this.RefreshGlobalParamsList();
          this.Synchronizer.designerParamsList = this.designerParams;
          AutoGRAPHShell.Modules.DeviceDataHandler.DeviceDataHandlerSynchronizer.mergeLists(this.Synchronizer.designerParamsList, this.Synchronizer.grpsAndPrms, (AGInterfaces.IAutoGRAPHShell) this.Shell);
          break;
      }
    }

    /// <summary>
    /// Swaps the focused expression with the nearest earlier param of the same group type, provided
    /// that one is also an expression; DataChannel expressions and group params never move.
    /// Example: for [G, A, B] with B focused, index1 is 2 and index2 is 1, and the steps below
    /// yield [G, B, A].
    /// </summary>
    private void MoveParamUp()
    {
      DesignerParam treeParam = this.GetParamFromNode(this.paramTree.FocusedNode);
      if (treeParam.ParamGroupType == ParamGroupType.DataChannel || !(treeParam is DesignerParamExpression))
        return;
      int index1 = this.designerParams.IndexOf(treeParam);
      // Searches backward from the position just before the focused param for the nearest earlier
      // member of its group.
      int index2 = this.designerParams.FindLastIndex(this.designerParams.IndexOf(treeParam) - 1, p => p.ParamGroupType == treeParam.ParamGroupType);
      if (index2 == -1)
        return;
      DesignerParam designerParam = this.designerParams[index2];
      if (!(designerParam is DesignerParamExpression))
        return;
      // Focus-change handling is detached while nodes are reordered and refocused, and reattached
      // at the end.
      this.paramTree.FocusedNodeChanged -= new FocusedNodeChangedEventHandler(this.OnFocusedNodeChanged);
      this.designerParams.Remove(treeParam);
      this.designerParams.Remove(designerParam);
      // The lower index is refilled first; since index2 is below index1, index1 stays valid for
      // the second insert.
      this.designerParams.Insert(index2, treeParam);
      this.designerParams.Insert(index1, designerParam);
      this.selectedParamGuid = treeParam.ParamGuid;
      TreeListNode nodeByKeyId = this.paramTree.FindNodeByKeyID((object) this.selectedParamGuid);
      this.paramTree.SetNodeIndex(nodeByKeyId, this.paramTree.GetNodeIndex(nodeByKeyId));
      this.paramTree.FocusedNode = nodeByKeyId;
      this.Synchronizer.designerParamsList = this.designerParams;
      AutoGRAPHShell.Modules.DeviceDataHandler.DeviceDataHandlerSynchronizer.mergeLists(this.Synchronizer.designerParamsList, this.Synchronizer.grpsAndPrms, (AGInterfaces.IAutoGRAPHShell) this.Shell);
      this.paramTree.FocusedNodeChanged += new FocusedNodeChangedEventHandler(this.OnFocusedNodeChanged);
    }
  }
}
