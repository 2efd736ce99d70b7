#region Using Directives

using DevExpress.XtraEditors;

#endregion

namespace AutoGRAPHShell.UI.StartForm
{
	/// <summary>
	///     Class that represents the visual representation of the form.
	/// </summary>
	public sealed partial class StartForm : XtraForm
	{
		#region Designer fields

		/// <summary>
		///     Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		///     Manager of the start elements shown in the form.
		/// </summary>
		private StartElementManager startElementManager;

		#endregion

		#region Class Constructor

		/// <summary>
		///     Initializes a new instance of the <see cref="StartForm" /> class.
		/// </summary>
		public StartForm()
		{
			InitializeComponent();

			DialogResult = System.Windows.Forms.DialogResult.None;

			var mse = new MainStartElement();

			mse.SchemeOpening += SchemeOpeningHandler;

			startElementManager.Open(mse, false);
		}

		#endregion

		#region Windows Form Designer generated code

		/// <summary>
		///     Required method for Designer support.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StartForm));
			this.startElementManager = new StartElementManager();
			this.SuspendLayout();
			// 
			// startElementManager
			// 
			this.startElementManager.Dock = System.Windows.Forms.DockStyle.Fill;
			this.startElementManager.Location = new System.Drawing.Point(0, 0);
			this.startElementManager.Name = "";
			this.startElementManager.Size = new System.Drawing.Size(597, 359);
			this.startElementManager.TabIndex = 0;
			// 
			// StartForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(597, 359);
			this.Controls.Add(this.startElementManager);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(540, 340);
			this.Name = "";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
			this.Load += new System.EventHandler(this.OnLoad);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
