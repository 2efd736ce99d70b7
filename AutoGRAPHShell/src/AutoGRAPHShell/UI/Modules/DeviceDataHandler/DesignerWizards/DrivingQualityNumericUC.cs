using System;
using System.Collections.Generic;
using System.Windows.Forms;
using AGInterfaces;
using AutoGRAPHShell.Modules.DeviceDataHandler;
using DevExpress.XtraEditors;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler.DesignerWizards
{
    /// <summary>
    /// The driving-quality settings of one numeric value: the period the value must stay in a band, the speed below
    /// which it isn't watched, and the bands (from, to, penalty points), under a caption that names the value.
    /// </summary>
    public class DrivingQualityNumericUC : UserControl
    {
        [Translatable]
        public string str_PeriodOfTime = "Period, s";
        [Translatable]
        public string str_MinSpeedLimit = "Min. speed, km/h";
        [Translatable]
        public string str_PenaltyPoints = "Penalty points";

        private readonly GroupControl captionGroup;
        private readonly SpinEdit periodOfTimeEdit;
        private readonly SpinEdit minSpeedLimitEdit;
        private readonly DataGridView limitsGrid;
        private readonly DataGridViewTextBoxColumn fromColumn;
        private readonly DataGridViewTextBoxColumn toColumn;
        private readonly DataGridViewTextBoxColumn pointsColumn;

        public DrivingQualityNumericUC()
        {
            captionGroup = new GroupControl { Dock = DockStyle.Fill };
            periodOfTimeEdit = new SpinEdit { Left = 150, Top = 24, Width = 80 };
            minSpeedLimitEdit = new SpinEdit { Left = 150, Top = 50, Width = 80 };
            fromColumn = new DataGridViewTextBoxColumn { Name = "From", HeaderText = "From" };
            toColumn = new DataGridViewTextBoxColumn { Name = "To", HeaderText = "To" };
            pointsColumn = new DataGridViewTextBoxColumn { Name = "PenaltyPoints", HeaderText = str_PenaltyPoints };
            limitsGrid = new DataGridView { Left = 5, Top = 78, Width = 330, Height = 110, AllowUserToAddRows = true, RowHeadersVisible = false };
            limitsGrid.Columns.AddRange(new DataGridViewColumn[] { fromColumn, toColumn, pointsColumn });
            periodOfTimeEdit.EditValue = 0m;
            minSpeedLimitEdit.EditValue = 0m;
            captionGroup.Controls.Add(new LabelControl { Left = 5, Top = 27, Text = str_PeriodOfTime });
            captionGroup.Controls.Add(periodOfTimeEdit);
            captionGroup.Controls.Add(new LabelControl { Left = 5, Top = 53, Text = str_MinSpeedLimit });
            captionGroup.Controls.Add(minSpeedLimitEdit);
            captionGroup.Controls.Add(limitsGrid);
            Controls.Add(captionGroup);
            Height = 195;
            Width = 340;
        }

        /// <summary>The caption names the value; the texts head the band bounds (with the value's units).</summary>
        public void SetCaptionAndStrings(string caption, string fromText, string toText)
        {
            captionGroup.Text = caption;
            fromColumn.HeaderText = fromText;
            toColumn.HeaderText = toText;
        }

        public void SetCaption(string caption)
        {
            captionGroup.Text = caption;
        }

        public void SetSettings(DrivingQualityNumericSettings settings)
        {
            if (settings == null)
                return;
            periodOfTimeEdit.EditValue = (decimal)settings.PeriodOfTime;
            minSpeedLimitEdit.EditValue = (decimal)settings.MinSpeedLimit;
            limitsGrid.Rows.Clear();
            if (settings.ViolationLimits != null)
                foreach (ViolationLimit limit in settings.ViolationLimits)
                    limitsGrid.Rows.Add(limit.From, limit.To, limit.PenaltyPoints);
        }

        /// <summary>The settings as edited; a band row without penalty points is left out, an empty bound is no bound.</summary>
        public DrivingQualityNumericSettings GetSettings()
        {
            var settings = new DrivingQualityNumericSettings
            {
                PeriodOfTime = (int)Convert.ToDecimal(periodOfTimeEdit.EditValue),
                MinSpeedLimit = (int)Convert.ToDecimal(minSpeedLimitEdit.EditValue),
                ViolationLimits = new List<ViolationLimit>()
            };
            foreach (DataGridViewRow row in limitsGrid.Rows)
            {
                if (row.IsNewRow)
                    continue;
                int points;
                if (!int.TryParse(Convert.ToString(row.Cells[pointsColumn.Index].Value), out points))
                    continue;
                settings.ViolationLimits.Add(new ViolationLimit(ToBound(row.Cells[fromColumn.Index].Value), ToBound(row.Cells[toColumn.Index].Value), points));
            }
            return settings;
        }

        private static double? ToBound(object value)
        {
            double bound;
            return double.TryParse(Convert.ToString(value, System.Globalization.CultureInfo.CurrentCulture), out bound) ? bound : null;
        }
    }
}
