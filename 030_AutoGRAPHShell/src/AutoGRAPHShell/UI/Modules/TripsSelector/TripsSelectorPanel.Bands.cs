/*
 * Lays out the banded trip grid. It builds bands and their columns recursively from fixed band
 * descriptions, matching each column to a device parameter by alias or name, and tracks the
 * largest row count and status image size it sees. UpdateRowHeight works out those two values
 * again from the columns already in the grid, then applies them to the count column, the vertical
 * lines and the row height. GetBandCaption picks a band title from the parameters of its columns.
 * ApplySharerVisibility groups rows by sharer columns and shows or hides their hidden columns,
 * optionally detaching the data source and restoring focus around the change.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TKCommon;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell;


namespace AutoGRAPHShell.UI.Modules.TripsSelector
{
	public partial class TripsSelectorPanel : ModuleControl
	{
		/// <summary>
		/// Scans only columns tagged with TagObject. The row count starts at 1 and grows to the
		/// largest RowIndex + 1 or RowCount, so a column at RowIndex 2 with RowCount 1 gives 3. The
		/// size starts empty and is passed by ref to updateImageSize for each parameter's on and
		/// off statuses; its final height becomes the grid's row height.
		/// </summary>
		private void UpdateRowHeight()
		{
			Size size;
			int rowCount;
			size = Size.Empty;
			rowCount = 1;

			BandedGridColumn bandedGridColumn;
			DevPrmInfo devPrmInfo;
			DevSwitchPrmStatusInfo[] arr_statusInfo;

			foreach (BandedGridColumn column in bandedGridView.Columns.Where(
				gridColumn => gridColumn.Tag is TagObject))
			{
				bandedGridColumn = column;
				if (rowCount < bandedGridColumn.RowIndex + 1) rowCount = bandedGridColumn.RowIndex + 1;
				if (rowCount < bandedGridColumn.RowCount) rowCount = bandedGridColumn.RowCount;
				devPrmInfo = ((TagObject)bandedGridColumn.Tag).devPrmInfo;
				if (devPrmInfo != null)
				{
					arr_statusInfo = null;
					if (devPrmInfo.hasDynamicStatuses)
					{
						// The status array depends on how the statuses are defined: the switch and
						// SOS family looks up per-name statuses in statusesByGroup, Sos uses
						// SwitchStatusesAlt, Switches uses SwitchStatuses, and any other kind
						// leaves the array null.
						switch (devPrmInfo.onStatusesDefined)
						{
							case StatusesDefinedType.Switch:
							case StatusesDefinedType.SwitchInv:
							case StatusesDefinedType.SwitchOn:
							case StatusesDefinedType.SwitchOff:
							case StatusesDefinedType.SOS:
							case StatusesDefinedType.SOS1:
							case StatusesDefinedType.SOS2:
							case StatusesDefinedType.SOS4:
								// When statusesByGroup is null or has no entry for the name, the
								// array stays null.
								if (statusesByGroup != null)
									statusesByGroup.TryGetValue(devPrmInfo.name, out arr_statusInfo);
								break;
							case StatusesDefinedType.Sos:
								arr_statusInfo = SwitchStatusesAlt;
								break;
							case StatusesDefinedType.Switches:
								arr_statusInfo = SwitchStatuses;
								break;
						}
					}
					else arr_statusInfo = devPrmInfo.onStatusesInfo;
					arr_statusInfo.updateImageSize(ref size);
					devPrmInfo.offStatusInfo.updateImageSize(ref size);
				}
			}

			if (bandedGridView != null)
			{
				// The count column is given the full row count, and vertical lines are shown only
				// when cells are stacked in more than one row.
				CountColumn.RowCount = rowCount;
				bandedGridView.OptionsView.ShowVerticalLines = rowCount > 1 ? DefaultBoolean.True : DefaultBoolean.False;
			}

			// The measured size is kept in panelSize, and its height is applied to every grid row.
			panelSize = size;

			bandedGridView.RowHeight = size.Height;
		}

		/// <summary>
		/// Recursive: each band is added, and its child bands are built into its Children before
		/// its own columns, so rowCount and imageSize build up across the whole band tree. Callers
		/// pass the running values by ref and read the maxima afterwards.
		/// </summary>
		private void BuildBandColumns(GridBandCollection bands,
			BandedGridColumnCollection columns, List<AGFixedBandInfo> bandInfos, ref int rowCount,
			ref Size imageSize)
		{
			GridBand gridBand;

			foreach (AGFixedBandInfo bandInfo in bandInfos)
			{
				gridBand = bands.AddBand(bandInfo.caption);
				gridBand.Tag = bandInfo;
				BuildBandColumns(gridBand.Children, columns, bandInfo.children, ref rowCount,
					ref imageSize);

				foreach (AGFixedColumnInfo agfixedColumnInfo in bandInfo.columns)
				{
					// A non-blank alias is used for the lookup in place of the name; the matching
					// group is discarded.
					DevPrmInfo devPrmInfo =
						string.IsNullOrWhiteSpace(agfixedColumnInfo.alias)
							? DevPrmsGroupInfo.getPrmInfoByName(string.Empty,
								agfixedColumnInfo.name,
								agfixedColumnInfo.addValueType, ParamGroups, out DevPrmsGroupInfo _)
							: DevPrmsGroupInfo.getPrmInfoByAlias(string.Empty,
								agfixedColumnInfo.alias,
								agfixedColumnInfo.addValueType, ParamGroups, out DevPrmsGroupInfo _);
					// A found parameter gets the field name "name.addValueType"; an unfound one
					// gets a column with no field that still takes its caption, width and
					// position.
					BandedGridColumn bandedGridColumn = devPrmInfo != null
						? columns.AddField(
							devPrmInfo.name + "." + devPrmInfo.addValueType
						)
						: columns.Add();

					bandedGridColumn.UnboundType = DevExpress.Data.UnboundColumnType.Object;
					// The caption is the name, or the alias in square brackets, followed by the
					// suffix that arr_columnNameAdd holds for the add-value type.
					bandedGridColumn.Caption = string.IsNullOrWhiteSpace(agfixedColumnInfo.alias)
						? agfixedColumnInfo.name + arr_columnNameAdd[(int)agfixedColumnInfo.addValueType]
						: "[" + agfixedColumnInfo.alias + "]" + arr_columnNameAdd[(int)agfixedColumnInfo.addValueType];
					bandedGridColumn.OptionsColumn.ShowCaption = true;
					bandedGridColumn.Width = agfixedColumnInfo.width;
					bandedGridColumn.RowIndex = agfixedColumnInfo.rowIndex;
					bandedGridColumn.RowCount = agfixedColumnInfo.rowCount;
					// Same row maximum as in UpdateRowHeight, so both methods arrive at the same
					// row count for the grid.
					int nextRow = bandedGridColumn.RowIndex + 1;
					if (rowCount < nextRow)
						rowCount = nextRow;
					if (rowCount < bandedGridColumn.RowCount)
						rowCount = bandedGridColumn.RowCount;
					bandedGridColumn.Visible = true;
					gridBand.Columns.Add(bandedGridColumn);

					if (devPrmInfo != null)
					{
						switch (devPrmInfo.hAlignment)
						{
							// Auto alignment centres TIME values, left-aligns STIME, DATE or any
							// format written in square brackets, and right-aligns everything else.
							case HAlignment.Auto:
								if (devPrmInfo.returnType == ReturnType.TIME)
									bandedGridColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
								else if (devPrmInfo.returnType == ReturnType.STIME || devPrmInfo.returnType == ReturnType.DATE || !string.IsNullOrEmpty(devPrmInfo.format) && devPrmInfo.format.First() == '[' && devPrmInfo.format.Last() == ']')
									bandedGridColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
								else
									bandedGridColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
								break;

							case HAlignment.Left:
								bandedGridColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
								break;

							case HAlignment.Center:
								bandedGridColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
								break;

							case HAlignment.Right:
								bandedGridColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
								break;
						}

						// Columns that show a derived value or carry a total type get a custom
						// summary type.
						if (devPrmInfo.addValueType != PrmAddValueType.Value || devPrmInfo.totalValueType != TotalValueType.None)
							bandedGridColumn.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Custom;

						// UpdateRowHeight and GetBandCaption both filter on this TagObject tag;
						// unfound columns still get one with a null parameter.
						bandedGridColumn.Tag = new TagObject(devPrmInfo, agfixedColumnInfo);

						DevSwitchPrmStatusInfo[] arr_DisplayedStatus = null;

						if (devPrmInfo.hasDynamicStatuses)
						{
							switch (devPrmInfo.onStatusesDefined)
							{
								case StatusesDefinedType.Switch:
								case StatusesDefinedType.SwitchInv:
								case StatusesDefinedType.SwitchOn:
								case StatusesDefinedType.SwitchOff:
								case StatusesDefinedType.SOS:
								case StatusesDefinedType.SOS1:
								case StatusesDefinedType.SOS2:
								case StatusesDefinedType.SOS4:
									if (statusesByGroup != null)
										statusesByGroup.TryGetValue(devPrmInfo.name, out arr_DisplayedStatus);
									break;
								case StatusesDefinedType.Sos:
									arr_DisplayedStatus = SwitchStatusesAlt;
									break;
								case StatusesDefinedType.Switches:
									arr_DisplayedStatus = SwitchStatuses;
									break;
							}
						}
						else
							arr_DisplayedStatus = devPrmInfo.onStatusesInfo;
						arr_DisplayedStatus.updateImageSize(ref imageSize);
						devPrmInfo.offStatusInfo.updateImageSize(ref imageSize);
					}
					else bandedGridColumn.Tag = new TagObject(null, agfixedColumnInfo);
				}

				// Unless the band description asks for its own caption, the band caption is worked
				// out from its columns once they are added. A null description gives the group
				// caption.
				if (bandInfo.description == null || !bandInfo.description.UseIndividualCaption)
				{
					gridBand.Caption = GetBandCaption(gridBand,
						bandInfo.description != null && bandInfo.description.UseDefaultSubCaption);
				}
			}
		}

		/// <summary>
		/// Walks the band's columns recursively. The first parameter that belongs to a group
		/// supplies its group caption and its own caption, and the walk stops there. Until then,
		/// the first ungrouped parameter supplies both. Returns the group caption when
		/// useSubCaption is false, otherwise the parameter caption, and an empty string if none is
		/// found. For example, ungrouped "Speed" followed by "Fuel" in group "Sensors" gives
		/// "Sensors" or "Fuel".
		/// </summary>
		internal static string GetBandCaption(GridBand gridBand, bool useSubCaption)
		{
			string groupCaption = null;
			string paramCaption = null;
			List<BandedGridColumn> bandColumns = GetBandColumnsRecursive(gridBand);
			foreach (BandedGridColumn bandedGridColumn in bandColumns.Where(
				column => column.Tag is TagObject))
			{
				DevPrmInfo devPrmInfo = ((TagObject)bandedGridColumn.Tag).devPrmInfo;
				if (!(devPrmInfo is null))
				{
					if (devPrmInfo.parentGroup is null)
					{
						// An ungrouped parameter fills the captions only while none has been found
						// yet.
						if (!string.IsNullOrEmpty(groupCaption))
							continue;
						groupCaption = (paramCaption = devPrmInfo.caption);
						continue;
					}
					groupCaption = devPrmInfo.parentGroup.caption;
					paramCaption = devPrmInfo.caption;
					break;
				}
			}
			if (!useSubCaption)
				return !string.IsNullOrEmpty(groupCaption) ? groupCaption : "";
			if (!string.IsNullOrEmpty(paramCaption))
				return paramCaption;
			return "";
		}

		/// <summary>
		/// Returns early when sharers is null or none is visible. Sharer positions are one-based
		/// and match the names column1, hidden1 and so on.
		/// </summary>
		private void ApplySharerVisibility(BandedGridView gridView,
			FocusedRowChangedEventHandler focusedRowChanged, bool groupBySharers, bool showHidden,
			SharerInfo[] sharers, bool rebind)
		{
			if (sharers == null)
				return;
			List<Tuple<SharerInfo, int>> visibleSharers = new List<Tuple<SharerInfo, int>>(sharers.Length);
			for (int index = 0; index < sharers.Length; ++index)
			{
				if (sharers[index].visible)
					visibleSharers.Add(new Tuple<SharerInfo, int>(sharers[index], index + 1));
			}
			if (!visibleSharers.Any<Tuple<SharerInfo, int>>())
				return;
			GridControl gridControl = gridView.GridControl;
			gridControl.BeginUpdate();
			// Focus is recorded before the data source may be detached; a non-data row, such as a
			// group row, falls back to handle 0.
			int dataRowHandle = gridView.IsDataRow(gridView.FocusedRowHandle)
				? gridView.FocusedRowHandle
				: 0;
			int focusedRowHandle = gridView.FocusedRowHandle;
			object dataSource = gridControl.DataSource;
			if (rebind)
			{
				// With rebind, the focus handler is removed and the data source cleared while
				// grouping changes; both are restored further down.
				gridView.FocusedRowChanged -= focusedRowChanged;
				gridControl.DataSource = null;
			}
			int lastColumn = 0;
			// lastColumn is the last visible sharer position, taken in order, whose columnN
			// property exists on the element type of sharedTripArray; the first missing property
			// stops the scan. Visible sharers 1, 2 and 4 with only column1 and column2 defined
			// give 2. With no array it stays 0, and no sharer is processed.
			if (sharedTripArray != null)
			{
				Type type = sharedTripArray.GetType().GetElementType();
				foreach (Tuple<SharerInfo, int> tuple in visibleSharers)
				{
					if (type.GetProperty("column" + tuple.Item2.ToString()) != null)
						lastColumn = tuple.Item2;
					else
						break;
				}
			}

			// When not grouping by sharers, hidden columns are always shown.
			if (!groupBySharers)
				showHidden = true;
			int groupIndex = 0;
			foreach (Tuple<SharerInfo, int> tuple in visibleSharers)
			{
				SharerInfo sharerInfo = tuple.Item1;
				int num = tuple.Item2;
				if (num > lastColumn)
					break;
				string groupFieldName = "column" + num.ToString();
				BandedGridColumn groupColumn = null;
				foreach (BandedGridColumn current in gridView.Columns)
				{
					// A column matches only when its SharerState refers to this same sharer
					// instance and its field name fits.
					if (current.Tag is SharerState && (object)((SharerState)current.Tag).Sharer == (object)sharerInfo &&
						current.FieldName == groupFieldName)
					{
						groupColumn = current;
						break;
					}
				}

				// Group indices follow visible sharer order from 0; without grouping, the column
				// is ungrouped with -1.
				if (groupColumn != null)
					groupColumn.GroupIndex = !groupBySharers ? -1 : groupIndex++;
				string hiddenFieldName = "hidden" + num.ToString();
				BandedGridColumn hiddenColumn = null;
				foreach (BandedGridColumn current in gridView.Columns)
				{
					if (current.Tag is SharerState && (object)((SharerState)current.Tag).Sharer == (object)sharerInfo &&
						current.FieldName == hiddenFieldName)
					{
						hiddenColumn = current;
						break;
					}
				}

				if (hiddenColumn != null)
				{
					// The hidden column's owner band is shown or hidden along with it.
					hiddenColumn.Visible = showHidden;
					hiddenColumn.OwnerBand.Visible = showHidden;
				}
			}
			// The saved data source is assigned back whether or not it was cleared.
			gridControl.DataSource = dataSource;
			if (rebind)
				gridView.CollapseAllGroups();
			gridControl.EndUpdate();
			if (rebind)
			{
				if (dataRowHandle >= 0)
				{
					gridView.ClearSelection();
					gridView.FocusedRowHandle = dataRowHandle;
					gridView.SelectRow(dataRowHandle);
				}
				gridView.FocusedRowChanged += focusedRowChanged;
				// The first argument is true when the focused handle differs from the one held
				// before the change.
				this.NotifySourcesChanged(!(focusedRowHandle == gridView.FocusedRowHandle), false, false, true, true);
			}
		}
	}
}
