/*
 * Builds and maintains the banded column layout of the trips grid. AddBandsAndColumns walks a tree
 * of band definitions recursively, creating a band for each definition and a column for each
 * column definition. For each column it sets the parameter info, alignment, summary type and tag,
 * and it accumulates the number of data rows and the status image size through ref arguments.
 * GetBandCaption derives a band caption from its columns' parameter info. UpdateRowLayout
 * recomputes the row count and image size from the visible columns and applies them to the grid.
 * ApplySharerVisibility regroups and shows or hides sharer columns, and on reload it detaches the
 * data source and focus handler and restores focus afterwards.
 */
using AGInterfaces;
using AGInterfaces.UI;
using DevExpress.Utils;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using DevExpress.Data;
using DevExpress.XtraGrid.Views.Base;

namespace AutoGRAPHShell.UI.Modules.TripsSelector
{
	public partial class TripsSelectorPanel: ModuleControl
	{
		/// <summary>
		/// Recomputes from scratch over visible columns only; every column's Tag must be a
		/// TagObject or the cast throws.
		/// </summary>
		private void UpdateRowLayout()
		{
			// Starts at 1 so a grid with no visible columns still keeps a single data row.
			int maxDataRowIndex = 1;
			Size imageSize = Size.Empty;
			foreach (BandedGridColumn column in bandedGridView.Columns.Where(c => c.Visible))
			{
				// A column needs RowIndex + 1 lines and at least RowCount lines: RowIndex 2 needs
				// 3, and RowCount 4 raises that to 4.
				int d_maxDataRowIndex = column.RowIndex + 1;
				if (maxDataRowIndex < d_maxDataRowIndex)
					maxDataRowIndex = d_maxDataRowIndex;
				if (maxDataRowIndex < column.RowCount)
					maxDataRowIndex = column.RowCount;
				var devPrmInfo = ((TagObject)column.Tag).devPrmInfo;
				if (devPrmInfo != null)
				{
					// Status set whose images size the row, chosen by how the parameter's statuses
					// are defined.
					AGInterfaces.DevSwitchPrmStatusInfo[] extantDataRowIndex = null;
					if (devPrmInfo.hasDynamicStatuses)
					{
						switch (devPrmInfo.onStatusesDefined)
						{
							case StatusesDefinedType.JsonDefinition:
							case StatusesDefinedType.YesJ:
							case StatusesDefinedType.NoJ:
							case StatusesDefinedType.SToN:
							case StatusesDefinedType.SSToNN:
							case StatusesDefinedType.TurnaroundJ:
							case StatusesDefinedType.LJ:
							case StatusesDefinedType.RightJ:
								// These kinds look up a per-parameter array by parameter name;
								// with no dictionary or no entry it stays null.
								if (StatusesByGroup != null)
									StatusesByGroup.TryGetValue(devPrmInfo.name, out extantDataRowIndex);
								break;
							case StatusesDefinedType.AllYesNo:
								extantDataRowIndex = FixedStatuses;
								break;
							case StatusesDefinedType.EngineState:
								extantDataRowIndex = AlternateStatuses;
								break;
							default:
								break;
						}
					}
					else
						extantDataRowIndex = devPrmInfo.onStatusesInfo;

					// updateImageSize takes the size by ref, so the on and off statuses of every
					// column feed one accumulated size.
					extantDataRowIndex.updateImageSize(ref imageSize);
					devPrmInfo.offStatusInfo.updateImageSize(ref imageSize);
				}
			}
			if (bandedGridView != null)
			{
				// The first column stretches over every data row of a record.
				FirstColumn.RowCount = maxDataRowIndex;
				// Vertical lines are drawn only when a record spans more than one line.
				bandedGridView.OptionsView.ShowVerticalLines = (maxDataRowIndex > 1) ? DefaultBoolean.True : DefaultBoolean.False;
			}
			ImageSize = imageSize;
			// With no status images the empty size gives a height of 0.
			bandedGridView.RowHeight = imageSize.Height;
		}
		/// <summary>
		/// Child bands are built before the band's own columns, and maxDataRowIndex and img24Size
		/// accumulate across all recursion levels for the caller to read afterwards.
		/// </summary>
		private void AddBandsAndColumns(GridBandCollection parentBands, BandedGridColumnCollection devColumns, List<AGFixedBandInfo> bandsDefinitions,
			ref int maxDataRowIndex, ref Size img24Size)
		{
			foreach (var bandDefinition in bandsDefinitions)
			{
				var band = parentBands.AddBand(bandDefinition.caption);
				band.Tag = bandDefinition;

				AddBandsAndColumns(band.Children, devColumns, bandDefinition.children, ref maxDataRowIndex, ref img24Size);

				foreach (var columnDefinition in bandDefinition.columns)
				{
					// Looks the parameter up by alias when one is given, otherwise by name, both
					// with the definition's add-value type.
					DevPrmInfo devPrmInfo = string.IsNullOrWhiteSpace(columnDefinition.alias)
						? DevPrmsGroupInfo.getPrmInfoByName(string.Empty, columnDefinition.name, columnDefinition.addValueType, PrmsGroups,
							out DevPrmsGroupInfo parent)
						: DevPrmsGroupInfo.getPrmInfoByAlias(string.Empty, columnDefinition.alias, columnDefinition.addValueType, PrmsGroups, out parent);
					// Known parameters bind to a field named after the parameter name and
					// add-value type joined by ';'; unknown ones get a column with no field.
					var column = (devPrmInfo != null)
						? devColumns.AddField(devPrmInfo.name + ";" + devPrmInfo.addValueType) : devColumns.Add();
					column.UnboundType = UnboundColumnType.Object;
					// The caption is the name, or the alias in square brackets, plus a suffix
					// indexed by the add-value type's integer value.
					column.Caption = (string.IsNullOrWhiteSpace(columnDefinition.alias))
						? columnDefinition.name + arr_columnNameAdd[(int)columnDefinition.addValueType] : "[" + columnDefinition.alias + "]" + arr_columnNameAdd[(int)columnDefinition.addValueType];
					column.RowIndex = columnDefinition.rowIndex;
					column.RowCount = columnDefinition.rowCount;

					// Same row-span rule as UpdateRowLayout.
					int d_maxDataRowIndex = column.RowIndex + 1;
					if (maxDataRowIndex < d_maxDataRowIndex)
						maxDataRowIndex = d_maxDataRowIndex;
					if (maxDataRowIndex < column.RowCount)
						maxDataRowIndex = column.RowCount;

					column.OptionsColumn.ShowCaption = true;
					column.Width = columnDefinition.width;
					column.Visible = true;

					band.Columns.Add(column);
					if (devPrmInfo != null)
					{
						switch (devPrmInfo.hAlignment)
						{
							case HAlignment.Auto:
								// A Time value is centred and Int32 or IntString values are
								// near-aligned. Other types are far-aligned unless the format is
								// wrapped in brackets: format "0.00" gives Far, format "[x]" gives
								// Near, and an empty format gives Far.
								column.AppearanceCell.TextOptions.HAlignment =
									(devPrmInfo.returnType == ReturnType.Time)
									? HorzAlignment.Center
									: ((devPrmInfo.returnType != ReturnType.Int32 && devPrmInfo.returnType != ReturnType.IntString)
									&& (string.IsNullOrEmpty(devPrmInfo.format)
									|| devPrmInfo.format.First() != '[' || devPrmInfo.format.Last() != ']'))
									  ? HorzAlignment.Far : HorzAlignment.Near;
								break;
							case HAlignment.Near:
								column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
								break;
							case HAlignment.Center:
								column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
								break;
							case HAlignment.Far:
								column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
								break;
							default:
								break;
						}
						// A Custom summary makes the grid compute this column's summary through
						// its custom summary event.
						if (devPrmInfo.addValueType != 0 || devPrmInfo.totalValueType != TotalValueType.NoTotals)
							column.SummaryItem.SummaryType = SummaryItemType.Custom;

						// UpdateRowLayout and GetBandCaption read the parameter info back from
						// this tag.
						column.Tag = new TagObject(devPrmInfo, columnDefinition);

						AGInterfaces.DevSwitchPrmStatusInfo[] extantDataRowIndex = null;
						if (devPrmInfo.hasDynamicStatuses)
						{
							switch (devPrmInfo.onStatusesDefined)
							{
								case StatusesDefinedType.JsonDefinition:
								case StatusesDefinedType.YesJ:
								case StatusesDefinedType.NoJ:
								case StatusesDefinedType.SToN:
								case StatusesDefinedType.SSToNN:
								case StatusesDefinedType.TurnaroundJ:
								case StatusesDefinedType.LJ:
								case StatusesDefinedType.RightJ:
									if (StatusesByGroup != null)
										StatusesByGroup.TryGetValue(devPrmInfo.name, out extantDataRowIndex);
									break;
								case StatusesDefinedType.AllYesNo:
									extantDataRowIndex = FixedStatuses;
									break;
								case StatusesDefinedType.EngineState:
									extantDataRowIndex = AlternateStatuses;
									break;
								default:
									break;
							}
						}
						else
							extantDataRowIndex = devPrmInfo.onStatusesInfo;

						extantDataRowIndex.updateImageSize(ref img24Size);
						devPrmInfo.offStatusInfo.updateImageSize(ref img24Size);
					}
					else
						column.Tag = new TagObject(null, columnDefinition);
				}

				// The derived caption replaces the definition's caption unless the description
				// asks for an individual one.
				if (bandDefinition.description == null || !bandDefinition.description.UseIndividualCaption)
					band.Caption = GetBandCaption(band, bandDefinition.description != null ? bandDefinition.description.UseDefaultSubCaption : false);
			}
		}
		internal static string GetBandCaption(GridBand band, bool useDefaultDescriptionOnEmptyCaption)
		{
			IEnumerable<BandedGridColumn> columns = GetAllBandColumns(band);
			string parentGroupCaption = null;
			string bandCaption = null;
			// Only columns bound to a known parameter count toward the caption.
			foreach (var column in columns.Where(c => ((TagObject)c.Tag).devPrmInfo != null))
			{
				var devPrmInfo = ((TagObject)column.Tag).devPrmInfo;
				if (devPrmInfo != null)
				{
					// The first column whose parameter has a parent group decides: both captions
					// are taken from it and the scan stops.
					if (devPrmInfo.parentGroup != null)
					{
						parentGroupCaption = devPrmInfo.parentGroup.caption;
						bandCaption = devPrmInfo.caption;
						break;
					}
					else
					{
						// Among ungrouped parameters only the first sets both captions.
						if (!string.IsNullOrEmpty(parentGroupCaption))
							continue;
						parentGroupCaption = bandCaption = devPrmInfo.caption;
					}
				}
			}
			// Example: an ungrouped column "A" followed by a column "B" in group "G" gives "G"
			// when the flag is false and "B" when it is true.
			if (!useDefaultDescriptionOnEmptyCaption) {
				if (!string.IsNullOrEmpty(parentGroupCaption))
					return parentGroupCaption;
			}
			else {
				if (!string.IsNullOrEmpty(bandCaption))
					return bandCaption;
			}
			// Fixed fallback when no column yields a caption.
			return "Параметры";
		}
		private void ApplySharerVisibility(BandedGridView sender, FocusedRowChangedEventHandler gridView_FocusedRowChanged,
			bool groupingVisible, bool setColumnsVisiblePropsOnEveryGroupingChange, SharerInfo[] visiblesInfo, bool reload)
		{
			if (visiblesInfo == null)
				return;

			// Each visible entry keeps its 1-based position, which names its data field "_N".
			List<Tuple<SharerInfo, int>> visibles = new List<Tuple<SharerInfo, int>>(visiblesInfo.Length);
			for (int index = 0; index < visiblesInfo.Length; index++)
				if (visiblesInfo[index].visible)
					visibles.Add(new Tuple<SharerInfo, int>(visiblesInfo[index], index + 1));
			if (!visibles.Any())
				return;

			GridControl allDataGridControl = sender.GridControl;

			allDataGridControl.BeginUpdate();

			// A non-data focused row falls back to 0 for restoring focus; the raw handle is kept
			// to detect a focus change.
			int focusedRowHandle = sender.IsDataRow(sender.FocusedRowHandle) ? sender.FocusedRowHandle : 0;
			int previousFocusedRowHandle = sender.FocusedRowHandle;
			object dataSource = allDataGridControl.DataSource;

			// Unhooks the focus handler and detaches the data so rebuilding does not fire focus
			// events.
			if (reload)
			{
				sender.FocusedRowChanged -= gridView_FocusedRowChanged;
				allDataGridControl.DataSource = null;
			}

			// Highest position whose "_N" property exists on the row element type, stopping at the
			// first one missing: positions 1, 2, 5 with only _1 and _2 present give 2.
			int maxInitial = 0;
			if (DataRowsArray != null)
			{
				var elementType = DataRowsArray.GetType().GetElementType();
				foreach (var v in visibles)
				{
					if (elementType.GetProperty("_" + v.Item2) == null)
						break;
					maxInitial = v.Item2;
				}
			}

			// With grouping hidden, sharer columns are always made visible.
			if (!groupingVisible)
				setColumnsVisiblePropsOnEveryGroupingChange = true;

			int groupingColumnIndex = 0;
			// Group indexes are handed out 0, 1, 2… in visible order, or -1 to ungroup.
			foreach (var visible in visibles)
			{
				var visibleInfo = visible.Item1;
				int index = visible.Item2;
				// Positions ascend, so once one exceeds maxInitial every later one does too.
				if (index > maxInitial)
					break;

				string name = "_" + index;
				BandedGridColumn column = null;
				// Matches the column by the SharerInfo reference and by field name.
				foreach (BandedGridColumn column_ in sender.Columns)
					if (column_.Tag is SharerTag && ((SharerTag)column_.Tag).SharerInfo == visibleInfo && column_.FieldName == name)
					{
						column = column_;
						break;
					}
				if (column != null)
					column.GroupIndex = groupingVisible ? groupingColumnIndex++ : -1;

				string nameAdd = "_" + index;
				BandedGridColumn columnAdd = null;
				foreach (BandedGridColumn columnAdd_ in sender.Columns)
					if (columnAdd_.Tag is SharerTag && ((SharerTag)columnAdd_.Tag).SharerInfo == visibleInfo && columnAdd_.FieldName == nameAdd)
					{
						columnAdd = columnAdd_;
						break;
					}
				if (columnAdd != null)
				{
					columnAdd.Visible = setColumnsVisiblePropsOnEveryGroupingChange;
					columnAdd.OwnerBand.Visible = setColumnsVisiblePropsOnEveryGroupingChange;
				}
			}

			// Reattaches the saved data source in both the reload and non-reload paths.
			allDataGridControl.DataSource = dataSource;

			if (reload)
				sender.CollapseAllGroups();

			allDataGridControl.EndUpdate();

			if (reload)
			{
				// Restores focus and a single selected row before the handler is rehooked, so the
				// restore does not trigger it.
				if (focusedRowHandle >= 0)
				{
					sender.ClearSelection();
					sender.FocusedRowHandle = focusedRowHandle;
					sender.SelectRow(focusedRowHandle);
				}
				sender.FocusedRowChanged += gridView_FocusedRowChanged;

				// The first argument reports whether focus ended on a different row than before.
				UpdateSelectionRange(previousFocusedRowHandle != sender.FocusedRowHandle, false, false, true, true);
			}
		}
	}
}
