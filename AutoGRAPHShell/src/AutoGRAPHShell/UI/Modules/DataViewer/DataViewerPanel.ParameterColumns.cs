/*
 * Rebuilds the bands and columns of a DevExpress banded grid from parameter groups, and hooks the
 * grid's cell drawing. RebuildGridBands drops the bands and columns not named in BandNames or
 * ColumnNames. It then walks the groups, giving each group that has a visible parameter a parent
 * band, and passes every parameter to AddParameterColumn. AddParameterColumn shares state with
 * later calls through ref arguments: the current band, the previous parameter name, the running
 * add-value kind, the row count and the largest image size. Through these, consecutive parameters
 * can be stacked as two rows in one band. The final image height becomes the grid's row height.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.Modules.DataViewer;
using DevExpress.Data;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using DryIoc;

namespace AutoGRAPHShell.UI.Modules.DataViewer
{
	public partial class DataViewerPanel : ModuleControl
	{
		/// <summary> Перестраивает полосы и столбцы таблицы по группам параметров. </summary>
		private void RebuildGridBands(GridControl grid, int sourceIndex, int tableIndex, DevPrmsGroupInfo[] groups, Array[] arrays, out Array[] resultArrays, out bool[] enabled, out Size imageSize) {
			BandedGridView view;
			bool isAdvanced;
			string groupName;
			GridBand band;
			DevPrmsGroupInfo[] groupList;
			int index;
			DevPrmsGroupInfo group;
			DevPrmInfo[] groupParams;
			int paramIndex;
			DevPrmInfo param;
			resultArrays = null;
			enabled = null;
			// The AdvBandedGridView cast is tried first because isAdvanced later decides whether
			// vertical lines follow the row count.
			view = grid.FocusedView as AdvBandedGridView;
			isAdvanced = view != null;

			// Every AddParameterColumn call receives imageSize by ref, and its height becomes
			// RowHeight at the end; with no groups it stays empty, so the height is 0.
			imageSize = Size.Empty;
			if (!isAdvanced) {
				view = grid.FocusedView as BandedGridView;
			}
			if (view != null) {
				try {
					// BeginUpdate batches all changes; the finally block calls EndUpdate even if
					// building throws.
					view.BeginUpdate();
					//Очистка коллекций GridBand и GridColumn перед созданием новых
					for (int ct = view.Bands.Count - 1; ct >= 0; ct--)
						if (!BandNames.Contains(view.Bands[ct].Name)) {
							// Both loops run from the end so RemoveAt does not shift items that
							// have not been checked yet.
							view.Bands.RemoveAt(ct);
						}
					for (int ct = view.Columns.Count - 1; ct >= 0; ct--) {
						if (!ColumnNames.Contains(view.Columns[ct].Name)) {
							view.Columns.RemoveAt(ct);
						}
					}
					// rowCount starts at 1 and becomes 2 only when AddParameterColumn stacks two
					// columns in one band; if it stays 1, every column is forced back to a single
					// row below.
					int rowCount = 1;
					if (groups != null) {
						// addValueType and groupName persist across parameters and across groups,
						// so a parameter's pairing depends on the one just before it.
						AddValueType addValueType = 0;
						groupName = null;
						band = null;
						groupList = groups;
						index = 0;
						for (; index < groupList.Length;) {
							group = groupList[index];
							// An entry that is itself a DevPrmInfo is a lone parameter and goes
							// straight into the view's top-level bands.
							if (group is DevPrmInfo)
								AddParameterColumn((DevPrmInfo)group, view.Bands, view.Columns, ref rowCount, ref addValueType, ref groupName, ref band, ref imageSize);
							else {
								//Если в группе нет отображаемых параметров, то она не добавляется в таблицу
								if (group.devPrmInfoArray.Any(prm => prm.row != 0)) {
									// Groups whose parameters all have row 0 are skipped, matching
									// the early return in AddParameterColumn.
									groupParams = group.devPrmInfoArray;
									GridBand groupBand = view.Bands.AddBand(group.caption);
									groupBand.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
									// The group name in Tag is what the FixedBands lookup below
									// matches against.
									groupBand.Tag = group.name;
									groupBand.ToolTip = string.Format("{0}: {1}", str_NameOfGroup, group.name);
									// Resetting band before and after a group keeps a parameter
									// from joining a band that belongs to another group or to the
									// top level.
									band = null;
									for (paramIndex = 0; paramIndex < groupParams.Length; paramIndex++) {
										param = groupParams[paramIndex];
										AddParameterColumn(param, groupBand.Children, view.Columns, ref rowCount, ref addValueType, ref groupName, ref band, ref imageSize);
									}
									band = null;
								}
							}
							index++;
						}
						// Fixed styles are applied only to bandedView, matching a band whose Tag
						// equals the configured parameter or group name.
						if (view == bandedView)
							foreach (FixedPrm pair in FixedBands) {
								if (!string.IsNullOrWhiteSpace(pair.PrmOrGroupName))
									if (pair.FixedStyle != AGFixedStyle.None) {
										var fixedBand = view.Bands.FirstOrDefault(gridBand => gridBand.Tag as string == pair.PrmOrGroupName);
										if (fixedBand != null)
											fixedBand.Fixed = pair.FixedStyle;
									}
							}


						// resultArrays and the enabled flags are set only for a non-empty arrays;
						// enabled starts all false, and both outputs stay null when groups is
						// null.
						if (arrays != null)
							if (arrays.Length != 0) {
								resultArrays = arrays;
								enabled = new bool[arrays.Length];
							}
					}
					if (rowCount == 1)
						foreach (BandedGridColumn col in view.Columns) {
							col.RowCount = 1;
						}
					if (isAdvanced) {
						view.OptionsView.ShowVerticalLines = rowCount > 1 ? DefaultBoolean.True : DefaultBoolean.False;
					}
				} finally {
					view.EndUpdate();
				}
				// RowHeight is set after EndUpdate so that it applies to the rebuilt layout.
				view.RowHeight = imageSize.Height;
			}
		}
		/// <summary> Добавляет в таблицу столбец параметра. </summary>
		private void AddParameterColumn(DevPrmInfo prm, GridBandCollection bands, BandedGridColumnCollection columns, ref int rowCount, ref AddValueType addValueType, ref string groupName, ref GridBand band, ref Size imageSize) {
			AGInterfaces.DevSwitchPrmStatusInfo[] statuses;
			ValueRow row;
			// Row 0 marks a hidden parameter, so no column or band is made for it.
			if (prm.row == 0)
				return;
			//Создание столбцов
			BandedGridColumn column = columns.AddField(prm.name);
			//Формат
			TextOptions headerOptions = column.AppearanceHeader.TextOptions;
			headerOptions.HAlignment = HorzAlignment.Center;
			switch (prm.hAlignment) {
			case HAlignment.Default:
				// By default, DateTime is centred; String, Location or a format starting with '['
				// and ending with ']' is left-aligned; anything else, such as a number with format
				// "N2", is right-aligned.
				column.AppearanceCell.TextOptions.HAlignment = prm.returnType == ReturnType.DateTime ?
					HorzAlignment.Center :
					prm.returnType == ReturnType.String || prm.returnType == ReturnType.Location ||
					!string.IsNullOrEmpty(prm.format) && prm.format.First() == '[' && prm.format.Last() == ']' ?
					HorzAlignment.Near :
					HorzAlignment.Far;
				break;
			case HAlignment.Left:
				column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
				break;
			case HAlignment.Center:
				column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
				break;
			case HAlignment.Right:
				column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
				break;
			}
			//Добавление суффикса
			column.Caption = prm.caption + arr_columnNameAdd[(int)prm.addValueType];
			if (prm.addValueType != 0 || prm.totalValueType != 0)
				column.SummaryItem.SummaryType = SummaryItemType.Custom;
			column.Width = prm.columnWidth;

			//При смене группы создаётся группа GridBand, которая может объеденить в ячейках несколько DevSwitch'ей
			row = ValueRow.Default;
			if (prm.row == ValueRow.GroupValue && groupName != prm.name)
				row = prm.row;
			// Pairing runs as a chain: Previous starts it, IsChanged continues only right after
			// Previous with the same name, and CheckValue continues only right after IsChanged
			// with the same name. For example, three "X" columns marked Previous, IsChanged and
			// CheckValue give Previous, IsChanged, CheckValue; an IsChanged after a different name
			// drops to Default.
			switch (prm.addValueType) {
			case AddValueType.Previous:
				addValueType = prm.addValueType;
				break;
			case AddValueType.IsChanged:
				addValueType = addValueType == AddValueType.Previous && groupName == prm.name ?
					prm.addValueType :
					AddValueType.Default;
				break;
			case AddValueType.CheckValue:
				addValueType = addValueType == AddValueType.IsChanged && groupName == prm.name ?
					prm.addValueType :
					AddValueType.Default;
				row = prm.row;
				break;
			default:
				addValueType = AddValueType.Default;
				row = prm.row;
				break;
			}
			bool joined = false;
			// A continued IsChanged column goes into the band made for the preceding Previous
			// column, as its second row, and takes the parameter's caption.
			switch (addValueType) {
			case AddValueType.IsChanged:
				band.Caption = prm.caption;
				column.RowIndex = 1;
				rowCount = 2;
				joined = true;
				break;
			case AddValueType.CheckValue:
				column.RowCount = 2;
				break;
			}
			if (!joined)
				switch (row) {
				// A global value header spans both rows in a band of its own.
				case ValueRow.GlobalValueHeader:
					column.RowCount = 2;
					break;
				// A GroupValue column joins the previous band as its second row only if that
				// band's last column is a single-row column in row 0.
				case ValueRow.GroupValue:
					//Устанавливается корректный индекс продолжения, если группа завершилась
					if (band != null) {
						//Последний GridColumn
						BandedGridColumn lastColumn = band.Columns[band.Columns.Count - 1];
						//Если продолжение однострочное
						if (lastColumn.RowIndex == 0 && lastColumn.RowCount == 1) {
							//Параметр продолжения
							DevPrmInfo previousPrm = (DevPrmInfo)lastColumn.Tag;
							column.RowIndex = 1;
							// The caption stacks three lines: the previous caption with its
							// suffix, "~" followed by TitleText, and this caption with its suffix.
							band.Caption = string.Format("{0}\n~{1}\n{2}", previousPrm.caption + arr_columnNameAdd[(int)previousPrm.addValueType], TitleText, prm.caption + arr_columnNameAdd[(int)prm.addValueType]);
							rowCount = 2;
							joined = true;
							if (prm.toolTip != null) {
								if (string.IsNullOrEmpty(band.ToolTip)) {
									band.ToolTip = prm.toolTip;
									band.ImageIndex = 0;
								} else {
									band.ToolTip += string.Format("{0}\n~{1}\n{2}", "Задача:", Environment.NewLine, prm.toolTip);
								}
							} else {
								if (string.IsNullOrEmpty(band.ToolTip))
									band.ToolTip = string.Format("{0}: {1}", str_DescriptionOfParameter, MultiCaptionExtenders.get(prm.description, string.Empty, CurrentLocale)) + Environment.NewLine + string.Format("{0}: {1}", str_NameOfParameter, prm.name);
							}
						}
					}
					break;
				}
			// Any column not joined gets a new band in the collection passed in, either the top
			// level or a group's children.
			if (!joined) {
				band = bands.AddBand(column.Caption);
				band.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
				band.ImageAlignment = StringAlignment.Far;
				if (prm.toolTip != null) {
					band.ToolTip = prm.toolTip;
					band.ImageIndex = 0;
				} else {
					if (string.IsNullOrEmpty(band.ToolTip))
						band.ToolTip = string.Format("{0}: {1}", str_DescriptionOfParameter, MultiCaptionExtenders.get(prm.description, string.Empty, CurrentLocale)) + Environment.NewLine + string.Format("{0}: {1}", str_NameOfParameter, prm.name);
				}
			}
			//Имя группы, на случай смены параметров
			groupName = prm.name;
			column.Visible = true;
			// The parameter in Tag is read back as previousPrm when a later GroupValue column
			// joins this band.
			column.Tag = prm;
			band.Columns.Add(column);
			// In a joined band, Tag ends up holding the name of the last column added.
			band.Tag = prm.name;

			//Обработка графического вида DevSwitch'ей
			statuses = null;
			// Only the listed kinds of dynamic statuses get a status set; any other kind leaves
			// statuses null, as does a name missing from SwitchStatusByName.
			if (prm.hasDynamicStatuses) {
				//Шаблоны графики переключателя
				switch (prm.onStatusesDefined) {
					case StatusesDefinedType.SwitchGroup:
					case StatusesDefinedType.OneOf8RU:
					case StatusesDefinedType.Dianit:
					case StatusesDefinedType.MKual24:
					case StatusesDefinedType.TransformationUnit34U:
					case StatusesDefinedType.AVAK:
					case StatusesDefinedType.RO210:
					case StatusesDefinedType.ROBKA:
						if (SwitchStatusByName != null)
							SwitchStatusByName.TryGetValue(prm.name, out statuses);
						break;
					case StatusesDefinedType.File3_WithoutNull:
						statuses = SwitchStatuses;
						break;
					case StatusesDefinedType.File_WithoutNull:
						statuses = PendingSwitchStatuses;
						break;
				}
			} else {
				// Both the on statuses and offStatusInfo feed imageSize, so the cell size fits
				// images from either set.
				statuses = prm.onStatusesInfo;
			}
			//Определение размеров ImageCell
			DevSwitchPrmStatusInfoExtender.updateImageSize(statuses, ref imageSize);
			//Если имеется обратный статус
			DevSwitchPrmStatusInfoExtender.updateImageSize(prm.offStatusInfo, ref imageSize);

		}

		/// <summary> Текущая локаль. </summary>
		private string CurrentLocale {
			get {
				// The locale is resolved from the container's current scope each time the property
				// is read.
				return DryIoc.Resolver.Resolve<ILocale>(AutoGRAPHShell.Classes.GlobalSettings.Container.WithCurrentScope(AutoGRAPHShell.Classes.GlobalSettings.Container.CurrentScope)).Locale;
			}
		}

		/// <summary> Поля выбора типа источника и количества записей отображаются только для одного вида источника. После смены перезапускается поток. </summary>
		private void UpdateItemVisibility(object sender, EventArgs args) {
			BarItemVisibility visibility = BarItemVisibility.Never;
			// Source type and entry count are shown only for a reportConfigGenerator source; the
			// thread is recreated after every change.
			if (SourceEditItem.EditValue != null && ((SourceModuleInfo)SourceEditItem.EditValue).type == SourceModuleInfo.Type.reportConfigGenerator)
				visibility = BarItemVisibility.Always;
			SourceTypeEditItem.Visibility = visibility;
			EntriesMaxItem.Visibility = visibility;
			recreateThread(Shell, false);
		}

		/// <summary> Отрисовка ячеек основной таблицы. </summary>
		private void OnCellCustomDraw(object sender, RowCellCustomDrawEventArgs args) {
			// The main table draws from Arrays, CurrentParam, ParamEnabled and MinimumSize; the
			// selected-device table passes its own arrays to the same SetCellDisplayText.
			RenderCellText(sender, args, DrawingResources);
		}
		/// <summary> Отрисовка ячеек таблицы выбранного устройства. </summary>
		private void OnAltCellCustomDraw(object sender, RowCellCustomDrawEventArgs args) {
			SetCellDisplayText(sender, args, SelectedDeviceGroupArrays, SelectedDeviceParamInfo, SelectedFlags, PreviousSize, DrawingResources);
		}
		/// <summary> Обработчик смены оформления интерфейса. </summary>
		private void OnLookAndFeelChanged(object sender, EventArgs args) {
			ApplyLookAndFeel((UserLookAndFeel)sender, Shell);
		}

		#region Методы

		/// <summary> Отрисовывает текст ячейки основной таблицы. </summary>
		private string RenderCellText(object sender, RowCellCustomDrawEventArgs args, IDisposable resources) {
			return SetCellDisplayText(sender, args, Arrays, CurrentParam, ParamEnabled, MinimumSize, resources);
		}
		/// <summary> Читает значение параметра и определяет, установлен ли его флаг. </summary>
		private bool ReadCellFlag(DevPrmInfo prm, Array values, int[] flags, int index, out object value) {
			// When flags are given they override the typed values: the int flag is boxed and
			// Convert.ToBoolean is true for any non-zero value, so 0 gives false.
			if (flags != null)
				value = flags[index];
			else
				switch (prm.returnType) {
				// Each cast needs the array's element type to match prm.returnType; a Location is
				// always treated as set.
				case ReturnType.Boolean:
					value = ((bool[])values)[index];
					return (bool)value;
				case ReturnType.TimeSpan:
					value = ((TimeSpan[])values)[index];
					return (TimeSpan)value != TimeSpan.Zero;
				case ReturnType.Guid:
					value = ((Guid[])values)[index];
					return (Guid)value != Guid.Empty;
				case ReturnType.Quadro_Guid:
					value = ((Quadro<Guid>[])values)[index];
					return (Quadro<Guid>)value != Quadro<Guid>.Empty;
				case ReturnType.String:
					value = ((string[])values)[index];
					return !string.IsNullOrEmpty((string)value);
				case ReturnType.Coordinates:
					value = ((Coordinates[])values)[index];
					return (Coordinates)value != Coordinates.Empty;
				case ReturnType.Location:
					value = ((Location[])values)[index];
					return true;
				default:
					// Any other type is read boxed and goes through Convert.ToBoolean, which is
					// true for non-zero numbers.
					value = values.GetValue(index);
					break;
			}
			return Convert.ToBoolean(value);
		}
		#endregion
	}
}
