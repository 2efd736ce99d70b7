/*
 * Part of the stages grid control that finds and focuses stage rows by file ID and time, builds
 * the boolean-filter lookup list from trip parameter groups, and rebuilds the banded grid's
 * columns. SelectRowAtTime resolves a missing file ID from stageDates and fileIds, then
 * binary-searches the StatusStage array bound to gridControl and focuses the matching row.
 * RefreshColumns reapplies the band layout and reloads the stage list while keeping the earlier
 * focused row handle.
 */
using AGInterfaces;
using AutoGRAPHShell.Extenders;
using AutoGRAPHShell.Modules.StagesViewer;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraTab;
using System;
using System.Linq;
using System.Windows.Forms;

namespace AutoGRAPHShell.UI.Modules.StagesViewer
{
	public partial class StagesViewerControl : UserControl
	{
		/// <summary>
		/// Walks group rows, which use negative handles starting at -1, downward. It reads each
		/// group's first child StatusStage and returns the first group whose Status matches.
		/// Returns int.MinValue when no group matches.
		/// </summary>
		private int FindStageRowHandle(int status)
		{
			int rowHandle = -1;
			while (bandedGridView.IsValidRowHandle(rowHandle))
			{
				StatusStage statusStage = (StatusStage)bandedGridView.GetRow(bandedGridView.GetChildRowHandle(rowHandle, 0));
				if (statusStage.Status == status)
				{
					return rowHandle;
				}
				rowHandle--;
			}
			return int.MinValue;
		}

		/// <summary>
		/// Returns -1 for an empty array or a time before the first stage. It returns the last
		/// index for a time after the last stage. Otherwise it runs a binary search on file IDs,
		/// and dateTime is used only for those bounds checks.
		/// </summary>
		private int FindStageIndex(StatusStage[] stages, int fileId, DateTime dateTime, PositionType positionType)
		{
			if (stages.Length == 0)
			{
				return -1;
			}
			if (dateTime < stages[0].startDateTime)
			{
				return -1;
			}
			if (dateTime > stages[stages.Length - 1].endDateTime)
			{
				return stages.Length - 1;
			}
			int low = 0;
			int high = stages.Length - 1;
			if (positionType == PositionType.Next)
			{
				// Finds the first stage whose endFileID is at least fileId.
				while (low < high)
				{
					int middle = low + high >> 1;
					if (fileId > stages[middle].endFileID)
					{
						low = middle + 1;
					}
					else
					{
						high = middle;
					}
				}
			}
			else if (positionType == PositionType.Previous)
			{
				// Finds the last stage whose startFileID is at most fileId, or 0 when none is. Any
				// other positionType returns 0.
				while (low < high)
				{
					// Rounds the midpoint up, because low = middle must move forward. For low=2
					// and high=3 the midpoint is 3. Rounding down gives 2, and the loop never
					// ends.
					int middle = low + high + 1 >> 1;
					if (fileId >= stages[middle].startFileID)
					{
						low = middle;
					}
					else
					{
						high = middle - 1;
					}
				}
			}
			return low;
		}

		internal void DisposeSubscription()
		{
			if (aga2Session != null)
			{
				aga2Session.Dispose();
				// Clearing the field makes a repeated call a no-op instead of a second Dispose.
				aga2Session = null;
			}
		}

		private void LoadLookUpItems(DataArrays dataArrays)
		{
			filterItems.Clear();
			DevPrmsGroupInfo[] groups = dataArrays.tripPrmsGroupInfoArray;
			if (groups != null)
			{
				// Flattens the groups. A single DevPrmInfo entry is taken directly, and any other
				// group adds each member of its devPrmInfoArray.
				for (int i = 0; i < groups.Length; i++)
				{
					DevPrmsGroupInfo devPrmsGroupInfo = groups[i];
					if (devPrmsGroupInfo is DevPrmInfo)
					{
						DevPrmInfo devPrmInfo = devPrmsGroupInfo as DevPrmInfo;
						// For Average parameters, the effective return type comes from
						// arithmReturnTypes, indexed by the raw return type.
						ReturnType returnType = (devPrmInfo.addValueType == AddValueType.Average) ? DevPrmInfo.arithmReturnTypes[(int)devPrmInfo.returnType] : devPrmInfo.returnType;
						if (IsReturnTypeCompatible(returnType, devPrmInfo.type))
						{
							// The caption is the parameter name plus the suffix for its
							// addValueType. Then either the unit, after a tlog.fc1 string, is
							// appended, or, for unitless TimeSpan values, a different tlog.fc1
							// string.
							string itemCaption = devPrmInfo.param + arr_columnNameAdd[(int)devPrmInfo.addValueType];
							if (!string.IsNullOrWhiteSpace(devPrmInfo.unit))
							{
								itemCaption = itemCaption + tlog.fc1("D7D09DCBABCCA7CDCECDAB8CCFC9BE8C808E8C9882C2C8911F5A234C006E15") + devPrmInfo.unit;
							}
							else if (returnType == ReturnType.TimeSpan)
							{
								itemCaption += tlog.fc1("D6C0EEEADB88808CCE8ACF0FD1D08CD2D544425FD787BDE88014955F");
							}
							filterItems.Add(new LookUpEditItem(devPrmInfo, itemCaption));
						}
					}
					else
					{
						DevPrmInfo[] devPrmInfoArray = devPrmsGroupInfo.devPrmInfoArray;
						for (int j = 0; j < devPrmInfoArray.Length; j++)
						{
							DevPrmInfo memberPrmInfo = devPrmInfoArray[j];
							ReturnType memberReturnType = (memberPrmInfo.addValueType == AddValueType.Average) ? DevPrmInfo.arithmReturnTypes[(int)memberPrmInfo.returnType] : memberPrmInfo.returnType;
							if (IsReturnTypeCompatible(memberReturnType, memberPrmInfo.type))
							{
								string memberCaption = memberPrmInfo.param + arr_columnNameAdd[(int)memberPrmInfo.addValueType];
								if (!string.IsNullOrWhiteSpace(memberPrmInfo.unit))
								{
									memberCaption = memberCaption + tlog.fc1("D7D09DCBABCCA7CDCECDAB8CCFC9BE8C808E8C9882C2C8911F5A234C006E15") + memberPrmInfo.unit;
								}
								else if (memberReturnType == ReturnType.TimeSpan)
								{
									memberCaption += tlog.fc1("D6C0EEEADB88808CCE8ACF0FD1D08CD2D544425FD787BDE88014955F");
								}
								filterItems.Add(new LookUpEditItem(memberPrmInfo, memberCaption));
							}
						}
					}
				}
			}
			// Caps the visible drop-down rows at 15. With 20 items it shows 15, and with 7 items
			// it shows 7.
			filterBoolLookUpEdit.DropDownRows = ((filterItems.Count > 15) ? 15 : filterItems.Count);
			// Restores the earlier selection if it still exists in the rebuilt list; otherwise the
			// editor gets null.
			LookUpEditItem lookUpEditItem = filterItems.FirstOrDefault(MatchesSelectedDeviceAndTypeReversed);
			filterBoolEditItem.EditValue = lookUpEditItem;
			boolFilterEditItem.EditValue = FilterBoolLookUp.FirstOrDefault(MatchesSelectedValue);
		}

		/// <summary>
		/// The first six listed types are accepted for any parameter. Int64, UInt64, Single and
		/// Bits are accepted only for Virtual parameters, and every other type is rejected.
		/// </summary>
		private static bool IsReturnTypeCompatible(ReturnType returnType, DeviceParameterType parameterType)
		{
			switch (returnType)
			{
			case ReturnType.Boolean:
			case ReturnType.Byte:
			case ReturnType.Int32:
			case ReturnType.UInt32:
			case ReturnType.Double:
			case ReturnType.TimeSpan:
				return true;
			case ReturnType.Int64:
			case ReturnType.UInt64:
			case ReturnType.Single:
			case ReturnType.Bits:
				return parameterType == DeviceParameterType.Virtual;
			default:
				return false;
			}
		}

		private void UpdateFilterVisibility()
		{
			BarItemVisibility visibility;
			// The node editor is hidden only for a Custom filter that is not currently filtering.
			if (parametersFilter == ParametersFilter.Custom && !isFiltering)
			{
				visibility = BarItemVisibility.Never;
			}
			else
			{
				visibility = BarItemVisibility.Always;
			}
			NodeEditItem.Visibility = visibility;
		}

		private void RefreshColumns(DevPrmsGroupInfo[] groups, bool reload, PositionType positionType, bool resetLayout)
		{
			BandedGridOptionsCustomization optionsCustomization = bandedGridView.OptionsCustomization;
			// Resizing and moving are allowed unless column editing is on with the toggle
			// unchecked.
			bool allowCustomization = !EditColumnsItem.Checked || ColumnsToggleItem.Checked;
			optionsCustomization.AllowColumnResizing = allowCustomization;
			optionsCustomization.AllowColumnMoving = allowCustomization;
			optionsCustomization.AllowBandMoving = allowCustomization;
			// A set IsDirty flag is consumed, and the current FixedBands are kept. Otherwise
			// FixedBands is reloaded for the device and the selected node, using an empty name
			// when no node is selected.
			if (IsDirty)
			{
				IsDirty = false;
			}
			else
			{
				SwitchTreeListNode switchTreeListNode = (SwitchTreeListNode)NodeEditItem.EditValue;
				string nodeName = ((switchTreeListNode != null) ? switchTreeListNode.name : string.Empty);
				FixedBands = GetFixedBands(DeviceId, nodeName);
			}
			// Read before the DataSource is cleared, so that RefreshStageList can restore focus.
			int focusedRowHandle = bandedGridView.FocusedRowHandle;
			gridControl.DataSource = null;
			ApplyBandLayout(gridControl, bandCount, columnCount, groupSummaryCount, EditColumnsItem.Checked, resetLayout, groups, ref gridSize);
			RefreshStageList(reload, positionType, focusedRowHandle, filterParameterText, addValueType);
			if (ColumnsEditor == null || !ColumnsEditor.Visible)
			{
				return;
			}
			// The columns editor is refreshed only when this control sits on the selected page of
			// a tab control.
			if (!(Parent is XtraTabPage) || !(Parent.Parent is XtraTabControl))
			{
				return;
			}
			if (((XtraTabControl)Parent.Parent).SelectedTabPage == Parent)
			{
				DevPrmTreeListNode[] deviceDataHandlersDevPrmTreeListNodes = Shell.GetDeviceDataHandlersDevPrmTreeListNodes(DeviceId, DevPrmsType.Stages, ImagesSize.Small);
				ColumnsEditor.ChangeColumns(bandedGridView, deviceDataHandlersDevPrmTreeListNodes, deviceParameterGroups, true);
			}
		}

		internal void SelectRowAtTime(int fileId, DateTime dateTime, bool isAutoScroll)
		{
			// Auto-scroll requests are ignored while the auto-scroll check item is off; explicit
			// requests always proceed.
			if (isAutoScroll && !autoScrollCheckItem.Checked)
			{
				return;
			}
			StatusStage[] stages = gridControl.DataSource as StatusStage[];
			if (stages == null)
			{
				return;
			}
			if (fileId < 0)
			{
				int index = OtherExtenders.getIndexByDateTime(stageDates, dateTime, PositionType.Previous);
				if (index < 0)
				{
					return;
				}
				fileId = fileIds[index];
			}
			int stageIndex = FindStageIndex(stages, fileId, dateTime, PositionType.Previous);
			// An index of -1 maps to a negative handle, and the method stops there.
			int rowHandle = bandedGridView.GetRowHandle(stageIndex);
			if (rowHandle < 0)
			{
				return;
			}
			// When the time falls in the gap after a stage, the nearer neighbour is chosen. For
			// example, the stage ends at 10:00, the next starts at 10:05, and the time is 10:03.
			// The gap is 3 minutes and the next stage is 2 minutes away, so the next row is used.
			TimeSpan gapAfterStage = dateTime - stages[stageIndex].endDateTime;
			if (gapAfterStage > TimeSpan.Zero && stageIndex < stages.Length - 1)
			{
				if (stages[stageIndex + 1].startDateTime - dateTime < gapAfterStage)
				{
					rowHandle = bandedGridView.GetRowHandle(stageIndex + 1);
				}
			}
			// Reselecting happens only when focus actually changes. The stage position and
			// selected stage below are updated regardless.
			if (bandedGridView.FocusedRowHandle != rowHandle)
			{
				bandedGridView.ClearSelection();
				bandedGridView.FocusedRowHandle = rowHandle;
				bandedGridView.SelectRow(rowHandle);
				bandedGridView.MakeRowVisible(rowHandle);
			}
			stagePosition.Set(fileId, dateTime);
			UpdateSelectedStage();
		}
	}
}
