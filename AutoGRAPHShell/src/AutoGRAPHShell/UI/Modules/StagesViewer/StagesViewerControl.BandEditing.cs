using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AGInterfaces;
using AutoGRAPHShell.UI.Classes;
using AutoGRAPHShell.UI.Modules.TripsSelector;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraBars;

namespace AutoGRAPHShell.UI.Modules.StagesViewer
{
	/// <summary>
	/// Обзор этапов.
	/// </summary>
	public partial class StagesViewerControl : UserControl
	{
#if false // these fields repeat StagesViewerControl.cs's, whose copies (with their initial values, beside the designer's controls) are built
		#region Поля

		/// <summary>
		/// Массив добавок к подписям столбцов таблицы.
		/// </summary>
		[Translatable]
		public string[] arr_columnNameAdd;

		/// <summary>
		/// Форма настройки столбцов.
		/// </summary>
		internal ColumnsEditForm ColumnsEditor;

		[Translatable]
		public string str_filtered;

		[Translatable]
		public string str_from;

		[Translatable]
		public string str_to;

		[Translatable]
		public string str_offStateHidden;

		[Translatable]
		public LookUpEditItem[] FilterBoolLookUp;

		/// <summary>
		/// Имя параметра, выбранного для фильтра.
		/// </summary>
		private string selectedGroupName;

		/// <summary>
		/// Индикатор выключенного состояния.
		/// </summary>
		private bool hideOffState;

		/// <summary>
		/// Тип значения параметра, выбранного для фильтра.
		/// </summary>
		private AGInterfaces.ReturnType filterReturnType;

		/// <summary>
		/// Минимум числового фильтра.
		/// </summary>
		private double? filterMin;

		/// <summary>
		/// Максимум числового фильтра.
		/// </summary>
		private double? filterMax;

		/// <summary>
		/// Добавка параметра, выбранного для фильтра.
		/// </summary>
		private AddValueType filterAddValueType;

		private int bandWidth;

		private IDisposable aga2Session;

		/// <summary>
		/// Бэнд, для которого вызвали контекстное меню.
		/// </summary>
		private GridBand selectedBand;

		/// <summary>
		/// Столбец для которого вызвали контекстное меню.
		/// </summary>
		private BandedGridColumn selectedColumn;

		private DevPrmsGroupInfo[] deviceParameterGroups;

		private AdvBandedGridView bandedGridView;

		private GridBand mainBand;

		private BarCheckItem ColumnsToggleItem;

		private DevExpress.XtraBars.BarEditItem filterBoolEditItem;

		private BarCheckItem hideOffStateItem;

		private DevExpress.XtraBars.BarEditItem boolFilterEditItem;

		private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit boolLookUpRepository;

		#endregion
#endif

		#region Методы

		/// <summary>
		/// Обработчик события нажатия пункта контекстного меню для редактирования бэнда или столбца.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void AddBandOrColumn(object sender, ItemClickEventArgs e)
		{
			GridBand band = selectedBand;
			if (band != null)
			{
				AddNewBand bandForm = null;
				AGFixedBandInfo bandInfo = selectedBand.Tag as AGFixedBandInfo;
				if (bandInfo != null)
				{
					bandForm = new AddNewBand(bandInfo.description, BuildBandCaption(selectedBand, false), BuildBandCaption(selectedBand, true));
				}
				if (bandForm == null)
				{
					return;
				}
				this.Shell.TranslateForm(bandForm);
				((System.Windows.Forms.Form)bandForm).ShowDialog();
				if (!bandForm.IsOK)
				{
					return;
				}
				bandInfo.description = (bandForm.BandMultiCaption.IsEmpty() ? null : bandForm.BandMultiCaption);
				band.Caption = ((bandInfo.description != null && bandInfo.description.UseIndividualCaption) ? bandInfo.caption : BuildBandCaption(selectedBand, bandInfo.description != null && bandInfo.description.UseDefaultSubCaption));
				return;
			}
			if (selectedColumn == null)
			{
				return;
			}
			AddNewColumn columnForm = new AddNewColumn(selectedColumn.Caption, ColumnsEditForm.GetAllChildBands(bandedGridView));
			this.Shell.TranslateForm(columnForm);
			columnForm.SelectedBand = selectedColumn.OwnerBand;
			if (selectedColumn.Tag is TagObject)
			{
				AGInterfaces.DevPrmInfo prmInfo = (selectedColumn.Tag as TagObject).devPrmInfo;
				AGFixedColumnInfo fixedColumnInfo = (selectedColumn.Tag as TagObject).agFixedColumnInfo;
				if (selectedColumn.Caption.StartsWith(global::StringDecoder.DecodeString("", 58078)))
				{
					columnForm.byAlias = true;
					if (prmInfo != null)
					{
						columnForm.columnText = prmInfo.alias;
					}
				}
				else
				{
					columnForm.byAlias = false;
					if (prmInfo != null)
					{
						columnForm.columnText = prmInfo.name;
					}
				}
				if (fixedColumnInfo != null)
				{
					columnForm.addValueType = fixedColumnInfo.addValueType;
				}
				columnForm.rowCount = selectedColumn.RowCount;
			}
			((System.Windows.Forms.Form)columnForm).ShowDialog();
			if (!columnForm.IsOK)
			{
				return;
			}
			if (selectedColumn.OwnerBand != columnForm.SelectedBand)
			{
				selectedColumn.OwnerBand.Columns.Remove(selectedColumn);
				GridBand targetBand = columnForm.SelectedBand;
				if (targetBand == null)
				{
					targetBand = ((BandedGridView)bandedGridView).Bands.AddBand(columnForm.bandText);
				}
				targetBand.Columns.Add(selectedColumn);
			}
			selectedColumn.Caption = columnForm.columnText + (columnForm.addValueType == default(AGInterfaces.AddValueType) ?
				"" : arr_columnNameAdd[(int)columnForm.addValueType]);
			string prmName = columnForm.columnText;
			if (columnForm.byAlias)
			{
				if (prmName.StartsWith(global::StringDecoder.DecodeString("", 58078)))
				{
					prmName = prmName.Remove(0, 1);
				}
				if (prmName.IndexOf(global::StringDecoder.DecodeString("", 59464)) != -1)
				{
					prmName = prmName.Remove(prmName.IndexOf(global::StringDecoder.DecodeString("", 59464)));
				}
			}
			AGInterfaces.DevPrmsGroupInfo group;
			AGInterfaces.DevPrmInfo foundPrmInfo = (columnForm.byAlias ? AGInterfaces.DevPrmsGroupInfo.getPrmInfoByAlias(string.Empty, prmName, columnForm.addValueType, deviceParameterGroups, out group) : AGInterfaces.DevPrmsGroupInfo.getPrmInfoByName(string.Empty, prmName, columnForm.addValueType, deviceParameterGroups, out group));
			AGFixedColumnInfo columnInfo = new AGFixedColumnInfo();
			columnInfo.alias = (columnForm.byAlias ? columnForm.columnText : null);
			columnInfo.name = (columnForm.byAlias ? null : columnForm.columnText);
			columnInfo.addValueType = columnForm.addValueType;
			columnInfo.rowCount = columnForm.rowCount;
			if (foundPrmInfo != null)
			{
				columnInfo.width = foundPrmInfo.columnWidth;
				switch (foundPrmInfo.hAlignment)
				{
					case AGInterfaces.HAlignment.auto:
						if (foundPrmInfo.returnType == AGInterfaces.ReturnType.Time)
						{
							selectedColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
						}
						else if (foundPrmInfo.returnType != AGInterfaces.ReturnType.String && foundPrmInfo.returnType != AGInterfaces.ReturnType.Text &&
							(string.IsNullOrEmpty(foundPrmInfo.format) || foundPrmInfo.format.First() != '[' || foundPrmInfo.format.Last() != ']'))
						{
							selectedColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
						}
						else
						{
							selectedColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
						}
						break;
					case AGInterfaces.HAlignment.left: selectedColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near; break;
					case AGInterfaces.HAlignment.center: selectedColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center; break;
					case AGInterfaces.HAlignment.right: selectedColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far; break;
				}
			}
			selectedColumn.AppearanceCell.Options.UseTextOptions = true;
			selectedColumn.Tag = new TagObject(foundPrmInfo, columnInfo);
			selectedColumn.RowCount = columnForm.rowCount;
			ColumnsEditor.UpdateColumnsAndChecked();
			UpdateColumnImageSizes();
		}

		/// <summary>
		/// Обработчик события нажатия пункта контекстного меню для удаления бэнда или столбца.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void RemoveBandOrColumn(object sender, ItemClickEventArgs e)
		{
			GridBand band = selectedBand;
			if (band != null)
			{
				foreach (BandedGridColumn column in CollectColumns(selectedBand))
				{
					((BandedGridView)bandedGridView).Columns.Remove(column);
				}
				if (selectedBand.ParentBand == null)
				{
					((BandedGridView)bandedGridView).Bands.Remove(selectedBand);
				}
				else
				{
					selectedBand.ParentBand.Children.Remove(selectedBand);
				}
			}
			else if (selectedColumn != null)
			{
				((BandedGridView)bandedGridView).Columns.Remove(selectedColumn);
			}
			ColumnsEditor.UpdateColumnsAndChecked();
		}

		/// <summary>
		/// Осуществляем корректное отключение событий от КОПИИ
		/// формы-окна настройки для последующего закрытия.
		/// </summary>
		public void ClearEditFormEvents()
		{
			ColumnsEditor.VisibleChanged -= new System.EventHandler(OnColumnsEditVisibleChanged);
			ColumnsEditor.OnChangePresets -= new OnChangePresetsDelegate(ChangePresets);
			ColumnsEditor.OnSave -= new OnSaveDelegate(SavePresets);
			ColumnsEditor.OnHighlight -= new OnHighlightDelegate(HighlightColumn);
			ColumnsEditor.OnChangeColumn -= new OnChangeColumnDelegate(ApplyColumnChange);
			ColumnsEditor.OnNewPreset -= new OnNewPresetDelegate(CreatePreset);
			ColumnsEditor.OnRenamePreset -= new OnRenamePresetDelegate(RenamePreset);
			ColumnsEditor.OnLoadPreset -= new OnLoadPresetDelegate(LoadPreset);
			ColumnsEditor.OnDeletePreset -= new OnDeletePresetDelegate(DeletePreset);
		}

		/// <summary>
		/// Обновление формы-окна настройки 
		/// </summary>
		public void RefreshEditForm()
		{
			ColumnsToggleItem.CheckedChanged -= new ItemClickEventHandler(ToggleColumnsEditor);
			ColumnsToggleItem.Checked = ColumnsEditor.Visible;
			ColumnsToggleItem.CheckedChanged += new ItemClickEventHandler(ToggleColumnsEditor);
			ToggleColumnsEditor(ColumnsToggleItem, null);
		}

		/// <summary>
		/// Обработка: запрос значения CustomColumn.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnCustomColumnData(object sender, CustomColumnDataEventArgs e)
		{
			if (e.IsGetData)
			{
				e.Value = GetCustomCellValue(bandedGridView, new RowCellCustomDrawEventArgs(null, Rectangle.Empty, new DevExpress.Utils.AppearanceObject(),
					((BandedGridView)bandedGridView).GetRowHandle(e.ListSourceRowIndex), e.Column, null, string.Empty), aga2Session);
			}
		}

		/// <summary>
		/// Получаем строку фильтра на основании того, какие фильтры были включены и какие значения в них были введены пользователем.
		/// </summary>
		private string BuildFilterText()
		{
			string filterText = string.Empty;
			if (hideOffStateItem.Checked)
			{
				AGInterfaces.LookUpEditItem prmItem = filterBoolEditItem.EditValue as AGInterfaces.LookUpEditItem;
				if (prmItem != null)
				{
					if (filterReturnType == AGInterfaces.ReturnType.Bool)
					{
						AGInterfaces.LookUpEditItem boolItem = boolFilterEditItem.EditValue as AGInterfaces.LookUpEditItem;
						if (boolItem != null)
						{
							filterText = string.Format(global::StringDecoder.DecodeString("", 58434), str_filtered, prmItem.Display, boolItem.Display);
						}
					}
					else if (filterMin.HasValue || filterMax.HasValue)
					{
						filterText = string.Format(global::StringDecoder.DecodeString("", 60574), str_filtered, prmItem.Display);
						if (filterMin.HasValue)
						{
							filterText += string.Format(global::StringDecoder.DecodeString("", 62665), str_from, filterMin);
						}
						if (filterMax.HasValue)
						{
							filterText += string.Format(global::StringDecoder.DecodeString("", 62665), str_to, filterMax);
						}
						filterText += global::StringDecoder.DecodeString("", 62830);
					}
				}
			}
			if (hideOffState)
			{
				return filterText;
			}
			return filterText + str_offStateHidden + global::StringDecoder.DecodeString("", 61435);
		}

		/// <summary>
		/// Обработчик изменения ширины бэнда.
		/// Запоминаем ширину общего бэнда-заголовка всех графиков.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnBandWidthChanged(object sender, BandEventArgs e)
		{
			if (e.Band == mainBand)
			{
				bandWidth = mainBand.Width;
			}
		}

		/// <summary>
		/// Обработчик события изменения флага отображения строк с выключенным состоянием.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnOffStateHiddenChanged(object sender, ItemClickEventArgs e)
		{
			BarCheckItem checkItem = (BarCheckItem)sender;
			hideOffState = checkItem.Checked;
			RefreshColumns(deviceParameterGroups, true, AGInterfaces.PositionType.First, false);
		}

		/// <summary>
		/// Обработчик события изменения выбираемого параметра.
		/// Запоминаем имя и добавку выбранного параметра и обновляем столбцы.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnLookUpEditValueChanged(object sender, System.EventArgs e)
		{
			DevExpress.XtraEditors.BaseEdit edit = (DevExpress.XtraEditors.LookUpEdit)sender;
			object value;
			if (edit.EditValue as AGInterfaces.LookUpEditItem == null)
			{
				value = null;
			}
			else
			{
				value = (edit.EditValue as AGInterfaces.LookUpEditItem).Value;
			}
			AGInterfaces.DevPrmInfo prmInfo = value as AGInterfaces.DevPrmInfo;
			filterAddValueType = ((prmInfo == null) ? default(AGInterfaces.AddValueType) : prmInfo.addValueType);
			selectedGroupName = ((prmInfo == null) ? null : prmInfo.name);
			RefreshColumns(deviceParameterGroups, true, AGInterfaces.PositionType.First, false);
			boolLookUpRepository.DataSource = null;
			boolLookUpRepository.DataSource = FilterBoolLookUp;
		}
		#endregion
	}
}
