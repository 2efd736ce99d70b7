/*
 * Runs the column-layout editing mode of the trips banded grid. Switching it on unlocks band and
 * column customization, loads the band presets from the first module settings object and attaches
 * this panel's handlers to the columns edit form. Switching it off detaches them and locks the
 * layout again. Renaming and deleting a preset change the in-memory PresetsList and then write the
 * whole list back to settings. Saving turns the visible band tree into AGFixedBandInfo and
 * AGFixedColumnInfo trees for StoreBands. Each switch-on must be followed by ClearEditFormEvents
 * before the next one, or every handler is attached twice.
 */
namespace AutoGRAPHShell.UI.Modules.TripsSelector
{
  using AGInterfaces;
  using AutoGRAPHShell.Modules.TripsSelector;
  using AutoGRAPHShell.Properties;
  using DevExpress.XtraBars;
  using DevExpress.XtraEditors;
  using DevExpress.XtraGrid;
  using DevExpress.XtraGrid.Views.BandedGrid;
  using DevExpress.XtraGrid.Views.Grid;
  using DevExpress.XtraTreeList;
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using System.Windows.Forms;
  using AGInterfaces.UI;
  using AGInterfaces.UI.Extenders;
  using AutoGRAPHShell.UI.Modules.TripsSelector;
  using DevExpress.XtraGrid.Columns;
  using DevExpress.XtraGrid.Views.Base;
  using DevExpress.XtraEditors.Controls;
  using System.Drawing;
  using System.Xml.Linq;
  using System.Security.Cryptography;
  using DevExpress.XtraBars.Docking;
  using StartElementEventArgs = AutoGRAPHShell.UI.StartForm.StartElementEventArgs;

  public partial class TripsSelectorPanel
  {
    #region Операции на панели журналов
    /// <summary>
    /// SortItem.Checked selects the branch: checked enters edit mode and shows the form, unchecked
    /// leaves it and hides the form.
    /// </summary>
    private void ToggleColumnsPanel(object sender, ItemClickEventArgs e)
    {
      if (SortItem.Checked)
      {
        // A red band panel marks edit mode on screen, and LayoutChanged repaints the grid with the
        // new colour.
        bandedGridView.Appearance.BandPanel.BackColor = Color.Red;
        bandedGridView.LayoutChanged();

        // The resize option is forced on and applied through RefreshTrips, with the item as
        // sender. Both it and ShowAllItem are then disabled, so the user cannot change them while
        // editing.
        columnResizeItem.Checked = true;
        RefreshTrips(columnResizeItem, null);

        columnResizeItem.Enabled = false;
        ShowAllItem.Enabled = false;

        bandedGridView.OptionsCustomization.AllowBandMoving = true;
        bandedGridView.OptionsCustomization.AllowChangeBandParent = true;
        bandedGridView.OptionsCustomization.AllowChangeColumnParent = true;
        bandedGridView.OptionsCustomization.AllowColumnMoving = true;
        bandedGridView.OptionsCustomization.AllowColumnResizing = true;

        bandedGridView.OptionsView.ShowColumnHeaders = true;

        var treeListNodes = Shell.GetDeviceDataHandlersDevPrmTreeListNodes(deviceGuid, DevPrmsType.complectationType, ImagesSize.small24);
        
        // If no settings come back, an empty preset list is used. Otherwise the first entry is
        // read as ModComSettings and its stored band presets are used.
        IAutoGRAPHSettings[] arAutoGRAPHSettings = Shell.GetMySettings(SettingsType.forms, ElementType.module, Guid.Empty, InheritType.individuallyFirst);

        PresetsList = arAutoGRAPHSettings.Length >= 1 ? ((ModComSettings)arAutoGRAPHSettings[0]).bandsPresetsList : new List<PresetItem>();

        columnsEditForm.SetPresets(PresetsList);
        columnsEditForm.ChangeColumns(bandedGridView, treeListNodes, PrmsGroups, false);
        // These subscriptions mirror the removals in ClearEditFormEvents, which the off branch
        // calls.
        columnsEditForm.VisibleChanged += OnEditFormVisibleChanged;
        columnsEditForm.OnChangePresets += ApplyColumnsPreset;
        columnsEditForm.OnSave += SavePresets;
        columnsEditForm.OnHighlight += HighlightColumn;
        columnsEditForm.OnChangeColumn += RefreshColumns;
        columnsEditForm.OnNewPreset += NewPreset;
        columnsEditForm.OnRenamePreset += RenamePreset;
        columnsEditForm.OnLoadPreset += LoadPreset;
        columnsEditForm.OnDeletePreset += DeletePreset;

        // Tag serves as a shown-once flag. The form opens at the mouse cursor only the first time,
        // and later it reopens where it was left.
        if (!(columnsEditForm.Tag is bool))
        {
          columnsEditForm.Left = Control.MousePosition.X;
          columnsEditForm.Top = Control.MousePosition.Y;
          columnsEditForm.Tag = true;
        }

        // Keeps the form's location inside the bounds of the screen that shows this panel.
        columnsEditForm.Bounds = GraphicsExtenders.getCorrectedBounds(columnsEditForm.Bounds,
          BoundsSpecified.Location, Screen.GetBounds(this));

        columnsEditForm.Show();
      }
      else
      {
        // Handlers are removed before Hide. Otherwise hiding would raise VisibleChanged and run
        // OnEditFormVisibleChanged, which reapplies the whole trips state.
        ClearEditFormEvents();

        columnResizeItem.Enabled = true;
        ShowAllItem.Enabled = true;

        columnsEditForm.Hide();

        bandedGridView.OptionsCustomization.AllowBandMoving = false;
        bandedGridView.OptionsCustomization.AllowChangeBandParent = false;
        bandedGridView.OptionsCustomization.AllowChangeColumnParent = false;
        bandedGridView.OptionsCustomization.AllowColumnMoving = false;
        bandedGridView.OptionsCustomization.AllowColumnResizing = false;

        bandedGridView.OptionsView.ShowColumnHeaders = false;
      }
    }

    /// <summary>
    /// An unknown guid is ignored. For a known one the caption is changed in the list, and the list
    /// is saved only when the first settings entry is ModComSettings.
    /// </summary>
    private void RenamePreset(Guid guid, StoreMultiCaption caption)
    {
      PresetItem presetItem = PresetsList.FirstOrDefault(it => it.guidIdentifier == guid);

      if (presetItem == null)
      {
        return; //такого пресета нет
      }

      presetItem.Description = caption;

      IAutoGRAPHSettings[] arAutoGRAPHSettings = Shell.GetMySettings(SettingsType.forms, ElementType.module, Guid.Empty, InheritType.individuallyFirst);
      if (arAutoGRAPHSettings != null && arAutoGRAPHSettings.Length >= 1)
      {
        // SuppressReload is raised before the settings write. DeletePreset does not raise it.
        SuppressReload = true;
        if (arAutoGRAPHSettings[0] is ModComSettings modComSettings)
        {
          // The full in-memory list replaces the stored one, so any other unsaved list changes are
          // persisted too.
          modComSettings.bandsPresetsList = PresetsList;
          Shell.SetMySettings(arAutoGRAPHSettings, SettingsType.forms, ElementType.module, Guid.Empty);
          AppState.RefreshSchemeState();
        }
      }
    }

    /// <summary>
    /// The preset leaves PresetsList first. If the settings are missing or of another type, the
    /// removal stays in memory only.
    /// </summary>
    private void DeletePreset(Guid guid)
    {
      PresetItem presetItem = PresetsList.FirstOrDefault(it => it.guidIdentifier == guid);

      if (presetItem == null)
      {
        return; //такого пресета нет
      }

      PresetsList.Remove(presetItem);

      IAutoGRAPHSettings[] arAutoGRAPHSettings = Shell.GetMySettings(SettingsType.forms, ElementType.module, Guid.Empty, InheritType.individuallyFirst);
      if (arAutoGRAPHSettings != null && arAutoGRAPHSettings.Length >= 1)
      {
        if (arAutoGRAPHSettings[0] is ModComSettings modComSettings)
        {
          modComSettings.bandsPresetsList = PresetsList;
          Shell.SetMySettings(arAutoGRAPHSettings, SettingsType.forms, ElementType.module, Guid.Empty);
          AppState.RefreshSchemeState();
        }
      }
    }

    private void RefreshColumns()
    {
      UpdateRowLayout();
    }

    /// <summary>
    /// Removes every handler attached in ToggleColumnsPanel. In C#, removing a handler that is not
    /// attached does nothing, so repeated calls cause no harm.
    /// </summary>
    public void ClearEditFormEvents()
    {
      columnsEditForm.VisibleChanged -= OnEditFormVisibleChanged;
      columnsEditForm.OnChangePresets -= ApplyColumnsPreset;
      columnsEditForm.OnSave -= SavePresets;
      columnsEditForm.OnHighlight -= HighlightColumn;
      columnsEditForm.OnChangeColumn -= RefreshColumns;
      columnsEditForm.OnNewPreset -= NewPreset;
      columnsEditForm.OnRenamePreset -= RenamePreset;
      columnsEditForm.OnLoadPreset -= LoadPreset;
      columnsEditForm.OnDeletePreset -= DeletePreset;
    }

    /// <summary>
    /// Each of the three handled preset kinds rebuilds FixedBands. Any other value keeps the
    /// current bands but still reapplies the trips state below.
    /// </summary>
    private void ApplyColumnsPreset(ColumnsPresets showRes)
    {
      switch (showRes)
      {
        case ColumnsPresets.FixedColumns:
          // FixedColumns takes the default set from ModComSettings, AllParametertsColumns builds
          // bands from PrmsGroups and multiCaptions, and Empty leaves no fixed bands.
          FixedBands = ModComSettings.defFixedColumns();
          break;
        case ColumnsPresets.AllParametertsColumns:
          FixedBands = AGFixedBandInfo.createFixedColumns(PrmsGroups, multiCaptions);
          break;
        case ColumnsPresets.Empty:
          FixedBands = new List<AGFixedBandInfo>();
          break;
      }        
      
      SuppressReload = true;
      // Rebuilds the grid from the panel's current data fields, so the new FixedBands appear at
      // once.
      ApplyTripsState(Shell, IsTreeVisible, IsBusy, areaCalcResult, PrmsGroups, dataArrays, StatusesByGroup, FixedStatuses, AlternateStatuses, AddressPriority, HasAddressInfo, deviceGuid,
          Sharers, RowArrays, SharedArray, sharedTrips, DataRowsArray, TextTable, Implements, ImplementsAreaTwo, ImplementNames, true, ModIndSettings.Position.undocked2screen, true, false);
    }

    /// <summary>
    /// Does nothing when the form is absent or hidden. Otherwise it reloads the parameter tree
    /// nodes and gives the form the grid's current columns again.
    /// </summary>
    private void RefreshColumnsEditor()
    {
      if (columnsEditForm == null || !columnsEditForm.Visible)
      {
        return;
      }

      var treeListNodes = Shell.GetDeviceDataHandlersDevPrmTreeListNodes(deviceGuid, DevPrmsType.complectationType, ImagesSize.small24);
      columnsEditForm.ChangeColumns(bandedGridView, treeListNodes, PrmsGroups, false);
    }

    private void OnEditFormVisibleChanged(object sender, EventArgs e)
    {
      // Keeps the toolbar toggle in step with the form, for example when the form is closed on its
      // own.
      SortItem.Checked = columnsEditForm.Visible;
      
      ApplyTripsState(Shell, IsTreeVisible, IsBusy, areaCalcResult, PrmsGroups, dataArrays, StatusesByGroup, FixedStatuses, AlternateStatuses, AddressPriority, HasAddressInfo, deviceGuid,
          Sharers, RowArrays, SharedArray, sharedTrips, DataRowsArray, TextTable, Implements, ImplementsAreaTwo, ImplementNames, true, ModIndSettings.Position.undocked2screen, true, false);
    }

    /// <summary>
    /// Only top-level bands are walked here, and those whose caption is in excludedBandCaptions are
    /// skipped. Nested bands and columns are collected by CreateBandInfo.
    /// </summary>
    private void SavePresets(ApplyPresets apPresets)
    {
      List<AGFixedBandInfo> c = new List<AGFixedBandInfo>();
      foreach (GridBand band in bandedGridView.Bands)
      {
        if (excludedBandCaptions.Contains(band.Caption))
        {
          continue;
        }

        c.Add(CreateBandInfo(band));
      }


      StoreBands(deviceGuid, c, apPresets);
    }

    /// <summary>
    /// Builds the band info recursively, first child bands and then this band's own columns, so the
    /// saved tree keeps the grid's nesting and order.
    /// </summary>
    private AGFixedBandInfo CreateBandInfo(GridBand gridBand)
    {
      AGFixedBandInfo agFixedBandInfo = new AGFixedBandInfo();
      // An empty caption leaves the caption at its default value.
      if (gridBand.Caption != "")
      {
        agFixedBandInfo.caption = gridBand.Caption;
      }

      if (gridBand.Tag is AGFixedBandInfo)
      {
        if (((AGFixedBandInfo)gridBand.Tag).description != null)
        {
          // The description is wrapped in a new StoreMultiCaption built from the tag's
          // description.
          agFixedBandInfo.description = new StoreMultiCaption(((AGFixedBandInfo)gridBand.Tag).description);
        }
      }

      foreach (GridBand band in gridBand.Children)
      {
        agFixedBandInfo.children.Add(CreateBandInfo(band));
      }

      foreach (BandedGridColumn col in gridBand.Columns)
      {
        agFixedBandInfo.columns.Add(CreateColumnInfo(col));
      }


      return agFixedBandInfo;
    }

    /// <summary>
    /// Where the tag has them, addValueType comes from the tag's agFixedColumnInfo, or else from
    /// its devPrmInfo. Name and alias come from devPrmInfo; without it they are parsed from the
    /// caption.
    /// </summary>
    private AGFixedColumnInfo CreateColumnInfo(BandedGridColumn column)
    {
      AGFixedColumnInfo agFixedColumnInfo = new AGFixedColumnInfo();

      TagObject tagObject = column.Tag as TagObject;
      if (tagObject != null)
      {
        var agFixedColumnInfoExt = tagObject.agFixedColumnInfo;
        if (agFixedColumnInfoExt != null)
        {
          agFixedColumnInfo.addValueType = tagObject.agFixedColumnInfo.addValueType;
        }
        else if (tagObject.devPrmInfo != null)
        {
          agFixedColumnInfo.addValueType = tagObject.devPrmInfo.addValueType;
        }
        if (tagObject.devPrmInfo != null)
        {
          agFixedColumnInfo.@alias = tagObject.devPrmInfo.@alias;
          agFixedColumnInfo.name = tagObject.devPrmInfo.name;
        }
        else
        {
          // A leading "~" marks an alias column. The suffix check starts at index 1, so entry 0 of
          // arr_columnNameAdd is never matched, and if several entries match, the last index wins.
          if (column.Caption.StartsWith("~"))
          {
            string caption = column.Caption;
            for (int i = 1; i < arr_columnNameAdd.Count(); i++)
            {
              if (caption.EndsWith(arr_columnNameAdd[i]))
              {
                agFixedColumnInfo.addValueType = (AddValueType)i;
              }
            }
            // The "~" is dropped and everything from the first newline on is cut. For a caption
            // "~abc", then a newline, then suffix entry 2, the result is alias "abc" with
            // addValueType (AddValueType)2.
            caption = caption.Remove(0, 1);
            if (caption.IndexOf("\n") != -1)
            {
              caption = caption.Remove(caption.IndexOf("\n"));
            }

            agFixedColumnInfo.@alias = caption;
          }
          else
          {
            // Without the "~" mark, the whole caption is stored as the name.
            agFixedColumnInfo.name = column.Caption;
          }
        }
      }
      else
      {
        // A column without a TagObject uses the same caption parsing, and its addValueType stays
        // at its default unless a suffix matches.
        if (column.Caption.StartsWith("~"))
        {
          string caption = column.Caption;
          for (int i = 1; i < arr_columnNameAdd.Count(); i++)
          {
            if (caption.EndsWith(arr_columnNameAdd[i]))
            {
              agFixedColumnInfo.addValueType = (AddValueType)i;
            }
          }
          caption = caption.Remove(0, 1);
          if (caption.IndexOf("\n") != -1)
          {
            caption = caption.Remove(caption.IndexOf("\n"));
          }

          agFixedColumnInfo.@alias = caption;
        }
        else
        {
          agFixedColumnInfo.name = column.Caption;
        }
      }


      // Width, row index and row count are saved, so a preset restores each column's size and its
      // row position inside the band.
      agFixedColumnInfo.width = column.Width;
      agFixedColumnInfo.rowIndex = column.RowIndex;
      agFixedColumnInfo.rowCount = column.RowCount;

      return agFixedColumnInfo;
    }
    #endregion
  }
}
