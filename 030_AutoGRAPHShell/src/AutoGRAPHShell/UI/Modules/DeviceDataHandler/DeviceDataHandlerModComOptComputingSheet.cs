/*
 * Builds a DevExpress options panel whose check boxes and day spinner pass their values through
 * data bindings, so the control keeps no option state of its own.
 */
using DevExpress.XtraEditors;
using System.ComponentModel;
using System.Windows.Forms;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler
{
    public class DeviceDataHandlerModComOptComputingSheet : AGInterfaces.UI.ModuleControl
    {
        private IContainer components;
        private CheckEdit checkEditCreateSheet;
        /// <summary>
        /// Takes whole days, starting at 1 and capped at 2880.
        /// </summary>
        private SpinEdit spinEditMaxDays;
        private LabelControl labelControl1;
        private CheckEdit checkEditInclTestProp;
        private CheckEdit checkEditAutoCompute;

        public DeviceDataHandlerModComOptComputingSheet()
        {
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
                this.components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// BeginInit/EndInit and SuspendLayout/ResumeLayout bracket the whole setup, so bindings
        /// and docking take effect once every property is set.
        /// </summary>
        private void InitializeComponent()
        {
            this.checkEditCreateSheet = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditInclTestProp = new DevExpress.XtraEditors.CheckEdit();
            this.spinEditMaxDays = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.checkEditAutoCompute = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCreateSheet.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditMaxDays.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditInclTestProp.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAutoCompute.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // checkEditCreateSheet
            // 
            this.checkEditCreateSheet.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "CreateSheet", true));
            this.checkEditCreateSheet.Dock = System.Windows.Forms.DockStyle.Top;
            this.checkEditCreateSheet.Location = new System.Drawing.Point(0, 0);
            this.checkEditCreateSheet.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.checkEditCreateSheet.Name = "checkEditCreateSheet";
            this.checkEditCreateSheet.Properties.Caption = "Recordings to Include (Overrides Test Properties):";
            this.checkEditCreateSheet.Size = new System.Drawing.Size(360, 19);
            this.checkEditCreateSheet.TabIndex = 0;
            // 
            // checkEditInclTestProp
            // 
            this.checkEditInclTestProp.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "IncludeTestProperties", true));
            this.checkEditInclTestProp.Dock = System.Windows.Forms.DockStyle.Top;
            this.checkEditInclTestProp.Location = new System.Drawing.Point(0, 38);
            this.checkEditInclTestProp.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.checkEditInclTestProp.Name = "checkEditInclTestProp";
            this.checkEditInclTestProp.Properties.Caption = "Instron Multi-Clip X (.XML)";
            this.checkEditInclTestProp.Size = new System.Drawing.Size(360, 19);
            this.checkEditInclTestProp.TabIndex = 2;
            // 
            // spinEditMaxDays
            // 
            this.spinEditMaxDays.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.spinEditMaxDays.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "MaxDays", true));
            this.spinEditMaxDays.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinEditMaxDays.Location = new System.Drawing.Point(288, 57);
            this.spinEditMaxDays.Margin = new System.Windows.Forms.Padding(0);
            this.spinEditMaxDays.Name = "spinEditMaxDays";
            this.spinEditMaxDays.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.spinEditMaxDays.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinEditMaxDays.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinEditMaxDays.Properties.Mask.EditMask = "f0";
            this.spinEditMaxDays.Size = new System.Drawing.Size(72, 20);
            this.spinEditMaxDays.Properties.MaxValue = new decimal(new int[] {
            2880,
            0,
            0,
            0});
            this.spinEditMaxDays.TabIndex = 4;
            // 
            // labelControl1
            // 
            this.labelControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl1.Location = new System.Drawing.Point(0, 57);
            this.labelControl1.Margin = new System.Windows.Forms.Padding(0);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(288, 20);
            this.labelControl1.TabIndex = 3;
            this.labelControl1.Text = "Maximum Recording Age (Days):";
            // 
            // checkEditAutoCompute
            // 
            this.checkEditAutoCompute.Dock = System.Windows.Forms.DockStyle.Top;
            this.checkEditAutoCompute.Location = new System.Drawing.Point(0, 19);
            this.checkEditAutoCompute.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.checkEditAutoCompute.Name = "checkEditAutoCompute";
            this.checkEditAutoCompute.Properties.Caption = "Auto-Compute Metrics for Results";
            this.checkEditAutoCompute.Size = new System.Drawing.Size(360, 19);
            this.checkEditAutoCompute.TabIndex = 1;
            this.checkEditAutoCompute.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "CreateSheetWithRecordingInTestProp", true));
            // 
            // DeviceDataHandlerModComOptComputingSheet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.checkEditInclTestProp);
            this.Controls.Add(this.checkEditAutoCompute);
            this.Controls.Add(this.checkEditCreateSheet);
            this.Controls.Add(this.spinEditMaxDays);
            this.Controls.Add(this.labelControl1);
            this.Name = "DeviceDataHandlerModComOptComputingSheet";
            this.Size = new System.Drawing.Size(360, 231);
            this.Text = "Computing Sheet Export Options";
            ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCreateSheet.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditMaxDays.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditInclTestProp.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAutoCompute.Properties)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
