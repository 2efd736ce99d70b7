/*
 * Keeps the default-value, totals and limits panels of the parameter sheet editable only for
 * parameters not marked byDesigner. It edits a parameter's unit and ordinate captions through a
 * caption dialog and maintains the totals and switch-status grids. Each Refresh*Panel method reads
 * the focused tree node's Tag as the group, and a hidden or absent node counts as no selection,
 * which leaves the panel editable. Grid button presses send Up/Down to HandleRowButton, which
 * reorders the bound SwitchStatusProps list, and Delete to a shared extender; both then
 * re-evaluate row-button enablement through UpdateRowButtons.
 */
namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler
{
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Windows.Forms;
  using AGInterfaces;
  using AGInterfaces.UI;
  using AutoGRAPHShell.Classes;
  using AutoGRAPHShell.Modules.DeviceDataHandler;
  using AutoGRAPHShell.UI.Extenders;
  using DevExpress.XtraEditors;
  using DevExpress.XtraEditors.Controls;
  using DevExpress.XtraEditors.Repository;
  using DevExpress.XtraGrid;
  using DevExpress.XtraGrid.Views.Base;
  using DevExpress.XtraGrid.Views.Grid;
  using DevExpress.XtraTreeList.Nodes;
  using DryIoc;

  public partial class DeviceDataHandlerGrpComOptPrmsPropsSheet : ModuleControl, IWebLookups
  {
    /// <summary>
    /// Enables the default-value controls only when the parameter is editable and "use defaults" is
    /// checked, while checkEditRelated follows the checkbox alone. Example: a byDesigner parameter
    /// with the checkbox ticked gets a disabled checkbox and disabled spins, but checkEditRelated
    /// stays enabled.
    /// </summary>
    private void RefreshParameterPanel()
    {
      TreeListNode node = ParamTree.FocusedNode;
      // A group that is not a DeviceParameter, or no visible focused node, gives a null parameter,
      // and a null parameter is treated as editable.
      DeviceParametersGroup group = node != null && node.Visible ? (DeviceParametersGroup)ParamTree.FocusedNode.Tag : null;
      DeviceParameter parameter = group as DeviceParameter;
      bool editable = parameter == null || !parameter.byDesigner;
      bool enabled = editable && checkUseDefaults.Checked;
      checkUseDefaults.Enabled = editable;
      labelDefaultValue.Enabled = enabled;
      spinDefaultValue.Enabled = enabled;
      labelUnit.Enabled = enabled;
      spinEditTotalB.Enabled = enabled;
      checkEditRelated.Enabled = checkUseDefaults.Checked;
    }

    /// <summary>
    /// Same rule as RefreshParameterPanel, keyed on checkEditTotals instead of checkUseDefaults.
    /// </summary>
    private void RefreshTotalsPanel()
    {
      TreeListNode node = ParamTree.FocusedNode;
      DeviceParametersGroup group = node != null && node.Visible ? (DeviceParametersGroup)ParamTree.FocusedNode.Tag : null;
      DeviceParameter parameter = group as DeviceParameter;
      bool editable = parameter == null || !parameter.byDesigner;
      bool enabled = editable && checkEditTotals.Checked;
      checkEditTotals.Enabled = editable;
      labelTotal.Enabled = enabled;
      spinEditTotalA.Enabled = enabled;
    }

    /// <summary>
    /// As in RefreshParameterPanel, the extra checkbox here depends only on checkLimitsEnabled and
    /// ignores byDesigner.
    /// </summary>
    private void RefreshLimitsPanel()
    {
      TreeListNode node = ParamTree.FocusedNode;
      DeviceParametersGroup group = node != null && node.Visible ? (DeviceParametersGroup)ParamTree.FocusedNode.Tag : null;
      DeviceParameter parameter = group as DeviceParameter;
      bool editable = parameter == null || !parameter.byDesigner;
      bool enabled = editable && checkLimitsEnabled.Checked;
      checkLimitsEnabled.Enabled = editable;
      labelLimitValue.Enabled = enabled;
      spinLimitValue.Enabled = enabled;
      checkEditLimitsExtra.Enabled = checkLimitsEnabled.Checked;
    }

    private void EditUnitCaption(object sender, ButtonPressedEventArgs e)
    {
      DeviceParameter parameter = GetSelectedParameter();
      if (parameter == null)
        return;
      // The dialog works on a DeviceMultiCaption loaded from parameter.unit, and the parameter is
      // overwritten only when the dialog reports modified.
      DeviceMultiCaption multiCaption = new DeviceMultiCaption(string.Empty);
      multiCaption.LoadMultiCaption(parameter.unit);
      ConstructorEditCaptionForm captionForm = new ConstructorEditCaptionForm() { RightToLeft = this.RightToLeft };
      TranslateExtendersUi.TranslateForm(captionForm);
      captionForm.multiCaption = multiCaption;
      captionForm.ShowDialog((IWin32Window)this);
      if (!captionForm.modified)
        return;
      parameter.unit = multiCaption.CreateStore();
      // OnUnitCaptionChanged is detached while EditValue is set, so the programmatic update is not
      // handled as a user edit. The shown text is the caption for the locale resolved from the
      // container's current scope.
      buttonEditCaption.EditValueChanged -= new EventHandler(OnUnitCaptionChanged);
      buttonEditCaption.EditValue = MultiCaptionExtenders.get(parameter.unit, string.Empty, GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope).Resolve<ILocale>().Locale);
      buttonEditCaption.EditValueChanged += new EventHandler(OnUnitCaptionChanged);
      // Re-running both caption text handlers with their current boxes makes anything they derive
      // from the captions pick up the new unit.
      OnCaptionFirstEditValueChanged(textEditCaptionFirst, EventArgs.Empty);
      OnCaptionSecondEditValueChanged(textEditCaptionSecond, EventArgs.Empty);
    }

    /// <summary>
    /// Same flow as EditUnitCaption but for parameter.ordinate, and it does not re-run the caption
    /// text handlers afterwards.
    /// </summary>
    private void EditOrdinateCaption(object sender, ButtonPressedEventArgs e)
    {
      DeviceParameter parameter = GetSelectedParameter();
      if (parameter == null)
        return;
      DeviceMultiCaption multiCaption = new DeviceMultiCaption(string.Empty);
      multiCaption.LoadMultiCaption(parameter.ordinate);
      ConstructorEditCaptionForm captionForm = new ConstructorEditCaptionForm() { RightToLeft = this.RightToLeft };
      TranslateExtendersUi.TranslateForm(captionForm);
      captionForm.multiCaption = multiCaption;
      captionForm.ShowDialog((IWin32Window)this);
      if (!captionForm.modified)
        return;
      parameter.ordinate = multiCaption.CreateStore();
      buttonEditOrdinateCaption.EditValueChanged -= new EventHandler(OnOrdinateCaptionChanged);
      buttonEditOrdinateCaption.EditValue = MultiCaptionExtenders.get(parameter.ordinate, string.Empty, GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope).Resolve<ILocale>().Locale);
      buttonEditOrdinateCaption.EditValueChanged += new EventHandler(OnOrdinateCaptionChanged);
    }

    private void ValidateFocusedRow(object sender, CancelEventArgs e)
    {
      // Blocks leaving the editor while the focused value is null.
      e.Cancel = ((GridView)sender).FocusedValue == null;
    }

    private void OnTotalCellValueChanged(object sender, CellValueChangedEventArgs e)
    {
      GridView gridView = (GridView)sender;
      PrmTotalAddInfo row = (PrmTotalAddInfo)gridView.GetRow(e.RowHandle);
      // Trip and Final are written only when the row already holds a value, so a row whose flag is
      // null keeps it null.
      if (e.Column == columnTrip)
      {
        if (row.Trip.HasValue)
          row.Trip = new bool?((bool)e.Value);
      }
      else if (e.Column == columnFinal)
      {
        if (row.Final.HasValue)
          row.Final = new bool?((bool)e.Value);
      }
      else if (e.Column == columnRow)
        row.Row = (ValueRow)e.Value;
      // After any cell change, the bound TotalSettings is refilled from addToTripInfo,
      // addToFinalInfo and the first three entries of addGridControlArray as first, last and diff
      // rows. The parent row is then refreshed so the master row reflects the edit.
      TotalSettings totalSettings = (TotalSettings)totalsBindingSource.DataSource;
      totalSettings.addToTrip = addToTripInfo;
      totalSettings.addToFinal = addToFinalInfo;
      totalSettings.firstValRow = addGridControlArray[0].Row;
      totalSettings.lastValRow = addGridControlArray[1].Row;
      totalSettings.diffValRow = addGridControlArray[2].Row;
      gridView.RefreshRow(gridView.GetParentRowHandle(e.RowHandle));
    }

    private void OnFocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
    {
      UpdateRowButtons(gridViewParams);
    }

    private void HandleRowButton(ColumnView view, ButtonPredefines button)
    {
      BindingSource bindingSource = view.DataSource as BindingSource;
      if (bindingSource == null)
        return;
      List<SwitchStatusProps> list = bindingSource.DataSource as List<SwitchStatusProps>;
      if (list == null)
        return;
      // A move is a remove followed by an insert at the handle plus or minus one. For example,
      // focused row 2 with Up is removed and reinserted at 1. The focus handler is detached during
      // the move so the buttons are updated once, at the end, for the new position.
      int handle = view.FocusedRowHandle;
      view.FocusedRowChanged -= new FocusedRowChangedEventHandler(OnFocusedRowChanged);
      SwitchStatusProps statusProps = list[handle];
      list.RemoveAt(handle);
      if (button != ButtonPredefines.Up)
        ++handle;
      else
        --handle;
      list.Insert(handle, statusProps);
      view.GridControl.RefreshDataSource();
      view.FocusedRowHandle = handle;
      view.ClearSelection();
      view.SelectRow(view.FocusedRowHandle);
      view.FocusedRowChanged += new FocusedRowChangedEventHandler(OnFocusedRowChanged);
      UpdateRowButtons(view);
    }

    /// <summary>
    /// Acts only on a button editor with exactly four buttons. Buttons 1 and 2 are disabled when no
    /// data row is focused. Otherwise button 1 is disabled only on the first row and button 2 only
    /// on the last. Example: with 3 rows and handle 2, button 1 is enabled and button 2 is
    /// disabled.
    /// </summary>
    private static void UpdateRowButtons(ColumnView view)
    {
      EditorButtonCollection buttons = ((RepositoryItemButtonEdit)view.Columns.ColumnByFieldName(StringResolver.Decode("", 59398)).ColumnEdit).Buttons;
      if (buttons.Count != 4)
        return;
      int handle = view.FocusedRowHandle;
      if (handle < 0)
      {
        buttons[1].Enabled = false;
        buttons[2].Enabled = false;
        return;
      }
      buttons[1].Enabled = handle > 0;
      buttons[2].Enabled = handle < view.DataRowCount - 1;
    }

    private void OnGridButtonPressed(object sender, ButtonPressedEventArgs e)
    {
      // The button editor's Parent is cast to the grid control, and the focused view, which may be
      // a detail view, is the one acted on.
      GridControl gridControl = (GridControl)((ButtonEdit)sender).Parent;
      GridView gridView = (GridView)gridControl.FocusedView;
      ButtonPredefines buttonPredefines = e.Button.Kind;
      if (buttonPredefines == ButtonPredefines.Up || buttonPredefines == ButtonPredefines.Down)
      {
        HandleRowButton(gridView, e.Button.Kind);
        return;
      }
      // Delete is handed to GridViewExtenders.processDeleteButton with UpdateRowButtons as the
      // callback, and any other button kind is ignored.
      if (buttonPredefines == ButtonPredefines.Delete)
        GridViewExtenders.processDeleteButton((GridView)gridControl.FocusedView, e.Button.Kind, new Action<GridView>(UpdateRowButtons));
    }
  }
}
