/*
 * Edits an OnlineCalcSettings object on a settings sheet. OnGetControlSettings loads the preview
 * mode and start time into three radio-style check edits and a time edit, and OnSetControlSettings
 * writes them back. Toggling a radio enables only the editor that mode uses. Changing the interval
 * spin edit refreshes an hours label through the shell's formatters. The spin edits are data-bound
 * to bs, so their values travel through that binding rather than through these handlers.
 */
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.Modules.DeviceDataHandler;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler
{
	public partial class DeviceDataHandlerGrpComOptOnlineSheet : ModuleControl
	{
		/// <summary>
		/// Static, so every instance shares the provider last passed to OnGetControlSettings;
		/// SetHoursText needs it to be set first.
		/// </summary>
		private static IAutoGRAPHShell shellProvider;

		private IContainer components;

		private LabelControl periodLabel;

		private LabelControl limitLabel;

		private SpinEdit limitSpinEdit;

		private SpinEdit periodSpinEdit;

		private GroupControl limitsGroupControl;

		private GroupControl previewModeGroupControl;

		private CheckEdit byTimeCheckEdit;

		private CheckEdit manuallyCheckEdit;

		private LabelControl intervalLabel;

		private SpinEdit intervalSpinEdit;

		private BarEditItem barEditItem1;

		private BarEditItem barEditItem2;

		private BarEditItem barEditItem3;

		private TimeEdit fromTimeEdit;

		private CheckEdit hourlyIntervalsCheckEdit;

		public DeviceDataHandlerGrpComOptOnlineSheet()
		{
			this.InitializeComponent();
		}

		private void OnGetControlSettings(object sender, AGInterfaces.UI.ControlSettingsEventArgs e)
		{
			DateTime minValue;
			if (!(e.SettingsObject is OnlineCalcSettings settings))
			{
				return;
			}
			DeviceDataHandlerGrpComOptOnlineSheet.shellProvider = e.ShellProvider;
			switch (settings.previewMode)
			{
				case RecentDataPreviewMode.manually:
				{
					manuallyCheckEdit.Checked = true;
					break;
				}
				case RecentDataPreviewMode.byTime:
				{
					byTimeCheckEdit.Checked = true;
					break;
				}
				case RecentDataPreviewMode.hourlyIntervals:
				{
					hourlyIntervalsCheckEdit.Checked = true;
					break;
				}
			}
			this.SetHoursText(this.intervalLabel, settings.fixedPeriodHours);
			TimeEdit timeEdit = fromTimeEdit;
			minValue = DateTime.MinValue;
			// DateTime.MinValue plus the stored offset keeps only the time of day, e.g. 06:30
			// becomes 0001-01-01 06:30, which OnSetControlSettings reads back through TimeOfDay.
			timeEdit.Time = minValue.Add(settings.fromTime);
		}

		private void OnSetControlSettings(object sender, AGInterfaces.UI.ControlSettingsEventArgs e)
		{
			if (!(e.SettingsObject is OnlineCalcSettings settings))
			{
				return;
			}
			// If no radio is checked, previewMode keeps its previous value.
			if (manuallyCheckEdit.Checked)
			{
				settings.previewMode = RecentDataPreviewMode.manually;
			}
			else if (byTimeCheckEdit.Checked)
			{
				settings.previewMode = RecentDataPreviewMode.byTime;
			}
			else if (hourlyIntervalsCheckEdit.Checked)
			{
				settings.previewMode = RecentDataPreviewMode.hourlyIntervals;
			}
			settings.fromTime = fromTimeEdit.Time.TimeOfDay;
		}

		private void OnPreviewModeCheckedChanged(object sender, EventArgs e)
		{
			intervalSpinEdit.Enabled = manuallyCheckEdit.Checked;
			intervalLabel.Enabled = manuallyCheckEdit.Checked;
			fromTimeEdit.Enabled = byTimeCheckEdit.Checked;
		}

		private void OnIntervalEditValueChanging(object sender, ChangingEventArgs e)
		{
			SpinEdit spinEdit = (SpinEdit)sender;
			RepositoryItemSpinEdit properties = spinEdit.Properties;
			// Only the label text is clamped to the spin edit's range; the new value itself is
			// left unchanged, e.g. 200 is formatted as 168, and a null value converts to 0 and is
			// formatted as 1.
			decimal num = Convert.ToDecimal(e.NewValue, CultureInfo.InvariantCulture);
			if (num < properties.MinValue)
			{
				num = properties.MinValue;
			}
			else if (num > properties.MaxValue)
			{
				num = properties.MaxValue;
			}
			this.SetHoursText(this.intervalLabel, (int)num);
		}

		private void SetHoursText(Control control, int hours)
		{
			IDataViewerFormatters formatters = DeviceDataHandlerGrpComOptOnlineSheet.shellProvider.GetFormatters();
			control.Text = formatters.ToCustomString(TimeSpan.FromHours(hours), "h");
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// RadioGroupIndex 0 on all three check edits makes them mutually exclusive.
		/// </summary>
		private void InitializeComponent()
		{
			this.limitSpinEdit = new SpinEdit();
			this.limitLabel = new LabelControl();
			this.periodSpinEdit = new SpinEdit();
			this.periodLabel = new LabelControl();
			this.limitsGroupControl = new GroupControl();
			this.previewModeGroupControl = new GroupControl();
			this.fromTimeEdit = new TimeEdit();
			this.byTimeCheckEdit = new CheckEdit();
			this.intervalLabel = new LabelControl();
			this.intervalSpinEdit = new SpinEdit();
			this.manuallyCheckEdit = new CheckEdit();
			this.barEditItem1 = new BarEditItem();
			this.barEditItem2 = new BarEditItem();
			this.barEditItem3 = new BarEditItem();
			this.hourlyIntervalsCheckEdit = new CheckEdit();
			((ISupportInitialize)this.bs).BeginInit();
			((ISupportInitialize)this.limitSpinEdit.Properties).BeginInit();
			((ISupportInitialize)this.periodSpinEdit.Properties).BeginInit();
			((ISupportInitialize)this.limitsGroupControl).BeginInit();
			this.limitsGroupControl.SuspendLayout();
			((ISupportInitialize)this.previewModeGroupControl).BeginInit();
			this.previewModeGroupControl.SuspendLayout();
			((ISupportInitialize)this.fromTimeEdit.Properties).BeginInit();
			((ISupportInitialize)this.byTimeCheckEdit.Properties).BeginInit();
			((ISupportInitialize)this.intervalSpinEdit.Properties).BeginInit();
			((ISupportInitialize)this.manuallyCheckEdit.Properties).BeginInit();
			((ISupportInitialize)this.hourlyIntervalsCheckEdit.Properties).BeginInit();
			base.SuspendLayout();
			this.limitSpinEdit.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.limitSpinEdit.DataBindings.Add(new Binding("Value", this.bs, "fixedPeriodHours", true));
			this.limitSpinEdit.EditValue = new decimal(new int[4]
			{
				300, 
				0, 
				0, 
				0
			});
			this.limitSpinEdit.Location = new System.Drawing.Point(234, 52);
			this.limitSpinEdit.Margin = new Padding(0);
			this.limitSpinEdit.Name = StringDecoder.DecodeString("", 57347);
			this.limitSpinEdit.Properties.Buttons.AddRange(new EditorButton[1]
			{
				new EditorButton()
			});
			this.limitSpinEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.limitSpinEdit.Properties.IsFloatValue = false;
			this.limitSpinEdit.Properties.Mask.EditMask = StringDecoder.DecodeString("", 59030);
			this.limitSpinEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
			this.limitSpinEdit.Properties.MaxValue = new decimal(new int[4]
			{
				20000, 
				0, 
				0, 
				0
			});
			this.limitSpinEdit.Properties.MinValue = new decimal(new int[4]
			{
				1, 
				0, 
				0, 
				0
			});
			this.limitSpinEdit.Size = new System.Drawing.Size(72, 20);
			this.limitSpinEdit.TabIndex = 3;
			this.limitLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.limitLabel.AutoSizeMode = LabelAutoSizeMode.Horizontal;
			this.limitLabel.Location = new System.Drawing.Point(10, 52);
			this.limitLabel.Margin = new Padding(0);
			this.limitLabel.Name = StringDecoder.DecodeString("", 58082);
			this.limitLabel.Size = new System.Drawing.Size(224, 20);
			this.limitLabel.TabIndex = 2;
			this.limitLabel.Text = StringDecoder.DecodeString("", 58858);
			this.periodSpinEdit.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.periodSpinEdit.DataBindings.Add(new Binding("Value", this.bs, "fixedPeriodHours", true));
			this.periodSpinEdit.EditValue = new decimal(new int[4]
			{
				240, 
				0, 
				0, 
				0
			});
			this.periodSpinEdit.Location = new System.Drawing.Point(234, 28);
			this.periodSpinEdit.Margin = new Padding(0, 0, 0, 4);
			this.periodSpinEdit.Name = StringDecoder.DecodeString("", 63381);
			this.periodSpinEdit.Properties.Buttons.AddRange(new EditorButton[1]
			{
				new EditorButton()
			});
			this.periodSpinEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.periodSpinEdit.Properties.IsFloatValue = false;
			this.periodSpinEdit.Properties.Mask.EditMask = StringDecoder.DecodeString("", 59030);
			this.periodSpinEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
			this.periodSpinEdit.Properties.MaxValue = new decimal(new int[4]
			{
				20000, 
				0, 
				0, 
				0
			});
			this.periodSpinEdit.Properties.MinValue = new decimal(new int[4]
			{
				1, 
				0, 
				0, 
				0
			});
			this.periodSpinEdit.Size = new System.Drawing.Size(72, 20);
			this.periodSpinEdit.TabIndex = 1;
			this.periodLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.periodLabel.AutoSizeMode = LabelAutoSizeMode.Horizontal;
			this.periodLabel.Location = new System.Drawing.Point(10, 28);
			this.periodLabel.Margin = new Padding(0, 0, 0, 4);
			this.periodLabel.Name = StringDecoder.DecodeString("", 57975);
			this.periodLabel.Size = new System.Drawing.Size(224, 20);
			this.periodLabel.TabIndex = 0;
			this.periodLabel.Text = StringDecoder.DecodeString("", 61114);
			this.limitsGroupControl.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.limitsGroupControl.Controls.Add(this.limitSpinEdit);
			this.limitsGroupControl.Controls.Add(this.limitLabel);
			this.limitsGroupControl.Controls.Add(this.periodSpinEdit);
			this.limitsGroupControl.Controls.Add(this.periodLabel);
			this.limitsGroupControl.Location = new System.Drawing.Point(0, 114);
			this.limitsGroupControl.Margin = new Padding(0, 0, 0, 8);
			this.limitsGroupControl.Name = StringDecoder.DecodeString("", 62383);
			this.limitsGroupControl.Padding = new Padding(8);
			this.limitsGroupControl.Size = new System.Drawing.Size(380, 83);
			this.limitsGroupControl.TabIndex = 1;
			this.limitsGroupControl.Text = StringDecoder.DecodeString("", 62964);
			this.previewModeGroupControl.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.previewModeGroupControl.Controls.Add(this.hourlyIntervalsCheckEdit);
			this.previewModeGroupControl.Controls.Add(this.fromTimeEdit);
			this.previewModeGroupControl.Controls.Add(this.byTimeCheckEdit);
			this.previewModeGroupControl.Controls.Add(this.intervalLabel);
			this.previewModeGroupControl.Controls.Add(this.intervalSpinEdit);
			this.previewModeGroupControl.Controls.Add(this.manuallyCheckEdit);
			this.previewModeGroupControl.Location = new System.Drawing.Point(0, 0);
			this.previewModeGroupControl.Margin = new Padding(0, 0, 0, 8);
			this.previewModeGroupControl.Name = StringDecoder.DecodeString("", 62728);
			this.previewModeGroupControl.Padding = new Padding(8);
			this.previewModeGroupControl.Size = new System.Drawing.Size(380, 106);
			this.previewModeGroupControl.TabIndex = 0;
			this.previewModeGroupControl.Text = StringDecoder.DecodeString("", 59055);
			this.fromTimeEdit.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.fromTimeEdit.EditValue = new DateTime(2015, 8, 31, 0, 0, 0, 0);
			this.fromTimeEdit.Enabled = false;
			this.fromTimeEdit.Location = new System.Drawing.Point(234, 52);
			this.fromTimeEdit.Margin = new Padding(0, 0, 0, 4);
			this.fromTimeEdit.Name = StringDecoder.DecodeString("", 58666);
			this.fromTimeEdit.Properties.Buttons.AddRange(new EditorButton[1]
			{
				new EditorButton(ButtonPredefines.Glyph)
			});
			this.fromTimeEdit.Properties.Mask.EditMask = StringDecoder.DecodeString("", 60373);
			this.fromTimeEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
			this.fromTimeEdit.Size = new System.Drawing.Size(72, 20);
			this.fromTimeEdit.TabIndex = 4;
			this.byTimeCheckEdit.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.byTimeCheckEdit.Location = new System.Drawing.Point(10, 52);
			this.byTimeCheckEdit.Margin = new Padding(0, 0, 0, 5);
			this.byTimeCheckEdit.Name = StringDecoder.DecodeString("", 63279);
			this.byTimeCheckEdit.Properties.Caption = StringDecoder.DecodeString("", 60545);
			this.byTimeCheckEdit.Properties.CheckStyle = CheckStyles.Radio;
			this.byTimeCheckEdit.Properties.RadioGroupIndex = 0;
			this.byTimeCheckEdit.Size = new System.Drawing.Size(224, 19);
			this.byTimeCheckEdit.TabIndex = 3;
			this.byTimeCheckEdit.TabStop = false;
			this.byTimeCheckEdit.CheckedChanged += this.OnPreviewModeCheckedChanged;
			this.intervalLabel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.intervalLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.intervalLabel.AutoSizeMode = LabelAutoSizeMode.Horizontal;
			this.intervalLabel.Enabled = false;
			this.intervalLabel.Location = new System.Drawing.Point(310, 27);
			this.intervalLabel.Margin = new Padding(4, 0, 0, 4);
			this.intervalLabel.Name = StringDecoder.DecodeString("", 58801);
			this.intervalLabel.Size = new System.Drawing.Size(60, 20);
			this.intervalLabel.TabIndex = 2;
			this.intervalSpinEdit.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.intervalSpinEdit.DataBindings.Add(new Binding("Value", this.bs, "previewIntervalHours", true));
			this.intervalSpinEdit.EditValue = new decimal(new int[4]
			{
				1, 
				0, 
				0, 
				0
			});
			this.intervalSpinEdit.Enabled = false;
			this.intervalSpinEdit.Location = new System.Drawing.Point(234, 28);
			this.intervalSpinEdit.Margin = new Padding(0, 0, 0, 4);
			this.intervalSpinEdit.Name = StringDecoder.DecodeString("", 63723);
			this.intervalSpinEdit.Properties.Buttons.AddRange(new EditorButton[1]
			{
				new EditorButton()
			});
			this.intervalSpinEdit.Properties.Mask.EditMask = StringDecoder.DecodeString("", 59030);
			this.intervalSpinEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
			this.intervalSpinEdit.Properties.MaxValue = new decimal(new int[4]
			{
				168, 
				0, 
				0, 
				0
			});
			this.intervalSpinEdit.Properties.MinValue = new decimal(new int[4]
			{
				1, 
				0, 
				0, 
				0
			});
			this.intervalSpinEdit.Size = new System.Drawing.Size(72, 20);
			this.intervalSpinEdit.TabIndex = 1;
			this.intervalSpinEdit.EditValueChanging += new ChangingEventHandler(this.OnIntervalEditValueChanging);
			this.manuallyCheckEdit.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.manuallyCheckEdit.Location = new System.Drawing.Point(10, 28);
			this.manuallyCheckEdit.Margin = new Padding(0, 0, 0, 5);
			this.manuallyCheckEdit.Name = StringDecoder.DecodeString("", 63628);
			this.manuallyCheckEdit.Properties.Caption = StringDecoder.DecodeString("", 60958);
			this.manuallyCheckEdit.Properties.CheckStyle = CheckStyles.Radio;
			this.manuallyCheckEdit.Properties.RadioGroupIndex = 0;
			this.manuallyCheckEdit.Size = new System.Drawing.Size(224, 19);
			this.manuallyCheckEdit.TabIndex = 0;
			this.manuallyCheckEdit.TabStop = false;
			this.manuallyCheckEdit.CheckedChanged += this.OnPreviewModeCheckedChanged;
			this.barEditItem1.Caption = StringDecoder.DecodeString("", 57787);
			this.barEditItem1.Edit = null;
			this.barEditItem1.Id = 0;
			this.barEditItem1.Name = StringDecoder.DecodeString("", 59575);
			this.barEditItem1.PaintStyle = BarItemPaintStyle.Caption;
			this.barEditItem1.Width = 131;
			this.barEditItem2.Caption = StringDecoder.DecodeString("", 57787);
			this.barEditItem2.Edit = null;
			this.barEditItem2.Id = 0;
			this.barEditItem2.Name = StringDecoder.DecodeString("", 60802);
			this.barEditItem2.PaintStyle = BarItemPaintStyle.Caption;
			this.barEditItem2.Width = 131;
			this.barEditItem3.Caption = StringDecoder.DecodeString("", 57787);
			this.barEditItem3.Edit = null;
			this.barEditItem3.Id = 0;
			this.barEditItem3.Name = StringDecoder.DecodeString("", 63138);
			this.barEditItem3.PaintStyle = BarItemPaintStyle.Caption;
			this.barEditItem3.Width = 131;
			this.hourlyIntervalsCheckEdit.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.hourlyIntervalsCheckEdit.Location = new System.Drawing.Point(10, 76);
			this.hourlyIntervalsCheckEdit.Margin = new Padding(0, 0, 0, 1);
			this.hourlyIntervalsCheckEdit.Name = StringDecoder.DecodeString("", 59410);
			this.hourlyIntervalsCheckEdit.Properties.Caption = StringDecoder.DecodeString("", 57420);
			this.hourlyIntervalsCheckEdit.Properties.CheckStyle = CheckStyles.Radio;
			this.hourlyIntervalsCheckEdit.Properties.RadioGroupIndex = 0;
			this.hourlyIntervalsCheckEdit.Size = new System.Drawing.Size(296, 19);
			this.hourlyIntervalsCheckEdit.TabIndex = 5;
			this.hourlyIntervalsCheckEdit.TabStop = false;
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			base.Controls.Add(this.limitsGroupControl);
			base.Controls.Add(this.previewModeGroupControl);
			base.Name = StringDecoder.DecodeString("", 58726);
			base.Size = new System.Drawing.Size(380, 209);
			base.SettingsGroupIndex = 1;
			this.Text = StringDecoder.DecodeString("", 58148);
			base.SetControlSettings += new ControlSettingsEventHandler(this.OnSetControlSettings);
			base.GetControlSettings += new ControlSettingsEventHandler(this.OnGetControlSettings);
			((ISupportInitialize)this.bs).EndInit();
			((ISupportInitialize)this.limitSpinEdit.Properties).EndInit();
			((ISupportInitialize)this.periodSpinEdit.Properties).EndInit();
			((ISupportInitialize)this.limitsGroupControl).EndInit();
			this.limitsGroupControl.ResumeLayout(false);
			((ISupportInitialize)this.previewModeGroupControl).EndInit();
			this.previewModeGroupControl.ResumeLayout(false);
			((ISupportInitialize)this.fromTimeEdit.Properties).EndInit();
			((ISupportInitialize)this.byTimeCheckEdit.Properties).EndInit();
			((ISupportInitialize)this.intervalSpinEdit.Properties).EndInit();
			((ISupportInitialize)this.manuallyCheckEdit.Properties).EndInit();
			((ISupportInitialize)this.hourlyIntervalsCheckEdit.Properties).EndInit();
			base.ResumeLayout(false);
		}
	}
}
