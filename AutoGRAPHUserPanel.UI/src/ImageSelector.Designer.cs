using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.WinExplorer;

namespace AutoGRAPHUserPanel.UI
{
    partial class ImageSelector
    {
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.btnApply = new SimpleButton();
            this.SelectDefault = new SimpleButton();
            this.gridControl1 = new GridControl();
            this.winExplorerView1 = new WinExplorerView();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.winExplorerView1)).BeginInit();
            this.SuspendLayout();
            // 
            // gridControl1
            // 
            this.gridControl1.MainView = this.winExplorerView1;
            this.gridControl1.ViewCollection.AddRange(new BaseView[] {
            this.winExplorerView1});
            this.gridControl1.Location = new Point(5, 5);
            this.gridControl1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.Size = new Size(420, 283);
            this.gridControl1.TabIndex = 0;
            // 
            // winExplorerView1
            // 
            this.winExplorerView1.GridControl = this.gridControl1;
            this.winExplorerView1.Name = "winExplorerView1";
            this.winExplorerView1.OptionsView.Style = WinExplorerViewStyle.Medium;
            this.winExplorerView1.OptionsViewStyles.Medium.ImageSize = new Size(32, 32);
            this.winExplorerView1.OptionsViewStyles.Medium.SelectionDrawMode = DevExpress.XtraGrid.Views.WinExplorer.SelectionDrawMode.Default;
            this.winExplorerView1.CustomDrawItem += this.winExplorerView1_CustomDrawItem;
            this.winExplorerView1.DoubleClick += this.ImageSelector_DoubleClick;
            // 
            // btnApply
            // 
            this.btnApply.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnApply.Size = new Size(75, 23);
            this.btnApply.TabIndex = 9;
            this.btnApply.Text = "Стандарт";
            this.btnApply.Click += this.btnApply_Click;
            // 
            // SelectDefault
            //
            this.SelectDefault.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.SelectDefault.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.SelectDefault.TabIndex = 10;
            this.SelectDefault.Text = "Cancel";
            this.SelectDefault.Click += this.SelectDefault_Click;
            this.SelectDefault.Name = "SelectDefault";
            this.SelectDefault.Location = new Point(350, 294);
            this.SelectDefault.Size = new Size(75, 23);
            // 
            // btnApply
            // 
            this.btnApply.Location = new Point(269, 294);
            this.btnApply.Name = "btnCancel";
            // 
            // AcceleratedForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AcceptButton = this.btnApply;
            this.CancelButton = this.SelectDefault;
            this.ClientSize = new Size(430, 322);
            this.Controls.Add(this.gridControl1);
            this.Controls.Add(this.SelectDefault);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AcceleratedForm";
            this.Padding = new Padding(2);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Выбор изображения";
            this.Controls.Add(this.btnApply);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.winExplorerView1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
        private SimpleButton btnApply;
        private SimpleButton SelectDefault;
        private GridControl gridControl1;
        private WinExplorerView winExplorerView1;
    }
}
