/*
 * Moves the trips selector panel's state to and from stored settings. LoadSplittersForSettings
 * runs on a device switch: it remembers the selected splitter set for the old device and reloads
 * the area list from the new device's individual settings. CollectViewSettings writes toolbar
 * toggles, the quick report format and the column editor form bounds into a ViewSettings object,
 * and ApplyViewSettings reads them back into the controls. deviceSplittersIds links these methods:
 * it is written on a device switch and on collection, replaced on apply, and read when a list is
 * reloaded. RefreshModuleSelector rebuilds the preset list, and the two properties expose the
 * chosen module and the focused shared trip.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.UI;
using AGInterfaces.UI.Extenders;
using AutoGRAPHShell.Extenders;
using AutoGRAPHShell.UI.Extenders;
using AutoGRAPHShell.Modules.TripsSelector;
using DevExpress.XtraBars;

namespace AutoGRAPHShell.UI.Modules.TripsSelector
{
   /// <summary>
   /// Класс панели выбора поездок
   /// </summary>
   public partial class TripsSelectorPanel : ModuleControl
   {
      internal void LoadSplittersForSettings(Guid previousDeviceGuid, Guid newDeviceGuid, bool force)
      {
         // Guid.Empty means there is no previous device, so no selection is recorded. The
         // selection is saved before any early return, so it is remembered even when the list is
         // not reloaded.
         bool hasPrevious = previousDeviceGuid != Guid.Empty;
         if (hasPrevious)
         {
            TripSplitters selected = AreaListBox.SelectedItem as TripSplitters;
            if (selected != null)
               deviceSplittersIds[previousDeviceGuid] = selected.Id;
         }
         // Both devices are compared by settings owner, not by id. Devices that resolve to the
         // same owner share one splitter list, so the current items stay unless force is set.
         if (!force && IsSameSettingsOwner(previousDeviceGuid, newDeviceGuid))
            return;

         IAutoGRAPHSettings[] settings = Shell.GetMySettings(SettingsType.ElementType, ElementType.Device, newDeviceGuid, InheritType.Neighbours);
         // Only the first returned entry is used. If there are no settings, or that entry is not
         // GrpDevIndSettings, or it has no splitter array, the list is left as it is.
         GrpDevIndSettings individual = settings != null && settings.Length >= 1 ? settings[0] as GrpDevIndSettings : null;
         if (individual == null || individual.splittersArray == null)
            return;

         TripSplitters[] current = AreaListBox.Items.OfType<TripSplitters>().ToArray();
         // If the stored sets match the items already shown, the method returns without
         // rebuilding, so the current selection is kept.
         if (InstalledModuleExtenders.settingsEquals(individual.splittersArray, current))
            return;

         AreaListBox.Items.Clear();
         foreach (TripSplitters splitters in individual.splittersArray)
         {
            // Sets with no splitters are skipped, so the list can hold fewer items than the stored
            // array.
            if (splitters.Splitters.Any())
               AreaListBox.Items.Add(splitters);
         }
         RefreshSharerList();
         UpdateEditItemEnabled();
         // Restores the set last chosen for this device. If its id is no longer found the index is
         // -1 and nothing is selected.
         if (deviceSplittersIds.ContainsKey(newDeviceGuid))
         {
            int index = FindSplitterIndex(deviceSplittersIds[newDeviceGuid]);
            if (index != -1)
               AreaListBox.SetSelected(index, true);
         }
      }

      private void UpdateEditItemEnabled()
      {
         // For example, with the collapse item enabled and checked but an empty area list, the
         // edit item is disabled.
         popupEditItem.Enabled = CollapseItem.Enabled && CollapseItem.Checked && AreaListBox.Items.Count > 0;
      }

      private bool IsSameSettingsOwner(Guid firstGuid, Guid secondGuid)
      {
         Guid firstOwner = Shell.GetSettingsOwner(SettingsType.ElementType, ElementType.Device, firstGuid);
         Guid secondOwner = Shell.GetSettingsOwner(SettingsType.ElementType, ElementType.Device, secondGuid);
         return firstOwner == secondOwner;
      }

      /// <summary>
      /// Rebuilds the stage checklist with one checked entry per splitter of the selected set, then
      /// refreshes the popup text. With no selection the checklist is left empty and the text is
      /// not updated.
      /// </summary>
      private void RefreshSharerList()
      {
         StageCheckList.Items.Clear();
         TripSplitters selected = AreaListBox.SelectedItem as TripSplitters;
         if (selected == null)
            return;
         foreach (SharerInfo sharer in selected.Splitters.Select(DelegateCache.Instance.CreateSharerInfo))
            StageCheckList.Items.Add(sharer, CheckState.Checked);
         popupEditItem.EditValue = BuildCheckedText();
      }

      private void CollectViewSettings(object sender, ControlSettingsEventArgs e)
      {
         ViewSettings settings = e.SettingsObject as ViewSettings;
         if (settings == null)
            return;

         string moduleName = null;
         // The preset edit value holds a module Guid, but the module's name is what gets stored.
         // If the module info is not found, the name is stored as null.
         if (PresetBarItem.EditValue != null)
         {
            ModuleInfo info = e.ShellProvider.GetModuleInfo((Guid)PresetBarItem.EditValue);
            if (info != null)
               moduleName = info.Name;
         }
         // The current device's selection is written into the map before the map is stored, so the
         // saved ids include the latest choice.
         TripSplitters splitters = AreaListBox.SelectedItem as TripSplitters;
         if (splitters != null)
            deviceSplittersIds[deviceGuid] = splitters.Id;
         settings.DeviceSplittersIds = deviceSplittersIds;

         // Requires AreaGroupingBarItem.EditValue to hold an AreaGrouping value.
         settings.areaGrouping = (AreaGrouping)AreaGroupingBarItem.EditValue;
         settings.mainSelectorModuleName = moduleName;
         settings.shareTrips = CollapseItem.Checked;
         settings.multiTrips = AutoSelectItem.Checked;
         settings.areaMode = ShowAllItem.Checked;
         settings.fixedColumns = columnResizeItem.Checked;
         settings.groupTrips = groupCheckItem.Checked;

         // The first checked view item wins. If none is checked, groupItemView keeps whatever
         // value the settings object already had.
         if (shortViewItem.Checked)
            settings.groupItemView = GroupItemView.Short;
         else if (normalViewItem.Checked)
            settings.groupItemView = GroupItemView.Normal;
         else if (detailViewItem.Checked)
            settings.groupItemView = GroupItemView.Detail;

         settings.showIndexColumn = showFooterItem.Checked;
         settings.showSharerColumns = showSharersItem.Checked;
         settings.showTotalRow = filterItem.Checked;

         TripsSelector module = (TripsSelector)e.ShellProvider.module;
         // The three check items map to Xlsx, Xls and Pdf in that order. If none is checked,
         // quickReportDest is not changed.
         if (module.playbackCheck.Checked)
            settings.quickReportDest = Extension.Xlsx;
         else if (module.secondaryCheck.Checked)
            settings.quickReportDest = Extension.Xls;
         else if (module.tertiaryCheck.Checked)
            settings.quickReportDest = Extension.Pdf;

         // ApplyViewSettings restores these bounds only when the stored width is non-zero.
         settings.columnsEditFormTop = columnsEditForm.Top;
         settings.columnsEditFormLeft = columnsEditForm.Left;
         settings.columnsEditFormWidth = columnsEditForm.Width;
         settings.columnsEditFormHeight = columnsEditForm.Height;
         columnsEditForm.Owner = null;
      }

      /// <summary>
      /// A new ColumnsEditForm is created on each call, replacing the previous one, and it is
      /// translated and given the main window as owner before any settings are read.
      /// </summary>
      private void ApplyViewSettings(object sender, ControlSettingsEventArgs e)
      {
         columnsEditForm = new ColumnsEditForm { baseShellProvider = e.ShellProvider };
         e.ShellProvider.TranslateForm(columnsEditForm);
         columnsEditForm.Owner = AppState.MainWindow;

         ViewSettings settings = e.SettingsObject as ViewSettings;
         if (settings != null)
         {
            AreaGroupingBarItem.EditValue = settings.areaGrouping;
            LookUpEditItem groupingItem = repositoryAreaGroupByComboBoxItems.FirstOrDefault(IsAreaGroupingEqual);
            // The band caption is taken from the combo item matched by IsAreaGroupingEqual, or set
            // to null when no item matches.
            areaGroupBand.Caption = groupingItem == null ? null : groupingItem.Display;
            selectorModuleName = settings.mainSelectorModuleName;
            // The in-memory per-device ids are replaced as a whole by the stored map.
            deviceSplittersIds = settings.DeviceSplittersIds;

            // Each toggle is clicked only when its stored value differs from the item's current
            // state. Items that already match are left untouched.
            if (settings.shareTrips != CollapseItem.Checked)
               CollapseItem.PerformClick();
            if (settings.multiTrips != AutoSelectItem.Checked)
               AutoSelectItem.PerformClick();
            if (settings.areaMode != ShowAllItem.Checked)
               ShowAllItem.PerformClick();
            if (settings.fixedColumns != columnResizeItem.Checked)
               columnResizeItem.PerformClick();
            if (settings.groupTrips != groupCheckItem.Checked)
               groupCheckItem.PerformClick();

            // Unlike the toggles above, the view item is clicked whatever its current state. A
            // value outside the three cases clicks nothing.
            switch (settings.groupItemView)
            {
               case GroupItemView.Short:
                  shortViewItem.PerformClick();
                  break;
               case GroupItemView.Normal:
                  normalViewItem.PerformClick();
                  break;
               case GroupItemView.Detail:
                  detailViewItem.PerformClick();
                  break;
            }

            if (settings.showIndexColumn != showFooterItem.Checked)
               showFooterItem.PerformClick();
            if (settings.showSharerColumns != showSharersItem.Checked)
               showSharersItem.PerformClick();
            if (settings.showTotalRow != filterItem.Checked)
               filterItem.PerformClick();

            TripsSelector module = (TripsSelector)e.ShellProvider.module;
            // The report format items are set directly through Checked rather than clicked. Other
            // values leave all three as they are.
            switch (settings.quickReportDest)
            {
               case Extension.Xlsx:
                  module.playbackCheck.Checked = true;
                  break;
               case Extension.Xls:
                  module.secondaryCheck.Checked = true;
                  break;
               case Extension.Pdf:
                  module.tertiaryCheck.Checked = true;
                  break;
            }

            // A width of 0 is treated as no stored bounds, and the form keeps its default size and
            // position. Tag is set to true only when bounds are restored.
            if (settings.columnsEditFormWidth != 0)
            {
               columnsEditForm.Left = settings.columnsEditFormLeft;
               columnsEditForm.Top = settings.columnsEditFormTop;
               columnsEditForm.Width = settings.columnsEditFormWidth;
               columnsEditForm.Height = settings.columnsEditFormHeight;
               columnsEditForm.Tag = true;
            }
         }
         // This runs in every case and corrects the form's location against the bounds of the
         // screen showing this panel.
         columnsEditForm.Bounds = columnsEditForm.Bounds.getCorrectedBounds(BoundsSpecified.Location, Screen.GetBounds(this));

         // Colours load even when the settings object is not a ViewSettings.
         LoadColorSettings(gridControl.LookAndFeel, e.ShellProvider);
         IAutoGRAPHSettings[] moduleSettings = Shell.GetMySettings(SettingsType.ShellLayout, ElementType.ModulesGroup, Guid.Empty, InheritType.Neighbours);
         if (moduleSettings == null || moduleSettings.Length < 1)
            return;
         ModIndSettings individual = moduleSettings[0] as ModIndSettings;
         // fixedBands is set only when the first module-group layout entry is ModIndSettings;
         // otherwise it keeps its current value.
         if (individual != null)
            fixedBands = GlobalSettingsExtenders.CloneObject(individual.FixedBands);
      }

      internal void InitializeFromShell(AGInterfaces.IAutoGRAPHShell shell)
      {
         LoadColorSettings(gridControl.LookAndFeel, shell);
         hasFailed = false;
         // Re-runs ApplyTripsState with the data already held in the panel's fields, after loading
         // colours and clearing hasFailed.
         ApplyTripsState(shell, IsBusy, IsTreeVisible, areaCalcResult, PrmsGroups, dataArrays, StatusesByGroup, FixedStatuses, AlternateStatuses, AddressPriority, HasAddressInfo, deviceGuid, Sharers, RowArrays, SharedArray, sharedTrips, DataRowsArray, TextTable, Implements, ImplementsAreaTwo, ImplementNames, true, ModIndSettings.Position.Top, true, true);
      }

      internal void RefreshModuleSelector(AGInterfaces.IAutoGRAPHShell shell)
      {
         int selectedIndex = 0;
         // selectedIndex starts at 0 and is passed by ref, so getSelectorItems can change which
         // item becomes the default.
         LookUpEditItem[] items = TripsSelector.getSelectorItems((AGInterfaces.UI.IAutoGRAPHShell)shell, selectorModuleName, ref selectedIndex);
         presetLookUpEdit.DataSource = items;
         // Caps the dropdown at 16 rows; for example, 20 items give 16 rows and 5 items give 5.
         presetLookUpEdit.DropDownRows = items.Length < 16 ? items.Length : 16;
         object previousValue = PresetBarItem.EditValue;

         // A value that is not among the new items is cleared. The handler is detached during the
         // change so OnRefreshRequested does not fire, and the refresh is decided once at the end.
         if (PresetBarItem.EditValue != null && items.All(IsPresetGuidDifferent))
         {
            PresetBarItem.EditValueChanged -= OnRefreshRequested;
            PresetBarItem.EditValue = null;
            PresetBarItem.EditValueChanged += OnRefreshRequested;
         }
         if (PresetBarItem.EditValue == null && items.Length > selectedIndex)
         {
            PresetBarItem.EditValueChanged -= OnRefreshRequested;
            PresetBarItem.EditValue = items[selectedIndex].Value;
            PresetBarItem.EditValueChanged += OnRefreshRequested;
            // The stored module name is used only once. Later calls pass null to getSelectorItems.
            selectorModuleName = null;
         }
         PresetBarItem.Visibility = items.Length > 1 ? BarItemVisibility.Always : BarItemVisibility.Never;

         // EditValue is an object, so != compares references, and any reassignment above counts as
         // a change. A null value also triggers a refresh.
         if (PresetBarItem.EditValue != previousValue || PresetBarItem.EditValue == null)
            RefreshAction.Invoke(shell, false, false, false);
      }

      internal Guid SelectedModuleId
      {
         get
         {
            // A null EditValue gives Guid.Empty. Any other value must be a Guid for the cast to
            // succeed.
            Guid? value = (Guid?)PresetBarItem.EditValue;
            return value.HasValue ? value.GetValueOrDefault() : Guid.Empty;
         }
      }

      internal SharedTripInfo FocusedSharedTrip
      {
         get
         {
            int rowHandle = bandedGridView.FocusedRowHandle;
            // Group rows and invalid handles return null.
            if (!bandedGridView.IsDataRow(rowHandle))
               return null;
            // For data rows, the row handle is mapped to its data source index into sharedTrips.
            SharedTripInfo trip = new SharedTripInfo(sharedTrips[bandedGridView.GetDataSourceRowIndex(rowHandle)]);
            // When the tree is visible and a tree implement is focused, its track polygons replace
            // those on the trip's rangeInfo.
            if (IsTreeVisible && trip.rangeInfo != null)
            {
               ImplementInfo implement = tripTree.GetFocusedRow() as ImplementInfo;
               if (implement != null)
                  trip.rangeInfo.trackPolygonsForArea = implement.trackPolygonsForArea;
            }
            return trip;
         }
      }
   }
}
