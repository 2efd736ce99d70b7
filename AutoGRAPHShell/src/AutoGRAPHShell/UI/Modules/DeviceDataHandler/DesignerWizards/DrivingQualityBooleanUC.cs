/*
 * Designer half of the control. It builds a group box that holds a borderless panel with the
 * sensor combo and three integer spin editors, each with a label. The editors start at 60, 0 and
 * 1, and each uses a no-decimals mask. Dispose releases the component container.
 */
namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler.DesignerWizards {
    partial class DrivingQualityBooleanUC {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            // imageCollection1 is the only object created with components, so this call frees the
            // combo's images.
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DrivingQualityBooleanUC));
            this.components = new System.ComponentModel.Container();
            this.spTurnOnPeriodOfTime = new DevExpress.XtraEditors.SpinEdit();
            this.lblPeriodOfTime = new DevExpress.XtraEditors.LabelControl();
            this.pnlSettings = new DevExpress.XtraEditors.PanelControl();
            this.lblMinSpeedLimit = new DevExpress.XtraEditors.LabelControl();
            this.spMinSpeedLimit = new DevExpress.XtraEditors.SpinEdit();
            this.cmbSensorOn = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.imageCollection1 = new DevExpress.Utils.ImageCollection(this.components);
            this.spPenaltyPoints = new DevExpress.XtraEditors.SpinEdit();
            this.lblDescription = new DevExpress.XtraEditors.LabelControl();
            this.tlbcDescription = new DevExpress.XtraEditors.GroupControl();
            this.lblMeasurementModule = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.spTurnOnPeriodOfTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlSettings)).BeginInit();
            this.pnlSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spMinSpeedLimit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbSensorOn.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spPenaltyPoints.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tlbcDescription)).BeginInit();
            this.tlbcDescription.SuspendLayout();
            this.SuspendLayout();
            // 
            // spTurnOnPeriodOfTime
            // 
            this.spTurnOnPeriodOfTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.spTurnOnPeriodOfTime.EditValue = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.spTurnOnPeriodOfTime.Location = new System.Drawing.Point(207, 31);
            this.spTurnOnPeriodOfTime.Name = "spTurnOnPeriodOfTime";
            this.spTurnOnPeriodOfTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spTurnOnPeriodOfTime.Properties.IsFloatValue = false;
            this.spTurnOnPeriodOfTime.Properties.Mask.EditMask = "N00";
            this.spTurnOnPeriodOfTime.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.spTurnOnPeriodOfTime.Properties.MaxValue = new decimal(new int[] {
            1410065407,
            2,
            0,
            0});
            this.spTurnOnPeriodOfTime.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spTurnOnPeriodOfTime.Size = new System.Drawing.Size(100, 20);
            this.spTurnOnPeriodOfTime.TabIndex = 3;
            // 
            // lblPeriodOfTime
            // 
            this.lblPeriodOfTime.Location = new System.Drawing.Point(7, 34);
            this.lblPeriodOfTime.Name = "lblPeriodOfTime";
            this.lblPeriodOfTime.Size = new System.Drawing.Size(82, 13);
            this.lblPeriodOfTime.TabIndex = 2;
            this.lblPeriodOfTime.Text = "Период:";
            // 
            // pnlSettings
            // 
            this.pnlSettings.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlSettings.Controls.Add(this.lblMinSpeedLimit);
            this.pnlSettings.Controls.Add(this.spMinSpeedLimit);
            this.pnlSettings.Controls.Add(this.cmbSensorOn);
            this.pnlSettings.Controls.Add(this.spPenaltyPoints);
            this.pnlSettings.Controls.Add(this.lblDescription);
            this.pnlSettings.Controls.Add(this.lblMeasurementModule);
            this.pnlSettings.Controls.Add(this.lblPeriodOfTime);
            this.pnlSettings.Controls.Add(this.spTurnOnPeriodOfTime);
            this.pnlSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSettings.Location = new System.Drawing.Point(2, 20);
            this.pnlSettings.Name = "pnlSettings";
            this.pnlSettings.Size = new System.Drawing.Size(313, 109);
            this.pnlSettings.TabIndex = 0;
            // 
            // lblMinSpeedLimit
            // 
            this.lblMinSpeedLimit.Location = new System.Drawing.Point(7, 58);
            this.lblMinSpeedLimit.Name = "lblMinSpeedLimit";
            this.lblMinSpeedLimit.Size = new System.Drawing.Size(86, 13);
            this.lblMinSpeedLimit.TabIndex = 4;
            this.lblMinSpeedLimit.Text = "Нижний порог:";
            // 
            // spMinSpeedLimit
            // 
            this.spMinSpeedLimit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.spMinSpeedLimit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spMinSpeedLimit.Location = new System.Drawing.Point(207, 55);
            this.spMinSpeedLimit.Name = "spMinSpeedLimit";
            this.spMinSpeedLimit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spMinSpeedLimit.Properties.IsFloatValue = false;
            this.spMinSpeedLimit.Properties.Mask.EditMask = "N00";
            this.spMinSpeedLimit.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.spMinSpeedLimit.Properties.MaxValue = new decimal(new int[] {
            1410065407,
            2,
            0,
            0});
            this.spMinSpeedLimit.Size = new System.Drawing.Size(100, 20);
            this.spMinSpeedLimit.TabIndex = 5;
            // 
            // cmbSensorOn
            // 
            this.cmbSensorOn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbSensorOn.Location = new System.Drawing.Point(207, 7);
            this.cmbSensorOn.Name = "cmbSensorOn";
            this.cmbSensorOn.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbSensorOn.Properties.LargeImages = this.imageCollection1;
            this.cmbSensorOn.Properties.SmallImages = this.imageCollection1;
            this.cmbSensorOn.Size = new System.Drawing.Size(100, 20);
            this.cmbSensorOn.TabIndex = 1;
            // 
            // imageCollection1
            // 
            this.imageCollection1.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection1.ImageStream")));
            this.imageCollection1.Images.SetKeyName(0, "checked");
            this.imageCollection1.Images.SetKeyName(1, "unchecked");
            // 
            // spPenaltyPoints
            // 
            this.spPenaltyPoints.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.spPenaltyPoints.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spPenaltyPoints.Location = new System.Drawing.Point(207, 79);
            this.spPenaltyPoints.Name = "spPenaltyPoints";
            this.spPenaltyPoints.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spPenaltyPoints.Properties.IsFloatValue = false;
            this.spPenaltyPoints.Properties.Mask.EditMask = "N00";
            this.spPenaltyPoints.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.spPenaltyPoints.Properties.MaxValue = new decimal(new int[] {
            1410065407,
            2,
            0,
            0});
            this.spPenaltyPoints.Size = new System.Drawing.Size(100, 20);
            this.spPenaltyPoints.TabIndex = 7;
            // 
            // lblDescription
            // 
            this.lblDescription.Location = new System.Drawing.Point(7, 82);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(160, 13);
            this.lblDescription.TabIndex = 6;
            this.lblDescription.Text = "Штраф (Пдп):";
            // 
            // tlbcDescription
            // 
            this.tlbcDescription.Controls.Add(this.pnlSettings);
            this.tlbcDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlbcDescription.Location = new System.Drawing.Point(0, 0);
            this.tlbcDescription.Name = "tlbcDescription";
            this.tlbcDescription.Size = new System.Drawing.Size(317, 131);
            this.tlbcDescription.TabIndex = 0;
            // 
            // lblMeasurementModule
            // 
            this.lblMeasurementModule.Location = new System.Drawing.Point(7, 10);
            this.lblMeasurementModule.Name = "lblMeasurementModule";
            this.lblMeasurementModule.Size = new System.Drawing.Size(148, 13);
            this.lblMeasurementModule.TabIndex = 0;
            this.lblMeasurementModule.Text = "Использование датчика:";
            // 
            // DrivingQualityBooleanUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tlbcDescription);
            this.Name = "DrivingQualityBooleanUC";
            this.Size = new System.Drawing.Size(317, 131);
            this.Load += new System.EventHandler(this.DrivingQualityBooleanUC_Load);
            ((System.ComponentModel.ISupportInitialize)(this.spTurnOnPeriodOfTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlSettings)).EndInit();
            this.pnlSettings.ResumeLayout(false);
            this.pnlSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spMinSpeedLimit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbSensorOn.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spPenaltyPoints.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tlbcDescription)).EndInit();
            this.tlbcDescription.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// This is the only spin editor with a minimum, which is 1.
        /// </summary>
        private DevExpress.XtraEditors.SpinEdit spTurnOnPeriodOfTime;
        private DevExpress.XtraEditors.LabelControl lblPeriodOfTime;
        private DevExpress.XtraEditors.PanelControl pnlSettings;
        /// <summary>
        /// Its Text is the caption that SetCaption replaces.
        /// </summary>
        private DevExpress.XtraEditors.GroupControl tlbcDescription;
        private DevExpress.XtraEditors.LabelControl lblMeasurementModule;
        private DevExpress.XtraEditors.LabelControl lblDescription;
        private DevExpress.XtraEditors.SpinEdit spPenaltyPoints;
        private DevExpress.XtraEditors.ImageComboBoxEdit cmbSensorOn;
        /// <summary>
        /// Loaded from the control's resources. The images are keyed checked and unchecked at
        /// indexes 0 and 1, and the combo items refer to them by index.
        /// </summary>
        private DevExpress.Utils.ImageCollection imageCollection1;
        private DevExpress.XtraEditors.LabelControl lblMinSpeedLimit;
        private DevExpress.XtraEditors.SpinEdit spMinSpeedLimit;
    }
}
