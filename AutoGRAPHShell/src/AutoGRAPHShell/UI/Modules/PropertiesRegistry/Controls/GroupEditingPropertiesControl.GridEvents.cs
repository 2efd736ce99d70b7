/*
 * Event handlers for a grid of dated table properties and a tree of properties in the
 * group-editing control. The grid handlers check that a row's edited start or end time forms a
 * valid interval that does not overlap other rows with the same ID in tableProperties. They also
 * fill empty date editors with default times and handle the Delete, Insert and Escape keys.
 * Deleted rows are cleared and their IDs recorded in changedGroupIds. The securityLevels lookup
 * decides which nodes and rows are editable and which values are hidden. Binary registry values
 * get a tooltip, and the form size and tab are saved when the form closes.
 */
using AGInterfaces;
using AGInterfaces.Classes;
using AGInterfaces.UI;
using AutoGRAPHShell.Modules.PropertiesRegistry;
using AutoGRAPHShell.UI.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace AutoGRAPHShell.UI.Modules.PropertiesRegistry.Controls
{
  public partial class GroupEditingPropertiesControl : DevExpress.XtraEditors.XtraUserControl
  {
    private void ValidateTimeInterval(
      object sender,
      DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs e)
    {
      GridView gridView = (GridView) sender;
      // Only the start column (dateFromColumn) and the end column (dateFromColumn2) are checked,
      // and an empty value is accepted as is.
      if ((gridView.FocusedColumn != this.dateFromColumn2 && gridView.FocusedColumn != this.dateFromColumn) || e.Value == null)
        return;
      DateTime dateTime1 = (DateTime) e.Value;
      TableDeviceProperty descriptor = (TableDeviceProperty) gridView.GetFocusedRow();
      // The rows to compare against share the edited row's ID but have a different start, with a
      // missing start counted as DateTime.MinValue. Rows with the same start, including the edited
      // row itself, are left out.
      IEnumerable<TableDeviceProperty> source = this.tableProperties.Where<TableDeviceProperty>((Func<TableDeviceProperty, bool>) (item =>
      {
        if (item.ID != descriptor.ID)
          return false;
        DateTime? nullable = item.DateFrom ?? DateTime.MinValue;
        DateTime dateTime2 = nullable.Value;
        nullable = descriptor.DateFrom ?? DateTime.MinValue;
        DateTime dateTime3 = nullable.Value;
        return dateTime2 != dateTime3;
      }));
      DateTime dateTime4;
      DateTime dateTime5;
      // The new value becomes whichever end of the interval is being edited, and the other end
      // comes from the row. A missing end is taken as one second after the new start, and a
      // missing start is taken as DateTime.MinValue.
      if (gridView.FocusedColumn == this.dateFromColumn)
      {
        dateTime5 = dateTime1;
        dateTime4 = descriptor.DateTo ?? dateTime1.AddSeconds(1.0);
      }
      else
      {
        dateTime4 = dateTime1;
        dateTime5 = descriptor.DateFrom ?? DateTime.MinValue;
      }
      // An empty or reversed interval is rejected before any overlap check, so an equal start and
      // end fails here.
      if (dateTime5 >= dateTime4)
      {
        e.Valid = false;
        e.ErrorText = this.StrIncorrectTimeInterval;
        return;
      }
      foreach (TableDeviceProperty tableDeviceProperty in source)
      {
        // A row with neither start nor end has no interval and never conflicts; past this check, a
        // missing DateTo means DateFrom has a value.
        if (!tableDeviceProperty.DateFrom.HasValue && !tableDeviceProperty.DateTo.HasValue)
          continue;
        DateTime dateTime2 = tableDeviceProperty.DateFrom ?? DateTime.MinValue;
        DateTime dateTime3 = tableDeviceProperty.DateTo ?? tableDeviceProperty.DateFrom.Value.AddSeconds(1.0);
        // There is a conflict if the new start lies in [from, to), the new end lies in (from, to],
        // or the new interval encloses the other one. For example, existing 10:00–12:00 and new
        // 11:00–13:00 conflict because 11:00 is in [10:00, 12:00), while 12:00–13:00 touches but
        // does not conflict.
        if ((!(dateTime2 <= dateTime5) || !(dateTime5 < dateTime3)) && (!(dateTime2 < dateTime4) || !(dateTime4 <= dateTime3)) && (!(dateTime5 <= dateTime2) || !(dateTime3 <= dateTime4)))
          continue;
        e.Valid = false;
        e.ErrorText = this.StrIntersectTimeInterval;
        break;
      }
    }

    private void OnGridKeyDown(object sender, KeyEventArgs e)
    {
      GridView gridView = (GridView) sender;
      switch (e.KeyCode)
      {
        case Keys.Escape:
          // While a column has an error, Escape is marked handled so the grid does not act on it.
          if (gridView.HasColumnErrors)
          {
            e.Handled = true;
            break;
          }
          break;
        case Keys.Delete:
          this.DeleteSelectedProperties(gridView);
          e.Handled = true;
          break;
        case Keys.Insert:
          // Insert only clears the selection.
          gridView.ClearSelection();
          e.Handled = true;
          break;
      }
    }

    private void DeleteSelectedProperties(GridView view_p)
    {
      int[] selectedRows = view_p.GetSelectedRows();
      int[] numArray = selectedRows;
      // If any selected handle is negative, which is not a data row, nothing is deleted.
      for (int index = 0; index < numArray.Length; ++index)
      {
        if (numArray[index] < 0)
          return;
      }
      // The focused row's visible position is saved so focus can return to the same place after
      // the rows are removed.
      int visibleIndex = view_p.GetVisibleIndex(view_p.FocusedRowHandle);
      view_p.BeginUpdate();
      // Each row is fetched and reset while its handle still refers to it, before
      // DeleteSelectedRows. Its ID is added to changedGroupIds only once, however many of its rows
      // are deleted.
      for (int index = 0; index < selectedRows.Length; ++index)
      {
        int rowHandle = selectedRows[index];
        TableDeviceProperty row = view_p.GetRow(rowHandle) as TableDeviceProperty;
        if (row != null)
        {
          row.Type = PropType.UNDEFINED;
          row.Value = (object) null;
          if (!this.changedGroupIds.Contains(row.ID))
            this.changedGroupIds.Add(row.ID);
        }
      }
      view_p.DeleteSelectedRows();
      // The row now at the focused handle is selected, and focus is moved to the saved visible
      // index.
      view_p.SelectRow(view_p.FocusedRowHandle);
      view_p.FocusedRowHandle = view_p.GetVisibleRowHandle(visibleIndex);
      view_p.EndUpdate();
    }

    private void SaveViewSettings(object sender, FormClosingEventArgs e)
    {
      // With no ViewSettings object, nothing is saved.
      if (this.ViewSettings == null)
        return;
      this.ViewSettings.GroupEditingFormSize = this.Size;
      this.ViewSettings.GroupEditingSelectedTabIndex = this.tabControl.SelectedTabPageIndex;
    }

    private SecurityLevel GetNodeSecurityLevel(DevExpress.XtraTreeList.Nodes.TreeListNode node)
    {
      return this.GetSecurityLevel(((DeviceProperty) this.treeList.GetDataRecordByNode(node)).ID);
    }

    private SecurityLevel GetPropertySecurityLevel(DeviceProperty prop)
    {
      return this.GetSecurityLevel(prop.ID);
    }

    private SecurityLevel GetSecurityLevel(Guid propId)
    {
      SecurityLevel securityLevel;
      // A property with no entry in securityLevels is treated as FULL.
      return !this.securityLevels.TryGetValue(propId, out securityLevel) ? SecurityLevel.FULL : securityLevel;
    }

    private void UpdateNodeEnabled(object sender, NodeEnabledEventArgs e)
    {
      // A node is editable only at FULL level or higher.
      e.Enabled = this.GetNodeSecurityLevel(e.Node) >= SecurityLevel.FULL;
    }

    private void UpdateRowEnabled(object sender, RowEnabledEventArgs e)
    {
      DeviceProperty row = (DeviceProperty) this.gridView.GetRow(e.RowHandle);
      // A handle with no data row behind it leaves the default enabled state unchanged.
      if (row == null)
        return;
      e.Enabled = this.GetPropertySecurityLevel(row) >= SecurityLevel.FULL;
    }

    private void OnCustomColumnDisplayText(
      object sender,
      DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventArgs e)
    {
      // Values and dates below READ level are shown as StrUnavailableDisplayText. The row is
      // looked up in tableProperties by list-source index, so that list must be the one bound to
      // the grid, in the same order. Negative indexes are skipped.
      if ((e.Column.Equals((object) this.valueColumn2) || e.Column.Equals((object) this.dateFromColumn) || e.Column.Equals((object) this.dateFromColumn2)) && (e.ListSourceRowIndex >= 0 && this.GetPropertySecurityLevel(this.tableProperties[e.ListSourceRowIndex]) < SecurityLevel.READ))
        e.DisplayText = this.StrUnavailableDisplayText;
    }

    private void InitializeDateEditor(object sender, EventArgs e)
    {
      GridView view = sender as GridView;
      var activeEditor = view.ActiveEditor;
      if (activeEditor == null)
        return;

      // Only an empty editor gets a default value. An end takes the day of the row's start, or
      // today if there is no start, at defaultEndTime. A start takes today at defaultStartTime.
      if (view.FocusedColumn == this.dateFromColumn2)
      {
        if (activeEditor.EditValue == null)
        {
          var row = view.GetFocusedRow() as TableDeviceProperty;
          if (row != null && row.DateFrom != null)
          {
            var datePair = row.DateFrom.Value;
            activeEditor.EditValue = new DateTime(datePair.Year, datePair.Month, datePair.Day, this.defaultEndTime.Hours, this.defaultEndTime.Minutes, this.defaultEndTime.Seconds);
          }
          else
          {
            activeEditor.EditValue = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, this.defaultEndTime.Hours, this.defaultEndTime.Minutes, this.defaultEndTime.Seconds);
          }
        }
      }
      else
      {
        if (view.FocusedColumn != this.dateFromColumn)
          return;
        if (activeEditor.EditValue != null)
          return;
        DateTime dateTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, this.defaultStartTime.Hours, this.defaultStartTime.Minutes, this.defaultStartTime.Seconds);
        activeEditor.EditValue = dateTime;
      }
    }

    private void OnGetToolTipInfo(
      object sender,
      DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventArgs e)
    {
      try
      {
        DevExpress.Utils.ToolTipControlInfo info = e.Info;
        // A tooltip already chosen by another handler is left alone.
        if (info != null)
          return;
        RegistryPropertyBinaryData propertyBinaryData;
        if (e.SelectedControl == this.gridControl)
        {
          DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo selectedValue = this.gridView.CalcHitInfo(e.ControlMousePosition);
          // In the grid, a tooltip is shown only over valueColumn2 cells whose property has
          // REGISTRY_BD_TYPE and a RegistryPropertyBinaryData value.
          if (!(selectedValue.Column == this.valueColumn2) || !selectedValue.InRow)
            return;
          TableDeviceProperty row = (TableDeviceProperty) this.gridView.GetRow(selectedValue.RowHandle);
          if (row == null || row.Type != PropType.REGISTRY_BD_TYPE || !(row.Value is RegistryPropertyBinaryData))
            return;
          e.Info = new DevExpress.Utils.ToolTipControlInfo((object) row, string.Empty);
          propertyBinaryData = row.Value as RegistryPropertyBinaryData;
        }
        else
        {
          if (!(e.SelectedControl == this.treeList))
            return;
          TreeListHitInfo treeListHitInfo = this.treeList.CalcHitInfo(e.ControlMousePosition);
          TreeDeviceProperty dataRecordByNode;
          // The tree follows the same rule on valueColumn, using the node's record.
          if (!(treeListHitInfo.Column == this.valueColumn) || treeListHitInfo.Node == null || (dataRecordByNode = (TreeDeviceProperty) this.treeList.GetDataRecordByNode(treeListHitInfo.Node)) == null || dataRecordByNode.Type != PropType.REGISTRY_BD_TYPE || !(dataRecordByNode.Value is RegistryPropertyBinaryData))
            return;
          e.Info = new DevExpress.Utils.ToolTipControlInfo((object) dataRecordByNode, string.Empty);
          propertyBinaryData = dataRecordByNode.Value as RegistryPropertyBinaryData;
        }
        // Both branches set e.Info and propertyBinaryData before reaching this point; every other
        // path has already returned.
        e.Info.SuperTip = this.CreateToolTip(propertyBinaryData.content, propertyBinaryData.name);
      }
      catch (Exception ex)
      {
        // Errors are logged with a prefix and not rethrown, so a failing tooltip never interrupts
        // mouse handling.
        this.autoGraphShell.Logger.LogError("Tooltip informer: " + ex.Message);
      }
    }
  }
}
