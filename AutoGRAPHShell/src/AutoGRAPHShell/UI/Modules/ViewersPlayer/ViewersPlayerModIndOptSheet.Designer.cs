namespace AutoGRAPHShell.UI.Modules.ViewersPlayer
{
    // The sheet's layout, missing from the first commit: one check box bound to
    // ModIndSettings.startPlaying through the sheet's binding source.
    partial class ViewersPlayerModIndOptSheet
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.checkAutoPlay = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkAutoPlay.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // checkAutoPlay
            // 
            this.checkAutoPlay.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "startPlaying", true));
            this.checkAutoPlay.Dock = System.Windows.Forms.DockStyle.Top;
            this.checkAutoPlay.Location = new System.Drawing.Point(0, 0);
            this.checkAutoPlay.Name = "checkAutoPlay";
            this.checkAutoPlay.Properties.Caption = "Start playing automatically";
            this.checkAutoPlay.Size = new System.Drawing.Size(360, 19);
            this.checkAutoPlay.TabIndex = 0;
            // 
            // ViewersPlayerModIndOptSheet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.checkAutoPlay);
            this.Name = "ViewersPlayerModIndOptSheet";
            this.Size = new System.Drawing.Size(360, 40);
            this.Text = "Player";
            ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkAutoPlay.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
