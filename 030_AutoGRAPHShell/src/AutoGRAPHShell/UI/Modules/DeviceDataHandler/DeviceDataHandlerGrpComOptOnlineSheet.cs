/*
 * Shows and edits an OnlineCalcSettings object through radio buttons for the preview mode, an
 * hours spinner with a formatted label, a time editor and two day counters. The host raises
 * GetControlSettings to run loadLocks, which copies the settings into the controls and stores the
 * shell provider. SetControlSettings runs setControlSettings, which writes the selected mode and
 * start time back. The spinners reach their settings through bindings on bs, while the hours label
 * is reformatted through the shell's formatters, so loading must happen before any hours edit.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.Modules.DeviceDataHandler;
using AutoGRAPHShell.UI.Controls;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler
{
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Settings sheet of the online calculation: preview mode, offset hours, start time and fixed period values.
    /// </summary>
    public class DeviceDataHandlerGrpComOptOnlineSheet : ModuleControl {
        /// <summary>
        /// Static, so every instance shares the provider stored by the most recent loadLocks call;
        /// barEditItem2ESEd needs it to be set.
        /// </summary>
        private static IAutoGRAPHShell shell;

        private IContainer components;

        /// <summary>
        /// Constructor
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Complex visual element.")]
        public DeviceDataHandlerGrpComOptOnlineSheet() {
            InitializeComponent();
        }

        /// <summary>
        /// Runs on GetControlSettings and returns without touching any control when the settings
        /// object is not an OnlineCalcSettings.
        /// </summary>
        private void loadLocks(object sender, ControlSettingsEventArgs e) {
            var settings = e.SettingsObject as OnlineCalcSettings;
            if (settings == null)
                return;

            shell = e.ShellProvider;

            // The three check edits share one radio group, so checking one unchecks the others; a
            // mode outside these cases leaves the current selection as it is.
            switch (settings.previewMode) {
                case RecentDataPreviewMode.Offset:
                    offsetCheckEdit.Checked = true;
                    break;
                case RecentDataPreviewMode.CurrentPeriod:
                    currentPeriodCheckEdit.Checked = true;
                    break;
                case RecentDataPreviewMode.FixedPeriod:
                    fixedPeriodCheckEdit.Checked = true;
                    break;
            }

            // The label shows settings.fixedPeriodHours formatted as a time span, not the
            // spinner's bound value.
            barEditItem2ESEd(hoursLabel, settings.fixedPeriodHours);

            // Puts the time of day on the minimum date; setControlSettings reads back only
            // TimeOfDay, so 08:30 round-trips as 08:30, while a span of a day or more loses its
            // whole days.
            fromTimeEdit.Time = DateTime.MinValue.Add(settings.fromTime);
        }

        /// <summary>
        /// Wired only to the offset and current-period edits, but it also runs when fixed period is
        /// picked, because the radio group unchecks whichever of those two was on.
        /// </summary>
        private void onOffCheckedChanged(object sender, EventArgs e) {
            hoursSpinEdit.Enabled = offsetCheckEdit.Checked;
            hoursLabel.Enabled = offsetCheckEdit.Checked;
            fromTimeEdit.Enabled = currentPeriodCheckEdit.Checked;
        }
        
        private void setControlSettings(object sender, ControlSettingsEventArgs e) {
            var settings = e.SettingsObject as OnlineCalcSettings;
            if (settings == null)
                return;

            // If no radio is checked, previewMode keeps its previous value.
            if (offsetCheckEdit.Checked)
                settings.previewMode = RecentDataPreviewMode.Offset;
            else if (currentPeriodCheckEdit.Checked)
                settings.previewMode = RecentDataPreviewMode.CurrentPeriod;
            else if (fixedPeriodCheckEdit.Checked)
                settings.previewMode = RecentDataPreviewMode.FixedPeriod;

            settings.fromTime = fromTimeEdit.Time.TimeOfDay;
        }

        private void hoursSpinEditValueChanging(object sender, ChangingEventArgs e) {
            var spinEditor    = ((SpinEdit) sender).Properties;

            // A null NewValue converts to 0, which the clamp below raises to the minimum.
            decimal val = Convert.ToDecimal(e.NewValue, CultureInfo.InvariantCulture);

            // Clamps to the spinner's own limits (1 to 168 as set up here), so typing 200 labels
            // 168 hours.
            if (val < spinEditor.MinValue)
                val = spinEditor.MinValue;
            if (val > spinEditor.MaxValue)
                val = spinEditor.MaxValue;

            // The cast truncates, so 2.7 is shown as 2 hours.
            barEditItem2ESEd(this.hoursLabel, (int) val);
        }
        
        private void barEditItem2ESEd(Control edit, int hours) {
            IDataViewerFormatters formatters = shell.GetFormatters();
            // Converts whole hours to a TimeSpan, so 24 becomes one day, and lets the shell
            // formatter render it with an empty format string.
            edit.Text = formatters.ToCustomString(TimeSpan.FromHours(hours), @"");
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Part of generated visual element code.")]
        private void InitializeComponent() {
            this.recentDaysSpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.fixedPeriodRecentLabel = new DevExpress.XtraEditors.LabelControl();
            this.firstDaysSpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.fixedPeriodFirstLabel = new DevExpress.XtraEditors.LabelControl();
            this.fixedPeriodGroup = new DevExpress.XtraEditors.GroupControl();
            this.previewModeGroup = new DevExpress.XtraEditors.GroupControl();
            this.fromTimeEdit = new DevExpress.XtraEditors.TimeEdit();
            this.currentPeriodCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.hoursLabel = new DevExpress.XtraEditors.LabelControl();
            this.hoursSpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.offsetCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.barEditItem1 = new DevExpress.XtraBars.BarEditItem();
            this.barEditItem2 = new DevExpress.XtraBars.BarEditItem();
            this.barEditItem3 = new DevExpress.XtraBars.BarEditItem();
            this.fixedPeriodCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.recentDaysSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.firstDaysSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fixedPeriodGroup)).BeginInit();
            this.fixedPeriodGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.previewModeGroup)).BeginInit();
            this.previewModeGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fromTimeEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.currentPeriodCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.hoursSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.offsetCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fixedPeriodCheckEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // recentDaysSpinEdit
            // 
            this.recentDaysSpinEdit.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.recentDaysSpinEdit.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bs, "OnlineCalcSettings.RecentDays", true));
            this.recentDaysSpinEdit.EditValue = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.recentDaysSpinEdit.Location = new System.Drawing.Point(234, 52);
            this.recentDaysSpinEdit.Margin = new System.Windows.Forms.Padding(0);
            this.recentDaysSpinEdit.Name = "recentDaysSpinEdit";
            this.recentDaysSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.recentDaysSpinEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.recentDaysSpinEdit.Properties.IsFloatValue = false;
            this.recentDaysSpinEdit.Properties.Mask.EditMask = "HH:mm";
            this.recentDaysSpinEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.recentDaysSpinEdit.Properties.MaxValue = new decimal(new int[] {
            20000,
            0,
            0,
            0});
            this.recentDaysSpinEdit.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.recentDaysSpinEdit.Size = new System.Drawing.Size(72, 20);
            this.recentDaysSpinEdit.TabIndex = 3;
            // 
            // fixedPeriodRecentLabel
            // 
            this.fixedPeriodRecentLabel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.fixedPeriodRecentLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.fixedPeriodRecentLabel.Location = new System.Drawing.Point(10, 52);
            this.fixedPeriodRecentLabel.Margin = new System.Windows.Forms.Padding(0);
            this.fixedPeriodRecentLabel.Name = "fixedPeriodRecentLabel";
            this.fixedPeriodRecentLabel.Size = new System.Drawing.Size(224, 20);
            this.fixedPeriodRecentLabel.TabIndex = 2;
            this.fixedPeriodRecentLabel.Text = "Fixedperiodtakesthemostrecentdays";
            // 
            // firstDaysSpinEdit
            // 
            this.firstDaysSpinEdit.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.firstDaysSpinEdit.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bs, "OnlineCalcSettings.FixedPeriodDays", true));
            this.firstDaysSpinEdit.EditValue = new decimal(new int[] {
            240,
            0,
            0,
            0});
            this.firstDaysSpinEdit.Location = new System.Drawing.Point(234, 28);
            this.firstDaysSpinEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.firstDaysSpinEdit.Name = "firstDaysSpinEdit";
            this.firstDaysSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.firstDaysSpinEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.firstDaysSpinEdit.Properties.IsFloatValue = false;
            this.firstDaysSpinEdit.Properties.Mask.EditMask = "HH:mm";
            this.firstDaysSpinEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.firstDaysSpinEdit.Properties.MaxValue = new decimal(new int[] {
            20000,
            0,
            0,
            0});
            this.firstDaysSpinEdit.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.firstDaysSpinEdit.Size = new System.Drawing.Size(72, 20);
            this.firstDaysSpinEdit.TabIndex = 1;
            // 
            // fixedPeriodFirstLabel
            // 
            this.fixedPeriodFirstLabel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.fixedPeriodFirstLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.fixedPeriodFirstLabel.Location = new System.Drawing.Point(10, 28);
            this.fixedPeriodFirstLabel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.fixedPeriodFirstLabel.Name = "fixedPeriodFirstLabel";
            this.fixedPeriodFirstLabel.Size = new System.Drawing.Size(224, 20);
            this.fixedPeriodFirstLabel.TabIndex = 0;
            this.fixedPeriodFirstLabel.Text = "Fixedperiodtakesthefirstmorthhwithfirstdaysthen";
            // 
            // fixedPeriodGroup
            // 
            this.fixedPeriodGroup.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.fixedPeriodGroup.Controls.Add(this.recentDaysSpinEdit);
            this.fixedPeriodGroup.Controls.Add(this.fixedPeriodRecentLabel);
            this.fixedPeriodGroup.Controls.Add(this.firstDaysSpinEdit);
            this.fixedPeriodGroup.Controls.Add(this.fixedPeriodFirstLabel);
            this.fixedPeriodGroup.Location = new System.Drawing.Point(0, 114);
            this.fixedPeriodGroup.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.fixedPeriodGroup.Name = "fixedPeriodGroup";
            this.fixedPeriodGroup.Padding = new System.Windows.Forms.Padding(8);
            this.fixedPeriodGroup.Size = new System.Drawing.Size(380, 83);
            this.fixedPeriodGroup.TabIndex = 1;
            this.fixedPeriodGroup.Text = "Onlinelock";
            // 
            // previewModeGroup
            // 
            this.previewModeGroup.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.previewModeGroup.Controls.Add(this.fixedPeriodCheckEdit);
            this.previewModeGroup.Controls.Add(this.fromTimeEdit);
            this.previewModeGroup.Controls.Add(this.currentPeriodCheckEdit);
            this.previewModeGroup.Controls.Add(this.hoursLabel);
            this.previewModeGroup.Controls.Add(this.hoursSpinEdit);
            this.previewModeGroup.Controls.Add(this.offsetCheckEdit);
            this.previewModeGroup.Location = new System.Drawing.Point(0, 0);
            this.previewModeGroup.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.previewModeGroup.Name = "previewModeGroup";
            this.previewModeGroup.Padding = new System.Windows.Forms.Padding(8);
            this.previewModeGroup.Size = new System.Drawing.Size(380, 106);
            this.previewModeGroup.TabIndex = 0;
            this.previewModeGroup.Text = "Previewmode";
            // 
            // fromTimeEdit
            // 
            this.fromTimeEdit.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.fromTimeEdit.EditValue = new System.DateTime(2015, 8, 31, 0, 0, 0, 0);
            this.fromTimeEdit.Enabled = false;
            this.fromTimeEdit.Location = new System.Drawing.Point(234, 52);
            this.fromTimeEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.fromTimeEdit.Name = "fromTimeEdit";
            this.fromTimeEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.fromTimeEdit.Properties.Mask.EditMask = "HH:mm";
            this.fromTimeEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.fromTimeEdit.Size = new System.Drawing.Size(72, 20);
            this.fromTimeEdit.TabIndex = 4;
            // 
            // currentPeriodCheckEdit
            // 
            this.currentPeriodCheckEdit.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.currentPeriodCheckEdit.Location = new System.Drawing.Point(10, 52);
            this.currentPeriodCheckEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.currentPeriodCheckEdit.Name = "currentPeriodCheckEdit";
            this.currentPeriodCheckEdit.Properties.Caption = global::AutoGRAPHShell.Resources.PluginGeneric.CurrentPeriodlocksto;
            this.currentPeriodCheckEdit.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.currentPeriodCheckEdit.Properties.RadioGroupIndex = 0;
            this.currentPeriodCheckEdit.Size = new System.Drawing.Size(224, 19);
            this.currentPeriodCheckEdit.TabIndex = 3;
            this.currentPeriodCheckEdit.TabStop = false;
            this.currentPeriodCheckEdit.CheckedChanged += new System.EventHandler(this.onOffCheckedChanged);
            // 
            // hoursLabel
            // 
            this.hoursLabel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.hoursLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.hoursLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.hoursLabel.Enabled = false;
            this.hoursLabel.Location = new System.Drawing.Point(310, 27);
            this.hoursLabel.Margin = new System.Windows.Forms.Padding(4, 0, 0, 4);
            this.hoursLabel.Name = "hoursLabel";
            this.hoursLabel.Size = new System.Drawing.Size(60, 20);
            this.hoursLabel.TabIndex = 2;
            // 
            // hoursSpinEdit
            // 
            this.hoursSpinEdit.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.hoursSpinEdit.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bs, "OnlineCalcSettings.ToOffsetHours", true));
            this.hoursSpinEdit.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.hoursSpinEdit.Enabled = false;
            this.hoursSpinEdit.Location = new System.Drawing.Point(234, 28);
            this.hoursSpinEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.hoursSpinEdit.Name = "hoursSpinEdit";
            this.hoursSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.hoursSpinEdit.Properties.Mask.EditMask = "HH:mm";
            this.hoursSpinEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.hoursSpinEdit.Properties.MaxValue = new decimal(new int[] {
            168,
            0,
            0,
            0});
            this.hoursSpinEdit.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.hoursSpinEdit.Size = new System.Drawing.Size(72, 20);
            this.hoursSpinEdit.TabIndex = 1;
            this.hoursSpinEdit.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.hoursSpinEditValueChanging);
            // 
            // offsetCheckEdit
            // 
            this.offsetCheckEdit.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.offsetCheckEdit.Location = new System.Drawing.Point(10, 28);
            this.offsetCheckEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.offsetCheckEdit.Name = "offsetCheckEdit";
            this.offsetCheckEdit.Properties.Caption = global::AutoGRAPHShell.Resources.PluginGeneric.Lockeddowntooffset;
            this.offsetCheckEdit.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.offsetCheckEdit.Properties.RadioGroupIndex = 0;
            this.offsetCheckEdit.Size = new System.Drawing.Size(224, 19);
            this.offsetCheckEdit.TabIndex = 0;
            this.offsetCheckEdit.TabStop = false;
            this.offsetCheckEdit.CheckedChanged += new System.EventHandler(this.onOffCheckedChanged);
            // 
            // barEditItem1
            // 
            this.barEditItem1.Caption = "barEditItem1";
            this.barEditItem1.Edit = null;
            this.barEditItem1.Id = 0;
            this.barEditItem1.Name = "Value";
            this.barEditItem1.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.Caption;
            this.barEditItem1.Width = 131;
            // 
            // barEditItem2
            // 
            this.barEditItem2.Caption = "barEditItem1";
            this.barEditItem2.Edit = null;
            this.barEditItem2.Id = 0;
            this.barEditItem2.Name = "barEditItem2";
            this.barEditItem2.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.Caption;
            this.barEditItem2.Width = 131;
            // 
            // barEditItem3
            // 
            this.barEditItem3.Caption = "barEditItem1";
            this.barEditItem3.Edit = null;
            this.barEditItem3.Id = 0;
            this.barEditItem3.Name = "barEditItem3";
            this.barEditItem3.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.Caption;
            this.barEditItem3.Width = 131;
            // 
            // fixedPeriodCheckEdit
            // 
            this.fixedPeriodCheckEdit.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.fixedPeriodCheckEdit.Location = new System.Drawing.Point(10, 76);
            this.fixedPeriodCheckEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 1);
            this.fixedPeriodCheckEdit.Name = "fixedPeriodCheckEdit";
            this.fixedPeriodCheckEdit.Properties.Caption = global::AutoGRAPHShell.Resources.PluginGeneric.Fixedperiod;
            this.fixedPeriodCheckEdit.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.fixedPeriodCheckEdit.Properties.RadioGroupIndex = 0;
            this.fixedPeriodCheckEdit.Size = new System.Drawing.Size(296, 19);
            this.fixedPeriodCheckEdit.TabIndex = 5;
            this.fixedPeriodCheckEdit.TabStop = false;
            // 
            // DeviceDataHandlerGrpComOptOnlineSheet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.fixedPeriodGroup);
            this.Controls.Add(this.previewModeGroup);
            this.Name = "DeviceDataHandlerGrpComOptOnlineSheet";
            this.SettingsGroupIndex = 1;
            this.Size = new System.Drawing.Size(380, 209);
            this.Text = "Onlinecalculation";
            this.SetControlSettings += new AGInterfaces.UI.ControlSettingsEventHandler(this.setControlSettings);
            this.GetControlSettings += new AGInterfaces.UI.ControlSettingsEventHandler(this.loadLocks);
            ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.recentDaysSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.firstDaysSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fixedPeriodGroup)).EndInit();
            this.fixedPeriodGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.previewModeGroup)).EndInit();
            this.previewModeGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.fromTimeEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.currentPeriodCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.hoursSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.offsetCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fixedPeriodCheckEdit.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private LabelControl fixedPeriodFirstLabel;
        private LabelControl fixedPeriodRecentLabel;
        private SpinEdit recentDaysSpinEdit;
        private SpinEdit firstDaysSpinEdit;
        private GroupControl fixedPeriodGroup;
        private GroupControl previewModeGroup;
        private CheckEdit currentPeriodCheckEdit;
        private CheckEdit offsetCheckEdit;
        private LabelControl hoursLabel;
        private SpinEdit hoursSpinEdit;
        private BarEditItem barEditItem1;
        private BarEditItem barEditItem2;
        private BarEditItem barEditItem3;
        private TimeEdit fromTimeEdit;
        private CheckEdit fixedPeriodCheckEdit;
    }
}
