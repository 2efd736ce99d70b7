namespace AutoGRAPHShell.UI.Modules.OnlineDeviceProvider
{
    partial class OnlineDeviceProviderModComOptSheet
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
        private DevExpress.XtraEditors.CheckEdit autoPortSelectionCheckEdit;
        private void InitializeComponent()
        {
            this.autoPortSelectionCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
            this.autoPortSelectionCheckEdit.Properties.BeginInit();
            this.SuspendLayout();

            #region autoPortSelectionCheckEdit
            this.autoPortSelectionCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "AutomaticPortSelectionFeature", true));
            this.autoPortSelectionCheckEdit.Dock = System.Windows.Forms.DockStyle.Top;
            this.autoPortSelectionCheckEdit.Location = new System.Drawing.Point(0, 0);
            this.autoPortSelectionCheckEdit.Name = "comSelectAck_";
            this.autoPortSelectionCheckEdit.Properties.Caption = "Автоматический выбор COM порта в статусе \"Подключить\"";
            this.autoPortSelectionCheckEdit.Size = new System.Drawing.Size(360, 19);
            this.autoPortSelectionCheckEdit.TabIndex = 0;
            #endregion
            //
            // OnlineDeviceProviderModComOptSheet
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.autoPortSelectionCheckEdit);
            this.Name = "comOptionModAutoSelectSheet";
            this.Size = new System.Drawing.Size(360, 206);
            this.Text = "Общие";
            ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
            this.autoPortSelectionCheckEdit.Properties.EndInit();
            this.ResumeLayout(false);
        }
    }
}
