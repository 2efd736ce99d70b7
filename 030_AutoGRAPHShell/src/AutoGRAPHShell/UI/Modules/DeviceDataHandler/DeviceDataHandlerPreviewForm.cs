/*
 * Shows device parameters grouped by the source of their values, then builds valuators on a
 * background worker and fills each row's messages column from the parameters' exception entries.
 * Form_Load builds the row array and starts the worker. The completion handler reads the same
 * array back from the grid's DataSource, so that DataSource must stay a DeviceParameterPresort[].
 * Afterwards the status bar shows an error count with a plural ending chosen by its last digits,
 * and the errors-only toggle is enabled. Closing the form requests cancellation, and a cancelled
 * run leaves the rows and the status untouched.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.Extenders;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using System.Drawing;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using AutoGRAPHShell.Modules.DeviceDataHandler;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler
{
	public partial class DeviceDataHandlerPreviewForm : XtraForm
    {
		/// <summary>
		/// Bound to the lookup editor; each item pairs an ordering type with its caption.
		/// DropDownRows is set to the array length so every item fits in the list.
		/// </summary>
		[Translatable]
		public LookUpEditItem[] listLookUpEditItems = {
			new LookUpEditItem(DevPrmsOrderedType.fromNode, "Из узла"),
			new LookUpEditItem(DevPrmsOrderedType.fromBD, "Из БД"),
			new LookUpEditItem(DevPrmsOrderedType.virts, "Вычисляемый"),
			new LookUpEditItem(DevPrmsOrderedType.sessionBD, "Из сессии БД"),
			new LookUpEditItem(DevPrmsOrderedType.alghs, "Из алгоритма"),
			new LookUpEditItem(DevPrmsOrderedType.undefined, "Имеются сложности")
		};

		[Translatable]
		public string str_NoErrors = $"Ошибок нет";
		[Translatable]
		public string str_oneError = $" ошибка";
		[Translatable]
		public string str_error1 = $" ошибок";
		[Translatable]
		public string str_error2_4 = $" ошибок";
		[Translatable]
		public string str_error5_0 = $" ошибок";

		internal CalcPrmsSettings calcSettings;
		internal CorrByPrmsSettings corrSettings;

        /// <summary>
        /// Maps exception keys to display text; the completion handler looks up every key found in
        /// a parameter's exceptions, including the empty key added in Form_Load.
        /// </summary>
        internal Dictionary<string, string> exceptionTexts;

		/// <summary>
		/// Weight passed to mixedColor when blending the highlight colors with orange.
		/// </summary>
		const int gray = 40;
		private Color colorSelected;
		private Color colorFocused;

		public DeviceDataHandlerPreviewForm()
        {
			InitializeComponent();
		}

		private void Form_Load(object sender, EventArgs e)
		{
			UserLookAndFeel lookAndFeel = parameterGridView.LookAndFeel;
			Skin skin = CommonSkins.GetSkin(lookAndFeel);

			Color highlightTextColor = skin.Colors[CommonColors.HighlightText];
			colorSelected = highlightTextColor.mixedColor(Color.Orange, gray);

			Color gridForeColor = GridSkins.GetSkin(lookAndFeel)[GridSkins.SkinGridRow].Color.ForeColor;
			// Unless the grid row text is white, the skin's general window text color is the base
			// for the focused color.
			if(gridForeColor != Color.White)
				gridForeColor = skin.Colors[CommonColors.WindowText];
			colorFocused = gridForeColor.mixedColor(Color.Orange, gray);

			lookUpEdit.DataSource = listLookUpEditItems;

			lookUpEdit.DropDownRows = listLookUpEditItems.Length;

			// Only the returned sequence is used; all out values are discarded.
			List<DeviceParameterPresort> presorts = calcSettings.separateParameters(out _, out _, out _, out _, out _, true).ToList();

			var parameters = calcSettings.parameters.Where(group => group is DeviceParameter && !presorts.Any(presort => presort.name == group.name));

			if(Enumerable.Any(parameters))
				foreach(DeviceParameter i in parameters) {
					// With this empty-key entry, the row counts as having messages, so it adds one
					// to the error total.
					i.exceptions.Add("", "");
					DeviceParameterPresort dp = new DeviceParameterPresort(i)
					{
						exceptions = "",
						orderedType = DevPrmsOrderedType.undefined
					};
					presorts.Add(dp);
				}

			// RunWorkerCompleted casts DataSource back to DeviceParameterPresort[], so it must
			// stay an array of that type.
			parameterGridView.DataSource = presorts.ToArray();

			parametersGridView.ExpandAllGroups();

			backgroundWorker1.RunWorkerAsync();
		}
		private void showRowsWithErrorsOnlyItem_EditValueChanged(object sender, EventArgs e)
		{
			parametersGridView.RefreshData();
			parametersGridView.ExpandAllGroups();
			// The scroll to the focused row runs on the next timer tick, after this handler
			// returns. TimerJump turns the timer off, so it fires once.
			timer.Enabled = true;
		}
		private void TimerJump(object sender, EventArgs e)
		{
			timer.Enabled = false;
			parametersGridView.MakeRowVisible(parametersGridView.FocusedRowHandle);
		}
		private void parametersGridView_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e) {
			GridView view = (GridView)sender;
			DeviceParameterPresort row = view.GetRow(e.RowHandle) as DeviceParameterPresort;
			if(row == null) return;
			// Rows named by the alineTrack or registerMovement parameter get orange-tinted text,
			// with a different base color when selected.
			if(row.name == corrSettings.alineTrack.parameter || row.name == corrSettings.registerMovement.parameter)
				e.Appearance.ForeColor = view.IsRowSelected(e.RowHandle) ? colorSelected : colorFocused;
			if(e.Column == parameterColorColumn) {
				Color graphColor = Color.FromArgb(((DeviceParametersGroup)row.prm).graphColor);
				// A fully transparent graph color leaves the cell's default background.
				if(graphColor.A == 0) return;
				e.Appearance.BackColor = Color.FromArgb(50, graphColor);
				e.Appearance.BackColor2 = Color.Transparent;
			}
		}
		private void BackgroundWork(object sender, DoWorkEventArgs e)
        {
            CreateResult result = calcSettings.createValuators(null, corrSettings, false, null, false, false, false);

			// Cancellation is checked only after createValuators returns, so closing the form does
			// not interrupt that call.
			if(backgroundWorker1.CancellationToken.IsCancellationRequested)
				e.Cancel = true;
		}
		private void BackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			if(e.Cancelled) return;

			int count = 0;

			int i = 0;

			var dps = (DeviceParameterPresort[])parameterGridView.DataSource;

			while(i < dps.Length)
			{
				DeviceParameterPresort dp = dps[i];

				StringBuilder newStr = new StringBuilder();

				if(Enumerable.Any(dp.prm.exceptions))
				{
					foreach(var item in dp.prm.exceptions)
					{
						// Each entry becomes one " text: value" line; the trailing newline is
						// trimmed below.
						newStr.AppendLine(string.Format(" {0}: {1}", exceptionTexts[item.Key], item.Value));
					}

					dp.exceptions = newStr.ToString().TrimEnd();

					// Counts entries, not rows: a row with three entries adds three.
					count += dp.prm.exceptions.Count;
				}

				i++;
			}

			parametersGridView.RefreshData();

			// Example: 21 gives lastdigit 1 and elevens 20, so str_error1 is used. 12 gives
			// elevens 10, so str_error5_0 is used. 3 gives str_error2_4, and exactly 1 gives
			// str_oneError.
			int abscount = Math.Abs(count), lastdigit = abscount % 10, elevens = (abscount % 100) - lastdigit;

			statusErrors.Caption = count == 0 ? str_NoErrors : count + "" + (0 < lastdigit && lastdigit < 5 && elevens != 10 ? (lastdigit == 1 ? (abscount == 1 ? str_oneError : str_error1) : str_error2_4) : str_error5_0);

			showRowsWithErrorsOnlyItem.Enabled = true;
		}

		private void Form_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Only requests cancellation; the form closes without waiting for the worker.
			backgroundWorker1.CancelAsync();
		}
	}
}
