namespace AutoGRAPHShell.UI.Modules.PropertiesRegistry
{
    // The form's layout, taken from the other copy (030) with this copy's control and handler names.
    partial class SavableGroupEditingPropertiesForm
    {
        private void InitializeComponent()
        {
            this.autoSaveCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.autoSaveCheckEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // autoSaveCheckEdit
            // 
            this.autoSaveCheckEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.autoSaveCheckEdit.EditValue = true;
            this.autoSaveCheckEdit.Location = new System.Drawing.Point(3, 383);
            this.autoSaveCheckEdit.Margin = new System.Windows.Forms.Padding(0, 0, 9, 2);
            this.autoSaveCheckEdit.Name = "autoSaveCheckEdit";
            this.autoSaveCheckEdit.Properties.Caption = "Autosave configuration";
            this.autoSaveCheckEdit.Size = new System.Drawing.Size(609, 19);
            this.autoSaveCheckEdit.TabIndex = 4;
            this.autoSaveCheckEdit.CheckedChanged += new System.EventHandler(this.OnSaveCheckEditorCheckChange);
            // 
            // SavableGroupEditingPropertiesForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 411);
            this.Controls.Add(this.autoSaveCheckEdit);
            this.MinimumSize = new System.Drawing.Size(800, 450);
            this.Name = "SavableGroupEditingPropertiesForm";
            this.Text = "Properties editor";
            this.Load += new System.EventHandler(this.OnFormLoad);
            this.Controls.SetChildIndex(this.autoSaveCheckEdit, 0);
            ((System.ComponentModel.ISupportInitialize)(this.autoSaveCheckEdit.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
