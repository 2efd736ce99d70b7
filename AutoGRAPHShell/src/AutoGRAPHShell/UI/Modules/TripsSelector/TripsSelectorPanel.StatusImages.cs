/*
 * Maps a parameter's per-row status code to images, hues and a colour for the trips grid, and
 * routes toolbar clicks to print, export and worker-restart actions. Code 0 reads the off-status
 * entry. A nonzero code s reads entry s - 1 of an on-status table. When statuses are dynamic, that
 * table comes from the group lookup or one of two fixed sets; otherwise it is the parameter's own
 * list. An unmatched code leaves the results null or 0.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using AutoGRAPHShell;
using AutoGRAPHShell.Modules.TripsSelector;
using AutoGRAPHShell.UI.Exporters;
using AGInterfaces;
using AGInterfaces.UI;

using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

using SharerInfo = AGInterfaces.SharerInfo;
using LookupItem = AGInterfaces.LookUpEditItem;

namespace AutoGRAPHShell.UI.Modules.TripsSelector
{
	public partial class TripsSelectorPanel : ModuleControl
	{
		private void GetStatusImages(DevPrmInfo p, int row, out Image[] imgs, out int[] hues)
		{
			imgs = null;
			// Each parameter's status codes are the int array at RowArrays[creationIndex + 5], one
			// per grid row.
			int s = ((int[])RowArrays[p.creationIndex + 5])[row];
			hues = null;

			if (s == 0)
			{
				// Only the first off-status entry is read, and only when it is the UI subtype
				// carrying images and hues; otherwise both outputs stay null.
				if (p.offStatusInfo != null &&
					p.offStatusInfo[0] is AGInterfaces.UI.DevSwitchPrmStatusInfo offStatusInfo) {
					imgs = offStatusInfo.smallImages; hues = offStatusInfo.imageHues; }
			}
			else if (p.hasDynamicStatuses)
			{
				// The table depends on how statuses are defined: the per-group dictionary keyed by
				// parameter name for the local set, FixedStatuses or AlternateStatuses for the two
				// battery sets, and none otherwise.
				AGInterfaces.DevSwitchPrmStatusInfo[] onStatusesInfos; switch (p.onStatusesDefined)
				{
					case StatusesDefinedType.LocalStandardSet: onStatusesInfos = null;
						if (StatusesByGroup != null)
							StatusesByGroup.TryGetValue(p.name, out onStatusesInfos); break;

					case StatusesDefinedType.BatteryStandardSet: onStatusesInfos = FixedStatuses; break;
					case StatusesDefinedType.BatteryStandard3PhaseSet: onStatusesInfos = AlternateStatuses; break;

					default: onStatusesInfos = null; break;
				}

				// Codes are 1-based: s = 3 with a four-entry table reads element 2, while s = 5
				// exceeds the length and leaves both outputs null.
				if (onStatusesInfos != null && s <= onStatusesInfos.Length && 
					onStatusesInfos[s - 1] is AGInterfaces.UI.DevSwitchPrmStatusInfo onStatusesInfo) {
					imgs = onStatusesInfo.smallImages; hues = onStatusesInfo.imageHues; }
			}
			else if (p.onStatusesInfo != null && s <= p.onStatusesInfo.Length && 
				p.onStatusesInfo[s - 1] is AGInterfaces.UI.DevSwitchPrmStatusInfo onStatusesInfo) {
				imgs = onStatusesInfo.smallImages; hues = onStatusesInfo.imageHues; }
		}

		private int GetStatusColor(int row)
		{
			var p = CurrentPrm;
			if (p == null) return 0;

			var statuses = (int[])RowArrays[p.creationIndex + 5];
			// A row outside the status array gives colour 0, just as a missing current parameter
			// does.
			if (row < 0 || statuses.Length <= row) return 0;

			int color = 0;
			int s = statuses[row];

			if (s == 0)
			{
				if (p.offStatusInfo != null) color = p.offStatusInfo[0].color;
			}
			else if (p.hasDynamicStatuses)
			{
				AGInterfaces.DevSwitchPrmStatusInfo[] onStatusesInfos; switch (p.onStatusesDefined)
				{
					case StatusesDefinedType.LocalStandardSet: onStatusesInfos = null;
						if (StatusesByGroup != null)
							StatusesByGroup.TryGetValue(p.name, out onStatusesInfos); break;

					case StatusesDefinedType.BatteryStandardSet: onStatusesInfos = FixedStatuses; break;
					case StatusesDefinedType.BatteryStandard3PhaseSet: onStatusesInfos = AlternateStatuses; break;

					default: onStatusesInfos = null; break;
				}

				// This is the same 1-based lookup as in GetStatusImages, but the colour is taken
				// from an entry of any type, not only the UI subtype.
				if (onStatusesInfos != null && s <= onStatusesInfos.Length) color = onStatusesInfos[s - 1].color;
			}
			else if (p.onStatusesInfo != null && s <= p.onStatusesInfo.Length) color = p.onStatusesInfo[s - 1].color;

			return color;
		}

		/// <summary>
		/// True when the item's value equals the area grouping currently selected on the toolbar.
		/// </summary>
		private bool IsAreaGroupingEqual(LookupItem item) => (AreaGrouping) item.Value == (AreaGrouping) AreaGroupingBarItem.EditValue;

		/// <summary>
		/// True when the item's Guid differs from the preset currently selected on the toolbar.
		/// </summary>
		private bool IsPresetGuidDifferent(LookupItem item) => (Guid) item.Value != (Guid) PresetBarItem.EditValue;

		private bool IsAreaGroupingMatch(LookupItem item) => (AreaGrouping) item.Value == (AreaGrouping) AreaGroupingBarItem.EditValue;

		/// <summary>
		/// Only the column and row handle are used; the text comes from GetDisplayText with the
		/// panel's Aga2Object.
		/// </summary>
		private string GetCellDisplayText(GridView view, GridColumn column, int rowHandle) => GetDisplayText(column, rowHandle, Aga2Object);

		/// <summary>
		/// Each extension handler passes a fixed format to PrintOrExport; the handler numbers do
		/// not follow the order of the formats.
		/// </summary>
		private void OnExtension0Click(object sender, ItemClickEventArgs e) => PrintOrExport(Extension.xml);

		private void OnExtension1Click(object sender, ItemClickEventArgs e) => PrintOrExport(Extension.xls);

		private void OnExtension5Click(object sender, ItemClickEventArgs e) => PrintOrExport(Extension.dll);

		private void OnExtension6Click(object sender, ItemClickEventArgs e) => PrintOrExport(Extension.csv);

		private void OnExtension3Click(object sender, ItemClickEventArgs e) => PrintOrExport(Extension.doc);

		private void OnExtension4Click(object sender, ItemClickEventArgs e) => PrintOrExport(Extension.xlsx);

		private void OnExtension2Click(object sender, ItemClickEventArgs e) => PrintOrExport(Extension.html);

		private void OnActionOneClick(object sender, ItemClickEventArgs e) => ExportTripsData();

		private void OnActionTwoClick(object sender, ItemClickEventArgs e) => RestartWorkerThread();

		private void OnExtension7Click(object sender, ItemClickEventArgs e) => PrintOrExport(Extension.pdf);

		/// <summary>
		/// The object from CreateAga2Obj is disposed as soon as the export returns; any exception
		/// thrown during export is shown to the user in a message box.
		/// </summary>
		private void ExportToExcel()
		{
			try
			{
				// The exporter receives the row arrays, the sharers, the banded view and
				// GetDisplayText for cell text. The catch skips ThreadAbortException, so an
				// aborted thread is not reported in a message box.
				using (var transactionKey = ((AGInterfaces.IAutoGRAPHShell) Shell).CreateAga2Obj(false))
					ExcelExporter.ToExcel(RowArrays, Sharers, (BandedGridView) bandedGridView,
						GetDisplayText, transactionKey);
			}
			catch (Exception ex) when (!(ex is System.Threading.ThreadAbortException)) { XtraMessageBox.Show(ex.Message); }
		}
	}
}
