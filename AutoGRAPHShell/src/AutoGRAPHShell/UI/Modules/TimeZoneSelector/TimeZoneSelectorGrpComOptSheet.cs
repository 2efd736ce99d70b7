/*
 * Shows a settings page where the user either keeps the system time zone or picks one from
 * GrpDevComSettings.timeZones. GetControlSettings copies a host settings object into the private
 * settings field, and Load then fills the lookup list and shows those stored values.
 * SetControlSettings writes the current control state back into the host's object. Ticking the
 * system checkbox disables the picker and selects the local zone. Each change of selection
 * recomputes whether the daylight-saving checkbox is shown and ticked.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.UI;
using DevExpress.XtraEditors.Controls;
using AutoGRAPHShell.Modules.TimeZoneSelector;

namespace AutoGRAPHShell.UI.Modules.TimeZoneSelector
{
 public class TimeZoneSelectorGrpComOptSheet : ModuleControl
 {
  private System.ComponentModel.IContainer components;
  private DevExpress.XtraEditors.LabelControl timeZoneLabel;
  private DevExpress.XtraEditors.LookUpEdit timeZoneComboBox;
  private DevExpress.XtraEditors.CheckEdit dayLightSavingCheckBox;
  private DevExpress.XtraEditors.CheckEdit useSystemTimeZoneCheckBox;
  private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
  private GrpDevComSettings settings = new GrpDevComSettings();
  public TimeZoneSelectorGrpComOptSheet()
  {
   InitializeComponent();
  }

  private void TimeZoneSelectorGrpComOptSheet_Load(object sender, EventArgs e)
  {
   List<LookUpEditItem> items = new List<LookUpEditItem>(GrpDevComSettings.timeZones.Count);
   foreach (TimeZoneInfo timeZone in GrpDevComSettings.timeZones)
    items.Add(new LookUpEditItem(timeZone.Id, timeZone.DisplayName));
   timeZoneComboBox.Properties.DataSource = items;
   // Caps the drop-down height at 20 rows, so 140 zones show 20 rows and 5 zones show 5.
   timeZoneComboBox.Properties.DropDownRows = items.Count <= 20 ? items.Count : 20;

   timeZoneComboBox.EditValue = settings.timeZoneId;
   dayLightSavingCheckBox.Checked = settings.daylightSavingTime;
  }
  private void TimeZoneSelectorGrpComOptSheet_SetControlSettings(object sender, ControlSettingsEventArgs e)
  {
   // Settings objects of any other type are ignored.
   if (!(e.SettingsObject is GrpDevComSettings s)) return;

   // EditValue holds the zone Id, because ValueMember is "Id".
   s.timeZoneId = (string)timeZoneComboBox.EditValue;
   s.daylightSavingTime = dayLightSavingCheckBox.Checked;
   s.useSystemTimeZone = useSystemTimeZoneCheckBox.Checked;
  }
  private void TimeZoneSelectorGrpComOptSheet_GetControlSettings(object sender, ControlSettingsEventArgs e)
  {
   if (!(e.SettingsObject is GrpDevComSettings s)) return;
   useSystemTimeZoneCheckBox.Checked = s.useSystemTimeZone;
   // While the system zone is in use, the private copy keeps whatever values it held before.
   if (s.useSystemTimeZone) return;

   settings.useSystemTimeZone = s.useSystemTimeZone;
   settings.timeZoneId = s.timeZoneId;
   settings.daylightSavingTime = s.daylightSavingTime;
  }
  protected override void Dispose(bool disposing)
  {
   if (disposing && (components != null))
    components.Dispose();

   base.Dispose(disposing);
  }

  private void InitializeComponent()
  {
   this.useSystemTimeZoneCheckBox = new DevExpress.XtraEditors.CheckEdit();
   this.timeZoneLabel = new DevExpress.XtraEditors.LabelControl();
   this.timeZoneComboBox = new DevExpress.XtraEditors.LookUpEdit();
   this.dayLightSavingCheckBox = new DevExpress.XtraEditors.CheckEdit();
   this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
   ((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
   ((System.ComponentModel.ISupportInitialize)(this.useSystemTimeZoneCheckBox.Properties)).BeginInit();
   ((System.ComponentModel.ISupportInitialize)(this.timeZoneComboBox.Properties)).BeginInit();
   ((System.ComponentModel.ISupportInitialize)(this.dayLightSavingCheckBox.Properties)).BeginInit();
   this.tableLayoutPanel1.SuspendLayout();
   this.SuspendLayout();
   // 
   // checkEdit1
   // 
   this.tableLayoutPanel1.SetColumnSpan(this.useSystemTimeZoneCheckBox, 2);
   this.useSystemTimeZoneCheckBox.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "useSystemTimeZone", true));
   this.useSystemTimeZoneCheckBox.Dock = System.Windows.Forms.DockStyle.Top;
   this.useSystemTimeZoneCheckBox.EditValue = true;
   this.useSystemTimeZoneCheckBox.Location = new System.Drawing.Point(0, 0);
   this.useSystemTimeZoneCheckBox.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
   this.useSystemTimeZoneCheckBox.Name = "checkEdit1";
   this.useSystemTimeZoneCheckBox.Properties.Caption = "Use system time zone settings";
   this.useSystemTimeZoneCheckBox.Size = new System.Drawing.Size(360, 19);
   this.useSystemTimeZoneCheckBox.TabIndex = 0;
   this.useSystemTimeZoneCheckBox.CheckedChanged += new System.EventHandler(this.useSystemTimeZoneCheckBox_CheckedChanged);   
   // 
   // timeZoneLabel
   // 
   this.timeZoneLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
   this.timeZoneLabel.Dock = System.Windows.Forms.DockStyle.Top;
   this.timeZoneLabel.Enabled = false;
   this.timeZoneLabel.Location = new System.Drawing.Point(0, 28);
   this.timeZoneLabel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
   this.timeZoneLabel.Name = "timeZoneLabel";
   this.timeZoneLabel.Size = new System.Drawing.Size(100, 20);
   this.timeZoneLabel.TabIndex = 1;
   this.timeZoneLabel.Text = "Time zone:";
   // 
   // dayLightSavingCheckBox
   // 
   this.dayLightSavingCheckBox.Location = new System.Drawing.Point(0, 52);
   this.dayLightSavingCheckBox.Margin = new System.Windows.Forms.Padding(0);
   this.dayLightSavingCheckBox.Name = "dayLightSavingCheckBox";
   this.dayLightSavingCheckBox.Properties.Caption = "Automatically adjust clock for Daylight Saving Time";
   this.tableLayoutPanel1.SetColumnSpan(this.dayLightSavingCheckBox, 2);
   this.dayLightSavingCheckBox.Dock = System.Windows.Forms.DockStyle.Top;
   this.dayLightSavingCheckBox.Enabled = false;
   this.dayLightSavingCheckBox.Size = new System.Drawing.Size(360, 19);
   this.dayLightSavingCheckBox.TabIndex = 3;
   this.dayLightSavingCheckBox.Visible = false;
   this.timeZoneComboBox.EditValueChanged += new System.EventHandler(this.timeZoneComboBox_EditValueChanged);
   // 
   // timeZoneComboBox
   // 
   this.timeZoneComboBox.Dock = System.Windows.Forms.DockStyle.Top;
   this.timeZoneComboBox.Enabled = false;
   this.timeZoneComboBox.Location = new System.Drawing.Point(100, 28);
   this.timeZoneComboBox.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
   this.timeZoneComboBox.Name = "timeZoneComboBox";
   // 
   // 
   // timeZoneComboBox.
   // 
   this.timeZoneComboBox.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
   this.timeZoneComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                                           new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
   this.timeZoneComboBox.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] { new LookUpColumnInfo("Id", "Time Zone") });
   this.timeZoneComboBox.Properties.DisplayMember = "Name";
   this.timeZoneComboBox.Properties.NullText = "";
   this.timeZoneComboBox.Properties.SuppressMouseEventOnOuterMouseClick = false;
   this.timeZoneComboBox.Properties.ValueMember = "Id";
   this.timeZoneComboBox.Size = new System.Drawing.Size(260, 20);
   this.timeZoneComboBox.TabIndex = 2;
   // 
   // tableLayoutPanel1
   // 
   this.tableLayoutPanel1.ColumnCount = 2;
   this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
   this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
   this.tableLayoutPanel1.Controls.Add(this.useSystemTimeZoneCheckBox, 0, 0);
   this.tableLayoutPanel1.Controls.Add(this.timeZoneLabel, 0, 1);
   this.tableLayoutPanel1.Controls.Add(this.timeZoneComboBox, 1, 1);
   this.tableLayoutPanel1.Controls.Add(this.dayLightSavingCheckBox, 0, 2);
   this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
   this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
   this.tableLayoutPanel1.Name = "tableLayoutPanel1";
   this.tableLayoutPanel1.RowCount = 3;
   this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
   this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
   this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
   this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
   this.tableLayoutPanel1.Size = new System.Drawing.Size(360, 96);
   this.tableLayoutPanel1.TabIndex = 0;
   // 
   // RenewSchemeControls
   // 
   this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
   this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
   this.Controls.Add(this.tableLayoutPanel1);
   this.Name = "RenewSchemeControls";
   this.Size = new System.Drawing.Size(360, 96);
   this.Text = "Time Zone";
   this.SetControlSettings += this.TimeZoneSelectorGrpComOptSheet_SetControlSettings;
   this.GetControlSettings += this.TimeZoneSelectorGrpComOptSheet_GetControlSettings;
   this.Load += new System.EventHandler(this.TimeZoneSelectorGrpComOptSheet_Load);
   ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
   ((System.ComponentModel.ISupportInitialize)(this.useSystemTimeZoneCheckBox.Properties)).EndInit();
   ((System.ComponentModel.ISupportInitialize)(this.timeZoneComboBox.Properties)).EndInit();
   ((System.ComponentModel.ISupportInitialize)(this.dayLightSavingCheckBox.Properties)).EndInit();
   this.tableLayoutPanel1.ResumeLayout(false);
   this.ResumeLayout(false);

  }

  private void UpdateDaylightSavingState()
  {
   // Matches the selection by Id and stops on no selection or an unknown Id, leaving the checkbox
   // as it was.
   TimeZoneInfo selectedTimeZone = GrpDevComSettings.timeZones.FirstOrDefault((i) => { return i.Id == timeZoneComboBox.EditValue as String; });
   if (selectedTimeZone == null) return;
   DateTime now = DateTime.Now;

   // January 1 of next year, for example 2025-01-01 when now falls in 2024.
   DateTime yearEnd = new DateTime(now.Year + 1, 1, 1);
   TimeZoneInfo.AdjustmentRule[] selectedRules = selectedTimeZone.GetAdjustmentRules();
   TimeZoneInfo.AdjustmentRule[] localRules = TimeZoneInfo.Local.GetAdjustmentRules();
   // Shown only if one of the selected zone's rules spans that January 1.
   dayLightSavingCheckBox.Visible = selectedRules != null ? selectedRules.Any((r) => { return (r.DateStart <= yearEnd) && (yearEnd < r.DateEnd); }) : false;
   // Ticked state comes from the local zone's rules covering the current moment, not from the
   // selected zone.
   dayLightSavingCheckBox.Checked = localRules != null ? localRules.Any((r) => { return (r.DateStart <= now) && (now < r.DateEnd); }) : false;
  }
  private void timeZoneComboBox_EditValueChanged(object sender, EventArgs e)
  {
   // Drops cached zone data so the rules and TimeZoneInfo.Local reflect current system settings.
   TimeZoneInfo.ClearCachedData();
   UpdateDaylightSavingState();
  }
  private void useSystemTimeZoneCheckBox_CheckedChanged(object sender, EventArgs e)
  {
   // Unticking the system option enables the picker, its label and the daylight checkbox.
   bool isEnabled = !useSystemTimeZoneCheckBox.Checked;
   timeZoneLabel.Enabled = isEnabled;
   timeZoneComboBox.Enabled = isEnabled;
   dayLightSavingCheckBox.Enabled = isEnabled;
   if (!isEnabled)
   {
    TimeZoneInfo.ClearCachedData();
    timeZoneComboBox.EditValue = TimeZoneInfo.Local.Id;
    UpdateDaylightSavingState();
   }
  }
 }
}
