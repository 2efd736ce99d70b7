using DevExpress.XtraEditors;
namespace AutoGRAPHShell.UI {
    partial class ElementsImportFromFilesForm {
        private System.ComponentModel.IContainer components = null;
        private SimpleButton button;
        private ProgressBarControl progressBar;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            button = new SimpleButton();
            progressBar = new ProgressBarControl();
            ((System.ComponentModel.ISupportInitialize)(progressBar.Properties)).BeginInit();
            SuspendLayout();
            // 
            // button
            // 
            button.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            button.Location = new System.Drawing.Point(153, 36);
            button.Margin = new System.Windows.Forms.Padding(0);
            button.Name = "button";
            button.Size = new System.Drawing.Size(80, 23);
            button.TabIndex = 5;
            button.Text = "Отмена";
            // 
            // progressBar
            // 
            progressBar.Location = new System.Drawing.Point(9, 9);
            progressBar.Margin = new System.Windows.Forms.Padding(0, 0, 0, 9);
            progressBar.Name = "progressBar";
            progressBar.Properties.ShowTitle = true;
            progressBar.Size = new System.Drawing.Size(376, 18);
            progressBar.TabIndex = 3;
            // 
            // Form
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = button;
            ClientSize = new System.Drawing.Size(394, 67);
            Controls.Add(progressBar);
            ControlBox = false;
            Controls.Add(button);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "Form";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = StringDecoder.DecodeString("", 60788);
            FormClosing += Form_FormClosing;
            Shown += Form_Shown;
            ((System.ComponentModel.ISupportInitialize)(progressBar.Properties)).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}
