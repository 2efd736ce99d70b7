using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.Extenders;
using AGInterfaces.UI.ModuleProviders;
using AutoGRAPHShell.Modules.TripsSelector;
using DevExpress.XtraBars;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.BandedGrid.ViewInfo;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraTreeList;

/// <summary>
/// Event handlers used in <see cref="AutoGRAPHShell.UI.Modules.TripsSelector.TripsSelectorPanel"/>.
/// </summary>
namespace AutoGRAPHShell.UI.Modules.TripsSelector
{
  public partial class TripsSelectorPanel : AGInterfaces.UI.ModuleControl
  {
    #region Event handlers

    /// <summary>
    /// Computes the highlighted and normal row colors of the sharer columns.
    /// </summary>
    /// <param name="gridView">The <see cref="BandedGridView"/> whose columns are colored.</param>
    private void ApplyBandedColumnColors(BandedGridView gridView)
    {
      if (gridView.GridControl == null)
        return;

      // Appearance
      DevExpress.LookAndFeel.UserLookAndFeel lookAndFeel = gridView.GridControl.LookAndFeel;
      DevExpress.Skins.Skin currentSkin = DevExpress.Skins.CommonSkins.GetSkin(lookAndFeel);
      Color highLightFore = currentSkin.Colors[DevExpress.Skins.CommonColors.HighlightText];
      Color foreColor = DevExpress.Skins.GridSkins.GetSkin(lookAndFeel)[
        DevExpress.Skins.GridSkins.SkinGridRow].Color.ForeColor;
      if (foreColor == Color.White)
      {
        foreColor = currentSkin.Colors[DevExpress.Skins.CommonColors.WindowText];
      }

      foreach (BandedGridColumn column in gridView.Columns)
      {
        // Sharer column highlight
        if (column.Tag is SharerState)
        {
          var state = (SharerState)column.Tag;
          Color back = Color.FromArgb(state.Sharer.color);
          state.DisplayIndex = highLightFore.mixedColor(back, 40).ToArgb();
          state.SortIndex = foreColor.mixedColor(back, 40).ToArgb();
        }
      }
    }

    /// <summary>
    /// Clears the display error and recalculates the group summary.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="ItemClickEventArgs"/> instance containing the event data.</param>
    private void ResetGroupSummary(object sender, ItemClickEventArgs e)
    {
      this.hasDisplayError = false;
      this.bandedGridView.UpdateGroupSummary();
    }

    /// <summary>
    /// Event triggered when need to custom draw grid items.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="RowObjectCustomDrawEventArgs"/> instance containing the event data.</param>
    private void CustomDrawGroupRow(object sender, RowObjectCustomDrawEventArgs e)
    {
      int sortID;
      ModComSettings modComSettings;
      string formatString;
      GridView gridView = (GridView)sender;
      GridGroupRowInfo group = (GridGroupRowInfo)e.Info;
      if (!this.hasDisplayError)
      {
        try
        {
          SharerState state = (SharerState)group.Column.Tag;
          sortID = state.Sharer.creationIndex;

          // Get the first visible (non group) RowHandle of this group.
          int firstRowHandle = group.RowHandle;
          for (; gridView.IsGroupRow(firstRowHandle); firstRowHandle =
            gridView.GetChildRowHandle(firstRowHandle, 0));

          // Get the last row of the last not group child.
          int lastRowHandle = group.RowHandle;
          for (; gridView.IsGroupRow(lastRowHandle); lastRowHandle =
            gridView.GetChildRowHandle(
              lastRowHandle, gridView.GetChildRowCount(lastRowHandle) - 1)) ;

          bool isSelected = gridView.IsRowSelected(e.RowHandle);

          modComSettings = (ModComSettings)this.Shell.GetMySettings(
            SettingsType.MyCommon, ElementType.Module, default(Guid), InheritType.Exact)[0];
          formatString = string.Empty;
          if (this.groupViewDefaultItem.Checked)
          {
            formatString = modComSettings.shortViewFormat;
          }
          else if (this.groupViewAlternateItem.Checked)
          {
            formatString = modComSettings.normalViewFormat;
          }
          else if (this.autoSizeItem.Checked)
          {
            formatString = modComSettings.detailViewFormat;
          }

          SharedTripInfo firstST = this.sharedTrips[firstRowHandle];
          SharedTripInfo lastST = this.sharedTrips[lastRowHandle];
          DateTime localTimeStart = firstST.timeSpan.startDateTime.ToLocalTime();
          DateTime localTimeEnd = lastST.timeSpan.endDateTime.ToLocalTime();
          group.GroupText = string.Format(
            formatString,
            group.Column.Caption,
            group.GroupValueText,
            string.Concat(
              StringResolver.Decode("", 61887),
              (isSelected ? state.DisplayIndex : state.SortIndex).ToString(StringResolver.Decode("", 57772)),
              StringResolver.Decode("", 62785),
              this.NameGrid[sortID, firstRowHandle],
              StringResolver.Decode("", 57683)),
            localTimeStart.ToString(modComSettings.dateTimeFormat),
            localTimeEnd.ToString(modComSettings.dateTimeFormat),
            this.implementNames[(firstST.startFileID >> 24) - 1],
            this.implementNames[(lastST.endFileID >> 24) - 1],
            firstST.startFileID & 0x00ffffff,
            lastST.endFileID & 0x00ffffff,
            string.Concat(
              StringResolver.Decode("", 61887),
              SystemColors.GrayText.ToArgb().ToString(StringResolver.Decode("", 57772)),
              StringResolver.Decode("", 62785),
              gridView.GetChildRowCount(group.RowHandle).ToString(),
              StringResolver.Decode("", 57683)),
            firstST.timeSpanBySharer.startDateTime.ToString(modComSettings.dateTimeFormat),
            lastST.timeSpanBySharer.endDateTime.ToString(modComSettings.dateTimeFormat));
        }
        catch
        {
          this.hasDisplayError = true;
          group.GroupText = this.str_Error;
        }
      }
      else
        group.GroupText = this.str_Error;
    }

    /// <summary>
    /// Handles the right mouse button on the trips grid: shows the band, column or fixing menus.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="MouseEventArgs"/> instance containing the event data.</param>
    private void HandleBandedGridMouseUp(object sender, MouseEventArgs e)
    {
      if (e.Button != MouseButtons.Right)
      {
        return;
      }

      this.selectedBand = null;
      this.selectedColumn = null;

      if (!this.ColumnsVisibleItem.Checked) // Used to fix bands
      {
        BandedGridHitInfo hitInfo = this.bandedGridView.CalcHitInfo(e.Location);
        if ((hitInfo != null) && hitInfo.InBandPanel && (hitInfo.Band != null))
        {
          GridBand band = hitInfo.Band;
          for (; band.BandLevel > 0; band = band.ParentBand)
          {
          }

          if (this.ExcludedBandCaptions.Contains(band.Caption) ||
            string.IsNullOrWhiteSpace(band.Caption))
          {
            return; // Not intended to fix those bands
          }

          GridControl gridControl = (GridControl)sender;
          int fixedIndex = 0;
          foreach (BarBaseButtonItemLink link in this.treeMenu.ItemLinks)
          {
            link.Item.Tag = band;
            if ((int)band.Fixed == fixedIndex)
            {
              ((BarCheckItem)link.Item).Checked = true;
            }

            fixedIndex++;
          }

          this.treeMenu.ShowPopup(gridControl.PointToScreen(e.Location));
          return;
        }

        this.columnMenu.ShowPopup(this.TripsGrid.PointToScreen(e.Location));
        return;
      }

      AdvBandedGridView gridView = this.TripsGrid.GetViewAt(e.Location) as AdvBandedGridView;
      if (gridView == null)
      {
        return;
      }

      BandedGridHitInfo hInfo = gridView.CalcHitInfo(e.Location);
      if (hInfo == null)
      {
        return;
      }

      switch (hInfo.HitTest)
      {
        case BandedGridHitTest.Column:
          if (hInfo.Column.OwnerBand.Fixed == FixedStyle.Left)
          {
            return;
          }

          this.copyRowsItem.Caption = this.str_EditColumn;
          this.pasteRowsItem.Caption = this.str_DeleteColumn;
          this.selectedColumn = hInfo.Column;
          this.rowMenu.ShowPopup(this.TripsGrid.PointToScreen(e.Location));
          return;

        case BandedGridHitTest.Band:
          if (this.IsBandExcluded(hInfo.Band))
          {
            return;
          }

          this.copyRowsItem.Caption = this.str_EditBand;
          this.pasteRowsItem.Caption = this.str_DeleteBand;
          this.selectedBand = hInfo.Band;
          this.rowMenu.ShowPopup(this.TripsGrid.PointToScreen(e.Location));
          return;

        default:
          this.columnMenu.ShowPopup(this.TripsGrid.PointToScreen(e.Location));
          break;
      }
    }

    /// <summary>
    /// Determines whether the clicked band or one of its parent bands is excluded.
    /// </summary>
    /// <param name="band">The clicked band.</param>
    /// <returns>Returns <c>true</c> if the clicked band or one of its parents has an excluded caption.</returns>
    private bool IsBandExcluded(GridBand band)
    {
      GridBand tb = band;
      while (tb.BandLevel > 0)
      {
        if (this.ExcludedBandCaptions.Contains(tb.Caption))
        {
          return true;
        }

        tb = tb.ParentBand;
      }

      if (this.ExcludedBandCaptions.Contains(tb.Caption))
      {
        return true;
      }

      return false;
    }

    /// <summary>
    /// Event handler responsible for the right click behavior on the tree list.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">Event arguments.</param>
    private void HandleTreeListMouseUp(object sender, MouseEventArgs e)
    {
      TreeList treeList = (TreeList)sender;
      switch (e.Button)
      {
        case MouseButtons.Right:
          if (treeList.State == TreeListState.Regular)
          {
            TreeListHitInfo hit = treeList.CalcHitInfo(e.Location);
            switch (hit.HitInfoType)
            {
              case HitInfoType.Empty:
              case HitInfoType.RowIndicator:
              case HitInfoType.RowIndent:
              case HitInfoType.SummaryFooter:
                this.columnMenu.ShowPopup(treeList.PointToScreen(e.Location));
                break;
              default:
                break;
            }
          }

          break;
      }
    }

    /// <summary>
    /// Triggered when the area grouping changes.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
    private void OnAreaGroupChanged(object sender, EventArgs e)
    {
      DevExpress.XtraTreeList.Columns.TreeListBand tb = this.areaGroupBand;

      // We need to clean the caption
      var item = this.repositoryAreaGroupByComboBoxItems.FirstOrDefault(this.IsAreaGroupingChosen);
      tb.Caption = item == null ? null : item.Display;

      this.ApplyTripsSelection(
        this.Shell,
        this.IsLoaded,
        this.IsVisibleState,
        this.AreaResult,
        this.ParamGroups,
        this.dataArrays,
        this.statusesByGroup,
        this.SwitchStatuses,
        this.SwitchStatusesAlt,
        this.addressPriority,
        this.IsAddressed,
        this.DeviceId,
        this.sharers,
        this.sharerArrays,
        this.sharerArray,
        this.sharedTrips,
        this.sharedTripArray,
        this.NameGrid,
        this.implements,
        this.AreaTwoImplements,
        this.implementNames,
        true,
        ModIndSettings.Position.Begining,
        true,
        false);
    }

    /// <summary>
    /// Rebuilds the trip list.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="ItemClickEventArgs"/> instance containing the event data.</param>
    private void RebuildTripList(object sender, ItemClickEventArgs e)
    {
      this.ApplyTripsSelection(
        this.Shell,
        this.IsLoaded,
        this.IsVisibleState,
        this.AreaResult,
        this.ParamGroups,
        this.dataArrays,
        this.statusesByGroup,
        this.SwitchStatuses,
        this.SwitchStatusesAlt,
        this.addressPriority,
        this.IsAddressed,
        this.DeviceId,
        this.sharers,
        this.sharerArrays,
        this.sharerArray,
        this.sharedTrips,
        this.sharedTripArray,
        this.NameGrid,
        this.implements,
        this.AreaTwoImplements,
        this.implementNames,
        true,
        ModIndSettings.Position.Begining,
        true,
        false);
    }

    /// <summary>
    /// Applies the grid view options of the toggle items.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="ItemClickEventArgs"/> instance containing the event data.</param>
    private void ApplyGridViewOptions(object sender, ItemClickEventArgs e)
    {
      this.ApplySharerVisibility(
        this.bandedGridView,
        this.OnFocusedRowChanged,
        this.FirstToggleItem.Checked,
        this.SecondToggleItem.Checked,
        this.sharers,
        e.Item == this.FirstToggleItem);
    }

    /// <summary>
    /// Shows or hides the trips band.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="ItemClickEventArgs"/> instance containing the event data.</param>
    private void SyncFilterPanelVisibility(object sender, ItemClickEventArgs e)
    {
      this.TripsBand.Visible = this.showIndexColumnItem.Checked;
    }

    /// <summary>
    /// Handles click on Footer button.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="ItemClickEventArgs"/> instance containing the event data.</param>
    private void ToggleGridFooter(object sender, ItemClickEventArgs e)
    {
      this.bandedGridView.OptionsView.ShowFooter = ((BarCheckItem)e.Item).Checked;
    }

    /// <summary>
    /// Used to trigger actions on keys of interest.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="KeyEventArgs"/> instance containing the event data.</param>
    private void HandleGridKeyDown(object sender, KeyEventArgs e)
    {
      switch (e.KeyCode)
      {
        case Keys.Return:
          this.ApplyCurrentEntry(
            (GridControl)sender,
            e.Control ? PositionType.Center : PositionType.CenterOnlyIfOffScreen);
          if (!e.Control)
          {
            this.ShowSelectedTripMap((GridControl)sender);
          }

          e.Handled = true;
          break;

        case Keys.C:
          if (e.Modifiers.HasFlag(Keys.Control))
          {
            this.addBandItem.PerformClick();
            e.Handled = true;
          }

          break;

        default:
          break;
      }
    }

    /// <summary>
    /// Triggered on the trips grid to apply the current entry.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
    private void HandleGridEnter(object sender, EventArgs e)
    {
      GridControl control = (GridControl)sender;
      this.ApplyCurrentEntry(control, Control.ModifierKeys.HasFlag(Keys.Control) ? PositionType.Center : PositionType.CenterOnlyIfOffScreen);
      if (!Control.ModifierKeys.HasFlag(Keys.Control))
      {
        this.ShowSelectedTripMap((GridControl)sender);
      }
    }

    /// <summary>
    /// Handles the KeyDown event of the tree list.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="KeyEventArgs"/> instance containing the event data.</param>
    private void HandleTreeListKeyDown(object sender, KeyEventArgs e)
    {
      switch (e.KeyCode)
      {
        case Keys.Return:
          {
            if (!e.Control)
            {
              this.SyncFocusedTrip((TreeList)sender);
            }

            e.Handled = true;
          }

          break;

        default:
          break;
      }
    }

    /// <summary>
    /// Triggered on the tree list to synchronize the focused trip.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
    private void HandleTreeListEnter(object sender, EventArgs e)
    {
      if (!Control.ModifierKeys.HasFlag(Keys.Control))
      {
        this.SyncFocusedTrip((TreeList)sender);
      }
    }

    /// <summary>
    /// Opens the map of the focused trip and makes the current vehicle visible.
    /// </summary>
    /// <param name="control">The trips grid control.</param>
    private void ShowSelectedTripMap(GridControl control)
    {
      GridView gridView = (GridView)control.FocusedView;
      int rowHandle = gridView.FocusedRowHandle;
      if (!gridView.IsDataRow(rowHandle))
      {
        return;
      }

      // The row's trip is at its data source index (a grouped grid shows rows in another order).
      rowHandle = gridView.GetDataSourceRowIndex(rowHandle);
      if ((this.sharedTrips == null) || (this.sharedTrips[rowHandle] == null))
      {
        return;
      }

      if (string.IsNullOrEmpty(this.sharedTrips[rowHandle].areaMapFileName))
      {
        return;
      }

      ((ITripsSelectorProvider)this.Shell.TripsSelector).SetCurrentMap(this.sharedTrips[rowHandle].areaMapFileName);
      ((ITripsSelectorProvider)this.Shell.TripsSelector).MakeCurrentVehicleVisible();
    }

    #endregion
  }
}
