/*
 * Routes menu clicks to stage exports and supplies helpers for them. The numbered extension
 * handlers call ExportStagesReport with a fixed Extension value. ExportToExcel hands the stage
 * data and banded grid to ExcelExporter along with a disposable session object. Cell text comes
 * from OnCustomDrawCellText, fed a synthetic draw event.
 */
using System;
using System.Windows.Forms;
using AGInterfaces;
using AutoGRAPHShell.UI.Exporters;

using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace AutoGRAPHShell.UI.Modules.StagesViewer {
	public partial class StagesViewerControl : UserControl {

		/// <summary>
		/// Each alias shares a number with First to Fifth (0 to 4), so a switch can hold a case for
		/// a name or for its alias, but not both.
		/// </summary>
		enum ExtensionKind {
			First,
			Second,
			Third,
			Fourth,
			Fifth,
			// The names ResolveFilterItems (.12) returns and RefreshStageList (.3) switches on, in the order .12 returns them:
			// no filter, the stages' elements (checked list), the statuses (checked list), a range of values, true/false.
			NO_FILTER = First,
			GROUP_MULTIPLE = Second,
			LIST_MULTIPLE = Third,
			RANGE = Fourth,
			BOOL_LIST = Fifth,
			GuidDerived = GROUP_MULTIPLE,
			SwitchOnOffChangeStages = LIST_MULTIPLE,
			NumValues = RANGE,
			ArrayValue = BOOL_LIST,
		}

		/// <summary>
		/// Both the group name and addValueType must match the selected ones; item.Value must hold
		/// a DevPrmsGroupInfo for both casts to succeed.
		/// </summary>
		private bool MatchesSelectedDeviceAndType(LookUpEditItem item) {
			DevPrmInfo info = (DevPrmInfo)item.Value;
			return ((DevPrmsGroupInfo)info).name == selectedGroupName && info.addValueType == filterAddValueType;
		}

		/// <summary>
		/// Makes the same two tests as MatchesSelectedDeviceAndType, with the operands of the
		/// second comparison swapped.
		/// </summary>
		private bool MatchesSelectedDeviceAndTypeReversed(LookUpEditItem item) {
			DevPrmInfo info = (DevPrmInfo)item.Value;
			return ((DevPrmsGroupInfo)info).name == selectedGroupName && filterAddValueType == info.addValueType;
		}

		/// <summary>
		/// The unboxing needs a boxed double or null, and a null value never matches a non-null
		/// filterBool.
		/// </summary>
		private bool MatchesSelectedValue(LookUpEditItem item) {
			double? value = (double?)item.Value;
			return value == filterBool;
		}

		/// <summary>
		/// Empty bounds, appearance and display text let OnCustomDrawCellText compute a cell's text
		/// outside a paint pass.
		/// </summary>
		private string GetGridCellText(GridView view, GridColumn column, int rowHandle) {
			return OnCustomDrawCellText(view, new RowCellCustomDrawEventArgs(null, System.Drawing.Rectangle.Empty, DevExpress.Utils.AppearanceObject.EmptyAppearance, rowHandle, column, null, string.Empty), aga2Session);
		}

		private void OnFirstExtensionClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			// The handler names map to Extension 0 to 7 in order, from First to 0 through Eighth
			// to 7.
			ExportStagesReport((Extension)0);
		}

		private void OnSecondExtensionClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			ExportStagesReport((Extension)1);
		}

		private void OnSixthExtensionClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			ExportStagesReport((Extension)5);
		}

		private void OnSeventhExtensionClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			ExportStagesReport((Extension)6);
		}

		private void OnFourthExtensionClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			ExportStagesReport((Extension)3);
		}

		private void OnFifthExtensionClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			ExportStagesReport((Extension)4);
		}

		private void OnThirdExtensionClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			ExportStagesReport((Extension)2);
		}

		private void OnRefreshClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			ExportStagesToDbf();
		}

		private void OnExportClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			RefreshStages();
		}

		private void OnEighthExtensionClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			ExportStagesReport((Extension)7);
		}

		/// <summary>
		/// The session object is disposed even if the export fails. Any exception except
		/// ThreadAbortException goes to an error box.
		/// </summary>
		private void ExportToExcel() {
			try {
				IDisposable aga2Obj = ((AGInterfaces.IAutoGRAPHShell)Shell).CreateAga2Obj(false);
				try {
					ExcelExporter.ToExcel(stageData, bandedGridView, GetExcelCellText, GroupStages, aga2Obj);
				} finally {
					if (aga2Obj != null) aga2Obj.Dispose();
				}
			} catch (Exception ex) when (!(ex is System.Threading.ThreadAbortException)) {
				MessageBox.Show(this, ex.Message, "Excel", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Callback for ExcelExporter that builds GetGridCellText's synthetic event for
		/// bandedGridView, using the context the exporter passes in.
		/// </summary>
		private string GetExcelCellText(GridColumn column, int rowHandle, IDisposable context) {
			return OnCustomDrawCellText(bandedGridView, new RowCellCustomDrawEventArgs(null, System.Drawing.Rectangle.Empty, DevExpress.Utils.AppearanceObject.EmptyAppearance, rowHandle, column, null, string.Empty), context);
		}
	}
}
