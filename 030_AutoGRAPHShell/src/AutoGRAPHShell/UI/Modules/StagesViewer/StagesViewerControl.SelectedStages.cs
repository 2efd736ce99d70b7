/*
 * Drives the stages grid: it moves the shared StagePosition to follow the focused row, copies
 * selected rows to the clipboard and turns selected stages into KML points or polylines under an
 * object-tree node. It also builds group-row captions from the status tables in stageData and
 * opens or closes the columns editor form. While open, the editor's events are routed to the
 * preset, save, highlight and layout handlers here, and each of those handlers ends by rebuilding
 * the grid columns or saving the band layout.
 */
using AutoGRAPHShell.Modules.StagesViewer;
using AutoGRAPHShell.UI.Extenders;
using AutoGRAPHShell.UI.Modules.TripsSelector;
using AGInterfaces;
using AGInterfaces.UI;
using AGInterfaces.UI.Extenders;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using KML;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace AutoGRAPHShell.UI.Modules.StagesViewer {
	public partial class StagesViewerControl : UserControl
	{
		/// <summary>
		/// For a data row, StagePosition moves to the stage start only when the current FileId lies
		/// outside the half-open range [startFileID, endFileID). For example, with start 10 and end
		/// 20, FileId 15 stays put and FileId 20 jumps to 10. A negative handle is a group row, so
		/// the status of its first child row is used instead.
		/// </summary>
		private void SyncStagePosition() {
			StatusStage[] dataSource = bandedGridView.DataSource as StatusStage[];
			if (dataSource == null)
				return;
			int row = bandedGridView.FocusedRowHandle;
			if (row >= 0) {
				int dataSourceRowIndex = bandedGridView.GetDataSourceRowIndex(row);
				if (dataSourceRowIndex < 0)
					return;
				if ((dataSource[dataSourceRowIndex].startFileID > StagePosition.FileId) ||
					(StagePosition.FileId >= dataSource[dataSourceRowIndex].endFileID))
					StagePosition.Set(dataSource[dataSourceRowIndex].startFileID, dataSource[dataSourceRowIndex].startDateTime);
				return;
			}
			if (!bandedGridView.IsValidRowHandle(row))
				return;
			StatusStage stage = (StatusStage)bandedGridView.GetRow(bandedGridView.GetChildRowHandle(row, 0));
			StagePosition.Set(stage.Status);
		}

		/// <summary>
		/// Item1 of the result is the number of copied rows and Item2 the text; with no rows the
		/// clipboard is left untouched and no popup is shown.
		/// </summary>
		private void CopySelectedRows(object sender, ItemClickEventArgs e)
		{
			var textInfo = bandedGridView.GetSelectedRowsAsText(GetCellDisplayText);
			if (textInfo.Item1 == 0)
				return;
			Clipboard.SetText(textInfo.Item2);
			AppStartup.MainWindow.ShowPopup(str_Info,
				string.Format(str_CopiedRows, textInfo.Item1) + Environment.NewLine + @"CopyToClipboard",
				PopupType.Info, null);
		}

		/// <exclude/>
		private void ExportStagesToKml(object sender, ItemClickEventArgs e) {
			const string lastOffstageCaption = @"{0} - Finish (Invalid)";

			// The polyline path indexes Coordinates by sample position, so it cannot run without
			// that array.
			if (e.Item == CreatePointsButton && Coordinates == null)
				return;

			var currentGroupOrGeoFenceId = Shell.Viewer.GetCurrentGSGroupOrGeoFence();

			// A leaf node is replaced by its parent so the new stage nodes go under a group; when
			// nothing is current, the first node returned for objects is used.
			var activeMobObject = Shell.GetElementNodeInfo(ElementType.Object, currentGroupOrGeoFenceId);
			if (activeMobObject != null) {
				if (activeMobObject.Type == GroupNodeType.Node)
					activeMobObject = activeMobObject.Parent;
			} else
				activeMobObject = Shell.GetElementNodes(ElementType.Object, new Guid(), true)[0];

			var newStageNodeListToSave = new List<GroupOrElementInfo>();

			// Point radius and line width fall back to 10 and 5 when the bar editors hold no
			// decimal value.
			var pointRadius = PointSizeItem.EditValue is decimal
				? decimal.ToInt32((decimal) PointSizeItem.EditValue)
				: 10;
			var pathExterior = LineWidthItem.EditValue is decimal
				? decimal.ToInt32((decimal) LineWidthItem.EditValue)
				: 5;

			var selRowsInds = bandedGridView.GetSelectedRows();
			for (int i = 0; i < selRowsInds.Length; i++) {
				var r = bandedGridView.GetRow(selRowsInds[i]);
				if (!(r is StatusStage))
					continue;
				var stage = (StatusStage) r;
				if (stage.coordinates == AGInterfaces.Coordinates.Empty)
					continue;

				string stageDescription = @"";
				var style_color = Color.Transparent;
				int stuts = stage.Status;
				int absi = stage.absIndex;
				// On-statuses are 1-based indexes into onStatusesInfo and OnStatusColors, so
				// status 2 reads entry 1. An out-of-range status keeps an empty description and a
				// transparent colour but still gets the index suffix.
				if (stuts > 0)
				{
					if (stageData.onStatusesInfo !=
						null &&
						stuts <= stageData.onStatusesInfo.Length)
					{
						stageDescription =
							stageData.onStatusesInfo[stuts - 1].description;
						style_color = OnStatusColors[stuts - 1];
					}
					stageDescription += string.Format(@" (#{0})", stage.index);
				}
				else
				{
					if (UseOffStatusText)
					{
						if (stageData.offStatusInfo !=
							null)
						{
							stageDescription =
								stageData.offStatusInfo[0].description;
							style_color = OffStatusColors[0];
						}
					}
					// Off-stage captions depend on where the stage sits in stagesInfoArray. One
					// that is both first and last covers the whole file, the first is a finish,
					// the last is an invalid start, and a middle one at index 3 reads " - #3
					// (Invalid #4)".
					if (absi == 0)
						stageDescription +=
							absi == stageData.stagesInfoArray.Length - 1
								? @" - All file (Invalid)"
								: string.Format(lastOffstageCaption, stage.index + 1);
					else if (absi ==
							 stageData.stagesInfoArray.Length - 1)
						stageDescription += string.Format(@" (Invalid #{0})",
							stage.index);
					else
						stageDescription += string.Format(@" - #{0} (Invalid #{1})",
							stage.index, stage.index + 1);
				}


				ElementNode newNode = new ElementNode(GroupNodeType.Node,
					stageDescription, activeMobObject);

				var style = new KMLStyle(Color.FromArgb(128, style_color),
					style_color, 1);


				// The node's settings entry is added before any KML object is attached to the
				// node.
				Shell.AddMissingSettingsElement(newNode);
				// The reset button places a single point at the stage coordinates for every
				// selected stage.
				if (e.Item == ResetButton) {
					var pointObject = new KMLPoint(style,
						newNode.GUID, newNode.Name,
						stage.coordinates.latitude,
						stage.coordinates.longitude) {Radius = pointRadius};
					newStageNodeListToSave.Add(newNode);
					Shell.SetKMLObject(newNode, pointObject, style, ElementType.Device);
				}

				if (e.Item == CreatePointsButton) {
					var points = new List<KMLSinglePoint>();
					// prevPos starts at a fixed value that the first coordinate is compared
					// against, before any real position has been seen.
					var prevPos = new Coordinates(-777d, -777d, 0);
					for (int j = stage.startPos;
						j <= stage.endPos;
						j++) {
						// The stage's first and last samples are always kept. Interior samples are
						// kept only when their filtration is Good, and a sample equal in 2D to the
						// last kept one is dropped.
						if ((stage.startPos < j) &&
							(j < stage.endPos) &&
							(CoordinateFiltrations[j] !=
							 CrdFiltration.Good))
							continue;

						var cur = Coordinates[j];
						if (cur.Equals2D(prevPos))
							continue;

						points.Add(new KMLSinglePoint(cur.latitude, cur.longitude, 0));
						prevPos = cur;
					}

					// A polyline needs at least two distinct points; otherwise the node is created
					// but not added to the save list.
					if (points.Count > 1) {
						var sstyle = new KMLStyle(Color.FromArgb(128, style_color),
							style_color, 4);
						KMLPolyline itemForRow =
							new KMLPolyline(
								newNode.GUID, newNode.Name,
								sstyle,
								points) {Exterior = pathExterior};


						newStageNodeListToSave.Add(newNode);
						Shell.SetKMLObject(newNode, itemForRow, sstyle, ElementType.Device);
					}
				}
			}
			// All new nodes are pushed to the object tree in one call, and only if at least one
			// was produced.
			if (newStageNodeListToSave.Any())
				Shell.SetElementNodes(ElementType.Object, newStageNodeListToSave.ToArray());
		}

		/// <exclude/>
		private void OnCustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e) {
			// Only group rows are rewritten; their value is the status integer they are grouped
			// by.
			if (!e.IsForGroupRow)
				return;
			GridView view = (GridView) sender;

			// After one failure, every later group row shows the error text without trying again,
			// until HasDisplayError is reset elsewhere.
			if (HasDisplayError) {
				e.DisplayText = str_Error;
				return;
			}

			try {
				var val = (int) e.Value;
				string stageDescription = null;
				if (val > 0) {
					if (stageData.onStatusesInfo != null &&
						val <= stageData.onStatusesInfo.Length)
						stageDescription = stageData.onStatusesInfo[val - 1].description;
				} else {
					if (UseOffStatusText) {
						if (stageData.offStatusInfo !=
							null)
							stageDescription = stageData.offStatusInfo[0].description;
					}
				}
				// A status with a description and 12 child rows shows as "Description (12 rows)";
				// a missing description gives "Unknown (12 rows)".
				e.DisplayText = string.IsNullOrEmpty(stageDescription)
					? string.Format(@"Unknown ({0} rows)", view.GetChildRowCount(e.GroupRowHandle))
					: string.Format(@"{0} ({1} rows)", stageDescription, view.GetChildRowCount(e.GroupRowHandle));
			}
			catch {
				// Any failure, such as a value that is not an int, sets the flag so later group
				// rows take the shortcut above.
				HasDisplayError = true;
				e.DisplayText = str_Error;
			}
		}

		private void ToggleColumnsEditor(object sender, ItemClickEventArgs e) {
			bool v = ColumnsEditCheckItem.Checked;
			if (v) {
				// Highlight the band panel while the columns editor is open
				bandedGridView.Appearance.BandPanel.BackColor = Color.Red;

				bandedGridView.LayoutChanged();
				// Column display is forced on and locked while the editor is open.
				ShowColumnsItem.Checked = true;
				OnReloadItemClick(ShowColumnsItem, null);
				ShowColumnsItem.Enabled = false;
				var optionsCustomization = bandedGridView.OptionsCustomization;
				optionsCustomization.AllowColumnResizing = optionsCustomization.AllowColumnMoving =
					optionsCustomization.AllowChangeColumnParent = optionsCustomization.AllowChangeBandParent =
					optionsCustomization.AllowBandMoving = true;
				bandedGridView.OptionsView.ShowColumnHeaders = true;

				var devPrmNodes = Shell.GetDeviceDataHandlersDevPrmTreeListNodes(ActiveDeviceId, DevPrmsType.Status, ImagesSize.Small);
				var mySettings = Shell.GetMySettings(SettingsType.StagesViewer, ElementType.Module, new Guid(), InheritType.Inherited);
				// Presets come from the first inherited StagesViewer settings entry, or start as
				// an empty list when none exist.
				BandsPresets = mySettings.Length >= 1
					? ((ModComSettings) mySettings[0]).bandsPresetsList
					: new List<PresetItem>();
				columnsEditForm.SetPresets(BandsPresets);
				columnsEditForm.ChangeColumns(bandedGridView, devPrmNodes, groupInfos, true);
				columnsEditForm.VisibleChanged += OnColumnsFormVisibleChanged;

				columnsEditForm.OnChangePresets += ApplyFixedColumnsPreset;
				columnsEditForm.OnSave += CollectFixedBands;
				columnsEditForm.OnHighlight += HighlightColumn;
				columnsEditForm.OnChangeColumn += OnColumnsChanged;
				columnsEditForm.OnNewPreset += edit_form_OnNewPreset;
				columnsEditForm.OnRenamePreset += edit_form_OnRenamePreset;
				columnsEditForm.OnLoadPreset += edit_form_OnLoadPreset;
				columnsEditForm.OnDeletePreset += edit_form_OnDeletePreset;
				// The handler is detached while the form is shown. Showing it raises
				// VisibleChanged, which sets ColumnsEditCheckItem.Checked and would otherwise
				// re-enter this method.
				ColumnsEditCheckItem.CheckedChanged -= ToggleColumnsEditor;
				// The form is placed at the cursor only the first time it opens; the bool Tag
				// marks that, so later openings keep the last position.
				if (!(columnsEditForm.Tag is bool))
				{
					columnsEditForm.Left = Cursor.Position.X;
					columnsEditForm.Top = Cursor.Position.Y;
					columnsEditForm.Tag = true;
				}

				// The location is corrected against the bounds of the screen holding this control
				// before the form is shown.
				columnsEditForm.Bounds = columnsEditForm.Bounds.getCorrectedBounds(BoundsSpecified.Location, Screen.GetBounds(this));
				columnsEditForm.Show();
				ColumnsEditCheckItem.CheckedChanged += ToggleColumnsEditor;
			}
			else
			{
				// Closing detaches the editor events, hides the form with this handler detached
				// for the same re-entry reason, and locks the layout again.
				ClearEditFormEvents();
				ShowColumnsItem.Enabled = true;
				ColumnsEditCheckItem.CheckedChanged -= ToggleColumnsEditor;
				columnsEditForm.Hide();
				ColumnsEditCheckItem.CheckedChanged += ToggleColumnsEditor;
				var optionsCustomization = bandedGridView.OptionsCustomization;
				optionsCustomization.AllowColumnResizing = optionsCustomization.AllowColumnMoving =
					optionsCustomization.AllowChangeColumnParent = optionsCustomization.AllowChangeBandParent =
					optionsCustomization.AllowBandMoving = false;
				bandedGridView.OptionsView.ShowColumnHeaders = false;
			}
		}

		private void OnColumnsChanged()
		{
			UpdateColumnLayout();
		}

		/// <summary>
		/// FixedColumns builds defaults named after the selected device node's alias, falling back
		/// to its name, or an empty string when nothing is selected. An unlisted preset value keeps
		/// the current fixedBands but still marks them changed and rebuilds the grid.
		/// </summary>
		private void ApplyFixedColumnsPreset(ColumnsPresets preset)
		{
			switch (preset)
			{
				case ColumnsPresets.FixedColumns:
					var devTreeListNode = (SwitchTreeListNode)PresetsEditItem.EditValue;
					fixedBands = GrpDevComSettings.defFixedColumns(devTreeListNode != null
						? (string.IsNullOrEmpty(devTreeListNode.alias) ? devTreeListNode.name : devTreeListNode.alias)
						: string.Empty);
					break;
				case ColumnsPresets.AllParametertsColumns:
					fixedBands = AGFixedBandInfo.createFixedColumns(groupInfos, BandCaptions);
					break;
				case ColumnsPresets.Empty:
					fixedBands = new List<AGFixedBandInfo>();
					break;
			}

			FixedColumnsChanged = true;
			RefreshGridColumns(groupInfos, true, PositionType.None, true);
		}

		/// <summary>
		/// Bands fixed to the left are skipped; every other band is converted and saved for the
		/// active device with the chosen presets.
		/// </summary>
		private void CollectFixedBands(ApplyPresets presets)
		{
			List<AGFixedBandInfo> fixedColumns = new List<AGFixedBandInfo>();
			foreach (GridBand bnd in bandedGridView.Bands)
			{
				if (bnd.Fixed != FixedStyle.Left)
					fixedColumns.Add(ConvertBand(bnd));
			}
			SaveSettings(ActiveDeviceId, fixedColumns, presets);
		}

		private void OnColumnsFormVisibleChanged(object sender, System.EventArgs e)
		{
			// Keeping the check item in step with the form covers closing it by other means, and
			// the columns are rebuilt on every visibility change.
			ColumnsEditCheckItem.Checked = columnsEditForm.Visible;
			RefreshGridColumns(groupInfos, true, PositionType.None, true);
		}
	}
}
