namespace AutoGRAPHShell.UI.SchemeRecovery
{
    partial class SchemeRecoveryForm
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.load_error = new DevExpress.XtraEditors.SimpleButton();
            this.fileList = new DevExpress.XtraEditors.ListBoxControl();
            ((System.ComponentModel.ISupportInitialize)(this.fileList)).BeginInit();
            this.SuspendLayout();
            // 
            // simpleButton1
            // 
            this.load_error.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.load_error.Location = new System.Drawing.Point(0, 221);
            this.load_error.Name = "simpleButton1";
            this.load_error.Size = new System.Drawing.Size(194, 23);
            this.load_error.TabIndex = 0;
            this.load_error.Text = "OK";
            this.load_error.Click += new System.EventHandler(this.fileList_Click);
            this.load_error.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form_KeyDown);
            // 
            // listBoxControl1
            // 
            this.fileList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fileList.DisplayMember = "Date";
            this.fileList.Location = new System.Drawing.Point(0, 0);
            this.fileList.Margin = new System.Windows.Forms.Padding(0);
            this.fileList.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.fileList_Click);
            this.fileList.Name = "listBoxControl1";
            this.fileList.Size = new System.Drawing.Size(194, 221);
            this.fileList.TabIndex = 1;
            this.fileList.ValueMember = "File";
            this.fileList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.fileList_Click);
            // 
            // SchemeRecoveryForm
            // 
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(194, 244);
			this.Controls.Add(this.fileList);
            this.Controls.Add(this.load_error);
            this.Name = "SchemeRecoveryForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Schemes history";
            ((System.ComponentModel.ISupportInitialize)(this.fileList)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.SimpleButton load_error;
        private DevExpress.XtraEditors.ListBoxControl fileList;
    }
}
