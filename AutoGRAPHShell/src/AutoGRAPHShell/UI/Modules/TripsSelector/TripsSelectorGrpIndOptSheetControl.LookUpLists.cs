/*
 * Fills the sheet's lookup editors and combo boxes with their choice lists and handles two grid
 * interactions. InitializeLookUpData binds fixed item arrays, culture-dependent month and weekday
 * lists, and group-function types fetched from the shell's trips selector.
 * PopulateDeviceParameterLists asks the shell for processed-data parameters of DeviceGuid, keeps
 * those with supported return types and copies the sorted names into combo boxes.
 * OnTripSharerButtonPressed edits the focused row's description in a caption dialog, and
 * MoveOrRemoveGridRow moves the focused row within the bound list while the InitializeGrid focus
 * handler is detached.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.UI.ModuleProviders;
using AutoGRAPHShell.Modules.TripsSelector;
using AutoGRAPHShell.UI.Extenders;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace AutoGRAPHShell.UI.Modules.TripsSelector
{
	/// <summary>
	/// Класс элемента управления, отображающего на форме таблицу с настройками
	/// для условия отбора поездок 'по групповому показателю'.
	/// </summary>
	public partial class TripsSelectorGrpIndOptSheetControl : UserControl
	{
		private void InitializeLookUpData()
		{
			lookUpEdit14.DataSource = repositoryTypeGridColumnItems;
			// Setting DropDownRows to the item count shows the whole list without a scroll bar.
			lookUpEdit14.DropDownRows = repositoryTypeGridColumnItems.Length;

			// The chained assignment binds these eight editors to one shared array.
			lookUpEdit271.DataSource =
				lookUpEdit221.DataSource =
				lookUpEdit72.DataSource =
				lookUpEdit106.DataSource =
				lookUpEdit116.DataSource =
				lookUpEdit96.DataSource =
				lookUpEdit134.DataSource =
				lookUpEdit290.DataSource = repositoryJoinToGridColumnItems;
			lookUpEdit271.DropDownRows =
				lookUpEdit221.DropDownRows =
				lookUpEdit72.DropDownRows =
				lookUpEdit106.DropDownRows =
				lookUpEdit116.DropDownRows =
				lookUpEdit96.DropDownRows =
				lookUpEdit134.DropDownRows =
				lookUpEdit290.DropDownRows = repositoryJoinToGridColumnItems.Length;

			{//месяца
				LookUpEditItem[] items = new LookUpEditItem[12];
				for(int i = 0; i < 12; ++i)
					items[i] = new LookUpEditItem(i + 1, DateTimeFormatInfo.CurrentInfo.GetAbbreviatedMonthName(i + 1));
				lookUpEdit245.DataSource = lookUpEdit246.DataSource = items;
				lookUpEdit245.DropDownRows = lookUpEdit246.DropDownRows = items.Length;
			}

			{//дни недели
				var firstDayOfWeek = (int)DateTimeFormatInfo.CurrentInfo.FirstDayOfWeek;
				var items = new LookUpEditItem[7];
				for(int i = 0; i < 7; ++i)
				{
					// Rotating by the culture's first weekday orders the list from that day; with
					// Monday (1) first, i = 0 gives Monday and i = 6 gives (6 + 1) % 7 = 0,
					// Sunday. Each key stays the DayOfWeek value, not the list position.
					DayOfWeek dayOfWeek = (DayOfWeek)((i + firstDayOfWeek) % 7);
					items[i] = new LookUpEditItem(dayOfWeek, DateTimeFormatInfo.CurrentInfo.GetAbbreviatedDayName(dayOfWeek));
				}
				lookUpEdit30.DataSource = lookUpEdit32.DataSource = items;
				lookUpEdit30.DropDownRows = lookUpEdit32.DropDownRows = items.Length;
			}

			lookUpEdit36.DataSource = operatorLookUpEditItems;
			lookUpEdit36.DropDownRows = operatorLookUpEditItems.Length;

			lookUpEdit155.DataSource = repositoryGFCondGridColumnItems;
			lookUpEdit155.DropDownRows = repositoryGFCondGridColumnItems.Length;
			lookUpEdit284.DataSource = repositoryGFCondGridColumnItems;
			lookUpEdit284.DropDownRows = repositoryGFCondGridColumnItems.Length;

			// A null result becomes an empty array, so the list is left empty instead of failing.
			LookUpEditItem[] gfTypeDescriptions = ((ITripsSelectorProvider)((IAutoGRAPHShell)Shell).TripsSelector).GetGFTypeDescriptions()
				?? new LookUpEditItem[0];
			GFTypeItem[] repGFTypeItems = gfTypeDescriptions
				.Select(item => new GFTypeItem(item))
				.ToArray();
			lookUpEdit156.DataSource = repGFTypeItems;
			// The drop-down is capped at 20 rows; with 35 types it shows 20 and scrolls.
			lookUpEdit156.DropDownRows = repGFTypeItems.Length <= 20 ? 
				repGFTypeItems.Length : 20;
		}

		/// <summary>
		/// Заполнение списков параметров устройства
		/// (списка колонок обработанного журнала).
		/// </summary>
		private void PopulateDeviceParameterLists()
		{
			Dictionary<ModuleInfo, DevPrmsGroupInfo[]> info = ((IAutoGRAPHShell)Shell)
				.GetDeviceDataHandlersDevPrmInfo(DeviceGuid, DevPrmsType.ProcessedData, ImagesSize.Small);
			// With no parameter info the combo boxes keep their current items.
			if (info == null)
				return;

			// Sorted sets drop names repeated across modules and groups and keep both lists in
			// sorted order.
			var primaryDevPrmsList = new SortedSet<string>();
			var partModulesDevPrmsList = new SortedSet<string>();

			foreach (var devPrm in info.SelectMany(e => e.Value))
			{
				// An entry is either a parameter itself or a group whose child parameters are
				// checked one by one; the name is read through the base type in both cases.
				if (devPrm is DevPrmInfo prm)
				{
					if (IsSupportedReturnType(prm.returnType))
					{
						primaryDevPrmsList.Add(((DevPrmsGroupInfo)prm).name);
						// Parameters that have statuses also go into the second list, used by
						// comboBox39.
						if (prm.hasStatuses)
							partModulesDevPrmsList.Add(((DevPrmsGroupInfo)prm).name);
					}
				}
				else
				{
					foreach (var childDevPrm in devPrm.devPrmInfoArray
							.Where(e => IsSupportedReturnType(e.returnType)))
					{
						primaryDevPrmsList.Add(((DevPrmsGroupInfo)childDevPrm).name);
						if (childDevPrm.hasStatuses)
							partModulesDevPrmsList.Add(((DevPrmsGroupInfo)childDevPrm).name);
					}
				}
			}

			comboBox38.Items.AddRange(primaryDevPrmsList);
			comboBox39.Items.AddRange(partModulesDevPrmsList);
			// The primary list is copied into fourteen more combo boxes.
			AddItemsToMatchingControl(primaryDevPrmsList);
		}

		private static bool IsSupportedReturnType(ReturnType devPrmType)
		{
			// Only these eight scalar types are accepted; parameters of any other return type are
			// left out of every list.
			return devPrmType == ReturnType.Bool || devPrmType == ReturnType.Int || devPrmType == ReturnType.UInt || devPrmType == ReturnType.Long
				|| devPrmType == ReturnType.ULong || devPrmType == ReturnType.Float
				|| devPrmType == ReturnType.Double || devPrmType == ReturnType.String;
		}

		private void AddItemsToMatchingControl(System.Collections.ICollection items)
		{
			comboBox275.Items.AddRange(items);
			comboBox278.Items.AddRange(items);
			comboBox223.Items.AddRange(items);
			comboBox225.Items.AddRange(items);
			comboBox75.Items.AddRange(items);
			comboBox76.Items.AddRange(items);
			comboBox107.Items.AddRange(items);
			comboBox108.Items.AddRange(items);
			comboBox117.Items.AddRange(items);
			comboBox118.Items.AddRange(items);
			comboBox97.Items.AddRange(items);
			comboBox98.Items.AddRange(items);
			comboBox136.Items.AddRange(items);
			comboBox138.Items.AddRange(items);
		}

		/// <summary>
		/// Обработчик события нажатия кнопки в ячейке таблицы.
		/// </summary>
		/// <param name="sender">Ссылка на объект - отправитель события</param>
		/// <param name="e">Информация о нажатии кнопки</param>
		private void OnTripSharerButtonPressed(object sender, ButtonPressedEventArgs e)
		{
			// Only the ellipsis button opens the editor; other buttons of the cell are ignored
			// here.
			if (e.Button.Kind != ButtonPredefines.Ellipsis)
				return;

			// The in-place editor's parent is the grid control, whose focused view supplies the
			// current row.
			var gridView = (GridControl)((ButtonEdit)sender).Parent;
			GridView groupIndOptView = (GridView)gridView.FocusedView;
			var customTripSharer = (CustomTripSharer)groupIndOptView.GetFocusedRow();
			if (customTripSharer == null)
				return;

			//сохранение того, что уже было отредактировано в ячейке
			groupIndOptView.PostEditor();
			groupIndOptView.HideEditor();

			// The caption's default text is picked by the sharer's type used as an index, then the
			// row's existing description is loaded over it.
			FixedCaption store = new FixedCaption(AutoGRAPHShell.Classes.GlobalSettings.CommonFields.arr_TripSharer[(int)customTripSharer.type]);
			store.LoadMultiCaption(customTripSharer.description);

			ConstructorEditCaptionForm f_EditTripSharerDescrs
				= new ConstructorEditCaptionForm { RightToLeft = this.RightToLeft, multiCaption = store };
			f_EditTripSharerDescrs.TranslateForm();
			f_EditTripSharerDescrs.ShowDialog(this);
			// Only a dialog that reports changes replaces the description; cancelling leaves it as
			// it was.
			if (f_EditTripSharerDescrs.modified)
			{
				//сохранение изменений после закрытия
				customTripSharer.description = store.CreateStore();
			}

			// A form shown with ShowDialog is not disposed on close, so it is disposed here.
			f_EditTripSharerDescrs.Dispose();
		}

		/// <summary>
		/// Перемещение выделенной строки представления вверх или вниз.
		/// </summary>
		/// <param name="gridView">Представление</param>
		/// <param name="button">Нажатая кнопка</param>
		private void MoveOrRemoveGridRow(ColumnView gridView, ButtonPredefines button)
		{
			var groupsIndOptBindingSource = (gridView.DataSource as BindingSource);
			if (groupsIndOptBindingSource == null)
				return;

			System.Collections.IList groupsIndOptBindingList
				= groupsIndOptBindingSource.DataSource as System.Collections.IList;
			if (groupsIndOptBindingList == null)
				return;

			// The focused row handle is used directly as the index into the bound list.
			var pos = gridView.FocusedRowHandle;
			// The handler is detached so the removal and reinsertion below do not run
			// InitializeGrid for intermediate focus changes; it is reattached after the new focus
			// is set.
			gridView.FocusedRowChanged -= new FocusedRowChangedEventHandler(InitializeGrid);
			object group = groupsIndOptBindingList[pos];
			groupsIndOptBindingList.RemoveAt(pos);
			// Any button other than Up moves the row down; for example, Up at position 2 removes
			// the row and reinserts it at 1.
			if (button == ButtonPredefines.Up)
				--pos;
			else
				++pos;
			groupsIndOptBindingList.Insert(pos, group);
			// The grid is refreshed explicitly, as changes made through the plain IList may not
			// notify it.
			gridView.GridControl.RefreshDataSource();
			gridView.FocusedRowHandle = pos;
			gridView.ClearSelection();
			//Выделим текущую строку
			gridView.SelectRow(gridView.FocusedRowHandle);
			gridView.FocusedRowChanged += new FocusedRowChangedEventHandler(InitializeGrid);
			// Row buttons are refreshed for the row's new position.
			UpdateRowButtons(gridView);
		}
	}
}
