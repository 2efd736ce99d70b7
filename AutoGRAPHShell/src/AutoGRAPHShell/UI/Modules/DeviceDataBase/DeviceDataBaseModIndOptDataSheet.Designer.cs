namespace AutoGRAPHShell.UI.Modules.DeviceDataBase
{
    partial class DeviceDataBaseModIndOptDataSheet
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.buttonEdit1 = new DevExpress.XtraEditors.ButtonEdit();
            this.labelUC1 = new DevExpress.XtraEditors.LabelControl();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.alertControl1 = new DevExpress.XtraBars.Alerter.AlertControl(this.components);
            this.labelRelativePath = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEdit1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonEdit1
            // 
            this.buttonEdit1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonEdit1.Location = new System.Drawing.Point(0, 24);
            this.buttonEdit1.Margin = new System.Windows.Forms.Padding(0, 4, 0, 0);
            this.buttonEdit1.Name = "buttonEdit1";
            this.buttonEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.buttonEdit1.Size = new System.Drawing.Size(476, 20);
            this.buttonEdit1.TabIndex = 1;
            this.buttonEdit1.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.buttonEdit1_ButtonClick);
            this.buttonEdit1.EditValueChanged += new System.EventHandler(this.buttonEdit1_EditValueChanged);
            // 
            // labelUC1
            // 
            this.labelUC1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelUC1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelUC1.Location = new System.Drawing.Point(0, 0);
            this.labelUC1.Margin = new System.Windows.Forms.Padding(0);
            this.labelUC1.Name = "labelUC1";
            this.labelUC1.Size = new System.Drawing.Size(476, 20);
            this.labelUC1.TabIndex = 0;
            this.labelUC1.Text = "Select directory";
            // 
            // alertControl1
            // 
            this.alertControl1.AutoHeight = true;
            this.alertControl1.ShowPinButton = false;
            // 
            // labelRelativePath
            // 
            this.labelRelativePath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelRelativePath.Appearance.Font = new System.Drawing.Font("Segoe UI", 7F);
            this.labelRelativePath.Appearance.Image = global::AutoGRAPHShell.UI.Properties.Resources.BitmapResource101;
            this.labelRelativePath.Appearance.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelRelativePath.Appearance.Options.UseFont = true;
            this.labelRelativePath.Appearance.Options.UseImage = true;
            this.labelRelativePath.Appearance.Options.UseImageAlign = true;
            this.labelRelativePath.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelRelativePath.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.labelRelativePath.Location = new System.Drawing.Point(0, 48);
            this.labelRelativePath.Margin = new System.Windows.Forms.Padding(0, 4, 0, 0);
            this.labelRelativePath.Name = "labelRelativePath";
            this.labelRelativePath.Size = new System.Drawing.Size(476, 20);
            this.labelRelativePath.TabIndex = 2;
            this.labelRelativePath.ToolTip = "The directory path specified here is relative to the specified directory";
            // 
            // DeviceDataBaseModIndOptDataSheet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.labelRelativePath);
            this.Controls.Add(this.buttonEdit1);
            this.Controls.Add(this.labelUC1);
            this.Name = "DeviceDataBaseModIndOptDataSheet";
            this.Size = new System.Drawing.Size(476, 89);
            this.Text = "Common device database settings";
            this.GetControlSettings += new AGInterfaces.UI.ControlSettingsEventHandler(this.DeviceDataBaseModIndOptDataSheet_GetControlSettings);
            this.SetControlSettings += new AGInterfaces.UI.ControlSettingsEventHandler(this.DeviceDataBaseModIndOptDataSheet_SetControlSettings);
            ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEdit1.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        private DevExpress.XtraEditors.LabelControl labelUC1;
        private DevExpress.XtraEditors.ButtonEdit buttonEdit1;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private DevExpress.XtraBars.Alerter.AlertControl alertControl1;
        private DevExpress.XtraEditors.LabelControl labelRelativePath;
    }
}
