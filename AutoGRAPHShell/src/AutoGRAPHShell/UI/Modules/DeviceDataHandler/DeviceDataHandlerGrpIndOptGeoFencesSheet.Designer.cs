#pragma warning disable
namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler
{
    using System.Collections.Generic;
    using System.Windows.Forms;
    using AGInterfaces;
    using AGInterfaces.UI;
    using System.Drawing;

    public class DeviceDataHandlerGrpIndOptGeoFencesSheet : ModuleControl
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private DevExpress.XtraEditors.SpinEdit repositoryItemSpinEditGeoFenceMarginInMetres;
        private DevExpress.XtraEditors.LabelControl labelControlGeoFenceMarginInMetres;
        private DevExpress.XtraEditors.SpinEdit repositoryItemSpinEditNoLocationInMinutes;
        private DevExpress.XtraEditors.LabelControl labelControlNoLocationInMinutes;

        public DeviceDataHandlerGrpIndOptGeoFencesSheet()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.repositoryItemSpinEditGeoFenceMarginInMetres = new DevExpress.XtraEditors.SpinEdit();
            this.labelControlGeoFenceMarginInMetres = new DevExpress.XtraEditors.LabelControl();
            this.repositoryItemSpinEditNoLocationInMinutes = new DevExpress.XtraEditors.SpinEdit();
            this.labelControlNoLocationInMinutes = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
            this.tableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEditGeoFenceMarginInMetres.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEditNoLocationInMinutes.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel.ColumnCount = 2;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 76F));
            this.tableLayoutPanel.Controls.Add(this.repositoryItemSpinEditGeoFenceMarginInMetres, 1, 1);
            this.tableLayoutPanel.Controls.Add(this.labelControlGeoFenceMarginInMetres, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.repositoryItemSpinEditNoLocationInMinutes, 1, 0);
            this.tableLayoutPanel.Controls.Add(this.labelControlNoLocationInMinutes, 0, 0);
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel.Name = global::StringDecoder.DecodeString("", 62101);
            this.tableLayoutPanel.RowCount = 2;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel.Size = new System.Drawing.Size(360, 83);
            this.tableLayoutPanel.TabIndex = 0;
            // 
            // repositoryItemSpinEditGeoFenceMarginInMetres
            // 
            this.repositoryItemSpinEditGeoFenceMarginInMetres.DataBindings.Add(new System.Windows.Forms.Binding(global::StringDecoder.DecodeString("", 61698), this.bs, global::StringDecoder.DecodeString("", 63589), true));
            this.repositoryItemSpinEditGeoFenceMarginInMetres.Dock = System.Windows.Forms.DockStyle.Top;
            this.repositoryItemSpinEditGeoFenceMarginInMetres.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.repositoryItemSpinEditGeoFenceMarginInMetres.Location = new System.Drawing.Point(288, 24);
            this.repositoryItemSpinEditGeoFenceMarginInMetres.Margin = new System.Windows.Forms.Padding(4, 0, 0, 4);
            this.repositoryItemSpinEditGeoFenceMarginInMetres.Name = global::StringDecoder.DecodeString("", 59119);
            this.repositoryItemSpinEditGeoFenceMarginInMetres.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemSpinEditGeoFenceMarginInMetres.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.repositoryItemSpinEditGeoFenceMarginInMetres.Properties.Mask.EditMask = global::StringDecoder.DecodeString("", 59906);
            this.repositoryItemSpinEditGeoFenceMarginInMetres.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.repositoryItemSpinEditGeoFenceMarginInMetres.Properties.MaxValue = new decimal(new int[] { 900, 0, 0, 0 });
            this.repositoryItemSpinEditGeoFenceMarginInMetres.Size = new System.Drawing.Size(72, 20);
            this.repositoryItemSpinEditGeoFenceMarginInMetres.TabIndex = 3;
            // 
            // labelControlGeoFenceMarginInMetres
            // 
            this.labelControlGeoFenceMarginInMetres.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControlGeoFenceMarginInMetres.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelControlGeoFenceMarginInMetres.Location = new System.Drawing.Point(0, 24);
            this.labelControlGeoFenceMarginInMetres.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.labelControlGeoFenceMarginInMetres.Name = global::StringDecoder.DecodeString("", 58489);
            this.labelControlGeoFenceMarginInMetres.Size = new System.Drawing.Size(284, 20);
            this.labelControlGeoFenceMarginInMetres.TabIndex = 2;
            this.labelControlGeoFenceMarginInMetres.Text = global::StringDecoder.DecodeString("", 63046);
            // 
            // repositoryItemSpinEditNoLocationInMinutes
            // 
            this.repositoryItemSpinEditNoLocationInMinutes.DataBindings.Add(new System.Windows.Forms.Binding(global::StringDecoder.DecodeString("", 61698), this.bs, global::StringDecoder.DecodeString("", 58114), true));
            this.repositoryItemSpinEditNoLocationInMinutes.Dock = System.Windows.Forms.DockStyle.Top;
            this.repositoryItemSpinEditNoLocationInMinutes.EditValue = new decimal(new int[] { 20, 0, 0, 0 });
            this.repositoryItemSpinEditNoLocationInMinutes.Location = new System.Drawing.Point(288, 0);
            this.repositoryItemSpinEditNoLocationInMinutes.Margin = new System.Windows.Forms.Padding(4, 0, 0, 4);
            this.repositoryItemSpinEditNoLocationInMinutes.Name = global::StringDecoder.DecodeString("", 58152);
            this.repositoryItemSpinEditNoLocationInMinutes.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemSpinEditNoLocationInMinutes.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.repositoryItemSpinEditNoLocationInMinutes.Properties.Mask.EditMask = global::StringDecoder.DecodeString("", 59906);
            this.repositoryItemSpinEditNoLocationInMinutes.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.repositoryItemSpinEditNoLocationInMinutes.Properties.MaxValue = new decimal(new int[] { 1500, 0, 0, 0 });
            this.repositoryItemSpinEditNoLocationInMinutes.Size = new System.Drawing.Size(72, 20);
            this.repositoryItemSpinEditNoLocationInMinutes.TabIndex = 1;
            // 
            // labelControlNoLocationInMinutes
            // 
            this.labelControlNoLocationInMinutes.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControlNoLocationInMinutes.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelControlNoLocationInMinutes.Location = new System.Drawing.Point(0, 0);
            this.labelControlNoLocationInMinutes.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.labelControlNoLocationInMinutes.Name = global::StringDecoder.DecodeString("", 58640);
            this.labelControlNoLocationInMinutes.Size = new System.Drawing.Size(284, 20);
            this.labelControlNoLocationInMinutes.TabIndex = 0;
            this.labelControlNoLocationInMinutes.Text = global::StringDecoder.DecodeString("", 60001);
            // 
            // DeviceDataHandlerGrpIndOptGeoFencesSheet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.tableLayoutPanel);
            this.Name = global::StringDecoder.DecodeString("", 62469);
            this.Size = new System.Drawing.Size(360, 83);
            this.Text = global::StringDecoder.DecodeString("", 59582);
            ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
            this.tableLayoutPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEditGeoFenceMarginInMetres.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEditNoLocationInMinutes.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
