/*
 * Rebuilds the stage grid for the preset selected in PresetsEditItem. It loads that trip's stages
 * from the shell viewer, builds status images for the image combo and toolbar image list, and maps
 * each status to its sorted rank. It then filters the stages by group, parameter code, value or
 * range, binds the result to the grid, restores the focused row and sizes the columns. The
 * focused-row handler is detached for the whole rebuild, and all grid changes run inside
 * BeginUpdate/EndUpdate. The handler is reattached only at the end, just before SyncStagePosition.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraLayout;
using DevExpress.XtraEditors;
using AGInterfaces;
using DevExpress.XtraBars;
using AutoGRAPHShell.UI.Customization;
using DevExpress.Utils;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using AGInterfaces.UI;
using System.Drawing;
using AutoGRAPHShell.UI.Controls;
using DevExpress.XtraGrid.Views.Base;
using AGInterfaces.UI.ModuleProviders;
using DevExpress.XtraBars.ViewInfo;
using DevExpress.XtraGrid.Registrator;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraPrinting;
using AutoGRAPHShell.UI.Printing;
using WinFormsRichTextEditor;
using AutoGRAPHShell.UI.Modules.EventsViewer;
using AutoGRAPHShell.UI.Modules.EventsViewer.GraphsConfiguration;
using AutoGRAPHShell.UI.Modules.EventsViewer.GroupsList.GroupsEditor;
using TKDevices;

namespace AutoGRAPHShell.UI.Modules.StagesViewer
{
	public partial class StagesViewerControl : UserControl
	{
		/// <summary>
		/// equalResTypesOnly chooses how focus is restored: from StagePosition when true, otherwise
		/// the first or last row as given by focusedRowPosType. focusedRowIndex is the row focused
		/// before the rebuild.
		/// </summary>
		void EditAddValueAndReturnTypesSettings(bool equalResTypesOnly, PositionType focusedRowPosType, int focusedRowIndex, string initDevPrmGroupName, AddValueType initResAddValType)
		{
			int focusedHandle = -1;
			// Reset first so results from the previous preset do not survive when the new data has
			// no stages or no matching parameter.
			parameterInfo = null;
			enabledFlags = null;
			// Detached so that setting FocusedRowHandle below does not raise OnFocusedRowChanged
			// during the rebuild.
			bandedGridView.FocusedRowChanged -= OnFocusedRowChanged;
			int statusColumnWidth;
			try
			{
				bandedGridView.BeginUpdate();
				// Starts empty so the size is computed only from the current statuses; if it stays
				// empty, no images are added and the status column is hidden at the end.
				cellSize = Size.Empty;
				SwitchTreeListNode node = (SwitchTreeListNode)PresetsEditItem.EditValue;
				// With no selected node, stageData is null and every step below clears its output,
				// so the grid ends up with no data source.
				stageData = node != null ? ((IViewerProvider)Shell.Viewer).GetCurrentTripStages(node.name) : null;
				var items = imageComboEdit.Items;
				items.BeginUpdate();
				items.Clear();
				toolbarImages.Clear();
				AGInterfaces.DevSwitchPrmStatusInfo[] onStatuses = stageData?.onStatusesInfo;
				AGInterfaces.DevSwitchPrmStatusInfo[] offStatuses = stageData?.offStatusInfo;
				StatusStage[] stages = stageData?.stagesInfoArray;
				if (stageData != null)
				{
					if (stageData.stage != null && stageData.stage.Length != 0)
					{
						// One flag per entry of stageData.stage.
						enabledFlags = new bool[stageData.stage.Length];
						if (groupInfos != null)
						{
							// Finds the first parameter with the requested name and add-value type
							// that has statuses, looking at top-level parameters and inside
							// groups; the outer loop stops once one is found.
							foreach (DevPrmsGroupInfo groupInfo in groupInfos)
							{
								DevPrmInfo prmInfo = groupInfo as DevPrmInfo;
								if (prmInfo != null)
								{
									if (prmInfo.name == initDevPrmGroupName && prmInfo.addValueType == initResAddValType && prmInfo.hasStatuses)
										parameterInfo = prmInfo;
								}
								else
								{
									foreach (DevPrmInfo childInfo in groupInfo.devPrmInfoArray)
									{
										if (childInfo.name == initDevPrmGroupName && childInfo.addValueType == initResAddValType && childInfo.hasStatuses)
										{
											parameterInfo = childInfo;
											break;
										}
									}
								}
								if (parameterInfo != null)
									break;
							}
						}
					}
					// cellSize is passed by reference so the helper can update it from the
					// on-status images; off statuses count only when their text is in use.
					if (onStatuses != null)
						DevSwitchPrmStatusInfoExtender.updateImageSize(onStatuses, ref cellSize);
					if (UseOffStatusText && offStatuses != null && offStatuses.Length != 0)
						DevSwitchPrmStatusInfoExtender.updateImageSize(offStatuses, ref cellSize);
					if (cellSize != Size.Empty)
					{
						toolbarImages.ImageSize = cellSize;
						if (onStatuses != null)
						{
							// On-status values start at 1 because 0 is reserved for the off status
							// added below. Each item is added together with exactly one image, so
							// items.Count equals that image's index. For example, if only statuses
							// k=0 and k=2 have one image, they get values 1 and 3 and image
							// indexes 0 and 1.
							for (int k = 0, statusValue = 1; k < onStatuses.Length; k++, statusValue++)
							{
								AGInterfaces.UI.DevSwitchPrmStatusInfo statusInfo = onStatuses[k] as AGInterfaces.UI.DevSwitchPrmStatusInfo;
								Image[] images = statusInfo?.smallImages;
								if (images != null && images.Length == 1)
								{
									items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(string.Empty, statusValue, items.Count));
									Image image = images[0];
									// The image is locked while it is cloned, and the image list
									// receives the copy rather than the shared instance.
									lock (image)
									{
										toolbarImages.AddImage((Image)image.Clone());
									}
								}
							}
						}
						if (UseOffStatusText && offStatuses != null && offStatuses.Length != 0)
						{
							// Only the first off status is shown, always with value 0.
							AGInterfaces.UI.DevSwitchPrmStatusInfo offInfo = offStatuses[0] as AGInterfaces.UI.DevSwitchPrmStatusInfo;
							Image[] offImages = offInfo?.smallImages;
							if (offImages != null && offImages.Length == 1)
							{
								items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(string.Empty, 0, items.Count));
								Image offImage = offImages[0];
								lock (offImage)
								{
									toolbarImages.AddImage((Image)offImage.Clone());
								}
							}
						}
					}
				}
				items.EndUpdate();
				// Runs after the combo items are complete.
				UpdateStatusColors(bandedGridView);
				if (stages != null && onStatuses != null)
				{
					// Sorts a copy of the statuses while carrying their 1-based positions, so
					// selectedIndexes maps a status value to its rank. If the sorted order is
					// originals 3, 1, 2, then order is [3,1,2] and selectedIndexes[3]=1, [1]=2,
					// [2]=3; slot 0 stays unused.
					AGInterfaces.DevSwitchPrmStatusInfo[] sortedStatuses = onStatuses.ToArray();
					int[] order = new int[sortedStatuses.Length];
					for (int k = 0; k < order.Length; k++)
						order[k] = k + 1;
					Array.Sort(sortedStatuses, order);
					selectedIndexes = new int[sortedStatuses.Length + 1];
					for (int k = 0; k < order.Length; k++)
						selectedIndexes[order[k]] = k + 1;
				}
				else
					selectedIndexes = null;

				// The matching lookup entry supplies the name, add-value type and return type used
				// by the filters below; without a match the previous filter values are kept.
				LookUpEditItem selectedItem = lookUpItems.FirstOrDefault(MatchesGroupAndAddValueType);
				DevPrmInfo selectedPrm = selectedItem?.Value as DevPrmInfo;
				string prevGroupName = GroupNameFilter;
				if (selectedPrm != null)
				{
					GroupNameFilter = selectedPrm.name;
					FilterAddValueType = selectedPrm.addValueType;
					filterReturnType = selectedPrm.returnType;
				}
				// The off-status choice belongs to the previous group, so it is cleared when the
				// group changes.
				if (prevGroupName != GroupNameFilter)
					offStatusesItem.EditValue = null;
				FilterState filterState = ResolveFilterState(selectedPrm, stages);
				if (stages != null)
				{
					Array values = null;
					ReturnType valueType = default(ReturnType);
					ArrayGetter getValue = null;
					// The show-off-state toggle appears only if at least one stage satisfies
					// IsStatusOk.
					showOffStateItem.Visibility = stages.Any(DelegateCache.Instance.IsStatusOk) ? BarItemVisibility.Always : BarItemVisibility.Never;
					if (stageData.offStatusInfo != null && stageData.offStatusInfo.Any())
						showOffStateItem.Caption = string.Format(StringResolver.DecodeString("", 62101), str_showOffState, stageData.offStatusInfo[0].description);
					switch (filterState)
					{
						case FilterState.Groups:
						{
							List<object> checkedGroups = groupCheckedComboBox.GetCheckedItems() as List<object>;
							HashSet<Guid> groupIds = null;
							// Group filtering applies only when hidden off states are checked,
							// groups are selected and the parameter returns Guid or QuadroGuid;
							// its per-sample values come from the column at creationIndex.
							if (offStateHiddenItem.Checked && checkedGroups != null
								&& (selectedPrm.returnType == ReturnType.Guid || selectedPrm.returnType == ReturnType.QuadroGuid)
								&& selectedPrm != null && selectedPrm.creationIndex >= 0 && stageData.stage != null)
							{
								values = stageData.stage[selectedPrm.creationIndex];
								valueType = selectedPrm.returnType;
								getValue = ArrayOperations.get[(int)valueType];
								groupIds = new HashSet<Guid>(checkedGroups.Count);
								foreach (object groupId in checkedGroups)
									groupIds.Add((Guid)groupId);
							}
							// With no value filter and off-status rows shown, nothing would be
							// removed, so the unfiltered stages are kept.
							if (values == null && UseOffStatusText)
								break;
							int count = stages.Length;
							List<StatusStage> filtered = new List<StatusStage>(count);
							for (int k = 0; k < count; k++)
							{
								StatusStage stage = stages[k];
								// When off-status text is not used, stages with Status 0 are
								// dropped.
								if (!UseOffStatusText && stage.Status == 0)
									continue;
								if (values != null)
								{
									object value = getValue(values, stage.absIndex);
									if (valueType == ReturnType.Guid)
									{
										if (!groupIds.Contains((Guid)value))
											continue;
									}
									else if (valueType == ReturnType.QuadroGuid)
									{
										Quadro<Guid> quadro = (Quadro<Guid>)value;
										// A QuadroGuid stage is kept if any of its four Guids is
										// among the checked groups.
										if (!groupIds.Contains(quadro.q1) && !groupIds.Contains(quadro.q2)
											&& !groupIds.Contains(quadro.q3) && !groupIds.Contains(quadro.q4))
											continue;
									}
								}
								filtered.Add(stage);
							}
							// The array is replaced only when something was removed; otherwise the
							// original array stays bound.
							if (count > filtered.Count)
								stages = filtered.ToArray();
							break;
						}
						case FilterState.Parameters:
						{
							List<object> checkedParams = parameterCheckedComboBox.GetCheckedItems() as List<object>;
							HashSet<int> paramCodes = null;
							if (offStateHiddenItem.Checked && checkedParams != null
								&& selectedPrm != null && selectedPrm.creationIndex >= 0 && stageData.stage != null)
							{
								// Parameter codes are read as Int from the column five slots after
								// creationIndex, at each stage's absIndex.
								values = stageData.stage[selectedPrm.creationIndex + 5];
								getValue = ArrayOperations.get[(int)ReturnType.Int];
								paramCodes = new HashSet<int>(checkedParams.Count);
								foreach (object code in checkedParams)
									paramCodes.Add((int)code);
							}
							if (values == null && UseOffStatusText)
								break;
							int count = stages.Length;
							List<StatusStage> filtered = new List<StatusStage>(count);
							for (int k = 0; k < count; k++)
							{
								StatusStage stage = stages[k];
								if (!UseOffStatusText && stage.Status == 0)
									continue;
								if (values != null && !paramCodes.Contains((int)getValue(values, stage.absIndex)))
									continue;
								filtered.Add(stage);
							}
							if (count > filtered.Count)
								stages = filtered.ToArray();
							break;
						}
						case FilterState.Value:
						case FilterState.Range:
						{
							if (offStateHiddenItem.Checked
								&& (filterReturnType == ReturnType.Bool || filterMin.HasValue || filterMax.HasValue)
								&& selectedPrm != null && selectedPrm.creationIndex >= 0 && stageData.stage != null)
							{
								values = stageData.stage[selectedPrm.creationIndex];
								// For Arithmetic parameters, the value type comes from
								// arithmReturnTypes indexed by the return type.
								valueType = selectedPrm.addValueType == AddValueType.Arithmetic ? DevPrmInfo.arithmReturnTypes[(int)selectedPrm.returnType] : selectedPrm.returnType;
								getValue = ArrayOperations.get[(int)valueType];
							}
							if (values == null && UseOffStatusText)
								break;
							int count = stages.Length;
							List<StatusStage> filtered = new List<StatusStage>(count);
							for (int k = 0; k < count; k++)
							{
								StatusStage stage = stages[k];
								if (!UseOffStatusText && stage.Status == 0)
									continue;
								if (values != null)
								{
									object rawValue = getValue(values, stage.absIndex);
									double value;
									// Every value is turned into a double. TimeSpan becomes
									// seconds, so 90 seconds gives 90. Guid, QuadroGuid and String
									// give 0 when empty and 1 otherwise.
									switch (valueType)
									{
										case ReturnType.Double:
											value = (double)rawValue;
											break;
										case ReturnType.TimeSpan:
											value = ((TimeSpan)rawValue).TotalSeconds;
											break;
										case ReturnType.Guid:
											value = (Guid)rawValue == Guid.Empty ? 0 : 1;
											break;
										case ReturnType.QuadroGuid:
											value = (Quadro<Guid>)rawValue == Quadro<Guid>.Empty ? 0 : 1;
											break;
										case ReturnType.String:
											value = string.IsNullOrEmpty((string)rawValue) ? 0 : 1;
											break;
										default:
											value = Convert.ToDouble(rawValue);
											break;
									}
									// Bool filters need an exact match with FilterValue. The other
									// types use inclusive bounds, so 90 passes with min 60 and max
									// 120 but fails with min 100.
									if (filterReturnType == ReturnType.Bool)
									{
										if (FilterValue.HasValue && FilterValue != value)
											continue;
									}
									else
									{
										if (filterMin.HasValue && filterMin > value)
											continue;
										if (filterMax.HasValue && value > filterMax)
											continue;
									}
								}
								filtered.Add(stage);
							}
							if (count > filtered.Count)
								stages = filtered.ToArray();
							break;
						}
						default:
							break;
					}
				}
				else
					showOffStateItem.Visibility = BarItemVisibility.Never;

				gridControl.DataSource = stages;
				bandedGridView.CollapseAllGroups();
				if (stages != null)
				{
					// int.MinValue is not a valid handle, so no row is focused unless one of the
					// cases below finds one.
					int rowHandle = int.MinValue;
					if (equalResTypesOnly)
					{
						if (StagePosition.FileId >= 0)
						{
							int stageIndex = FindStageIndex(stages, StagePosition.FileId, StagePosition.DateTime, PositionType.Last);
							rowHandle = bandedGridView.GetRowHandle(stageIndex);
							// A previously focused row is kept when it lies before the found row
							// and still ends at or after the position's time. For example, if
							// focusedRowIndex is 2, the found handle is 5 and row 2 ends after
							// StagePosition.DateTime, row 2 stays focused.
							if (!GroupStagesChecked && 0 <= focusedRowIndex && focusedRowIndex < rowHandle
								&& StagePosition.DateTime <= stages[focusedRowIndex].endDateTime)
								rowHandle = focusedRowIndex;
						}
						else if (GroupStagesChecked && StagePosition.StatusId >= 0)
							rowHandle = FindRowIndexByStatus(StagePosition.StatusId);
					}
					else if (!GroupStagesChecked && stages.Length != 0)
						rowHandle = focusedRowPosType == PositionType.First ? 0 : stages.Length - 1;

					if (bandedGridView.IsValidRowHandle(rowHandle))
					{
						focusedHandle = rowHandle;
						bandedGridView.ClearSelection();
						bandedGridView.FocusedRowHandle = focusedHandle;
						bandedGridView.SelectRow(focusedHandle);
					}
				}
			}
			finally
			{
				bandedGridView.EndUpdate();
			}
			// Four pixels are added to the image width; without images the width is 0. The status
			// column is also hidden when stages are grouped.
			statusColumnWidth = cellSize.Width > 0 ? cellSize.Width + 4 : 0;
			groupColumn.Width = statusColumnWidth;
			groupColumn.Visible = !GroupStagesChecked && cellSize.Width > 0;
			// The first column takes whatever width the status column leaves.
			firstColumn.Width = availableWidth - (groupColumn.Visible ? statusColumnWidth : 0);
			gridBand.Width = availableWidth;
			// Done after EndUpdate so the row is scrolled into view with the final layout.
			if (bandedGridView.IsValidRowHandle(focusedHandle))
				bandedGridView.MakeRowVisible(focusedHandle);
			// Reattached only after focus is final, then SyncStagePosition updates the stage
			// position from the new selection.
			bandedGridView.FocusedRowChanged += OnFocusedRowChanged;
			SyncStagePosition();
		}
	}
}
