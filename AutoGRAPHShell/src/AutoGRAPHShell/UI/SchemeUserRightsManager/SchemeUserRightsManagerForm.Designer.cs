namespace AutoGRAPHShell.UI.SchemeUserRightsManager
{
	partial class SchemeUserRightsManagerForm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer Components;

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this._elementManager = new StartForm.StartElementManager();
			this.SuspendLayout();
			// 
			// _elementManager
			// 
			this._elementManager.Dock = System.Windows.Forms.DockStyle.Fill;
			this._elementManager.Location = new System.Drawing.Point(0, 0);
			this._elementManager.Name = "_elementManager";
			this._elementManager.Size = new System.Drawing.Size(851, 541);
			this._elementManager.TabIndex = 0;
			// 
			// SchemeUserRightsManagerForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(851, 541);
			this.Controls.Add(this._elementManager);
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(650, 450);
			this.Name = "SchemeUserRightsManagerForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Управление правами пользователей к схемам";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SchemeUserRightsManagerForm_FormClosing);
			this.Load += new System.EventHandler(this.SchemeUserRightsManagerForm_Load);
			this.ResumeLayout(false);
		}

		#endregion

		private StartForm.StartElementManager _elementManager;
	}
}
