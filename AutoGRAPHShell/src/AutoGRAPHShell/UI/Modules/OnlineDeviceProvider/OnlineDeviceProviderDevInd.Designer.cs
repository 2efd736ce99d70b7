namespace AutoGRAPHShell.UI.Modules.OnlineDeviceProvider
{
    partial class OnlineDeviceProviderDevInd
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private DevExpress.XtraEditors.TextEdit textEdit_password;
        private DevExpress.XtraEditors.LabelControl labelControl_password;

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
            this.textEdit_password = new DevExpress.XtraEditors.TextEdit();
            this.labelControl_password = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_password.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // textEdit_password
            // 
            this.textEdit_password.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.textEdit_password.EditValue = "";
            this.textEdit_password.Location = new System.Drawing.Point(234, 0);
            this.textEdit_password.Name = "textEdit_password";
            this.textEdit_password.Properties.MaxLength = 8;
            this.textEdit_password.Size = new System.Drawing.Size(89, 20);
            this.textEdit_password.TabIndex = 1;
            // 
            // labelControl_password
            // 
            this.labelControl_password.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl_password.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl_password.Location = new System.Drawing.Point(3, 3);
            this.labelControl_password.Name = "labelControl_password";
            this.labelControl_password.Size = new System.Drawing.Size(225, 13);
            this.labelControl_password.TabIndex = 0;
            this.labelControl_password.Text = "Heslo zaşifrovaného zařízení:";
            // 
            // OnlineDeviceProviderDevInd
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.textEdit_password);
            this.Controls.Add(this.labelControl_password);
            this.Name = "deviceIED";
            this.SettingsGroupIndex = 1;
            this.Size = new System.Drawing.Size(323, 82);
            this.Text = "IEDParams";
            this.SetControlSettings += new AGInterfaces.UI.ControlSettingsEventHandler(this.ControlSettings_Set);
            this.GetControlSettings += new AGInterfaces.UI.ControlSettingsEventHandler(this.ControlSettings_Get);
            this.Load += new System.EventHandler(this.ControlLoad);
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_password.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
