/*
 * Saves and restores the trips selector panel's view state, rebuilds its sharer and selector
 * lists, and exposes the focused grid row to callers. SaveViewSettings copies toggle states, the
 * group view choice, the quick report destination and the columns edit form geometry into a
 * ViewSettings object. RestoreViewSettings creates a new columns edit form and replays the saved
 * values onto the toolbar items. Both methods share deviceSplitterIds and defaultTitle with
 * ReloadSelectorItems, which uses defaultTitle once to pick the initial selector item and then
 * clears it.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.UI;
using AGInterfaces.UI.Extenders;
using AutoGRAPHShell.Extenders;
using AutoGRAPHShell.Modules.TripsSelector;
using DevExpress.XtraBars;

namespace AutoGRAPHShell.UI.Modules.TripsSelector
{
	partial class TripsSelectorPanel
	{
		/// <summary>
		/// Fills the check list from the splitter selected in splitterList, adding each sharer
		/// already checked, then shows the checked items' text on areaGroupBarItem.
		/// </summary>
		void RefreshSharerList()
		{
			sharerCheckList.Items.Clear();
			// With no TripSplitters selected the list stays empty and areaGroupBarItem keeps its
			// previous text.
			if (!(splitterList.SelectedItem is TripSplitters splitter)) { return; }
			foreach (var item in from sharer in splitter.Splitters select sharer.SharerInfo)
				sharerCheckList.Items.Add(item, CheckState.Checked);
			areaGroupBarItem.EditValue = GetCheckedItemsText();
		}
		void SaveViewSettings(object sender, ControlSettingsEventArgs e)
		{
			var setsList = e.SettingsObject as ViewSettings;
			if (setsList is null)
				return;
			string selectorName = null;
			// Stores the selected module's name rather than its Guid; on restore the name becomes
			// defaultTitle for ReloadSelectorItems.
			if (moduleSelectorItem.EditValue != null
				&& ((AGInterfaces.IAutoGRAPHShell)e.ShellProvider).GetModuleInfo((Guid)moduleSelectorItem.EditValue) is ModuleInfo info)
				selectorName = info.Name;
			// Only the current device's entry is updated; entries for other devices in the shared
			// dictionary are kept and saved with it.
			if ((splitterList.SelectedItem as TripSplitters) is TripSplitters sel)
				deviceSplitterIds[DeviceId] = sel.Id;
			setsList.mainSelectorModuleName = selectorName;
			setsList.DeviceSplittersIds = deviceSplitterIds;
			setsList.fixedColumns = ShowAllItem.Checked;
			setsList.shareTrips = areaGroupItem.Checked;
			setsList.multiTrips = groupByItem.Checked;
			setsList.areaMode = ColumnsEditItem.Checked;
			setsList.areaGrouping = (AreaGrouping)AreaGroupingEdit.EditValue;
			setsList.groupTrips = FirstToggleItem.Checked;
			// Items are tested in order and the first checked one wins; if none is checked,
			// groupItemView keeps the value the settings object already held.
			if (groupViewDefaultItem.Checked)
				setsList.groupItemView = GroupItemView.BySegment;
			else if (groupViewAlternateItem.Checked)
				setsList.groupItemView = GroupItemView.ByTime;
			else if (autoSizeItem.Checked)
				setsList.groupItemView = GroupItemView.Merged;
			setsList.showIndexColumn = showIndexColumnItem.Checked;
			setsList.showSharerColumns = SecondToggleItem.Checked;
			setsList.showTotalRow = filterCheckItem.Checked;
			var mainModule = (TripsSelector)((AGInterfaces.IAutoGRAPHShell)e.ShellProvider).module;
			// As with the group view, quickReportDest is left unchanged when no option is checked.
			if (mainModule.optionCheckOne.Checked)
				setsList.quickReportDest = Extension.Excel;
			else if (mainModule.optionCheckTwo.Checked)
				setsList.quickReportDest = Extension.Text;
			else if (mainModule.optionCheckThree.Checked)
				setsList.quickReportDest = Extension.Csv;
			setsList.columnsEditFormTop = columnsEditForm.Top;
			setsList.columnsEditFormLeft = columnsEditForm.Left;
			setsList.columnsEditFormWidth = columnsEditForm.Width;
			setsList.columnsEditFormHeight = columnsEditForm.Height;
			columnsEditForm.Owner = null;
		}
		/// <summary>
		/// A fresh ColumnsEditForm is created on every restore, even when no saved view exists.
		/// </summary>
		void RestoreViewSettings(object sender, ControlSettingsEventArgs e)
		{
			columnsEditForm = new ColumnsEditForm();
			columnsEditForm.baseShellProvider = e.ShellProvider;
			e.ShellProvider.TranslateForm(columnsEditForm);
			columnsEditForm.Owner = AppStartup.MainWindow;
			var lastView = e.SettingsObject as ViewSettings;
			if (lastView != null)
			{
				AreaGroupingEdit.EditValue = lastView.areaGrouping;
				areaGroupBand.Caption = repositoryAreaGroupByComboBoxItems.FirstOrDefault(IsAreaGroupingSelected)?.Display;
				defaultTitle = lastView.mainSelectorModuleName;
				deviceSplitterIds = lastView.DeviceSplittersIds;
				// Clicks only when the saved state differs from the current one, so the item
				// reaches the saved state through its normal click handling.
				if (lastView.shareTrips != areaGroupItem.Checked)
					areaGroupItem.PerformClick();
				if (lastView.multiTrips != groupByItem.Checked)
					groupByItem.PerformClick();
				if (lastView.areaMode != ColumnsEditItem.Checked)
					ColumnsEditItem.PerformClick();
				if (lastView.fixedColumns != ShowAllItem.Checked)
					ShowAllItem.PerformClick();
				if (lastView.groupTrips != FirstToggleItem.Checked)
					FirstToggleItem.PerformClick();
				// These items are clicked whatever their current state; a value outside the three
				// cases clicks none.
				switch (lastView.groupItemView)
				{
					case GroupItemView.BySegment:
						groupViewDefaultItem.PerformClick();
						break;
					case GroupItemView.ByTime:
						groupViewAlternateItem.PerformClick();
						break;
					case GroupItemView.Merged:
						autoSizeItem.PerformClick();
						break;
				}
				if (lastView.showIndexColumn != showIndexColumnItem.Checked)
					showIndexColumnItem.PerformClick();
				if (lastView.showSharerColumns != SecondToggleItem.Checked)
					SecondToggleItem.PerformClick();
				if (lastView.showTotalRow != filterCheckItem.Checked)
					filterCheckItem.PerformClick();
				var module = (TripsSelector)((AGInterfaces.IAutoGRAPHShell)e.ShellProvider).module;
				switch (lastView.quickReportDest)
				{
					case Extension.Excel:
						module.optionCheckOne.Checked = true;
						break;
					case Extension.Text:
						module.optionCheckTwo.Checked = true;
						break;
					case Extension.Csv:
						module.optionCheckThree.Checked = true;
						break;
				}
				// A width of 0 means no geometry was saved, so the form keeps its default bounds
				// and its Tag is left unset.
				if (lastView.columnsEditFormWidth != 0)
				{
					columnsEditForm.Left = lastView.columnsEditFormLeft;
					columnsEditForm.Top = lastView.columnsEditFormTop;
					columnsEditForm.Width = lastView.columnsEditFormWidth;
					columnsEditForm.Height = lastView.columnsEditFormHeight;
					columnsEditForm.Tag = true;
				}
			}
			// Runs whether or not saved bounds were applied, correcting the form's location
			// against the bounds of the screen that holds this panel.
			columnsEditForm.Bounds = columnsEditForm.Bounds.getCorrectedBounds(BoundsSpecified.Location, Screen.GetBounds(this));
			LoadAppearanceSettings(TripsGrid.LookAndFeel, e.ShellProvider);
			// Only the first returned settings object is used, and only if it is ModIndSettings;
			// its FixedBands are cloned into FixedPrms.
			var sets = ((AGInterfaces.IAutoGRAPHShell)Shell).GetMySettings(SettingsType.Control, ElementType.Module, new Guid(), InheritType.Users);
			if (sets is null || sets.Length < 1)
				return;
			if (sets[0] is ModIndSettings modSettings)
				FixedPrms = modSettings.FixedBands.CloneObject();
		}

		internal void ReloadSelectorItems(AGInterfaces.IAutoGRAPHShell sh)
		{
			int count = 0;
			// count is filled by getSelectorItems and later used as the index of the default item.
			var arr = TripsSelector.getSelectorItems((AGInterfaces.UI.IAutoGRAPHShell)sh, defaultTitle, ref count);
			areaGroupLookUp.DataSource = arr;
			// Caps the drop-down at 16 visible rows: 5 items show 5 rows, 20 items show 16.
			areaGroupLookUp.DropDownRows = arr.Length < 16 ? arr.Length : 16;
			var for_bec_chk = moduleSelectorItem.EditValue;
			// If the current value matches no item it is cleared, with RaiseShellRefresh detached
			// so the change raises no refresh.
			if (moduleSelectorItem.EditValue != null && arr.All(IsPresetDifferent))
			{
				moduleSelectorItem.EditValueChanged -= RaiseShellRefresh;
				moduleSelectorItem.EditValue = null;
				moduleSelectorItem.EditValueChanged += RaiseShellRefresh;
			}
			// Selects the item at index count when nothing is selected; clearing defaultTitle
			// keeps that default from affecting later reloads.
			if (moduleSelectorItem.EditValue is null && arr.Length > count)
			{
				moduleSelectorItem.EditValueChanged -= RaiseShellRefresh;
				moduleSelectorItem.EditValue = arr[count].Value;
				moduleSelectorItem.EditValueChanged += RaiseShellRefresh;
				defaultTitle = null;
			}
			// The selector is hidden when there is one item or none.
			moduleSelectorItem.Visibility = arr.Length > 1 ? BarItemVisibility.Always : BarItemVisibility.Never;
			if (!(moduleSelectorItem.EditValue == for_bec_chk) || moduleSelectorItem.EditValue is null)
				ApplyCallback.Invoke(sh, false, false, false);
		}
		/// <summary>
		/// Returns Guid.Empty when no module is selected.
		/// </summary>
		internal Guid SelectedModuleId => (Guid?)moduleSelectorItem.EditValue ?? Guid.Empty;
		internal SharedTripInfo FocusedSharedTrip
		{
			get
			{
				// Returns null for a non-data row; otherwise maps the view handle to a data source
				// index into sharedTrips.
				var handle = bandedGridView.FocusedRowHandle;
				if (!bandedGridView.IsDataRow(handle)) { return null; }
				var i = new SharedTripInfo(sharedTrips[bandedGridView.GetDataSourceRowIndex(handle)]);
				// In the visible state, the tree list's focused ImplementInfo supplies
				// trackPolygonsForArea for the returned info's rangeInfo.
				if (IsVisibleState && i.rangeInfo != null && treeList.GetFocusedRow() is ImplementInfo sdt)
					i.rangeInfo.trackPolygonsForArea = sdt.trackPolygonsForArea;
				return i;
			}
		}
		internal StageArrays GetStageArrays(string hash)
		{
			// Returns null for a non-data row, a blank hash, or a hash missing from the focused
			// trip's rangeStages.
			var handle = bandedGridView.FocusedRowHandle;
			if (!bandedGridView.IsDataRow(handle)) { return null; }
			StageArrays stage = null;
			if (!string.IsNullOrWhiteSpace(hash))
				sharedTrips[bandedGridView.GetDataSourceRowIndex(handle)].rangeStages.TryGetValue(hash, out stage);
			return stage;
		}
		/// <summary>
		/// Returns -1 when trip sharing is switched off.
		/// </summary>
		internal int SharedSplitterIndex => areaGroupItem.Checked ? splitterList.SelectedIndex : -1;
		internal bool MultiTripsChecked => groupByItem.Checked;
		internal bool AreaModeChecked => ColumnsEditItem.Checked;
		internal bool[] SharerCheckStates
		{
			get
			{
				// Returns null rather than an empty array when the list is empty; indeterminate
				// items count as unchecked.
				var i = sharerCheckList.Items.Count;
				if (i == 0) { return null; }
				var p = new bool[i];
				for (int t = 0; t < i; t++)
					p[t] = sharerCheckList.Items[t].CheckState == CheckState.Checked;
				return p;
			}
		}
	}
}
