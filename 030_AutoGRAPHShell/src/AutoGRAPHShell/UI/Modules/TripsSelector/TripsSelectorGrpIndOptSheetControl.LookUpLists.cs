/*
 * Fills the lookup and combo editors of a trips-selector options sheet and handles buttons pressed
 * in grid cell editors. LoadLookUpItems binds the control's static item arrays and culture-built
 * calendar lists to repository editors, then loads geofence type descriptions from the shell's
 * trips selector. LoadDevicePrmNames asks the shell for device parameters of deviceGuid, keeps
 * those with a numeric or boolean return type, and adds their names, sorted and without
 * duplicates, to the type editors and the paired list controls. HandleGridButtonPressed deletes
 * the focused row or passes other buttons on to HandleButtonClick, and EditTripSharerCaption opens
 * a caption dialog for a custom trip sharer row.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using System.Windows.Forms;

using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraBars;
using DevExpress.Utils;

using TKCommon.Extensions.ExtensionMethods;
using TKCommon.Utils;

using AutoGRAPHShell.Classes.GlobalSettings;
using AutoGRAPHShell.Modules.TripsSelector;
using AutoGRAPHShell.UI.Extenders;

using AGInterfaces;
using AGInterfaces.UI.ModuleProviders;

namespace AutoGRAPHShell.UI.Modules.TripsSelector
{
	public partial class TripsSelectorGrpIndOptSheetControl : UserControl
	{
		//===================================================================================================
		// Private Methods - specific initializers.

		#region Private Methods - specific initializers

		void LoadLookUpItems()
		{
			this.repositoryTypeGridColumnEdit.DataSource = TripsSelectorGrpIndOptSheetControl.repositoryTypeGridColumnItems;
			// Setting DropDownRows to the item count shows the whole list without scrolling.
			this.repositoryTypeGridColumnEdit.DropDownRows = TripsSelectorGrpIndOptSheetControl.repositoryTypeGridColumnItems.Length;

			// All eight join-to editors are bound to the same static array, so they offer
			// identical choices.
			this.repositoryLeftTripGridColumnItems.DataSource = TripsSelectorGrpIndOptSheetControl.repositoryJoinToGridColumnItems;
			this.repositoryRightTripGridColumnItems.DataSource = TripsSelectorGrpIndOptSheetControl.repositoryJoinToGridColumnItems;
			this.repositoryForCarGridColumnItems.DataSource = TripsSelectorGrpIndOptSheetControl.repositoryJoinToGridColumnItems;
			this.repositoryForDriverGridColumnItems.DataSource = TripsSelectorGrpIndOptSheetControl.repositoryJoinToGridColumnItems;
			this.repositoryForTeamGridColumnItems.DataSource = TripsSelectorGrpIndOptSheetControl.repositoryJoinToGridColumnItems;
			this.repositoryForDivisionGridColumnItems.DataSource = TripsSelectorGrpIndOptSheetControl.repositoryJoinToGridColumnItems;
			this.repositoryTimeMultiContainsColumnItems.DataSource = TripsSelectorGrpIndOptSheetControl.repositoryJoinToGridColumnItems;
			this.repositoryTimeMultiInListColumnItems.DataSource = TripsSelectorGrpIndOptSheetControl.repositoryJoinToGridColumnItems;

			this.repositoryTimeMultiInListColumnItems.DropDownRows = this.repositoryTimeMultiContainsColumnItems.DropDownRows = this.repositoryForDivisionGridColumnItems.DropDownRows = this.repositoryForTeamGridColumnItems.DropDownRows = this.repositoryForDriverGridColumnItems.DropDownRows = this.repositoryForCarGridColumnItems.DropDownRows = this.repositoryRightTripGridColumnItems.DropDownRows = this.repositoryLeftTripGridColumnItems.DropDownRows = TripsSelectorGrpIndOptSheetControl.repositoryJoinToGridColumnItems.Length;

			// The calendar lists are built only when current culture info is available; otherwise
			// these editors keep whatever data source they already had.
			if(System.Globalization.DateTimeFormatInfo.CurrentInfo != null)
			{
				// Month keys run from 1 to 12, matching DateTime.Month; key 1 shows the culture's
				// abbreviation for the first month.
				LookUpEditItem[] monthCompareToValues = new LookUpEditItem[12];
				for(int i = 0; i < 12; i++)
					monthCompareToValues[i] = new LookUpEditItem(i + 1, System.Globalization.DateTimeFormatInfo.CurrentInfo.GetAbbreviatedMonthName(i + 1));

				// Day-of-month keys are 1 to 31 and display as the plain number text.
				LookUpEditItem[] dayOfMonthCompareToValues = new LookUpEditItem[31];
				for(int i = 0; i < 31; i++)
					dayOfMonthCompareToValues[i] = new LookUpEditItem(i + 1, (i + 1).ToString());

				// The day-of-month editor offers days 1 to 31; the month-of-year editor offers
				// the twelve months.
				this.repositoryDayOfMonthMultiContainsColumnItems.DataSource = dayOfMonthCompareToValues;
				this.repositoryMonthOfYearMultiContainsColumnItems.DataSource = monthCompareToValues;
				this.repositoryDayOfMonthMultiContainsColumnItems.DropDownRows = dayOfMonthCompareToValues.Length;
				this.repositoryMonthOfYearMultiContainsColumnItems.DropDownRows = monthCompareToValues.Length;

				// DayOfWeek numbers Sunday as 0, so this is the culture's first weekday as an
				// offset from Sunday.
				int firstDayOfWeek = (int)System.Globalization.DateTimeFormatInfo.CurrentInfo.FirstDayOfWeek;

				LookUpEditItem[] dayOfWeek = new LookUpEditItem[7];
				for(int i = 0; i < 7; i++)
				{
					// Rotates the week to start at the culture's first day: with Monday (1) first,
					// i = 0 gives Monday and i = 6 gives (6 + 1) % 7 = 0, Sunday. The key stays
					// the DayOfWeek value, so stored values do not depend on display order.
					DayOfWeek value = (DayOfWeek)((i + firstDayOfWeek) % 7);
					dayOfWeek[i] = new LookUpEditItem(value, System.Globalization.DateTimeFormatInfo.CurrentInfo.GetAbbreviatedDayName(value));
				}

				// Both weekday editors share one array, so they list the days in the same order.
				this.repositoryDayOfWeekMultiInListColumnItems.DataSource = this.repositoryDayOfWeekMultiContainsColumnItems.DataSource = dayOfWeek;

				this.repositoryDayOfWeekMultiInListColumnItems.DropDownRows = this.repositoryDayOfWeekMultiContainsColumnItems.DropDownRows = dayOfWeek.Length;
			}

			this.trlSingleCondOperators.DataSource = TripsSelectorGrpIndOptSheetControl.operatorLookUpEditItems;
			this.trlSingleCondOperators.DropDownRows = TripsSelectorGrpIndOptSheetControl.operatorLookUpEditItems.Length;

			this.tlsSingleCondValues.DataSource = TripsSelectorGrpIndOptSheetControl.repositoryGFCondGridColumnItems;
			this.tlsSingleCondValues.DropDownRows = TripsSelectorGrpIndOptSheetControl.repositoryGFCondGridColumnItems.Length;
			this.tlsAnyAllGFCondValues.DataSource = TripsSelectorGrpIndOptSheetControl.repositoryGFCondGridColumnItems;
			this.tlsAnyAllGFCondValues.DropDownRows = TripsSelectorGrpIndOptSheetControl.repositoryGFCondGridColumnItems.Length;

			// Both casts throw if the shell or its trips selector does not implement the expected
			// interface.
			LookUpEditItem[] gfTypes = ((ITripsSelectorProvider)((IAutoGRAPHShell)this.Shell).TripsSelector).GetGFTypeDescriptions();

			// A null result is turned into an empty array, so Select and Length still work and the
			// editor ends up empty.
			if(gfTypes == null)
				gfTypes = new LookUpEditItem[0];

			this.tlsSingleCondGFTypeValue.DataSource = gfTypes.Select(x => new GFTypeItem(x)).ToArray();
			// The dropdown is capped at 20 rows: 35 types show 20 rows with a scrollbar, while 5
			// types show 5.
			this.tlsSingleCondGFTypeValue.DropDownRows = (gfTypes.Length > 20)? 20: gfTypes.Length;
		}

		void LoadDevicePrmNames()
		{
			Dictionary<ModuleInfo, DevPrmsGroupInfo[]> info = ((IAutoGRAPHShell)this.Shell).GetDeviceDataHandlersDevPrmInfo(this.deviceGuid, DevPrmsType.String, ImagesSize.Size_16x16);

			// With no parameter info the editors are left unchanged.
			if(info == null)
				return;

			// SortedSet keeps names in alphabetical order and drops a name reported more than once
			// by different modules or groups.
			SortedSet<string> dictionaryDevPrmsNames = new SortedSet<string>(), dictionaryDevPrmsStateNames = new SortedSet<string>();
			foreach(DevPrmsGroupInfo moduleDevPrmsInfo in info.SelectMany(x => x.Value))
			{
				// Each entry is either a single DevPrmInfo or a group whose devPrmInfoArray holds
				// the parameters.
				DevPrmInfo devPrmInfo = moduleDevPrmsInfo as DevPrmInfo;

				if(devPrmInfo == null)
				{
					foreach(DevPrmInfo groupDevPrmInfo in moduleDevPrmsInfo.devPrmInfoArray.Where(x => TripsSelectorGrpIndOptSheetControl.IsSupportedReturnType(x.returnType)))
					{
						dictionaryDevPrmsNames.Add(groupDevPrmInfo.name);

						// Parameters with statuses also go into the second set, so it is always a
						// subset of the first.
						if(groupDevPrmInfo.hasStatuses)
							dictionaryDevPrmsStateNames.Add(groupDevPrmInfo.name);
					}
				}
				else if(TripsSelectorGrpIndOptSheetControl.IsSupportedReturnType(devPrmInfo.returnType))
				{
					dictionaryDevPrmsNames.Add(devPrmInfo.name);

					if(devPrmInfo.hasStatuses)
						dictionaryDevPrmsStateNames.Add(devPrmInfo.name);
				}
			}

			// The casts work because SortedSet<T> implements the non-generic ICollection, which
			// Items.AddRange takes.
			this.standardTypeEditor.Items.AddRange((ICollection)dictionaryDevPrmsNames);
			this.specialTypeEditor.Items.AddRange((ICollection)dictionaryDevPrmsStateNames);

			this.AddItemsToListControls((ICollection)dictionaryDevPrmsNames);
		}

		/// <summary>
		/// Accepts only numeric and boolean return types; any other ReturnType value is rejected.
		/// </summary>
		static bool IsSupportedReturnType(ReturnType returnType)
		{
			switch(returnType)
			{
				case ReturnType.Boolean:
				case ReturnType.Byte:
				case ReturnType.Int16:
				case ReturnType.Int32:
				case ReturnType.Int64:
				case ReturnType.Single:
				case ReturnType.Double:
				case ReturnType.Decimal:
					return true;

				default:
					return false;
			}
		}

		/// <summary>
		/// Each of the seven control pairs receives the same collection of parameter names.
		/// </summary>
		void AddItemsToListControls(ICollection joinToItems)
		{
			this.rciTimeMultiInList1.Items.AddRange(joinToItems);
			this.rciTimeMultiInList2.Items.AddRange(joinToItems);
			this.rciTimeMultiContains1.Items.AddRange(joinToItems);
			this.rciTimeMultiContains2.Items.AddRange(joinToItems);
			this.rciForDivision1.Items.AddRange(joinToItems);
			this.rciForDivision2.Items.AddRange(joinToItems);
			this.rciForTeam1.Items.AddRange(joinToItems);
			this.rciForTeam2.Items.AddRange(joinToItems);
			this.rciForDriver1.Items.AddRange(joinToItems);
			this.rciForDriver2.Items.AddRange(joinToItems);
			this.rciForCar1.Items.AddRange(joinToItems);
			this.rciForCar2.Items.AddRange(joinToItems);
			this.rciRightTrip1.Items.AddRange(joinToItems);
			this.rciRightTrip2.Items.AddRange(joinToItems);
		}

		#endregion
		//===================================================================================================
		// Private Data - Process RepositoryItem Button Press.

		#region Private Data - Process RepositoryItem Button Press

		void HandleGridButtonPressed(object sender, ButtonPressedEventArgs e)
		{
			// The in-place editor's Parent is the GridControl that hosts it, and FocusedView is
			// the view whose cell is being edited.
			GridView view = (GridView)((GridControl)((DevExpress.XtraEditors.ButtonEdit)sender).Parent).FocusedView;

			switch(e.Button.Kind)
			{
				case ButtonPredefines.Delete:
					int index = view.FocusedRowHandle;

					view.DeleteRow(index);

					// After the last row is deleted, focus moves to the new last row: with 5 rows,
					// deleting index 4 leaves DataRowCount 4, so focus goes to 3.
					if(index >= view.DataRowCount)
						view.FocusedRowHandle = (view.DataRowCount - 1);

					view.SelectRow(view.FocusedRowHandle);

					this.UpdateButtonStates(view);

					// In the trip sharers view, the settings panel is reloaded from whichever row
					// now has focus.
					if(view == this.tripSharersView)
						this.ApplySharerSettings((TripSharer)view.GetFocusedRow());
					break;

				default:
					// Only button kinds with numeric values -2 or -1 reach HandleButtonClick;
					// every other kind apart from Delete is ignored.
					if((int)e.Button.Kind >= -2 && (int)e.Button.Kind <= -1)
						this.HandleButtonClick(view, e.Button.Kind);
					break;
			}
		}

		#endregion
		//===================================================================================================
		// Private Methods - customCondTripSharerControl - EditTripSharerCaption

		#region Private Methods - customCondTripSharerControl - EditTripSharerCaption

		void EditTripSharerCaption(object sender, ButtonPressedEventArgs e)
		{
			switch(e.Button.Kind)
			{
				case ButtonPredefines.Ellipsis:
					GridView gridView = (GridView)((GridControl)((DevExpress.XtraEditors.ButtonEdit)sender).Parent).FocusedView;

					// With no focused row there is nothing to edit.
					CustomTripSharer customTripSharer = (CustomTripSharer)gridView.GetFocusedRow();

					if(customTripSharer == null)
						break;

					// PostEditor commits any pending cell text to the row before the dialog opens,
					// and HideEditor closes the in-place editor so it cannot write over the row
					// afterwards.
					gridView.PostEditor();

					gridView.HideEditor();

					// The caption starts from the default name for the sharer type, taken from
					// arr_TripSharer by enum value, and then loads the stored description.
					StaticCaption multiCaption = new StaticCaption(CommonFields.arr_TripSharer[(int)customTripSharer.type]);
					multiCaption.LoadMultiCaption(customTripSharer.description);

					ConstructorEditCaptionForm editCaptionConstructorForm = new ConstructorEditCaptionForm()
					{
						RightToLeft = this.RightToLeft,
						multiCaption = multiCaption
					};

					// Translate to current language.
					TranslateExtendersUi.TranslateForm(editCaptionConstructorForm);

					editCaptionConstructorForm.ShowDialog(this);

					// The description is replaced only when the dialog reports a change;
					// cancelling keeps the old value.
					if(editCaptionConstructorForm.modified)
						customTripSharer.description = multiCaption.CreateStore();

					// A form shown with ShowDialog is not disposed when it closes, so it is
					// released here.
					editCaptionConstructorForm.Dispose();
					break;
			}
		}

		#endregion
	}
}
