namespace AutoGRAPHShell.UI.SchemeUserRightsManager
{
    partial class SchemeUserRightsManagerForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private AutoGRAPHShell.UI.StartForm.StartElementManager schemeUserRightsManager1;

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
            this.schemeUserRightsManager1 = new StartForm.StartElementManager();
            this.SuspendLayout();
            // 
            // schemeUserRightsManager1
            // 
            this.schemeUserRightsManager1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.schemeUserRightsManager1.Location = new System.Drawing.Point(0, 0);
            this.schemeUserRightsManager1.Name = "schemeUserRightsManager1";
            this.schemeUserRightsManager1.Size = new System.Drawing.Size(851, 541);
            this.schemeUserRightsManager1.TabIndex = 0;
            // 
            // SchemeUserRightsManagerForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(851, 541);
            this.Controls.Add(this.schemeUserRightsManager1);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(650, 450);
            this.Name = "SchemeUserRightsManagerForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Controls";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SchemeUserRightsManagerForm_FormClosing);
            this.Load += new System.EventHandler(this.SchemeUserRightsManagerForm_Load);
            this.ResumeLayout(false);

        }

        #endregion

    }
}
