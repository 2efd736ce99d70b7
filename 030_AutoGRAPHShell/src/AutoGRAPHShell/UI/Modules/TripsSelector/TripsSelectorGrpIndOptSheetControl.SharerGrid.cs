/*
 * Drives a grid of trip sharers and a second grid that shows the settings for the sharer's type.
 * Focus changes refresh the row-move buttons, and in the sharers view they also call
 * ApplySharerSettings. That method binds the focused sharer's settings, through the shared
 * settingsBindingSource, to the grid registered for its type, and hides the other grids. Type
 * changes may ask the user to confirm and offer default settings. New rows get a type, a width and
 * the least-used palette color. typeChangePending and previousSharerType carry a type picked
 * before a row exists into InitializeNewSharer.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using AutoGRAPHShell.Modules.TripsSelector;
using AGInterfaces.Localization;

namespace AutoGRAPHShell.UI.Modules.TripsSelector
{
	public partial class TripsSelectorGrpIndOptSheetControl : UserControl
	{
        private void OnFocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            var view = (GridView)sender;
            UpdateButtonStates(view);

            if (view != tripSharersView)
                return;

            ApplySharerSettings((TripSharer)view.GetFocusedRow());
        }

        /// <summary>
        /// Buttons 1 and 2 of the "del" column editor follow the focused row's position. With three
        /// rows, row 0 enables only button 2 and row 2 enables only button 1. A negative handle,
        /// such as the new-item row, disables both.
        /// </summary>
        private static void UpdateButtonStates(ColumnView view)
        {
            var removeColumn = view.Columns.ColumnByFieldName("del");
            var editor = (RepositoryItemButtonEdit)removeColumn.ColumnEdit;
            var buttons = editor.Buttons;

            int index = view.FocusedRowHandle;
            if (index >= 0)
            {
                buttons[1].Enabled = index > 0;
                buttons[2].Enabled = index < view.DataRowCount - 1;
            }
            else
            {
                buttons[1].Enabled = false;
                buttons[2].Enabled = false;
            }
        }

        private void ApplySharerSettings(TripSharer tripSharer)
        {
            GridControl edit = null;

            if (tripSharer != null)
            {
                // TryGetValue leaves edit null when no grid is registered for the type, so the
                // settings binding is cleared below.
                gridsByTripSharerType.TryGetValue(tripSharer.type, out edit);

                // Period and Trip sharers use the special type editor and hide the left and right
                // bands; only Trip also hides the custom band.
                var isRouteOrStops = (tripSharer.type is TripSharerType.Period or TripSharerType.Trip);
                typeColumn.ColumnEdit = isRouteOrStops ? specialTypeEditor : standardTypeEditor;
                customBand.Visible = (tripSharer.type is not TripSharerType.Trip);
                leftBand.Visible = !isRouteOrStops;
                rightBand.Visible = !isRouteOrStops;
            }

            if (edit is not null)
            {
                // Settings are validated before binding, so the grid shows the validated list.
                tripSharer.validateSettings();
                settingsBindingSource.DataSource = tripSharer.settings;
                edit.DataSource = settingsBindingSource;
                ConfigureSettingsView((GridView)edit.FocusedView, tripSharer.type);
                UpdateButtonStates((GridView)edit.FocusedView);

                edit.Visible = true;
            }
            else
            {
                settingsBindingSource.DataSource = null;
            }

            // When edit is null, every grid is hidden and unbound.
            foreach (var grid in gridsByTripSharerType.Where(g => g.Value != edit))
            {
                grid.Value.Visible = false;       // Ставицца тут а не в визуал-дизайнере, иначе будут перемигивания
                grid.Value.DataSource = null;
            }
        }

        private void HandleSharerTypeChanging(object sender, ChangingEventArgs e)
		{
			// The LookUpEdit is the in-place editor of the sharers grid, so the focused row is the
			// sharer being edited.
			var grid = (GridView)((GridControl)((LookUpEdit)sender).Parent).FocusedView;
			var sharer = (TripSharer)grid.GetFocusedRow();
			
			// With no row yet, the picked type is stored. InitializeNewSharer applies it to the
			// new row and clears the flag.
			if (sharer is null)
			{
				previousSharerType = (TripSharerType)e.NewValue;
				typeChangePending = true;
				return;
			}
			else if (sharer.settingsCount > 0)
			{
				// Confirmation is asked only if the sharer has settings and checkSettings returns
				// true for the old and new type. Cancel keeps the old type.
				if (TripSharer.checkSettings(sharer.type,(TripSharerType) e.NewValue) &&
					XtraMessageBox.Show(str_ChangeTypeQuestion, Text, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)

                {
					e.Cancel = true;
					return;
				}
			}

			sharer.type = (TripSharerType)e.NewValue;
            sharer.validateSettings();
 
			// If validation leaves no settings, the user is offered defaults for the new type,
			// built with elementGuid.
			if (0 == sharer.settingsCount && XtraMessageBox.Show(str_SetDefaultSettingsQuestion, Text, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
				sharer.settings = TripSharer.getDefaultSettings(sharer.type, elementGuid);
			
			// The row is redrawn, and the settings grid is switched to match the new type.
			grid.RefreshRow(grid.FocusedRowHandle);
			ApplySharerSettings((TripSharer)tripSharersView.GetFocusedRow());
		}

		private void HandleInitNewRow(object sender, InitNewRowEventArgs e)
		{
			var gridView = (GridView)sender;
			var sharer = (TripSharer)gridView.GetRow(e.RowHandle);

		    InitializeNewSharer(sharer);
		}

    	private void InitializeNewSharer(TripSharer sharer)
		{
			sharer.type = TripSharerType.Includes;
            sharer.width = 75;
			sharer.color = PickColor();

			// A type stored by HandleSharerTypeChanging overrides the Includes default.
			if (typeChangePending)
			{
				sharer.type = previousSharerType;
				typeChangePending = false;
			}

            sharer.validateSettings();

            // Here defaults are offered on every new row, not only when settings are empty.
            if (XtraMessageBox.Show(str_SetDefaultSettingsQuestion, Text, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
			    sharer.settings = TripSharer.getDefaultSettings(sharer.type, elementGuid);

			ApplySharerSettings((TripSharer)tripSharersView.GetFocusedRow());
		}

		private void InitializeNewSharerItem(object sender, InitNewRowEventArgs e)
		{
			var view = (GridView)sender;
			var settings = (TripSharerItem)view.GetRow(e.RowHandle);

			if (settings is TripSharerByGeoFence) 
				((TripSharerByGeoFence)settings).gfNode = elementGuid;

			// Flags are copied from the first item of the bound list. The casts rely on that item
			// having the same subtype as the new one.
			var dataSource = view.DataSource as BindingSource;
			if (dataSource == null) return;

			var allSettings = dataSource.DataSource as IEnumerable<TripSharerItem>;
			if (allSettings == null) return;

			var prototype = allSettings.FirstOrDefault();
			if (prototype == null) return;

			if (settings is TripSharerByDateTime)
				((TripSharerByDateTime)settings).includeEnd = ((TripSharerByDateTime)prototype).includeEnd;
			else if (settings is TripSharerByTimeOfDay)
				((TripSharerByTimeOfDay)settings).includeEnd = ((TripSharerByTimeOfDay)prototype).includeEnd;
			else if (settings is TripSharerByAreas)
				((TripSharerByAreas)settings).emptyImplFiltr = ((TripSharerByAreas)prototype).emptyImplFiltr;
		}

		/// <summary>
		/// Returns the first palette color used by at most addition sharers, raising addition until
		/// one matches. With palette A, B and sharers colored A, A, B, pass 0 finds none and pass 1
		/// returns B.
		/// </summary>
		private int PickColor()
		{
			for (var addition = 0;; ++addition)
			{
				foreach (var color in palette)
				{
					var intColor = color.ToArgb();
					if (splitters.Splitters.Count(t => t.bgColorARGB == intColor) <= addition)
						return intColor;
				}
			}
		}

        private void HandleButtonClick(ColumnView view, ButtonPredefines kind)
        {
            object item = null;

            var source = view.DataSource as BindingSource;
            if (source == null)
                return;

            var list = source.DataSource as IList;
            if (list == null)
                return;

            var fromIndex = view.FocusedRowHandle;

            // The handler is detached so the remove, insert and refocus steps don't rebind
            // settings. It is reattached after the row is selected.
            view.FocusedRowChanged -= OnFocusedRowChanged;
            // The focused index must be valid. The buttons are enabled so that the target index
            // stays in range: moving row 2 up removes it, reinserts it at 1 and focuses 1.
            item = list[fromIndex];
            list.RemoveAt(fromIndex);

            if (kind == ButtonPredefines.Up)
                --fromIndex;
            else
                ++fromIndex;

            list.Insert(fromIndex, item);
            view.GridControl.RefreshDataSource();
            view.FocusedRowHandle = fromIndex;
            view.ClearSelection();
            view.SelectRow(view.FocusedRowHandle);
            view.FocusedRowChanged += OnFocusedRowChanged;

            UpdateButtonStates(view);
        }

		private void SetupCopyPaste(CommonFields commonFields)
		{
			// CreateTripSharer is passed as the factory used by the copy-paste helper for the
			// sharers view.
			GridCopyPasteHelper<TripSharer>.InitializeCopyPaste(commonFields, tripSharersView, barManager, null, CreateTripSharer);
		}
	}
}
