namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler.TasksDevice
{
    partial class TaskViolationUC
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
            this.pcTopArea = new DevExpress.XtraEditors.PanelControl();
            this.tbName = new DevExpress.XtraEditors.TextEdit();
            this.laNameTitle = new DevExpress.XtraEditors.LabelControl();
            this.ViolationMessage = new DevExpress.XtraEditors.TextEdit();
            this.ViolationMessageTitle = new DevExpress.XtraEditors.LabelControl();
            this.cbBreakOnViolation = new DevExpress.XtraEditors.CheckEdit();
            this.pcMainContainer = new DevExpress.XtraEditors.PanelControl();
            this.xscContainer = new DevExpress.XtraEditors.XtraScrollableControl();
            ((System.ComponentModel.ISupportInitialize)(this.pcTopArea)).BeginInit();
            this.pcTopArea.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbBreakOnViolation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ViolationMessage.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcMainContainer)).BeginInit();
            this.pcMainContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // pcTopArea
            // 
            this.pcTopArea.Controls.Add(this.cbBreakOnViolation);
            this.pcTopArea.Controls.Add(this.ViolationMessage);
            this.pcTopArea.Controls.Add(this.ViolationMessageTitle);
            this.pcTopArea.Controls.Add(this.tbName);
            this.pcTopArea.Controls.Add(this.laNameTitle);
            this.pcTopArea.Dock = System.Windows.Forms.DockStyle.Top;
            this.pcTopArea.Location = new System.Drawing.Point(0, 0);
            this.pcTopArea.Name = "pcTopArea";
            this.pcTopArea.Size = new System.Drawing.Size(493, 78);
            this.pcTopArea.TabIndex = 0;
            // 
            // tbName
            // 
            this.tbName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbName.Location = new System.Drawing.Point(127, 5);
            this.tbName.Name = "tbName";
            this.tbName.Size = new System.Drawing.Size(361, 20);
            this.tbName.TabIndex = 1;
            this.tbName.EditValueChanged += new System.EventHandler(this.tbName_EditValueChanged);
            // 
            // laNameTitle
            // 
            this.laNameTitle.Location = new System.Drawing.Point(5, 8);
            this.laNameTitle.Name = "laNameTitle";
            this.laNameTitle.Size = new System.Drawing.Size(82, 13);
            this.laNameTitle.TabIndex = 0;
            this.laNameTitle.Text = "Violation caption:";
            // 
            // ViolationMessage
            // 
            this.ViolationMessage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ViolationMessage.Location = new System.Drawing.Point(127, 29);
            this.ViolationMessage.Name = "ViolationMessage";
            this.ViolationMessage.Size = new System.Drawing.Size(361, 20);
            this.ViolationMessage.TabIndex = 3;
            // 
            // ViolationMessageTitle
            // 
            this.ViolationMessageTitle.Location = new System.Drawing.Point(5, 32);
            this.ViolationMessageTitle.Name = "ViolationMessageTitle";
            this.ViolationMessageTitle.Size = new System.Drawing.Size(89, 13);
            this.ViolationMessageTitle.TabIndex = 2;
            this.ViolationMessageTitle.Text = "Violation message:";
            // 
            // cbBreakOnViolation
            // 
            this.cbBreakOnViolation.Location = new System.Drawing.Point(5, 53);
            this.cbBreakOnViolation.Name = "cbBreakOnViolation";
            this.cbBreakOnViolation.Properties.Caption = "Break on violation";
            this.cbBreakOnViolation.Size = new System.Drawing.Size(255, 19);
            this.cbBreakOnViolation.TabIndex = 4;
            // 
            // pcMainContainer
            // 
            this.pcMainContainer.Controls.Add(this.xscContainer);
            this.pcMainContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pcMainContainer.Location = new System.Drawing.Point(0, 78);
            this.pcMainContainer.Name = "pcMainContainer";
            this.pcMainContainer.Size = new System.Drawing.Size(493, 226);
            this.pcMainContainer.TabIndex = 1;
            // 
            // xscContainer
            // 
            this.xscContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xscContainer.Location = new System.Drawing.Point(2, 2);
            this.xscContainer.Name = "xscContainer";
            this.xscContainer.Size = new System.Drawing.Size(489, 222);
            this.xscContainer.TabIndex = 0;
            // 
            // TaskViolationUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pcMainContainer);
            this.Controls.Add(this.pcTopArea);
            this.Name = "TaskViolationUC";
            this.Size = new System.Drawing.Size(493, 304);
            ((System.ComponentModel.ISupportInitialize)(this.pcTopArea)).EndInit();
            this.pcTopArea.ResumeLayout(false);
            this.pcTopArea.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbBreakOnViolation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ViolationMessage.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcMainContainer)).EndInit();
            this.pcMainContainer.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private DevExpress.XtraEditors.PanelControl pcTopArea;
        private DevExpress.XtraEditors.PanelControl pcMainContainer;
        private DevExpress.XtraEditors.XtraScrollableControl xscContainer;
        private DevExpress.XtraEditors.LabelControl laNameTitle;
        private DevExpress.XtraEditors.TextEdit tbName;
        private DevExpress.XtraEditors.TextEdit ViolationMessage;
        private DevExpress.XtraEditors.LabelControl ViolationMessageTitle;
        private DevExpress.XtraEditors.CheckEdit cbBreakOnViolation;
    }
}
