/*
 * Wires keyboard, click and menu events of the stages grid to navigation. Enter, Ctrl-click and
 * two bar items all go through ApplyFocusedStagePosition, which reads the focused StatusStage row,
 * stores its start or end file ID and time in stagePosition and passes them to the shell viewer.
 * The other handlers refresh menu enablement from focus and selection, collapse groups while
 * keeping the focused row, and rebuild the parameter tree.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.Modules.StagesViewer;
using DevExpress.Data;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.BandedGrid.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraPrinting;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Menu;

namespace AutoGRAPHShell.UI.Modules.StagesViewer
{
  public partial class StagesViewerControl : UserControl
  {
    /// <summary>
    /// Enter moves to the focused stage, and holding Ctrl selects type2, the end point. Ctrl+C
    /// clicks the copy button. Any other key returns early, so Handled stays false and the grid
    /// keeps its default handling.
    /// </summary>
    private void HandleKeyDown(object e, KeyEventArgs f)
    {
      Keys keyCode = f.KeyCode;
      if (keyCode != Keys.Return)
      {
        if (keyCode != Keys.C)
          return;
        if (!f.Modifiers.HasFlag((Enum) Keys.Control))
          return;
        this.copyButton.PerformClick();
      }
      else
        this.ApplyFocusedStagePosition((GridControl) e, f.Control ? AGInterfaces.PositionType.type2 : AGInterfaces.PositionType.type1);
      f.Handled = true;
    }

    /// <summary>
    /// EventArgs carries no key state, so ModifierKeys is read when the event fires: Ctrl held
    /// selects the end point, otherwise the start.
    /// </summary>
    private void HandleCtrlClick(object e, EventArgs f) => this.ApplyFocusedStagePosition((GridControl) e, ModifierKeys.HasFlag((Enum) Keys.Control) ? AGInterfaces.PositionType.type2 : AGInterfaces.PositionType.type1);

    /// <summary>
    /// addBandItem selects the end position and any other item the start, always on the main
    /// gridControl.
    /// </summary>
    private void HandleStartEndItemClick(object e, ItemClickEventArgs f) => this.ApplyFocusedStagePosition(this.gridControl, f.Item == (BarItem) this.addBandItem ? AGInterfaces.PositionType.type2 : AGInterfaces.PositionType.type1);

    private void ApplyFocusedStagePosition(GridControl e, AGInterfaces.PositionType f)
    {
      // Only a StatusStage array is handled. Any other data source, or a focused group row that is
      // not a data row, makes this return without doing anything.
      StatusStage[] source = e.DataSource as StatusStage[];
      if (source == null)
        return;
      GridView grdiw = (GridView) e.FocusedView;
      if (!grdiw.IsDataRow(grdiw.FocusedRowHandle))
        return;
      // Row handles follow the displayed order after sorting and grouping, so the handle is mapped
      // back to an index into source. For example, handle 0 in a sorted view may point to
      // source[5]. A negative index means there is no backing record.
      int dataSourceRowIndex = this.bandedGridView.GetDataSourceRowIndex(grdiw.FocusedRowHandle);
      if (dataSourceRowIndex < 0)
        return;
      // type1 takes the stage's start file and time, and every other value takes its end. The
      // stored pair is then handed to the viewer together with the same type.
      if (f == AGInterfaces.PositionType.type1)
        this.stagePosition.Set(source[dataSourceRowIndex].startFileID, source[dataSourceRowIndex].startDateTime);
      else
        this.stagePosition.Set(source[dataSourceRowIndex].endFileID, source[dataSourceRowIndex].endDateTime);
      ((AGInterfaces.UI.ModuleProviders.IViewerProvider)this.Shell.Viewer).SetCurrentEntry(this.stagePosition.FileId, this.stagePosition.DateTime, f);
    }

    private void UpdateButtonStates(object e, EventArgs f)
    {
      GridView focusedView = (GridView) this.gridControl.FocusedView;
      // The position items need a focused data row. Copy and filter need at least one selected
      // row. moveDownItem and bandMenuItem need stageData with a non-null stage array.
      bool enabled = focusedView.IsDataRow(focusedView.FocusedRowHandle);
      this.addColumnItem.Enabled = enabled;
      this.addBandItem.Enabled = enabled;
      Array[] arrayArray = this.stageData != null ? (Array[]) this.stageData.stage : (Array[]) null;
      this.stagesSubMenu.Enabled = this.GroupStages;
      this.copyButton.Enabled = focusedView.SelectedRowsCount > 0;
      this.moveDownItem.Enabled = arrayArray != null;
      this.bandMenuItem.Enabled = arrayArray != null;
      this.filterMenuItem.Enabled = focusedView.SelectedRowsCount > 0;
    }

    private void ExecuteGridAction(object e, ItemClickEventArgs f)
    {
      // The focused handle is saved before collapsing, then reapplied and scrolled into view.
      // BeginUpdate/EndUpdate keep the grid from repainting between these steps.
      int focusedRowHandle = this.bandedGridView.FocusedRowHandle;
      this.bandedGridView.BeginUpdate();
      this.bandedGridView.CollapseAllGroups();
      this.bandedGridView.FocusedRowHandle = focusedRowHandle;
      this.bandedGridView.MakeRowVisible(focusedRowHandle);
      this.bandedGridView.EndUpdate();
    }

    private void LoadStageTree(ParamTabStages e, DevPrmsGroupInfo[] f)
    {
      List<SwitchTreeListNode> nodes = new List<SwitchTreeListNode>();
      int index = 1;
      if (f != null)
        BuildTreeNodes(e, f, nodes, ref index, 0);
      // When the rebuilt list matches switchNodes according to sameList, the tree is left as it
      // is, so focus and expansion are kept.
      if (CustomTreeListNode.sameList<SwitchTreeListNode>(nodes, this.switchNodes))
        return;
      // The focused node's groupName and name are saved to fields before the data source is
      // replaced.
      SwitchTreeListNode dataRecordByNode = (SwitchTreeListNode) this.parameterTree.GetDataRecordByNode(this.parameterTree.FocusedNode);
      if (dataRecordByNode != null)
      {
        this.groupName = dataRecordByNode.groupName;
        this.parameterName = dataRecordByNode.name;
      }
      try
      {
        // Any exception from clearing is swallowed so the rebinding below still runs.
        this.parameterTree.Nodes.Clear();
      }
      catch
      {
      }
      this.parameterTree.DataSource = (object) nodes;
      this.parameterTree.ExpandAll();
    }
  }
}
