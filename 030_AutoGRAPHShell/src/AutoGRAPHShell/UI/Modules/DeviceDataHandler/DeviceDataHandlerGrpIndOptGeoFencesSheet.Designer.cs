namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler
{
	partial class DeviceDataHandlerGrpIndOptGeoFencesSheet
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.lueThreshold = new DevExpress.XtraEditors.SpinEdit();
			this.lblThreshold = new DevExpress.XtraEditors.LabelControl();
			this.lueThresholdVolts = new DevExpress.XtraEditors.SpinEdit();
			this.lblThresholdVolts = new DevExpress.XtraEditors.LabelControl();
			((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
			this.tableLayoutPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.lueThreshold.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lueThresholdVolts.Properties)).BeginInit();
			this.SuspendLayout();

			//
			// TableLayoutPanel
			//
			this.tableLayoutPanel.BackColor = System.Drawing.Color.Transparent;
			this.tableLayoutPanel.ColumnCount = 2;
			this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 76F));
			this.tableLayoutPanel.Controls.Add(this.lueThreshold, 1, 1);
			this.tableLayoutPanel.Controls.Add(this.lblThreshold, 0, 1);
			this.tableLayoutPanel.Controls.Add(this.lueThresholdVolts, 1, 0);
			this.tableLayoutPanel.Controls.Add(this.lblThresholdVolts, 0, 0);
			this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel.Name = "tableLayoutPanel";
			this.tableLayoutPanel.RowCount = 2;
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
			this.tableLayoutPanel.Size = new System.Drawing.Size(360, 83);
			this.tableLayoutPanel.TabIndex = 0;

			//
			// lueThreshold
			//
			this.lueThreshold.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "EngineRunOffThresholdSecs", true));
			this.lueThreshold.Dock = System.Windows.Forms.DockStyle.Top;
			this.lueThreshold.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.lueThreshold.Location = new System.Drawing.Point(288, 24);
			this.lueThreshold.Margin = new System.Windows.Forms.Padding(4, 0, 0, 4);
			this.lueThreshold.Name = "lueThreshold";
			this.lueThreshold.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.lueThreshold.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.lueThreshold.Properties.Mask.EditMask = "#,##0 m";
			this.lueThreshold.Properties.Mask.UseMaskAsDisplayFormat = true;
			this.lueThreshold.Properties.MaxValue = new decimal(new int[] {
            900,
            0,
            0,
            0});
			this.lueThreshold.Size = new System.Drawing.Size(72, 20);
			this.lueThreshold.TabIndex = 3;

			//
			// lblThreshold
			//
			this.lblThreshold.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
			this.lblThreshold.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblThreshold.Location = new System.Drawing.Point(0, 24);
			this.lblThreshold.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
			this.lblThreshold.Name = "lblThreshold";
			this.lblThreshold.Size = new System.Drawing.Size(284, 20);
			this.lblThreshold.TabIndex = 2;
			this.lblThreshold.Text = "Engine run off settling time between 0-900 seconds";

			//
			// lueThresholdVolts
			//
			this.lueThresholdVolts.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "EngineRunOffThresholdVolts", true));
			this.lueThresholdVolts.Dock = System.Windows.Forms.DockStyle.Top;
			this.lueThresholdVolts.EditValue = new decimal(new int[] {
            20,
            0,
            0,
            0});
			this.lueThresholdVolts.Location = new System.Drawing.Point(288, 0);
			this.lueThresholdVolts.Margin = new System.Windows.Forms.Padding(4, 0, 0, 4);
			this.lueThresholdVolts.Name = "lueThresholdVolts";
			this.lueThresholdVolts.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.lueThresholdVolts.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.lueThresholdVolts.Properties.Mask.EditMask = "#,##0 m";
			this.lueThresholdVolts.Properties.Mask.UseMaskAsDisplayFormat = true;
			this.lueThresholdVolts.Properties.MaxValue = new decimal(new int[] {
            1500,
            0,
            0,
            0});
			this.lueThresholdVolts.Size = new System.Drawing.Size(72, 20);
			this.lueThresholdVolts.TabIndex = 1;

			//
			// lblThresholdVolts
			//
			this.lblThresholdVolts.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
			this.lblThresholdVolts.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblThresholdVolts.Location = new System.Drawing.Point(0, 0);
			this.lblThresholdVolts.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
			this.lblThresholdVolts.Name = "lblThresholdVolts";
			this.lblThresholdVolts.Size = new System.Drawing.Size(284, 20);
			this.lblThresholdVolts.TabIndex = 0;
			this.lblThresholdVolts.Text = "Voltage below which engine will be considered turned off, make sure the voltage l" +
    "evel is representative of this state";

			//
			// DeviceDataHandlerGrpIndOptGeoFencesSheet
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Controls.Add(this.tableLayoutPanel);
			this.Name = "DeviceDataHandlerGrpIndOptGeoFencesSheet";
			this.Size = new System.Drawing.Size(360, 83);
			this.Text = "Engine Hours Threshold";

			((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
			this.tableLayoutPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.lueThreshold.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lueThresholdVolts.Properties)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion

		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
		private DevExpress.XtraEditors.SpinEdit lueThreshold;
		private DevExpress.XtraEditors.LabelControl lblThreshold;
		private DevExpress.XtraEditors.SpinEdit lueThresholdVolts;
		private DevExpress.XtraEditors.LabelControl lblThresholdVolts;
	}
}
