/*
 * Keeps a grid of trip splitters in step with a set of per-type settings grids. When a splitter is
 * focused or its type changes, BindSharerSettings looks up the grid for that type in GridsByType.
 * It binds the splitter's settings to that grid through the shared bindingSource35, shows or hides
 * bands by type, and hides and unbinds every other grid. Type changes pass through
 * OnSharerTypeChanging, which may ask the user before the settings are replaced. Copy/paste is
 * registered once per type, tracked in SharerTypes, and new rows take defaults from the palette,
 * ElementGuid and the first existing settings row.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AGInterfaces.Localization;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.Modules.TripsSelector;

namespace AutoGRAPHShell.UI.Modules.TripsSelector
{
  ////////////////////////////////////////////////////////////////
  // Класс "Окно отображения настроек выборки данных о поездках" для режима "Группировать данные по параметрам"
  ////////////////////////////////////////////////////////////////
  public partial class TripsSelectorGrpIndOptSheetControl : UserControl
  {
    // Обновляет доступность кнопок перемещения строки вверх/вниз
    private static void UpdateRowButtons(ColumnView view)
    {
      // A negative handle means no data row is focused, for example when the grid is empty, and
      // then both move buttons are disabled.
      int row = view.FocusedRowHandle;

      EditorButtonCollection buttons = ((RepositoryItemButtonEdit)view.Columns.ColumnByFieldName(StringDecoder.DecodeString("", 57965)).ColumnEdit).Buttons;

      if (row >= 0)
      {
        // Button 1 stays enabled except on the first row, and button 2 except on the last; with 3
        // rows and row 2 focused, button 1 is enabled and button 2 is not, because 2 < 3 - 1 is
        // false.
        buttons[1].Enabled = row > 0;
        buttons[2].Enabled = row < view.DataRowCount - 1;
      }
      else
      {
        buttons[1].Enabled = false;
        buttons[2].Enabled = false;
      }
    }

    // Отображает настройки выбранного разделителя в таблице, соответствующей его типу
    private void BindSharerSettings(TripSharer sharer)
    {
      // The grid stays null for a null splitter or for a type missing from GridsByType, and the
      // else branch then clears the binding source.
      GridControl grid = null;

      if (sharer != null)
      {
        GridsByType.TryGetValue(sharer.type, out grid);

        // Event and Status both swap the editor of bandedColumn44 and hide gridBand80 and
        // conditionBand, while only Status hides the date band.
        bool isEventType = sharer.type == TripSharerType.Event || sharer.type == TripSharerType.Status;

        bandedColumn44.ColumnEdit = isEventType ? comboBox39 : comboBox38;

        dateBand.Visible = sharer.type != TripSharerType.Status;
        gridBand80.Visible = !isEventType;
        conditionBand.Visible = !isEventType;
      }

      if (grid != null)
      {
        sharer.validateSettings();

        bindingSource35.DataSource = sharer.settings;
        // Every settings grid uses the same bindingSource35, so only the chosen grid keeps it,
        // because the loop below sets the others' DataSource to null.
        grid.DataSource = bindingSource35;

        // This does nothing for a type already in SharerTypes, so focusing the same type again
        // does not register copy/paste twice.
        RegisterCopyPasteForType((GridView)grid.FocusedView, sharer.type);
        UpdateRowButtons((GridView)grid.FocusedView);

        grid.Visible = true;
      }
      else bindingSource35.DataSource = null;

      // Остальные таблицы скрываются
      foreach (KeyValuePair<TripSharerType, GridControl> pair in GridsByType.Where(p => p.Value != grid))
      {
        pair.Value.Visible = false;
        pair.Value.DataSource = null;
      }
    }

    // Обработчик смены типа разделителя
    private void OnSharerTypeChanging(object sender, ChangingEventArgs e)
    {
      // The sender is a lookup editor hosted in the splitters grid, and its parent's focused view
      // gives the row being edited.
      GridView view = (GridView)((GridControl)((LookUpEdit)sender).Parent).FocusedView;
      TripSharer sharer = (TripSharer)view.GetFocusedRow();

      // With no focused row, the new type is kept in pendingType and the change goes ahead without
      // any question.
      if (sharer == null)
      {
        isLoaded = true;
        pendingType = (TripSharerType)e.NewValue;

        return;
      }

      // The user is asked only when the splitter has settings and checkSettings returns true for
      // the old and new types; any answer but OK cancels the change and keeps the old type.
      if (sharer.settingsCount > 0 && TripSharer.checkSettings(sharer.type, (TripSharerType)e.NewValue) &&
          XtraMessageBox.Show(str_ChangeTypeQuestion, Text, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
      {
        e.Cancel = true;

        return;
      }

      // The type is set inside the Changing event, before the editor commits the value, so that
      // validateSettings works against the new type.
      sharer.type = (TripSharerType)e.NewValue;
      sharer.validateSettings();

      // If validation leaves no settings, the user may accept the defaults for the new type, built
      // with ElementGuid.
      if (sharer.settingsCount == 0 &&
          XtraMessageBox.Show(str_SetDefaultSettingsQuestion, Text, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
        sharer.settings = TripSharer.getDefaultSettings(sharer.type, ElementGuid);

      view.RefreshRow(view.FocusedRowHandle);

      // The binding is redone from gridView9's focused row so that the settings grid for the new
      // type is shown.
      BindSharerSettings((TripSharer)gridView9.GetFocusedRow());
    }

    // Инициализация новой строки с разделителем
    private void InitNewTripSharerRow(object sender, InitNewRowEventArgs e)
    {
      TripSharer sharer = (TripSharer)((GridView)sender).GetRow(e.RowHandle);

      InitializeNewSharer(sharer);
    }

    // Заполнение новой строки настроек значениями по умолчанию
    private void SetDefaultNewRowValues(object sender, InitNewRowEventArgs e)
    {
      GridView view = (GridView)sender;
      TripSharerItem item = (TripSharerItem)view.GetRow(e.RowHandle);

      // A geofence row takes ElementGuid as its gfNode before any of the early returns below.
      if (item is TripSharerByGeoFence geoFence) geoFence.gfNode = ElementGuid;

      BindingSource source = view.DataSource as BindingSource;

      if (source == null) return;

      IEnumerable<TripSharerItem> items = source.DataSource as IEnumerable<TripSharerItem>;

      if (items == null) return;

      // If the bound list is missing or empty, the new row keeps its own flag values.
      TripSharerItem first = items.FirstOrDefault();

      if (first == null) return;

      // Флаги берутся из первой строки
      if (item is TripSharerByDateTime)
      {
        ((TripSharerByDateTime)item).includeEnd = ((TripSharerByDateTime)first).includeEnd;
        return;
      }

      if (item is TripSharerByTimeOfDay)
      {
        ((TripSharerByTimeOfDay)item).includeEnd = ((TripSharerByTimeOfDay)first).includeEnd;
        return;
      }

      if (item is TripSharerByAreas)
        ((TripSharerByAreas)item).emptyImplFiltr = ((TripSharerByAreas)first).emptyImplFiltr;
    }

    // Возвращает цвет палитры, который используется разделителями реже всего
    private int NextFreeColorArgb()
    {
      // Each pass accepts colours used at most `usage` times. With palette A, B and splitters A,
      // A, B, pass 0 rejects both, and pass 1 rejects A (2 > 1) and returns B.
      for (int usage = 0; ; usage++)
      {
        foreach (Color color in palette)
        {
          int argb = color.ToArgb();

          if (Splitters.Splitters.Count(s => s.color == argb) <= usage) return argb;
        }
      }
    }

    // Подключение копирования/вставки для таблицы разделителей
    private void InitializeGridCopyPaste(CommonFields fields)
    {
      // The splitters grid passes CreateTripSharer as the delegate, whereas the settings grids
      // below pass null.
      GridCopyPasteHelper<TripSharer>.InitializeCopyPaste(fields, gridView9, barManager295, null, new Func<TripSharer>(CreateTripSharer));
    }

    // Подключение копирования/вставки для таблицы настроек разделителя заданного типа
    private void RegisterCopyPasteForType(GridView view, TripSharerType type)
    {
      if (SharerTypes.Contains(type)) return;

      CommonFields fields = GlobalSettings.CommonFields;

      // Sensor, Counter, Event and Status share the TripSharerByCondition item type; a type with
      // no case registers nothing but is still added to SharerTypes.
      switch (type)
      {
        case TripSharerType.DateTime:
          GridCopyPasteHelper<TripSharerByDateTime>.InitializeCopyPaste(fields, view, barManager295, null, null);
          break;
        case TripSharerType.DayOfYear:
          GridCopyPasteHelper<TripSharerByDayOfYear>.InitializeCopyPaste(fields, view, barManager295, null, null);
          break;
        case TripSharerType.DayOfMonth:
          GridCopyPasteHelper<TripSharerByDayOfMonth>.InitializeCopyPaste(fields, view, barManager295, null, null);
          break;
        case TripSharerType.DayOfWeek:
          GridCopyPasteHelper<TripSharerByDayOfWeek>.InitializeCopyPaste(fields, view, barManager295, null, null);
          break;
        case TripSharerType.TimeOfDay:
          GridCopyPasteHelper<TripSharerByTimeOfDay>.InitializeCopyPaste(fields, view, barManager295, null, null);
          break;
        case TripSharerType.Sensor:
        case TripSharerType.Counter:
        case TripSharerType.Event:
        case TripSharerType.Status:
          GridCopyPasteHelper<TripSharerByCondition>.InitializeCopyPaste(fields, view, barManager295, null, null);
          break;
        case TripSharerType.GeoFence:
          GridCopyPasteHelper<TripSharerByGeoFence>.InitializeCopyPaste(fields, view, barManager295, null, null);
          break;
        case TripSharerType.Areas:
          GridCopyPasteHelper<TripSharerByAreas>.InitializeCopyPaste(fields, view, barManager295, null, null);
          break;
      }

      SharerTypes.Add(type);
    }

    protected override void Dispose(bool disposing)
    {
      // The designer components are disposed only on an explicit dispose, not when called with
      // disposing false.
      if (disposing && components != null) components.Dispose();

      base.Dispose(disposing);
    }
  }
}
