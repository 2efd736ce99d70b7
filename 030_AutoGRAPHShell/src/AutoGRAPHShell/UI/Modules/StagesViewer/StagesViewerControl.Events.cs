/*
 * Event handlers for the stages grid and the parameter tree popup of this user control. A
 * right-click on the banded grid opens either a general column menu or a band/column edit menu;
 * for the edit menu it records the band or column under the cursor in currentBand or
 * currentColumn. Enter, double-click and menu items all go to SelectStageEntry, which reads the
 * focused StatusStage row and sends its start or end position to the shell viewer. The tree is
 * rebound only when its node list changes, and FocusMatchingNode then restores focus from the
 * saved group and parameter names. Refresh requests are debounced by a 200 ms timer that disposes
 * itself before the grid columns are rebuilt.
 */
using AGInterfaces;
using AGInterfaces.UI;
using AGInterfaces.UI.ModuleProviders;
using AutoGRAPHShell.Modules.StagesViewer;
using AutoGRAPHShell.UI.Modules.StagesViewer;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.BandedGrid.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace AutoGRAPHShell.UI.Modules.StagesViewer
{
    public partial class StagesViewerControl : UserControl
    {
        #region mouse click handler

        private void HandleGridRightClick(object sdr, MouseEventArgs e)
        {
            GridControl gridControl = (GridControl)sdr;
            // Both fields are cleared on every click, including non-right clicks, so a band or
            // column from an earlier click never carries over.
            this.currentBand = null;
            this.currentColumn = null;
            if (e.Button != MouseButtons.Right)
                return;

            // The lock item is available only while stages are not grouped.
            this.lockItem.Enabled = !this.GroupStagesChecked;

            // Outside column edit mode the general column menu opens wherever the click lands.
            if (!this.ColumnsEditCheckItem.Checked)
            {
                this.columnMenu.ShowPopup(gridControl.PointToScreen(e.Location));
                return;
            }
            /* BandsView */
            AdvBandedGridView givenView = gridControl
                          .GetViewAt(e.Location) as AdvBandedGridView;

            // Clicks on a view that is not an AdvBandedGridView show no menu.
            if (givenView == null)
                return;

            BandedGridHitInfo hitInfo = givenView.CalcHitInfo(e.Location);
            if (hitInfo == null)
                return;

            // Left-fixed bands and their columns can't be edited, so clicking them shows no menu
            // at all; any hit other than a column or band falls back to the general column menu.
            if (hitInfo.HitTest == BandedGridHitTest.Column)
            {
                if (hitInfo.Column.OwnerBand.Fixed == FixedStyle.Left)
                    return;
                else
                    this.addBandMenuItem.Caption = str_EditColumn;
            }
            else if (hitInfo.HitTest == BandedGridHitTest.Band)
            {
                if (hitInfo.Band.Fixed == FixedStyle.Left)
                    return;
                else
                    this.addBandMenuItem.Caption = str_EditBand;
            }
            else
            {
                columnMenu.ShowPopup(gridControl.PointToScreen(e.Location));
                return;
            }


            /* PopupMenu handle */

            if (hitInfo.HitTest == BandedGridHitTest.Column)
            {
                // Exactly one of currentColumn and currentBand is set here, and the other stays
                // null from the reset at the top, so the two fields show whether the band menu was
                // opened on a column or on a band.
                this.currentColumn = hitInfo.Column;
                this.deleteBandMenuItem.Caption = str_DeleteColumn;
            }
            else
            {
                this.currentBand = hitInfo.Band;
                this.deleteBandMenuItem.Caption = str_DeleteBand;
            }

            this.bandMenu.ShowPopup(gridControl.PointToScreen(e.Location));

        }

        private void OnReloadItemClick(object sdr, ItemClickEventArgs e)
        {

            // Makes the same call as the refresh timer tick, so a manual reload and a debounced
            // refresh rebuild the grid the same way.
            this.RefreshGridColumns(this.groupInfos, true, PositionType.First, true);
        }

        private void OnBindFocusedRowItemClick(object sdr, ItemClickEventArgs e)
        {
            // OnFocusedRowChanged is passed in as the focus handler for the rebuilt grouped grid.
            this.RebuildGroupedGrid(this.bandedGridView, new FocusedRowChangedEventHandler(this.OnFocusedRowChanged));

        }

        private void OnOptionalBandOneItemClick(object sdr, ItemClickEventArgs e)
        {
            this.gridBand.Visible = this.optionalBandOneItem.Checked;
        }

        private void OnOptionalBandTwoItemClick(object sdr, ItemClickEventArgs e)
        {

            this.descriptionBand.Visible = this.optionalBandTwoItem.Checked;
        }

        private void OnShowFooterItemClick(object sdr, ItemClickEventArgs e)
        {
            this.bandedGridView.OptionsView.ShowFooter = this.showFooterItem.Checked;
        }

        private void HandleGridKeyDown(object sdr, KeyEventArgs e)
        {
            Keys key = e.KeyCode;
            // Enter selects the start of the focused stage and Ctrl+Enter its end; Ctrl+C goes to
            // the copy item. Setting Handled keeps the grid from also applying its own handling of
            // these keys.
            if (key == Keys.Return) { this.SelectStageEntry((GridControl)sdr, e.Control ? PositionType.Last : PositionType.First); e.Handled = true; }
            else if (key == Keys.C && e.Modifiers.HasFlag(Keys.Control)) { this.copyItem.PerformClick(); e.Handled = true; }


        }


        private void OnGridDoubleClick(object sdr, EventArgs e)
        {
            // Plain EventArgs carries no key state, so the static Control.ModifierKeys is read at
            // the moment of the double-click to choose the end (Ctrl held) or the start.
            this.SelectStageEntry((GridControl)sdr,ModifierKeys.HasFlag(Keys.Control)?PositionType.Last : PositionType.First);
        }

        private void OnStartPositionItemClick(object sdr, ItemClickEventArgs e)
        {
            // Only the addBandItem entry selects the end position; any other item wired here
            // selects the start.
            this.SelectStageEntry(this.gridControl, e.Item == this.addBandItem ? PositionType.Last : PositionType.First);

        }
        /// <summary>
        /// Returns without action if the data source is not a StatusStage array, if the focused row
        /// is a group row, or if no data source index exists. The row handle is mapped to an array
        /// index because sorting and grouping reorder rows; for example, handle 0 after a sort may
        /// be element 5 of the array.
        /// </summary>
        private void SelectStageEntry(GridControl gridControl,PositionType type)
        {
            StatusStage[] dataSource = gridControl.DataSource as StatusStage[];
            if (dataSource == null)
                return;
            GridView view = (GridView)gridControl.FocusedView;
            if (!view.IsDataRow(view.FocusedRowHandle))
                return;
            int dataSourceRowIndex = this.bandedGridView.GetDataSourceRowIndex(view.FocusedRowHandle);
            if (dataSourceRowIndex < 0)
                return;
            // The position is stored in StagePosition first, and then its FileId and DateTime are
            // passed to the viewer with the same PositionType.
            if (type == PositionType.First)
                this.StagePosition.Set(dataSource[dataSourceRowIndex].startFileID, dataSource[dataSourceRowIndex].startDateTime);
            else
                this.StagePosition.Set(dataSource[dataSourceRowIndex].endFileID, dataSource[dataSourceRowIndex].endDateTime);

            ((IViewerProvider)this.Shell.Viewer).SetCurrentEntry(this.StagePosition.FileId, this.StagePosition.DateTime, type);
        }
        #endregion

        #region grid view

        private void OnViewActionItemClick(object sdr, ItemClickEventArgs e)
        {
            // The handle is saved before collapsing, then focus is restored to it and it is
            // scrolled into view. BeginUpdate/EndUpdate batch the changes into one repaint.
            int focusedRowHandle = this.bandedGridView.FocusedRowHandle;
            this.bandedGridView.BeginUpdate();
            this.bandedGridView.CollapseAllGroups();
            this.bandedGridView.FocusedRowHandle = focusedRowHandle;
            this.bandedGridView.MakeRowVisible(focusedRowHandle);
            this.bandedGridView.EndUpdate();
        }
        #endregion

        #region tree list events

        
        /// <summary>
        /// Node IDs start at 1 and the build starts at depth 0; with null parameter groups the list
        /// stays empty, which still clears the tree if it held nodes. Before rebinding, the focused
        /// node's group and parameter names are saved so FocusMatchingNode can restore the
        /// selection; errors while clearing nodes are swallowed.
        /// </summary>
        private void LoadStageTree(ParamTabStages tabStages, DevPrmsGroupInfo[] givenDevPrms)
        {
            List<SwitchTreeListNode> switchTreeListNodes = new List<SwitchTreeListNode>();
            int nextId = 1;


            if (givenDevPrms != null)
            {
                this.AddStageNodes(tabStages, givenDevPrms, switchTreeListNodes, ref nextId, 0);
            }
            // Skipping an unchanged list keeps the current focus and expansion intact across
            // repeated refreshes.
            if (SwitchTreeListNode.sameList(switchTreeListNodes, this.stageNodes) == false)
            {
                SwitchTreeListNode switchTreeListNode = (SwitchTreeListNode)this.parameterTreeList.GetDataRecordByNode(this.parameterTreeList.FocusedNode);
                if (switchTreeListNode != null)
                {
                    this.groupName = switchTreeListNode.groupName;
                    this.parameterName = switchTreeListNode.name;
                }
                try
                {
                    parameterTreeList.Nodes.Clear();
                }
                catch { }
                this.parameterTreeList.DataSource = switchTreeListNodes;
                this.parameterTreeList.ExpandAll();
            }
        }

        /// <summary>
        /// Caches the bound list in stageNodes, which LoadStageTree compares against next time.
        /// Focus goes first to the parameter with the saved name, then to the first parameter of
        /// the saved group, then to the first parameter in the list. For example, if the saved
        /// parameter is gone but its group remains, the group's first parameter is focused.
        /// </summary>
        private void FocusMatchingNode(object sdr, EventArgs e)
        {
            this.stageNodes = this.parameterTreeList.DataSource as List<SwitchTreeListNode>;
            if (this.stageNodes == null)
                return;
            SwitchTreeListNode switchTreeListNode2 = null;
            if (this.parameterName != null)
            {
                switchTreeListNode2 = this.stageNodes.FirstOrDefault((SwitchTreeListNode u) => !u.isGroup && u.name == this.parameterName);
            }
            if (switchTreeListNode2 == null && this.groupName != null)
            {
                switchTreeListNode2 = this.stageNodes.FirstOrDefault((SwitchTreeListNode u) => u.isGroup && u.groupName == this.groupName);
                if (switchTreeListNode2 != null)
                {
                    // The group node itself is never focused, only its first parameter; a group
                    // with no parameters leads to the final fallback.
                    switchTreeListNode2 = this.stageNodes.FirstOrDefault((SwitchTreeListNode u) => !u.isGroup && u.groupName == switchTreeListNode2.groupName);
                }
            }
            if (switchTreeListNode2 == null)
            {
                switchTreeListNode2 = this.stageNodes.FirstOrDefault((SwitchTreeListNode u) => !u.isGroup);
            }
            if (switchTreeListNode2 != null)
            {
                // The tree node is found by the record's ID; if no node matches, focus stays where
                // it is.
                TreeListNode treeListNode = this.parameterTreeList.FindNodeByKeyID(switchTreeListNode2.ID);
                if (treeListNode != null)
                {
                    this.parameterTreeList.FocusedNode = treeListNode;
                }
            }
        }

        private void OnFocusedNodeChanged(object sdr, FocusedNodeChangedEventArgs e)
        {

            // The focused node's record becomes the editor value, and OnCustomDisplayText formats
            // it for display.
            PresetsEditItem.EditValue = ((TreeList)sdr).GetDataRecordByNode(e.Node);

        }

        private void OnCustomDisplayText(object sdr, CustomDisplayTextEventArgs e) //CustomDisplay
        {
            if (!(e.Value is SwitchTreeListNode switchTreeListNode))
            {
                return;
            }

            // A group shows its description followed by " - Все" ("All"); a parameter with no
            // group shows its own description; otherwise the text is "group - parameter".
            e.DisplayText = (switchTreeListNode.isGroup) ? switchTreeListNode.Description + " - Все" : (
                            string.IsNullOrWhiteSpace(switchTreeListNode.groupName) ? switchTreeListNode.Description :
                            switchTreeListNode.groupDescription + " - " + switchTreeListNode.Description);
        }




        private void OnRefreshRequested(object sdr, EventArgs e)
        {
            this.RestartRefreshTimer();
        }
        /// <summary>
        /// Each request restarts the countdown, so a burst of requests leads to one refresh 200 ms
        /// after the last of them. The first call creates and starts the timer.
        /// </summary>
        private void RestartRefreshTimer()
        {
            if (this.refreshTimer != null)
            {
                this.refreshTimer.Stop();
            }
            else
            {
                this.refreshTimer = new Timer();
                this.refreshTimer.Interval = 200;
                this.refreshTimer.Tick += new EventHandler(this.OnRefreshTimerTick);
                this.refreshTimer.Start();
                return;
            }
            this.refreshTimer.Start();
        }
        /// <summary>
        /// Unhooks, disposes and nulls the timer so that the next request creates a new one; with
        /// no timer it does nothing.
        /// </summary>
        internal void DisposeRefreshTimer()
        {
            if (this.refreshTimer != null)
            {
                this.refreshTimer.Stop();
                this.refreshTimer.Tick -= new EventHandler(this.OnRefreshTimerTick);
                this.refreshTimer.Dispose();
                this.refreshTimer = null;
            }
        }
        private void OnRefreshTimerTick(object sdr, EventArgs e)
        {
            // The timer is disposed before refreshing so that each burst gives one tick; a request
            // made during the refresh starts a fresh timer.
            this.DisposeRefreshTimer();
            this.RefreshGridColumns(this.groupInfos, true, PositionType.First, true);
        }
        #endregion

        #region mouse selectable properties

        private void OnGroupFooterModeItemClick(object sdr, ItemClickEventArgs e)
        {
            // The three items are checked in priority order; if none is checked the current mode
            // is left unchanged.
            bool isChecked = this.noFootersItem.Checked;
            if (isChecked)
            {
                this.bandedGridView.OptionsView.GroupFooterShowMode = GroupFooterShowMode.Hidden;
                return;
            }
            if (this.groupFooterOnGroupItem.Checked)
            {
                bandedGridView.OptionsView.GroupFooterShowMode = GroupFooterShowMode.VisibleIfExpanded;
                return;
            }
            if (this.countFootersItem.Checked)
            {
                bandedGridView.OptionsView.GroupFooterShowMode = GroupFooterShowMode.VisibleAlways;
            }
        }
        #endregion

        private void OnTreeMouseUp(object sdr,MouseEventArgs e)
        {
            TreeList treeList = (TreeList)sdr;
            // Only a mouse-up that ends a press on a node closes the popup; in any other tree
            // state the popup stays open. The cast assumes the tree's direct parent is the
            // PopupContainerControl.
            if (treeList.State != TreeListState.NodePressed)
                return;
            ((DevExpress.XtraEditors.PopupContainerControl)treeList.Parent).OwnerEdit.ClosePopup();
        }
        private void OnTreeEnterKeyDown(object sdr, KeyEventArgs e)
        {
            // Enter confirms the focused node by closing the popup, and Handled keeps the tree
            // from also processing the key.
            if (e.KeyCode == Keys.Return)
            {
                ((DevExpress.XtraEditors.PopupContainerControl)((TreeList)sdr).Parent).OwnerEdit.ClosePopup();
                e.Handled = true;
            }

        }
        private void OnFocusedRowChanged(object sdr, FocusedRowChangedEventArgs e)
        {
            // Every change of the focused row is passed on to SyncStagePosition.
            this.SyncStagePosition();
        }
    }
}
