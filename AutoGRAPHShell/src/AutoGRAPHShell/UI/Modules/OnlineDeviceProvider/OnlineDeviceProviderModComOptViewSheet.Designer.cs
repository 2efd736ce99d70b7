namespace AutoGRAPHShell.UI.Modules.OnlineDeviceProvider
{
    partial class OnlineDeviceProviderModComOptViewSheet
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
        private DevExpress.XtraEditors.RadioGroup clearTypeRadioGroup;
        private void InitializeComponent()
        {
            this.clearTypeRadioGroup = new DevExpress.XtraEditors.RadioGroup();
            ((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
            this.clearTypeRadioGroup.Properties.BeginInit();
            this.SuspendLayout();

            #region clearTypeRadioGroup
            this.clearTypeRadioGroup.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "LogClearTargetOption", true));
            this.clearTypeRadioGroup.Dock = System.Windows.Forms.DockStyle.Top;
            this.clearTypeRadioGroup.Location = new System.Drawing.Point(0, 0);
            this.clearTypeRadioGroup.Name = "afterOperationClearTypeView_";
            this.clearTypeRadioGroup.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.clearTypeRadioGroup.Properties.Appearance.Options.UseBackColor = true;
            this.clearTypeRadioGroup.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.clearTypeRadioGroup.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "Очищать системный лог"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "Очищать журнал COM порта")});
            this.clearTypeRadioGroup.Size = new System.Drawing.Size(360, 57);
            this.clearTypeRadioGroup.TabIndex = 0;
            #endregion
            //
            // OnlineDeviceProviderModComOptViewSheet
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.clearTypeRadioGroup);
            this.Name = "comOptionViewSheetAfterActionClearView";
            this.SettingsGroupIndex = 1;
            this.Size = new System.Drawing.Size(360, 206);
            this.Text = "Журнал";
            ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
            this.clearTypeRadioGroup.Properties.EndInit();
            this.ResumeLayout(false);
        }
    }
}
